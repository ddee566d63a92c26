/*
 * Holds the parameters for the TDS exchange that sends a target's attributes and tolerances. It
 * sends two integers identifying the target, four enum settings and a comment string. Two blocks
 * of fifteen integer tolerances follow, the first for SCI and the second for SCE. Within each
 * block, illuminant 1 has positive and negative limits for ΔA, ΔB and ΔC plus ΔE, and illuminant 2
 * has the same seven plus Mi. The only reply field is a response code. The constructor registers
 * every parameter once, in send order, and each Send_ property returns its stored field.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// ターゲットの属性と許容差を設定するコマンド。
    /// </summary>
    internal class TDS_Property_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TDS_Property_Command(DeviceFirmwareVersion version)
            : base("TDS")
        {
            // The reply list holds only the response code. Since it is a separate list,
            // registering it before the send fields leaves their positions untouched.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
            // Counting this as send position 0, the layout is: target index 0, target number 1,
            // the four enums at 2 to 5, the comment at 6, the SCI block at 7 to 21 and the SCE
            // block at 22 to 36, giving 37 send fields in all.
            SendParams.Add(targetIndex = IntCommandParameter.Create());
            // Target number is a second plain integer right after the index. The two are told
            // apart only by their order, 0 then 1.
            SendParams.Add(targetNo = IntCommandParameter.Create());
            // Specular mode, UV mode, reflectance colour space and tolerance criterion follow in
            // this order at positions 2 to 5. Each is an enum parameter of its own type.
            SendParams.Add(specularComponent = EnumCommandParameter<TDS_SpecularComponentEnum>.Create());
            SendParams.Add(measUV = EnumCommandParameter<TDS_MeasUVEnum>.Create());
            SendParams.Add(reflectanceColor = EnumCommandParameter<TDS_ReflectanceColorEnum>.Create());
            SendParams.Add(tolerance = EnumCommandParameter<TDS_ToleranceEnum>.Create());
            // The only string parameter, sent at position 6 between the enum settings and the
            // tolerance blocks. It is created with the argument 12.
            SendParams.Add(comment = new VariableLengthStringCommandParameter(12));
            // The SCI block starts here with illuminant 1. Each axis is sent as a positive limit
            // then a negative limit, with A before B before C, and ΔE last. That makes seven
            // fields at positions 7 to 13.
            SendParams.Add(illum1PosDeltaAValueSci = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaAValueSci = IntCommandParameter.Create());
            SendParams.Add(illum1PosDeltaBValueSci = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaBValueSci = IntCommandParameter.Create());
            SendParams.Add(illum1PosDeltaCValueSci = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaCValueSci = IntCommandParameter.Create());
            // ΔE closes illuminant 1's group at position 13 and has no positive or negative pair.
            SendParams.Add(illum1DeltaEValueSci = IntCommandParameter.Create());
            // Illuminant 2 repeats the same seven-field pattern at positions 14 to 20.
            SendParams.Add(illum2PosDeltaAValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaAValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2PosDeltaBValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaBValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2PosDeltaCValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaCValueSci = IntCommandParameter.Create());
            SendParams.Add(illum2DeltaEValueSci = IntCommandParameter.Create());
            // Mi appears only for illuminant 2, which makes each block 15 fields instead of 14. It
            // closes the SCI block at position 21.
            SendParams.Add(illum2MiValueSci = IntCommandParameter.Create());
            // The SCE block starts at 22 (7 header fields plus 15 SCI fields) and mirrors the SCI
            // layout field for field. An SCE field's position is therefore its SCI twin's plus 15;
            // for example, illum1PosDeltaAValueSce is 7 + 15 = 22.
            SendParams.Add(illum1PosDeltaAValueSce = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaAValueSce = IntCommandParameter.Create());
            SendParams.Add(illum1PosDeltaBValueSce = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaBValueSce = IntCommandParameter.Create());
            SendParams.Add(illum1PosDeltaCValueSce = IntCommandParameter.Create());
            SendParams.Add(illum1NegDeltaCValueSce = IntCommandParameter.Create());
            // Illuminant 1's SCE ΔE is at position 13 + 15 = 28.
            SendParams.Add(illum1DeltaEValueSce = IntCommandParameter.Create());
            // Illuminant 2's SCE group starts at 14 + 15 = 29.
            SendParams.Add(illum2PosDeltaAValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaAValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2PosDeltaBValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaBValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2PosDeltaCValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2NegDeltaCValueSce = IntCommandParameter.Create());
            SendParams.Add(illum2DeltaEValueSce = IntCommandParameter.Create());
            // The last send field, at position 21 + 15 = 36. Adding a field after it extends the
            // list without moving any earlier position.
            SendParams.Add(illum2MiValueSce = IntCommandParameter.Create());
        }

        /// <summary>
        /// The sole reply field of this command.
        /// </summary>
        private readonly ResponseCommandParameter responseCode;

        /// <summary>
        /// Sent at position 0. The spectrum and colorimetric TDS commands also send an index first.
        /// </summary>
        private readonly IntCommandParameter targetIndex;

        private readonly IntCommandParameter targetNo;

        private readonly EnumCommandParameter<TDS_SpecularComponentEnum> specularComponent;

        private readonly EnumCommandParameter<TDS_MeasUVEnum> measUV;

        private readonly EnumCommandParameter<TDS_ReflectanceColorEnum> reflectanceColor;

        private readonly EnumCommandParameter<TDS_ToleranceEnum> tolerance;

        /// <summary>
        /// Holds the parameter sent at position 6; it is the only non-numeric, non-enum field in
        /// the list.
        /// </summary>
        private readonly VariableLengthStringCommandParameter comment;

        /// <summary>
        /// The SCI tolerance fields start here, declared in the same order they are registered.
        /// Each Pos and Neg pair holds one axis's two limits.
        /// </summary>
        private readonly IntCommandParameter illum1PosDeltaAValueSci;

        private readonly IntCommandParameter illum1NegDeltaAValueSci;

        private readonly IntCommandParameter illum1PosDeltaBValueSci;

        private readonly IntCommandParameter illum1NegDeltaBValueSci;

        private readonly IntCommandParameter illum1PosDeltaCValueSci;

        private readonly IntCommandParameter illum1NegDeltaCValueSci;

        private readonly IntCommandParameter illum1DeltaEValueSci;

        private readonly IntCommandParameter illum2PosDeltaAValueSci;

        private readonly IntCommandParameter illum2NegDeltaAValueSci;

        private readonly IntCommandParameter illum2PosDeltaBValueSci;

        private readonly IntCommandParameter illum2NegDeltaBValueSci;

        private readonly IntCommandParameter illum2PosDeltaCValueSci;

        private readonly IntCommandParameter illum2NegDeltaCValueSci;

        private readonly IntCommandParameter illum2DeltaEValueSci;

        /// <summary>
        /// Only illuminant 2 has an Mi field, in both the SCI and SCE groups.
        /// </summary>
        private readonly IntCommandParameter illum2MiValueSci;

        /// <summary>
        /// The SCE fields start here and repeat the SCI names with a different suffix.
        /// </summary>
        private readonly IntCommandParameter illum1PosDeltaAValueSce;

        private readonly IntCommandParameter illum1NegDeltaAValueSce;

        private readonly IntCommandParameter illum1PosDeltaBValueSce;

        private readonly IntCommandParameter illum1NegDeltaBValueSce;

        private readonly IntCommandParameter illum1PosDeltaCValueSce;

        private readonly IntCommandParameter illum1NegDeltaCValueSce;

        private readonly IntCommandParameter illum1DeltaEValueSce;

        private readonly IntCommandParameter illum2PosDeltaAValueSce;

        private readonly IntCommandParameter illum2NegDeltaAValueSce;

        private readonly IntCommandParameter illum2PosDeltaBValueSce;

        private readonly IntCommandParameter illum2NegDeltaBValueSce;

        private readonly IntCommandParameter illum2PosDeltaCValueSce;

        private readonly IntCommandParameter illum2NegDeltaCValueSce;

        private readonly IntCommandParameter illum2DeltaEValueSce;

        private readonly IntCommandParameter illum2MiValueSce;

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
            // Read after the exchange; it is the command's only reply field.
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
        /// ターゲットNoを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_TargetNo
        {
            // Returns the integer sent at position 1, straight after the target index.
            get { return this.targetNo; }
        }

        /// <summary>
        /// 正反射光のモードを取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_SpecularComponentEnum> Send_SpecularComponent
        {
            get { return this.specularComponent; }
        }

        /// <summary>
        /// UVモードを取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_MeasUVEnum> Send_MeasUV
        {
            get { return this.measUV; }
        }

        /// <summary>
        /// 反射率表示色空間を取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_ReflectanceColorEnum> Send_ReflectanceColor
        {
            get { return this.reflectanceColor; }
        }

        /// <summary>
        /// 合格判定基準を取得または設定する。
        /// </summary>
        public EnumCommandParameter<TDS_ToleranceEnum> Send_Tolerance
        {
            // Returns the enum sent at position 5, the last setting before the comment.
            get { return this.tolerance; }
        }

        /// <summary>
        /// コメントを取得または設定する。
        /// </summary>
        public VariableLengthStringCommandParameter Send_Comment
        {
            // Returns the string sent at position 6.
            get { return this.comment; }
        }

        /// <summary>
        /// 光源1 正側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaAValueSci
        {
            // Returns the field at position 7, the first tolerance sent. The SCI and SCE
            // properties differ only in suffix and map to positions 15 apart.
            get { return this.illum1PosDeltaAValueSci; }
        }

        /// <summary>
        /// 光源1 負側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaAValueSci
        {
            get { return this.illum1NegDeltaAValueSci; }
        }

        /// <summary>
        /// 光源1 正側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaBValueSci
        {
            get { return this.illum1PosDeltaBValueSci; }
        }

        /// <summary>
        /// 光源1 負側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaBValueSci
        {
            get { return this.illum1NegDeltaBValueSci; }
        }

        /// <summary>
        /// 光源1 正側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaCValueSci
        {
            get { return this.illum1PosDeltaCValueSci; }
        }

        /// <summary>
        /// 光源1 負側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaCValueSci
        {
            get { return this.illum1NegDeltaCValueSci; }
        }

        /// <summary>
        /// 光源1 ΔEを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1DeltaEValueSci
        {
            // Returns illuminant 1's SCI ΔE, at position 13.
            get { return this.illum1DeltaEValueSci; }
        }

        /// <summary>
        /// 光源2 正側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaAValueSci
        {
            get { return this.illum2PosDeltaAValueSci; }
        }

        /// <summary>
        /// 光源2 負側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaAValueSci
        {
            get { return this.illum2NegDeltaAValueSci; }
        }

        /// <summary>
        /// 光源2 正側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaBValueSci
        {
            get { return this.illum2PosDeltaBValueSci; }
        }

        /// <summary>
        /// 光源2 負側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaBValueSci
        {
            get { return this.illum2NegDeltaBValueSci; }
        }

        /// <summary>
        /// 光源2 正側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaCValueSci
        {
            get { return this.illum2PosDeltaCValueSci; }
        }

        /// <summary>
        /// 光源2 負側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaCValueSci
        {
            get { return this.illum2NegDeltaCValueSci; }
        }

        /// <summary>
        /// 光源2 ΔEを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2DeltaEValueSci
        {
            get { return this.illum2DeltaEValueSci; }
        }

        /// <summary>
        /// 光源2 Miを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2MiValueSci
        {
            // Returns the last SCI field, at position 21.
            get { return this.illum2MiValueSci; }
        }

        /// <summary>
        /// 光源1 正側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaAValueSce
        {
            // The first SCE property; its field goes at position 22, fifteen after its SCI twin at
            // 7.
            get { return this.illum1PosDeltaAValueSce; }
        }

        /// <summary>
        /// 光源1 負側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaAValueSce
        {
            get { return this.illum1NegDeltaAValueSce; }
        }

        /// <summary>
        /// 光源1 正側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaBValueSce
        {
            get { return this.illum1PosDeltaBValueSce; }
        }

        /// <summary>
        /// 光源1 負側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaBValueSce
        {
            get { return this.illum1NegDeltaBValueSce; }
        }

        /// <summary>
        /// 光源1 正側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaCValueSce
        {
            get { return this.illum1PosDeltaCValueSce; }
        }

        /// <summary>
        /// 光源1 負側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaCValueSce
        {
            get { return this.illum1NegDeltaCValueSce; }
        }

        /// <summary>
        /// 光源1 ΔEを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum1DeltaEValueSce
        {
            // Returns illuminant 1's SCE ΔE, at position 28.
            get { return this.illum1DeltaEValueSce; }
        }

        /// <summary>
        /// 光源2 正側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaAValueSce
        {
            get { return this.illum2PosDeltaAValueSce; }
        }

        /// <summary>
        /// 光源2 負側 ΔAを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaAValueSce
        {
            get { return this.illum2NegDeltaAValueSce; }
        }

        /// <summary>
        /// 光源2 正側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaBValueSce
        {
            get { return this.illum2PosDeltaBValueSce; }
        }

        /// <summary>
        /// 光源2 負側 ΔBを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaBValueSce
        {
            get { return this.illum2NegDeltaBValueSce; }
        }

        /// <summary>
        /// 光源2 正側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaCValueSce
        {
            get { return this.illum2PosDeltaCValueSce; }
        }

        /// <summary>
        /// 光源2 負側 ΔCを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaCValueSce
        {
            get { return this.illum2NegDeltaCValueSce; }
        }

        /// <summary>
        /// 光源2 ΔEを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2DeltaEValueSce
        {
            get { return this.illum2DeltaEValueSce; }
        }

        /// <summary>
        /// 光源2 Miを取得または設定する。
        /// </summary>
        public IntCommandParameter Send_Illum2MiValueSce
        {
            // Returns the last field of the command, at position 36.
            get { return this.illum2MiValueSce; }
        }
    }
}
