/*
 * Lets the user choose the default check-in/out mode from a list in a popup and saves it. The
 * constructor loads the mode names and turns the stored 1-based mode string into a 0-based list
 * index. Save turns the index back into a 1-based string, stores it through the user service,
 * refreshes the settings page and closes the popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;

namespace TelvoNix.Areas.Settings.ViewModels.Popup
{
    public class EditDefaultCheckInOutModePopupViewModel : BasePageViewModel
    {
        public readonly IUserService _userService;

        #region Commands
        public RelayCommand SaveCommand { get; set; }
        #endregion

        #region Properties
        private int _currentModeSelected;
        public int CurrentModeSelected
        {
            get { return _currentModeSelected; }
            set
            {
                Set(ref _currentModeSelected, value);
            }
        }

        public ObservableCollection<string> Modes { get; set; }
        #endregion

        public EditDefaultCheckInOutModePopupViewModel()
        {
            _userService = App.Container.GetInstance<IUserService>();

            SaveCommand = new RelayCommand(async () => { await Save(); });

            Modes = new ObservableCollection<string>(Misc.GetCheckInOutModesList());
            // A stored value of "2" gives index 1, the second entry in Modes. Int32.Parse throws
            // if the stored string is not a number.
            CurrentModeSelected = Int32.Parse(SettingsExtension.DefaultScanMode) - 1;
        }

        public async Task Save()
        {
            // An index of 0 is saved as "1", which matches the format the constructor reads.
            _userService.UpdateDefaultCheckInOutMode((CurrentModeSelected + 1).ToString());
            
            App.Locator.SettingsPage.UpdateSettingsPage();

            await PopupNavigation.Instance.PopAsync(true);
        }
    }
}
