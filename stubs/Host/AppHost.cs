// Stand-in for the Android head's start: what MainActivity and the platform would do for the App.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight.Ioc;
using TelvoNix;
using TelvoNix.Bootstrap;
using TelvoNix.Core.Interfaces;
using TelvoNix.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public static class AppHost
    {
        static readonly object _subscriber = new object();
        static readonly List<AlertArguments> _alerts = new List<AlertArguments>();
        static bool _platformReady;

        /// <summary>
        /// The alerts shown and not yet answered, the newest last.
        /// </summary>
        public static List<AlertArguments> OpenAlerts
        {
            get { lock (_alerts) return _alerts.Where(a => !a.Result.Task.IsCompleted).ToList(); }
        }

        /// <summary>
        /// Starts the App as a new process of the phone would; the app data folder is
        /// Xamarin.Essentials' FileSystem.AppDataDirectory.
        /// </summary>
        public static App Start()
        {
            if (!_platformReady)
            {
                _platformReady = true;
                Device.PlatformServices = new HostPlatformServices();
                DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
                DependencyService.Register<ISqlite, HostSqlite>();
                DependencyService.Register<ITorchAvailable, HostTorch>();
                MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, alert) =>
                {
                    lock (_alerts) _alerts.Add(alert);
                });
            }

            // Nothing of an earlier App in this process is left: no registrations, popups,
            // alerts or connectivity subscribers.
            SimpleIoc.Default.Reset();
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync(false);
            lock (_alerts) _alerts.Clear();
            typeof(Connectivity).GetField(nameof(Connectivity.ConnectivityChanged), BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            App.Locator = new ViewModelLocator(new IoCConfig());
            var app = new App();

            // The platform draws whatever page the app shows, and only then shows its alerts.
            app.MainPage.IsPlatformEnabled = true;
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    app.MainPage.IsPlatformEnabled = true;
            };
            app.SendStart();
            return app;
        }
    }
}
