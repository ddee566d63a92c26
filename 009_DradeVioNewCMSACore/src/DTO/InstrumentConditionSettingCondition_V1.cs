/*
 * Holds measurement conditions for Newtonsoft.Json: the skin measurement area, whether images are
 * saved, and the outlier calculator settings. The constructor stores its three arguments
 * unchanged. The area is written as its enum member name, each property has an explicit JSON key,
 * and Version is fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// 測定条件を表すクラスのDTO。
    /// </summary>
    [JsonObject("InstrumentMeasurementParameters")]
    public class InstrumentConditionSettingCondition_V1 : IInstrumentConditionSettingConditionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="measArea">計測エリア。</param>
        /// <param name="isSavedImages">画像の保存有無。</param>
        /// <param name="outlinerCalculator">アウトライン計算機。</param>
        public InstrumentConditionSettingCondition_V1(
            SkinMeasurementAreaEnum measArea,
            bool isSavedImages,
            IOutlierCalculatorDTO outlinerCalculator)
        {
            // StringEnumConverter writes MeasArea as its member name, so renaming a
            // SkinMeasurementAreaEnum member changes the saved text.
            MeasArea = measArea;
            // Stored as given; nothing else in this class depends on it.
            IsSavedImages = isSavedImages;
            // The outlier settings object is kept by reference, and the JSON key is fixed by the
            // attribute as OutlinerCalculator whatever the property is renamed to.
            OutlinerCalculator = outlinerCalculator;
        }

        #endregion

        /// <summary>
        /// 測定エリア。
        /// </summary>
        [JsonProperty("MeasArea")]
        [JsonConverter(typeof(StringEnumConverter))]
        public SkinMeasurementAreaEnum MeasArea { get; set; }

        /// <summary>
        /// 画像の保存の有無。
        /// </summary>
        [JsonProperty("IsSavedImages")]
        public bool IsSavedImages { get; set; }

        /// <summary>
        /// アウトライン計算機。
        /// </summary>
        [JsonProperty("OutlinerCalculator")]
        public IOutlierCalculatorDTO OutlinerCalculator { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps Version out of the JSON; every instance reports 1.
            get
            {
                return 1;
            }
        }
    }
}
