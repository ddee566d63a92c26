/*
 * Builds the parameter layout for a TDS request that sends a target index and number, three enum
 * conditions, a date and time as six integers, and a comment, and reads back one response code.
 * The constructor assigns each field and then appends its property to SendParams or RecvParams.
 * Because the properties return those same objects, values set through them are the values held in
 * the lists.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TDS_Property_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDS_Property_Command() : base("TDS")
        {
            // The comment parameter is built first but appended last, after the seconds; it must
            // be assigned before that final Add, since Send_Comment only reads this field.
            send_comment_ = new VariableLengthStringCommandParameter(11);
            response_responseCode_ = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            send_targetIndex_ = IntCommandParameter.Create();
            SendParams.Add(Send_TargetIndex);
            // Target index and target number are separate integer parameters, with the index sent
            // first.
            send_targetNo_ = IntCommandParameter.Create();
            SendParams.Add(Send_TargetNo);
            send_measCondArea_ = EnumCommandParameter<TDS_MeasCondAreaEnum>.Create();
            SendParams.Add(Send_MeasCondArea);
            send_measCondMode_ = EnumCommandParameter<TDS_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
            send_dataAttr_ = EnumCommandParameter<TDS_DataAttrEnum>.Create();
            SendParams.Add(Send_DataAttr);
            // Date and time go out as six separate integers in year-to-second order, and no range
            // check is made here.
            send_year_ = IntCommandParameter.Create();
            SendParams.Add(Send_Year);
            send_month_ = IntCommandParameter.Create();
            SendParams.Add(Send_Month);
            send_day_ = IntCommandParameter.Create();
            SendParams.Add(Send_Day);
            send_hour_ = IntCommandParameter.Create();
            SendParams.Add(Send_Hour);
            send_minute_ = IntCommandParameter.Create();
            SendParams.Add(Send_Minute);
            send_second_ = IntCommandParameter.Create();
            SendParams.Add(Send_Second);
            SendParams.Add(Send_Comment);
        }

        /// <summary>
        /// Readonly fields set once in the constructor keep the registered objects and the property
        /// results identical.
        /// </summary>
        private readonly ResponseCommandParameter response_responseCode_;
        private readonly IntCommandParameter send_targetIndex_;
        private readonly IntCommandParameter send_targetNo_;
        private readonly EnumCommandParameter<TDS_MeasCondAreaEnum> send_measCondArea_;
        private readonly EnumCommandParameter<TDS_MeasCondModeEnum> send_measCondMode_;
        private readonly EnumCommandParameter<TDS_DataAttrEnum> send_dataAttr_;
        private readonly IntCommandParameter send_year_;
        private readonly IntCommandParameter send_month_;
        private readonly IntCommandParameter send_day_;
        private readonly IntCommandParameter send_hour_;
        private readonly IntCommandParameter send_minute_;
        private readonly IntCommandParameter send_second_;
        private readonly VariableLengthStringCommandParameter send_comment_;

        /// <summary>
        /// Id comes from nameof, so it names this class rather than the shared "TDS" command
        /// string.
        /// </summary>
        public string Id => nameof(TDS_Property_Command);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public IntCommandParameter Send_TargetIndex => send_targetIndex_;

        public IntCommandParameter Send_TargetNo => send_targetNo_;

        public EnumCommandParameter<TDS_MeasCondAreaEnum> Send_MeasCondArea => send_measCondArea_;

        public EnumCommandParameter<TDS_MeasCondModeEnum> Send_MeasCondMode => send_measCondMode_;

        public EnumCommandParameter<TDS_DataAttrEnum> Send_DataAttr => send_dataAttr_;

        public IntCommandParameter Send_Year => send_year_;

        public IntCommandParameter Send_Month => send_month_;

        public IntCommandParameter Send_Day => send_day_;

        public IntCommandParameter Send_Hour => send_hour_;

        public IntCommandParameter Send_Minute => send_minute_;

        public IntCommandParameter Send_Second => send_second_;

        public VariableLengthStringCommandParameter Send_Comment => send_comment_;
    }
}
