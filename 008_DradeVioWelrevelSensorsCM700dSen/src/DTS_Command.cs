/*
 * Describes the "DTS" exchange. It sends six integers, year, month, day, hour, minute and second
 * in that order, and reads back only a response code. Before the command is used, callers fill the
 * Send_ properties, which return the objects registered in SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DTS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DTS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DTS_Command() : base("DTS")
        {
            RecvParams.Add(Recv_ResponseCode);
            // The six parts match DTR_Command's Recv_ parameters in type and order, so values read
            // there map one to one onto these.
            SendParams.Add(Send_Year);
            SendParams.Add(Send_Month);
            SendParams.Add(Send_Day);
            SendParams.Add(Send_Hour);
            SendParams.Add(Send_Minute);
            SendParams.Add(Send_Second);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// This class does not check that the six values form a valid date and time.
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
