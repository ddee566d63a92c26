/*
 * Converts an XY graph canvas model into a flat object that Json.NET writes under the name
 * XyGraphModel and reads back through the parameterless constructor. The model constructor copies
 * layout and visibility values directly and turns each nested setting into its own DTO through
 * ToDTO. It also flattens every dictionary into a pair of parallel key and value lists, because
 * the keys are group-trait objects rather than strings. The center-point setting goes through a
 * private helper, since its auto/manual wrapper holds a graph-center value that must itself be
 * converted.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
/// <summary>
/// XYグラフ用DTOクラス
/// </summary>
[JsonObject( "XyGraphModel" )]
public class XyGraphModelDTO_V1 : ICanvasItemModelDTO, IXyGraphModelDTO
{
/// <summary>
/// ItemType（アイテムタイプ）
/// </summary>
[JsonProperty("ItemType")]
[JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
public CanvasItemCode ItemType { get; set; }

/// <summary>
/// オブジェクトタイプ
/// </summary>
[JsonProperty( "ObjectType" )]
[JsonConverter( typeof( StringEnumConverterWithDefault ), CanvasObjectType.Graph )]
public CanvasObjectType ObjectType { get; }

/// <summary>
/// ZOrder（重なり 上から）
/// </summary>
[JsonProperty( "ZOrder" )]
public int ZOrder { get; set; }

/// <summary>
/// キャンバス上の表示位置 X座標（単位：px）
/// </summary>
[JsonProperty( "PositionX_Px" )]
public double PositionX_Px { get; set; }

/// <summary>
/// キャンバス上の表示位置 Y座標（単位：px）
/// </summary>
[JsonProperty( "PositionY_Px" )]
public double PositionY_Px { get; set; }

/// <summary>
/// Canvas上のオブジェクトの高さ（単位：px）
/// 「自動」の場合はDouble.NaNが入る
/// </summary>
[JsonProperty( "Height_Px" )]
public double Height_Px { get; set; }

/// <summary>
/// Canvas上のオブジェクトの幅（単位：px）
/// 「自動」の場合はDouble.NaNが入る
/// </summary>
[JsonProperty( "Width_Px" )]
public double Width_Px { get; set; }

/// <summary>
/// X軸の設定
/// </summary>
[JsonProperty( "AxisX" )]
public IHtAxisDTO AxisX { get; set; }

/// <summary>
/// X軸タイトルの設定
/// </summary>
[JsonProperty( "AxisTitleX" )]
public IHtAxisTitleDTO AxisTitleX { get; set; }

/// <summary>
/// X軸スケールの設定
/// </summary>
[JsonProperty( "ScaleX" )]
public IHtScaleDTO ScaleX { get; set; }

/// <summary>
/// Y軸の設定
/// </summary>
[JsonProperty( "AxisY" )]
public IHtAxisDTO AxisY { get; set; }

/// <summary>
/// Y軸タイトルの設定
/// </summary>
[JsonProperty( "AxisTitleY" )]
public IHtAxisTitleDTO AxisTitleY { get; set; }

/// <summary>
/// Y軸スケールの設定
/// </summary>
[JsonProperty( "ScaleY" )]
public IHtScaleDTO ScaleY { get; set; }

/// <summary>
/// 原点の設定
/// </summary>
[JsonProperty( "CenterPointData" )]
public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

/// <summary>
/// グラフの横幅の設定
/// </summary>
[JsonProperty( "MaxWidthData" )]
public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

/// <summary>
/// グラフタイトルの設定
/// </summary>
[JsonProperty( "Title" )]
public IHtGraphTitleDTO Title { get; set; }

/// <summary>
/// 背景の設定
/// </summary>
[JsonProperty( "BackGround" )]
public IHtBackGroundDTO BackGround { get; set; }

/// <summary>
/// 枠線の設定
/// </summary>
[JsonProperty( "Pane" )]
public IHtPaneDTO Pane { get; set; }

/// <summary>
/// 凡例の設定
/// </summary>
[JsonProperty( "LegendLabel" )]
public IHtLegendLabelDTO LegendLabel { get; set; }

/// <summary>
/// L*C*グラフのX軸の設定
/// </summary>
[JsonProperty( "LAxisX" )]
public IHtAxisDTO LAxisX { get; set; }

/// <summary>
/// L*C*グラフのY軸の設定
/// </summary>
[JsonProperty( "LAxisY" )]
public IHtAxisDTO LAxisY { get; set; }

/// <summary>
/// L*C*グラフのY軸タイトルの設定
/// </summary>
[JsonProperty( "LAxisTitleY" )]
public IHtAxisTitleDTO LAxisTitleY { get; set; }

/// <summary>
/// L*C*グラフのY軸スケールの設定
/// </summary>
[JsonProperty( "LScaleY" )]
public IHtScaleDTO LScaleY { get; set; }

/// <summary>
/// すべてのサンプルを表示するか
/// </summary>
[JsonProperty( "AllSampleVisible" )]
public bool AllSampleVisible { get; set; }

/// <summary>
/// 色空間カーブを描画するか
/// </summary>
[JsonProperty( "ColorSpaceTemplateVisible" )]
public bool ColorSpaceTemplateVisible { get; set; }

/// <summary>
/// グループ表示設定のキー
/// </summary>
[JsonProperty( "GroupSettingItemsKey" )]
public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

/// <summary>
/// グループ表示設定の値
/// </summary>
[JsonProperty( "GroupSettingItemsValue" )]
public IList<bool> GroupSettingItemsValue { get; set; }

/// <summary>
/// 観測条件項目
/// </summary>
[JsonProperty( "ObservationConditionItem" )]
public IList<IObservationConditionItemDTO> ObservationConditionList { get; private set; }

/// <summary>
/// 見本値のマーカのスタイルのキー
/// </summary>
[JsonProperty( "SampleMarkerStyleInfoKey" )]
public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

/// <summary>
/// 見本値のマーカのスタイルの値
/// </summary>
[JsonProperty( "SampleMarkerStyleInfoValue" )]
public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

/// <summary>
/// 目標値のマーカのスタイルのキー
/// </summary>
[JsonProperty( "TargetMarkerStyleInfoKey" )]
public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

/// <summary>
/// 目標値のマーカのスタイルの値
/// </summary>
[JsonProperty( "TargetMarkerStyleInfoValue" )]
public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

/// <summary>
/// 未選択サンプルのマーカのスタイルのキー
/// </summary>
[JsonProperty( "UnselectedSampleMarkerStyleInfoKey" )]
public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }

/// <summary>
/// 未選択サンプルのマーカのスタイルの値
/// </summary>
[JsonProperty( "UnselectedSampleMarkerStyleInfoValue" )]
public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

/// <summary>
/// グリッドの表示状態
/// </summary>
[JsonProperty( "GridVisible" )]
public bool GridVisible { get; set; }

/// <summary>
/// グリッドの色
/// </summary>
[JsonProperty( "GridColor" )]
public Color GridColor { get; set; }

/// <summary>
/// 補助軸(a,b)表示状態
/// </summary>
[JsonProperty( "SubScaleABVisible" )]
public bool SubScaleABVisible { get; set; }

/// <summary>
/// 補助軸(L)表示状態
/// </summary>
[JsonProperty( "SubScaleLVisible" )]
public bool SubScaleLVisible { get; set; }

/// <summary>
/// 表示状態
/// </summary>
[JsonProperty( "PlotType" )]
[JsonConverter( typeof( StringEnumConverterWithDefault ), XyGraphModel.PlotTypeEnum.Plot_Y_xy )]
public XyGraphModel.PlotTypeEnum PlotType { get; set; }

/// <summary>
/// バージョン
/// </summary>
[JsonIgnore]
public int Version
{
    get
    {
        return this._Version;
    }
}

/// <summary>
/// Readonly and fixed at 1, so every instance reports 1; Version carries JsonIgnore, so this number
/// is not written to JSON and follows only from which class is instantiated.
/// </summary>
private readonly int _Version = 1;

/* データモデル→データモデルDTOのコンストラクタ */
/// <summary>
/// Json.NET uses this constructor on read and then fills the properties.
/// </summary>
public XyGraphModelDTO_V1() { }

/// <summary>
/// DTOクラス コンストラクタ
/// </summary>
/// <param name="graphModel">グラフモデル情報</param>
public XyGraphModelDTO_V1( XyGraphModel graphModel )
{
    // graphModel is dereferenced from the first assignment on, so passing null throws
    // NullReferenceException before any property is set.
    ItemType = graphModel.ItemType;
    // ObjectType has only a getter, so this constructor is the one place in this class that
    // assigns it.
    ObjectType = graphModel.ObjectType;
    ZOrder = graphModel.ZOrder;
    PositionX_Px = graphModel.PositionX_Px;
    PositionY_Px = graphModel.PositionY_Px;
    Height_Px = graphModel.Height_Px;
    Width_Px = graphModel.Width_Px;

    // Each nested setting is stored as the object its ToDTO returns, which must fit the interface
    // type of the matching property.
    AxisX = graphModel.AxisX.ToDTO();
    AxisTitleX = graphModel.AxisTitleX.ToDTO();
    ScaleX = graphModel.ScaleX.ToDTO();
    AxisY = graphModel.AxisY.ToDTO();
    AxisTitleY = graphModel.AxisTitleY.ToDTO();
    ScaleY = graphModel.ScaleY.ToDTO();
    CenterPointData = CenterPointDataToDTO( graphModel.CenterPointData );//Auto or Manualの中にGraphCenterDataがあるのでDTO変換出来ない　また戻ってくるのでHtAutoOrManualのコンストラクタで行う
    MaxWidthData = graphModel.MaxWidthData.ToDTO();
    Title = graphModel.Title.ToDTO();
    BackGround = graphModel.BackGround.ToDTO();
    Pane = graphModel.Pane.ToDTO();
    LegendLabel = graphModel.LegendLabel.ToDTO();

    // The L*C* graph keeps its own axis settings: axis X, plus axis, title and scale for Y, with
    // no separate X title or X scale.
    LAxisX = graphModel.LAxisX.ToDTO();
    LAxisY = graphModel.LAxisY.ToDTO();
    LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
    LScaleY = graphModel.LScaleY.ToDTO();

    AllSampleVisible = graphModel.AllSampleVisible;
    ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;

    // GroupSetting is split into two lists: keys converted one by one through ToDTO, values copied
    // as bools. Entry i of one list belongs with entry i of the other as long as Keys and Values
    // enumerate in the same order, as they do for a Dictionary; three groups, for example, give
    // two lists of length three.
    GroupSettingItemsKey = new List<IGroupTraitDTO>( graphModel.GroupSetting.Keys.Select( item => item.ToDTO() ) );
    GroupSettingItemsValue = new List<bool>( graphModel.GroupSetting.Values );
    // Only the ObservationConditionItem of each entry is kept, converted to its DTO, and Select
    // preserves the entries' order.
    ObservationConditionList = new List<IObservationConditionItemDTO>( graphModel.ObservationConditionList.Select( item => item.ObservationConditionItem.ToDTO() ) );//観測条件項目情報

    //マーカの形のディクショナリのKeyがGroupTraitの為、DTO変換を行う
    Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> sampleMk = graphModel.ObservationConditionStyleInfoList[0].SampleMarkerStyleInfo.ToDTO();
    // sampleMk is a Dictionary built from the first entry of ObservationConditionStyleInfoList, so
    // its Keys and Values enumerate in matching order and SampleMarkerStyleInfoKey[i] pairs with
    // SampleMarkerStyleInfoValue[i].
    SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>( sampleMk.Keys );
    SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>( sampleMk.Values );
    // Target and unselected-sample styles are likewise read only from element zero of
    // ObservationConditionStyleInfoList, which must therefore hold at least one entry or the
    // indexer throws; styles held by later elements are not carried into the DTO.
    Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> targetMk = graphModel.ObservationConditionStyleInfoList[0].TargetMarkerStyleInfo.ToDTO();
    TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>( targetMk.Keys );
    TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>( targetMk.Values );
    Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> unselectedSampleMk = graphModel.ObservationConditionStyleInfoList[0].UnselectedSampleMarkerStyleInfo.ToDTO();
    UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>( unselectedSampleMk.Keys );
    UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>( unselectedSampleMk.Values );

    // Grid and sub-scale flags and the grid color are plain values, copied without conversion.
    GridVisible = graphModel.GridVisible;
    GridColor = graphModel.GridColor;
    SubScaleABVisible = graphModel.SubScaleABVisible;
    SubScaleLVisible = graphModel.SubScaleLVisible;

    PlotType = graphModel.PlotType;
}

/// <summary>
/// Builds the auto/manual DTO by hand. The Auto flag is copied, and both ManualValue and AutoValue
/// are converted whatever the flag says, so the DTO keeps the manual center even while auto is
/// active, and the reverse.
/// </summary>
private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO( HtAutoOrManual<GraphCenterData> centerPointData )
{
    // Arguments go in the order Auto, manual value, auto value. Each ToDTO result is cast to
    // IGraphCenterDataDTO, and the cast throws InvalidCastException if that object does not
    // implement the interface.
    return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>( centerPointData.Auto,
        (( IGraphCenterDataDTO )centerPointData.ManualValue.ToDTO()),
        (( IGraphCenterDataDTO )centerPointData.AutoValue.ToDTO()) );
}

}
}
