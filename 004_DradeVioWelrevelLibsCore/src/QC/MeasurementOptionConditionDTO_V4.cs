/*
 * Holds the function measurement options of the fourth layout: the averaging counts and method,
 * the SMC threshold and valid-data count, and five save flags. These now include a
 * plate-plus-pointer image flag beside the plate-only camera image flag. Its JSON title is
 * MeasurementOptionCondition, like the earlier layouts, and its keys are theirs plus
 * IsSavePointerImage. The parameterless constructor passes 1, 1, None, 0.1, 3 and five false flags
 * to the full constructor, which checks the numeric arguments, stores all ten values and sets
 * Version to 4. Newtonsoft.Json reads JSON through the parameterless constructor, so absent keys
 * keep those defaults and present keys bypass the checks.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定オプション情報のクラス(ファンクション計測用)
    /// </summary>
    [JsonObject("MeasurementOptionCondition")]
    public class MeasurementOptionConditionDTO_V4 : IMeasurementOptionConditionDTO, IWelrevelSerializable
    {
        /// <summary>
        /// 測定データの自動平均操作時の後方の平均回数（オプション有効時はこの平均）
        /// </summary>
        private int _automaticAverageTimes;

        /// <summary>
        /// 手動平均回数
        /// </summary>
        private int _manualAverageTimes;

        /// <summary>
        /// 平均処理操作手法
        /// </summary>
        private ManualAverageMethod _manualAverageMethod;

        /// <summary>
        /// 校正SMCのしきい値
        /// </summary>
        private double _smcThreshold;

        /// <summary>
        /// 校正SMCの有効データ個数
        /// </summary>
        private int _smcValidDataNumber;

        /// <summary>
        /// 平均対象の測定値保存切り替えフラグ
        /// </summary>
        private bool _saveAveragingSourceData;

        /// <summary>
        /// カメラ画像保存切り替えフラグ
        /// </summary>
        private bool _enableSaveViewImage;

        /// <summary>
        /// ファインダー画像取得切り替えフラグ
        /// </summary>
        private bool _enableViewFinder;

        /// <summary>
        /// 試料台温度取得切り替えフラグ
        /// </summary>
        private bool _enableSaveSampleTemperature;

        /// <summary>
        /// プレート+ポインター画像取得切り替えフラグ
        /// </summary>
        private bool _isSavePointerImage;

        /// <summary>
        /// 好コンディション測定用のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V4()
            : this(1, 1, ManualAverageMethod.None, 0.1, 3, false, false, false, false, false)
        {
        }

        /// <summary>
        /// 測定オプション情報のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V4(int automaticAverageTimes, int manualAverageTimes, ManualAverageMethod method, double threshold, int smcnumber, bool saveAveragingSourceData, bool saveImage, bool viewFinder, bool saveTemperature, bool savePointerImage)
        {
            // A zero or negative count fails; with the default constructor both counts are 1.
            Assertion.Positive(automaticAverageTimes);
            Assertion.Positive(manualAverageTimes);
            // Only the enum's integer value is range-checked, between None and SMC with both ends
            // included.
            Assertion.InRangeInclusive((int)method, (int)ManualAverageMethod.None, (int)ManualAverageMethod.SMC);
            // threshold accepts 0.0 through 1.0 inclusive; the default is 0.1.
            Assertion.InRangeInclusive(threshold, 0.0d, 1.0d);
            // smcnumber has to be at least 1; the default is 3.
            Assertion.Positive(smcnumber);

            // Every argument is stored through its setter after all checks, and the setters repeat
            // none of them.
            AutomaticAverageTimes = automaticAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            ManualAvarageMethod = method;
            SMCThreshold = threshold;
            SMCValidDataNumber = smcnumber;
            SaveAveragingSourceData = saveAveragingSourceData;
            // saveImage covers the plate-only camera image and savePointerImage the
            // plate-plus-pointer image. The constructor does not relate the two, so both, either
            // or neither may be on.
            EnableSaveViewImage = saveImage;
            EnableViewFinder = viewFinder;
            EnableSaveSampleTemperature = saveTemperature;
            // IsSavePointerImage is the value this layout adds, stored under the JSON key of the
            // same name.
            IsSavePointerImage = savePointerImage;

            // Version is set only here and ignored in JSON, so it always reads 4 for this class.
            Version = 4;
        }

        /// <summary>
        /// 測定データの自動平均操作時の後方の平均回数（オプション有効時はこの平均）
        /// </summary>
        [JsonProperty("AutomaticAverageTimes")]
        public int AutomaticAverageTimes { get => _automaticAverageTimes; set => _automaticAverageTimes = value; }

        /// <summary>
        /// 手動平均回数
        /// </summary>
        [JsonProperty("ManualAverageTimes")]
        public int ManualAverageTimes { get => _manualAverageTimes; set => _manualAverageTimes = value; }

        /// <summary>
        /// 平均処理操作手法
        /// </summary>
        [JsonProperty("ManualAvarageMethod")]
        public ManualAverageMethod ManualAvarageMethod { get => _manualAverageMethod; set => _manualAverageMethod = value; }

        /// <summary>
        /// 校正SMCのしきい値
        /// </summary>
        [JsonProperty("SMCThreshold")]
        public double SMCThreshold { get => _smcThreshold; set => _smcThreshold = value; }

        /// <summary>
        /// 校正SMCの有効データ個数
        /// </summary>
        [JsonProperty("SMCValidDataNumber")]
        public int SMCValidDataNumber { get => _smcValidDataNumber; set => _smcValidDataNumber = value; }

        /// <summary>
        /// 平均対象の測定値保存切り替えフラグ
        /// </summary>
        [JsonProperty("SaveAveragingSourceData")]
        public bool SaveAveragingSourceData { get => _saveAveragingSourceData; set => _saveAveragingSourceData = value; }

        /// <summary>
        /// プレートのみのカメラ画像保存切り替えフラグ
        /// </summary>
        [JsonProperty("EnableSaveViewImage")]
        public bool EnableSaveViewImage { get => _enableSaveViewImage; set => _enableSaveViewImage = value; }

        /// <summary>
        /// ファインダー画像取得切り替えフラグ
        /// </summary>
        [JsonProperty("EnableViewFinder")]
        public bool EnableViewFinder { get => _enableViewFinder; set => _enableViewFinder = value; }

        /// <summary>
        /// 試料台温度取得切り替えフラグ
        /// </summary>
        [JsonProperty("EnableSaveSampleTemperature")]
        public bool EnableSaveSampleTemperature { get => _enableSaveSampleTemperature; set => _enableSaveSampleTemperature = value; }

        /// <summary>
        /// プレート+ポインター画像取得切り替えフラグ
        /// </summary>
        [JsonProperty("IsSavePointerImage")]
        public bool IsSavePointerImage { get => _isSavePointerImage; set => _isSavePointerImage = value; }

        /// <summary>
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
