/*
 * Holds a version 4 snapshot of an XY graph's settings as plain data that Json.NET can write and
 * read. The XyGraphModel constructor copies the base position and size values directly. It turns
 * each nested setting object into its own DTO through that object's ToDTO, and builds the center
 * point through a local helper. Keyed group settings are split into two parallel lists. The
 * parameterless constructor lets Json.NET create an empty instance and fill the properties on
 * read. Version is marked JsonIgnore, so it is never written to the JSON and always reads 4 from
 * code.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// The string given to JsonObject sets the container's Id for Json.NET; each property keeps its
    /// own JsonProperty name.
    /// </summary>
    [JsonObject("XyGraphModel")]
    public class XyGraphModelDTO_V4 : ICanvasItemModelDTO, IWelrevelSerializable, IXyGraphModelDTO
    {
        #region BaseItem Properties

        /// <summary>
        /// このアイテムのCanvasItemCode。常に、CanvasItemCode.Xy
        /// </summary>
        [JsonProperty("ItemType"), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }
        
        /// <summary>
        /// CanvasObjectType (ベース項目)
        /// </summary>
        [JsonProperty("ObjectType"), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// ZOrder（ベース項目）
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        /// PositionX_Px（ベース項目）
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }  // [px]

        /// <summary>
        /// PositionY_Px（ベース項目）
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }  // [px]

        /// <summary>
        /// Height_Px（ベース項目）
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }  // [px]

        /// <summary>
        /// Width_Px（ベース項目）
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }  // [px]
        #endregion

        /// <summary>
        /// X軸（ラベルなし）戻り値は、IHtX2Y2AxisDTO
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary>
        /// X軸タイトル 戻り値は、IHtAxisTitleDTO
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        /// X軸ラベル設定 戻り値は、IHtScaleBounds_ManualDTO
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary>
        /// Y軸（ラベルなし） 戻り値は、IHtX1Y2AxisDTO
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary>
        /// Y軸タイトル 戻り値は、IHtAxisTitleDTO
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        /// Y軸ラベル設定 戻り値は、IHtScaleBounds_ManualDTO
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        /// 外軸中心位置  戻り値は、IHtAutoOrManualDTO<IGraphCenterDataDTO>のDTO
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        /// <summary>
        /// 外軸最大幅設定 戻り値は、IHtAutoOrManualDTO<Double>
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<Double> MaxWidthData { get; set; }

        /// <summary>
        /// グラフタイトル 戻り値はIHtGraphTitleDTO
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        /// 背景 戻り値はIHtBackGroundDTO
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        /// Pane-領域 Lab領域色、Gamut領域色、Gamut外領域色 戻り値はIHtPaneDTO
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        /// <summary>
        /// 色ラベル 戻り値はIHtLegendLabelDTO
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// L*のX軸（ラベルなし） 戻り値は、IHtAxisDTO
        /// </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX { get; set; }

        /// <summary>
        /// L*のY軸（ラベルなし） 戻り値は、IHtAxisDTO
        /// </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY { get; set; }

        /// <summary>
        /// L*のY軸タイトル 戻り値は、IHtAxisTitleDTO
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        /// <summary>
        /// L*のY軸ラベル設定 戻り値は、IHtScaleBounds_ManualDTO
        /// </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY { get; set; }

        /// <summary>
        /// 全てのサンプル情報表示有無設定 戻り値はbool
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// 色空間テンプレート情報表示有無設定 戻り値はbool
        /// </summary>
        [JsonProperty("ColorSpaceTemplateVisible")]
        public bool ColorSpaceTemplateVisible { get; set; }

        /// <summary>
        /// グルーピングキー情報
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        /// グルーピング条件表示有無設定
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// サンプルデータNo表示有無設定 戻り値はbool
        /// </summary>
        [JsonProperty("SampleDataNoVisible")]
        public bool SampleDataNoVisible { get; set; }

        /// <summary>
        /// 観察条件情報リスト
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList { get; private set; }

        /// <summary>
        /// 観察条件に対応するStyle情報リスト
        /// </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        /// <summary>
        /// 目盛線表示のON/OFF状態
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary>
        /// 目盛線の色
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary>
        /// ∠a*,∠b*の目盛線表示のON/OFF状態
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible { get; set; }

        /// <summary>
        /// ∠L*の目盛線表示のON/OFF状態
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// PlotType
        /// </summary>
        [JsonProperty("PlotType"), JsonConverter(typeof(StringEnumConverterWithDefault), XyGraphModel.PlotTypeEnum.Plot_Y_xy)]
        public XyGraphModel.PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; } = 4;

        #region コンストラクタ

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public XyGraphModelDTO_V4() { }

        /// <summary>
        /// モデル情報よりグラフマネージャ情報の為のDTO情報を生成
        /// </summary>
        /// <param name="graphModel"></param>
        public XyGraphModelDTO_V4(XyGraphModel graphModel)
        {
            //ベース項目
            ItemType = graphModel.ItemType;
            // ObjectType has only a getter, so it can be assigned only in a constructor like this
            // one. The parameterless constructor leaves it at the enum's default value.
            ObjectType = graphModel.ObjectType;
            // The position and size values below are pixels and are copied as they are, with no
            // scaling or range check.
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            //グラフ設定
            AxisX = graphModel.AxisX.ToDTO();
            // Each nested setting is converted by its own ToDTO. If any of these members on
            // graphModel is null, a NullReferenceException is thrown partway through, leaving a
            // half-filled object that the caller never receives.
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            // The center point goes through the helper because its element type, GraphCenterData,
            // must itself be converted to a DTO. A HtAutoOrManual wrapper around a double, as in
            // MaxWidthData, does not need that step.
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            // MaxWidthData holds a double, so the wrapper's own ToDTO can carry the value without
            // converting any element.
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();
            LegendLabel = graphModel.LegendLabel.ToDTO();
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();
            AllSampleVisible = graphModel.AllSampleVisible;
            ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;
            SampleDataNoVisible = graphModel.SampleDataNoVisible;
            // GroupSetting is stored as two lists paired by index, and a reader must zip them back
            // in that order. For example, groups g1 set to true and g2 set to false give a key
            // list of [g1 DTO, g2 DTO] and a value list of [true, false]. This pairing depends on
            // Keys and Values enumerating in matching order.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The values are copied into a new list, so later changes to the model's GroupSetting
            // do not reach this DTO.
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // The observation conditions are copied into new lists of converted items, so the DTO
            // shares no collection with the model. The private setters let only this constructor,
            // or Json.NET through the JsonProperty attribute, assign the lists.
            ObservationConditionList = new List<IMultiObservationConditionItemDTO>(
                graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            // The style information list is built from a separate source collection. Nothing here
            // checks that its length or order matches ObservationConditionList.
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(
                graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            // The Color struct is copied by value, so later changes to the model's grid color do
            // not affect this snapshot.
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            // On read, the JsonConverter on PlotType is given Plot_Y_xy as its default value.
            PlotType = graphModel.PlotType;

        }
        #endregion

        /// <summary>
        /// Wraps the model's auto-or-manual center setting in a version 1 DTO. Both center values
        /// are converted, not only the one currently in use.
        /// </summary>
        IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // The arguments are, in order, the auto flag, the manual value and the auto value.
            // Both values are saved even when Auto is false, so switching modes after loading
            // keeps the other value. A null ManualValue or AutoValue throws NullReferenceException
            // here.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }
    }
}
