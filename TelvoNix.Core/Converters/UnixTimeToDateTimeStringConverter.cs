using System;
using System.Globalization;
using TelvoNix.Core.Helpers;
using Xamarin.Forms;

namespace TelvoNix.Core.Converters
{
    /// <summary>
    /// Shows Unix seconds as local time in the format given as ConverterParameter.
    /// </summary>
    public class UnixTimeToDateTimeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DateHelper.UnixTimeToLocalDateTimeFormatString((long)value, (string)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
