using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Companion mode command to SWD; its reply is only a response code.
    /// </summary>
    internal class SWE_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal SWE_Command()
            : base("SWE")
        {
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        private readonly ResponseCommandParameter recv_ResponseCode;

        internal string Id => "261";
        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
