using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [EIS]Environment Information－Set Command
	/// 反射測定用の環境条件コメント情報を設定します。
    /// </summary>
    class EIS_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "EIS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public EIS_Command() : base("EIS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_EnvironmentNo);
            SendParams.Add(Send_Comment);
        }

        /// <summary>
        /// [EIS]ID値の取得
        /// </summary>
        public string Id => nameof(EIS_Command);

        /// <summary>
        /// [EIS]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Environment No.:
        /// </summary>
        public IntCommandParameter Send_EnvironmentNo { get; } =
            IntCommandParameter.CreateFixedLength(3);

        /// <summary>
        /// 送信 Comment (0-20 characters)
        /// </summary>
        public VariableLengthStringCommandParameter Send_Comment { get; } =
            new VariableLengthStringCommandParameter(20);
    }
}
