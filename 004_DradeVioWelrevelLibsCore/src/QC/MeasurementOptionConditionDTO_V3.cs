/*
 * Holds function measurement options: the averaging counts and method, the SMC threshold and
 * valid-data count, and save flags for averaging source data, the camera image, the view-finder
 * image and the sample-stage temperature. It shares the JSON title MeasurementOptionCondition and
 * every key with the second layout, and adds EnableSaveSampleTemperature. The parameterless
 * constructor supplies 1, 1, None, 0.1, 3 and four false flags to the full constructor, which
 * checks the numbers, stores each argument and sets Version to 3. Reading JSON goes through the
 * parameterless constructor, so a missing key keeps that default and present keys are set without
 * the checks.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定オプション情報のクラス(ファンクション計測用)
    /// </summary>
    [JsonObject("MeasurementOptionCondition")]
    public class MeasurementOptionConditionDTO_V3 : IMeasurementOptionConditionDTO, IWelrevelSerializable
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
        /// 好コンディション測定用のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V3()
            : this(1, 1, ManualAverageMethod.None, 0.1, 3, false, false, false, false)
        {
        }

        /// <summary>
        /// 測定オプション情報のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V3(int automaticAverageTimes, int manualAverageTimes, ManualAverageMethod method, double threshold, int smcnumber, bool saveAveragingSourceData, bool saveImage, bool viewFinder, bool saveTemperature)
        {
            // automaticAverageTimes and manualAverageTimes are checked separately, so each must be
            // at least 1 on its own.
            Assertion.Positive(automaticAverageTimes);
            Assertion.Positive(manualAverageTimes);
            // The enum is compared as an int against None and SMC, inclusive; any value between
            // them passes.
            Assertion.InRangeInclusive((int)method, (int)ManualAverageMethod.None, (int)ManualAverageMethod.SMC);
            // threshold must lie in the closed range 0.0 to 1.0; for example, 1.0 passes and 1.01
            // fails.
            Assertion.InRangeInclusive(threshold, 0.0d, 1.0d);
            // smcnumber must be positive; the default supplies 3.
            Assertion.Positive(smcnumber);

            // Storing starts only after every check. The four bool arguments are assigned without
            // checks, since both of their values are valid.
            AutomaticAverageTimes = automaticAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            ManualAvarageMethod = method;
            SMCThreshold = threshold;
            SMCValidDataNumber = smcnumber;
            SaveAveragingSourceData = saveAveragingSourceData;
            EnableSaveViewImage = saveImage;
            EnableViewFinder = viewFinder;
            // saveTemperature is the flag this layout adds, and it maps to the JSON key
            // EnableSaveSampleTemperature.
            EnableSaveSampleTemperature = saveTemperature;

            // Version is get-only with JsonIgnore, so it is fixed to 3 here and never taken from
            // JSON.
            Version = 3;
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
        /// カメラ画像保存切り替えフラグ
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
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
