using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＤＦＲ-日付付加属性通知
    /// </summary>
    internal class DFR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DFR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DFR_Command() : base("DFR")
        {
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            dateFormat = EnumCommandParameter<DFR_DateFormatEnum>.Create();
            RecvParams.Add(Recv_DateFormat);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly EnumCommandParameter<DFR_DateFormatEnum> dateFormat;

        /// <summary>
        /// Reads the date format that the instrument adds to data. It has only Recv_ parameters.
        /// </summary>
        public string Id => "DFR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        /// <summary>
        /// Received values are limited to the members of DFR_DateFormatEnum.
        /// </summary>
        public EnumCommandParameter<DFR_DateFormatEnum> Recv_DateFormat => this.dateFormat;
    }
}
