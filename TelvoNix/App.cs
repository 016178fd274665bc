/*
 * Boots the Xamarin.Forms application. The constructor loads XAML, starts version tracking and
 * Material styling, registers view models through the static Locator, resolves the navigation
 * service from the SimpleIoc container and subscribes to connectivity changes. Connectivity events
 * set the main page's online flag and, when internet returns, ask the current page's view model to
 * sync. Lifecycle overrides keep the static State in step with foreground and background, and
 * OnStart also sets up App Center analytics and crash reporting.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using System;
using TelvoNix.Core.Helpers.Enums;
using TelvoNix.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Threading.Tasks;
using TelvoNix.ViewModels;
using XF.Material.Forms;

namespace TelvoNix
{
    public partial class App : Application
    {
        public const string APP_NAME = "TelvoNix";
        /// <summary>
        /// Shared foreground/background flag, set only by OnStart, OnSleep and OnResume.
        /// </summary>
        public static AppState State;
        public INavigationService _navigationService;

        public static ViewModelLocator Locator { get; set; }

        public static double MainPageScreenWidth { get; set; }

        public static double MainPageScreenHeight { get; set; }

        public static SimpleIoc Container => SimpleIoc.Default;

        public static Application AppInstance => Application.Current;

        public App()
        {
            InitializeComponent();
            VersionTracking.Track();
            Material.Init(this);
            // Locator must already be assigned before this constructor runs, because nothing here
            // sets it.
            Locator.RegisterViewModels();

            _navigationService = Container.GetInstance<INavigationService>();
            _navigationService.InitializeAsync();
            
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private async void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Only full Internet access counts as online; every other access level sets the flag
            // to offline.
            if (e.NetworkAccess == NetworkAccess.Internet)
            {
                App.Locator.MainPage.IsOnline = true;
                BasePageViewModel currentPageInstance = _navigationService.GetCurrentPageViewModelInstance();
                
                // No page view model may be current yet, so the sync attempt is skipped in that
                // case.
                if (currentPageInstance != null)
                {
                    currentPageInstance.TryForDataSync();
                }
            }
            else
            {
                App.Locator.MainPage.IsOnline = false;
            }
        }

        protected override void OnStart()
        {
            State = AppState.Foreground;
            // The returned task is not awaited, so OnStart returns before App Center setup
            // finishes.
            InitAppCenter();
        }

        async Task InitAppCenter()
        {
            // Checking Configured keeps a second OnStart from starting App Center twice.
            if (!AppCenter.Configured)
            {
                AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;
                AppCenter.Start("ios={ios-app-secret};" +
                                "android={android-app-secret};",
                                typeof(Analytics), typeof(Crashes));

                await AppCenter.GetInstallIdAsync().ContinueWith(installId =>
                {
                    // The pattern match skips logging when no install id is available.
                    if (installId.Result is Guid guid)
                        AppCenterLog.Info("TelvoNixApp", $"AppCenter.InstallId={guid}");
                });

                await Crashes.SetEnabledAsync(true);
                await Crashes.HasCrashedInLastSessionAsync();

                await Crashes.HasCrashedInLastSessionAsync().ContinueWith(hasCrashed =>
                {
                    AppCenterLog.Info("TelvoNixApp", $"Crashes.HasCrashedInLastSession={hasCrashed.Result}");
                });
                await Crashes.GetLastSessionCrashReportAsync().ContinueWith(report =>
                {
                    // With no crash last session the report is null, and the null-conditional logs
                    // an empty value.
                    AppCenterLog.Info("TelvoNixApp", $"Crashes.LastSessionCrashReport.Exception={report.Result?.Exception}");
                });
                await Analytics.SetEnabledAsync(true);
            }
        }

        protected override void OnSleep()
        {
            State = AppState.Background;
        }

        protected override void OnResume()
        {
            State = AppState.Foreground;
        }
    }
}
