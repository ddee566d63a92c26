using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [ENR]Environment No.－Read Command
	/// 本装置に設定されている環境番号を読み出します。
    /// </summary>
    class ENR_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "ENR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ENR_Command() : base("ENR")
        {
            // The response code is the first received item. Nothing is sent besides the command
            // name.
            RecvParams.Add(Recv_ResponseCode);
            // Fixed length 3, the same width ENS_Command uses to send the number.
            RecvParams.Add(Recv_EnvironmentNo);
        }

        /// <summary>
        /// [ENR]ID値の取得
        /// </summary>
        public string Id => nameof(ENR_Command);

        /// <summary>
        /// [ENR]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 受信 Environment No.:
        /// </summary>
        public IntCommandParameter Recv_EnvironmentNo { get; } =
            IntCommandParameter.CreateFixedLength(3);
    }
}
