using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＡＰＳ-トリガースイッチスキャン属性設定
    /// </summary>
    internal class APS_Command : SerialCommandBase
    {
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
