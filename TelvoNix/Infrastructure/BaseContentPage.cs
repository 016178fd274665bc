using Xamarin.Forms;

namespace TelvoNix.Infrastructure
{
    /// <summary>
    /// Base of the app's pages.
    /// </summary>
    public class BaseContentPage : ContentPage
    {
    }
}
