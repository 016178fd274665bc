/*
 * Xamarin.Forms page code-behind whose XAML layout is compiled at build time, extending
 * BaseContentPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelvoNix.Infrastructure;

namespace TelvoNix.Areas.CheckInCheckOut.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnsentChecksPage : BaseContentPage
    {
        public UnsentChecksPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
