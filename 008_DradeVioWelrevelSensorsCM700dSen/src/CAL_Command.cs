using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// White calibration command; it has no parameters, and only the response code reports success.
    /// </summary>
    internal class CAL_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CAL" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CAL_Command() : base("CAL")
        {
            rescode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
        }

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
