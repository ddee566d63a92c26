using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Command wrapper for CommandTable.Usc; the reply holds only a response code.
    /// </summary>
    class USC_Command : SerialCommandBase
    {
        internal string Id => CommandTable.Usc;
        internal string Info => string.Empty;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
