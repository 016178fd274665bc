/*
 * Edits the domain URL in a popup. The field starts from the stored value. Save runs
 * IsConfigureValid first, and only when it passes does it store the URL through the user service,
 * refresh the settings page and close the popup. When the check fails, the popup stays open and
 * IsConfigValidError is set so the view can show the error.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;

namespace TelvoNix.Areas.Settings.ViewModels.Popup
{
    public class EditDomainUrlPopupViewModel : BasePageViewModel
    {
        public readonly IUserService _userService;

        #region Commands
        public RelayCommand SaveCommand { get; set; }
        #endregion

        #region Properties
        private string _domainUrl;
        public string DomainUrl
        {
            get { return _domainUrl; }
            set
            {
                Set(ref _domainUrl, value);
            }
        }

        private bool _isConfigValidError;
        public bool IsConfigValidError
        {
            get { return _isConfigValidError; }
            set
            {
                Set(ref _isConfigValidError, value);
            }
        }
        #endregion

        public EditDomainUrlPopupViewModel()
        {
            _userService = App.Container.GetInstance<IUserService>();

            SaveCommand = new RelayCommand(async () => { await Save(); });

            DomainUrl = SettingsExtension.DomainUrlConfig;
        }

        public async Task Save()
        {
            if (IsConfigureValid())
            {
                // The URL goes in the third argument, and the other two are passed as null.
                _userService.SaveUserConfiguration(null, null, DomainUrl);

                App.Locator.SettingsPage.UpdateSettingsPage();

                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        public bool IsConfigureValid()
        {
            // This fails when Misc.VerifyHasValue rejects the text or the URL regex check rejects
            // it. A later passing check clears the error flag again.
            if (!Misc.VerifyHasValue(DomainUrl) || RegexUtilities.IsUrlValid(DomainUrl) == false)
            {
                IsConfigValidError = true;
                return false;
            }
            IsConfigValidError = false;
            return true;
        }
    }
}
