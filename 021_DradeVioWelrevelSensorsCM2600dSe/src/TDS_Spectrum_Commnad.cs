/*
 * Holds the parameters for the TDS exchange that sends a target's spectral reflectance. It sends a
 * target index followed by thirty-nine fixed-point values, and the only reply field is a response
 * code. The constructor creates the value array, registers each element in order, and keeps the
 * array. Send_ReflectanceData returns that array so callers can reach each element.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// ターゲットの分光反射率データを設定するコマンド。
    /// </summary>
    internal class TDS_Spectrum_Commnad : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TDS_Spectrum_Commnad()
            : base("TDS")
        {
            // The response code goes into the reply list, so registering it first moves no send
            // position.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
            SendParams.Add(targetIndex = IntCommandParameter.Create());
            // The array length sets how many reflectance values the loop registers; here it is
            // thirty-nine.
            reflectanceData = new FixedPointNumberCommandParameter[39];
            for (var i = 0; i < reflectanceData.Length; i++)
            {
                // Counting the target index as position 0, element i goes at position i + 1.
                // Element 38 is therefore position 39, giving 40 send fields in all.
                SendParams.Add(reflectanceData[i] = FixedPointNumberCommandParameter.Create(2));
            }
        }

        private readonly ResponseCommandParameter responseCode;

        private readonly IntCommandParameter targetIndex;

        /// <summary>
        /// Readonly, and the property has no setter, so the array reference stays the one created
        /// and registered in the constructor.
        /// </summary>
        private readonly FixedPointNumberCommandParameter[] reflectanceData;

        /// <summary>
        /// コマンドのIDを取得する。
        /// </summary>
        public string Id
        {
            get { return "TDS"; }
        }

        /// <summary>
        /// コマンドの詳細仕様を取得する。
        /// </summary>
        public string Info
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// レスポンスコードを取得する。
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode
        {
            get { return this.responseCode; }
        }

        /// <summary>
        /// ターゲットインデックスを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_TargetIndex
        {
            get { return this.targetIndex; }
        }

        /// <summary>
        /// 分光反射率データの配列を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter[] Send_ReflectanceData
        {
            // Returns the stored array, whose elements are the registered parameters in send
            // order.
            get { return this.reflectanceData; }
        }
    }
}
