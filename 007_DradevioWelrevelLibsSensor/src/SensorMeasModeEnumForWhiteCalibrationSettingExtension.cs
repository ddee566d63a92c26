using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Extension methods for the enumerated type [SensorMeasModeEnumForWhiteCalibrationSetting].
    /// </summary>
    public static class SensorMeasModeEnumForWhiteCalibrationSettingExtension
    {
        /// <summary>
        /// Get display string of the enumerated element.
        /// Using the 'this' keyboard, this method can be called with Auto Method Completion Function:
        /// <code>
        ///     [SensorMeasModeEnumForWhiteCalibrationSetting instance].DispString();    
        /// </code>
        /// </summary>
        public static string DispString(this SensorMeasModeEnumForWhiteCalibrationSetting e)
        {
            string result = string.Empty;

            switch (e)
            {
                // This enum has no None member handled here, so every value without a case,
                // including 0 if it is undefined, goes to the default branch.
                case SensorMeasModeEnumForWhiteCalibrationSetting.Reflectance:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.REFLECTANCE);
                    break;
                case SensorMeasModeEnumForWhiteCalibrationSetting.Transmittance:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.TRANSMITTANCE);
                    break;
                // Gloss appears only in this white calibration setting enum, not in
                // SensorMeasModeEnum.
                case SensorMeasModeEnumForWhiteCalibrationSetting.Gloss:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.GLOSS);
                    break;
                default:
                    // After the assertion, the method returns an empty string for any value
                    // without a case.
                    WelrevelAssert.Assert(false, "SensorMeasModeEnumExtension", "DispString", 40);
                    break;
            }
            return result;
        }
    }
}
