using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Device mode command whose reply is only a response code.
    /// </summary>
    internal class SWD_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter recv_ResponseCode;

        internal string Id => "260";
        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
