using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [COR]Calibration Output－Read Command
	/// 校正用データ(CIE測色値)を読み出します。
    /// </summary>
    class COR_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "COR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public COR_Command() : base("COR")
        {
            // The response code is the first received item; the four value items follow it in the
            // order they are added below.
            RecvParams.Add(Recv_ResponseCode);
            // The only sent item. It is created with a fixed length of 1.
            SendParams.Add(Send_MeasCondMode);
            // Second received item. It uses the same Key and ValueFormat as the first coefficient
            // slot of CDR_Command.
            RecvParams.Add(Recv_ColorValue);
            // The observer and illuminant items both use IntCommandParameter.Create() with no
            // fixed length. Only their add order tells them apart.
            RecvParams.Add(Recv_DispCondObs);
            RecvParams.Add(Recv_DispCondIll);
            // Last received item, after the two display-condition integers.
            RecvParams.Add(Recv_KindofColorValue);
        }

        /// <summary>
        /// [COR]ID値の取得
        /// </summary>
        public string Id => nameof(COR_Command);

        /// <summary>
        /// [COR]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Measurement condition mode: 
        /// </summary>
        public IntCommandParameter Send_MeasCondMode { get; } =
            IntCommandParameter.CreateFixedLength(1);

        /// <summary>
        /// 受信 Color value: ~占7桁  校正が異常終了した場合 ”-99.99999E-9“ を返信する
        /// </summary>
        public ExponentFloatCommandParameter Recv_ColorValue { get; } =
            new ExponentFloatCommandParameter()
            {
                Key = 3,
                ValueFormat = "{0:+0.00000E+0}",
            };

        /// <summary>
        /// 受信 Display condition: 
        /// </summary>
        public IntCommandParameter Recv_DispCondObs { get; } =
            IntCommandParameter.Create();

        /// <summary>
        /// 受信 Display condition: 
        /// </summary>
        public IntCommandParameter Recv_DispCondIll { get; } =
            IntCommandParameter.Create();

        /// <summary>
        /// 受信 Kind of color value: 
        /// </summary>
        public PoweredFloatCommandParameter Recv_KindofColorValue { get; } =
            new PoweredFloatCommandParameter(1, 0);
    }
}
