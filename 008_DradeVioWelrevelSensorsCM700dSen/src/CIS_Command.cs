using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [2.1.2] 白色板校准
    /// </summary>
    internal class CIS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CIS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CIS_Command() : base("CIS")
        {
            SendParams.Add(Send_WhiteCalId);
            RecvParams.Add(Recv_ResponseCode);
        }

        #region SerialCommand + Source Generatorによる自動生成

        /// <summary>
        /// This ID is later returned by CIR, so both sides use the same value.
        /// </summary>
        private readonly IntCommandParameter _send_WhiteCalId_ = IntCommandParameter.Create();

        /// <summary>
        /// Only the response code is received back.
        /// </summary>
        private readonly ResponseCommandParameter _recv_ResponseCode_ = new ResponseCommandParameter();

        public string Id => "CIS";

        // コマンドの説明
        public string Info => string.Empty;

        /// <summary>
        /// [Send]白校正ID
        /// </summary>
        public IntCommandParameter Send_WhiteCalId => _send_WhiteCalId_;

        /// <summary>
        /// [Recv]応答符号
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => _recv_ResponseCode_;

        #endregion
    }
}
