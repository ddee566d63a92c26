using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Measurement reply holding a response code per component and reflectance arrays.
    /// </summary>
    internal class MES_Command : SerialCommandBase
    {
        private readonly ResponseArrayCommandParameter recv_ResponseCode;
        private readonly FixedFloatArrayCommandParameter[] recv_Ref;

        internal string Id => "100";
        internal string Info => string.Empty;

        internal ResponseArrayCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal FixedFloatArrayCommandParameter[] Recv_Ref => recv_Ref;
        /// <summary>
        /// i selects the component and j the reflectance index, as in SDR_Command.
        /// </summary>
        internal double Value(int i, int j)
        {
            return recv_Ref[j].Value(i);
        }
    }
}
