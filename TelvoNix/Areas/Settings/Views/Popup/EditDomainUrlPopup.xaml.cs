using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.Settings.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditDomainUrlPopup : PopupPage
    {
        public EditDomainUrlPopup()
        {
            // Builds the XAML tree; the navigation service sets its BindingContext.
            InitializeComponent();
        }
    }
}
