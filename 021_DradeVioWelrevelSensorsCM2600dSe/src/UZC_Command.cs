using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Command wrapper for the CommandTable.Uzc command; the reply carries only a response code.
    /// </summary>
    class UZC_Command : SerialCommandBase
    {
        internal string Id => CommandTable.Uzc;
        internal string Info => string.Empty;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
