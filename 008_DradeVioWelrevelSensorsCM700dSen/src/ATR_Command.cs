using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that reads an on/off flag as a plain integer from 0 to 1 rather than as an enum.
    /// </summary>
    internal class ATR_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _onOffAttribute = new IntCommandParameter("1", "0", "pm", "No", false, false, false);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7304);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Recv_OnOffAttribute => _onOffAttribute;
    }
}
