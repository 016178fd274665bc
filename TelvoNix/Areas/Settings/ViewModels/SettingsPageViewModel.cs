/*
 * Backs the settings page, which shows the stored staff pin, code, domain URL, default barcode
 * mode and app version, and sends each edit tap to a popup or to logout. EditSettingsCommand
 * passes a string key from the view to EditSettings, which opens the matching edit popup with a
 * new view model. After saving, each popup calls UpdateSettingsPage on this page's instance
 * through App.Locator so the shown values reload. InitializeAsync loads the values when the page
 * is navigated to.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Areas.Configuration.ViewModels;
using TelvoNix.Areas.Settings.ViewModels.Popup;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.Resources;
using TelvoNix.ViewModels;
using XF.Material.Forms.UI.Dialogs;
using Xamarin.Essentials;

namespace TelvoNix.Areas.Settings.ViewModels
{
    public class SettingsPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// Unlike the popups, which resolve the service from App.Container, this view model
        /// receives it through its constructor.
        /// </summary>
        public readonly IUserService _userService;

        #region Commands
        public RelayCommand<string> EditSettingsCommand { get; set; }
        #endregion

        #region Properties
        private string _staffPinText;
        public string StaffPinText
        {
            get { return _staffPinText; }
            set { 
                Set(ref _staffPinText, value);
            }
        }

        private string _mCodeText;
        public string MCodeText
        {
            get { return _mCodeText; }
            set
            {
                Set(ref _mCodeText, value);
            }
        }

        private string _domainUrl;
        public string DomainUrl
        {
            get { return _domainUrl; }
            set
            {
                Set(ref _domainUrl, value);
            }
        }

        private string _defaultBarcodeMode;
        public string DefaultBarcodeMode
        {
            get { return _defaultBarcodeMode; }
            set
            {
                Set(ref _defaultBarcodeMode, value);
            }
        }

        private string _currentAppVersion;
        public string CurrentAppVersion
        {
            get { return _currentAppVersion; }
            set
            {
                Set(ref _currentAppVersion, value);
            }
        }
        #endregion

        public SettingsPageViewModel(IUserService userService)
        {
            _userService = userService;

            EditSettingsCommand = new RelayCommand<string>(async (string settingType) => { await EditSettings(settingType); });
        }

        public async Task EditSettings(string settingType)
        {
            // Keys "1" to "5" map to the actions commented below. Any other string, including
            // null, reaches default and does nothing.
            switch (settingType)
            {
                //Staff Pin
                case "1":
                    // A new popup view model is built on each tap, so its constructor reads the
                    // current stored value every time the popup opens.
                    await NavigationService.NavigateToPopupAsync<EditStaffPinPopupViewModel>(null, true, new EditStaffPinPopupViewModel());
                    break;

                //M Code
                case "2":
                    await NavigationService.NavigateToPopupAsync<EditMCodePopupViewModel>(null, true, new EditMCodePopupViewModel());
                    break;

                //Domain URL
                case "3":
                    await NavigationService.NavigateToPopupAsync<EditDomainUrlPopupViewModel>(null, true, new EditDomainUrlPopupViewModel());
                    break;

                //Default Barcode Mode
                case "4":
                    await NavigationService.NavigateToPopupAsync<EditDefaultCheckInOutModePopupViewModel>(null, true, new EditDefaultCheckInOutModePopupViewModel());
                    break;

                //Logout
                case "5":
                    await TryLogOutUser();
                    break;

                default:
                    break;
            }
        }

        public override Task InitializeAsync(object navigationData)
        {
            // Values are read from storage before base initialization runs.
            UpdateSettingsPage();

            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// This is public so the edit popups can call it after saving. It rereads every value from
        /// storage instead of taking the new value from the popup, so the page always shows what
        /// was actually stored.
        /// </summary>
        public void UpdateSettingsPage()
        {
            StaffPinText = SettingsExtension.StaffPinConfig;
            MCodeText = SettingsExtension.MCODEConfig;
            DomainUrl = SettingsExtension.DomainUrlConfig;
            DefaultBarcodeMode = Misc.GetDefaultBarcodeMode();
            CurrentAppVersion = VersionTracking.CurrentVersion;
        }

        public async Task TryLogOutUser()
        {
            // ConfirmAsync returns a nullable bool. Only an explicit true from the Yes button logs
            // out; false or null leaves the user on this page.
            var result = await MaterialDialog.Instance.ConfirmAsync(AppResources.LogoutWarning, null, AppResources.YesText, AppResources.CancelText, alertDialogConfiguration);
            if (result.HasValue && result.Value)
            {
                await _userService.LogoutUser();
                // Navigation to the configuration page happens only after logout has finished.
                await NavigationService.NavigateToAsync<ConfigurationPageViewModel>();
            }
        }
    }
}
