/*
 * Describes the "ATR" exchange as a SerialCommandBase. It sends no parameters of its own and reads
 * back a response code and an integer on/off attribute. Callers read the results through the Recv_
 * properties, which return the same objects registered in RecvParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class ATR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "ATR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ATR_Command() : base("ATR")
        {
            // The response code is added first, so it comes before the attribute in RecvParams.
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_OnOffAttribute);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _onOffAttribute = IntCommandParameter.Create();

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
