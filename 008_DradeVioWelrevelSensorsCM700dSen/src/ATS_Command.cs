using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that writes an on/off flag as an integer. A value outside 0 to 1, such as 2, is out
    /// of range.
    /// </summary>
    internal class ATS_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _onOffAttribute = new IntCommandParameter("1", "0", "pm", "No", false, false, false);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7346);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Send_OnOffAttribute => _onOffAttribute;
    }
}
