/*
 * Picks the label for the client value: true gives "Telephone :" and false gives "Client ID :". A
 * value that is not a bool makes the cast throw, and converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TelvoNix.Core.Converters
{
    /// <summary>
    /// Labels an entry's client value by IsTelNumUsed.
    /// </summary>
    public class ClientTelphoneTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? "Telephone :" : "Client ID :";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
