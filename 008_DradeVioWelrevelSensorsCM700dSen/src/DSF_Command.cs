using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command with no parameters that returns only a response code.
    /// </summary>
    internal class DSF_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DSF" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DSF_Command() : base("DSF")
        {
            RecvParams.Add(Recv_ResponseCode);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7266);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;
    }
}
