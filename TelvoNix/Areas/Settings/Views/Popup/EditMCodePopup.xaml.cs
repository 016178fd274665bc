/*
 * Code-behind for a popup page whose layout comes from its compiled paired XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.Settings.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMCodePopup : PopupPage
    {
        public EditMCodePopup()
        {
            // Builds the XAML-defined content; without this call the popup shows nothing.
            InitializeComponent();
        }
    }
}
