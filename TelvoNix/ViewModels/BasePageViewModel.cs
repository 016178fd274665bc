/*
 * Gives each view model a bindable Title, back and popup-close commands, an InitializeAsync hook
 * that the navigation service calls after showing the page, and helpers for alerts and the offline
 * sync. The constructor takes INavigationService from App.Container, so the container must be set
 * up first.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Core.Models.Result;
using TelvoNix.Core.Services;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.Resources;
using TelvoNix.Services.Interfaces;
using Rg.Plugins.Popup.Services;
using XF.Material.Forms.UI.Dialogs;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace TelvoNix.ViewModels
{
    /// <summary>
    /// Base of every page and popup view model: title, navigation, alerts and the offline sync.
    /// </summary>
    public abstract class BasePageViewModel : ViewModelBase
    {
        /// <summary>
        /// A single configuration is kept for each view model and passed to every alert it shows.
        /// </summary>
        protected readonly MaterialAlertDialogConfiguration alertDialogConfiguration = new MaterialAlertDialogConfiguration();

        private string _title;
        public string Title
        {
            get => _title;
            // Set raises PropertyChanged only when the new title differs from the old one.
            set => Set(ref _title, value);
        }

        public INavigationService NavigationService { get; }

        public RelayCommand GoBackCommand { get; }

        public RelayCommand CancelPopupCommand { get; }

        protected BasePageViewModel()
        {
            NavigationService = App.Container.GetInstance<INavigationService>();

            GoBackCommand = new RelayCommand(async () => await NavigationService.NavigateBackAsync());
            CancelPopupCommand = new RelayCommand(async () => await PopupNavigation.Instance.PopAsync(true));
        }

        public virtual Task InitializeAsync(object navigationData)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// This is async void, so callers can't await the alert, and code after ShowAlert keeps
        /// running while the dialog is open.
        /// </summary>
        public async void ShowAlert(string message)
        {
            await MaterialDialog.Instance.AlertAsync(message, AppResources.AppName, AppResources.OKText, alertDialogConfiguration);
        }

        /// <summary>
        /// Awaits the call and shows its errors when it did not succeed.
        /// </summary>
        public async Task<Result<T>> TryWithErrorAsync<T>(Task<Result<T>> task)
        {
            var result = await task;

            // Any result other than Ok shows its Errors, one per line. The result is returned
            // either way, so the caller can still branch on it.
            if (result.ResultType != ResultType.Ok)
                ShowAlert(string.Join(Environment.NewLine, result.Errors));

            return result;
        }

        /// <summary>
        /// When online with entries queued, sends them and refreshes the main page's unsent count.
        /// </summary>
        public async Task TryForDataSync()
        {
            var dataSyncService = App.Container.GetInstance<ICheckInOutDataSyncService>();

            // The && short-circuits, so GetOfflineDataAvailable is not called while offline.
            if (ConnectivityService.IsInternetAvailable() && await dataSyncService.GetOfflineDataAvailable())
            {
                // The progress callback ignores both its code and its progress values.
                await dataSyncService.PushDataToServer((code, progress) => { });
                await App.Locator.MainPage.UpdateUnsentItems();
            }
        }
    }
}
