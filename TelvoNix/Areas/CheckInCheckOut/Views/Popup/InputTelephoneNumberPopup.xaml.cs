/*
 * Code-behind for a popup page compiled from XAML; construction only loads that markup.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.CheckInCheckOut.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputTelephoneNumberPopup : PopupPage
    {
        public InputTelephoneNumberPopup()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
