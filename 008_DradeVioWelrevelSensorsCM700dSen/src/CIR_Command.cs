using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [2.3.2] 读出白校准结果
    /// </summary>
    internal class CIR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CIR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CIR_Command() : base("CIR")
        {
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_WhiteCalId);
        }

        #region SerialCommand + Source Generatorによる自動生成

        /// <summary>
        /// Response code comes before the white calibration ID in the reply.
        /// </summary>
        private readonly ResponseCommandParameter _recv_ResponseCode_ = new ResponseCommandParameter();

        /// <summary>
        /// Reads back the ID last sent with CIS.
        /// </summary>
        private readonly IntCommandParameter _recv_WhiteCalId_ = IntCommandParameter.Create();

        public string Id => "CIR";

        // コマンドの説明
        public string Info => string.Empty;

        /// <summary>
        /// [Recv]応答符号
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => _recv_ResponseCode_;

        /// <summary>
        /// [Recv]白校正ID
        /// </summary>
        public IntCommandParameter Recv_WhiteCalId => _recv_WhiteCalId_;

        #endregion
    }
}
