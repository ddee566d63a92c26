/*
 * Describes the "DFS" exchange. It sends one date-format value typed by DFS_DateFormatEnum and
 * reads back only a response code, which Recv_ResponseCode exposes.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DFS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DFS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DFS_Command() : base("DFS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_DateFormat);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// Typed by DFS_DateFormatEnum, so a caller fills Send_DateFormat with a member of that
        /// enum rather than a raw number.
        /// </summary>
        private readonly EnumCommandParameter<DFS_DateFormatEnum> _dateFormat = EnumCommandParameter<DFS_DateFormatEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6694);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<DFS_DateFormatEnum> Send_DateFormat => _dateFormat;
    }
}
