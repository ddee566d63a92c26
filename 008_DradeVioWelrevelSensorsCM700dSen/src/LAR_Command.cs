/*
 * Describes the "LAR" exchange, which sends no parameters. It reads a response code followed by a
 * language value typed by LAR_LanguageEnum. The result is read through Recv_Language, the same
 * object registered in RecvParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class LAR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LAR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LAR_Command() : base("LAR")
        {
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_Language);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// LAR_LanguageEnum is a different type from LAS_LanguageEnum, so a value read here needs
        /// converting before it can be set on LAS_Command.
        /// </summary>
        private readonly EnumCommandParameter<LAR_LanguageEnum> _language = EnumCommandParameter<LAR_LanguageEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6910);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<LAR_LanguageEnum> Recv_Language => _language;
    }
}
