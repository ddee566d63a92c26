using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [CDS]Calibration Data (White)－Set Command
	/// キャリブレーションデータ(白校正データ)を設定します。
    /// </summary>
    class CDS_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "CDS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CDS_Command() : base("CDS")
        {
            SendParams.Add(Send_MeasCondArea);
            foreach (var parameter in Send_WhiteCalData)
            {
                SendParams.Add(parameter);
            }
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_MeasCondMode);
        }

        /// <summary>
        /// [CDS]ID値の取得
        /// </summary>
        public string Id => nameof(CDS_Command);

        /// <summary>
        /// [CDS]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 送信 Measurement Condition Area: 
        /// </summary>
        public EnumCommandParameter<CDS_MeasCondAreaEnum> Send_MeasCondArea { get; } =
            new EnumCommandParameter<CDS_MeasCondAreaEnum>()
            {
                Key = 1,
            };

        /// <summary>
        /// 送信 White calibration coefficient: ~占7桁 Format: ±xxxxxE±X
        /// </summary>
        public PoweredFloatCommandParameter[] Send_WhiteCalData { get; } =
            new PoweredFloatCommandParameter[31]
            {
                new PoweredFloatCommandParameter()
                {
                    Key = 2,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 3,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 4,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 5,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 6,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 7,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 8,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 9,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 10,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 11,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 12,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 13,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 14,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 15,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 16,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 17,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 18,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 19,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 20,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 21,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 22,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 23,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 24,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 25,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 26,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 27,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 28,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 29,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 30,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 31,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new PoweredFloatCommandParameter()
                {
                    Key = 32,
                    ValueFormat = "{0:+0.00000E+0}",
                },
            };

        /// <summary>
        /// 受信 The response code
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter()
            {
                Key = 33,
            };

        /// <summary>
        /// 送信 Measurement Condition Mode: 
        /// </summary>
        public EnumCommandParameter<CDS_MeasCondModeEnum> Send_MeasCondMode { get; } =
            new EnumCommandParameter<CDS_MeasCondModeEnum>()
            {
                Key = 34,
            };
    }
}
