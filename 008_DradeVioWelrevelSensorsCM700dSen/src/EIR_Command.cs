using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [EIR]Environment Information－Read Command
	/// 反射測定用の環境条件コメント情報を読み出します。
    /// </summary>
    class EIR_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "EIR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public EIR_Command() : base("EIR")
        {
            // The response code is the first received item and the comment the second.
            RecvParams.Add(Recv_ResponseCode);
            // The only sent item, a fixed-length 3 integer, like the environment number in
            // ENS_Command and ENR_Command.
            SendParams.Add(Send_EnvironmentNo);
            // The comment is received as a variable-length string constructed with 11, and it
            // follows the response code.
            RecvParams.Add(Recv_Comment);
        }

        /// <summary>
        /// [EIR]ID値の取得
        /// </summary>
        public string Id => nameof(EIR_Command);

        /// <summary>
        /// [EIR]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Environment No.
        /// </summary>
        public IntCommandParameter Send_EnvironmentNo { get; } =
            IntCommandParameter.CreateFixedLength(3);

        /// <summary>
        /// 受信 Comment
        /// </summary>
        public VariableLengthStringCommandParameter Recv_Comment { get; } =
            new VariableLengthStringCommandParameter(11);
    }
}
