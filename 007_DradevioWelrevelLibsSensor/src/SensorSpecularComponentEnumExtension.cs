using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Extension methods for the enumerated type [SensorSpecularComponentEnum].
    /// </summary>
    public static class SensorSpecularComponentEnumExtension
    {
        /// <summary>
        /// Get display string of the enumerted element.
        /// Using the 'this' keyboard, this method can be called with Auto Method Completion Function:
        /// <code>
        ///     [SensorSpecularComponentEnum instance].DispString();    
        /// </code>
        /// </summary>
        public static string DispString(this SensorSpecularComponentEnum e)
        {
            string result = string.Empty;

            switch (e)
            {
                case SensorSpecularComponentEnum.None:
                    // None shows a literal dash, the same placeholder used for the measurement
                    // area.
                    result = "-";
                    break;
                case SensorSpecularComponentEnum.SCI:
                    // SCI and SCE each have their own localized text IDs.
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.SCI);
                    break;
                case SensorSpecularComponentEnum.SCE:
                    result = TheGlobalization.Default.T((IDString)ID_SensorSetting.SCE);
                    break;
                default:
                    // An unmapped value triggers the assertion and returns an empty string.
                    WelrevelAssert.Assert(false, "SensorSpecularComponentEnumExtension", "DispString", 43);
                    break;
            }
            return result;
        }
    }
}
