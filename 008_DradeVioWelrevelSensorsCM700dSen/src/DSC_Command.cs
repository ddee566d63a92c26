using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command with no parameters. Only the response code is read back.
    /// </summary>
    internal class DSC_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DSC" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DSC_Command() : base("DSC")
        {
            RecvParams.Add(Recv_ResponseCode);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7228);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;
    }
}
