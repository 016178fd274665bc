/*
 * Edits the staff pin in a popup. The field starts from the stored value. Save runs
 * IsConfigureValid first, and only when it passes does it store the pin through the user service,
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
    public class EditStaffPinPopupViewModel : BasePageViewModel
    {
        public readonly IUserService _userService;

        #region Commands
        public RelayCommand SaveCommand { get; set; }
        #endregion

        #region Properties
        private string _staffPinText;
        public string StaffPinText
        {
            get { return _staffPinText; }
            set
            {
                Set(ref _staffPinText, value);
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

        public EditStaffPinPopupViewModel()
        {
            _userService = App.Container.GetInstance<IUserService>();

            SaveCommand = new RelayCommand(async () => { await Save(); });

            StaffPinText = SettingsExtension.StaffPinConfig;
        }

        public async Task Save()
        {
            if (IsConfigureValid())
            {
                // The pin goes in the first argument, and the other two are passed as null.
                _userService.SaveUserConfiguration(StaffPinText, null, null);

                App.Locator.SettingsPage.UpdateSettingsPage();

                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        public bool IsConfigureValid()
        {
            // The pin needs at least three characters: "12" fails and "1234" passes. For null text
            // the lifted comparison gives false, so rejecting null depends on Misc.VerifyHasValue.
            if (!Misc.VerifyHasValue(StaffPinText) || StaffPinText?.Length < 3)
            {
                IsConfigValidError = true;
                return false;
            }
            IsConfigValidError = false;
            return true;
        }
    }
}
