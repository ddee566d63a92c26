using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Zero calibration command; it sends no parameters and gets back only a response code.
    /// </summary>
    internal class ZRC_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "ZRC" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ZRC_Command() : base("ZRC")
        {
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
        }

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
