using System.Threading.Tasks;
using TelvoNix.ViewModels;
using Xamarin.Forms;

namespace TelvoNix.Services.Interfaces
{
    /// <summary>
    /// Opens pages and popups by their view model.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Opens the main page for a configured user, else the configuration page.
        /// </summary>
        Task InitializeAsync();

        Task NavigateToAsync<TViewModel>(object parameter = null) where TViewModel : BasePageViewModel;

        /// <summary>
        /// Opens the popup of TViewModel with viewModel as its BindingContext.
        /// </summary>
        Task NavigateToPopupAsync<TViewModel>(object parameter, bool animate, TViewModel viewModel) where TViewModel : BasePageViewModel;

        Task NavigateToSimplePage(Page page);

        Task NavigateBackAsync();

        /// <summary>
        /// The view model of the page on top of the navigation stack, or null.
        /// </summary>
        BasePageViewModel GetCurrentPageViewModelInstance();
    }
}
