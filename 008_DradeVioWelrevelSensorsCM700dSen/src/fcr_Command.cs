/*
 * Describes the "fcr" exchange, which sends nothing. It reads a response code followed by one
 * integer flash count. As with gcs and jig, the lowercase command string is passed to the base
 * constructor unchanged.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class fcr_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "fcr" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public fcr_Command() : base("fcr")
        {
            RecvParams.Add(Recv_ResponseCode);
            // The count is read through Recv_FlashCount, which returns this same registered
            // object.
            RecvParams.Add(Recv_FlashCount);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _flashCount = IntCommandParameter.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7386);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Recv_FlashCount => _flashCount;
    }
}
