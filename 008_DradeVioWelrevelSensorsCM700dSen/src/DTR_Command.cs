/*
 * Describes the "DTR" exchange, which sends nothing of its own. It reads a response code followed
 * by six integers: year, month, day, hour, minute and second. The Add order in the constructor
 * fixes that sequence in RecvParams. The Recv_ properties return those same objects for reading.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DTR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DTR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DTR_Command() : base("DTR")
        {
            RecvParams.Add(Recv_ResponseCode);
            // All six date and time parts share one type, IntCommandParameter, so a mistake in
            // reordering these lines would still compile.
            RecvParams.Add(Recv_Year);
            RecvParams.Add(Recv_Month);
            RecvParams.Add(Recv_Day);
            RecvParams.Add(Recv_Hour);
            RecvParams.Add(Recv_Minute);
            RecvParams.Add(Recv_Second);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// This class checks no ranges on the parts, so a caller who builds a date from them must
        /// handle invalid combinations itself.
        /// </summary>
        private readonly IntCommandParameter _year = IntCommandParameter.Create();

        private readonly IntCommandParameter _month = IntCommandParameter.Create();

        private readonly IntCommandParameter _day = IntCommandParameter.Create();

        private readonly IntCommandParameter _hour = IntCommandParameter.Create();

        private readonly IntCommandParameter _minute = IntCommandParameter.Create();

        private readonly IntCommandParameter _second = IntCommandParameter.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6824);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Recv_Year => _year;

        public IntCommandParameter Recv_Month => _month;

        public IntCommandParameter Recv_Day => _day;

        public IntCommandParameter Recv_Hour => _hour;

        public IntCommandParameter Recv_Minute => _minute;

        public IntCommandParameter Recv_Second => _second;
    }
}
