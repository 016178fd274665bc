// Stand-in for XF.Material.Forms' dialogs: shown through Xamarin.Forms' own alert on the current
// page.
using System.Threading.Tasks;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace XF.Material.Forms.UI.Dialogs
{
    public class MaterialDialog
    {
        public static MaterialDialog Instance { get; } = new MaterialDialog();

        /// <summary>
        /// True when confirmed, false when dismissed.
        /// </summary>
        public async Task<bool?> ConfirmAsync(string message, string title, string confirmingText, string dismissiveText, MaterialAlertDialogConfiguration configuration = null)
        {
            return await Application.Current.MainPage.DisplayAlert(title, message, confirmingText, dismissiveText);
        }

        public Task AlertAsync(string message, string title, string acknowledgementText, MaterialAlertDialogConfiguration configuration = null)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, acknowledgementText);
        }
    }
}

namespace XF.Material.Forms.UI.Dialogs.Configurations
{
    /// <summary>
    /// The look of an alert dialog; the stand-in's alerts take the platform's look.
    /// </summary>
    public class MaterialAlertDialogConfiguration
    {
    }
}
