using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that reads the instrument clock as six integer fields from year down to second.
    /// </summary>
    internal class DTR_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// The year is bounded to 2000 through 9999.
        /// </summary>
        private readonly IntCommandParameter _year = new IntCommandParameter("9999", "2000", "pm", "No", false, false, false);

        /// <summary>
        /// Month, day, hour, minute and second each have a fixed range. Day allows up to 31 for
        /// every month, so an impossible date such as 31 February passes this check.
        /// </summary>
        private readonly IntCommandParameter _month = new IntCommandParameter("12", "1", "pm", "No", false, false, false);

        private readonly IntCommandParameter _day = new IntCommandParameter("31", "1", "pm", "No", false, false, false);

        private readonly IntCommandParameter _hour = new IntCommandParameter("23", "0", "pm", "No", false, false, false);

        private readonly IntCommandParameter _minute = new IntCommandParameter("59", "0", "pm", "No", false, false, false);

        private readonly IntCommandParameter _second = new IntCommandParameter("59", "0", "pm", "No", false, false, false);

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
