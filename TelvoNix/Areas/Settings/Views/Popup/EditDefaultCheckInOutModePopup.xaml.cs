/*
 * Popup page whose constructor only builds the content declared in its XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace TelvoNix.Areas.Settings.Views.Popup
{
    public partial class EditDefaultCheckInOutModePopup : PopupPage
    {
        public EditDefaultCheckInOutModePopup()
        {
            // Named XAML elements stay unset until this call.
            InitializeComponent();
        }
    }
}
