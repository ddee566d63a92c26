using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// White calibration command; it has no parameters, and only the response code reports success.
    /// </summary>
    internal class CAL_Command : SerialCommandBase
    {
        public string Id => "CAL";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.rescode;
            }
        }

        private readonly ResponseCommandParameter rescode;
    }
}
