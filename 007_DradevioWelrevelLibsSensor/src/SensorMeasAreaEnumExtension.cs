/*
 * Turns a measurement-area value into the text shown to users. None becomes a fixed dash, and each
 * of the six named areas is looked up through TheGlobalization.Default.T with the ID_SensorSetting
 * key of the same name. Any other value triggers an assertion.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Extension methods for the enumerated type [SensorMeasAreaEnum]
    /// </summary>
    public static class SensorMeasAreaEnumExtension
    {
        /// <summary>
        /// Get display string of the enumerated element.
        /// Using the 'this' keyboard, this method can be called with Auto Method Completion Function:
        /// <code>
        ///     [SensorMeasAreaEnum instance].DispString();    
        /// </code>
        /// </summary>
        public static string DispString(this SensorMeasAreaEnum e)
        {
            // Starts empty, so a value that falls to the default case returns an empty string
            // rather than null.
            string result = string.Empty;

            switch (e)
            {
                // None is the only case not translated, so it shows the same dash in every
                // language.
                case SensorMeasAreaEnum.None:
                    result = "-";
                    break;
                case SensorMeasAreaEnum.LMAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.LMAV);
                    break;
                case SensorMeasAreaEnum.LAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.LAV);
                    break;
                case SensorMeasAreaEnum.MAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.MAV);
                    break;
                case SensorMeasAreaEnum.SAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.SAV);
                    break;
                case SensorMeasAreaEnum.USAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.USAV);
                    break;
                case SensorMeasAreaEnum.XUSAV:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.XUSAV);
                    break;
                // Reached by an undefined value, such as an integer cast to the enum; if the
                // assertion returns, the empty string is returned.
                default:
                    WelrevelAssert.Assert(false, "SensorMeasAreaEnumExtension", "DispString", 76);
                    break;
            }
            return result;
        }
    }
}
