/*
 * Opens pages from view model types. The view model comes from App.Container, CreatePage builds
 * its page by reflection, and the view model becomes the page's BindingContext; InitializeAsync
 * runs only after the page is shown. Pages go onto the NavigationPage that is the app's MainPage,
 * which NavigateToAsync creates when it opens an IRootView page. Pushing and popping need that
 * NavigationPage to exist.
 */
using System;
using System.Threading.Tasks;
using TelvoNix.Areas.Configuration.ViewModels;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.Interfaces;
using TelvoNix.Services.Interfaces;
using TelvoNix.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace TelvoNix.Services
{
    /// <summary>
    /// Finds a view model's page by name: X.ViewModels.YViewModel opens X.Views.Y, or X.Y where
    /// no Views namespace holds it (TelvoNix.MainPage).
    /// </summary>
    public class NavigationService : INavigationService
    {
        private readonly IUserService _userService;

        public NavigationService(IUserService userService)
        {
            _userService = userService;
        }

        /// <summary>
        /// This is null when MainPage is not a NavigationPage; only GetCurrentPageViewModelInstance
        /// checks for that.
        /// </summary>
        private NavigationPage RootNavigation => Application.Current.MainPage as NavigationPage;

        public Task InitializeAsync()
        {
            if (_userService.LoggedIn)
                return NavigateToAsync<MainPageViewModel>();

            return NavigateToAsync<ConfigurationPageViewModel>();
        }

        /// <summary>
        /// The view model comes from the container; a page that is IRootView starts a new
        /// navigation stack, any other is pushed onto the current one.
        /// </summary>
        public async Task NavigateToAsync<TViewModel>(object parameter = null) where TViewModel : BasePageViewModel
        {
            var viewModel = App.Container.GetInstance<TViewModel>();
            var page = CreatePage(typeof(TViewModel));
            page.BindingContext = viewModel;

            // Replacing MainPage drops the old stack, so going back can't return past an IRootView
            // page.
            if (page is IRootView)
                Application.Current.MainPage = new NavigationPage(page);
            else
                await RootNavigation.PushAsync(page);

            // Initialization starts only after the push has completed, with the parameter passed
            // through unchanged.
            await viewModel.InitializeAsync(parameter);
        }

        public async Task NavigateToPopupAsync<TViewModel>(object parameter, bool animate, TViewModel viewModel) where TViewModel : BasePageViewModel
        {
            // The cast throws when the page found is not a PopupPage. The caller's viewModel is
            // used here, not one taken from the container.
            var popup = (PopupPage)CreatePage(typeof(TViewModel));
            popup.BindingContext = viewModel;

            await PopupNavigation.Instance.PushAsync(popup, animate);
            await viewModel.InitializeAsync(parameter);
        }

        public Task NavigateToSimplePage(Page page)
        {
            return RootNavigation.PushAsync(page);
        }

        public Task NavigateBackAsync()
        {
            return RootNavigation.PopAsync();
        }

        /// <summary>
        /// Only the navigation stack is read, so an open popup's view model is never returned.
        /// </summary>
        public BasePageViewModel GetCurrentPageViewModelInstance()
        {
            return RootNavigation?.CurrentPage?.BindingContext as BasePageViewModel;
        }

        private static Page CreatePage(Type viewModelType)
        {
            // Cuts the nine characters of "ViewModel" off the end. For example,
            // TelvoNix.Areas.Configuration.ViewModels.ConfigurationPageViewModel gives
            // ...ViewModels.ConfigurationPage, which is then tried first as
            // TelvoNix.Areas.Configuration.Views.ConfigurationPage.
            var name = viewModelType.FullName.Substring(0, viewModelType.FullName.Length - "ViewModel".Length);
            var assembly = viewModelType.Assembly;
            var pageType = assembly.GetType(name.Replace(".ViewModels.", ".Views."))
                ?? assembly.GetType(name.Replace(".ViewModels.", "."))
                ?? throw new InvalidOperationException($"No page for {viewModelType.FullName}");

            // The page type needs a public parameterless constructor.
            return (Page)Activator.CreateInstance(pageType);
        }
    }
}
