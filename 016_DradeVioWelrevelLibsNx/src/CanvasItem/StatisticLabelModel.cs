/*
 * Backs a statistic label on the canvas. It keeps the item's layout, its style objects, its group
 * settings and one statistic item. On UpdateData it walks the data tree's parent target node for
 * each row and collects numeric results for the selected list item from the node's children or
 * grandchildren. It runs CalcStatistics over those values and refreshes the two display labels. It
 * then raises CallUpdateValue so a view can redraw. The GroupSetting setter is the only path that
 * rebuilds GroupList, so group traits must be changed by assigning that property. FromDTO starts
 * from constructor defaults and copies saved values into them, and ToDTO wraps the model in a
 * version 1 DTO.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StatisticLabelModel : ICanvasItemModel, ICanvasItemGroupSettings, ICanvasItemStatisticItemSettings, IListItemUserCanvasItem
    {
        /// <summary>
        /// The constructor copies these into MinWidth_Px and MinHeight_Px, and those private
        /// setters are never written anywhere else.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;
        /// <summary>
        /// Maps every known group trait to whether it is enabled. GroupList is derived from this
        /// map.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        #region IListItemUserCanvasItem properties

        /// <summary>
        /// Starts with an empty delegate so that UpdateData can raise the event without a null
        /// check, even when nobody has subscribed.
        /// </summary>
        public event EventHandler CallUpdateValue = delegate { };

        #endregion
        #region ICanvasItemModel properties

        private IList<GroupTrait> _groupList;

        /// <summary>
        /// Holds only the traits whose setting is true, in the dictionary's enumeration order. It
        /// is replaced each time GroupSetting is assigned, and its first entry supplies
        /// GroupTraitLabel.
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            get { return _groupList; }
            private set { _groupList = value; }
        }

        private readonly CanvasItemCode _itemType = CanvasItemCode.StatisticLabel;

        public CanvasItemCode ItemType
        {
            get { return _itemType; }
        }

        private readonly CanvasObjectType _objectType = CanvasObjectType.Data;

        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        private int _zOrder;
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        private double _positionX_Px;
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        private double _positionY_Px;
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        private double _minHeight_Px;
        public double MinHeight_Px
        {
            get { return _minHeight_Px; }
            private set { _minHeight_Px = value; }
        }

        private double _minWidth_Px;
        public double MinWidth_Px
        {
            get { return _minWidth_Px; }
            private set { _minWidth_Px = value; }
        }

        private double _height_px;
        public double Height_Px
        {
            get { return _height_px; }
            set { _height_px = value; }
        }

        private double _width_px;
        public double Width_Px
        {
            get { return _width_px; }
            set { _width_px = value; }
        }

        #endregion
        #region ICanvasItemGroupSettings properties

        private HtLabel _statisticLabelCaption;
        public HtLabel StatisticLabelCaption
        {
            get { return _statisticLabelCaption; }
            set { _statisticLabelCaption = value; }
        }

        private HtBackGround _itemBackGround;
        public HtBackGround ItemBackGround
        {
            get { return _itemBackGround; }
            set { _itemBackGround = value; }
        }

        private HtBackGround _dataBackGround;
        public HtBackGround DataBackGround
        {
            get { return _dataBackGround; }
            set { _dataBackGround = value; }
        }

        private HtBorder _listBorder;
        public HtBorder ListBorder
        {
            get { return _listBorder; }
            set { _listBorder = value; }
        }

        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return _groupSetting; }
            // Assigning the dictionary also rebuilds GroupList. A null value fails inside
            // SetGroupTraitList when LINQ enumerates it, so callers must pass at least an empty
            // map.
            set
            {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        #endregion
        #region ICanvasItemStatisticItemSettings properties

        private StatisticItem _statisticItem;
        public StatisticItem StatisticItem
        {
            get { return _statisticItem; }
            set { _statisticItem = value; }
        }

        #endregion
        #region  properties

        private string _groupTraitLabel;

        public string GroupTraitLabel
        {
            get { return _groupTraitLabel; }
            set { _groupTraitLabel = value; }
        }

        private string _listItemLabel;
        public string ListItemLabel
        {
            get { return _listItemLabel; }
            set { _listItemLabel = value; }
        }

        /// <summary>
        /// Null means no statistic is available. GetStatisticDataResult resets it at the start of
        /// every update.
        /// </summary>
        private StatisticalData _statisticalData;
        public StatisticalData StatisticalData
        {
            get { return _statisticalData; }
            set { _statisticalData = value; }
        }

        /// <summary>
        /// Holds the decimal digit count of the last value added in StatisticsDataAdd, not a value
        /// chosen per statistic.
        /// </summary>
        private int _decimalDigit;
        public int DecimalDigit
        {
            get { return _decimalDigit; }
            set { _decimalDigit = value; }
        }

        /// <summary>
        /// Builds a new one-element list on every read. It holds StatisticItem.ListItem even when
        /// that is null.
        /// </summary>
        public IEnumerable<IListItem> ListItems => new List<IListItem> { StatisticItem.ListItem };

        #endregion

        /// <summary>
        /// GroupSetting is assigned before anything reads GroupList, so GroupList is an empty list
        /// rather than null. SetPropertyData runs last so its styling overwrites the freshly
        /// constructed defaults.
        /// </summary>
        public StatisticLabelModel()
        {
            MinHeight_Px = MIN_HEIGHT;
            MinWidth_Px = MIN_WIDTH;
            StatisticLabelCaption = new HtLabel();
            ItemBackGround = new HtBackGround();
            DataBackGround = new HtBackGround();
            ListBorder = new HtBorder();
            GroupSetting = new Dictionary<GroupTrait, bool>();
            var defaultListItem = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.Data,
                                                    "UnreadableString1", "UnreadableString2", 2, null, "");
            StatisticItem = new StatisticItem(defaultListItem, true, true, true, true, true, true);
            SetPropertyData();
        }

        /// <summary>
        /// Dispatches on the DTO's Version. Only version 1 is readable, any other number throws
        /// NotSupportedException, and a null DTO throws InvalidReadDataApplicationException.
        /// </summary>
        public static StatisticLabelModel FromDTO(IStatisticLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("StatisticLabelModel_FromDTO", "dto is null");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }
            throw new NotSupportedException();
        }
        private static StatisticLabelModel FromDTO_V1(IStatisticLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            // A DTO that reports version 1 but is not the V1 class still fails here.
            StatisticLabelModelDTO_V1 item = dto as StatisticLabelModelDTO_V1;
            if (item == null)
            {
                throw new InvalidReadDataApplicationException("StatisticLabelModel_FromDTO_V1", "dto is not statisticLabelModelDTO_V1");
            }
            // The new model already owns style and statistic objects, so the saved values are
            // copied into them with CopyFrom instead of replacing the references.
            StatisticLabelModel statisticLabelModel = new StatisticLabelModel();
            statisticLabelModel.SetCanvasItemInfoProperties(item.ZOrder, item.PositionX_Px, item.PositionY_Px,
                                                            item.Height_Px, item.Width_Px);
            var value = new Dictionary<GroupTrait, bool>();
            // Keys and values are parallel lists paired by index. For example, keys [A, B] with
            // values [true, false] give {A: true, B: false}, and therefore GroupList [A]. The
            // values list must be at least as long as the keys list, and a repeated key makes
            // Dictionary.Add throw.
            for (var i = 0; i < item.GroupSettingItemsKey.Count; i++)
            {
                var groupTrait = GroupTrait.FromDTO(item.GroupSettingItemsKey[i]);
                value.Add(groupTrait, item.GroupSettingItemsValue[i]);
            }
            // Going through the property setter rebuilds GroupList from the loaded settings.
            statisticLabelModel.GroupSetting = value;
            statisticLabelModel.StatisticLabelCaption.CopyFrom(HtLabel.FromDTO(item.StatisticLabelCaption));
            statisticLabelModel.ItemBackGround.CopyFrom(HtBackGround.FromDTO(item.ItemBackGround));
            statisticLabelModel.DataBackGround.CopyFrom(HtBackGround.FromDTO(item.DataBackGround));
            statisticLabelModel.ListBorder.CopyFrom(HtBorder.FromDTO(item.ListBorder));
            // The user-defined information list is needed to resolve the saved statistic item.
            statisticLabelModel.StatisticItem.CopyFrom(StatisticItem.FromDTO(item.StatisticItem, userDef));
            return statisticLabelModel;
        }

        /// <summary>
        /// Produces the same version 1 DTO as ToDTO, typed as the general canvas item DTO.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO() => new StatisticLabelModelDTO_V1(this);

        public IStatisticLabelModelDTO ToDTO()
        {
            return new StatisticLabelModelDTO_V1(this);
        }

        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }

        public StatisticItem GetStatisticItem()
        {
            return StatisticItem;
        }

        /// <summary>
        /// The incoming map is cast to IDictionary before it is wrapped, so at runtime it must be a
        /// mutable dictionary type. The ReadOnlyDictionary is a view over that object, not a copy.
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        /// The statistic is computed first, the labels are set next, and the event is raised last.
        /// Listeners therefore always see the new StatisticalData and labels together.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            GetStatisticDataResult(dataTree, sessionInfo);
            // With no enabled group trait the label is empty. Otherwise only the first enabled
            // trait is shown.
            GroupTraitLabel = GroupList.Count == 0 ? string.Empty : GroupList[0].DispString();
            ListItemLabel = StatisticItem.ListItem == null ? string.Empty : StatisticItem.ListItem.DispString_Selected();
            CallUpdateValue(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// When no settings exist yet, the new map is adopted as is. Otherwise the current and new
        /// settings are merged by GroupTraitSettingModel.UpdateGroupList. Either path rebuilds
        /// GroupList through the setter.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }
            GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
        }

        /// <summary>
        /// Returns early and leaves StatisticalData null in three cases: no list item is selected,
        /// the item uses a user illuminant without the required session feature, or the tree has no
        /// parent target node.
        /// </summary>
        private void GetStatisticDataResult(DataTree dataTree, SessionInfo sessionInfo)
        {
            StatisticalData = null;
            if (StatisticItem.ListItem == null)
            {
                return;
            }
            {
                ColorListItem colorListItem = StatisticItem.ListItem as ColorListItem;
                // The property pattern matches only a ColorListItem whose observation condition
                // illuminant is USER. Any other item type passes this check.
                if (colorListItem is { ObservationConditionItem.Illuminant: IlluminantEnum.USER } && !sessionInfo.IsFeatureAvailable(10322))
                {
                    return;
                }
            }

            if (!DisplayNodeSelector.TryGetParentTargetNode(dataTree, out IDataTreeNode parentTargetNode))
            {
                return;
            }

            var calcStatisticsData = new List<double>();
            // The list is also cleared at the start of each row, so every row's sample holds
            // only that row's values.
            calcStatisticsData.Clear();

            // Each row of the parent node's evaluation gets its own group trait and its own
            // sample.
            for (var i = 0; i < parentTargetNode.Evaluation.Rows; i++)
            {
                calcStatisticsData.Clear();
                GroupTrait groupTrait;
                var parentGroupTrait = parentTargetNode.Evaluation.GetGroupTrait(i);
                // Rows whose trait has no match in GroupList are skipped, so an empty GroupList
                // produces no statistic.
                if (!GroupTraitSettingModel.TryGetGroupTrait(GroupList, parentGroupTrait, out groupTrait))
                {
                    continue;
                }

                // A grouped property uses the parent's own trait, and other properties use the one
                // matched from GroupList. When Properties is null the trait becomes null, and
                // GetEvaluationData then falls back to index 0.
                if (parentGroupTrait.Properties != null)
                {
                    groupTrait = GroupTraitSettingModel.IsGroupTraitGrouped(parentGroupTrait.Property) ? parentGroupTrait : groupTrait;
                }
                else
                {
                    groupTrait = null;
                }

                // Children that have their own children contribute their grandchildren instead of
                // themselves. The walk never goes deeper than two levels.
                foreach (var child in parentTargetNode.Children)
                {
                    if (child.Children.Count != 0)
                    {
                        foreach (var grandChild in child.Children)
                        {
                            StatisticsDataAdd(ref calcStatisticsData, grandChild, groupTrait);
                        }
                        continue;
                    }
                    StatisticsDataAdd(ref calcStatisticsData, child, groupTrait);
                }


                // A row that yields no values leaves any earlier StatisticalData in place.
                if (calcStatisticsData.Count <= 0)
                {
                    continue;
                }
                // Recomputed on each contributing row, so the final value covers the data
                // collected for the last such row.
                StatisticalData = CalcStatistics.Exec(calcStatisticsData);
            }
        }

        /// <summary>
        /// Data-scoped items are read per node regardless of trait. Other scopes use the group
        /// trait, or index 0 when no trait applies.
        /// </summary>
        private IEvaluationResult GetEvaluationData(IDataTreeNode dataTreeNode, GroupTrait groupTrait)
        {
            if (StatisticItem.ListItem.Scope == ListItemScope.Data)
            {
                return dataTreeNode.Evaluation.GetOrCalculateResult(StatisticItem.ListItem);
            }
            if (groupTrait != null)
            {
                return dataTreeNode.Evaluation.GetOrCalculateResult(groupTrait, StatisticItem.ListItem);
            }
            return dataTreeNode.Evaluation.GetOrCalculateResult(0, StatisticItem.ListItem);
        }

        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // For example, {A: true, B: false, C: true} gives [A, C].
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Sets the default look: a black, 15-point, normal-style caption in the default font, an
        /// opaque light gray item background, a white data background and a black border.
        /// </summary>
        private void SetPropertyData()
        {
            StatisticLabelCaption.Color = System.Drawing.Color.Black;
            StatisticLabelCaption.Font.SizeInPoints = 15;
            StatisticLabelCaption.Font.Style = HtFontStyle.Normal;
            StatisticLabelCaption.Font.Font = WelrevelFont.GetDefaultFont().Name;
            StatisticLabelCaption.Visible = true;

            ItemBackGround.BackColor = System.Drawing.Color.FromArgb(255, 192, 192, 192);
            DataBackGround.BackColor = System.Drawing.Color.White;

            ListBorder.BorderColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Only FromDTO calls this, to restore the saved layout.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }


        /// <summary>
        /// Numeric results are added directly. Colorimetric results arrive as strings and are
        /// parsed with double.TryParse using the current culture, and text that fails to parse is
        /// skipped. Every other result type is ignored. DecimalDigit is overwritten by each added
        /// value.
        /// </summary>
        private void StatisticsDataAdd(ref List<double> calcStatisticsData, IDataTreeNode evaluation, GroupTrait groupTrait)
        {
            var result = GetEvaluationData(evaluation, groupTrait);
            switch (result)
            {
                case NumericalEvaluationResult numericalResult:
                    calcStatisticsData.Add(numericalResult.Value);
                    DecimalDigit = numericalResult.DecimalDigit;
                    break;
                case ColorimetricEvaluationResult colorimetricEvaluationResult:
                {
                    var str = colorimetricEvaluationResult.Value;
                    if (double.TryParse(str, out double x))
                    {
                        calcStatisticsData.Add(x);
                        DecimalDigit = colorimetricEvaluationResult.DecimalDigit;
                    }
                    break;
                }
            }
        }
    }
}
