using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＡＰＳ-トリガースイッチスキャン属性設定
    /// </summary>
    internal class APS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "APS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public APS_Command() : base("APS")
        {
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            onOffAttribute = IntCommandParameter.Create();
            SendParams.Add(Send_OnOffAttribute);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter onOffAttribute;

        /// <summary>
        /// Sets the trigger-switch scan attribute. It is the setting counterpart of APR.
        /// </summary>
        public string Id => "APS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        /// <summary>
        /// Uses the same integer on/off attribute that APR reads back.
        /// </summary>
        public IntCommandParameter Send_OnOffAttribute => this.onOffAttribute;
    }
}
