/*
 * Holds string constants whose values are the prefix IDS_LIBS_SENSOR_SETTING_ followed by the
 * constant's own name. They are declared in the Infrastructure resources namespace, not the sensor
 * namespace.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.Resources
{
    /// <summary>
    /// 測定条件の表示文字列ID
    /// </summary>
    public static class ID_SensorSetting
    {
        /// <summary>
        /// The six names ending in AV come first, then PETRIDISH and LIQUID, then the remaining
        /// ids; each id has its own distinct string.
        /// </summary>
        public const string LMAV = "IDS_LIBS_SENSOR_SETTING_LMAV";
        public const string LAV = "IDS_LIBS_SENSOR_SETTING_LAV";
        public const string MAV = "IDS_LIBS_SENSOR_SETTING_MAV";
        public const string SAV = "IDS_LIBS_SENSOR_SETTING_SAV";
        public const string USAV = "IDS_LIBS_SENSOR_SETTING_USAV";
        public const string XUSAV = "IDS_LIBS_SENSOR_SETTING_XUSAV";
        public const string PETRIDISH = "IDS_LIBS_SENSOR_SETTING_PETRIDISH";
        public const string LIQUID = "IDS_LIBS_SENSOR_SETTING_LIQUID";
        public const string REFLECTANCE = "IDS_LIBS_SENSOR_SETTING_REFLECTANCE";
        public const string TRANSMITTANCE = "IDS_LIBS_SENSOR_SETTING_TRANSMITTANCE";
        public const string GLOSS = "IDS_LIBS_SENSOR_SETTING_GLOSS";
        public const string SCI = "IDS_LIBS_SENSOR_SETTING_SCI";
        public const string SCE = "IDS_LIBS_SENSOR_SETTING_SCE";
    }
}
