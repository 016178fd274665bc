/*
 * Drives the main screen's check-in and check-out. Each check command records its direction in
 * ForCheckIn, then, by the configured scan mode, opens a camera barcode page or one of two reused
 * input popups. The scanned or typed value comes back through an event handler into CheckInUser or
 * CheckOutUser. When internet is reported available, those call the service and show a success
 * alert on a "1000" result; otherwise they queue the entry offline and refresh the unsent count
 * shown on the unsent button. InitializeAsync records the connection state, refreshes that count
 * and calls TryForDataSync.
 */
using System;
using System.Threading.Tasks;
using TelvoNix.Areas.CheckInCheckOut.Views;
using TelvoNix.Core;
using TelvoNix.Areas.CheckInCheckOut.ViewModels;
using TelvoNix.Areas.Settings.ViewModels;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models.Result;
using TelvoNix.Core.Services;
using TelvoNix.Core.Services.Interfaces;
using GalaSoft.MvvmLight.Command;
using TelvoNix.Areas.CheckInCheckOut.ViewModels.Popup;
using TelvoNix.Helpers;
using TelvoNix.Resources;
using TelvoNix.Core.Models.DatabaseRepository.Base;
using TelvoNix.Core.Models.Database;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;

namespace TelvoNix.ViewModels
{
    /// <summary>
    /// Page view model whose commands start every check flow. Popup and scanner results are routed
    /// back here through event handlers subscribed in the constructor or in ScanBarcode.
    /// </summary>
    public class MainPageViewModel : BasePageViewModel
    {
        /*Services*/
        public readonly ICheckInCheckOutService _checkInCheckOutService;
        public readonly IUserService _userService;

        /*Popups*/
        public InputClientIDPopupViewModel _inputClientIDPopupViewModel;
        public InputTelephoneNumberPopupViewModel _inputTelephoneNumberPopupViewModel;

        /*Events*/
        public RelayCommand SettingsCommand { get; set; }
        public RelayCommand UnsentCommand { get; set; }
        public RelayCommand CheckInCommand { get; set; }
        public RelayCommand LongCheckInCommand { get; set; }
        public RelayCommand LongCheckOutCommand { get; set; }
        public RelayCommand CheckOutCommand { get; set; }

        /// <summary>
        /// Shared between the command that opens an input surface and the handler that receives its
        /// result. CheckIn sets it to true and CheckOut sets it to false before anything opens, and
        /// each of the three result handlers reads it to pick the direction. It defaults to false
        /// until a command runs.
        /// </summary>
        private bool ForCheckIn { get; set; }

        /*Properties*/
        private string _unsentBtnTitle;
        /// <summary>
        /// Only UpdateUnsentItems assigns this. It shows the unsent label followed by the queued
        /// count in parentheses.
        /// </summary>
        public string UnsentBtnTitle
        {
            get => _unsentBtnTitle;
            set => Set(ref _unsentBtnTitle, value);
        }

        private int _unsentItemCount;
        public int UnsentItemCount
        {
            get => _unsentItemCount;
            set => Set(ref _unsentItemCount, value);
        }

        /// <summary>
        /// Starts as true and is overwritten once by InitializeAsync. Nothing else in this class
        /// updates it afterwards.
        /// </summary>
        private bool _isOnline = true;
        public bool IsOnline
        {
            get => _isOnline;
            set => Set(ref _isOnline, value);
        }

        /*Constructor*/
        public MainPageViewModel(
            ICheckInCheckOutService checkInCheckOutService,
            IUserService userService
            )
        {
            Title = AppResources.AppName;

            /*Services*/
            _checkInCheckOutService = checkInCheckOutService;
            _userService = userService;

            /*Events*/
            SettingsCommand = new RelayCommand(async () =>
            {
                await Settings();
            });

            CheckInCommand = new RelayCommand(async () =>
            {
                await CheckIn();
            });

            LongCheckInCommand = new RelayCommand(async () =>
            {
                await LongPressCheckIn();
            });

            LongCheckOutCommand = new RelayCommand(async () =>
            {
                await LongPressCheckOut();
            });

            CheckOutCommand = new RelayCommand(async () =>
            {
                await CheckOut();
            });

            // Unlike the check commands, this opens the unsent list page directly, with no scan
            // mode or popup involved.
            UnsentCommand = new RelayCommand(async () =>
            {
                await NavigationService.NavigateToAsync<UnsentChecksPageViewModel>();
            });

            /*init popup */
            _inputClientIDPopupViewModel = new InputClientIDPopupViewModel();
            _inputClientIDPopupViewModel.OkButtonEventHandler += ClientIDEntered;

            _inputTelephoneNumberPopupViewModel = new InputTelephoneNumberPopupViewModel();
            _inputTelephoneNumberPopupViewModel.OkButtonEventHandler += TelephoneNumberEntered;

        }

        /*Load client ID or Telephone Number with the popup*/
        private async void ClientIDEntered(object sender, InputTextEventArgs e)
        {
            // The popup passes only the raw text. The flags tell the service it is a typed client
            // ID: not a barcode and not a telephone number.
            if (ForCheckIn)
            {
                await CheckInUser(e.InputText, false, false);
            }
            else
            {
                await CheckOutUser(e.InputText, false, false);
            }
        }

        private async void TelephoneNumberEntered(object sender, InputTextEventArgs e)
        {
            if (ForCheckIn)
            {
                // Same routing as the client ID handler, but the third flag marks the text as a
                // telephone number.
                await CheckInUser(e.InputText, false, true);
            }
            else
            {
                await CheckOutUser(e.InputText, false, true);
            }
        }

        /*Functions*/
        public async Task Settings()
        {
            await NavigationService.NavigateToAsync<SettingsPageViewModel>();
        }

        public async Task CheckIn()
        {
            ForCheckIn = true;
            // The mode is compared as a string against "1", "2" and "3". Any other value,
            // including an empty one, matches no case, so the command does nothing.
            switch (SettingsExtension.DefaultScanMode)
            {
                case "1"://Barcode
                    await ScanBarcode();
                    break;
                case "2"://Client ID
                    // The popup instance is reused, so the previous entry is cleared before
                    // showing it again.
                    _inputClientIDPopupViewModel.ClientIDText = string.Empty;
                    await NavigationService.NavigateToPopupAsync<InputClientIDPopupViewModel>(null, true, _inputClientIDPopupViewModel);
                    break;
                case "3"://Telephone Number
                    _inputTelephoneNumberPopupViewModel.TelephoneNumText = string.Empty;
                    await NavigationService.NavigateToPopupAsync<InputTelephoneNumberPopupViewModel>(null, true, _inputTelephoneNumberPopupViewModel);
                    break;
            }
        }

        public async Task CheckOut()
        {
            // Mirrors CheckIn step for step; only the direction flag differs, and the shared
            // handlers read that flag later.
            ForCheckIn = false;
            switch (SettingsExtension.DefaultScanMode)
            {
                case "1"://Barcode
                    await ScanBarcode();
                    break;
                case "2"://Client ID
                    _inputClientIDPopupViewModel.ClientIDText = string.Empty;
                    await NavigationService.NavigateToPopupAsync<InputClientIDPopupViewModel>(null, true, _inputClientIDPopupViewModel);
                    break;
                case "3"://Telephone Number
                    _inputTelephoneNumberPopupViewModel.TelephoneNumText = string.Empty;
                    await NavigationService.NavigateToPopupAsync<InputTelephoneNumberPopupViewModel>(null, true, _inputTelephoneNumberPopupViewModel);
                    break;
            }
        }

        /*Scannng barcode */
        public async Task ScanBarcode()
        {
            // If camera permission is not granted, the method returns without opening a page or
            // showing a message.
            if (await PermissionUtil.CheckPermissionsForCameraAsync())
            {
                // A new scanning page is built for each scan and the handler is attached to that
                // instance only.
                BarCodeScanningPage _barCodeScanningPage = new BarCodeScanningPage();
                _barCodeScanningPage.OnScanned += OnBarcodeScanned;
                await NavigationService.NavigateToSimplePage(_barCodeScanningPage);
            }
        }

        /*Load barcode*/
        private async void OnBarcodeScanned(object sender, ScanPageEventArgs e)
        {
            // The back navigation is posted to the main thread and not awaited. The fixed
            // one-second delay then runs before the result is examined, so any alert or check call
            // comes after that wait.
            ThreadingHelpers.InvokeOnMainThread(async () => await NavigationService.NavigateBackAsync());
            await Task.Delay(1000);
            // Empty text and text that fails the barcode pattern both lead to the same invalid
            // barcode alert. Only text that passes both checks is sent on, with the barcode flag
            // set.
            if (Misc.VerifyHasValue(e.Result.Text))
            {
                if (RegexUtilities.IsValidBarcode(e.Result.Text))
                {
                    if(ForCheckIn)
                    {
                        await CheckInUser(e.Result.Text, true, false);
                    }
                    else
                    {
                        await CheckOutUser(e.Result.Text, true, false);
                    }
                }
                else
                {
                    ShowAlert(AppResources.InvalidBarcodeText);
                }
            }
            else
            {
                ShowAlert(AppResources.InvalidBarcodeText);
            }
        }

        /// <summary>
        /// Branches on connectivity at the moment of the call. Online, the service call and result
        /// check run inside the delegate given to the main thread. Offline, the entry is stored
        /// through the service's offline method.
        /// </summary>
        private async Task CheckInUser(string Id, bool IsBarCodeUsed = false, bool IsTelePhoneNumUsed = false)
        {
            try
            {
                if (ConnectivityService.IsInternetAvailable())
                {
                    ThreadingHelpers.InvokeOnMainThread(async () =>
                    {
                        var result = await TryWithErrorAsync(_checkInCheckOutService.CheckInUser(Id, IsBarCodeUsed, IsTelePhoneNumUsed));
                        // A success alert appears only when the result is Ok and its Data equals
                        // "1000", ignoring case. For example, Ok with Data "1000" alerts, while Ok
                        // with any other Data shows nothing here.
                        if (result != null && result.ResultType == ResultType.Ok)
                        {
                            if (result.Data.Equals("1000", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                ShowAlert(AppResources.SuccessCheckInMessage);
                            }
                        }
                    });
                }
                else
                {
                    // With no connection the check-in is queued locally, and the unsent count is
                    // refreshed right after so the button title matches the queue; an entry that
                    // could not be queued is reported instead.
                    if (await _checkInCheckOutService.CheckInUserOffline(Id, IsBarCodeUsed, IsTelePhoneNumUsed))
                        await UpdateUnsentItems();
                    else
                        ShowAlert(AppResources.OfflineSaveErrorText);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised in this method's own flow is shown to the user as its
                // message text.
                ShowAlert(ex.Message);
            }
        }

        /// <summary>
        /// Same structure as CheckInUser, using the check-out service methods and the check-out
        /// success message.
        /// </summary>
        private async Task CheckOutUser(string Id, bool IsBarCodeUsed = false, bool IsTelePhoneNumUsed = false)
        {
            try
            {
                if (ConnectivityService.IsInternetAvailable())
                {
                    ThreadingHelpers.InvokeOnMainThread(async () =>
                    {
                        var result = await TryWithErrorAsync(_checkInCheckOutService.CheckOutUser(Id, IsBarCodeUsed, IsTelePhoneNumUsed));
                        if (result != null && result.ResultType == ResultType.Ok)
                        {
                            if (result.Data.Equals("1000", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                ShowAlert(AppResources.SuccessCheckOutMessage);
                            }
                        }
                    });
                }
                else
                {
                    // Offline check-outs go to the same local queue path as check-ins, followed by
                    // the same unsent count refresh or report.
                    if (await _checkInCheckOutService.CheckOutUserOffline(Id, IsBarCodeUsed, IsTelePhoneNumUsed))
                        await UpdateUnsentItems();
                    else
                        ShowAlert(AppResources.OfflineSaveErrorText);
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }

        /*Long checkin/out*/
        public async Task LongPressCheckIn()
        {
        }

        public async Task LongPressCheckOut()
        {
        }

        public override Task InitializeAsync(object navigationData)
        {
            // Connectivity is read only here, so the flag reflects the state when the page was
            // initialized.
            IsOnline = ConnectivityService.IsInternetAvailable();

            /*Load Unsent items from local db*/
            UpdateUnsentItems();

            /* While initializing check if the sync data from local db is needed*/
            TryForDataSync();

            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// Reads the row count of the local unsent table and rebuilds the button title from it. For
        /// example, a count of 3 gives the unsent label followed by "(3)". It runs at
        /// initialization and after each successful offline save.
        /// </summary>
        public async Task UpdateUnsentItems()
        {
            UnsentItemCount = await _userService.AppDatabase.UnsentCheckInOut.GetDataCount();
            UnsentBtnTitle = string.Format("{0}({1})", AppResources.UnsentText, UnsentItemCount.ToString());
        }
    }
}
