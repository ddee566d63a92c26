/*
 * Takes a snapshot of a LabGraphModel as a flat object that Json.NET can write and read back, for
 * version 3 of the stored lab graph. The copying constructor moves the position and size, flags,
 * colour and plot type across directly. It turns each nested chart part (axes, titles, scales,
 * background, pane, legend, L axes) into its own DTO through ToDTO. It splits the group setting
 * map into two parallel lists. The parameterless constructor is for reading, where Json.NET fills
 * the properties after creating the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The Json.NET attribute gives this contract the id "LabGraphModel" rather than the class
    /// name, so the version suffix does not appear there; enum properties below are written through
    /// StringEnumConverterWithDefault with a per-property fallback value passed as its argument.
    /// </summary>
    [JsonObject("LabGraphModel")]
    public class LabGraphModelDTO_V3 : ICanvasItemModelDTO, IWelrevelSerializable, ILabGraphModelDTO
    {
        #region 自身のDTO

        /// <summary>
        /// アイテムの種類をあらわすコードを取得します。
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType { get; set; }

        #endregion

        #region 基底クラス WelrevelCanvasItemDTOプロパティ

        /// <summary>
        /// オブジェクトの種類を取得します。
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        #endregion

        #region 基底クラス WelrevelCanvasItemプロパティ

        /// <summary>
        /// Z-オーダーを取得/設定します
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        /// X座標(全体の左からの距離, pixel)を取得/設定します
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }

        /// <summary>
        /// Y座標(全体の上からの距離, pixel)を取得/設定します
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }

        /// <summary>
        /// 高さを取得/設定します
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }

        /// <summary>
        /// 幅を取得/設定します
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }

        #endregion

        #region LabGraphModelのプロパティ

        /// <summary> X軸設定を取得/設定します </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary> X軸名を取得/設定します </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary> X軸の目盛を表す数値を取得/設定します </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary> Y軸設定を取得/設定します </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary> Y軸名を取得/設定します </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary> Y軸の目盛を表す数値を取得/設定します </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary> Z軸の中心点の座標を取得/設定します </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        /// <summary>
        /// グラフ内の色空間テンプレートにおける最大白色度の値を取得します
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        /// <summary> グラフのタイトルを取得/設定します </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary> 背景を取得/設定します </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary> ペインを取得/設定します </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        /// <summary> 凡例を取得/設定します </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary> L軸設定を取得/設定します </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX { get; set; }

        /// <summary> L軸設定を取得/設定します </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY { get; set; }

        /// <summary> L軸名を取得/設定します </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        /// <summary> L軸の目盛を表す数値を取得/設定します </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY { get; set; }

        /// <summary> 「すべてのサンプル」を表示しているかどうかを取得/設定します </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        /// <summary> 色空間テンプレートを表示しているかどうかを取得/設定します </summary>
        [JsonProperty("ColorSpaceTemplateVisible")]
        public bool ColorSpaceTemplateVisible { get; set; }

        /// <summary> グループ設定の割当一覧のKeyを取得/設定します </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary> グループ設定の割当一覧のValueを取得/設定します </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary> 表示する観測条件を取得/設定します </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList { get; private set; } = new List<IMultiObservationConditionItemDTO>();

        /// <summary> 表示する観測条件に対する指定情報を取得/設定します </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; } = new List<IObservationConditionStyleInfoDTO>();

        /// <summary> グラフのグリッドを表示しているかどうかを取得/設定します </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary> グラフのグリッドの色を取得/設定します </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary> a*-b*のサブ目盛を表示しているかどうかを取得/設定します </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible { get; set; }

        /// <summary> Lのサブ目盛を表示しているかどうかを取得/設定します </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible { get; set; }

        /// <summary> 表示する色空間の基準を取得/設定します </summary>
        [JsonPropertyAttribute("PlotType")]
        [JsonConverterAttribute(typeof(StringEnumConverterWithDefault), LabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        public LabGraphModel.PlotTypeEnum PlotType { get; set; }

        #endregion

        /// <summary>
        /// データモデルのバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get => _version; }

        /// <summary>
        /// The data model version is fixed at 3 for every instance whatever its content, and
        /// because Version carries JsonIgnore the number itself is not written to the JSON by this
        /// class.
        /// </summary>
        private const int _version = 3;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public LabGraphModelDTO_V3() { }

        /// <summary>
        /// 直列化可能なデータの情報をもとにインスタンスを初期化します。
        /// </summary>
        /// <param name="graphModel">直列化可能な情報</param>
        public LabGraphModelDTO_V3(LabGraphModel graphModel)
        {
            // Reading any member of a null graphModel throws NullReferenceException here, so a
            // caller must pass a live model; nothing after this line runs in that case.
            this.ItemType = graphModel.ItemType;
            // ObjectType has only a getter, and a get-only auto property can be assigned only in a
            // constructor or initializer, so this line is the one place the copying path sets it.
            this.ObjectType = graphModel.ObjectType;
            // ZOrder and the four pixel values below are plain value copies, so later edits to the
            // source model do not reach this snapshot.
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;
            // Each nested chart part is converted by its own ToDTO rather than stored as the live
            // object, so the properties hold the DTO interfaces declared above; the L-axis group
            // from LAxisX to LScaleY follows the same pattern.
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();
            // CenterPointData goes through the private helper because both its manual and its
            // automatic GraphCenterData must be turned into DTOs while the Auto flag is kept. For
            // example, with Auto true, the helper still converts the manual value as well, so a
            // later switch back to manual has it.
            this.CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            // MaxWidthData holds a double rather than a model object, so a direct ToDTO on the
            // auto-or-manual wrapper is enough and no helper is needed.
            this.MaxWidthData = graphModel.MaxWidthData.ToDTO();
            this.Title = graphModel.Title.ToDTO();
            this.BackGround = graphModel.BackGround.ToDTO();
            this.Pane = graphModel.Pane.ToDTO();
            this.LegendLabel = graphModel.LegendLabel.ToDTO();
            this.LAxisX = graphModel.LAxisX.ToDTO();
            this.LAxisY = graphModel.LAxisY.ToDTO();
            this.LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            this.LScaleY = graphModel.LScaleY.ToDTO();
            this.AllSampleVisible = graphModel.AllSampleVisible;
            this.ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;
            // The GroupSetting map is stored as two lists because the key type is an interface
            // DTO. Index i of the keys pairs with index i of the values, as long as Keys and
            // Values enumerate in the same order. A map with two entries gives two keys and two
            // bools at matching positions.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The values list must keep the same length and order as the key list built on the
            // line above; reordering or filtering only one of them breaks the pairing when the map
            // is rebuilt.
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // The list is copied into a new List, so this DTO does not share the model's
            // collection. The private setter still works on read because Json.NET uses non-public
            // setters on members marked with JsonProperty. The initializer guarantees an empty
            // list, not null, after the parameterless constructor.
            this.ObservationConditionList = new List<IMultiObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            // The style info list is converted item by item in the source order, so position i
            // here lines up with whatever position i meant in the model's own list.
            this.ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            this.GridVisible = graphModel.GridVisible;
            // GridColor is stored as a System.Drawing.Color value rather than a DTO, so its JSON
            // form is whatever Json.NET produces for that struct.
            this.GridColor = graphModel.GridColor;
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;
            // PlotType is written as a string by its converter, with AbsoluteLAB given as the
            // fallback argument when the stored text does not match a PlotTypeEnum member.
            this.PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// 中心座標の直列化可能なデータの情報をもとにDTOインスタンスを初期化して取得します。
        /// </summary>
        /// <returns>DTOインスタンス</returns>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
            => new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
    }
}
