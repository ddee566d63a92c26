using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Zero calibration command; it sends no parameters and gets back only a response code.
    /// </summary>
    internal class ZRC_Command : SerialCommandBase
    {
        public string Id => "ZRC";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;
    }
}
