/*
 * Gathers the CM-17d sensor's message and label keys as internal string constants, so code in this
 * assembly names a key through a checked identifier instead of a loose literal. Being const, each
 * value is compiled into the code that uses it. Changing a value's text changes the key that is
 * looked up, while renaming a constant alone does not.
 */
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// The one string table of this assembly. Each string is its own key, which TheGlobalization
    /// translates.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The plug-in's table in the CM17dPlugin.WPF.Properties namespace has a CM17D constant
        /// with the same text, so both lead to one translation.
        /// </summary>
        internal const string CM17D = "CM17D";
        internal const string CM17dId00000011 = "CM17dId00000011";
        internal const string CM17d_SensorName = "CM17d_SensorName";
        internal const string CM17d_SensorNicName = "CM17d_SensorNicName";
        internal const string ERROR_INVALID_RESULT = "ERROR_INVALID_RESULT";

        internal const string IDMAPVer3630a = "IDMAPVer3630a";
        /// <summary>
        /// The three geometry display keys differ only in their last part, SCE, SCI or SCI_SCE, and
        /// each needs its own translation entry.
        /// </summary>
        internal const string IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCE = "IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCE";
        internal const string IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI = "IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI";
        internal const string IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI_SCE = "IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI_SCE";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_AUTONM = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_AUTONM";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_COLOR_ONLY = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_COLOR_ONLY";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_OPACITY = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_OPACITY";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI";
        internal const string IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_SCE = "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_SCE";
        internal const string IDS_SENSORS_PLUGIN_CM17D_WAVELENGTH_RANGE_VISIBLE = "IDS_SENSORS_PLUGIN_CM17D_WAVELENGTH_RANGE_VISIBLE";
        internal const string InvalidMeasureCondition = "InvalidMeasureCondition";
        internal const string InvalidSensorCustomIndexNumber = "InvalidSensorCustomIndexNumber";
        /// <summary>
        /// InvalidTargetNumber and InvalidTargetNumberFor17d are separate keys, so the two messages
        /// can be translated differently.
        /// </summary>
        internal const string InvalidTargetNumber = "InvalidTargetNumber";
        internal const string InvalidTargetNumberFor17d = "InvalidTargetNumberFor17d";
        internal const string JOBFILE_EXPORT_NO_SUPPORT_VALUE_TAG = "JOBFILE_EXPORT_NO_SUPPORT_VALUE_TAG";
        internal const string M3MIDF17 = "M3MIDF17";
        /// <summary>
        /// The keys run in ordinal text order, which puts M3MIDF17 before M3MIDF2; this order has
        /// no effect on any constant's value.
        /// </summary>
        internal const string M3MIDF2 = "M3MIDF2";
        internal const string MEASUREMENT_CONDITION_EXPORT_FORMAT = "MEASUREMENT_CONDITION_EXPORT_FORMAT";
        internal const string SensorCommon_Messenger_CannotCreateModelResult = "SensorCommon_Messenger_CannotCreateModelResult";
        internal const string SensorError = "SensorError";
        /// <summary>
        /// TOUCH_0006 is kept exactly as written, zero padding included, because the padded text is
        /// the key.
        /// </summary>
        internal const string TOUCH_0006 = "TOUCH_0006";
    }
}
