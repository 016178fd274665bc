/*
 * Backs a popup that asks for a client ID. SaveCommand runs Save, which checks the text through
 * IsConfigureValid, then closes the top popup and passes the text to whoever attached
 * OkButtonEventHandler. Each check also sets IsConfigValidError, so the view can show or clear its
 * error state. InputTextEventArgs, declared here, carries the entered text and is also used by the
 * telephone number popup.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Core;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Models.DatabaseRepository.Base;
using TelvoNix.Core.Services.Interfaces;
using Rg.Plugins.Popup.Services;
using TelvoNix.ViewModels;

namespace TelvoNix.Areas.CheckInCheckOut.ViewModels.Popup
{
    public class InputClientIDPopupViewModel : BasePageViewModel
    {
        ///////////////////////
        /// Bindable Variables
        ///////////////////////

        private bool _isConfigValidError;
      

        /// <summary>
        /// Starts empty, so saving before anything is typed fails the check.
        /// </summary>
        private string _clientIDText = string.Empty;


        ///////////////////////
        /// Bindable Properties
        ///////////////////////

        public RelayCommand SaveCommand { get; set; }
        /// <summary>
        /// The caller attaches this to receive the ID; if nothing is attached, the popup still
        /// closes.
        /// </summary>
        public EventHandler<InputTextEventArgs> OkButtonEventHandler { get; set; }


        public string ClientIDText { get { return _clientIDText; } set { Set(ref _clientIDText, value); } }
        public bool IsConfigValidError { get { return _isConfigValidError; } set { Set(ref _isConfigValidError, value); } }


        public InputClientIDPopupViewModel()
        {
            SaveCommand = new RelayCommand(async () =>
            {
                await Save();
            });
        }



        #region -- Public helper methods --

        public async Task Save()
        {
            if(IsConfigureValid())
            {
                ///hide popup
                await PopupNavigation.Instance.PopAsync(true);
                
                // Raised only after the pop has finished, so handlers run with the popup already
                // gone.
                OkButtonEventHandler?.Invoke(this, new InputTextEventArgs { InputText=ClientIDText });
            }
        }

        
        public bool IsConfigureValid()
        {
            // Misc.VerifyHasValue decides what counts as missing; on failure the flag is raised
            // and the popup stays open.
            if(!Misc.VerifyHasValue(ClientIDText))
            {
                IsConfigValidError = true;
                return false;
            }
            // Cleared on success so an earlier error is no longer shown.
            IsConfigValidError = false;
            return true;
        }


        #endregion
    }



    public class InputTextEventArgs: EventArgs
    {
        public string InputText { get; set; }
    }

}
