/*
 * Declares the layouts of three serial commands, ECR, ECS and IDR, as ordered lists of typed
 * parameter objects kept by SerialCommandBase. Each constructor passes the command text to the
 * base, appends the values written out to SendParams and the values read back to RecvParams, and
 * stores each parameter object in a readonly field as it goes. ECR sends an environment number and
 * reads back a response code and a set of measurement conditions. ECS sends an environment number
 * with that same set of conditions and reads back only a response code. IDR sends nothing and
 * reads identification and wavelength-range values. Callers fill the Send_ properties and read the
 * Recv_ properties.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定パラメータを取得し、指定した環境番号に当該測定パラメータを設定します。
    /// </summary>
    internal class ECR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal ECR_Command(DeviceFirmwareVersion version)
            : base("ECR")
        {
            // The environment number is the only value ECR sends, so every later Add describes the
            // reply. The assignment inside each Add also stores the parameter in its readonly
            // field, which is how the Recv_ and Send_ properties reach the same registered
            // objects.
            SendParams.Add(_environmentNo = IntCommandParameter.Create());
            // The response code is the first reply field, ahead of every condition value. It is a
            // ResponseCommandParameter built with 4.
            RecvParams.Add(_responseCode = new ResponseCommandParameter(4));
            RecvParams.Add(_measCondGeometry = EnumCommandParameter<ECR_MeasCondGeometryEnum>.Create());
            RecvParams.Add(_measUV = EnumCommandParameter<ECR_MeasUVEnum>.Create());
            // Both illuminants use ECR_DispCondIllEnum, so they are told apart only by position.
            // Swapping these two Add calls would swap the values that Recv_DispCondIll1 and
            // Recv_DispCondIll2 receive.
            RecvParams.Add(_dispCondIll1 = EnumCommandParameter<ECR_DispCondIllEnum>.Create());
            RecvParams.Add(_dispCondIll2 = EnumCommandParameter<ECR_DispCondIllEnum>.Create());
            RecvParams.Add(_dispCondObs1 = EnumCommandParameter<ECR_DispCondObsEnum>.Create());
            RecvParams.Add(_dispCondType = EnumCommandParameter<ECR_DispCondTypeEnum>.Create());
            RecvParams.Add(_dispCondColorSpace = EnumCommandParameter<ECR_DispCondColorSpaceEnum>.Create());
            // The internal-value fields start here. Manual averaging and the two
            // standard-deviation values are plain integers, while automatic averaging, three lines
            // below, is an enum.
            RecvParams.Add(_measCondManuAve = IntCommandParameter.Create());
            RecvParams.Add(_standerdDeviationSCI = IntCommandParameter.Create());
            RecvParams.Add(_standerdDeviationSCE = IntCommandParameter.Create());
            RecvParams.Add(_measCondAutoAve = EnumCommandParameter<ECR_MeasAutoAveTimesEnum>.Create());
            RecvParams.Add(_measuredLatency = IntCommandParameter.Create());
            RecvParams.Add(_targetNo = IntCommandParameter.Create());
            // The comment is the last reply field. It uses a VariableLengthStringCommandParameter
            // built with 12, while ECS sends the same field as a StringCommandParameter built with
            // 12.
            RecvParams.Add(_comment = new VariableLengthStringCommandParameter(12));
        }

        /// <summary>
        /// Repeats the literal passed to the base constructor, so both must be changed together to
        /// stay equal.
        /// </summary>
        internal string Id => "ECR";

        /// <summary>
        /// Always empty for ECR.
        /// </summary>
        internal string Info => string.Empty;


        /// <summary>
        /// Set this before the command is sent. It is the only entry in SendParams.
        /// </summary>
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
        /// Assigned once inside the constructor's first Add call and never reassigned.
        /// </summary>
        private readonly IntCommandParameter _environmentNo;

        /// <summary>
        /// Holds the reply's leading response code, registered before the condition fields.
        /// </summary>
        private readonly ResponseCommandParameter _responseCode;

        private readonly EnumCommandParameter<ECR_MeasCondGeometryEnum> _measCondGeometry;

        private readonly EnumCommandParameter<ECR_MeasUVEnum> _measUV;

        private readonly EnumCommandParameter<ECR_DispCondIllEnum> _dispCondIll1;

        private readonly EnumCommandParameter<ECR_DispCondIllEnum> _dispCondIll2;

        private readonly EnumCommandParameter<ECR_DispCondObsEnum> _dispCondObs1;

        private readonly EnumCommandParameter<ECR_DispCondTypeEnum> _dispCondType;

        private readonly EnumCommandParameter<ECR_DispCondColorSpaceEnum> _dispCondColorSpace;

        private readonly IntCommandParameter _measCondManuAve;

        private readonly IntCommandParameter _standerdDeviationSCI;

        private readonly IntCommandParameter _standerdDeviationSCE;

        private readonly EnumCommandParameter<ECR_MeasAutoAveTimesEnum> _measCondAutoAve;

        private readonly IntCommandParameter _measuredLatency;

        private readonly IntCommandParameter _targetNo;

        /// <summary>
        /// Last entry in RecvParams.
        /// </summary>
        private readonly VariableLengthStringCommandParameter _comment;
    }
    /// <summary>
    /// 設定パラメータを測定座標に反映し、測定条件（表示値）の幾何条件、UV条件、照明光、観測視野、表示形式、色空間を設定した測定パラメータに変更します。
    /// また、測定条件（内部値）の平均回数（手動）、標準偏差値（SCI、SCE）、平均回数（自動）、測定時間、ターゲットコード、コメントを設定した測定パラメータに変更します。
    /// </summary>
    internal class ECS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal ECS_Command(DeviceFirmwareVersion version)
            : base("ECS")
        {
            // ECS sends the same condition fields in the same order as the ECR reply, with the
            // environment number first and the response code left out. A value read by ECR
            // therefore lines up with the ECS parameter at the same position.
            SendParams.Add(_environmentNo = IntCommandParameter.Create());
            // Each enum field here uses an ECS_ enum type rather than the matching ECR_ type.
            // Copying a value read through ECR into ECS therefore needs a conversion between the
            // two distinct enum types.
            SendParams.Add(_measCondGeometry = EnumCommandParameter<ECS_MeasCondGeometryEnum>.Create());
            SendParams.Add(_measUV = EnumCommandParameter<ECS_MeasUVEnum>.Create());
            SendParams.Add(_dispCondIll1 = EnumCommandParameter<ECS_DispCondIllEnum>.Create());
            SendParams.Add(_dispCondIll2 = EnumCommandParameter<ECS_DispCondIllEnum>.Create());
            SendParams.Add(_dispCondObs1 = EnumCommandParameter<ECS_DispCondObsEnum>.Create());
            SendParams.Add(_dispCondType = EnumCommandParameter<ECS_DispCondTypeEnum>.Create());
            SendParams.Add(_dispCondColorSpace = EnumCommandParameter<ECS_DispCondColorSpaceEnum>.Create());
            // As in ECR, the internal-value fields follow the seven display-value fields. Moving
            // any of these Add calls would shift every later field to a different position.
            SendParams.Add(_measCondManuAve = IntCommandParameter.Create());
            SendParams.Add(_standerdDeviationSCI = IntCommandParameter.Create());
            SendParams.Add(_standerdDeviationSCE = IntCommandParameter.Create());
            SendParams.Add(_measCondAutoAve = EnumCommandParameter<ECS_MeasAutoAveTimesEnum>.Create());
            SendParams.Add(_measuredLatency = IntCommandParameter.Create());
            SendParams.Add(_targetNo = IntCommandParameter.Create());
            // The comment is the last value sent, as a StringCommandParameter built with 12.
            SendParams.Add(_comment = new StringCommandParameter(12));
            // The only reply field is registered as a StringCommandParameter built with 4, not the
            // ResponseCommandParameter that ECR and IDR use. Code reading the ECS response code
            // therefore handles a StringCommandParameter.
            RecvParams.Add(_responseCode = new StringCommandParameter(4));
        }

        /// <summary>
        /// Matches the literal given to the base constructor; change both together.
        /// </summary>
        internal string Id => "ECS";

        /// <summary>
        /// Always empty for ECS.
        /// </summary>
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
        /// The order of these field declarations does not affect either list. Only the order of the
        /// Add calls in the constructor does.
        /// </summary>
        private readonly IntCommandParameter _environmentNo;

        private readonly EnumCommandParameter<ECS_MeasCondGeometryEnum> _measCondGeometry;

        private readonly EnumCommandParameter<ECS_MeasUVEnum> _measUV;

        private readonly EnumCommandParameter<ECS_DispCondIllEnum> _dispCondIll1;

        private readonly EnumCommandParameter<ECS_DispCondIllEnum> _dispCondIll2;

        private readonly EnumCommandParameter<ECS_DispCondObsEnum> _dispCondObs1;

        private readonly EnumCommandParameter<ECS_DispCondTypeEnum> _dispCondType;

        /// <summary>
        /// The last display-value field. The internal-value fields that follow are registered after
        /// it in SendParams.
        /// </summary>
        private readonly EnumCommandParameter<ECS_DispCondColorSpaceEnum> _dispCondColorSpace;

        private readonly IntCommandParameter _measCondManuAve;

        private readonly IntCommandParameter _standerdDeviationSCI;

        private readonly IntCommandParameter _standerdDeviationSCE;

        private readonly EnumCommandParameter<ECS_MeasAutoAveTimesEnum> _measCondAutoAve;

        private readonly IntCommandParameter _measuredLatency;

        private readonly IntCommandParameter _targetNo;

        /// <summary>
        /// Sent as a StringCommandParameter, while the ECR counterpart is a
        /// VariableLengthStringCommandParameter.
        /// </summary>
        private readonly StringCommandParameter _comment;

        /// <summary>
        /// Declared last, like its registration, and it is the only entry in RecvParams.
        /// </summary>
        private readonly StringCommandParameter _responseCode;

    }

    /// <summary>
    /// 測定器の識別情報を表示する。
    /// </summary>
    internal class IDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal IDR_Command()
            : base("IDR")
        {
            // IDR adds nothing to SendParams, so apart from the command text passed to the base it
            // sends no values. Unlike the ECR and ECS constructors, this one takes no firmware
            // version argument.
            RecvParams.Add(_responseCode = new ResponseCommandParameter(4));
            // The product name and ROM version arrive as integer codes, not text. The serial
            // number two lines below is the only string in the reply.
            RecvParams.Add(_productName = IntCommandParameter.Create());
            RecvParams.Add(_romVersion = IntCommandParameter.Create());
            // A StringCommandParameter built with 10, placed between the ROM version code and the
            // geometry.
            RecvParams.Add(_serialNo = new StringCommandParameter(10));
            // Uses its own IDR_GeometryEnum, separate from the ECR and ECS geometry enums, so
            // values cannot be assigned across these types without conversion.
            RecvParams.Add(_measCondGeometry = EnumCommandParameter<IDR_GeometryEnum>.Create());
            // The wavelength range arrives as three separate integers in the order lower bound,
            // upper bound, pitch. This class performs no check on how they relate to each other.
            RecvParams.Add(_wavelengthLower = IntCommandParameter.Create());
            RecvParams.Add(_wavelengthUpper = IntCommandParameter.Create());
            RecvParams.Add(_wavelengthPitch = IntCommandParameter.Create());
        }

        /// <summary>
        /// Equal to the literal given to the base constructor.
        /// </summary>
        internal string Id => "IDR";

        /// <summary>
        /// Always empty for IDR.
        /// </summary>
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
        /// First of the eight reply fields, all assigned only in the constructor.
        /// </summary>
        private readonly ResponseCommandParameter _responseCode;

        private readonly IntCommandParameter _productName;

        private readonly IntCommandParameter _romVersion;

        /// <summary>
        /// Populated from the fourth reply field.
        /// </summary>
        private readonly StringCommandParameter _serialNo;

        private readonly EnumCommandParameter<IDR_GeometryEnum> _measCondGeometry;

        private readonly IntCommandParameter _wavelengthLower;

        private readonly IntCommandParameter _wavelengthUpper;

        /// <summary>
        /// Last entry in RecvParams, after the lower and upper wavelength bounds.
        /// </summary>
        private readonly IntCommandParameter _wavelengthPitch;
    }
}
