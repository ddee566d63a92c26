/*
 * Lays out the "UCS" serial command with the same parameter shape as CDS. SendParams receives a
 * measurement area, 31 exponent-format coefficients keyed 2 to 32, and a measurement mode.
 * RecvParams receives only a response code. The Send_ properties expose the outgoing parameters,
 * and Recv_ResponseCode exposes the single incoming one. Each instance creates its parameter
 * objects once through get-only property initializers. Paired with UCR, the coefficient keys here
 * sit one lower at every array index.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [UCS]User Calibration Data－Set Command
	/// ユーザーキャリブレーションデータを設定します。
    /// </summary>
    class UCS_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "UCS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public UCS_Command() : base("UCS")
        {
            // Property initializers have run by this point, so the area object is present. Added
            // first, it is SendParams entry 0, which places each coefficient one entry after its
            // array index.
            SendParams.Add(Send_MeasCondArea);
            // The loop runs from index 0 to 30 in order, so the coefficients enter SendParams in
            // ascending key order 2 to 32 and occupy entries 1 through 31.
            foreach (var parameter in Send_UserCalData)
            {
                // Each pass appends one element, so SendParams has 32 entries after the loop and
                // 33 once the mode is added. An initializer whose count differs from the declared
                // 31 does not compile.
                SendParams.Add(parameter);
            }
            // The response code is the sole receive parameter, so RecvParams ends with one entry.
            // Its position between send additions changes neither list's order.
            RecvParams.Add(Recv_ResponseCode);
            // Added last, the mode becomes SendParams entry 32. Moving it before the loop would
            // shift all 31 coefficients back by one position.
            SendParams.Add(Send_MeasCondMode);
        }

        /// <summary>
        /// [UCS]ID値の取得
        /// </summary>
        public string Id => nameof(UCS_Command);

        /// <summary>
        /// [UCS]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 送信 Measurement Condition Area: 
        /// </summary>
        public EnumCommandParameter<UCS_MeasCondAreaEnum> Send_MeasCondArea { get; } =
            EnumCommandParameter<UCS_MeasCondAreaEnum>.Create();

        /// <summary>
        /// 送信 User calibration coefficient: ~占7桁 Format: ±xxxxxE±X
        /// </summary>
        public ExponentFloatCommandParameter[] Send_UserCalData { get; } =
            new ExponentFloatCommandParameter[31]
            {
                new ExponentFloatCommandParameter()
                {
                    // Keys rise from 2 by one, so element i carries Key i + 2 and index 30 carries
                    // 32. This is one below the UCR read key at the same index. Under
                    // string.Format the pattern renders 0.001 as +1.00000E-3 and 3.14159265 as
                    // +3.14159E+0.
                    Key = 2,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 3,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 4,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 5,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 6,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 7,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 8,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 9,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 10,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 11,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 12,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 13,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 14,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 15,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 16,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 17,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 18,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 19,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 20,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 21,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 22,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 23,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 24,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 25,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 26,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 27,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 28,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 29,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 30,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 31,
                    ValueFormat = "{0:+0.00000E+0}",
                },
                new ExponentFloatCommandParameter()
                {
                    Key = 32,
                    ValueFormat = "{0:+0.00000E+0}",
                },
            };

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Measurement Condition Mode: 
        /// </summary>
        public EnumCommandParameter<UCS_MeasCondModeEnum> Send_MeasCondMode { get; } =
            EnumCommandParameter<UCS_MeasCondModeEnum>.Create();
    }
}
