/*
 * Small string helpers for settings: a blank-text check, and a mapping from the stored default
 * scan mode code to its display label.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Helpers
{
    public static class Misc
    {
        public static bool VerifyHasValue(string value)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            return true;
        }

        public static string GetDefaultBarcodeMode()
        {
            string defaultSetting = string.Empty;

            // Codes 1, 2 and 3 map to the three labels in the same order GetCheckInOutModesList
            // lists them. Any other value, including null, returns an empty string.
            switch (SettingsExtension.DefaultScanMode)
            {
                case "1":
                    defaultSetting = "BarCode";
                    break;
                case "2":
                    defaultSetting = "Client ID";
                    break;
                case "3":
                    defaultSetting = "Client Telephone number";
                    break;
            }

            return defaultSetting;
        }

        public static List<string> GetCheckInOutModesList()
        {
            return new List<string>() { "BarCode", "Client ID", "Client Telephone number" };
        }
    }
}
