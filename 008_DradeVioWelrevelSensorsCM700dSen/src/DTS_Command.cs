using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that sets the instrument clock. It takes the same six fields and ranges as
    /// DTR_Command, so the two must stay in step.
    /// </summary>
    internal class DTS_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// The year is bounded to 2000 through 9999. A two-digit year such as 24 falls below the
        /// range.
        /// </summary>
        private readonly IntCommandParameter _year = new IntCommandParameter("9999", "2000", "pm", "No", false, false, false);

        private readonly IntCommandParameter _month = new IntCommandParameter("12", "1", "pm", "No", false, false, false);

        /// <summary>
        /// Day 1 to 31 is checked alone, with no check of the month or leap year.
        /// </summary>
        private readonly IntCommandParameter _day = new IntCommandParameter("31", "1", "pm", "No", false, false, false);

        /// <summary>
        /// Hour uses the 24-hour range 0 to 23. Minute and second are 0 to 59, so a leap second of
        /// 60 is out of range.
        /// </summary>
        private readonly IntCommandParameter _hour = new IntCommandParameter("23", "0", "pm", "No", false, false, false);

        private readonly IntCommandParameter _minute = new IntCommandParameter("59", "0", "pm", "No", false, false, false);

        private readonly IntCommandParameter _second = new IntCommandParameter("59", "0", "pm", "No", false, false, false);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6868);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Send_Year => _year;

        public IntCommandParameter Send_Month => _month;

        public IntCommandParameter Send_Day => _day;

        public IntCommandParameter Send_Hour => _hour;

        public IntCommandParameter Send_Minute => _minute;

        public IntCommandParameter Send_Second => _second;
    }
}
