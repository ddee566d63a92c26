/*
 * Carries the option settings for a function measurement: the automatic and manual averaging
 * counts, the averaging method, the SMC threshold and valid-data count, and two save flags,
 * serialized to JSON as MeasurementOptionCondition. The parameterless constructor forwards fixed
 * defaults to the full constructor, which checks the numeric arguments before storing them and
 * sets Version to 1. Because that parameterless constructor is public, Newtonsoft.Json uses it
 * when reading JSON and then applies each key that is present through the public setters. Values
 * from JSON therefore skip the constructor's checks, and absent keys keep the defaults.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定オプション情報のクラス(ファンクション計測用)
    /// </summary>
    [JsonObject("MeasurementOptionCondition")]
    public class MeasurementOptionConditionDTO_V1 : IMeasurementOptionConditionDTO, IWelrevelSerializable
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
        /// 好コンディション測定用のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V1()
            : this(1, 1, ManualAverageMethod.None, 0.1, 3, false, false)
        {
        }

        /// <summary>
        /// 測定オプション情報のオブジェクトを生成する
        /// </summary>
        public MeasurementOptionConditionDTO_V1(int automaticAverageTimes, int manualAverageTimes, ManualAverageMethod method, double threshold, int smcnumber, bool saveAveragingSourceData, bool saveImage)
        {
            // Both average counts and the SMC data count must be positive, so zero is rejected;
            // the defaults 1, 1 and 3 pass.
            Assertion.Positive(automaticAverageTimes);
            Assertion.Positive(manualAverageTimes);
            // The method is checked by its underlying integer against those of None and SMC, both
            // ends allowed, so an integer cast to the enum outside that span is caught here.
            Assertion.InRangeInclusive((int)method, (int)ManualAverageMethod.None, (int)ManualAverageMethod.SMC);
            // The threshold may be anything from 0.0 through 1.0 with both ends allowed; the
            // default 0.1 lies inside.
            Assertion.InRangeInclusive(threshold, 0.0d, 1.0d);
            Assertion.Positive(smcnumber);

            // The JSON key of each property below is fixed by its JsonProperty attribute, so
            // renaming a key stops stored JSON from filling that property.
            AutomaticAverageTimes = automaticAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            ManualAvarageMethod = method;
            SMCThreshold = threshold;
            SMCValidDataNumber = smcnumber;
            SaveAveragingSourceData = saveAveragingSourceData;
            EnableSaveViewImage = saveImage;

            // Version is get-only and carries JsonIgnore, so it records this layout, not anything
            // read from JSON.
            Version = 1;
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
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
