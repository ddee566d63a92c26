using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command with no parameters. Only the response code is read back.
    /// </summary>
    internal class DSC_Command : SerialCommandBase
    {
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
