/*
 * Stored row shape for a user's staff pin, MCode, domain URL and default scan mode.
 */
using TelvoNix.Core.Models.Database.Base;
using Xamarin.Essentials;
using TelvoNix.Core.Helpers;

namespace TelvoNix.Core.Models.Database
{
    public class DbUser : TableModel
    {
        public string StaffPin { get; set; }

        public string MCode { get; set; }

        public string DomainUrl { get; set; }

        public string DefaultScanMode { get; set; }
    }
}
