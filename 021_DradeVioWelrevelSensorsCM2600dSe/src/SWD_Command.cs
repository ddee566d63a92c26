using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Device mode command whose reply is only a response code.
    /// </summary>
    internal class SWD_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal SWD_Command()
            : base("SWD")
        {
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        private readonly ResponseCommandParameter recv_ResponseCode;

        internal string Id => "260";
        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
