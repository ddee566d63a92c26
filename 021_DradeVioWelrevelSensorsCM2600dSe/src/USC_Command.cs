using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Command wrapper for CommandTable.Usc; the reply holds only a response code.
    /// </summary>
    class USC_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal USC_Command()
            : base("USC")
        {
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        internal string Id => CommandTable.Usc;
        internal string Info => string.Empty;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
