/*
 * Defines a popup page, built on Rg.Plugins.Popup, whose content comes entirely from its compiled
 * XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.CheckInCheckOut.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputClientIDPopup : PopupPage
    {
        public InputClientIDPopup()
        {
            // Builds the XAML-declared controls, which cannot be used before this call.
            InitializeComponent();
        }
    }
}
