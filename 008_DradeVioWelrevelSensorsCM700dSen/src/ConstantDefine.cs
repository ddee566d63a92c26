namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Fixed values of the CM-700d series.
    /// </summary>
    internal static class ConstantDefine
    {
        internal static class CM700dCommonDefine
        {
            /// <summary>
            /// The variation names the instruments report, as the demo instruments name themselves.
            /// </summary>
            internal const string CM_700D_INSTRUMENT_NAME = "CM-700d";

            internal const string CM_600D_INSTRUMENT_NAME = "CM-600d";

            internal const string CM_700DU_INSTRUMENT_NAME = "CM-700dU";

            /// <summary>
            /// Characters the instrument accepts in names and comments: printable ASCII with tab and
            /// line breaks, as for the other serial instruments.
            /// </summary>
            internal const string ASCII = "[\u0009\u000A\u000D\u0020-\u007E]";
        }
    }
}
