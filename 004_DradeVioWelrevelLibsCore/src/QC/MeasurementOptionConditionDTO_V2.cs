/*
 * Holds the same option settings as the first layout plus a view-finder image flag, serialized
 * under the same JSON title MeasurementOptionCondition with the same keys plus EnableViewFinder.
 * The parameterless constructor forwards the defaults 1, 1, None, 0.1, 3 and three false flags to
 * the full constructor, which validates the numbers, stores every argument and sets Version to 2.
 * When JSON lacking EnableViewFinder is read, Newtonsoft.Json builds the object through the
 * parameterless constructor, so that flag stays false. Values that are present go through the
 * setters and are not checked again.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定オプション情報のクラス(ファンクション計測用)
    /// </summary>
    [JsonObject("MeasurementOptionCondition")]
    public class MeasurementOptionConditionDTO_V2 : IMeasurementOptionConditionDTO, IWelrevelSerializable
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
        /// 好コンディション測定用のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V2()
            : this(1, 1, ManualAverageMethod.None, 0.1, 3, false, false, false)
        {
        }

        /// <summary>
        /// 測定オプション情報のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V2(int automaticAverageTimes, int manualAverageTimes, ManualAverageMethod method, double threshold, int smcnumber, bool saveAveragingSourceData, bool saveImage, bool viewFinder)
        {
            // Each count must be greater than zero; for example, automaticAverageTimes 0 fails
            // here while 1 passes.
            Assertion.Positive(automaticAverageTimes);
            Assertion.Positive(manualAverageTimes);
            // The method's integer value has to fall between those of None and SMC inclusive. The
            // flag arguments get no check, since any bool is valid.
            Assertion.InRangeInclusive((int)method, (int)ManualAverageMethod.None, (int)ManualAverageMethod.SMC);
            // The threshold range is 0.0 to 1.0 with both ends accepted.
            Assertion.InRangeInclusive(threshold, 0.0d, 1.0d);
            Assertion.Positive(smcnumber);

            // The arguments are stored in parameter order through the setters, which hold no
            // checks, so a later assignment can set any value, including a count of zero.
            AutomaticAverageTimes = automaticAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            ManualAvarageMethod = method;
            SMCThreshold = threshold;
            SMCValidDataNumber = smcnumber;
            SaveAveragingSourceData = saveAveragingSourceData;
            EnableSaveViewImage = saveImage;
            // viewFinder is the only argument this layout adds; it is stored like the other flags,
            // with no link to them.
            EnableViewFinder = viewFinder;

            // Version is assigned only here and ignored by JSON, so every instance reports 2.
            Version = 2;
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
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
