using System.Text.RegularExpressions;

namespace TelvoNix.Core.Helpers
{
    public static class RegexUtilities
    {
        /// <summary>
        /// http or https, a host, then an optional port and path.
        /// </summary>
        public static bool IsUrlValid(string url)
        {
            return Regex.IsMatch(url ?? string.Empty, @"^https?://[a-z0-9-]+(\.[a-z0-9-]+)*(:\d{1,5})?(/\S*)?$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// A client barcode holds digits only, like a typed client ID.
        /// </summary>
        public static bool IsValidBarcode(string barcode)
        {
            return Regex.IsMatch(barcode ?? string.Empty, @"^\d+$");
        }
    }
}
