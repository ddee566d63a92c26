/*
 * Describes the "OVS" exchange. It sends one on/off attribute typed by OVS_OnOffAttributeEnum and
 * reads back only a response code. Callers set Send_OnOffAttribute, which returns the object
 * registered in SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class OVS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "OVS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public OVS_Command() : base("OVS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_OnOffAttribute);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// Enum-typed, unlike ATS_Command's integer on/off attribute, so the two commands take
        /// their values in different forms.
        /// </summary>
        private readonly EnumCommandParameter<OVS_OnOffAttributeEnum> _onOffAttribute = EnumCommandParameter<OVS_OnOffAttributeEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7148);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<OVS_OnOffAttributeEnum> Send_OnOffAttribute => _onOffAttribute;
    }
}
