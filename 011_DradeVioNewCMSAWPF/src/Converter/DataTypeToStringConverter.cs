/*
 * Turns a skin data type value into its localized list label for WPF bindings. Measured, average
 * and standard-deviation values map to their own resource IDs, and everything else maps to a fixed
 * text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;

namespace DradeVio.NewCMSA.WPF.Converter
{
    public class DataTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a SkinDataTypeEnum, including null, falls through to the
            // literal Unknown below.
            if (value is SkinDataTypeEnum source)
            {
                switch (source)
                {
                    case SkinDataTypeEnum.MeasuredSkinData:
                        return TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_SKINDATA_LIST_VIEW_MEASURED_DATA_LABEL");
                    case SkinDataTypeEnum.AverageData:
                        return TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_SKINDATA_LIST_VIEW_AVERAGE_LABEL");
                    case SkinDataTypeEnum.StandardDeviationData:
                        return TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_SKINDATA_LIST_VIEW_STANDARD_DEVIATION_LABEL");
                    // Enum values with no case return the same untranslated Unknown text, not a
                    // localized string.
                    default:
                        return "Unknown";
                }
            }
            return "Unknown";
        }

        /// <summary>
        /// Conversion works in one direction only; a two-way binding that writes back will throw
        /// here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
