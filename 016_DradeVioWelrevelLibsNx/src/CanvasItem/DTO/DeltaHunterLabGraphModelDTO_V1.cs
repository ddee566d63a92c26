/*
 * Turns a DeltaHunterLabGraphModel into a flat, JSON-serializable version 1 snapshot of a graph
 * item on the canvas. Json.NET reads it by calling the parameterless constructor and then filling
 * each property under its JsonProperty name. Writing starts from the model-based constructor. It
 * copies the plain layout and flag values, turns each nested settings object into a DTO through
 * ToDTO, and splits dictionaries into parallel key and value lists. Style dictionaries come only
 * from the first entry of the model's observation-condition style list. The enum properties pass
 * through StringEnumConverterWithDefault, and each one is given its own default value.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Version 1のDeltaHunterLabGraphModelDTO。
    /// </summary>
    [JsonObject(nameof(DeltaHunterLabGraphModel))]
    public class DeltaHunterLabGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaHunterLabGraphModelDTO
    {
        /// <summary>
        /// 項目タイプを取得、設定します。
        /// </summary>
        [JsonProperty(nameof(ItemType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// There is no setter, so the model-based constructor is the only code shown that assigns a
        /// value. An instance built by the parameterless constructor keeps
        /// default(CanvasObjectType) until something else sets it.
        /// </summary>
        [JsonProperty(nameof(ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// 配置順を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(ZOrder))]
        public int ZOrder { get; set; }

        /// <summary>
        /// 配置位置(横方向)[px]を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(PositionX_Px))]
        public double PositionX_Px { get; set; }

        /// <summary>
        /// 配置位置(縦方向)[px]を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(PositionY_Px))]
        public double PositionY_Px { get; set; }

        /// <summary>
        /// 項目高さ[px]を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(Height_Px))]
        public double Height_Px { get; set; }

        /// <summary>
        /// 項目幅[px]を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(Width_Px))]
        public double Width_Px { get; set; }

        /// <summary>
        /// グラフ軸(横)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary>
        /// グラフ軸タイトル(横)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        /// 目盛り(横)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary>
        /// グラフ軸(縦)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisY))]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary>
        /// グラフ軸タイトル(縦)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisTitleY))]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        /// 目盛り(縦)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(ScaleY))]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        /// 2軸用グラフ軸(横)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisX2))]
        public IHtAxisDTO AxisX2 { get; set; }

        /// <summary>
        /// 2軸用グラフ軸(縦)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AxisY2))]
        public IHtAxisDTO AxisY2 { get; set; }

        /// <summary>
        /// グラフ中心軸位置情報を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(CenterPointData))]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        /// <summary>
        /// グラフ中心軸最大外径を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(MaxWidthData))]
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        /// <summary>
        /// グラフタイトルを取得、設定します。
        /// </summary>
        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        /// 背景情報を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        /// プロット領域情報を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO Pane { get; set; }

        /// <summary>
        /// 対象ラベル情報を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// 凡例用グラフ軸(横)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisX))]
        public IHtAxisDTO LAxisX { get; set; }

        /// <summary>
        /// 凡例用グラフ軸(縦)を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisY))]
        public IHtAxisDTO LAxisY { get; set; }

        /// <summary>
        /// 軸情報を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisTitleY))]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        /// <summary>
        /// 目盛りを取得、設定します。
        /// </summary>
        [JsonProperty(nameof(LScaleY))]
        public IHtScaleDTO LScaleY { get; set; }

        /// <summary>
        /// 全サンプル表示を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(AllSampleVisible))]
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// 許容差を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(ToleranceVisible))]
        public bool ToleranceVisible { get; set; }

        /// <summary>
        /// マスター基準値を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(MasterToleranceVisible))]
        public bool MasterToleranceVisible { get; set; }

        /// <summary>
        /// グループ情報のキーを取得、設定します。
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        /// グループ情報の値を取得、設定します。
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// 観察条件情報一覧を取得します。
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get; private set; }

        /// <summary>
        /// サンプルのスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(SampleMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// サンプルのスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(SampleMarkerStyleInfoValue))]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// ターゲットのスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(TargetMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// ターゲットのスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(TargetMarkerStyleInfoValue))]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// 未選択のサンプルスタイルのキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(UnselectedSampleMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// 未選択のサンプルスタイルの値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(UnselectedSampleMarkerStyleInfoValue))]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// 許容差のスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(ToleranceMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// 許容差のスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(ToleranceMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// 注意限界のスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(WarningMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// 注意限界のスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(WarningMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// マスターターゲットのスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterTargetMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> MasterTargetMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// マスターターゲットのスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterTargetMarkerStyleInfoValue))]
        public IList<IMarkerSeriesStyleInfoDTO> MasterTargetMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// マスター許容差のスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterToleranceMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> MasterToleranceMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// マスター許容差のスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterToleranceMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> MasterToleranceMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// マスター注意限界のスタイル設定一覧のキーを取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterWarningMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> MasterWarningMarkerStyleInfoKey { get; set; }

        /// <summary>
        /// マスター注意限界のスタイル設定一覧の値を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(MasterWarningMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> MasterWarningMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// グリッドの表示有無を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(GridVisible))]
        public bool GridVisible { get; set; }

        /// <summary>
        /// グリッドの色を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(GridColor))]
        public Color GridColor { get; set; }

        /// <summary>
        /// ABサイドの詳細表示有無を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(SubScaleABVisible))]
        public bool SubScaleABVisible { get; set; }

        /// <summary>
        /// Lサイドの詳細表示有無を取得、設定します。
        /// 旧互換用です。
        /// </summary>
        [JsonProperty(nameof(SubScaleLVisible))]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// プロットタイプを取得、設定します。
        /// </summary>
        [JsonProperty(nameof(PlotType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaHunterLabGraphModel.PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// The value is fixed at 1 and JsonIgnore leaves it out of the serialized text. The version
        /// number can only be read from an instance in code, never from the JSON.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaHunterLabGraphModelDTO_V1() { }

        /// <summary>
        /// 指定のデータをもとに <see cref="DeltaHunterLabGraphModelDTO_V1"/> インスタンスの初期化を行います。
        /// </summary>
        /// <param name="graphModel">基本データ</param>
        public DeltaHunterLabGraphModelDTO_V1(DeltaHunterLabGraphModel graphModel)
        {
            // Every line below reads from graphModel with no check. A null model throws on this
            // first member access before any property is set.
            ItemType = graphModel.ItemType;
            // ObjectType has only a getter, so it can be assigned only here in the constructor.
            // The JSON attribute on it still writes the value out. The default given to its
            // converter is CanvasObjectType.Graph.
            this.ObjectType = graphModel.ObjectType;
            // Position and size are copied as they are, with no unit conversion or rounding. The
            // _Px values in the snapshot are the model's values exactly.
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            // From here each nested settings object goes through its own ToDTO. The property then
            // holds the DTO interface type it declares, not the live model object.
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            // The second-axis pair is converted the same way as the primary axes. These two have
            // no matching title or scale DTOs in this class.
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // The centre-point data goes through the private helper below because its model type
            // wraps GraphCenterData in HtAutoOrManual. MaxWidthData on the next line holds a plain
            // double, so its own ToDTO is enough.
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();
            LegendLabel = graphModel.LegendLabel.ToDTO();
            // The legend axes and the legend's vertical title and scale use the same axis, title
            // and scale DTO types as the main plot.
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();
            // The three visibility flags are copied straight from the model, with no link to the
            // style lists filled further down.
            AllSampleVisible = graphModel.AllSampleVisible;
            ToleranceVisible = graphModel.ToleranceVisible;
            MasterToleranceVisible = graphModel.MasterToleranceVisible;
            // The GroupSetting dictionary becomes two lists that pair up by position. The key at
            // index i goes with the bool at index i. For example, three groups give two lists of
            // three items each, and an empty GroupSetting gives two empty lists. Both lists must
            // be built from the same dictionary so that the positions still match.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // Each entry gives up only its inner ObservationConditionItem, converted to a DTO, and
            // the model's order is kept. Two conditions give a list of two, and an empty model
            // list gives an empty one. The private setter leaves this constructor and Json.NET as
            // the only ways to set it.
            ObservationConditionList = new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));

            // 観察条件のリストは決め打ちで0番のもの（＝一番最初に追加した1つ目の観察条件）のスタイル情報をセットするので、
            // ここでは先に明示的に変数に複数観察毎のManual値のDictionaryを入れる。
            var sampleMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].SampleMarkerStyleInfo.ToDTO();
            // The style dictionary read just above comes from element [0] of
            // ObservationConditionStyleInfoList. The model must have at least one entry, or that
            // index throws before any style list is set. Keys and values are then split into two
            // lists that pair up by position.
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfoList.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfoList.Values);
            // The target marker styles follow the same key/value split as the sample styles. They
            // also come from element [0] only.
            var targetMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfoList.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfoList.Values);
            // The unselected-sample styles also use the marker style DTO type. They are split into
            // parallel lists the same way.
            var unselectedSampleMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfoList.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfoList.Values);
            // From tolerance on, the values are ILineSeriesStyleInfoDTO rather than marker DTOs.
            // Tolerance and warning are drawn as line series, while samples and targets use marker
            // series.
            var toleranceMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].ToleranceMarkerStyleInfo.ToDTO();
            ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerStyleInfoList.Keys);
            ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerStyleInfoList.Values);
            // The warning-limit styles are line-series styles. They are split into aligned key and
            // value lists from element [0].
            var warningMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].WarningMarkerStyleInfo.ToDTO();
            WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerStyleInfoList.Keys);
            WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerStyleInfoList.Values);
            // The master target goes back to the marker style DTO type, like the ordinary target
            // above. Only the master tolerance and master warning below use line styles.
            var masterTargetMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].MasterTargetMarkerStyleInfo.ToDTO();
            MasterTargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterTargetMarkerStyleInfoList.Keys);
            MasterTargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(masterTargetMarkerStyleInfoList.Values);
            // The master tolerance styles are line-series styles. The key list must keep the same
            // order as the value list so the pairs can be rebuilt by index.
            var masterToleranceMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].MasterToleranceMarkerStyleInfo.ToDTO();
            MasterToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterToleranceMarkerStyleInfoList.Keys);
            MasterToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(masterToleranceMarkerStyleInfoList.Values);
            // The master warning styles are the last of the eight key/value pairs. Every pair in
            // this block comes from the same element [0].
            var masterWarningMarkerStyleInfoList = graphModel.ObservationConditionStyleInfoList[0].MasterWarningMarkerStyleInfo.ToDTO();
            MasterWarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterWarningMarkerStyleInfoList.Keys);
            MasterWarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(masterWarningMarkerStyleInfoList.Values);
            // The grid and sub-scale flags and the grid colour are plain copies kept on this DTO.
            // They are not stored inside the axis or pane DTOs.
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            // The plot type is set last and written through its converter. That converter is given
            // DeltaLAB as its default value.
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Builds the auto/manual DTO for the centre point by hand. The GraphCenterData inside must
        /// be turned into IGraphCenterDataDTO, and the generic ToDTO used for MaxWidthData is not
        /// applied here.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Arguments go in the order Auto flag, manual value, auto value. Both values are
            // converted whatever Auto says, so a model with Auto true still keeps its manual
            // centre point in the DTO. A null ManualValue or AutoValue reaches its ToDTO call
            // unchecked.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }
    }
}
