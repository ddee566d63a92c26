/*
 * Lays out the "CDS" serial command as a fixed set of parameters for SerialCommandBase. The
 * constructor fills SendParams with a measurement area, 31 exponent-format coefficients and a
 * measurement mode, and it fills RecvParams with only a response code. The Send_ properties expose
 * every outgoing parameter, and Recv_ResponseCode exposes the single incoming one. Each instance
 * builds its parameter objects once through get-only property initializers. The layout mirrors the
 * CDR command with the coefficients moved from receive to send, and their keys run 2 to 32 rather
 * than 3 to 33.
 */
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
            // Property initializers have already run before this body, so the area object exists
            // here. Added first, it is SendParams entry 0, and every coefficient that follows sits
            // one position after its array index.
            SendParams.Add(Send_MeasCondArea);
            // The loop walks the array from index 0 to 30, so the coefficients enter SendParams in
            // ascending key order 2 through 32 and occupy entries 1 to 31. Reordering the
            // initializer reorders them in the list as well.
            foreach (var parameter in Send_WhiteCalData)
            {
                // Each pass appends one element, so after the loop SendParams holds 32 entries,
                // and the mode added below brings it to 33. The declared size of 31 pins the
                // array, and an initializer with another element count fails to compile.
                SendParams.Add(parameter);
            }
            // The response code is the only receive parameter this command registers, so
            // RecvParams ends with exactly one entry. Placing this call between send additions
            // does not interleave the two lists.
            RecvParams.Add(Recv_ResponseCode);
            // Added after the coefficients, the mode becomes the last SendParams entry at index
            // 32. Moving this line above the loop would put it at index 1 and push all 31
            // coefficients back one position.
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
            EnumCommandParameter<CDS_MeasCondAreaEnum>.Create();

        /// <summary>
        /// 送信 White calibration coefficient: ~占7桁 Format: ±xxxxxE±X
        /// </summary>
        public ExponentFloatCommandParameter[] Send_WhiteCalData { get; } =
            new ExponentFloatCommandParameter[31]
            {
                new ExponentFloatCommandParameter()
                {
                    // Keys start at 2 and rise by one, so element i carries Key i + 2, one less
                    // than the key at the same index in the CDR read array; the last one, index
                    // 30, carries 32. The pattern forces a leading plus, five decimals and a
                    // signed exponent. Under string.Format, 12345 becomes +1.23450E+4 and 0.5
                    // becomes +5.00000E-1.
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
        /// 受信 The response code
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Measurement Condition Mode: 
        /// </summary>
        public EnumCommandParameter<CDS_MeasCondModeEnum> Send_MeasCondMode { get; } =
            EnumCommandParameter<CDS_MeasCondModeEnum>.Create();
    }
}
