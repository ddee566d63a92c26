namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Sensor ids of the series' measurement condition DTOs; each id is its own translation key.
    /// </summary>
    internal static class SDC
    {
        internal const string CM2600d = "CM2600d";
        internal const string CM2500dSensor = "CM2500dSensor";
        internal const string CM2500cSensor = "CM2500cSensor";
        internal const string CM2300dSensor = "CM2300dSensor";
    }

    /// <summary>
    /// Assertion message keys of this part; each key is its own name.
    /// </summary>
    internal static class CM2600dStringId
    {
        internal const string Common = "Common";
        internal const string Sensors_CM2600dSensor_CM2600d_14000_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14000_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14000_InvalidValue = "Sensors_CM2600dSensor_CM2600d_14000_InvalidValue";
        internal const string Sensors_CM2600dSensor_CM2600d_14002_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14002_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14004_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14004_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14006_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14006_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14008_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14008_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14010_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14010_EnvCondition";
        internal const string Sensors_CM2600dSensor_CM2600d_14012_EnvCondition = "Sensors_CM2600dSensor_CM2600d_14012_EnvCondition";
    }

    /// <summary>
    /// Return codes of the demo instruments.
    /// </summary>
    internal static class STR_PzCode
    {
        internal const string STR_PzCommand_OK = "Code_OK";
        internal const string STR_PzCommand_ErrorResponse = "Code_Exception";
    }

    /// <summary>
    /// Message formats of this part's exceptions.
    /// </summary>
    internal static class Resources
    {
        /// <summary>{0}: the command, {1}: the number of attempts.</summary>
        internal const string ExceptionMessageRetryFailure = "The command '{0}' failed {1} times.";
    }

    /// <summary>
    /// Message formats of the command layer.
    /// </summary>
    internal static class WelrevelSensorResources
    {
        /// <summary>{0}: the command, {1}: the received packet.</summary>
        internal const string InvalidResponsePacket = "The response of command '{0}' is invalid. received packet = '{1}'";
    }

    /// <summary>
    /// Widths of the measurement settings' combo boxes.
    /// </summary>
    internal static class AreaSizeConst
    {
        internal const double M031 = 120;
    }
}
