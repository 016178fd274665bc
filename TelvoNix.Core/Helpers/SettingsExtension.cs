using Xamarin.Essentials;

namespace TelvoNix.Core.Helpers
{
    /// <summary>
    /// The user's settings, kept in the device preferences under the property names.
    /// </summary>
    public static class SettingsExtension
    {
        public static string StaffPinConfig
        {
            get => Preferences.Get(nameof(StaffPinConfig), string.Empty);
            set => Preferences.Set(nameof(StaffPinConfig), value);
        }

        public static string MCODEConfig
        {
            get => Preferences.Get(nameof(MCODEConfig), string.Empty);
            set => Preferences.Set(nameof(MCODEConfig), value);
        }

        public static string DomainUrlConfig
        {
            get => Preferences.Get(nameof(DomainUrlConfig), string.Empty);
            set => Preferences.Set(nameof(DomainUrlConfig), value);
        }

        /// <summary>
        /// "1" barcode, "2" client ID, "3" telephone number; barcode until one is chosen.
        /// </summary>
        public static string DefaultScanMode
        {
            get => Preferences.Get(nameof(DefaultScanMode), "1");
            set => Preferences.Set(nameof(DefaultScanMode), value);
        }
    }
}
