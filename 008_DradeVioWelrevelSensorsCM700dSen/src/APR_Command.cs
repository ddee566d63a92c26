using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＡＰＲ-トリガースイッチスキャン属性通知
    /// </summary>
    internal class APR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "APR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public APR_Command() : base("APR")
        {
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            onOffAttribute = IntCommandParameter.Create();
            RecvParams.Add(Recv_OnOffAttribute);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter onOffAttribute;

        /// <summary>
        /// Reads the trigger-switch scan attribute. It has no Send_ parameters; only the response
        /// code and the attribute come back.
        /// </summary>
        public string Id => "APR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        /// <summary>
        /// On/off attribute as the instrument reports it, carried as a plain integer.
        /// </summary>
        public IntCommandParameter Recv_OnOffAttribute => this.onOffAttribute;
    }
}
