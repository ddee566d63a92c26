/*
 * Converts an enum value to a bool that is true when it equals the member named by the converter
 * parameter, and converts true back to that member.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    public class ModeToBoolConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string mode = parameter as string;
            if (mode == null)
                return System.Windows.DependencyProperty.UnsetValue;

            // Returns UnsetValue when value is not a defined member of its own enum type, so the
            // binding gets no value.
            if (!Enum.IsDefined(value.GetType(), value))
                return System.Windows.DependencyProperty.UnsetValue;

            return Enum.Parse(value.GetType(), mode).Equals(value);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string mode = parameter as string;
            if (mode == null)
                return System.Windows.DependencyProperty.UnsetValue;

            // A false input yields UnsetValue, so clearing the bound control leaves the source
            // unchanged; only true writes the named member.
            if (value.Equals(true))
                return Enum.Parse(targetType, mode);
            else
                return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
