using System;
using System.Globalization;
using Xamarin.Forms;

namespace TelvoNix.Core.Converters
{
    /// <summary>
    /// Shows an entry's Type, 1 for a check-in and 2 for a check-out, as IN or OUT.
    /// </summary>
    public class InOutFromTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case 1:
                    return "IN";
                case 2:
                    return "OUT";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
