using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [ENS]Environment No.－Set Command
	/// 本装置に設定する環境番号 (ユーザー用）を選択します。
    /// </summary>
    class ENS_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "ENS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ENS_Command() : base("ENS")
        {
            // The response code is the only receive item.
            RecvParams.Add(Recv_ResponseCode);
            // The only sent item, with fixed length 3, the same width ENR_Command reads back.
            SendParams.Add(Send_EnvironmentNo);
        }

        /// <summary>
        /// [ENS]ID値の取得
        /// </summary>
        public string Id => nameof(ENS_Command);

        /// <summary>
        /// [ENS]情報値の取得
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
    }
}
