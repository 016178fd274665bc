/*
 * Shows the check-in and check-out records stored locally as unsent and lets the user delete them.
 * InitializeAsync starts Intialise, which reads every stored row from the user service's database
 * and puts them into UnsentItems on the main thread. DeleteCheckItemCommand runs
 * TryDeleteCheckItem, which asks for confirmation, deletes the row, reloads the list through
 * Intialise and then asks the main page to update its own unsent items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.Resources;
using TelvoNix.ViewModels;
using XF.Material.Forms.UI.Dialogs;

namespace TelvoNix.Areas.CheckInCheckOut.ViewModels
{
    public class UnsentChecksPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// Gives access to the app database that holds the unsent records.
        /// </summary>
        public readonly IUserService _userService;

        ///////////////////////
        /// Bindable Variables
        ///////////////////////

        public RangeEnabledObservableCollection<DbUnsentCheckInOut> UnsentItems { get; set; }



        ///////////////////////
        /// Commands
        ///////////////////////
        public RelayCommand<DbUnsentCheckInOut> DeleteCheckItemCommand { get; set; }


        public UnsentChecksPageViewModel(IUserService userService)
        {
            _userService = userService;
            ///initialise items
            UnsentItems = new RangeEnabledObservableCollection<DbUnsentCheckInOut>();

            ///initialise commands
            DeleteCheckItemCommand = new RelayCommand<DbUnsentCheckInOut>(async item =>
            {
                await TryDeleteCheckItem(item);
            });
        }

        /// <summary>
        /// Intialise is started without being awaited, so base initialisation carries on while the
        /// rows are still loading.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            Intialise();

            return base.InitializeAsync(navigationData);
        }


        #region -- Public helper methods --

        public async Task Intialise()
        {
            ///get all unsent items
            List<DbUnsentCheckInOut> unsentItems = await _userService.AppDatabase.UnsentCheckInOut.GetAllDataAsync();
            // Only a non-null result replaces the shown items; on null the current list stays as
            // it is.
            if (unsentItems != null)
            {
                ///all all the entries to the list
                ThreadingHelpers.InvokeOnMainThread(() =>
                {
                    // The collection is bindable, so it is changed on the main thread.
                    UnsentItems.ReplaceRange(unsentItems);
                });
            }
        }


        /// <summary>
        /// Only an explicit Yes deletes; Cancel, or a dismissed dialog that gives no value, leaves
        /// everything unchanged. Reloading from the database after the delete keeps the list
        /// matched to what is actually stored.
        /// </summary>
        public async Task TryDeleteCheckItem(DbUnsentCheckInOut item)
        {
            ///show confirmation msg
            var result = await MaterialDialog.Instance.ConfirmAsync(AppResources.DeleteCheckItemConfirmMsg, null, AppResources.YesText, AppResources.CancelText, alertDialogConfiguration);

            ///Yes Option
            if (result.HasValue && result.Value)
            {
                ///proceed with deleting item
                await _userService.AppDatabase.UnsentCheckInOut.DeleteDataAsync(item);

                ///Intialise page again
                await Intialise();

                ///update UnsentItems values
                App.Locator.MainPage.UpdateUnsentItems();
            }
        }

        #endregion
    }

}
