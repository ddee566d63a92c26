using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Command wrapper for the CommandTable.Uzc command; the reply carries only a response code.
    /// </summary>
    class UZC_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal UZC_Command()
            : base("UZC")
        {
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        internal string Id => CommandTable.Uzc;
        internal string Info => string.Empty;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
