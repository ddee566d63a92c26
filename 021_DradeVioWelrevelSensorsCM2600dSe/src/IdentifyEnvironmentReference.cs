using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定パラメータを取得し、指定した環境番号に当該測定パラメータを設定します。
    /// </summary>
    internal class ECR_Command : SerialCommandBase
    {
        /// <summary>
        /// This is the three-letter command identifier sent to the device and must match the
        /// command name the device expects.
        /// </summary>
        internal string Id => "ECR";

        internal string Info => string.Empty;


        internal IntCommandParameter Send_EnvironmentNo => _environmentNo;

        /// <summary>
        /// 応答コード
        /// </summary>
        internal ResponseCommandParameter Recv_ResponseCode => _responseCode;

        /// <summary>
        /// 測定条件（表示値）：幾何条件（8/d, d/8の設定）
        /// </summary>
        internal EnumCommandParameter<ECR_MeasCondGeometryEnum> Recv_MeasCondGeometry => _measCondGeometry;

        /// <summary>
        /// 測定条件（表示値）：UV条件
        /// </summary>
        internal EnumCommandParameter<ECR_MeasUVEnum> Recv_MeasUV => _measUV;

        /// <summary>
        /// 測定条件（表示値）：照明光1
        /// </summary>
        internal EnumCommandParameter<ECR_DispCondIllEnum> Recv_DispCondIll1 => _dispCondIll1;

        /// <summary>
        /// 測定条件（表示値）：照明光2
        /// </summary>
        internal EnumCommandParameter<ECR_DispCondIllEnum> Recv_DispCondIll2 => _dispCondIll2;

        /// <summary>
        /// 測定条件（表示値）：観測視野
        /// </summary>
        internal EnumCommandParameter<ECR_DispCondObsEnum> Recv_DispCondObs1 => _dispCondObs1;

        /// <summary>
        /// 測定条件（表示値）：表示形式
        /// </summary>
        internal EnumCommandParameter<ECR_DispCondTypeEnum> Recv_DispCondType => _dispCondType;

        /// <summary>
        /// 測定条件（表示値）：色空間
        /// </summary>
        internal EnumCommandParameter<ECR_DispCondColorSpaceEnum> Recv_DispCondColorSpace => _dispCondColorSpace;

        /// <summary>
        /// 測定条件（内部値）：平均回数（手動）
        /// </summary>
        internal IntCommandParameter Recv_MeasCondManuAve => _measCondManuAve;

        /// <summary>
        /// 測定条件（内部値）：標準偏差値（SCI）
        /// </summary>
        internal IntCommandParameter Recv_StanderdDeviationSCI => _standerdDeviationSCI;

        /// <summary>
        /// 測定条件（内部値）：標準偏差値（SCE）
        /// </summary>
        internal IntCommandParameter Recv_StanderdDeviationSCE => _standerdDeviationSCE;

        /// <summary>
        /// 測定条件（内部値）：平均回数（自動）
        /// </summary>
        internal EnumCommandParameter<ECR_MeasAutoAveTimesEnum> Recv_MeasCondAutoAve => _measCondAutoAve;

        /// <summary>
        /// 測定条件（内部値）：測定時間
        /// </summary>
        internal IntCommandParameter Recv_MeasuredLatency => _measuredLatency;

        /// <summary>
        /// 測定条件（内部値）：ターゲットコード
        /// </summary>
        internal IntCommandParameter Recv_TargetNo => _targetNo;

        /// <summary>
        /// 測定条件（内部値）：コメント
        /// </summary>
        internal VariableLengthStringCommandParameter Recv_Comment => _comment;

        /// <summary>
        /// The slot number is limited to 0–9 but is written in a 4-character field with hasLength
        /// set; ECS uses the same definition, so the same slot number addresses the same settings
        /// in both commands.
        /// </summary>
        private readonly IntCommandParameter _environmentNo = new IntCommandParameter(0, 9, fieldLength: 4, hasLength: true, sep: CommandStatus.Space);

        /// <summary>
        /// The response code ends at EOL, not a space, so the settings fields that follow come
        /// after a line break.
        /// </summary>
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter(sep: CommandStatus.EOL);

        private readonly EnumCommandParameter<ECR_MeasCondGeometryEnum> _measCondGeometry
            = new EnumCommandParameter<ECR_MeasCondGeometryEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECR_MeasUVEnum> _measUV
            = new EnumCommandParameter<ECR_MeasUVEnum>(sep: CommandStatus.Space);

        /// <summary>
        /// Illuminant 1 and illuminant 2 share one enum type, so both accept the same set of
        /// values.
        /// </summary>
        private readonly EnumCommandParameter<ECR_DispCondIllEnum> _dispCondIll1
            = new EnumCommandParameter<ECR_DispCondIllEnum>(sep: CommandStatus.Space);

        /// <summary>
        /// Illuminant 2 takes the same set of values as illuminant 1.
        /// </summary>
        private readonly EnumCommandParameter<ECR_DispCondIllEnum> _dispCondIll2
            = new EnumCommandParameter<ECR_DispCondIllEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECR_DispCondObsEnum> _dispCondObs1
            = new EnumCommandParameter<ECR_DispCondObsEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECR_DispCondTypeEnum> _dispCondType
            = new EnumCommandParameter<ECR_DispCondTypeEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECR_DispCondColorSpaceEnum> _dispCondColorSpace
            = new EnumCommandParameter<ECR_DispCondColorSpaceEnum>(sep: CommandStatus.Space);

        /// <summary>
        /// The manual averaging count takes two characters and has no length flag, unlike the
        /// 5-character fields with hasLength, so 0–99 fits exactly.
        /// </summary>
        private readonly IntCommandParameter _measCondManuAve
            = new IntCommandParameter(0, 99, fieldLength: 2, sep: CommandStatus.Space);

        /// <summary>
        /// The limit 0–20000 and the 5-character field with hasLength must match the ECS
        /// definition, because a value read by ECR is meant to be written back by ECS.
        /// </summary>
        private readonly IntCommandParameter _standerdDeviationSCI
            = new IntCommandParameter(0, 20000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        private readonly IntCommandParameter _standerdDeviationSCE
            = new IntCommandParameter(0, 20000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECR_MeasAutoAveTimesEnum> _measCondAutoAve
            = new EnumCommandParameter<ECR_MeasAutoAveTimesEnum>(sep: CommandStatus.Space);

        /// <summary>
        /// The measurement time is limited to 0–2000 in a 5-character field; ECS uses the same
        /// limits.
        /// </summary>
        private readonly IntCommandParameter _measuredLatency
            = new IntCommandParameter(0, 2000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        /// <summary>
        /// The target code uses the same two-character 0–99 layout as manual averaging.
        /// </summary>
        private readonly IntCommandParameter _targetNo
            = new IntCommandParameter(0, 99, fieldLength: 2, sep: CommandStatus.Space);

        /// <summary>
        /// This is the last field of the ECR reply and ends at EOP rather than a space. It holds up
        /// to 12 characters, matching the fixed 12-character comment that ECS sends.
        /// </summary>
        private readonly VariableLengthStringCommandParameter _comment
            = new VariableLengthStringCommandParameter(length: 12, sep: CommandStatus.Space, end: CommandStatus.EOP);
    }
    /// <summary>
    /// 設定パラメータを測定座標に反映し、測定条件（表示値）の幾何条件、UV条件、照明光、観測視野、表示形式、色空間を設定した測定パラメータに変更します。
    /// また、測定条件（内部値）の平均回数（手動）、標準偏差値（SCI、SCE）、平均回数（自動）、測定時間、ターゲットコード、コメントを設定した測定パラメータに変更します。
    /// </summary>
    internal class ECS_Command : SerialCommandBase
    {
        /// <summary>
        /// This is the write counterpart of ECR and carries the same settings in the same order.
        /// </summary>
        internal string Id => "ECS";

        internal string Info => string.Empty;

        /// <summary>
        /// 環境番号。
        /// </summary>
        internal IntCommandParameter Send_EnvironmentNo => _environmentNo;


        /// <summary>
        /// 測定条件（表示値）：幾何条件（8/d, d/8の設定）
        /// </summary>
        internal EnumCommandParameter<ECS_MeasCondGeometryEnum> Send_MeasCondGeometry => _measCondGeometry;

        /// <summary>
        /// 測定条件（表示値）：UV条件
        /// </summary>
        internal EnumCommandParameter<ECS_MeasUVEnum> Send_MeasUV => _measUV;

        /// <summary>
        /// 測定条件（表示値）：照明光1
        /// </summary>
        internal EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll1 => _dispCondIll1;

        /// <summary>
        /// 測定条件（表示値）：照明光2
        /// </summary>
        internal EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll2 => _dispCondIll2;

        /// <summary>
        /// 測定条件（表示値）：観測視野
        /// </summary>
        internal EnumCommandParameter<ECS_DispCondObsEnum> Send_DispCondObs1 => _dispCondObs1;

        /// <summary>
        /// 測定条件（表示値）：表示形式
        /// </summary>
        internal EnumCommandParameter<ECS_DispCondTypeEnum> Send_DispCondType => _dispCondType;

        /// <summary>
        /// 測定条件（表示値）：色空間
        /// </summary>
        internal EnumCommandParameter<ECS_DispCondColorSpaceEnum> Send_DispCondColorSpace => _dispCondColorSpace;




        /// <summary>
        /// 測定条件（内部値）：平均回数（手動）
        /// </summary>
        internal IntCommandParameter Send_MeasCondManuAve => _measCondManuAve;

        /// <summary>
        /// 測定条件（内部値）：標準偏差値（SCI）
        /// </summary>
        internal IntCommandParameter Send_StanderdDeviationSCI => _standerdDeviationSCI;

        /// <summary>
        /// 測定条件（内部値）：標準偏差値（SCE）
        /// </summary>
        internal IntCommandParameter Send_StanderdDeviationSCE => _standerdDeviationSCE;


        /// <summary>
        /// 測定条件（内部値）：平均回数（自動）
        /// </summary>
        internal EnumCommandParameter<ECS_MeasAutoAveTimesEnum> Send_MeasCondAutoAve => _measCondAutoAve;


        /// <summary>
        /// 測定条件（内部値）：測定時間
        /// </summary>
        internal IntCommandParameter Send_MeasuredLatency => _measuredLatency;


        /// <summary>
        /// 測定条件（内部値）：ターゲットコード
        /// </summary>
        internal IntCommandParameter Send_TargetNo => _targetNo;


        /// <summary>
        /// 測定条件（内部値）：コメント
        /// </summary>
        internal StringCommandParameter Send_Comment => _comment;



        /// <summary>
        /// 応答コード
        /// </summary>
        internal StringCommandParameter Recv_ResponseCode => _responseCode;


        /// <summary>
        /// The field order in ECS follows the same order as the ECR reply after its response code,
        /// so a value read from each ECR field is sent back in the matching ECS field.
        /// </summary>
        private readonly IntCommandParameter _environmentNo = new IntCommandParameter(0, 9, fieldLength: 4, hasLength: true, sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_MeasCondGeometryEnum> _measCondGeometry
            = new EnumCommandParameter<ECS_MeasCondGeometryEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_MeasUVEnum> _measUV
            = new EnumCommandParameter<ECS_MeasUVEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_DispCondIllEnum> _dispCondIll1
            = new EnumCommandParameter<ECS_DispCondIllEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_DispCondIllEnum> _dispCondIll2
            = new EnumCommandParameter<ECS_DispCondIllEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_DispCondObsEnum> _dispCondObs1
            = new EnumCommandParameter<ECS_DispCondObsEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_DispCondTypeEnum> _dispCondType
            = new EnumCommandParameter<ECS_DispCondTypeEnum>(sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_DispCondColorSpaceEnum> _dispCondColorSpace
            = new EnumCommandParameter<ECS_DispCondColorSpaceEnum>(sep: CommandStatus.Space);

        private readonly IntCommandParameter _measCondManuAve
            = new IntCommandParameter(0, 99, fieldLength: 2, sep: CommandStatus.Space);

        private readonly IntCommandParameter _standerdDeviationSCI
            = new IntCommandParameter(0, 20000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        private readonly IntCommandParameter _standerdDeviationSCE
            = new IntCommandParameter(0, 20000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        private readonly EnumCommandParameter<ECS_MeasAutoAveTimesEnum> _measCondAutoAve
            = new EnumCommandParameter<ECS_MeasAutoAveTimesEnum>(sep: CommandStatus.Space);

        private readonly IntCommandParameter _measuredLatency
            = new IntCommandParameter(0, 2000, fieldLength: 5, hasLength: true, sep: CommandStatus.Space);

        private readonly IntCommandParameter _targetNo
            = new IntCommandParameter(0, 99, fieldLength: 2, sep: CommandStatus.Space);

        /// <summary>
        /// The comment must be exactly 12 characters to match "^.{12}$", so a shorter comment has
        /// to be padded to 12 before sending. ECR reads the same field back as variable-length with
        /// an EOP terminator.
        /// </summary>
        private readonly StringCommandParameter _comment
            = new StringCommandParameter(12, exp: "^.{12}$", sep: CommandStatus.Space);

        /// <summary>
        /// This response code is a plain 4-character string with the pattern "^..$", unlike the
        /// ResponseCommandParameter that ECR and IDR use, so only a two-character value matches the
        /// pattern.
        /// </summary>
        private readonly StringCommandParameter _responseCode
           = new StringCommandParameter(4, exp: "^..$", sep: CommandStatus.EOL);

    }

    /// <summary>
    /// 測定器の識別情報を表示する。
    /// </summary>
    internal class IDR_Command : SerialCommandBase
    {
        /// <summary>
        /// IDR takes no send parameters and only reads the fields of the reply.
        /// </summary>
        internal string Id => "IDR";

        internal string Info => string.Empty;

        /// <summary>
        /// 応答コード
        /// </summary>
        internal ResponseCommandParameter Recv_ResponseCode => _responseCode;

        /// <summary>
        /// 品名コード
        /// </summary>
        internal IntCommandParameter Recv_ProductName => _productName;

        /// <summary>
        /// ROMバージョンコード
        /// </summary>
        internal IntCommandParameter Recv_ROMVersion => _romVersion;

        /// <summary>
        /// 機番
        /// </summary>
        internal StringCommandParameter Recv_SerialNo => _serialNo;

        /// <summary>
        /// 測定条件：幾何条件（8/d, d/8の設定）
        /// </summary>
        internal EnumCommandParameter<IDR_GeometryEnum> Recv_MeasCondGeometry => _measCondGeometry;

        /// <summary>
        /// 波長範囲（最小値）
        /// </summary>
        internal IntCommandParameter Recv_WavelengthLower => _wavelengthLower;

        /// <summary>
        /// 波長範囲（最大値）
        /// </summary>
        internal IntCommandParameter Recv_WavelengthUpper => _wavelengthUpper;

        /// <summary>
        /// 波長範囲（ピッチ）
        /// </summary>
        internal IntCommandParameter Recv_WavelengthPitch => _wavelengthPitch;


        /// <summary>
        /// Here the response code is followed by a space, not EOL, because the identification
        /// fields continue on the same line.
        /// </summary>
        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter(sep: CommandStatus.Space);

        /// <summary>
        /// The identification numbers are only bounded below by zero; their real range comes from
        /// the field width, for example 5 digits here and 6 for the ROM version.
        /// </summary>
        private readonly IntCommandParameter _productName
             = new IntCommandParameter(0, int.MaxValue, fieldLength: 5, sep: CommandStatus.Space);

        private readonly IntCommandParameter _romVersion
            = new IntCommandParameter(0, int.MaxValue, fieldLength: 6, sep: CommandStatus.Space);

        /// <summary>
        /// The serial number is read as a 10-character string rather than a number, so leading
        /// characters are kept exactly as the device sends them.
        /// </summary>
        private readonly StringCommandParameter _serialNo
            = new StringCommandParameter(length: 10, sep: CommandStatus.Space);

        private readonly EnumCommandParameter<IDR_GeometryEnum> _measCondGeometry
            = new EnumCommandParameter<IDR_GeometryEnum>(sep: CommandStatus.Space);

        /// <summary>
        /// The lower and upper wavelengths and the pitch are all 5-character numeric fields with no
        /// upper limit beyond what the field width allows.
        /// </summary>
        private readonly IntCommandParameter _wavelengthLower
            = new IntCommandParameter(0, int.MaxValue, fieldLength: 5, sep: CommandStatus.Space);

        private readonly IntCommandParameter _wavelengthUpper
            = new IntCommandParameter(0, int.MaxValue, fieldLength: 5, sep: CommandStatus.Space);

        /// <summary>
        /// The pitch is the last IDR field and the only one ending at EOL.
        /// </summary>
        private readonly IntCommandParameter _wavelengthPitch
            = new IntCommandParameter(0, int.MaxValue, fieldLength: 5, sep: CommandStatus.EOL);
    }
}
