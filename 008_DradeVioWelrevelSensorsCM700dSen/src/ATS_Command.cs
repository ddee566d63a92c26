/*
 * Describes the "ATS" exchange. It sends one integer on/off attribute and reads back only a
 * response code. Set Send_OnOffAttribute before the command is used, because the object in
 * SendParams is the one that property returns.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class ATS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "ATS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ATS_Command() : base("ATS")
        {
            RecvParams.Add(Recv_ResponseCode);
            // ATR_Command's Recv_OnOffAttribute has this same IntCommandParameter type, so no type
            // conversion stands between the two.
            SendParams.Add(Send_OnOffAttribute);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _onOffAttribute = IntCommandParameter.Create();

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
