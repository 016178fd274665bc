/*
 * Sets up App.Container. RegisterServices binds the platform and app services, RegisterViewModel
 * adds one view model type per call, and FindViewModel returns the container's instance of the
 * type asked for.
 */
using TelvoNix.Core.Interfaces;
using TelvoNix.Core.Services;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.Services;
using TelvoNix.Services.Interfaces;
using Xamarin.Forms;

namespace TelvoNix.Bootstrap
{
    /// <summary>
    /// Registers the services and view models in App.Container. The platform's ISqlite and
    /// ITorchAvailable come from DependencyService.
    /// </summary>
    public class IoCConfig
    {
        public void RegisterServices()
        {
            // These two are registered as factories that call DependencyService, not as
            // implementation types like the services below.
            App.Container.Register(() => DependencyService.Get<ISqlite>());
            App.Container.Register(() => DependencyService.Get<ITorchAvailable>());
            App.Container.Register<HttpService>();
            // IUserService is what NavigationService receives in its constructor.
            App.Container.Register<IUserService, UserService>();
            App.Container.Register<ICheckInCheckOutService, CheckInCheckOutService>();
            App.Container.Register<ICheckInOutDataSyncService, CheckInOutDataSyncService>();
            App.Container.Register<INavigationService, NavigationService>();
        }

        public void RegisterViewModel<TViewModel>() where TViewModel : class
        {
            App.Container.Register<TViewModel>();
        }

        public TViewModel FindViewModel<TViewModel>() where TViewModel : class
        {
            return App.Container.GetInstance<TViewModel>();
        }
    }
}
