/*
 * Holds a snapshot of a DeltaHunterLab graph model's settings in a form that Json.NET writes and
 * reads under the object name "DeltaHunterLabGraphModel". The model-taking constructor copies each
 * setting from a live model and turns every nested setting object into its DTO through ToDTO, so
 * the snapshot holds only DTO types and plain values. The parameterless constructor lets Json.NET
 * create an empty instance and then fill properties by their JSON names. Enum properties go
 * through StringEnumConverterWithDefault, which is given a per-property default value. Version is
 * ignored by JSON and always returns 2.
 */
using WelrevelCore = DradeVio.Welrevel.Libs.Core;
using WelrevelItem = DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DTO = DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using WelrevelGui = DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DLHL = DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using static DradeVio.Welrevel.Libs.Nx.CanvasItem.DeltaHunterLabGraphModel;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// DeltaHunterLab グラフモデルのDTO、Version2
    /// </summary>
    [JsonObject("DeltaHunterLabGraphModel")]
    public class DeltaHunterLabGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaHunterLabGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaHunterLabGraphModelDTO_V2() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphModel">変換対象のグラフモデル</param>
        public DeltaHunterLabGraphModelDTO_V2(DeltaHunterLabGraphModel graphModel)
        {
            // Item type, object type, Z order and the pixel position and size are plain values, so
            // they are copied as they are with no conversion.
            this.ItemType = graphModel.ItemType;
            this.ObjectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;
            // From here on, each axis, axis title and scale setting of the main plot, including
            // the second X and Y axes, is replaced by its own DTO, so this snapshot holds no
            // references to the model's setting objects.
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();
            this.AxisX2 = graphModel.AxisX2.ToDTO();
            this.AxisY2 = graphModel.AxisY2.ToDTO();
            // The center point goes through the private helper rather than a single ToDTO call,
            // because its auto/manual wrapper holds GraphCenterData values that each need
            // converting. MaxWidthData wraps a double and converts in one call.
            this.CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            this.MaxWidthData = graphModel.MaxWidthData.ToDTO();
            this.Title = graphModel.Title.ToDTO();
            this.BackGround = graphModel.BackGround.ToDTO();
            this.Pane = graphModel.Pane.ToDTO();
            this.LegendLabel = graphModel.LegendLabel.ToDTO();
            // The legend has its own X axis, Y axis, Y axis title and Y scale, separate from those
            // of the main plot, and each is converted the same way.
            this.LAxisX = graphModel.LAxisX.ToDTO();
            this.LAxisY = graphModel.LAxisY.ToDTO();
            this.LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            this.LScaleY = graphModel.LScaleY.ToDTO();
            // The three sample visibility flags are booleans and are copied as they are.
            this.AllSampleVisible = graphModel.AllSampleVisible;
            this.ToleranceVisible = graphModel.ToleranceVisible;
            this.MasterToleranceVisible = graphModel.MasterToleranceVisible;

            // グラフエディタで取得したときの順序を保証するため、辞書をリストに変換
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The group settings are stored as two parallel lists, so this list must line up with
            // GroupSettingItemsKey by index. That relies on Keys and Values enumerating in
            // matching order, as they do for a Dictionary. For example, keys A and B with values
            // true and false give a key list of [A DTO, B DTO] and a value list of [true, false].
            // Whatever reads these lists back must pair them by position.
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // Each entry of the model's condition list is unwrapped, and only its
            // ObservationConditionItem is converted. Any other data on the wrapper is not stored
            // here. Select keeps the list order.
            this.ObservationConditionList = new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));

            // Style infos are converted one for one, in the same order as the model's list, so an
            // index into one list matches the same index in the other.
            this.ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
                
            // Grid visibility and color are copied directly. GridColor is a System.Drawing.Color
            // struct, so the DTO keeps its own value.
            this.GridVisible = graphModel.GridVisible;
            this.GridColor = graphModel.GridColor;
            // The two sub-scale flags control the ab and L sub-scales separately.
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;
            // PlotType is written as a string. On read, its converter is given DeltaLAB as the
            // default.
            this.PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Builds the auto/manual DTO for the center point. The Auto flag is copied unchanged, and
        /// both the manual and the auto center values are converted, so the stored DTO keeps both
        /// values whichever mode is active.
        /// </summary>
        private WelrevelItem.IHtAutoOrManualDTO<WelrevelGui.DTO.IGraphCenterDataDTO> CenterPointDataToDTO(
            HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // The arguments are passed in the order flag, manual value, auto value. Swapping the
            // last two would store each value in the other's place.
            WelrevelItem.IHtAutoOrManualDTO<WelrevelGui.DTO.IGraphCenterDataDTO> retValue= new HtAutoOrManualDTO_V1<WelrevelGui.DTO.IGraphCenterDataDTO>(
                centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO()
                );
            // The result is returned as the interface type that the CenterPointData property
            // declares.
            return retValue;
        }

        /// <summary>
        /// 要素コード
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), WelrevelItem.CanvasItemCode.None)]
        public WelrevelItem.CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// 図形タイプを取得
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), WelrevelItem.CanvasObjectType.Graph)]
        public WelrevelItem.CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Z Order
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        /// アイテムの横方向座標(px)
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }

        /// <summary>
        /// アイテムの縦方向座標(px)
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }

        /// <summary>
        /// アイテムの高さ(px)
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }

        /// <summary>
        /// アイテムのサイズ(px)
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }

        /// <summary>
        /// X軸の設定情報
        /// </summary>
        [JsonProperty("AxisX")]
        public WelrevelItem.IHtAxisDTO AxisX { get; set; }

        /// <summary>
        /// X軸タイトルの設定情報
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public WelrevelItem.IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        /// X軸左目盛りの設定情報
        /// </summary>
        [JsonProperty("ScaleX")]
        public WelrevelItem.IHtScaleDTO ScaleX { get; set; }
        /// <summary>
        /// Y軸の設定情報
        /// </summary>
        [JsonProperty("AxisY")]
        public WelrevelItem.IHtAxisDTO AxisY { get; set; }

        /// <summary>
        /// Y軸タイトルの設定情報
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public WelrevelItem.IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        /// Y軸下端目盛りの設定情報
        /// </summary>
        [JsonProperty("ScaleY")]
        public WelrevelItem.IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        /// X軸２表示の設定情報
        /// </summary>
        [JsonProperty("AxisX2")]
        public WelrevelItem.IHtAxisDTO AxisX2 { get; set; }

        /// <summary>
        /// Y軸２表示の設定情報
        /// </summary>
        [JsonProperty("AxisY2")]
        public WelrevelItem.IHtAxisDTO AxisY2 { get; set; }

        /// <summary>
        /// 中心点の設定情報
        /// </summary>
        [JsonProperty("CenterPointData")]
        public WelrevelItem.IHtAutoOrManualDTO<WelrevelGui.DTO.IGraphCenterDataDTO> CenterPointData { get; set; }

        /// <summary>
        /// 最大可視差の手動/自動表示の設定情報
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public WelrevelItem.IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        /// <summary>
        /// グラフタイトルの設定情報
        /// </summary>
        [JsonProperty("Title")]
        public WelrevelItem.IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        /// 背景の設定情報
        /// </summary>
        [JsonProperty("BackGround")]
        public WelrevelItem.IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        /// プロット領域の設定情報
        /// </summary>
        [JsonProperty("Pane")]
        public WelrevelItem.IHtPaneDTO Pane { get; set; }

        /// <summary>
        /// 凡例ラベルの設定情報
        /// </summary>
        [JsonProperty("LegendLabel")]
        public WelrevelGui.IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// 凡例のX軸の設定情報
        /// </summary>
        [JsonProperty("LAxisX")]
        public WelrevelItem.IHtAxisDTO LAxisX { get; set; }

        /// <summary>
        /// 凡例のY軸の設定情報
        /// </summary>
        [JsonProperty("LAxisY")]
        public WelrevelItem.IHtAxisDTO LAxisY { get; set; }
        /// <summary>
        /// 凡例のY軸タイトルの設定情報
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public WelrevelItem.IHtAxisTitleDTO LAxisTitleY { get; set; }
        /// <summary>
        /// 凡例のY軸目盛りの設定情報
        /// </summary>
        [JsonProperty("LScaleY")]
        public WelrevelItem.IHtScaleDTO LScaleY { get; set; }

        /// <summary>
        /// 全サンプルの表示のオン、オフ
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// 基準サンプルの表示のオン、オフ
        /// </summary>
        [JsonProperty("ToleranceVisible")]
        public bool ToleranceVisible { get; set; }

        /// <summary>
        /// マスターサンプルの表示のオン、オフ
        /// </summary>
        [JsonProperty("MasterToleranceVisible")]
        public bool MasterToleranceVisible { get; set; }

        /// <summary>
        /// DataGridのグループ設定の辞書
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        /// DataGridのグループ設定の辞書
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// 観察条件リスト
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get;  private set; }

        /// <summary>
        /// 観察条件スタイルリスト
        /// </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        /// <summary>
        /// リスト要素にグリッド表示するか
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary>
        /// リスト要素にグリッド表示する場合のグリッド色
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary>
        /// 副目盛ab表示設定
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible { get; set; }

        /// <summary>
        /// 副目盛L表示設定
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// プロット種類
        /// </summary>
        [JsonProperty("PlotType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaHunterLabGraphModel.PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// バージョン下取得
        /// </summary>
        [JsonIgnore]
        public int Version { get { return VERSION; } }

        #region * Constants
        /// <summary>
        /// バージョン下取得
        /// </summary>
        private readonly int VERSION = 2;
        #endregion

    }
}
