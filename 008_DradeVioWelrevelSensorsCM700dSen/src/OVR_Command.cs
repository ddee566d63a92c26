/*
 * Describes the "OVR" exchange, which sends nothing. It reads a response code followed by an
 * on/off attribute typed by OVR_OnOffAttributeEnum. ATR_Command reads its on/off attribute as a
 * plain integer, but this command uses an enum type.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class OVR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "OVR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public OVR_Command() : base("OVR")
        {
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_OnOffAttribute);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// OVR_OnOffAttributeEnum is a different type from the OVS_ enum, so a value read here must
        /// be converted before OVS_Command can take it.
        /// </summary>
        private readonly EnumCommandParameter<OVR_OnOffAttributeEnum> _onOffAttribute = EnumCommandParameter<OVR_OnOffAttributeEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7094);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<OVR_OnOffAttributeEnum> Recv_OnOffAttribute => _onOffAttribute;
    }
}
