/*
 * Registers the services and the four page view models in the IoC configuration, and exposes one
 * property per page that resolves its view model through that same configuration. The properties
 * depend on RegisterViewModels having registered those types.
 */
using TelvoNix.Areas.CheckInCheckOut.ViewModels;
using TelvoNix.Areas.Configuration.ViewModels;
using TelvoNix.Bootstrap;
using TelvoNix.Areas.Settings.ViewModels;

namespace TelvoNix.ViewModels
{
    public class ViewModelLocator
    {
        public readonly IoCConfig _iocConfig;

        public ViewModelLocator(IoCConfig iocConfig)
        {
            _iocConfig = iocConfig;
        }

        internal void RegisterViewModels()
        {
            // Services are registered before the view models. MainPageViewModel's constructor
            // takes ICheckInCheckOutService and IUserService, which the container supplies.
            _iocConfig.RegisterServices();

            /* Checkin/out*/
            _iocConfig.RegisterViewModel<MainPageViewModel>();
            _iocConfig.RegisterViewModel<ConfigurationPageViewModel>();
            _iocConfig.RegisterViewModel<SettingsPageViewModel>();
            _iocConfig.RegisterViewModel<UnsentChecksPageViewModel>();
        }

        public MainPageViewModel MainPage => GetViewModel<MainPageViewModel>();
        public ConfigurationPageViewModel ConfigurationPage => GetViewModel<ConfigurationPageViewModel>();
        public SettingsPageViewModel SettingsPage => GetViewModel<SettingsPageViewModel>();
        public UnsentChecksPageViewModel UnsentChecksPage => GetViewModel<UnsentChecksPageViewModel>();

        /// <summary>
        /// Each property and each direct call forwards to FindViewModel. Only BasePageViewModel
        /// types are accepted.
        /// </summary>
        public TViewModel GetViewModel<TViewModel>() where TViewModel : BasePageViewModel
        {
            return _iocConfig.FindViewModel<TViewModel>();
        }
    }
}
