/*
 * Resolves the key when XAML applies the extension, using the UI culture current at that moment. A
 * null key gives an empty string, while a key that the resources lack gives ResourceManager's
 * null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Resources
{
    /// <summary>
    /// The text of AppResources under the key Text.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Text == null ? string.Empty : AppResources.ResourceManager.GetString(Text, CultureInfo.CurrentUICulture);
        }
    }
}
