/*
 * Keeps the state of a histogram graph canvas item: its axes, scales, titles, style collections,
 * and the bar, curve and constant-line series a renderer reads. It also rebuilds those series from
 * a data tree. The constructor fills every part with defaults, and FromDTO restores a saved model
 * by copying stored values over those defaults. Each UpdateData overload sets the list item or
 * group setting and then calls UpdateData(dataTree, sessionInfo), which extracts node data, builds
 * bars and target or tolerance lines, auto-scales the axes, regenerates the normal-distribution
 * curves over the final X range, builds legend entries and raises CallUpdateGraph. The grid and
 * sub-scale setters write straight into the X and Y1 scale objects, so those objects must exist
 * before any of these setters runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// CanvasItemハンドラから参照される、実データ情報を保持するクラス
    /// </summary>
    public class HistogramModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware,ICanvasItemListItemSettings,ICanvasItemGroupSettings, IListItemUserCanvasItem
    {
        /// <summary>
        /// Backing fields for properties whose setters also push the value into the scale objects,
        /// so writing the field directly would leave the scales out of step.
        /// </summary>
        private bool _gridVisible;
        private bool _subScaleXVisible;
        private bool _subScaleYVisible;
        private Color _gridColor;
        /// <summary>
        /// Source of GroupList: the setter of GroupSetting derives the enabled-group list from this
        /// dictionary whenever it is assigned.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        /// <summary>
        /// Overwritten for each group that gets bars, so after CreateGraphData it holds the largest
        /// bin count of the last group processed.
        /// </summary>
        private int _freqMax = 0;

        // キャンバス拡大倍率でスケール応じた最低限必要なサイズ
        private static readonly int MinHeight = 250;
        private static readonly int MinWidth = 320;

        // 収差表示の線太さ
        // 個別設定も出来るが、測定データや他のキャンバスアイテムと合わせるため定数で十分と判断
        private static readonly int LineSize = 2;

        // 凡例として表示する文字列
        // 文言的表記は評価項目の名称固有なので、多言語対応の必要なし
        private static readonly string SampleLegendString = "Normal";
        /// <summary>
        /// These suffixes go to GraphDataUtil.GetGroupLegendText together with a group trait to
        /// form each legend text. Bars use "Normal", or "Target" when every list item is fixed;
        /// constant lines use "Target", "Tolerance" or "Warning".
        /// </summary>
        private static readonly string TargetLegendString = "Target";
        private static readonly string TolerancLegendString = "Tolerance";
        private static readonly string WarningLegendString = "Warning";
        
        /// <summary>
        /// Fixed identity of the item; neither value has a setter, so every histogram reports the
        /// same code and object type.
        /// </summary>
        private readonly CanvasItemCode _itemType = CanvasItemCode.Histogram;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

        /// <summary>
        /// new int() and new double() are zero, so a new model sits at the origin with zero size
        /// until SetCanvasItemInfoProperties or a setter changes it.
        /// </summary>
        private int _zorder = new int();

        private double _positionX_Px = new double();
        private double _positionY_Px = new double();
        /// <summary>
        /// Copied from the static limits, so MinHeight_Px and MinWidth_Px read 250 and 320 on every
        /// instance and cannot be changed.
        /// </summary>
        private readonly double _minHeight_Px = MinHeight;
        private readonly double _minWidth_Px = MinWidth;
        private double _height_Px = new double();
        private double _width_Px = new double();

        /// <summary>
        /// グラフを更新するとき
        /// </summary>
        public event EventHandler CallUpdateGraph = (sender, e) => { };

        /// <summary>
        /// The series lists are created before InitializePropertyData, so every later Clear or Add
        /// finds a list and never a null.
        /// </summary>
        public HistogramModel()
        {
            LineSeries = new List<HtLineSeries>();
            BarSeries = new List<HtBarSeries>();
            ConstantLineSeries = new List<HtConstantLineSeries>();
            LegendDataList = new List<HtLegendData>();

            // Builds all default axes, titles, styles and display flags; FromDTO relies on these
            // objects existing because it copies stored values into them with CopyFrom.
            InitializePropertyData();
        }
        /// <summary>
        /// Canvasアイテム種類
        /// </summary>
        public CanvasItemCode ItemType
        {
            get { return _itemType; }
        }

        /// <summary>
        /// Canvasオブジェクト種類
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        // 描画順
        public int ZOrder
        {
            get { return _zorder; }
            set { _zorder = value; }
        }

        // 座標情報
        /// <summary>
        /// 最左にあるグラフオブジェクトのX座標と最右にあるグラフオブジェクトのX座標の差分を保持したプロパティ
        /// </summary>
        public double PositionX_Px
        {
            // A plain stored value: the model never computes it from its series, it only stores
            // what SetCanvasItemInfoProperties or a caller writes.
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }
        /// <summary>
        /// 最上部にあるグラフオブジェクトのY座標と最下部にあるグラフオブジェクトのY座標の差分を保持したプロパティ
        /// </summary>
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }
        /// <summary>
        /// グラフオブジェクトの最小高さを保持したプロパティ
        /// </summary>
        public double MinHeight_Px
        {
            // Read-only, fixed at 250 through _minHeight_Px.
            get { return _minHeight_Px; }
        }
        /// <summary>
        /// グラフオブジェクトの最小幅を保持したプロパティ
        /// </summary>
        public double MinWidth_Px
        {
            get { return _minWidth_Px; }
        }
        /// <summary>
        /// グラフオブジェクトの高さを保持したプロパティ
        /// </summary>
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }
        /// <summary>
        /// グラフオブジェクトの幅を保持したプロパティ
        /// </summary>
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }
        // グラフ構成情報
        /// <summary>
        /// 折れ線グラフ情報を保持したプロパティ
        /// </summary>
        public List<HtLineSeries> LineSeries { get; private set; }

        /// <summary>
        /// 棒グラフ情報を保持したプロパティ
        /// </summary>
        public List<HtBarSeries> BarSeries { get; private set; }
        /// <summary>
        /// 特殊な線グラフ情報を保持したプロパティ
        /// </summary>
        public List<HtConstantLineSeries> ConstantLineSeries { get; private set; }
        /// <summary>
        /// グループリスト情報を保持したプロパティ
        /// </summary>
        public IList<GroupTrait> GroupList { get; private set; }
        /// <summary>
        /// X軸・X軸目盛データ情報を保持したプロパティ
        /// </summary>
        public HtAxis AxisX { get; private set; }
        /// <summary>
        /// X軸タイトル情報を保持したプロパティ
        /// </summary>
        public HtAxisTitle AxisTitleX { get; private set; }
        /// <summary>
        /// X軸目盛（大・小）に関するデータ情報を保持したプロパティ
        /// </summary>
        public HtScale ScaleX { get; private set; }
        /// <summary>
        /// Y軸（左）情報を保持したプロパティ
        /// </summary>
        public HtAxis AxisY1 { get; private set; }
        /// <summary>
        /// Y軸（左）タイトル情報を保持したプロパティ
        /// </summary>
        public HtAxisTitle AxisTitleY1 { get; private set; }
        /// <summary>
        /// Y軸（左）目盛（大・小）に関するデータ情報を保持したプロパティ
        /// </summary>
        public HtScale ScaleY1 { get; private set; }
        /// <summary>
        /// Y座標（右）情報を保持したプロパティ
        /// </summary>
        public HtAxis AxisY2 { get; set; }
        /// <summary>
        /// Y軸（右）タイトル情報を保持したプロパティ
        /// </summary>
        public HtAxisTitle AxisTitleY2 { get; set; }
        /// <summary>
        /// Y軸（右）目盛（大・小）に関するデータ情報を保持したプロパティ
        /// </summary>
        public HtScale ScaleY2 { get; set; }
        /// <summary>
        /// グラフオブジェクトの表題情報を保持したプロパティ
        /// </summary>
        public HtGraphTitle Title { get; private set; }
        /// <summary>
        /// グラフオブジェクトの背景情報を保持したプロパティ
        /// </summary>
        public HtBackGround BackGround { get; private set; }
        /// <summary>
        /// グラフオブジェクトの枠組み情報を保持したプロパティ
        /// </summary>
        public HtPane Pane { get; private set; }
        /// <summary>
        /// 凡例の表示情報を保持したプロパティ
        /// </summary>
        public HtLegendLabel LegendLabel { get; private set; }
        /// <summary>
        /// データラベルの表示情報を保持したプロパティ
        /// </summary>
        public HtDataLabel DataLabel { get; private set; }
        /// <summary>
        /// サンプル数の表示状態を保持したプロパティ
        /// </summary>
        public bool DataNoVisible { get; set; }
        /// <summary>
        /// 目盛分割数を保持したプロパティ
        /// </summary>
        public int AxisXNumberOfDivisions { get; set; }
        /// <summary>
        /// ターゲットの表示状態を保持したプロパティ
        /// </summary>
        public bool TargetVisible { get; set; }
        /// <summary>
        /// 検査指数の上限公差の表示状態を保持したプロパティ
        /// </summary>
        public bool ToleranceUpperVisible { get; set; }
        /// <summary>
        /// 検査指数の下限公差の表示状態を保持したプロパティ
        /// </summary>
        public bool ToleranceLowerVisible { get; set; }
        /// <summary>
        /// 項目名を保持したプロパティ
        /// </summary>
        public IListItem ListItem { get; private set; }
        /// <summary>
        /// 折れ線グラフの線種データ情報を保持したプロパティ
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }
        /// <summary>
        /// Per-group styles for the normal-distribution curve: SetNormalDistributionData reads its
        /// marker style, size, colour, width and legend string from here.
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection HistogramMarkerStyleInfo { get; private set; }
        /// <summary>
        /// ターゲットの線種データ情報を保持したプロパティ
        /// </summary>
        public LineSeriesStyleInfoCollection TargetMarkerStyleInfo { get; private set; }
        /// <summary>
        /// 公差の線種データ情報を保持したプロパティ
        /// </summary>
        public LineSeriesStyleInfoCollection ToleranceMarkerStyleInfo { get; private set; }
        /// <summary>
        /// 警告域のライン表示データ情報を保持したプロパティ
        /// </summary>
        public LineSeriesStyleInfoCollection WarningMarkerStyleInfo { get; private set; }
        /// <summary>
        /// 特殊な線に対する凡例データ情報を保持したプロパティ
        /// </summary>
        public List<HtLegendData> LegendDataList { get; }
        /// <summary>
        /// グリッドの表示状態を保持したプロパティ
        /// </summary>
        public bool GridVisible
        {
            get {
            return _gridVisible;
            }
            // Stores the flag, then turns the main grids of X and Y1 on or off and recomputes
            // their sub grids together with the sub-scale flags; the Y2 scale is left untouched.
            set {
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        /// <summary>
        /// グリッドの色情報を保持したプロパティ
        /// </summary>
        public Color GridColor
        {
            get { 
                return _gridColor; 
            }
            // Stores the colour and copies it to the main and sub grids of the X and Y1 scales
            // only.
            set { 
                _gridColor = value;
                SetGridColor(value);
            }
        }
        /// <summary>
        /// X軸目盛（小）の表示状態を保持したプロパティ
        /// </summary>
        public bool SubScaleXVisible
        {
            get { return _subScaleXVisible; }
            // Sets the X sub tick marks directly, but shows the X sub grid only when GridVisible
            // is also true.
            set { 
                _subScaleXVisible = value;
                SetSubScaleX(value);
            }
        }
        /// <summary>
        /// Y軸目盛（小）の表示状態を保持したプロパティ
        /// </summary>
        public bool SubScaleYVisible
        {
            get { return _subScaleYVisible; }
            // Same rule as the X setter, applied to ScaleY1.
            set { 
                _subScaleYVisible = value;
                SetSubScaleY(value);
            }
        }
        /// <summary>
        /// グループの有効状態を保持したプロパティ
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            // Each assignment rebuilds GroupList from the keys whose value is true. A null
            // dictionary is rejected, because LINQ Where throws ArgumentNullException on a null
            // source.
            set {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
            // Returns the stored instance, which may be a ReadOnlyDictionary wrapper around the
            // caller's dictionary, so later edits to that source show through here. GroupList does
            // not follow them until the next assignment.
            get { return _groupSetting; }
        }

        /// <summary>
        /// グラフが指定したItemList-ListItemのすべてで固定かどうか
        /// </summary>
        public bool IsAllTargetFolder { get; private set; }

        /// <summary>
        /// DTOから変換する
        /// </summary>
        public static HistogramModel FromDTO(IHistogramModelDTO dto,UserDefinedInformationList userDef)
        {
            // A null DTO is rejected before the version switch, so the per-version readers only
            // deal with a DTO of the wrong type.
            if (dto == null) throw new InvalidReadDataApplicationException(nameof(dto) + Properties.Resources.Nx_IsNull, "");

            // Only versions 1 and 2 can be read; any other version number throws
            // NotImplementedException rather than returning a partly filled model.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, userDef);
                case 2:
                    return FromDTO_V2(dto, userDef);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 親が参照している複数の測定項目を返す
        /// </summary>
        /// <returns></returns>
        public ListItemCollection GetListItem()
        {
            // Wraps the single current ListItem in a one-element array, so callers always get
            // exactly one entry, which is null if ListItem is null.
            return new ListItemCollection(new IListItem[] { ListItem });
        }

        /// <summary>
        /// 表示に参照している測定項目。
        /// </summary>
        public IEnumerable<IListItem> ListItems => GetListItem().Items;


        /// <summary>
        /// 親が参照しているグループの全ての有効状態を返す
        /// </summary>
        /// <returns></returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Hands back the same dictionary object that GroupSetting holds, with no copy.
            return GroupSetting;
        }

        /// <summary>
        /// グラフキャンバスアイテムの親が参照している測定項目を更新する
        /// </summary>
        public void UpdateData(DataTree dataTree,ListItemCollection listItemCollection,SessionInfo sessionInfo)
        {
            // An empty collection or a null first entry returns at once, leaving ListItem, the
            // X-axis title and all series exactly as they were.
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null) return;
            // 先頭のアイテムを使用する。
            IListItem si = null;
            string sn = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                // Only the first entry is used; any further list items in the collection are
                // ignored by the histogram.
                si = listItemCollection.Items[0];
                sn = si.DispString_Selected();
            }
            ListItem = si;
            AxisTitleX.Label.Text = sn;
            // Continues into the common rebuild, which sets the X-axis title again from ListItem
            // and redraws.
            UpdateData(dataTree,sessionInfo);
        }

        /// <summary>
        ///  グループリストを更新する
        /// </summary>
        /// <param name="newGroupSetting"></param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {

            // When no group setting exists yet, the new one is adopted whole. The cast requires
            // the argument to also be an IDictionary, otherwise it throws InvalidCastException.
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
            }
            else
            {
                // Otherwise GroupTraitSettingModel.UpdateGroupList combines the current and new
                // settings, and assigning the result rebuilds GroupList.
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
            }
        }
        /// <summary>
        /// グラフキャンバスアイテムの親が参照しているグループを更新する
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // ReadOnlyDictionary wraps the passed dictionary rather than copying it. GroupList is
            // computed once here from its true entries, and the full rebuild then runs with that
            // list.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree,sessionInfo);
        }

        /// <summary>
        /// グラフキャンバスアイテムの親が参照しているグループ、測定項目を更新する
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            // ヒストグラムでは判定基準、JudgementSettingsを使用しない
        }

        /// <summary>
        /// DTOへ変換する
        /// </summary>
        /// <returns></returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both conversions write the current model as a version-2 DTO, so a model read from
            // version 1 is saved back as version 2.
            return new HistogramModelDTO_V2(this);
        }

        public IHistogramModelDTO ToDTO()
        {
            return new HistogramModelDTO_V2(this);
        }

        /// <summary>
        /// グラフキャンバスアイテムを注釈者が参照している測定項目を更新する
        /// </summary>
        public void UpdateData(DataTree dataTree,SessionInfo sessionInfo)
        {
            // ci is null when ListItem is not a ColorListItem, and null compared with NONE is
            // false, so useDiffColor is then false and the normal rebuild runs.
            var ci = ListItem as ColorListItem;
            bool useDiffColor = ci?.ObservationConditionItem?.Illuminant == Core.IlluminantEnum.NONE;
            // For a Diff illuminant item, when session feature 10322 is not available, the bars,
            // curves, tolerance and target lines and the legend are cleared and the graph is
            // redrawn.
            if (useDiffColor && !sessionInfo.IsFeatureAvailable(10322))
            {
                LineSeries.Clear();
                BarSeries.Clear();
                ConstantLineSeries.Clear();
                LegendDataList.Clear();
                CallUpdateGraph(this, new EventArgs());
                return;
            }
            // Gets, for the enabled groups and the current item, whether all list items are fixed,
            // the target values, the per-group sample values and the tolerance data. An empty
            // GroupList gives the later steps nothing to draw.
            HistogramData.ExtractNodeData(
                dataTree,
                GroupList,
                ListItem,
                out var targetFolder,
                out var targetDataList,
                out var nodeDataList,
                out var toleranceDataList);

            IsAllTargetFolder = targetFolder;

            // The remaining steps run in a fixed order: bars and constant lines first, then
            // auto-scaling over their extents, then curves rebuilt over the scaled X range, then
            // legends from the finished series.
            AxisTitleX.Label.Text = ListItem.DispString_Selected();

            // グラフの作成
            CreateGraphData(targetDataList, nodeDataList, toleranceDataList, targetFolder);

            // グラフのスケールを決定する
            AutoScaling();

            // 自動スケーリング後のNDを実値とする
            NormalDistributionDataReCreate(nodeDataList);

            // 凡例の作成
            CreateLegendData();

            // The event is raised only after every series and legend entry exists, so a handler
            // always redraws a complete graph.
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// グラフキャンバスアイテムの親が参照している測定更新時の処理
        /// </summary>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData,
            List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            //ヒストグラムでは使用しない。
        }

        /// <summary>
        /// グラフキャンバスアイテム（必要に応じて）と、Annotatorの親が参照している測定を更新する。
        /// </summary>
        /// <param name="selectedMeasData"></param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            //ヒストグラムでは使用しない。
        }

        /// <summary>
        /// ターゲットライン、公差ラインの作成
        /// </summary>
        private void CreateToleranceTargetLine(IList<GraphDataUtil.GroupedItemValue> targetDataList, IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // Old constant lines are removed first. With no ListItem the graph ends up with
            // neither target nor tolerance lines.
            ConstantLineSeries.Clear();
            if (ListItem == null) return;

            // For a difference item only tolerance and warning lines are drawn; for any other item
            // only target lines are drawn, so the two kinds never appear together.
            if (GraphDataUtil.IsDiffEvaluation(ListItem))
            {
                // 差分の公差はターゲットラインと共通
                CreateToleranceLineData(toleranceDataList);
            }
            else
            {
                // 色差・濃度
                CreateTargetLineData(targetDataList);
            }
        }

        /// <summary>
        /// DPI変更で内部値が変化した際の再更新
        /// 変化しているのは、ピクセル値
        /// </summary>
        public void DpiChangedUpdate()
        {
            // Nothing is recomputed here; the event only asks the view to redraw with the pixel
            // values it already holds.
            CallUpdateGraph(this, new EventArgs());
        }

        #region 各バージョン別コンストラクタ

        /// <summary>
        /// バージョン1のDTOから変換する。
        /// </summary>
        private static HistogramModel FromDTO_V1(IHistogramModelDTO dto,UserDefinedInformationList userDef)
        {
            // A version-1 number carried by a DTO of another type fails here with a conversion
            // error instead of a cast exception.
            if (!(dto is HistogramModelDTO_V1 hmDto)) throw new InvalidReadDataApplicationException(nameof(dto) + Properties.Resources.Nx_CouldNotConvert, "");

            // Starts from a fully defaulted model, so any part the DTO does not overwrite keeps
            // its default, for example AxisXNumberOfDivisions stays 10 in version 1.
            var hm = new HistogramModel();


            // キャンバスアイテムの情報
            hm.SetCanvasItemInfoProperties(
                hmDto.ZOrder,
                hmDto.PositionX_Px,
                hmDto.PositionY_Px,
                hmDto.Height_Px,
                hmDto.Width_Px);

            //タイトル軸
            hm.Title.CopyFrom(HtGraphTitle.FromDTO(hmDto.Title));
            // CopyFrom fills the existing objects created by the defaults, so these properties
            // keep their instances and never become null here.
            hm.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleX));
            hm.AxisTitleY1.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleY1));
            hm.AxisTitleY2.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleY2));

            // 軸、及び軸メモリ
            hm.AxisX.CopyFrom(HtAxis.FromDTO(hmDto.AxisX));
            hm.AxisY1.CopyFrom(HtAxis.FromDTO(hmDto.AxisY1));
            hm.AxisY2.CopyFrom(HtAxis.FromDTO(hmDto.AxisY2));
            hm.ScaleX.CopyFrom(HtScale.FromDTO(hmDto.ScaleX));
            hm.ScaleY1.CopyFrom(HtScale.FromDTO(hmDto.ScaleY1));
            hm.ScaleY2.CopyFrom(HtScale.FromDTO(hmDto.ScaleY2));

            //背景、外郭枠
            hm.BackGround.CopyFrom(HtBackGround.FromDTO(hmDto.BackGround));
            hm.Pane.CopyFrom(HtPane.FromDTO(hmDto.Pane));

            //凡例
            hm.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(hmDto.LegendLabel));

            //グループ設定
            var newSetting = new Dictionary<GroupTrait, bool>();
            // Keys and values are paired by index. A value list shorter than the key list throws
            // ArgumentOutOfRangeException, and a repeated key throws ArgumentException from
            // Dictionary.Add.
            for (var i = 0; i < hmDto.GroupSettingItemsKey.Count; i++)
            {
                // v3.1.0スキーマのJSONまたは、v3.2.0以降のグループ固定定義JSONファイルから条件を作るときは、ユーザー定義情報を指定しない。
                var gt = GroupTrait.FromDTO(hmDto.GroupSettingItemsKey[i]);
                newSetting.Add(gt, hmDto.GroupSettingItemsValue[i]);
            }
            // Goes through the setter, so GroupList holds the enabled groups before anything reads
            // it.
            hm.GroupSetting = newSetting;

            //項目
            hm.ListItem = IListItemModelerFromDTO.FromDTO(hmDto.ListItem,userDef);

            //表示状態
            hm.TargetVisible = hmDto.TargetVisible;
            hm.ToleranceUpperVisible = hmDto.ToleranceUpperVisible;
            hm.ToleranceLowerVisible = hmDto.ToleranceLowerVisible;
            // GridVisible is restored before the sub-scale flags, but the result is the same in
            // either order, because both setters recompute the sub grid from both flags.
            hm.GridVisible = hmDto.GridVisible;
            hm.GridColor = hmDto.GridColor;
            hm.SubScaleXVisible = hmDto.SubScaleXVisible;
            hm.SubScaleYVisible = hmDto.SubScaleYVisible;

            //線種設定データ
            hm.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    hmDto.SampleMarkerStyleInfoKey,
                    hmDto.SampleMarkerStyleInfoValue)));

            //線種設定データ
            hm.HistogramMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    hmDto.HistogramMarkerStyleInfoKey,
                    hmDto.HistogramMarkerStyleInfoValue)));

            // ターゲット線色
            hm.TargetMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.TargetMarkerStyleInfoKey,
                    hmDto.TargetMarkerStyleInfoValue)));

            // 公差線色
            hm.ToleranceMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.ToleranceMarkerStyleInfoKey,
                    hmDto.ToleranceMarkerStyleInfoValue)));

            // 警告域線色
            hm.WarningMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.WarningMarkerStyleInfoKey,
                    hmDto.WarningMarkerStyleInfoValue)));

            // Adds default styles only for groups that have a trait and are 6-angle groups. A
            // group gets defaults only when TargetMarkerStyleInfo has no entry with its property;
            // otherwise none of the five collections is touched for it. groupIndex restarts at 0,
            // so these groups take colours from the start of the default tables.
            var groupIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (!(!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property)))
                    continue;
                if (!group.IsNoTrait && !hm.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                {
                    SetDefaultSeriesStyleInfo(hm.TargetMarkerStyleInfo, hm.SampleMarkerStyleInfo, hm.HistogramMarkerStyleInfo, hm.ToleranceMarkerStyleInfo, hm.WarningMarkerStyleInfo, groupIndex, group);
                    groupIndex++;
                }
            }
            //　表題は多言語化の為、対象を変更可能にする。
            hm.Title.Label.Text = TheGlobalization.Default.T((IDString)hm.Title.Label.Text);
            //　Normal ⇒ NormalDistributionCurveにする
            hm.AxisTitleY1.Label.Text = TheGlobalization.Default.T((IDString)"NormalDistributionCurve");  //多言語化対象
            // By this point the stored title text has been treated as a translation key, and the
            // Y1 title has been replaced by the translated curve caption whatever the DTO held.
            return hm;
        }

        /// <summary>
        /// バージョン2のDTOから変換する。
        /// </summary>
        private static HistogramModel FromDTO_V2(IHistogramModelDTO dto, UserDefinedInformationList userDef)
        {
            // Same check as version 1, against the version-2 DTO type.
            if (!(dto is HistogramModelDTO_V2 hmDto)) throw new InvalidReadDataApplicationException(nameof(dto) + Properties.Resources.Nx_CouldNotConvert, "");

            // The reading steps match version 1 except for the division count, which version 2
            // stores.
            var hm = new HistogramModel();

            // キャンバスアイテムの情報
            hm.SetCanvasItemInfoProperties(
                hmDto.ZOrder,
                hmDto.PositionX_Px,
                hmDto.PositionY_Px,
                hmDto.Height_Px,
                hmDto.Width_Px);

            //タイトル軸
            hm.Title.CopyFrom(HtGraphTitle.FromDTO(hmDto.Title));
            hm.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleX));
            hm.AxisTitleY1.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleY1));
            hm.AxisTitleY2.CopyFrom(HtAxisTitle.FromDTO(hmDto.AxisTitleY2));

            // 軸、及び軸メモリ
            hm.AxisX.CopyFrom(HtAxis.FromDTO(hmDto.AxisX));
            hm.AxisY1.CopyFrom(HtAxis.FromDTO(hmDto.AxisY1));
            hm.AxisY2.CopyFrom(HtAxis.FromDTO(hmDto.AxisY2));
            hm.ScaleX.CopyFrom(HtScale.FromDTO(hmDto.ScaleX));
            hm.ScaleY1.CopyFrom(HtScale.FromDTO(hmDto.ScaleY1));
            hm.ScaleY2.CopyFrom(HtScale.FromDTO(hmDto.ScaleY2));
            // Unlike version 1, the bin count is restored; SetStatisticalDataForGraph splits the
            // data range into this many bins.
            hm.AxisXNumberOfDivisions = hmDto.AxisXNumberOfDivisions;

            //背景、外郭枠
            hm.BackGround.CopyFrom(HtBackGround.FromDTO(hmDto.BackGround));
            hm.Pane.CopyFrom(HtPane.FromDTO(hmDto.Pane));

            //凡例
            hm.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(hmDto.LegendLabel));

            //グループ設定
            var newSetting = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < hmDto.GroupSettingItemsKey.Count; i++)
            {
                // v3.1.0スキーマのJSONまたは、v3.2.0以降のグループ固定定義JSONファイルから条件を作るときは、ユーザー定義情報を指定しない。
                var gt = GroupTrait.FromDTO(hmDto.GroupSettingItemsKey[i]);
                newSetting.Add(gt, hmDto.GroupSettingItemsValue[i]);
            }
            // Setting the property rather than the field keeps GroupList in step with the restored
            // dictionary.
            hm.GroupSetting = newSetting;

            //項目
            hm.ListItem = IListItemModelerFromDTO.FromDTO(hmDto.ListItem, userDef);

            //表示状態
            hm.TargetVisible = hmDto.TargetVisible;
            hm.ToleranceUpperVisible = hmDto.ToleranceUpperVisible;
            hm.ToleranceLowerVisible = hmDto.ToleranceLowerVisible;
            hm.GridVisible = hmDto.GridVisible;
            hm.GridColor = hmDto.GridColor;
            hm.SubScaleXVisible = hmDto.SubScaleXVisible;
            hm.SubScaleYVisible = hmDto.SubScaleYVisible;

            //線種設定データ
            hm.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    hmDto.SampleMarkerStyleInfoKey,
                    hmDto.SampleMarkerStyleInfoValue)));

            //線種設定データ
            hm.HistogramMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    hmDto.HistogramMarkerStyleInfoKey,
                    hmDto.HistogramMarkerStyleInfoValue)));

            // ターゲット線色
            hm.TargetMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.TargetMarkerStyleInfoKey,
                    hmDto.TargetMarkerStyleInfoValue)));

            // 公差線色
            hm.ToleranceMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.ToleranceMarkerStyleInfoKey,
                    hmDto.ToleranceMarkerStyleInfoValue)));

            // 警告域線色
            hm.WarningMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                    hmDto.WarningMarkerStyleInfoKey,
                    hmDto.WarningMarkerStyleInfoValue)));

            var groupIndex = 0;
            // Same gap-filling pass as version 1: only 6-angle groups that have a trait and lack a
            // target style get defaults, numbered from index 0.
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (!(!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property)))
                    continue;
                if (!group.IsNoTrait && !hm.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                {
                    SetDefaultSeriesStyleInfo(hm.TargetMarkerStyleInfo, hm.SampleMarkerStyleInfo, hm.HistogramMarkerStyleInfo, hm.ToleranceMarkerStyleInfo, hm.WarningMarkerStyleInfo, groupIndex, group);
                    groupIndex++;
                }
            }
            //　表題は多言語化の為、対象を変更可能にする。
            hm.Title.Label.Text = TheGlobalization.Default.T((IDString)hm.Title.Label.Text);
            //　Normal ⇒ NormalDistributionCurveにする
            hm.AxisTitleY1.Label.Text = TheGlobalization.Default.T((IDString)"NormalDistributionCurve");  //多言語化対象
            // The titles have been translated and the Y1 title reset, as in version 1, before the
            // model is returned.
            return hm;
        }
        /// <summary>
        /// Appends one entry for the group to each of the five style collections. groupIndex
        /// selects colours from the default tables, so an index past the end of a table fails.
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(
            LineSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerLineSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerLineSeriesStyleInfoCollection histogramMarkerStyleInfo,
            LineSeriesStyleInfoCollection toleranceMarkerStyleInfo, 
            LineSeriesStyleInfoCollection warningMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            // Every default entry gets an empty series name, so the legend wording comes from
            // GetGroupLegendText and not from the style.
            var seriesName = string.Empty;

            // DM3.0.0の場合、サンプル数とヒストグラムの線色は一致しているので、ここでは同じ色を設定し値を同期させる。
            var histogramLineColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            // The sample and curve colours come from the same table slot, so a group's bars and
            // its curve start in one colour.
            var sampleLineColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            var targetLineColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];

            // Sample style: circle markers at the size in slot 2 of the size list; its Color later
            // colours the bars.
            sampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(
                group,
                new MarkerLineSeriesStyleInfo(
                    HtLineStyle.Line,
                    HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    LineSize,
                    histogramLineColor,
                    sampleLineColor,
                    true,
                    seriesName)));

            // Curve style: no markers, slot 1 size; SetNormalDistributionData uses its colour for
            // both points and line.
            histogramMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(
                group,
                new MarkerLineSeriesStyleInfo(
                    HtLineStyle.Line,
                    HtMarkerStyle.None,
                    MarkerSize.MarkerSizeConvertList[1].MarkerSize,
                    LineSize,
                    histogramLineColor,
                    histogramLineColor,
                    true,
                    string.Empty)));

            // Target colour comes from a separate per-index table, and bars also use it when all
            // list items are fixed.
            targetMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(
                group,
                new LineSeriesStyleInfo(
                    HtLineStyle.Line,
                    LineSize,
                    targetLineColor,
                    true,
                    seriesName)));


            // Tolerance and warning lines use one shared colour for every group, unlike the
            // per-index target colour.
            toleranceMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(
                group,
                new LineSeriesStyleInfo(
                    HtLineStyle.Line,
                    LineSize,
                    GraphDataUtil.ToleranceColor,
                    true,
                    seriesName)));

            warningMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(
                group,
                new LineSeriesStyleInfo(
                    HtLineStyle.Line,
                    LineSize,
                    GraphDataUtil.WarningColor,
                    true,
                    seriesName)));
        }

        #endregion  各バージョン別コンストラクタ

        /// <summary>
        /// ヒストグラムのグラフ情報を作成する
        /// </summary>
        private void CreateGraphData(IList<GraphDataUtil.GroupedItemValue> targetDataList, IList<HistogramData.SampleValue> nodeDataList, IList<GraphDataUtil.GroupedToleranceData> toleranceDataList, bool isAllTargetFolder)
        {
            // All four lists are cleared, legends included, so series from a previous group
            // setting or item never survive a rebuild.
            LineSeries.Clear();
            BarSeries.Clear();
            ConstantLineSeries.Clear();
            LegendDataList.Clear();

            // X軸はデフォルトスケーリングを考慮したい
            // ターゲット軸線は参照しないため、nodeDataListによりスケーリングのみを取得する。
            var defaultScaling = new HistogramXAxisAutoScaling();

            // One pass per group of sample values; each pass may add a bar series and a curve for
            // that group.
            foreach (var nodeData in nodeDataList)
            {
                var analyzer = new HistogramDataAnalyzer(nodeData.DataList);

                // Without any target data the target value stays 0.
                double targetValue = 0;
                if (targetDataList.Count > 0)
                {
                    // Matches the target to this group by trait; if there are targets but none for
                    // this group, the first target stands in.
                    var target = targetDataList.Where(target => target.GroupTrait == nodeData.GroupTrait).FirstOrDefault();
                    if(target == null)
                    {
                        // 対象リストはあるが、見つからない場合は取り敢えず最初を返す
                        targetValue = targetDataList.First().Value;
                    }
                    else
                    {
                        targetValue = target.Value;
                    }
                }
                // Each group gets its own scaling object built from its values and target. The
                // last argument tells it whether any target data exists, and
                // SetStatisticalDataForGraph uses this object for equal-valued data and for the
                // curve range.
                defaultScaling = new HistogramXAxisAutoScaling(nodeData.DataList, targetValue, AxisX, ScaleX, targetDataList.Count > 0);

                // グラフ作成
                SetStatisticalDataForGraph(analyzer, nodeData.GroupTrait, nodeData.DataList, this, defaultScaling, isAllTargetFolder);
            }

            // Constant lines are built after the bars so that AutoScaling can include them in the
            // X range.
            CreateToleranceTargetLine(targetDataList, toleranceDataList);

        }

        /// <summary>
        /// 正規分布のグラフ情報を作成する
        /// </summary>
        private void NormalDistributionDataReCreate(IList<HistogramData.SampleValue> nodeDataList)
        {
            // Drops the curves built during CreateGraphData. Those curves have already set the Y2
            // range in AutoScaling, but their X range was per group, so they are rebuilt over the
            // final axis.
            LineSeries.Clear();

            foreach (var nodeData in nodeDataList)
            {
                var analyzer = new HistogramDataAnalyzer(nodeData.DataList);
                // Uses the manual bound when auto is off, for example Min.Auto false with
                // ManualValue -2 makes every curve start at -2.
                var minValue = AxisX.Min.Auto ? AxisX.Min.AutoValue : AxisX.Min.ManualValue;
                var maxValue = AxisX.Max.Auto ? AxisX.Max.AutoValue : AxisX.Max.ManualValue;
                // 正規分布の線作成
                SetNormalDistributionData(this, nodeData.GroupTrait, minValue, maxValue, analyzer.GetAverage(), analyzer.GetStandardDeviation());
            }
        }

        /// <summary>
        /// 公差グラフ情報の作成
        /// </summary>
        private void CreateToleranceLineData(IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // No tolerance data means no tolerance or warning lines at all.
            if (!toleranceDataList.Any()) return;

            // Both legend flags reset for each group, so each group shows at most one legend per
            // line kind, taken from the first line of that kind that is drawn.
            foreach (var toleranceData in toleranceDataList)
            {
                //警告域
                var visibility1 = true;
                // 公差
                var visibility2 = true;

                // A NaN lower limit skips the lower warning as well, even when the warning value
                // exists. Example: with both limits and both warnings set, the lower warning and
                // lower tolerance carry the legends, and the upper pair is drawn without legends.
                if (ToleranceLowerVisible && !double.IsNaN(toleranceData.ToleranceData.LowerLimit))
                {
                    if (!double.IsNaN(toleranceData.ToleranceData.LowerWarning))
                    {
                        CreateLineData(
                            WarningMarkerStyleInfo,
                            visibility1,
                            new GraphDataUtil.GroupedItemValue(
                                toleranceData.GroupTrait,
                                toleranceData.ToleranceData.LowerWarning),
                            WarningLegendString);
                        visibility1 = false;
                    }
                    CreateLineData(
                        ToleranceMarkerStyleInfo,
                        visibility2,
                        new GraphDataUtil.GroupedItemValue(
                            toleranceData.GroupTrait,
                            toleranceData.ToleranceData.LowerLimit),
                        TolerancLegendString);
                    visibility2 = false;
                }
                // Upper lines get a legend only if no lower line of the same kind was drawn for
                // this group; for example, when the lower limit is NaN, the upper tolerance line
                // carries the legend.
                if (ToleranceUpperVisible && !double.IsNaN(toleranceData.ToleranceData.UpperLimit))
                {
                    if (!double.IsNaN(toleranceData.ToleranceData.UpperWarning))
                    {
                        CreateLineData(
                            WarningMarkerStyleInfo,
                            visibility1,
                            new GraphDataUtil.GroupedItemValue(
                                toleranceData.GroupTrait,
                                toleranceData.ToleranceData.UpperWarning),
                            WarningLegendString);
                    }
                    CreateLineData(
                        ToleranceMarkerStyleInfo,
                        visibility2,
                        new GraphDataUtil.GroupedItemValue(
                            toleranceData.GroupTrait,
                            toleranceData.ToleranceData.UpperLimit),
                        TolerancLegendString);
                }
            }
        }

        /// <summary>
        /// ターゲットグラフ情報の作成
        /// </summary>
        private void CreateTargetLineData(IList<GraphDataUtil.GroupedItemValue> targetDataList)
        {
            // TargetVisible false suppresses every target line for all groups.
            CreateLineData(TargetMarkerStyleInfo, targetDataList, TargetLegendString, TargetVisible);
        }

        /// <summary>
        /// 線情報の作成
        /// </summary>
        private void CreateLineData(LineSeriesStyleInfoCollection styleInfo, IList<GraphDataUtil.GroupedItemValue> dataList, string dataName,bool visible = true)
        {
            // Nothing happens when hidden or when the list is empty.
            if (!(visible && dataList.Any())) return;

            // Each target line is created with its own legend flag set, and whether it shows still
            // depends on the legend label's visibility in the overload below.
            foreach (GraphDataUtil.GroupedItemValue item in dataList)
            {
                // 凡例はいずれか一つということなので全件表示
                CreateLineData(styleInfo, true, item, dataName);
            }
        }
        /// <summary>
        /// ターゲット・公差線情報の作成
        /// </summary>
        private void CreateLineData(LineSeriesStyleInfoCollection styleInfo, bool legendVisible, GraphDataUtil.GroupedItemValue itemValue, string dataName)
        {
            // A NaN value is skipped silently, so groups without a defined value just lack that
            // line.
            if (double.IsNaN(itemValue.Value)) return;     // NANでは表示しない

            // The style is looked up by group trait, and a style marked invisible suppresses the
            // line without any error.
            var style = GraphDataUtil.GetLineSeriesStyleInfo(itemValue.GroupTrait, styleInfo);

            if (!style.Visible) return;

            var dataLabel = new HtDataLabel();
            string legendText = GraphDataUtil.GetGroupLegendText(itemValue.GroupTrait, dataName);
            // The legend shows only when the graph-wide legend label is visible and the caller
            // allowed a legend for this line.
            var legendLabel = new HtSeriesLegendLabel((LegendLabel.Label.Visible && legendVisible), legendText);
            var lineOption = new HtLineOptions(style.LineStyle, style.Color, style.LineWidth);
            var constLine = new HtConstantLineSeries(legendText, itemValue.Value, true, lineOption, dataLabel, legendLabel);

            ConstantLineSeries.Add(constLine);
        }

        /// <summary>
        /// グラフ横軸、縦軸の最小スケール、最大スケールを作成する
        /// </summary>
        private void AutoScaling()
        {
            // The six bounds start as NaN and are passed by ref. Bars feed X and Y1, curves feed X
            // and Y2, and constant lines feed X only.
            var xMin = double.NaN;
            var xMax = double.NaN;
            var y1Min = double.NaN;
            var y1Max = double.NaN;
            var y2Min = double.NaN;
            var y2Max = double.NaN;

            // データから最小値と最大値、各目盛の間隔値を作成する。
            // ヒストグラムでは任意のx値上にy値分積まれるので、X軸範囲とY1では無関係ではない
            // 一連の流れとしてX軸を基準に目盛を作成する。
            GraphDataUtil.ExtractLineMinMaxValue(BarSeries, ref xMin, ref xMax, ref y1Min, ref y1Max);
            GraphDataUtil.ExtractLineMinMaxValue(LineSeries, ref xMin, ref xMax, ref y2Min, ref y2Max);
            GraphDataUtil.ExtractConstantLineMinMaxValue(ConstantLineSeries, ref xMin, ref xMax);
            // Without a ListItem no axis is rescaled, and the axes keep whatever values they
            // already had.
            if (ListItem == null) return;

            //差分の項目ならば現在のグラフの最大最小値を反映させる
            if (GraphDataUtil.IsDiffEvaluation(ListItem))
            {
                // Difference items use their own X scaling; other items use the general rule. In
                // both cases the range covers bars, curves and constant lines together.
                AutoScalingDiff(xMin, xMax);
            }
            else
            {
                // X軸の自動スケーリング
                GraphScaling.CalculateAutoScaling(xMin, xMax, AxisX, ScaleX);
            }
            
            // Y軸の自動スケーリング
            GraphScaling.CalculateAutoScalingMinFixedToZero(y1Min, y1Max, AxisY1, ScaleY1);

            // Y1 (bin counts) has its minimum fixed at zero; Y2 (curve density) uses the
            // histogram-specific rule.
            GraphScaling.CalculateAutoScalingHistogram(y2Min, y2Max, AxisY2, ScaleY2);

            // Adds headroom above the scaled Y2 maximum, e.g. 0.4 becomes 0.40015, and pins the Y2
            // sub spacing to 0.0001 after each auto-scale.
            AxisY2.Max.AutoValue += 0.00015;
            ScaleY2.SubScale.GridSpacing.AutoValue = 0.0001;


           
        }

        /// <summary>
        /// 差分の項目ならば現在のグラフの最大最小値を反映させる
        /// </summary>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        private void AutoScalingDiff(double min, double max)
        {
            // K値はゼロから始まるのでゼロから始める
            if (GraphDataUtil.IsDiffEquation(ListItem))
            {
                // Equation-type difference items start the X axis at zero; other difference items
                // use the difference scaling.
                GraphScaling.CalculateAutoScalingMinFixedToZero(min, max, AxisX, ScaleX);
            }
            else
            {
                GraphScaling.CalculateAutoScalingDiff(min, max, AxisX, ScaleX);
            }
        }

        /// <summary>
        /// 凡例情報の作成
        /// </summary>
        private void CreateLegendData()
        {
            // Legend entries come from bars and constant lines only, so curves add no entries to
            // LegendDataList.
            GraphDataUtil.LegendDataListAdd(BarSeries, LegendDataList);
            GraphDataUtil.LegendDataListAdd(ConstantLineSeries, LegendDataList);
        }

        /// <summary>
        /// ヒストグラムの作成
        /// </summary>
        /// <param name="analyzer">解析データ</param>
        /// <param name="groupTrait">グループの属性</param>
        /// <param name="pointList">ポイントリスト</param>
        /// <param name="histogramModel">ヒストグラムの情報</param>
        /// <param name="xAxisAutoScaling">自動目盛情報</param>
        /// <param name="isAllTargetFolder">全部固定のItemListかどうか</param>
        private void SetStatisticalDataForGraph(HistogramDataAnalyzer analyzer, GroupTrait groupTrait, IList<double> pointList, HistogramModel histogramModel, HistogramXAxisAutoScaling xAxisAutoScaling, bool isAllTargetFolder)
        {
            double maxVal = analyzer.GetMaxValue();
            double minVal = analyzer.GetMinValue();
            // Bin count comes from the model, 10 by default or the value restored from a version-2
            // DTO.
            int partitionNum = histogramModel.AxisXNumberOfDivisions;
            double length = 0;
            HtPoint point = new HtPoint();

            // Groups with fewer than two values get no bars and no curve at this stage.
            if (pointList.Count > 1)
            {
                HistogramFrequencyCalc histogramFrequency;
                if (maxVal != minVal)
                {
                    // Bins span the data range, e.g. minimum 1.0, maximum 3.0 and 10 divisions
                    // give a width of 0.2.
                    length = (maxVal - minVal) / partitionNum;
                    histogramFrequency = new HistogramFrequencyCalc(minVal, maxVal, pointList, partitionNum, length);
                }
                else
                {
                    // All values equal would give a zero width, so the bins span the group's
                    // scaling range instead, e.g. 0 to 10 with 10 divisions gives a width of 1.0.
                    length = (xAxisAutoScaling.ScaleMaxValue - xAxisAutoScaling.ScaleMinValue) / partitionNum;
                    histogramFrequency = new HistogramFrequencyCalc(
                        xAxisAutoScaling.ScaleMinValue,
                        xAxisAutoScaling.ScaleMaxValue,
                        pointList,
                        partitionNum,
                        length);
                }
                // 丸めないと表示が乱れる
                length = Math.Round(length, 4, MidpointRounding.AwayFromZero);
                // The frequency calculation received the unrounded width; the rounded one only
                // sets bar widths. Bin i lies between classValue[i] and classValue[i + 1], so the
                // array holds partitionNum + 1 bounds.
                double[] classValue = histogramFrequency.ClassValue;
                int[] freq = histogramFrequency.Freq;
                _freqMax = freq.Max();
                // Bars take the group's sample colour, or the target colour when every list item
                // is fixed.
                Color barColor = GraphDataUtil.GetMarkerLineSeriesStyleInfo(groupTrait, SampleMarkerStyleInfo).Color;
                if (isAllTargetFolder)
                {
                    barColor = GraphDataUtil.GetLineSeriesStyleInfo(groupTrait, TargetMarkerStyleInfo).Color;
                }
                var htBarList = new List<HtBar>();
                for (int i = 0; i < partitionNum; i++)
                {
                    // Empty bins get no bar. Each bar is centred on its bin, e.g. bounds 1.0 and
                    // 1.2 put it at X 1.1 with height equal to the count.
                    if (freq[i] != 0)
                    {
                        point = new HtPoint
                        {
                            X = (classValue[i] + classValue[i + 1]) / 2,
                            Y = freq[i]
                        };

                        htBarList.Add(new HtBar(point, length, barColor, barColor));
                    }

                }
                // When every bin is empty, no bar series, legend or curve is added for this group.
                if (htBarList.Count() <= 0)
                {
                    return;
                }
                string legendText = string.Empty;
                // The legend suffix follows the same fixed-or-not choice as the bar colour.
                if (isAllTargetFolder)
                {
                    legendText=GraphDataUtil.GetGroupLegendText(groupTrait, TargetLegendString);
                }
                else
                {
                    legendText=GraphDataUtil.GetGroupLegendText(groupTrait, SampleLegendString);
                }
                
                var legendLabel = new HtSeriesLegendLabel(LegendLabel.Label.Visible, legendText);
                var barSeries = new HtBarSeries(
                    legendText,
                    htBarList,
                    true,
                    new HtDataLabel(),
                    legendLabel);
                // The curve added next spans the group's scaling range;
                // NormalDistributionDataReCreate later replaces it with one over the final X axis.
                BarSeries.Add(barSeries);

                // 同時に正規分布曲線を生成
                SetNormalDistributionData(histogramModel, groupTrait, xAxisAutoScaling.ScaleMinValue, xAxisAutoScaling.ScaleMaxValue, analyzer.GetAverage(), analyzer.GetStandardDeviation());
            }
        }

        /// <summary>
        /// 正規分布の線を作成する
        /// </summary>
        /// <param name="histogramModel">ヒストグラムの情報</param>
        /// <param name="groupTrait">グループの属性</param>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <param name="average">平均</param>
        /// <param name="strDiv">標準偏差</param>
        private void SetNormalDistributionData(HistogramModel histogramModel, GroupTrait groupTrait, double minValue, double maxValue, double average, double strDiv)
        {
            var xValue = new List<double>();
            IList<HtMarkerPoint> markPointList = new List<HtMarkerPoint>();
            // Points start at minValue and step by (max - min) / 1000, so the last point is min +
            // 999 steps; for 0 to 10 that gives 0, 0.01, ... 9.99.
            int partitionValue = 1000;

            // A zero standard deviation adds no curve for the group, whichever pass calls this.
            if (strDiv != 0)
            {
                double length = (maxValue - minValue) / partitionValue;
                for (int i = 0; i < partitionValue; i++)
                {
                    xValue.Add(minValue + i * length);
                }
                // Curve styling comes from HistogramMarkerStyleInfo, looked up by group trait.
                var markerStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(groupTrait, HistogramMarkerStyleInfo);
                for (int j = 0; j < partitionValue; j++)
                {
                    var markPoint = new HtMarkerPoint(
                        new HtPoint
                        {
                            X = xValue[j],
                            Y = HistogramDataAnalyzer.GetNormDistValue(xValue[j], average, strDiv)
                        },
                        markerStyleInfo.MarkerStyle,
                        markerStyleInfo.Size,
                        markerStyleInfo.Color,
                        markerStyleInfo.Color);
                    
                    markPointList.Add(markPoint);
                }
                var lineOption = new HtLineOptions(
                    HtLineStyle.Line,
                    markerStyleInfo.Color,
                    markerStyleInfo.LineWidth);

                // The series name comes from the curve style's legend string, which the default
                // styles leave empty.
                var lineSeries = new HtLineSeries(
                    markerStyleInfo.LegendString,
                    markPointList,
                    true,
                    false,
                    lineOption);

                LineSeries.Add(lineSeries);
            }
        }

        #region プロパティ初期化関数群
        /// <summary>
        /// The order matters: GroupSetting and ListItem come first because the X-axis title reads
        /// ListItem. X and Y1 are built before GridColor and GridVisible are set, because those
        /// setters write into their scales.
        /// </summary>
        private void InitializePropertyData()
        {
            // パラメータ未定のためのデフォルト値。
            GroupSetting = new Dictionary<GroupTrait, bool>();
            // Placeholder item so the X-axis title and UpdateData have an item to read before a
            // real one is assigned.
            ListItem = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem, true, default(ListItemScope), Properties.Resources.Nx_HistogramStandardColor,Properties.Resources.Nx_Histogram, 2, null, "");

            InitializeAxisXData();
            InitializeAxisY1Data();
            InitializeAxisY2Data();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();

            //表示
            InitializeDisplayData();
        }

        /// <summary>
        /// キャンバスアイテム情報のプロパティを設定する
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder,double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Assigns through the public properties; none of them validates or clamps, so a height
            // below MinHeight_Px is stored as given.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }
        /// <summary>
        /// X軸情報を初期化する
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            // X defaults: auto range 0 to 10, whole-number labels, main and sub spacing 5.
            AxisX.DecimalPlace = 0;
            AxisX.Min.Auto = true;
            AxisX.Min.AutoValue = 0;
            AxisX.Min.ManualValue = 0;
            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 10;
            AxisX.Max.ManualValue = 10;
            AxisX.AxisLabel.Visible = true;

            ScaleX.MainScale.GridSpacing.Auto = true;
            ScaleX.MainScale.GridSpacing.AutoValue = 5;
            ScaleX.MainScale.GridSpacing.ManualValue = 5;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 5;
            ScaleX.SubScale.GridSpacing.ManualValue = 5;
            // Goes through the setter, which touches only ScaleX and reads GridVisible, still
            // false here, so the X sub grid starts hidden.
            SubScaleXVisible = false;

            AxisTitleX.Label.Visible = true;
            // Needs ListItem set beforehand, or this call would dereference null.
            AxisTitleX.Label.Text = ListItem.DispString_Selected();
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;

            // Default bin count used by SetStatisticalDataForGraph.
            AxisXNumberOfDivisions = 10;
        }

        /// <summary>
        /// Y軸（左）情報を初期化する
        /// </summary>
        private void InitializeAxisY1Data()
        {
            AxisY1 = new HtAxis();
            ScaleY1 = new HtScale();
            AxisTitleY1 = new HtAxisTitle();

            AxisY1.DecimalPlace = 0;
            // Y1 minimum is manual at 0 while the maximum is automatic, default 20, with spacing
            // 10.
            AxisY1.Min.Auto = false;
            AxisY1.Min.AutoValue = 0;
            AxisY1.Min.ManualValue = 0;
            AxisY1.Max.Auto = true;
            AxisY1.Max.AutoValue = 20;
            AxisY1.Max.ManualValue = 20;

            ScaleY1.MainScale.GridSpacing.Auto = true;
            ScaleY1.MainScale.GridSpacing.AutoValue = 10;
            ScaleY1.MainScale.GridSpacing.ManualValue = 10;
            ScaleY1.SubScale.GridSpacing.Auto = true;
            ScaleY1.SubScale.GridSpacing.AutoValue = 10;
            ScaleY1.SubScale.GridSpacing.ManualValue = 10;
            // The setter needs ScaleY1, created just above.
            SubScaleYVisible = false;

            AxisTitleY1.Label.Visible = true;
            // The left-axis title is a translated caption, and FromDTO resets it to the same
            // caption.
            AxisTitleY1.Label.Text = TheGlobalization.Default.T((IDString)"NormalDistributionCurve");
            AxisTitleY1.Label.Color = Color.Black;
            AxisTitleY1.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;
        }

        /// <summary>
        /// Y軸（右）情報を初期化する
        /// </summary>
        private void InitializeAxisY2Data()
        {
            AxisY2 = new HtAxis();
            ScaleY2 = new HtScale();
            AxisTitleY2 = new HtAxisTitle();

            // Four decimals fit the small density values on this axis and the 0.0001 spacing
            // AutoScaling sets.
            AxisY2.DecimalPlace = 4;
            AxisY2.Min.Auto = false;
            AxisY2.Min.AutoValue = 0;
            AxisY2.Min.ManualValue = 0;
            AxisY2.Max.Auto = true;
            AxisY2.Max.AutoValue = 1;
            AxisY2.Max.ManualValue = 1;

            // Y2 spacings are manual, and its tick marks and sub grid start hidden.
            ScaleY2.MainScale.GridSpacing.Auto = false;
            ScaleY2.MainScale.GridSpacing.AutoValue = 0.0001;
            ScaleY2.MainScale.GridSpacing.ManualValue = 0.0001;
            ScaleY2.MainScale.TickMarkVisible = false;
            ScaleY2.SubScale.GridSpacing.Auto = false;
            ScaleY2.SubScale.GridSpacing.AutoValue = 0.0005;
            ScaleY2.SubScale.GridSpacing.ManualValue = 0.0005;
            ScaleY2.SubScale.GridVisible = false;
            ScaleY2.SubScale.TickMarkVisible = false;

            // The right-axis title starts hidden, with no text set.
            AxisTitleY2.Label.Visible = false;
            AxisTitleY2.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;
        }

        /// <summary>
        /// タイトルデータを初期化する
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();

            // The title starts hidden; FromDTO later treats its stored text as a translation key.
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T((IDString)"StatisticAnalysis");
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;
        }

        /// <summary>
        /// 背景と枠組みデータを初期化する
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Goes through the setter, which writes into ScaleX and ScaleY1, so both axis
            // initialisers must run first.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        /// <summary>
        /// 表示情報を初期化する
        /// </summary>
        private void InitializeDisplayData()
        {
            // The main grids turn on here, but the sub grids stay off because both sub-scale flags
            // are still false.
            GridVisible = true;
            DataNoVisible = false;
            TargetVisible = true;
            ToleranceUpperVisible = true;
            ToleranceLowerVisible = true;

            // LegendLabel.Label.Visible gates every series legend, so hiding it hides all bar and
            // constant-line legends.
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        ///  グループリストを更新する
        /// </summary>
        /// <param name="groupSetting"></param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // A new list each time, holding the enabled keys in the dictionary's enumeration
            // order.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// グリッドの表示状態を更新する
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            // Sub grids need both flags, e.g. GridVisible true with SubScaleXVisible false leaves
            // the X sub grid hidden.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible;
            ScaleY1.MainScale.GridVisible = gridVisible;
            ScaleY1.SubScale.GridVisible = gridVisible && SubScaleYVisible;
        }

        /// <summary>
        /// グリッドの色情報を更新する
        /// </summary>
        private void SetGridColor(Color color)
        {
            // Y2 keeps its own grid colour; only X and Y1 follow GridColor.
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY1.MainScale.GridColor = color;
            ScaleY1.SubScale.GridColor = color;
        }

        /// <summary>
        /// X軸目盛(小)の表示状態を更新する
        /// </summary>
        private void SetSubScaleX(bool subScaleVisible)
        {
            // Tick marks follow the sub-scale flag alone, while the sub grid also needs
            // GridVisible.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = (subScaleVisible && GridVisible);
        }

        /// <summary>
        /// Y軸目盛(小)の表示状態を更新する
        /// </summary>
        private void SetSubScaleY(bool subScaleVisible)
        {
            // Same pairing for the left Y scale.
            ScaleY1.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY1.SubScale.GridVisible = (subScaleVisible && GridVisible);
        }

        /// <summary>
        /// 線種整理情報のプロパティ初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // New empty collections; a model built from a DTO fills these same instances with
            // CopyFrom.
            SampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            HistogramMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            TargetMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            ToleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            WarningMarkerStyleInfo = new LineSeriesStyleInfoCollection();

            var groupIndex = 0;
            // Adds defaults only for groups without a trait or that are not 6-angle groups, and
            // groupIndex counts only those. 6-angle groups get defaults only later in FromDTO, so
            // a model made by the constructor alone has no styles for them.
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, HistogramMarkerStyleInfo, ToleranceMarkerStyleInfo, WarningMarkerStyleInfo, groupIndex, group);
                    groupIndex++;
                }
            }
        }

        #endregion プロパティ初期化関数群
    }
}
