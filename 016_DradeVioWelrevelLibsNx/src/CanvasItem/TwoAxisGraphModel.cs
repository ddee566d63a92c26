/*
 * A canvas graph model that plots one measured item on the X axis against another on the Y axis.
 * It keeps the axis, scale, title, background, pane and legend parts together with per-group
 * marker styles. It turns either a data tree or lists of evaluations into PointSeries and
 * LegendDataList, rescales both axes and then raises CallUpdateGraph so a view can redraw. It is
 * restored from version 1 or 2 DTOs and always saved as version 2. Several property setters write
 * straight into ScaleX and ScaleY, so those scales must exist before the setters run; the
 * constructor's initialization order keeps to this.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 2軸グラフモデルクラス
    /// </summary>
    public class TwoAxisGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemListItemSettingsXY, ICanvasItemGroupSettings, IListItemUserCanvasItem
    {

        #region プロパティ

        private bool _gridVisible;

        /// <summary>
        /// グリッド（目盛線）表示 True:表示する、False:表示しない
        /// </summary>
        public bool GridVisible
        {
            get { return _gridVisible; }
            set 
            { 
                _gridVisible = value;
                // Pushes the flag into both scales; sub-scale grid lines also depend on
                // SubScaleXVisible and SubScaleYVisible, so setting this to true never turns on a
                // sub grid whose own flag is false.
                SetGridVisible(value);
            }
        }

        private Color _gridColor;
        /// <summary>
        /// グリッド（目盛線）の色
        /// </summary>
        public Color GridColor 
        {
            get { return _gridColor; }
            set {
                _gridColor = value;
                // Copies the same color to the main and sub grids of both axes, so the four grid
                // colors always match after any assignment.
                SetGridColor(value);
            }
        }

        private bool _subScaleXVisible;
        /// <summary>
        /// 補助目盛線の表示
        /// </summary>
        public bool SubScaleXVisible {

            get { return _subScaleXVisible; }
            set
            {
                _subScaleXVisible = value;
                // Sets X sub-scale tick marks and sub grid lines; the grid lines appear only when
                // GridVisible is also true.
                SetSubScaleX(value);
            }
        }

        private bool _subScaleYVisible;
        /// <summary>
        /// 補助目盛線の表示
        /// </summary>
        public bool SubScaleYVisible 
        {
            get { return _subScaleYVisible; }
            set
            {
                _subScaleYVisible = value;
                // Y-axis counterpart of the X sub-scale setter; it touches only ScaleY.
                SetSubScaleY(value);
            }
        }

        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        /// <summary>
        /// 表示グループリスト
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return _groupSetting; }
            set
            {
                _groupSetting = value;
                // Each assignment rebuilds GroupList from the entries marked true, so GroupList
                // never lags behind GroupSetting; assigning null would make the LINQ Where call
                // throw.
                SetGroupTraitList(_groupSetting);
            }
        }

        private IList<GroupTrait> _groupList;

        /// <summary>
        /// 表示グループリスト
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            get { return _groupList; }
            // Only SetGroupTraitList writes this, which keeps it derived from GroupSetting.
            private set { _groupList = value; }
        }

        /// <summary>
        /// 線グラフデータリスト
        /// </summary>
        public List<HtPointSeries> PointSeries { get; }

        /// <summary>
        /// 凡例データリスト
        /// </summary>
        public List<HtLegendData> LegendDataList { get; }
        /// <summary>
        /// X軸
        /// </summary>
        public HtAxis AxisX { get; private set; }
        /// <summary>
        /// X軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleX { get; private set; }
        /// <summary>
        /// X軸スケール
        /// </summary>
        public HtScale ScaleX { get; private set; }
        /// <summary>
        /// Y軸
        /// </summary>
        public HtAxis AxisY { get; private set; }
        /// <summary>
        /// Y軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY { get; private set; }
        /// <summary>
        /// Y軸スケール
        /// </summary>
        public HtScale ScaleY { get; private set; }
        /// <summary>
        /// グラフタイトル
        /// </summary>
        public HtGraphTitle Title { get; private set; }
        /// <summary>
        /// 背景
        /// </summary>
        public HtBackGround BackGround { get; private set; }
        /// <summary>
        /// グラフ描画エリア
        /// </summary>
        public HtPane Pane { get; private set; }
        /// <summary>
        /// 凡例ラベル
        /// </summary>
        public HtLegendLabel LegendLabel { get; private set; }
        /// <summary>
        /// データラベル
        /// </summary>
        public HtDataLabel DataLabel { get; private set; }

        /// <summary>
        /// 全ターゲットフォルダの全データ表示 True:全てのデータを表示、False:データを指定したデータ数のみ表示
        /// </summary>
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// X軸項目設定
        /// </summary>
        public IListItem ListItemX { get; private set; }

        /// <summary>
        /// Y軸項目設定
        /// </summary>
        public IListItem ListItemY { get; private set; }

        /// <summary>
        /// 目標値の折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo { get; private set; }

        /// <summary>
        /// サンプルの折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }

        /// <summary>
        /// 選択外サンプルの折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo { get; private set; }

        /// <summary>
        /// データなしを非表示にするかの設定
        /// </summary>
        /// <remarks>
        /// True：データなし非表示,False:データなし表示
        /// </remarks>
        public bool SampleDataNoVisible { get; set; }

        /// <summary>
        /// 測定データ指示のチェックされた測定データの折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection CheckedMeasDataMarkerStyleInfo { get; private set; }

        /// <summary>
        /// 測定データ指示のチェックされた測定データの平均データ折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection CheckedAverageMeasDataMarkerStyleInfo { get; private set; }

        /// <summary>
        /// 測定データ指示のチェックされた測定データの選択中の測定データ折線グラフの色などのスタイル
        /// </summary>
        public MarkerSeriesStyleInfoCollection SelectedMeasDataMarkerStyleInfo { get; private set; }

        /// <summary>
        /// gridがセンター値で算出されているか
        /// </summary>
        public bool IsCenterValueSetting { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TwoAxisGraphModel()
        {
            // An empty handler is attached so CallUpdateGraph can be invoked anywhere in this
            // class without a null check, even when no view has subscribed.
            CallUpdateGraph += (sender, e) => { };
            ItemType = CanvasItemCode.TwoAxis;
            ObjectType = CanvasObjectType.Graph;
            // The get-only minimum sizes can only be assigned here, from the 240 and 320 pixel
            // constants.
            MinHeight_Px = MinHeight;
            MinWidth_Px = MinWidth;
            PointSeries = new List<HtPointSeries>();
            LegendDataList = new List<HtLegendData>();
            // Creates every chart part with defaults; the DTO readers start from this state and
            // overwrite it.
            InitializePropertyData();
        }
        #endregion

        /// <summary>
        /// DTO変換
        /// </summary>
        public static TwoAxisGraphModel FromDTO(ITwoAxisGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            if (dto == null)
            {
                // A null DTO is reported as a read-data error rather than as a null reference.
                throw new InvalidReadDataApplicationException(string.Empty, string.Empty);
            }
            // The Version field picks the reader; each reader also checks that the object is the
            // matching concrete DTO type, so a version 2 number on a V1 object still throws. Any
            // other version throws NotImplementedException.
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
        /// DTO変換
        /// </summary>
        private static TwoAxisGraphModel FromDTO_V1(ITwoAxisGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // A DTO that is not TwoAxisGraphModelDTO_V1 fails here with the same read error used
            // for null input.
            var dto2 = dto as TwoAxisGraphModelDTO_V1;
            if (dto2 == null)
            {
                throw new InvalidReadDataApplicationException(string.Empty, string.Empty);
            }

            // The new model already holds default styles and parts, so each CopyFrom below
            // overwrites a default object in place; the references exposed by the properties stay
            // the same.
            var result = new TwoAxisGraphModel();

            result.SetCanvasItemInfoProperties(dto2.ZOrder, dto2.PositionX_Px, dto2.PositionY_Px, dto2.Height_Px, dto2.Width_Px);

            result.Title.CopyFrom(HtGraphTitle.FromDTO(dto2.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dto2.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dto2.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(dto2.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(dto2.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(dto2.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(dto2.ScaleY));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(dto2.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(dto2.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dto2.LegendLabel));
            result.AllSampleVisible = dto2.AllSampleVisible;

            var groupTraitDictionary = new Dictionary<GroupTrait, bool>();

            // Keys and values are stored as two parallel lists paired by index. A duplicate key
            // makes Dictionary.Add throw, and a values list shorter than the keys list throws on
            // indexing.
            for (int i = 0; i < dto2.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait groupTrait = Core.GroupTrait.FromDTO(dto2.GroupSettingItemsKey[i]);
                groupTraitDictionary.Add(groupTrait, dto2.GroupSettingItemsValue[i]);
            }
            // Assigning through the property also rebuilds GroupList from the entries that are
            // true.
            result.GroupSetting = groupTraitDictionary;

            // Axis items are rebuilt with the user-defined information, so items that depend on it
            // resolve against the current definitions.
            result.ListItemX = IListItemModelerFromDTO.FromDTO(dto2.ListItemX, userDef);
            result.ListItemY = IListItemModelerFromDTO.FromDTO(dto2.ListItemY, userDef);

            // Styles are stored as key and value lists; CreateMarkerStyleInfoDTO pairs them before
            // conversion.
            result.SampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.SampleMarkerStyleInfoKey, dto2.SampleMarkerStyleInfoValue)));

            result.TargetMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.TargetMarkerStyleInfoKey, dto2.TargetMarkerStyleInfoValue)));

            result.UnselectedSampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.UnselectedSampleMarkerStyleInfoKey, dto2.UnselectedSampleMarkerStyleInfoValue)));


            // Backfills styles for groups that the saved data has no target style for. colorIndex
            // counts only the groups added here, so the first missing group gets default color 0,
            // the second color 1, and so on; for example, a file missing two groups assigns colors
            // 0 and 1 to them in AllGroupTrait order.
            var colorIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    // The outer test admits NoTrait groups, but this test excludes them, so only
                    // named-trait groups that are not multi-angle 6-angle DP and have no target
                    // style with the same Property receive defaults.
                    if (!group.IsNoTrait && !result.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(result.TargetMarkerStyleInfo, result.SampleMarkerStyleInfo, result.UnselectedSampleMarkerStyleInfo, colorIndex, group);
                        colorIndex++;
                    }
                }
            }
            // These assignments come after the scales are copied, so the saved flags override
            // whatever grid settings the copied scales carried. GridVisible goes first because the
            // sub-scale setters read it when deciding sub grid visibility.
            result.GridVisible = dto2.GridVisible;
            result.GridColor = dto2.GridColor;
            result.SubScaleXVisible = dto2.SubScaleXVisible;
            result.SubScaleYVisible = dto2.SubScaleYVisible;

            // ロケールがfrでバージョン10.00.00.4117のgdl([規定値]→[標準])のタイトル表示は日本語もしくは韓国語のみ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            return result;
        }
        /// <summary>
        /// DTO変換
        /// </summary>
        private static TwoAxisGraphModel FromDTO_V2(ITwoAxisGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // Same steps as the version 1 reader, with one addition: SampleDataNoVisible is read
            // from the DTO, whereas version 1 data leaves it at the constructor's false.
            var dto2 = dto as TwoAxisGraphModelDTO_V2;
            if (dto2 == null)
            {
                throw new InvalidReadDataApplicationException(string.Empty, string.Empty);
            }

            var result = new TwoAxisGraphModel();

            result.SetCanvasItemInfoProperties(dto2.ZOrder, dto2.PositionX_Px, dto2.PositionY_Px, dto2.Height_Px, dto2.Width_Px);

            result.Title.CopyFrom(HtGraphTitle.FromDTO(dto2.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dto2.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dto2.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(dto2.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(dto2.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(dto2.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(dto2.ScaleY));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(dto2.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(dto2.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dto2.LegendLabel));
            result.AllSampleVisible = dto2.AllSampleVisible;
            // Only the version 2 format stores this flag.
            result.SampleDataNoVisible = dto2.SampleDataNoVisible;
            var groupTraitDictionary = new Dictionary<GroupTrait, bool>();

            for (int i = 0; i < dto2.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait groupTrait = Core.GroupTrait.FromDTO(dto2.GroupSettingItemsKey[i]);
                groupTraitDictionary.Add(groupTrait, dto2.GroupSettingItemsValue[i]);
            }
            result.GroupSetting = groupTraitDictionary;

            result.ListItemX = IListItemModelerFromDTO.FromDTO(dto2.ListItemX, userDef);
            result.ListItemY = IListItemModelerFromDTO.FromDTO(dto2.ListItemY, userDef);

            result.SampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.SampleMarkerStyleInfoKey, dto2.SampleMarkerStyleInfoValue)));

            result.TargetMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.TargetMarkerStyleInfoKey, dto2.TargetMarkerStyleInfoValue)));

            result.UnselectedSampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        dto2.UnselectedSampleMarkerStyleInfoKey, dto2.UnselectedSampleMarkerStyleInfoValue)));


            // Same backfill as in the version 1 reader: only named-trait groups with no target
            // style get default colors, numbered from 0 in the order they are found.
            var colorIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    if (!group.IsNoTrait && !result.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(result.TargetMarkerStyleInfo, result.SampleMarkerStyleInfo, result.UnselectedSampleMarkerStyleInfo, colorIndex, group);
                        colorIndex++;
                    }
                }
            }
            // Grid flags are applied after the style backfill and after the scales are copied,
            // with GridVisible before the sub-scale flags, as in the version 1 reader.
            result.GridVisible = dto2.GridVisible;
            result.GridColor = dto2.GridColor;
            result.SubScaleXVisible = dto2.SubScaleXVisible;
            result.SubScaleYVisible = dto2.SubScaleYVisible;

            // ロケールがfrでバージョン10.00.00.4117のgdl([規定値]→[標準])のタイトル表示は日本語もしくは韓国語のみ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            return result;
        }
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            var _markerLegend = string.Empty;
            // groupIndex selects an entry in the default color tables, so it has to stay below
            // their length; callers increase it once for each group they add.
            Color _targetLineDefaultColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            Color _sampleLineDefaultColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];

            // Target markers are circles and sample markers are crosses, both using size table
            // entry 2 and a transparent second color, so the two series look different even when
            // their colors are close.
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, _targetLineDefaultColor, System.Drawing.Color.Transparent, true, _markerLegend)));
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(HtMarkerStyle.Cross, MarkerSize.MarkerSizeConvertList[2].MarkerSize, _sampleLineDefaultColor, System.Drawing.Color.Transparent, true, _markerLegend)));
            // Unselected samples share one common color whatever the group, with an empty legend
            // text.
            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(HtMarkerStyle.Cross, MarkerSize.MarkerSizeConvertList[2].MarkerSize, GraphDataUtil.UnselectedSampleColor, System.Drawing.Color.Transparent, true, string.Empty)));
        }

        /// <summary>
        /// グラフの横軸に指定されているListItemで構成されたListItemCollectionを返す。
        /// </summary>
        /// <returns>X軸項目設定で構成された項目リスト</returns>
        public ListItemCollection GetListItemX()
        {
            // Wraps the single X item in a collection so callers can treat this graph like
            // multi-item graphs.
            return new ListItemCollection(new IListItem[] { ListItemX });
        }

        /// <summary>
        /// グラフの縦軸に指定されているListItemで構成されたListItemCollectionを返す。
        /// </summary>
        /// <returns>Y軸項目設定で構成された項目リスト</returns>
        public ListItemCollection GetListItemY()
        {
            return new ListItemCollection(new IListItem[] { ListItemY });
        }

        /// <summary>
        /// X軸データを更新する。
        /// </summary>
        /// <param name="dataTree">計測ツリー</param>
        /// <param name="listItemCollection">項目リスト</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateDataX(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            // An empty collection or a null first item leaves the axis item, the title and the
            // plotted data unchanged.
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
                return;

            IListItem listItem = null;
            string strAxis = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                listItem = listItemCollection.Items[0];
                strAxis = listItem.DispString_Selected();
            }

            // Only the first item is used; any further items in the collection are ignored.
            ListItemX = listItem;
            // The axis title follows the item's display text, which replaces any title text loaded
            // earlier.
            AxisTitleX.Label.Text = strAxis;

            // Replots both axes, because a change in one axis item changes every point's
            // coordinates.
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Y軸データを更新する。
        /// </summary>
        /// <param name="dataTree">計測ツリー</param>
        /// <param name="listItemCollection">項目リスト</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateDataY(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
                return;

            IListItem listItem = null;
            string strAxis = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                listItem = listItemCollection.Items[0];
                strAxis = listItem.DispString_Selected();
            }

            ListItemY = listItem;
            AxisTitleY.Label.Text = strAxis;

            UpdateData(dataTree, sessionInfo);
        }

        /// <value>
        /// この図形オブジェクトで使用している全リストアイテムのリスト。
        /// </value>
        public IEnumerable<IListItem> ListItems
        {
            // Returns a new list on every call, X first and then Y.
            get { return new List<IListItem> { ListItemX, ListItemY }; }
        }

        /// <summary>
        /// グラフアイテムの表示グループ設定を取得
        /// </summary>
        /// <returns>グループ設定</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Returns the live dictionary held by GroupSetting.
            return GroupSetting;
        }

        /// <summary>
        /// 測定データ指示または測定値一覧のデータを更新する。(XY系専用の呼び出し)
        /// </summary>
        /// <param name="dataTree">測定データツリー</param>
        /// <param name="groupSetting">表示グループリスト</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The argument must also implement IDictionary, as Dictionary does, or this cast
            // throws. Wrapping it in a ReadOnlyDictionary keeps a view of the caller's dictionary
            // rather than a copy, and the setter rebuilds GroupList before the replot.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 判定設定付きのデータ更新。このグラフでは何もしない。
        /// </summary>
        /// <param name="dataTree">測定データツリー</param>
        /// <param name="groupSetting">表示グループリスト</param>
        /// <param name="judgementSettings">判定設定</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            // 何もしない
        }


        /// <summary>
        /// 測定データ指示または測定値一覧のデータを更新する。
        /// </summary>
        /// <param name="dataTree">測定データツリー</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Because && binds tighter than ||, the guard is true when either axis item is a
            // ColorListItem whose observation condition has illuminant NONE.
            var listItem = ListItemX as ColorListItem;
            if (listItem != null && listItem.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE ||
                ListItemY is ColorListItem listItem2 && listItem2.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE)
                {
                    // Without the residual color difference XY plot feature, such an item cannot
                    // be plotted, so the graph is emptied and redrawn blank instead of drawing
                    // stale points.
                    if (!sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_ResidualColorDifferenceXYPlot)) 
                    {
                        PointSeries.Clear();
                        LegendDataList.Clear();
                        CallUpdateGraph(this, new EventArgs());  // 2軸グラフの描画更新を呼び出す
                        return;
                    }
                }
            // Reads target, sample and unselected sample points for the enabled groups in
            // GroupList. The two IsDiffEvaluation flags tell the extractor whether each axis item
            // is a difference evaluation.
            GraphPointData.ExtractNodeData(dataTree, GroupList, ListItemX, ListItemY,
                            AllSampleVisible, out var targetDataList, out var sampleDataList, out var unselectedSampleDataList,
                            GraphDataUtil.IsDiffEvaluation(ListItemX), GraphDataUtil.IsDiffEvaluation(ListItemY));

            // When every folder in the tree is a target folder, samples are drawn with the target
            // styles.
            CreateGraphData(targetDataList, sampleDataList, unselectedSampleDataList, GraphDataUtil.IsAllTargetFolder(dataTree));
            CreateLegendData();

            // Legend entries are built from the new series before AutoScaling reads the same
            // series for the axis ranges, and the redraw event fires last so the view sees a
            // consistent state.
            AutoScaling();
            CallUpdateGraph(this, new EventArgs());  // 2軸グラフの描画更新を呼び出す
        }
        /// <summary>
        /// 選択した測定データ指示または測定値一覧のXY軸を更新する。
        /// </summary>
        /// <param name="listItemX">X軸項目</param>
        /// <param name="listItemY">Y軸項目</param>
        public void UpdateListItem(IListItem listItemX, IListItem listItemY)
        {
            // Only assigns the items; the axis titles and the plotted data are not refreshed until
            // UpdateData or UpdateEvaluations runs.
            ListItemX = listItemX;
            ListItemY = listItemY;
        }

        /// <summary>
        /// 測定定義を用いてグラフデータを更新する。
        /// </summary>
        /// <param name="checkedMeasData">チェックされているデータ</param>
        /// <param name="selectedMeasData">選択されているデータ</param>
        /// <param name="averageData">平均データ</param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            // Applies the fixed CMSA look first. This overwrites the background, pane, grid color
            // and axis title fonts on every call, including any user setting.
            SetPropertyDataforNewCMSA();

            // Uses the static GroupTraits list, which holds only NoTrait, instead of the GroupList
            // built from GroupSetting.
            GraphPointData.ExtractData(
                    checkedMeasData, selectedMeasData, averageData, GroupTraits, ListItemX, ListItemY,
                    out IList<GraphPointData.MeasuredPointDataUnit> checkedDataList,
                    out IList<GraphPointData.MeasuredPointDataUnit> selectedDataList,
                    out IList<GraphPointData.MeasuredPointDataUnit> averageDataList);

            // グラフ描画データ作成
            CreateGraphData(checkedDataList, selectedDataList, averageDataList);

            // 凡例設定
            CreateLegendData();
            // スケール設定
            AutoScaling();

            // 2軸グラフの描画更新を呼び出す
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// 選択測定データのX軸とY軸のセンター値を算出して設定する。
        /// </summary>
        /// <param name="selectedMeasData">選択測定データ</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            // Uses only the first point of the selected data, snaps it to the nearest grid
            // multiple and sets a fixed window around it.
            GraphPointData.ExtractSelectedData(
                selectedMeasData, GroupTraits, ListItemX, ListItemY,
                out GraphPointData.MeasuredPointDataUnit selectedDataList);


            double maxAxis;
            double minAxis;
            // An X item with Id 1202 uses the LCh_C constants, Id 1203 uses the LCh_h constants,
            // and any other Id uses the Lab constants. Example with Id 1202 and X = 37: 37/10 =
            // 3.7 rounds to 4, giving a center of 40 and an axis from 15 to 65.
            if (ListItemX.Id == 1202)
            {
                double valueRoundingRange = RoundToNearestValue(selectedDataList.Points.FirstOrDefault().Point.X, ScaleGridSpaceForLCh_C);
                maxAxis = valueRoundingRange + ScaleCenterDistanceForLCh_C;
                minAxis = valueRoundingRange - ScaleCenterDistanceForLCh_C;
            }
            else if (ListItemX.Id == 1203)
            {
                double valueRoundingRange = RoundToNearestValue(selectedDataList.Points.FirstOrDefault().Point.X, ScaleGridSpaceForLCh_h);
                maxAxis = valueRoundingRange + ScaleCenterDistanceForLCh_h;
                minAxis = valueRoundingRange - ScaleCenterDistanceForLCh_h;
            }
            else
            {
                double valueRoundingRange = RoundToNearestValue(selectedDataList.Points.FirstOrDefault().Point.X, ScaleGridSpaceForLab);
                maxAxis = valueRoundingRange + ScaleCenterDistanceForLab;
                minAxis = valueRoundingRange - ScaleCenterDistanceForLab;
            }
            // Only the manual limits are written; the Auto flags are left as they are, so these
            // limits matter only where the axis is in manual mode.
            AxisX.Max.ManualValue = maxAxis;
            AxisX.Min.ManualValue = minAxis;

            // The Y axis always uses the Lab constants. Example: Y = -7.6 gives -7.6/5 = -1.52,
            // which rounds to -2, giving a center of -10 and an axis from -25 to 5.
            double valueRoundingRangeY = RoundToNearestValue(selectedDataList.Points.FirstOrDefault().Point.Y, ScaleGridSpaceForLab);
            AxisY.Max.ManualValue = valueRoundingRangeY + ScaleCenterDistanceForLab;
            AxisY.Min.ManualValue = valueRoundingRangeY - ScaleCenterDistanceForLab;
            // Nothing else in this class sets this back to false after the constructor.
            IsCenterValueSetting = true;

            // 2軸グラフの描画更新を呼び出す
            CallUpdateGraph(this, new EventArgs());
        }

        private static double RoundToNearestValue(double axisValue, double gridSpace)
        {
            // Math.Round rounds ties to the even integer by default, so 12.5 with spacing 5 gives
            // 2.5, which rounds to 2, and the result is 10, not 15. gridSpace must not be zero.
            return Math.Round(axisValue / gridSpace) * gridSpace;
        }

        private void SetPropertyDataforNewCMSA()
        {
            // Uses the class's fixed CMSA constants for background, pane, grid and axis title
            // appearance.
            BackGround.BackColor = _cmsaBackGroundColor;
            Pane.BackColor = _cmsaPanelBackColor;
            Pane.BorderColor = _cmsaPanelBorderColor;
            // Assigned through the property so the grid color reaches all four main and sub scale
            // grids.
            GridColor = _cmsaGridColor;
            AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            AxisTitleX.Label.Color = _cmsaAxisLabelColor;
            AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            AxisTitleY.Label.Color = _cmsaAxisLabelColor;
        }

        /// <summary>
        /// 測定値一覧専用のMarkerStyle設定
        /// </summary>
        /// <param name="checkedMeasurementMarkerStyleInfo">チェック測定データ</param>
        /// <param name="checkedAverageMeasurementMarkerStyleInfo">チェック測定データ平均値</param>
        /// <param name="selectedMeasurementMarkerStyleInfo">選択測定データ</param>

        private void SetStyleInfo(
            MarkerSeriesStyleInfoCollection checkedMeasurementMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection checkedAverageMeasurementMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection selectedMeasurementMarkerStyleInfo)
        {
            // These collections hold one entry each, for GroupTrait.Sci only, so series for other
            // groups find no matching style here.
            var samepleCheckedColor = Color.FromArgb(255, 255, 255);
            var checkedBordarColor = Color.FromArgb(0, 0, 0);
            var checkedAverageBordarColor = Color.FromArgb(0, 0, 0);
            var checkeAverageMeasColor = Color.FromArgb(255, 255, 255);
            var samepleSelectedColor = Color.FromArgb(50, 150, 180);
            var samepleSelectedBordarColor = Color.FromArgb(255, 255, 255);

            checkedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci, new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, samepleCheckedColor, checkedBordarColor, true, string.Empty)));
            // The average marker is a cross with size table entry 4, larger than entry 2 used for
            // the checked and selected circles, so the average stands out over individual points.
            checkedAverageMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci, new MarkerSeriesStyleInfo(HtMarkerStyle.Cross, MarkerSize.MarkerSizeConvertList[4].MarkerSize, checkedAverageBordarColor, checkeAverageMeasColor, true, string.Empty)));
            selectedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci, new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, samepleSelectedColor, samepleSelectedBordarColor, true, string.Empty)));
        }

        private void CreateGraphData(
            IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList,
            bool isAllTargetFolder = false)
        {
            // Both lists are cleared together; CreateLegendData later refills the legend list from
            // the new series only.
            PointSeries.Clear();
            LegendDataList.Clear();

            // サンプルのプロット数を算出
            GraphPointData.CalculateNumOfPoints(sampleDataList, out var sampleNum, out var unselectedSampleNum, MAX_PLOT);

            // Unselected samples go in first with legend output off (false, limit 0), and their
            // count comes from CalculateNumOfPoints, which splits the MAX_PLOT budget with the
            // selected samples.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, unselectedSampleNum, false, 0));
            // Target series are capped at MAX_PLOT and add legend entries only while the legend
            // label is visible, limited by LegendDataMaxCount.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(TargetMarkerStyleInfo, targetDataList, MAX_PLOT, LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));
            // Samples use the count computed against MAX_PLOT; when every folder is a target
            // folder, the target styles replace the sample styles.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(isAllTargetFolder ? TargetMarkerStyleInfo : SampleMarkerStyleInfo, sampleDataList, sampleNum, LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));
        }

        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> checkedDataList, IList<GraphPointData.MeasuredPointDataUnit> selectedDataList, IList<GraphPointData.MeasuredPointDataUnit> averageDataList)
        {
            // Mirrors the data-tree overload, but each of the three lists gets its own MAX_PLOT
            // budget; the second output count is discarded.
            PointSeries.Clear();
            LegendDataList.Clear();

            // チェックされている測定データのプロット数を算出
            GraphPointData.CalculateNumOfPoints(checkedDataList, out int checkedNum, out _, MAX_PLOT);
            // サンプルのプロット数を算出
            GraphPointData.CalculateNumOfPoints(selectedDataList, out int selectedNum, out _, MAX_PLOT);
            // 平均値のプロット数を算出
            GraphPointData.CalculateNumOfPoints(averageDataList, out int averageNum, out _, MAX_PLOT);

            // 色設定取得
            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            // The style collections are recreated on every call, so earlier contents are dropped
            // and each holds only the single Sci entry.
            SetStyleInfo(CheckedMeasDataMarkerStyleInfo, CheckedAverageMeasDataMarkerStyleInfo, SelectedMeasDataMarkerStyleInfo);
            // チェックされている測定データ指示グラフの描画データ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(CheckedMeasDataMarkerStyleInfo, checkedDataList, checkedNum, false, 0));

            // 平均値グラフの描画データ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(CheckedAverageMeasDataMarkerStyleInfo, averageDataList, averageNum, LegendLabel.Label.Visible, 1));

            // サンプルグラフの描画データ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(SelectedMeasDataMarkerStyleInfo, selectedDataList, selectedNum, LegendLabel.Label.Visible, 1));
        }

        /// <summary>
        /// コントロールサイズ定義
        /// </summary>
        /// <param name="zOrder">ZOrder</param>
        /// <param name="positionX_Px">X座標</param>
        /// <param name="positionY_Px">Y座標</param>
        /// <param name="height_Px">高さ(ピクセル)</param>
        /// <param name="width_Px">幅(ピクセル)</param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Used only by the DTO readers to restore the saved position, stacking order and pixel
            // size.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;

            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// 凡例データを作成する
        /// </summary>
        private void CreateLegendData()
        {
            // Must run after CreateGraphData, which cleared LegendDataList and rebuilt
            // PointSeries.
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
        }

        /// <summary>
        /// 線グラフの値から軸のスケールを更新する
        /// </summary>
        private void AutoScaling()
        {
            // Bounds start as NaN and are passed by reference, so the helper fills them from all
            // of PointSeries.
            double maxAxisX = double.NaN;
            double minAxisX = double.NaN;
            double maxAxisY = double.NaN;
            double minAxisY = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref maxAxisX, ref minAxisX, ref maxAxisY, ref minAxisY);
            // Each axis is scaled on its own from its own bounds, writing the results into the
            // axis and scale objects.
            GraphScaling.CalculateAutoScaling(maxAxisX, minAxisX, AxisX, ScaleX);
            GraphScaling.CalculateAutoScaling(maxAxisY, minAxisY, AxisY, ScaleY);
        }

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // An empty dictionary gives an empty, non-null GroupList before any update can read
            // it.
            GroupSetting = new Dictionary<GroupTrait, bool>();
            // The default items must exist before the axis initializers run, because the axis
            // titles are taken from their display strings.
            ListItemX = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "L*", "**", 2, null, "");
            ListItemY = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "L*", "**", 2, null, "");
            // Axis and scale objects are created before the background, pane and display
            // initializers, whose GridColor and GridVisible setters write into ScaleX and ScaleY.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeDisplayData();
        }

        /// <summary>
        /// X軸の初期化処理
        /// </summary>
        private void InitializeAxisXData()
        {
            // Creating new objects here replaces any earlier ones; the DTO readers later copy into
            // these same instances.
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            // Both limits start in automatic mode with a 0 to 100 range, and manual values are set
            // to the same numbers so switching modes keeps the range.
            AxisX.DecimalPlace = 2;
            AxisX.Min.Auto = true;
            AxisX.Min.AutoValue = 0;
            AxisX.Min.ManualValue = 0;

            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 100;
            AxisX.Max.ManualValue = 100;
            AxisX.AxisLabel.Visible = true;

            // Main and sub grid spacing both start at 25 in automatic mode.
            ScaleX.MainScale.GridSpacing.Auto = true;
            ScaleX.MainScale.GridSpacing.AutoValue = 25;
            ScaleX.MainScale.GridSpacing.ManualValue = 25;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 25;
            ScaleX.SubScale.GridSpacing.ManualValue = 25;
            // Runs while GridVisible is still false and touches only ScaleX, which already exists
            // at this point.
            SubScaleXVisible = false;

            AxisTitleX.Label.Visible = true;
            // The title starts as the X item's display text and is replaced whenever UpdateDataX
            // picks a new item.
            AxisTitleX.Label.Text = ListItemX.DispString_Selected();
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y軸の初期化処理
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            // Same defaults as the X axis: two decimal places, a 0 to 100 automatic range and grid
            // spacing of 25.
            AxisY.DecimalPlace = 2;
            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = 0;
            AxisY.Min.ManualValue = 0;

            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 100;
            AxisY.Max.ManualValue = 100;

            ScaleY.MainScale.GridSpacing.Auto = true;
            ScaleY.MainScale.GridSpacing.AutoValue = 25;
            ScaleY.MainScale.GridSpacing.ManualValue = 25;
            ScaleY.SubScale.GridSpacing.Auto = true;
            ScaleY.SubScale.GridSpacing.AutoValue = 25;
            ScaleY.SubScale.GridSpacing.ManualValue = 25;
            // Safe to call here because this setter touches only ScaleY, created at the start of
            // this method.
            SubScaleYVisible = false;

            AxisTitleY.Label.Visible = true;
            // The title starts as the Y item's display text and is replaced whenever UpdateDataY
            // picks a new item.
            AxisTitleY.Label.Text = ListItemY.DispString_Selected();
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// タイトルの初期化処理
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();

            // The title is hidden by default, but its text is already translated for the current
            // language.
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T("グラフタイトル");
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 背景色とグラフ描画エリアの初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            // Default colors come from GraphDataUtil, the same source the other graph models in
            // this library use.
            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Assigned through the property so the color is written into the already created X and
            // Y scales.
            GridColor = GraphDataUtil.GridDefaultColor;
        }
        /// <summary>
        /// グループ共有プロパティを初期化する
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // Fresh collections, which the DTO readers later fill through CopyFrom and backfill.
            TargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            UnselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            var colorIndex = 0;

            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                // Unlike the DTO backfill, this includes NoTrait groups and gives each included
                // group the next color index in AllGroupTrait order, so colors follow the list
                // position.
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, colorIndex ,group);
                    colorIndex++;
                }
            }
        }

        /// <summary>
        /// 表示系の共有プロパティを初期化する
        /// </summary>
        private void InitializeDisplayData()
        {
            AllSampleVisible = false;
            // Assigning through the property turns on the main grids of both axes; the sub grids
            // stay off because both sub-scale flags are false at this point.
            GridVisible = true;
            SampleDataNoVisible = false;
            IsCenterValueSetting = false;

            // The legend label is visible by default, which lets CreateGraphData emit legend
            // entries for target and sample series.
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// グリッド（目盛線）の表示設定
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow this flag alone.
            ScaleX.MainScale.GridVisible = gridVisible;
            // Sub grids need both flags, so this and SetSubScaleX compute the same AND and the
            // result does not depend on which setter ran last.
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleYVisible;
        }

        /// <summary>
        /// グリッド（目盛線）の色の設定
        /// </summary>
        private void SetGridColor(Color color)
        {
            // No per-axis or per-scale colors are kept; one color covers all four grids.
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// 補助目盛線の表示設定
        /// </summary>
        private void SetSubScaleX(bool subScaleVisible)
        {
            // Sub tick marks depend only on the sub-scale flag, not on GridVisible.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            // Uses the GridVisible property, so during construction this reads false until
            // InitializeDisplayData sets it.
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// 補助目盛線の表示設定
        /// </summary>
        private void SetSubScaleY(bool subScaleVisible)
        {
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            // Same AND rule as SetSubScaleX, applied to the Y axis.
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// 表示グループリストを設定
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps the keys whose value is true, in the dictionary's enumeration order.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Dpiが変更し、コントロール位置更新
        /// </summary>

        public void DpiChangedUpdate()
        {
            // Only asks the view to redraw; no data is recalculated and no scaling is redone.
            CallUpdateGraph.Invoke(this, new EventArgs());
        }
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // An empty setting takes the new one as a read-only view; otherwise the two are
            // merged. Either path rebuilds GroupList through the GroupSetting setter.
            if (GroupSetting.Count <= 0)
            {
                // newGroupSetting must also implement IDictionary for this cast to succeed.
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
            }
            else
            {
                // The existing selection is merged with the new one by GroupTraitSettingModel
                // instead of being replaced.
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
            }

        }

        #region 公開メソッド

        /// <summary>
        /// キャンバスアイテムのDTOに変換する
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Always writes the version 2 format, so a model read from version 1 data is saved
            // back as version 2.
            return new TwoAxisGraphModelDTO_V2(this);
        }
        

        /// <summary>
        /// DTOに変換する
        /// </summary>
        public ITwoAxisGraphModelDTO ToDTO()
        {
            // Same conversion as ToICanvasItemModelDTO, typed for callers that need the
            // graph-specific DTO interface.
            return new TwoAxisGraphModelDTO_V2(this);
        }

        #endregion

        #region 共通プロパティ
        /// <summary>
        /// Fixed in the constructor as a two-axis graph item.
        /// </summary>
        public CanvasItemCode ItemType { get; }
        public CanvasObjectType ObjectType { get; }
        public int ZOrder { get; set; }
        public double PositionX_Px { get; set; }
        public double PositionY_Px { get; set; }
        /// <summary>
        /// Both minimum sizes are copied in the constructor from the 240 and 320 pixel constants.
        /// </summary>
        public double MinHeight_Px { get; }
        public double MinWidth_Px { get; }
        public double Height_Px { get; set; }
        public double Width_Px { get; set; }
        #endregion

        #region 定数
        /// <summary>
        /// Upper limit on plotted points passed to CalculateNumOfPoints and CreatePointSeries.
        /// </summary>
        private static readonly int MAX_PLOT = 500;
        #endregion 定数

        #region CMSA定数

        /// <summary>
        /// Used only by SetPropertyDataforNewCMSA when the graph is filled from evaluations.
        /// </summary>
        private static readonly int _cmsaAxisLabelFontSize = 13;
        private static readonly Color _cmsaAxisLabelColor = Color.FromArgb(30, 30, 30);
        private static readonly Color _cmsaBackGroundColor = Color.White;
        private static readonly Color _cmsaPanelBackColor = Color.WhiteSmoke;
        private static readonly Color _cmsaPanelBorderColor = Color.Black;
        private static readonly Color _cmsaGridColor = Color.LightGray;
        #endregion CMSA定数

        /// <summary>
        /// Raised after each data refresh, after a center value is set and on DPI changes;
        /// subscribers redraw from the model's current state.
        /// </summary>
        public event System.EventHandler CallUpdateGraph;

        /// <summary>
        /// 測定器別の表示グループ情報
        /// 基本的に測定器ごとに表示分けする必要がある
        /// </summary>
        public static readonly IList<GroupTrait> GroupTraits = new List<GroupTrait> { GroupTrait.NoTrait };

        /// <summary>
        /// 割当指示一覧に表示する際の最小高さ(px)
        /// </summary>
        private static readonly int MinHeight = 240;

        /// <summary>
        /// 割当指示一覧に表示する際の最小幅(px)
        /// </summary>
        private static readonly int MinWidth = 320;

        /// <summary>
        /// グリッドを作成する際に考慮する値。Lab用(Lab用はこの値を5で動かないといけない)
        /// </summary>
        private static readonly double ScaleGridSpaceForLab = 5d;

        /// <summary>
        /// グリッドを作成する際に考慮する値。LCh-C用(LCh-C用はこの値を10で動かないといけない)
        /// </summary>
        private static readonly double ScaleGridSpaceForLCh_C = 10d;

        /// <summary>
        /// グリッドを作成する際に考慮する値。LCh-h用(LCh-h用はこの値を15で動かないといけない)
        /// </summary>
        private static readonly double ScaleGridSpaceForLCh_h = 15d;

        /// <summary>
        /// CMSAで飛ばしたデータからグラフを開くときの軸の範囲(スケール)の取り方。Lab用
        /// </summary>
        private static readonly double ScaleCenterDistanceForLab = 15d;

        /// <summary>
        /// CMSAで飛ばしたデータからグラフを開くときの軸の範囲(スケール)の取り方。LCh-C用
        /// </summary>
        private static readonly double ScaleCenterDistanceForLCh_C = 25d;

        /// <summary>
        /// CMSAで飛ばしたデータからグラフを開くときの軸の範囲(スケール)の取り方。LCh-h用
        /// </summary>
        private static readonly double ScaleCenterDistanceForLCh_h = 45d;
    }
}
