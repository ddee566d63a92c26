/*
 * Holds the same graph display options as GraphSetting_V1 plus an IsMinimize flag, as a plain
 * object for Newtonsoft.Json. The options are a shrink mode, show/hide flags for the finder image
 * and six graphs, two reliability-ellipse flags, and per-graph auto-range flags and categories for
 * three two-axis graphs. The only constructor copies its seventeen arguments into public settable
 * properties unchanged. Every property has an explicit JSON key equal to its name, categories are
 * written as enum member names, and Version is fixed at 2 by the class and kept out of the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// グラフ設定クラスのDTO。
    /// </summary>
    public class GraphSetting_V2 : IGraphSettingDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="shrinkMode">縮小モード。</param>
        /// <param name="isDisplayFinderImage">ファインダー画像表示。</param>
        /// <param name="isDisplayHueValue">色相平均心理量グラフ。</param>
        /// <param name="isDisplayMelaninHb">メラニン/ヘモグロビングラフ。</param>
        /// <param name="isDisplayIta">Ita平均グラフ表示。</param>
        /// <param name="isDisplayTwoAxis1">二軸グラフ１表示。</param>
        /// <param name="isDisplayTwoAxis2">二軸グラフ２表示。</param>
        /// <param name="isDisplayTwoAxis3">二軸グラフ３表示。</param>
        /// <param name="isDisplayReliabilityEllipseHueValue">色相平均心理量グラフ信頼性領域表示。</param>
        /// <param name="isDisplayReliabilityEllipseMelaninHbGraph">メラニン/ヘモグロビングラフ信頼性領域表示。</param>
        /// <param name="isAutoRangeAjustTwoAxisGraph1">二軸グラフ１を自動で目盛りを調節する。</param>
        /// <param name="isAutoRangeAjustTwoAxisGraph2">二軸グラフ２を自動で目盛りを調節する。</param>
        /// <param name="isAutoRangeAjustTwoAxisGraph3">二軸グラフ３を自動で目盛りを調節する。</param>
        /// <param name="twoAxis1GraphCategory">二軸グラフ１のカテゴリー。</param>
        /// <param name="twoAxisGraph2Category">二軸グラフ２のカテゴリー。</param>
        /// <param name="twoAxisGraph3Category">二軸グラフ３のカテゴリー。</param>
        /// <param name="isMinimize">グラフ最小化。</param>
        public GraphSetting_V2(
            bool shrinkMode,
            bool isDisplayFinderImage,
            bool isDisplayHueValue,
            bool isDisplayMelaninHb,
            bool isDisplayIta,
            bool isDisplayTwoAxis1,
            bool isDisplayTwoAxis2,
            bool isDisplayTwoAxis3,
            bool isDisplayReliabilityEllipseHueValue,
            bool isDisplayReliabilityEllipseMelaninHbGraph,
            bool isAutoRangeAjustTwoAxisGraph1,
            bool isAutoRangeAjustTwoAxisGraph2,
            bool isAutoRangeAjustTwoAxisGraph3,
            TwoAxisGraphCategoryEnum twoAxis1GraphCategory,
            TwoAxisGraphCategoryEnum twoAxisGraph2Category,
            TwoAxisGraphCategoryEnum twoAxisGraph3Category,
            bool isMinimize)
        {
            // The first thirteen parameters and the last one are all bool and are bound by
            // position, so swapped arguments compile without complaint and store the wrong flags.
            // Several parameter names also differ from their properties, so pair them by this
            // list.
            ShrinkMode = shrinkMode;
            IsDisplayFinderImage = isDisplayFinderImage;
            // isDisplayHueValue fills IsDisplayHueValueGraph; the JSON key is the property name.
            IsDisplayHueValueGraph = isDisplayHueValue;
            // isDisplayMelaninHb fills IsDisplayMelaninHbGraph.
            IsDisplayMelaninHbGraph = isDisplayMelaninHb;
            // isDisplayIta fills IsDisplayItaGraph.
            IsDisplayItaGraph = isDisplayIta;
            // Display flags for the two-axis graphs do not clear or reset the matching category or
            // auto-range values; each field is stored on its own.
            IsDisplayTwoAxisGraph1 = isDisplayTwoAxis1;
            IsDisplayTwoAxisGraph2 = isDisplayTwoAxis2;
            IsDisplayTwoAxisGraph3 = isDisplayTwoAxis3;
            // Both ellipse flags are stored independently of the graphs they belong to; no
            // combination is rejected.
            IsDisplayReliabilityEllipseHueValueGraph = isDisplayReliabilityEllipseHueValue;
            IsDisplayReliabilityEllipseMelaninHbGraph = isDisplayReliabilityEllipseMelaninHbGraph;
            // Auto-range flags are kept per graph, one for each two-axis graph 1 to 3.
            IsAutoRangeAjustTwoAxisGraph1 = isAutoRangeAjustTwoAxisGraph1;
            IsAutoRangeAjustTwoAxisGraph2 = isAutoRangeAjustTwoAxisGraph2;
            IsAutoRangeAjustTwoAxisGraph3 = isAutoRangeAjustTwoAxisGraph3;
            // Categories are stored without range checks and are written by StringEnumConverter as
            // member names, so renaming a TwoAxisGraphCategoryEnum member changes the saved text.
            TwoAxisGraph1Category = twoAxis1GraphCategory;
            TwoAxisGraph2Category = twoAxisGraph2Category;
            TwoAxisGraph3Category = twoAxisGraph3Category;
            // IsMinimize is the only field beyond GraphSetting_V1, and its parameter comes last,
            // after the three categories. A GraphSetting_V1 argument list followed by one more
            // bool therefore fills this constructor in the same order.
            IsMinimize = isMinimize;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 縮小モード。
        /// </summary>
        [JsonProperty("ShrinkMode")]
        public bool ShrinkMode { get; set; }

        /// <summary>
        /// ファインダー画像表示。
        /// </summary>
        [JsonProperty("IsDisplayFinderImage")]
        public bool IsDisplayFinderImage { get; set; }

        /// <summary>
        /// 色相平均心理量グラフ。
        /// </summary>
        [JsonProperty("IsDisplayHueValueGraph")]
        public bool IsDisplayHueValueGraph { get; set; }

        /// <summary>
        /// メラニン/ヘモグロビングラフ。
        /// </summary>
        [JsonProperty("IsDisplayMelaninHbGraph")]
        public bool IsDisplayMelaninHbGraph { get; set; }

        /// <summary>
        /// Ita平均グラフ表示。
        /// </summary>
        [JsonProperty("IsDisplayItaGraph")]
        public bool IsDisplayItaGraph { get; set; }

        /// <summary>
        /// 二軸グラフ１表示。
        /// </summary>
        [JsonProperty("IsDisplayTwoAxisGraph1")]
        public bool IsDisplayTwoAxisGraph1 { get; set; }

        /// <summary>
        /// 二軸グラフ２表示。
        /// </summary>
        [JsonProperty("IsDisplayTwoAxisGraph2")]
        public bool IsDisplayTwoAxisGraph2 { get; set; }

        /// <summary>
        /// 二軸グラフ３表示。
        /// </summary>
        [JsonProperty("IsDisplayTwoAxisGraph3")]
        public bool IsDisplayTwoAxisGraph3 { get; set; }

        /// <summary>
        /// 色相平均心理量グラフ信頼性領域表示。
        /// </summary>
        [JsonProperty("IsDisplayReliabilityEllipseHueValueGraph")]
        public bool IsDisplayReliabilityEllipseHueValueGraph { get; set; }

        /// <summary>
        /// メラニン/ヘモグロビングラフ信頼性領域表示。
        /// </summary>
        [JsonProperty("IsDisplayReliabilityEllipseMelaninHbGraph")]
        public bool IsDisplayReliabilityEllipseMelaninHbGraph { get; set; }

        /// <summary>
        /// 二軸グラフ１を自動で目盛りを調節する。
        /// </summary>
        [JsonProperty("IsAutoRangeAjustTwoAxisGraph1")]
        public bool IsAutoRangeAjustTwoAxisGraph1 { get; set; }

        /// <summary>
        /// 二軸グラフ２を自動で目盛りを調節する。
        /// </summary>
        [JsonProperty("IsAutoRangeAjustTwoAxisGraph2")]
        public bool IsAutoRangeAjustTwoAxisGraph2 { get; set; }

        /// <summary>
        /// 二軸グラフ３を自動で目盛りを調節する。
        /// </summary>
        [JsonProperty("IsAutoRangeAjustTwoAxisGraph3")]
        public bool IsAutoRangeAjustTwoAxisGraph3 { get; set; }

        /// <summary>
        /// 二軸グラフ1のカテゴリー。
        /// </summary>
        [JsonProperty("TwoAxisGraph1Category")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TwoAxisGraphCategoryEnum TwoAxisGraph1Category { get; set; }

        /// <summary>
        /// 二軸グラフ2のカテゴリー。
        /// </summary>
        [JsonProperty("TwoAxisGraph2Category")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TwoAxisGraphCategoryEnum TwoAxisGraph2Category { get; set; }

        /// <summary>
        /// 二軸グラフ3のカテゴリー。
        /// </summary>
        [JsonProperty("TwoAxisGraph3Category")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TwoAxisGraphCategoryEnum TwoAxisGraph3Category { get; set; }

        /// <summary>
        /// グラフ最小化。
        /// </summary>
        [JsonProperty("IsMinimize")]
        public bool IsMinimize { get; set; }

        /// <summary>
        /// Version。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps Version out of the JSON; the value is fixed by the class, not read
            // from data.
            get
            {
                // Every GraphSetting_V2 reports 2, distinguishing it from GraphSetting_V1, which
                // reports 1.
                return 2;
            }
        }

        #endregion
    }
}
