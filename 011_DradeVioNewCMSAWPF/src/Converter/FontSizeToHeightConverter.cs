/*
 * Derives a height from a bound font size by adding 4. For example, a double of 14 becomes 18.0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DradeVio.NewCMSA.WPF.Converter
{
    public class FontSizeToHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double fontSize)
            {
                return fontSize + 4.0;
            }

            // Non-double input falls back to 20, which is boxed as an int, not a double.
            return 20;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
