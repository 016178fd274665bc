/*
 * Code-behind for a popup page whose layout is declared in XAML and compiled at build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.Settings.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditStaffPinPopup : PopupPage
    {
        public EditStaffPinPopup()
        {
            // Builds the XAML-declared controls; without this call the popup shows no content.
            InitializeComponent();
        }
    }
}
