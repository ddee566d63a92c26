using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Extension methods for the enumerated type [SensorMeasModeEnum].
    /// </summary>
    public static class SensorMeasModeEnumExtension
    {
        /// <summary>
        /// Get display string of the enumerated element.
        /// Using the 'this' keyboard, this method can be called with Auto Method Completion Function:
        /// <code>
        ///     [SensorMeasModeEnum instance].DispString();    
        /// </code>
        /// </summary>
        public static string DispString(this SensorMeasModeEnum e)
        {
            string result = string.Empty;

            switch (e)
            {
                case SensorMeasModeEnum.None:
                    // None is shown as Reflectance, so an unset mode displays the same text as
                    // Reflectance instead of a dash.
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.REFLECTANCE);
                    break;
                case SensorMeasModeEnum.Reflectance:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.REFLECTANCE);
                    break;
                case SensorMeasModeEnum.Transmittance:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.TRANSMITTANCE);
                    break;
                // PetriDish and Liquid have their own text IDs, even though they have no matching
                // capability flag in SensorCapability.
                case SensorMeasModeEnum.PetriDish:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.PETRIDISH);
                    break;
                case SensorMeasModeEnum.Liquid:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.LIQUID);
                    break;
                default:
                    // An unmapped value triggers the assertion and returns an empty string.
                    WelrevelAssert.Assert(false, "SensorMeasModeEnumExtension", "DispString", 59);
                    break;
            }
            return result;
        }
    }
}
