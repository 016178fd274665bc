/*
 * One check-in or check-out queued while offline: Type 1 or 2, the scan time as DateTime and as a
 * Unix value, the client value and pin, and the last sync error.
 */
using TelvoNix.Core.Models.Database.Base;
using SQLite;
using System;
namespace TelvoNix.Core.Models.Database
{
    public class DbUnsentCheckInOut : TableModel
    {
        public long UnixDateTime { get; set; }

        public DateTime DateTimeCheckInOut { get; set; }

        public int Type { get; set; }

        [NotNull]
        public string ClientId { get; set; }

        public string StaffPin { get; set; }

        public bool IsBarCode { get; set; }

        public bool IsTelNumUsed { get; set; }

        public string Error { get; set; }

        public bool IsTried { get; set; }
    }
}
