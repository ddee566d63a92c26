/*
 * Holds the parameters for a TDS exchange that sends a target's colour values. It sends a target
 * index, three fixed-point values for each of two illuminants, and four enum display conditions.
 * The only reply field is a response code. The property and spectrum commands pass the same TDS id
 * to the base constructor, so the three commands differ only in the parameters they register.
 * Every parameter is created once in the constructor and exposed through a getter-only property
 * that returns the stored field.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// ターゲットの色彩値データを設定するコマンド。
    /// </summary>
    internal class TDS_Colorimetric_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TDS_Colorimetric_Command()
            : base("TDS")
        {
            // The response code goes into the reply list, which is separate from the send list.
            // Registering it first therefore shifts no send position.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
            // Counting this as send position 0, the layout is: target index 0, light 1 values at 1
            // to 3, light 2 values at 4 to 6, then the four enums at 7 to 10, giving 11 send
            // fields.
            SendParams.Add(targetIndex = IntCommandParameter.Create());
            // All six colour values are created with the same argument, 2, and differ only by
            // their position in the list.
            SendParams.Add(light1ColorValue1 = FixedPointNumberCommandParameter.Create(2));
            SendParams.Add(light1ColorValue2 = FixedPointNumberCommandParameter.Create(2));
            SendParams.Add(light1ColorValue3 = FixedPointNumberCommandParameter.Create(2));
            // Light 2's three values follow light 1's directly, at positions 4, 5 and 6.
            SendParams.Add(light2ColorValue1 = FixedPointNumberCommandParameter.Create(2));
            SendParams.Add(light2ColorValue2 = FixedPointNumberCommandParameter.Create(2));
            SendParams.Add(light2ColorValue3 = FixedPointNumberCommandParameter.Create(2));
            // Light 2's illuminant is registered before the observer and before light 1's
            // illuminant, the reverse of the value blocks above. Reordering these calls to follow
            // the numbering would swap positions 7 and 9 in the send list.
            SendParams.Add(dispCondIll2 = EnumCommandParameter<TDS_DispCondIllEnum>.Create());
            SendParams.Add(dispCondObs = EnumCommandParameter<TDS_DispCondObsEnum>.Create());
            // This uses the same enum type as dispCondIll2, so the two illuminant fields are told
            // apart only by position: 7 for light 2 and 9 for light 1.
            SendParams.Add(dispCondIll1 = EnumCommandParameter<TDS_DispCondIllEnum>.Create());
            // The colour space is the last send field, at position 10.
            SendParams.Add(colorSpace = EnumCommandParameter<TDS_DispCondColorSpaceEnum>.Create());
        }

        private readonly ResponseCommandParameter responseCode;

        /// <summary>
        /// Sent at position 0, ahead of all colour data.
        /// </summary>
        private readonly IntCommandParameter targetIndex;

        private readonly FixedPointNumberCommandParameter light1ColorValue1;

        private readonly FixedPointNumberCommandParameter light1ColorValue2;

        private readonly FixedPointNumberCommandParameter light1ColorValue3;

        private readonly FixedPointNumberCommandParameter light2ColorValue1;

        private readonly FixedPointNumberCommandParameter light2ColorValue2;

        private readonly FixedPointNumberCommandParameter light2ColorValue3;

        /// <summary>
        /// Declared and sent ahead of dispCondIll1, even though it belongs to light 2.
        /// </summary>
        private readonly EnumCommandParameter<TDS_DispCondIllEnum> dispCondIll2;

        private readonly EnumCommandParameter<TDS_DispCondObsEnum> dispCondObs;

        private readonly EnumCommandParameter<TDS_DispCondIllEnum> dispCondIll1;

        private readonly EnumCommandParameter<TDS_DispCondColorSpaceEnum> colorSpace;

        /// <summary>
        /// コマンドのIDを取得する。
        /// </summary>
        public string Id
        {
            // The same literal the base constructor and the other TDS commands use.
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
            // The sole reply field; it is read after the exchange.
            get { return this.responseCode; }
        }

        /// <summary>
        /// ターゲットインデックスを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_TargetIndex
        {
            // Getter only, like every Send_ property here: the parameter object stays the one
            // registered in the constructor.
            get { return this.targetIndex; }
        }

        /// <summary>
        /// 表示条件 光源1 光源データ 色度値1を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light1ColorValue1
        {
            get { return this.light1ColorValue1; }
        }

        /// <summary>
        /// 表示条件 光源1 光源データ 色度値2を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light1ColorValue2
        {
            get { return this.light1ColorValue2; }
        }

        /// <summary>
        /// 表示条件 光源1 光源データ 色度値3を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light1ColorValue3
        {
            get { return this.light1ColorValue3; }
        }

        /// <summary>
        /// 表示条件 光源2 光源データ 色度値1を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light2ColorValue1
        {
            get { return this.light2ColorValue1; }
        }

        /// <summary>
        /// 表示条件 光源2 光源データ 色度値2を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light2ColorValue2
        {
            get { return this.light2ColorValue2; }
        }

        /// <summary>
        /// 表示条件 光源2 光源データ 色度値3を取得または設定する。
        /// </summary>
        public FixedPointNumberCommandParameter Send_Light2ColorValue3
        {
            get { return this.light2ColorValue3; }
        }

        /// <summary>
        /// 表示条件 光源2 光源データを取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll2
        {
            // Returns the field at send position 7, which goes out before light 1's illuminant at
            // position 9.
            get { return this.dispCondIll2; }
        }

        /// <summary>
        /// 表示条件 視野を取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_DispCondObsEnum> Send_DispCondObs
        {
            get { return this.dispCondObs; }
        }

        /// <summary>
        /// 表示条件 光源1 光源データを取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll1
        {
            // Returns the field at send position 9, two places after its light 2 counterpart.
            get { return this.dispCondIll1; }
        }

        /// <summary>
        /// 表示条件 表色系を取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_DispCondColorSpaceEnum> Send_ColorSpace
        {
            // Returns the last send field, at position 10.
            get { return this.colorSpace; }
        }
    }
}
