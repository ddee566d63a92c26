/*
 * Captures the state of a HunterLabGraphModel as a flat object that Json.NET writes under the name
 * HunterLabGraphModel. The model constructor copies the graph's position, size, flags and colours
 * as they are. It turns each nested part, such as axes, titles, scales, pane, legend and the L*
 * graph's axes, into its own DTO through ToDTO, and copies the collections into new lists.
 * GroupSetting is split into a key list and a value list. The version number comes only from the
 * Version property and is not part of the written JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.HunterLabGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// L*a*b*グラフ　モデルのDataTransferObject
    /// </summary>
    [JsonObject("HunterLabGraphModel")]
    public class HunterLabGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IHunterLabGraphModelDTO
    {
        /// <summary>
        /// アイテムのタイプ
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType {
            // The enum converter for this property is given CanvasItemCode.None as its default
            // value.
            get;
            set;
        }
        /// <summary>
        /// オブジェクトのタイプ
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty("ObjectType")] public CanvasObjectType ObjectType {
            // There is no setter, so this can only be assigned during construction, and only the
            // model constructor does so; its converter is handed Graph as the default value.
            get;
        }
        /// <summary>
        /// 配置順序(小さいほうが優先)
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder {
            get;
            set;
        }
        /// <summary>
        /// X座標
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px {
            get;
            set;
        }
        /// <summary>
        /// Y座標
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px {
            get;
            set;
        }
        /// <summary>
        /// 高さ[Px]
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px {
            get;
            set;
        }
        /// <summary>
        /// 横幅[Px]
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px {
            get;
            set;
        }
        /// <summary>
        /// X軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX {
            get;
            set;
        }
        /// <summary>
        /// X軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX {
            get;
            set;
        }
        /// <summary>
        /// X軸目盛り
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX {
            get;
            set;
        }
        /// <summary>
        /// Y軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY {
            get;
            set;
        }
        /// <summary>
        /// Y軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY {
            get;
            set;
        }
        /// <summary>
        /// Y軸目盛り
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY {
            get;
            set;
        }
        /// <summary>
        /// 中心点
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData {
            // Unlike MaxWidthData, this is not filled by a ToDTO call on the model value but by
            // the private helper CenterPointDataToDTO, which builds the V1 auto-or-manual DTO
            // itself.
            get;
            set;
        }
        /// <summary>
        /// 外線（最大幅）
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData {
            get;
            set;
        }
        /// <summary>
        /// グラフタイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title {
            get;
            set;
        }
        /// <summary>
        /// 背景
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround {
            get;
            set;
        }
        /// <summary>
        /// プレート
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane {
            get;
            set;
        }
        /// <summary>
        /// 凡例ラベル
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel {
            get;
            set;
        }
        /// <summary>
        /// L*グラフのX軸
        /// </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX {
            get;
            set;
        }
        /// <summary>
        /// L*グラフのY軸
        /// </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY {
            get;
            set;
        }
        /// <summary>
        /// L*グラフのY軸タイトル
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY {
            get;
            set;
        }
        /// <summary>
        /// L*グラフのY軸目盛り
        /// </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY {
            get;
            set;
        }
        /// <summary>
        /// 全サンプル表示の表示・非表示切り替えフラグ
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible {
            get;
            set;
        }
        /// <summary>
        /// グループ設定Key
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")] 
        public IList<IGroupTraitDTO> GroupSettingItemsKey {
            // Paired by index with GroupSettingItemsValue: entry i here and entry i there come
            // from the same GroupSetting entry, so adding, removing or reordering items in one
            // list without the other breaks the pairing.
            get;
            set;
        }
        /// <summary>
        /// グループ設定Value
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue {
            get;
            set;
        }

        /// <summary>
        /// 観測条件リスト
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IObservationConditionItemDTO> ObservationConditionList {
            get;
            // The setter is private; within this class only the model constructor assigns the
            // list.
            private set;
        }

        /// <summary>
        /// 観測条件スタイルリスト
        /// </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList {
            get;
            // Same as ObservationConditionList: the setter is private and only the model
            // constructor assigns it.
            private set;
        }

        /// <summary>
        /// グリッド表示ON/OFFフラグ
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible {
            get;
            set;
        }

        /// <summary>
        /// グリッド色
        /// </summary>
        [JsonProperty("GridColor")]
        public System.Drawing.Color GridColor {
            get;
            set;
        }

        /// <summary>
        /// サブスケール(a*b*)表示のON/OFF
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible {
            get;
            set;
        }

        /// <summary>
        /// サブスケールL*表示の ON/OFF
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible {
            get;
            set;
        }

        /// <summary>
        /// グラフのプロットタイプ
        /// </summary>
        [JsonProperty("PlotType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        public HunterLabGraphModel.PlotTypeEnum PlotType {
            // The converter for this property is handed AbsoluteLAB as its default value.
            get;
            set;
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version => 2;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HunterLabGraphModelDTO_V2() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphModel">Graph Model</param>
        public HunterLabGraphModelDTO_V2(HunterLabGraphModel graphModel)
        {
            // Each assignment reads one model member and writes one property, so their order does
            // not affect the result.
            ItemType = graphModel.ItemType;
            ObjectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            // Each nested part is replaced by what its ToDTO returns, typed as the matching
            // IHt...DTO interface.
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();
            LegendLabel = graphModel.LegendLabel.ToDTO();
            // The L* graph has its own X axis, Y axis, Y axis title and Y scale; there is no
            // separate L* X axis title or X scale to convert.
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();
            AllSampleVisible = graphModel.AllSampleVisible;
            // Keys are converted to IGroupTraitDTO one by one, while Values are copied as plain
            // bools on the next line. The index pairing of the two lists depends on GroupSetting's
            // Keys and Values enumerating in matching order.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Only the ObservationConditionItem inside each list entry is converted; any other
            // data the entry carries is not stored in this list.
            ObservationConditionList =
                new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));
            // Style info entries are converted whole, unlike the condition list above. Both are
            // new List instances, so adding or removing items in the model's lists afterwards does
            // not change the lists held here.
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            // The colour is stored as the System.Drawing.Color value itself rather than as a DTO.
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            // PlotType is copied as the enum value; which plot mode is chosen is decided by the
            // model, not here.
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// CenterPointData to DTO
        /// </summary>
        /// <param name="centerPointData"></param>
        /// <returns></returns>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Both the manual and the auto value are converted whatever the Auto flag says, so the
            // DTO keeps a manual center even while auto mode is on. For example, with Auto true
            // and a manual center set earlier, the written data still carries that manual center
            // next to the auto one.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(
                centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }
    }
}
