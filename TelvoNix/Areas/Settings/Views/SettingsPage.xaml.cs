/*
 * Code-behind for a compiled XAML page deriving from BaseContentPage; its constructor only loads
 * the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelvoNix.Infrastructure;

namespace TelvoNix.Areas.Settings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage
    {
        public SettingsPage()
        {
            // Must run before any use of elements declared in the XAML.
            InitializeComponent();
        }
    }
}
