/*
 * Edits the code setting in a popup. The field starts from the stored value. Save runs
 * IsConfigureValid first, and only when it passes does it store the code through the user service,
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
    public class EditMCodePopupViewModel : BasePageViewModel
    {
        public readonly IUserService _userService;

        #region Commands
        public RelayCommand SaveCommand { get; set; }
        #endregion

        #region Properties
        private string _mCodeText;
        public string MCodeText
        {
            get { return _mCodeText; }
            set
            {
                Set(ref _mCodeText, value);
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

        public EditMCodePopupViewModel()
        {
            _userService = App.Container.GetInstance<IUserService>();

            SaveCommand = new RelayCommand(async () => { await Save(); });

            MCodeText = SettingsExtension.MCODEConfig;
        }

        public async Task Save()
        {
            if (IsConfigureValid())
            {
                // The code goes in the second argument, and the first and third are passed as
                // null.
                _userService.SaveUserConfiguration(null, MCodeText, null);

                App.Locator.SettingsPage.UpdateSettingsPage();

                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        public bool IsConfigureValid()
        {
            // The code must be exactly three characters: "A1" or "ABCD" fails, and "A1B" passes if
            // VerifyHasValue also accepts it. The null check keeps Length from being read on null.
            if (!Misc.VerifyHasValue(MCodeText) || (MCodeText == null || MCodeText.Length != 3))
            {
                IsConfigValidError = true;
                return false;
            }
            IsConfigValidError = false;
            return true;
        }
    }
}
