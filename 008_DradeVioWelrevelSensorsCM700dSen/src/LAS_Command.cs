/*
 * Describes the "LAS" exchange. It sends one language value typed by LAS_LanguageEnum and reads
 * back only a response code. Callers set Send_Language, which returns the object registered in
 * SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class LAS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LAS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LAS_Command() : base("LAS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_Language);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// Typed by LAS_LanguageEnum rather than the LAR_LanguageEnum that LAR_Command reads, so
        /// the two language values cannot be swapped without conversion.
        /// </summary>
        private readonly EnumCommandParameter<LAS_LanguageEnum> _language = EnumCommandParameter<LAS_LanguageEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6948);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<LAS_LanguageEnum> Send_Language => _language;
    }
}
