/*
 * Models a canvas item that shows one pseudo color and a caption taken from the selected node of a
 * data tree, and converts itself to and from versioned DTOs. The UpdateData overloads that forward
 * to the two-argument form choose a node by MeasurementType (master target, target or sample).
 * They then scan that node's evaluation rows for the first group trait enabled in GroupList, and
 * ask the evaluation for a pseudo color result through a ColorListItem built from
 * ObservationCondition. Each recomputation first resets to the default white color and default
 * caption, so a branch that finds no data leaves that state. GroupList is rebuilt whenever
 * GroupSetting is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 擬似色モデルクラス。
    /// </summary>
    public class PseudoColorModel :
        ICanvasItemModel,
        ICanvasItemGroupSettings,
        ICanvasItemMeasurementTypeSettings,
        ICanvasItemObservationConditionSettings,
        IListItemUserCanvasItem
    {
        #region 定数
        /// <summary>
        /// Default minimum size in pixels, copied into MinWidth_Px and MinHeight_Px by the
        /// constructor.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;
        #endregion

        #region 定数(読み取り専用)
        #region 編集禁止
        /// <summary>
        /// Color shown whenever no pseudo color result is available; SetPropertyData and
        /// SetDefaultPseudoColor both fall back to it.
        /// </summary>
        private static readonly Color _defaultPseudoColor = Color.White;

        /// <summary>
        /// Localized caption text shown together with the default color, resolved once when the
        /// type is initialized.
        /// </summary>
        private static readonly string _defaultPseudoColorValue = TheGlobalization.Default.T((IDString)IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(70324));
        #endregion
        #endregion

        #region 変数
        /// <summary>
        /// Backing field for GroupSetting; it is kept apart from the property so the setter can
        /// also rebuild GroupList.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        #endregion

        #region イベント
        /// <summary>
        /// Starts with an empty delegate so Invoke in UpdateData works even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler CallUpdateValue = delegate { };
        #endregion

        #region コンストラクタ/デストラクタ
        /// <summary>
        /// The caption, backgrounds and margin are created before SetPropertyData runs, because
        /// that method writes into their members. Assigning an empty GroupSetting also leaves
        /// GroupList as an empty list rather than null.
        /// </summary>
        public PseudoColorModel()
        {
            MinHeight_Px = MIN_HEIGHT;
            MinWidth_Px = MIN_WIDTH;
            CaptionLabel = new HtLabelDoNotSaveStrings();
            BackGroundColor1 = new HtBackGround();
            BackGroundColor2 = new HtBackGround();
            Margin = new HtMargin();
            GroupSetting = new Dictionary<GroupTrait, bool>();
            ObservationCondition = ObservationConditionItem.DefaultObservationConditionItem;
            MeasurementType = new MeasurementType();
            SetPropertyData();
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// Holds only the keys of GroupSetting whose value is true; it is set through
        /// SetGroupTraitList and not independently.
        /// </summary>
        public IList<GroupTrait> GroupList { get; private set; }

        public CanvasItemCode ItemType { get; } = CanvasItemCode.PseudoColor;

        public CanvasObjectType ObjectType { get; } = CanvasObjectType.Data;

        public int ZOrder { get; set; }

        public double PositionX_Px { get; set; }

        public double PositionY_Px { get; set; }

        public double MinHeight_Px { get; set; }

        public double MinWidth_Px { get; set; }

        public double Height_Px { get; set; }

        public double Width_Px { get; set; }

        public ObservationConditionItem ObservationCondition { get; set; }

        public MeasurementType MeasurementType { get; set; }

        public int TextWrapping { get; set; } = 0;

        public HtBackGroundAlignment BackGroundAlignment { get; set; }

        public HtBackGround BackGroundColor1 { get; set; }

        public HtBackGround BackGroundColor2 { get; set; }

        public HtLabelDoNotSaveStrings CaptionLabel { get; set; }

        public HtMargin Margin { get; set; }

        public Color PseudoColor { get; set; }

        /// <summary>
        /// True only after SetPseudoColor found a result; SetDefaultPseudoColor resets it to false.
        /// </summary>
        public bool IsPseudoColorData { get; set; } = false;

        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get => _groupSetting;
            // Every assignment recomputes GroupList, so a null value fails inside the LINQ Where
            // call in SetGroupTraitList.
            set
            {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        public IEnumerable<IListItem> ListItems
        {
            // A new list is built on each read, holding one ColorListItem with the same arguments
            // SetPseudoColor uses, but with the current ObservationCondition instead of a deep
            // clone.
            get => new List<IListItem> {
                new ColorListItem(
                    2110  // dummy
                    , ObservationCondition
                    , ListItemScope.Data
                    , IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(70198)
                    , IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(70252)
                    , 2
                    , null
                    , ""
                )
            };
        }
        #endregion

        #region デシリアライズ メソッド

        public static PseudoColorModel FromDTO(IPseudoColorModelDTO dto)
        {
            // A null DTO is reported as invalid read data before the version is inspected.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5932), "");
            }

            // Only versions 1 and 2 can be read; any other version throws NotSupportedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);

                case 2:
                    return FromDTO_V2(dto);

                default: throw new NotSupportedException();
            }
        }

        private static PseudoColorModel FromDTO_V1(IPseudoColorModelDTO dto)
        {
            // The version number alone is not trusted: if the object is not really a version-1
            // DTO, the cast yields null and reading fails.
            var dto2 = dto as PseudoColorModelDTO_V1;

            if (dto2 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), "");
            }

            var pseudoColorModel = new PseudoColorModel();
            pseudoColorModel.SetCanvasItemInfoProperties(
                dto2.ZOrder,
                dto2.PositionX_Px,
                dto2.PositionY_Px,
                dto2.Height_Px,
                dto2.Width_Px);
            // The stored label is read as an HtLabel, and only its visibility, color and font are
            // carried over; the caption text is passed as empty.
            var captionLabel = HtLabel.FromDTO(dto2.CaptionLabel);
            pseudoColorModel.CaptionLabel.CopyFrom(new HtLabelDoNotSaveStrings(
                    captionLabel.Visible
                    , string.Empty
                    , captionLabel.Color
                    , captionLabel.Font
                    ));
            pseudoColorModel.BackGroundAlignment = dto2.BackGroundAlignment;
            pseudoColorModel.BackGroundColor1.CopyFrom(HtBackGround.FromDTO(dto2.BackGroundColor1));
            pseudoColorModel.BackGroundColor2.CopyFrom(HtBackGround.FromDTO(dto2.BackGroundColor2));
            pseudoColorModel.Margin = dto2.Margin;

            // Keys and values are stored as two parallel lists paired by index. A duplicate key
            // makes Dictionary.Add throw, and a value list shorter than the key list makes the
            // indexer throw.
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dto2.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(dto2.GroupSettingItemsKey[i]);
                groupSetting.Add(key, dto2.GroupSettingItemsValue[i]);
            }
            // Assigning through the property rebuilds GroupList from the restored settings.
            pseudoColorModel.GroupSetting = groupSetting;

            pseudoColorModel.ObservationCondition = ObservationConditionItem.FromDTO(dto2.ObservationConditionSetting);
            pseudoColorModel.MeasurementType = MeasurementType.FromDTO(dto2.MeasurementTypeSetting);
            pseudoColorModel.PseudoColor = dto2.PseudoColor;
            return pseudoColorModel;
        }

        private static PseudoColorModel FromDTO_V2(IPseudoColorModelDTO dto)
        {
            // Same cast check as FromDTO_V1, but against the version-2 DTO type.
            var dto2 = dto as PseudoColorModelDTO_V2;

            if (dto2 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), "");
            }

            var pseudoColorModel = new PseudoColorModel();
            pseudoColorModel.SetCanvasItemInfoProperties(
                dto2.ZOrder,
                dto2.PositionX_Px,
                dto2.PositionY_Px,
                dto2.Height_Px,
                dto2.Width_Px);
            // Unlike version 1, the caption is restored directly from its own DTO type.
            pseudoColorModel.CaptionLabel.CopyFrom(
                HtLabelDoNotSaveStrings.FromDTO(dto2.CaptionLabel));
            pseudoColorModel.BackGroundAlignment = dto2.BackGroundAlignment;
            pseudoColorModel.BackGroundColor1.CopyFrom(HtBackGround.FromDTO(dto2.BackGroundColor1));
            pseudoColorModel.BackGroundColor2.CopyFrom(HtBackGround.FromDTO(dto2.BackGroundColor2));
            pseudoColorModel.Margin = dto2.Margin;

            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dto2.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(dto2.GroupSettingItemsKey[i]);
                groupSetting.Add(key, dto2.GroupSettingItemsValue[i]);
            }
            pseudoColorModel.GroupSetting = groupSetting;

            pseudoColorModel.ObservationCondition = ObservationConditionItem.FromDTO(dto2.ObservationConditionSetting);
            pseudoColorModel.MeasurementType = MeasurementType.FromDTO(dto2.MeasurementTypeSetting);
            pseudoColorModel.PseudoColor = dto2.PseudoColor;
            return pseudoColorModel;
        }
        #endregion

        #region シリアライズ メソッド

        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Builds a version-2 DTO.
            return new PseudoColorModelDTO_V2(this);
        }

        public IPseudoColorModelDTO ToDTO()
        {
            // Builds a version-1 DTO.
            return new PseudoColorModelDTO_V1(this);
        }
        #endregion

        #region パブリック メソッド
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }

        public ObservationConditionItem GetObservationCondition()
        {
            return ObservationCondition;
        }

        public MeasurementType GetMeasurementType()
        {
            return MeasurementType;
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The argument is cast to IDictionary before wrapping, so a read-only dictionary that
            // does not also implement IDictionary makes the cast throw. The wrapper then goes
            // through the GroupSetting setter, which rebuilds GroupList before the recomputation
            // below.
            GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting,
            JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        public void UpdateData(DataTree dataTree, ObservationConditionItem observationCondition, SessionInfo sessionInfo)
        {
            // The new condition is stored first because SetPseudoColor clones ObservationCondition
            // when it builds its ColorListItem.
            ObservationCondition = observationCondition;
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Recomputes PseudoColor, the caption text and IsPseudoColorData before listeners are
            // told, so handlers read the new values.
            GetPseudoColorResult(dataTree);

            CallUpdateValue.Invoke(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }

        /// <summary>
        /// Uiスレッドで実行。
        /// </summary>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// When no settings exist yet, the new ones are taken over whole, with the same IDictionary
        /// cast as in UpdateData. Otherwise the current and new settings are combined by
        /// GroupTraitSettingModel.UpdateGroupList.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // precondition
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }

            GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
        }
        #endregion

        #region プライベート メソッド
        private void GetPseudoColorResult(DataTree dataTree)
        {
            // Resetting first means every early return below leaves the default color, the default
            // caption and IsPseudoColorData false. A MeasurementType that is neither target nor
            // sample also ends in that state.
            SetDefaultPseudoColor();

            // 「現在の選択ノード」。
            var evaluationNode = dataTree.TheCurrentSelectedNode;

            if (MeasurementType.IsTarget && MeasurementType.HasMasterTarget)
            {
                var masterTargetData = GraphDataUtil.GetMaterTargetData(evaluationNode);

                // 「現在の選択ノード」の兄弟でマスターターゲットのデータを取得できない場合、なにもしない=SPしているのと同じ。
                if (masterTargetData == null || !masterTargetData.HasEvaluation)
                {
                    return;
                }

                // The caption shows the node name only when a color result was actually found;
                // otherwise it keeps the default text set above.
                if (SetPseudoColor(masterTargetData.Evaluation))
                {
                    SetPseudoColorValue(masterTargetData);
                }
            }
            else if (MeasurementType.IsTarget && !MeasurementType.HasMasterTarget) // ターゲット
            {
                // 「測定タイプ」が「ターゲット」で「マスターターゲット」のチェックが外れている場合、
                // たまたま「現在の選択ノード」が「ターゲット」ならその値を、「現在の選択ノード」が「ターゲット」以外であれば、選択している測定IDの「ターゲット」を表示する。
                // 「ターゲット」がない場合、なにもしていないのと同じ。
                var targetNode = GraphDataUtil.GetTargetData(evaluationNode);

                // No target node, or a node without an evaluation, leaves the defaults in place.
                if (targetNode == null || !targetNode.HasEvaluation)
                {
                    return;
                }

                if (SetPseudoColor(targetNode.Evaluation))
                {
                    SetPseudoColorValue(targetNode);
                }

            }
            else if (MeasurementType.IsSample) // サンプル
            {
                // 「測定タイプ」が「サンプル」ならその値を表示する。「サンプル」ではない場合、なにもしていないのと同じ。
                var sample = evaluationNode;
                if (sample == null)
                {
                    return;
                }

                // Only evaluation nodes carry a usable Evaluation in this branch, so other node
                // types keep the defaults.
                if (sample.NodeType != DataTreeNodeTypeID.EvaluationNodeID)
                {
                    // 評価ノード以外の場合、デフォルトの擬似色を設定
                    SetDefaultPseudoColor();
                    return;
                }

                if (SetPseudoColor(sample.Evaluation))
                {
                    SetPseudoColorValue(sample);
                }
            }
            return;
        }

        private void SetDefaultPseudoColor()
        {
            PseudoColor = _defaultPseudoColor;

            CaptionLabel.Text = _defaultPseudoColorValue;

            IsPseudoColorData = false;
        }

        private void SetPseudoColorValue(IDataTreeNode dataTreeNode)
        {
            // IDataTreeNodeのNameを報告値へ
            CaptionLabel.Text = dataTreeNode.Name;
        }

        /// <summary>
        /// Returns true only when a row with an enabled group trait produced a
        /// PseudoColorEvaluationResult. Only the first matching row is used. For example, with
        /// three rows where row 0's trait is disabled and row 1's is enabled, row 1 sets the color
        /// and row 2 is never examined. If that first match yields no result, the method returns
        /// false without trying later rows.
        /// </summary>
        private bool SetPseudoColor(Evaluation evaluation)
        {
            // ObservationCondition is deep-cloned, so the item passed to the evaluation does not
            // share the model's own condition object.
            var _colorListItem = new ColorListItem(
                    2110  // dummy
                    , ObservationCondition.DeepClone()
                    , ListItemScope.Data
                    , IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(70198)
                    , IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(70252)
                    , 2
                    , null
                    , "");

            var returnValue = false;

            for (int row = 0; row < evaluation.Rows; row++)
            {
                var groupTrait = evaluation.GetGroupTrait(row);

                // groupTrait1 is the matching entry found in GroupList, that is, among the traits
                // enabled in GroupSetting.
                if (GroupTraitSettingModel.TryGetGroupTrait(GroupList, groupTrait, out var groupTrait1))
                {
                    PseudoColorEvaluationResult result;

                    if (groupTrait.Properties != null)
                    {
                        // グループ化されている測定条件であればそのままの測定条件を、
                        // そうでなければ設定側の測定条件を使う。
                        var targetGroupTrait = GroupTraitSettingModel.IsGroupTraitGrouped(groupTrait.Property) ? groupTrait : groupTrait1;
                        // The chosen trait is used to obtain the result, which may already exist
                        // on the evaluation or be calculated there; a result of another type
                        // becomes null through the as cast.
                        result = evaluation.GetOrCalculateResult(targetGroupTrait, _colorListItem) as PseudoColorEvaluationResult;
                    }
                    else
                    {
                        // A row trait without properties is looked up by the index overload with 0
                        // instead of by trait.
                        result = evaluation.GetOrCalculateResult(0, _colorListItem) as PseudoColorEvaluationResult;
                    }

                    // returnValue is still false here, so the color remains the default set by the
                    // caller.
                    if (result == null)
                    {
                        return returnValue;
                    }

                    PseudoColor = result.Value;

                    returnValue = true;
                    IsPseudoColorData = true;
                    break;
                }
            }

            return returnValue;
        }

        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps the enabled keys in enumeration order; for example {A: true, B: false, C:
            // true} gives [A, C].
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Initial look of a new item: white color with the default caption in visible, black,
        /// 15-point, normal default font; both backgrounds transparent in horizontal alignment; and
        /// 10 on each margin.
        /// </summary>
        private void SetPropertyData()
        {
            PseudoColor = _defaultPseudoColor;

            CaptionLabel.Text = _defaultPseudoColorValue;
            CaptionLabel.Visible = true;
            CaptionLabel.Color = Color.Black;
            CaptionLabel.Font.SizeInPoints = 15;
            CaptionLabel.Font.Style = HtFontStyle.Normal;
            CaptionLabel.Font.Font = WelrevelFont.GetDefaultFont().Name;

            BackGroundColor1.BackColor = Color.Transparent;
            BackGroundColor2.BackColor = Color.Transparent;
            BackGroundAlignment = HtBackGroundAlignment.Horizontal;

            Margin.MarginLeft.EditValue = 10;
            Margin.MarginRight.EditValue = 10;
            Margin.MarginTop.EditValue = 10;
            Margin.MarginBottom.EditValue = 10;
        }

        /// <summary>
        /// Applies the stored layout values from a DTO onto a freshly constructed model.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }
        #endregion
    }
}
