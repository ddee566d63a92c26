/*
 * Describes the "jig" exchange. It sends one password string and reads back only a response code.
 * The password is a StringCommandParameter built with 6, not the
 * VariableLengthStringCommandParameter type that DSP_Command uses for its strings.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class jig_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "jig" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public jig_Command() : base("jig")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_Password);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// Set through Send_Password, which returns this object. No Recv_ parameter in this class
        /// holds the password.
        /// </summary>
        private readonly StringCommandParameter _password = new StringCommandParameter(6);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7440);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public StringCommandParameter Send_Password => _password;
    }
}
