/*
 * Flattens a LabGraphModel into a version-2 Json.NET data object for saving a Lab graph canvas
 * item, and serves as the target Json.NET fills when reading one back. The model constructor
 * copies the plain layout and display values directly and turns each nested part (axes, titles,
 * scales, background, pane, legend, L* axes) into its own DTO through ToDTO. CenterPointDataToDTO
 * builds the auto-or-manual wrapper for the center point. Collections are materialized into new
 * lists, and the group setting map is split into two parallel lists. On read, Json.NET calls the
 * parameterless constructor and fills the attributed properties, while Version is excluded from
 * JSON and fixed at 2 by both constructors.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The JSON object attribute is given the model class name, LabGraphModel, as its id rather
    /// than the DTO's own name. Every stored key comes from nameof of its property, so renaming a
    /// property also renames its JSON key, and previously saved data would no longer bind to it.
    /// </summary>
    [JsonObject(nameof(LabGraphModel))]
    public class LabGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, ILabGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public LabGraphModelDTO_V2() { Version = 2; }

        /// <summary>
        /// コンストラクタ（全関連DTO生成）
        /// </summary>
        /// <param name="graphModel"></param>
        public LabGraphModelDTO_V2(LabGraphModel graphModel)
        {
            // Plain values are assigned as they are: item type, z-order, pixel position and size,
            // visibility flags, grid color and plot type. Nested parts go through conversion calls
            // instead.
            ItemType                       = graphModel.ItemType;
            // ObjectType has only a getter, so a constructor is the only place it can be assigned,
            // and the parameterless constructor leaves it at default(CanvasObjectType).
            ObjectType                     = graphModel.ObjectType;
            ZOrder                         = graphModel.ZOrder;
            PositionX_Px                   = graphModel.PositionX_Px;
            PositionY_Px                   = graphModel.PositionY_Px;
            Height_Px                      = graphModel.Height_Px;
            Width_Px                       = graphModel.Width_Px;
            AxisX                          = graphModel.AxisX.ToDTO();
            AxisTitleX                     = graphModel.AxisTitleX.ToDTO();
            ScaleX                         = graphModel.ScaleX.ToDTO();
            AxisY                          = graphModel.AxisY.ToDTO();
            AxisTitleY                     = graphModel.AxisTitleY.ToDTO();
            ScaleY                         = graphModel.ScaleY.ToDTO();
            // The center point is the one nested part not converted by its own ToDTO. It goes
            // through the private helper below, which yields an IHtAutoOrManualDTO over
            // IGraphCenterDataDTO.
            CenterPointData                = CenterPointDataToDTO(graphModel.CenterPointData);
            // On the DTO side this is also an auto-or-manual wrapper, here over a plain double,
            // and it is produced by the model part's own ToDTO.
            MaxWidthData                   = graphModel.MaxWidthData.ToDTO();
            Title                          = graphModel.Title.ToDTO();
            BackGround                     = graphModel.BackGround.ToDTO();
            Pane                           = graphModel.Pane.ToDTO();
            LegendLabel                    = graphModel.LegendLabel.ToDTO();
            LAxisX                         = graphModel.LAxisX.ToDTO();
            LAxisY                         = graphModel.LAxisY.ToDTO();
            LAxisTitleY                    = graphModel.LAxisTitleY.ToDTO();
            LScaleY                        = graphModel.LScaleY.ToDTO();
            AllSampleVisible               = graphModel.AllSampleVisible;
            ColorSpaceTemplateVisible      = graphModel.ColorSpaceTemplateVisible;
            // Wrapping a Select in new List materializes it at once, so the DTO holds a snapshot,
            // and later edits to the model's collections do not show up here. The map's keys
            // become group trait DTOs in this list and its flags go to the next one, so index i in
            // one list pairs with index i in the other only while Keys and Values enumerate in the
            // same order. A reader must rebuild the map by index.
            GroupSettingItemsKey           = new List<IGroupTraitDTO>                     (graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue         = new List<bool>                               (graphModel.GroupSetting.Values);
            // Each entry is unwrapped to its ObservationConditionItem before conversion, so only
            // that inner item is stored. The style infos are kept in the separate list that
            // follows rather than inside each entry.
            ObservationConditionList       = new List<IObservationConditionItemDTO>       (graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));
            // Both observation lists have private setters. Json.NET can still fill them on read
            // because they are marked with JsonProperty.
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            GridVisible                    = graphModel.GridVisible;
            // Color is a struct, so its value is copied. No converter attribute is set on
            // GridColor, so its JSON form is left to Json.NET's default handling for that type.
            GridColor                      = graphModel.GridColor;
            SubScaleABVisible              = graphModel.SubScaleABVisible;
            SubScaleLVisible               = graphModel.SubScaleLVisible;
            // PlotType uses the model's nested enum. Its property carries the same string enum
            // converter that ItemType and ObjectType use, given AbsoluteLAB as its argument.
            PlotType                       = graphModel.PlotType;

            // Version has only a getter and is marked JsonIgnore, so it is never read back from a
            // file. Both constructors set it to 2, which makes 2 the only value an instance of
            // this class can report.
            Version = 2;
        }

        #region プライベートメソッド

        /// <summary>
        /// Builds the center point wrapper from the model's auto-or-manual value. The Auto flag is
        /// passed through, and both the manual and the auto center values are converted, so the
        /// stored data keeps both candidates whichever mode is active. It reads only its argument
        /// and no instance state.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Arguments go to the HtAutoOrManualDTO_V1 constructor in the order flag, manual
            // value, auto value. Both values have the same DTO type, so swapping the last two
            // would compile and silently exchange the two centers.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(
                centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }

        #endregion

        /// <summary>
        /// 要素の種類を取得または設定します
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty(nameof(ItemType))]
        public CanvasItemCode                 ItemType                         { get; set; }

        /// <summary>
        /// オブジェクトの種類を取得します
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty(nameof(ObjectType))]
        public CanvasObjectType                   ObjectType                       { get; }

        /// <summary>
        /// 表示優先度を取得または設定します
        /// </summary>
        [JsonProperty(nameof(ZOrder))]
        public int                            ZOrder                           { get; set; }

        /// <summary>
        /// 横位置を取得または設定します
        /// </summary>
        [JsonProperty(nameof(PositionX_Px))]
        public double                         PositionX_Px                     { get; set; }

        /// <summary>
        /// 縦位置を取得または設定します
        /// </summary>
        [JsonProperty(nameof(PositionY_Px))]
        public double                         PositionY_Px                     { get; set; }

        /// <summary>
        /// 高さを取得または設定します
        /// </summary>
        [JsonProperty(nameof(Height_Px))]
        public double                         Height_Px                        { get; set; }

        /// <summary>
        /// 幅を取得または設定します
        /// </summary>
        [JsonProperty(nameof(Width_Px))]
        public double                         Width_Px                         { get; set; }

        /// <summary>
        /// a軸を取得または設定します
        /// </summary>
        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO                     AxisX                            { get; set; }

        /// <summary>
        /// a軸タイトルを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO                AxisTitleX                       { get; set; }

        /// <summary>
        /// a軸スケールを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO                    ScaleX                           { get; set; }

        /// <summary>
        /// b軸を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(AxisY))]
        public IHtAxisDTO                     AxisY                            { get; set; }

        /// <summary>
        /// b軸タイトルを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(AxisTitleY))]
        public IHtAxisTitleDTO                AxisTitleY                       { get; set; }

        /// <summary>
        /// b軸スケールを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(ScaleY))]
        public IHtScaleDTO                    ScaleY                           { get; set; }

        /// <summary>
        /// ab平面の中心座標(原点)を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(CenterPointData))]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData                  { get; set; }

        /// <summary>
        /// a*/b*軸の最外マーカー位置を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(MaxWidthData))]
        public IHtAutoOrManualDTO<double>     MaxWidthData                     { get; set; }

        /// <summary>
        /// タイトルを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO               Title                            { get; set; }

        /// <summary>
        /// グラフの背景を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO               BackGround                       { get; set; }

        /// <summary>
        /// グラフのプロット領域を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO                     Pane                             { get; set; }

        /// <summary>
        /// グラフの凡例ラベルを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO              LegendLabel                      { get; set; }

        /// <summary>
        /// L*軸を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisX))]
        public IHtAxisDTO                     LAxisX                           { get; set; }

        /// <summary>
        /// L*縦軸を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisY))]
        public IHtAxisDTO                     LAxisY                           { get; set; }

        /// <summary>
        /// L*軸タイトルを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(LAxisTitleY))]
        public IHtAxisTitleDTO                LAxisTitleY                      { get; set; }

        /// <summary>
        /// L*軸スケールを取得または設定します。
        /// </summary>
        [JsonProperty(nameof(LScaleY))]
        public IHtScaleDTO                    LScaleY                          { get; set; }

        /// <summary>
        /// 全サンプル表示を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(AllSampleVisible))]
        public bool                           AllSampleVisible                 { get; set; }

        /// <summary>
        /// 色空間テンプレート表示を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(ColorSpaceTemplateVisible))]
        public bool                           ColorSpaceTemplateVisible        { get; set; }

        /// <summary>
        /// グループ設定Key
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO>          GroupSettingItemsKey             { get; set; }

        /// <summary>
        /// グループ設定Value
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool>                    GroupSettingItemsValue           { get; set; }

        /// <summary>
        /// 観察条件リスト
        /// </summary>
        [JsonProperty(nameof(ObservationConditionList))]
        public IList<IObservationConditionItemDTO> ObservationConditionList       { get; private set; }

        /// <summary>
        /// 観察条件リストのスタイル情報リスト
        /// </summary>
        [JsonProperty(nameof(ObservationConditionStyleInfoList))]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        /// <summary>
        /// グリッド線表示を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(GridVisible))]
        public bool                           GridVisible                      { get; set; }

        /// <summary>
        /// グリッド線色を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(GridColor))]
        public Color                          GridColor                        { get; set; }

        /// <summary>
        /// 補助スケールab表示を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(SubScaleABVisible))]
        public bool                           SubScaleABVisible                { get; set; }

        /// <summary>
        /// 補助スケールL*表示を取得または設定します。
        /// </summary>
        [JsonProperty(nameof(SubScaleLVisible))]
        public bool                           SubScaleLVisible                 { get; set; }

        /// <summary>
        /// プロットタイプ
        /// </summary>
        [JsonProperty(nameof(PlotType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), LabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        public LabGraphModel.PlotTypeEnum     PlotType                         { get; set; }

        /// <summary>
        /// DTOメジャーのバージョン
        /// </summary>
        [JsonIgnore]
        public int                            Version                          { get; }
    }
}
