using Xamarin.Forms;

namespace TelvoNix.Controls
{
    /// <summary>
    /// The app's button, styled by the platform.
    /// </summary>
    public class AppButton : Button
    {
    }
}
