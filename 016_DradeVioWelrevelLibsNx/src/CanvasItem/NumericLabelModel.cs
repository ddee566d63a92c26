using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// The model class for NumericLabelModel
    /// </summary>
    public class NumericLabelModel : ICanvasItemModel, ICanvasItemGroupSettings, ICanvasItemNumericItemSetting, IListItemUserCanvasItem
    {
        #region "CONSTANTS and ENUMS"

        /// <summary>
        /// The minimum width
        /// </summary>
        private static readonly int MIN_WIDTH = 10;

        /// <summary>
        /// The minimum height
        /// </summary>
        private static readonly int MIN_HEIGHT = 10;

        /// <summary>
        /// The no-display data constant
        /// </summary>
        private static readonly string NO_DISPLAY_DATA = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(34298); //"";

        #endregion "CONSTANTS and ENUMS"

        #region "Static Fields"

        /// <summary>
        /// The judgement settings
        /// </summary>
        private static JudgementSettings _judgementSettings;

        #endregion "Static Fields"

        #region "Fields"

        /// <summary>
        /// The group setting
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        private EventHandler CallUpdateValueEvent = delegate { };

        #endregion "Fields"

        #region "Constructor"

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLabelModel"/> class.
        /// </summary>
        public NumericLabelModel()
        {
            ItemType = CanvasItemCode.NumericLabel;
            ObjectType = CanvasObjectType.Data;
            MinHeight_Px = MIN_HEIGHT;
            MinWidth_Px = MIN_WIDTH;
            CaptionLabel = new HtNumericCaptionLabel();
            BackGround = new HtBackGround();
            Border = new HtBorder();
            SetLocalSetting();
            SetPropertyData();
        }

        public event EventHandler CallUpdateValue
        {
            add { CallUpdateValueEvent += value; }
            remove { CallUpdateValueEvent -= value; }
        }

        #endregion "Constructor"

        #region "Properties"

        /// <summary>
        /// The numeric item property
        /// </summary>
        private NumericItem _numericItem;

        /// <summary>
        /// The get/set of IsTargetNode property
        /// </summary>
        private bool _isTargetNode;

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public CanvasItemCode ItemType { get; }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>
        /// The type of the object.
        /// </value>
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Gets or sets the z order.
        /// </summary>
        /// <value>
        /// The z order.
        /// </value>
        public int ZOrder { get; set; }

        /// <summary>
        /// Gets or sets the position x px.
        /// </summary>
        /// <value>
        /// The position x px.
        /// </value>
        public double PositionX_Px { get; set; }

        /// <summary>
        /// Gets or sets the position y px.
        /// </summary>
        /// <value>
        /// The position y px.
        /// </value>
        public double PositionY_Px { get; set; }

        /// <summary>
        /// Gets or sets the minimum height px.
        /// </summary>
        /// <value>
        /// The minimum height px.
        /// </value>
        public double MinHeight_Px { get; private set; }

        /// <summary>
        /// Gets or sets the minimum width px.
        /// </summary>
        /// <value>
        /// The minimum width px.
        /// </value>
        public double MinWidth_Px { get; private set; }

        /// <summary>
        /// Gets or sets the height px.
        /// </summary>
        /// <value>
        /// The height px.
        /// </value>
        public double Height_Px { get; set; }

        /// <summary>
        /// Gets or sets the width px.
        /// </summary>
        /// <value>
        /// The width px.
        /// </value>
        public double Width_Px { get; set; }

        /// <summary>
        /// Gets or sets the caption label.
        /// </summary>
        /// <value>
        /// The caption label.
        /// </value>
        public HtNumericCaptionLabel CaptionLabel { get; }

        /// <summary>
        /// Gets or sets the text wrapping.
        /// </summary>
        /// <value>
        /// The text wrapping.
        /// </value>
        public int TextWrapping { get; set; }

        /// <summary>
        /// Gets or sets the back ground.
        /// </summary>
        /// <value>
        /// The back ground.
        /// </value>
        public HtBackGround BackGround { get; set; }

        /// <summary>
        /// Gets or sets the border.
        /// </summary>
        /// <value>
        /// The border.
        /// </value>
        public HtBorder Border { get; set; }

        /// <summary>
        /// Gets or sets the margin.
        /// </summary>
        /// <value>
        /// The margin.
        /// </value>
        public double Margin { get; set; }

        /// <summary>
        /// Gets or sets the group setting.
        /// </summary>
        /// <value>
        /// The group setting.
        /// </value>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting {
            get { return _groupSetting; }
            set {
                _groupSetting = value;
                // GroupList is rebuilt from the new dictionary on every assignment, so
                // GroupSetting and GroupList never disagree; assigning null throws here, because
                // Where runs over the argument at once.
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        /// Gets or sets the group list.
        /// </summary>
        /// <value>
        /// The group list.
        /// </value>
        public IList<GroupTrait> GroupList { get; private set; }

        /// <summary>
        /// Gets or sets the numeric item.
        /// </summary>
        /// <value>
        /// The numeric item.
        /// </value>
        public NumericItem NumericItem { get => _numericItem; set => _numericItem = value; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is target node.
        /// </summary>
        /// <value><c>true</c> if this instance is target node; otherwise, <c>false</c>.</value>
        public bool IsTargetNode { get => _isTargetNode; private set => _isTargetNode = value; }

        public IEnumerable<IListItem> ListItems {
            get {
                List<IListItem> list = new List<IListItem>();
                // The list always holds exactly one entry, which may be null if the numeric item
                // has no list item.
                list.Add(NumericItem.ListItem);
                return list;
            }
        }

        /// <summary>
        /// This property uses a static field, so setting JudgementSettings on any instance changes
        /// the rules for every numeric label; the colour code above reads it without a null check.
        /// </summary>
        public JudgementSettings JudgementSettings { get => _judgementSettings; set => _judgementSettings = value; }
        public bool IsJudgementEnabled { get; set; }

        #endregion "Properties"

        #region "Methods"

        /// <summary>
        /// Froms the dto based on the dataModel version.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <returns>NumericLabelModel.</returns>
        /// <exception cref="InvalidReadDataApplicationException">nullDTO</exception>
        /// <exception cref="NotSupportedException"></exception>
        public static NumericLabelModel FromDTO(INumericLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            // Version selects the matching DTO class; each versioned mapper casts again and throws
            // if the object is not that class.
            if (dto == null) {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5932), ""); //"nullDTO");
            }
            switch (dto.Version) {
                case 1:
                    return FromDTO_V1(dto, userDef);

                case 2:
                    return FromDTO_V2(dto, userDef);

                case 3:
                    return FromDTO_V3(dto, userDef);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Froms the DTO_ v1 Mapping
        /// </summary>
        /// <param name="dto">DTO of version v1</param>
        /// <param name="userDef">User define information</param>
        /// <returns>Numeric Label Model instance</returns>
        /// <exception cref="InvalidReadDataApplicationException">nullDTO</exception>
        private static NumericLabelModel FromDTO_V1(INumericLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            var _dto = dto as NumericLabelModelDTO_V1;
            if (_dto == null) {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), ""); //"nullDTO");
            }

            NumericLabelModel model = new NumericLabelModel();
            model.SetCanvasItemInfoProperties(_dto.ZOrder, _dto.PositionX_Px, _dto.PositionY_Px, _dto.Height_Px, _dto.Width_Px);
            model.TextWrapping = _dto.TextWrapping;

            Dictionary<GroupTrait, bool> groupTraitSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < _dto.GroupSettingItemsKey.Count; i++) {
                GroupTrait group = GroupTrait.FromDTO(_dto.GroupSettingItemsKey[i]);
                // Keys and values are parallel lists matched by index; a value list shorter than
                // the key list throws, and a repeated key throws from Dictionary.Add.
                groupTraitSetting.Add(group, _dto.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupTraitSetting;
            model.CaptionLabel.CopyFrom(HtNumericCaptionLabel.FromDTO(_dto.CaptionLabel));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(_dto.BackGround));
            model.Border.CopyFrom(HtBorder.FromDTO(_dto.Border));
            // The parts are copied into objects the constructor made rather than replaced, because
            // CaptionLabel has no setter and other code may hold these instances.
            model.NumericItem.CopyFrom(NumericItem.FromDTO(_dto.NumericItem, userDef));
            // Version 1 has no margin, so 0 is used.
            model.Margin = 0.0;
            // Versions 1 and 2 have no judgement switch and load with judgement enabled; only
            // version 3 stores it.
            model.IsJudgementEnabled = true;
            return model;
        }

        /// <summary>
        /// From DTO_ V2 Mapping
        /// </summary>
        /// <param name="dto">DTO of version v2</param>
        /// <param name="userDef">User define information</param>
        /// <returns>Numeric Label Model instance</returns>
        /// <exception cref="InvalidReadDataApplicationException">nullDTO</exception>
        private static NumericLabelModel FromDTO_V2(INumericLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            var _dto = dto as NumericLabelModelDTO_V2;
            if (_dto == null) {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), ""); //"nullDTO");
            }

            NumericLabelModel model = new NumericLabelModel();
            model.SetCanvasItemInfoProperties(_dto.ZOrder, _dto.PositionX_Px, _dto.PositionY_Px, _dto.Height_Px, _dto.Width_Px);
            model.TextWrapping = _dto.TextWrapping;
            Dictionary<GroupTrait, bool> groupTraitSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < _dto.GroupSettingItemsKey.Count; i++) {
                GroupTrait group = GroupTrait.FromDTO(_dto.GroupSettingItemsKey[i]);
                groupTraitSetting.Add(group, _dto.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupTraitSetting;

            model.CaptionLabel.CopyFrom(HtNumericCaptionLabel.FromDTO(_dto.CaptionLabel));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(_dto.BackGround));
            model.Border.CopyFrom(HtBorder.FromDTO(_dto.Border));
            model.NumericItem.CopyFrom(NumericItem.FromDTO(_dto.NumericItem, userDef));
            model.Margin = _dto.Margin;
            model.IsJudgementEnabled = true;
            return model;
        }

        /// <summary>
        /// From DTO_ V3 Mapping
        /// </summary>
        /// <param name="dto">DTO of version v3</param>
        /// <param name="userDef">User define information</param>
        /// <returns>Numeric Label Model instance</returns>
        /// <exception cref="InvalidReadDataApplicationException">nullDTO</exception>
        private static NumericLabelModel FromDTO_V3(INumericLabelModelDTO dto, UserDefinedInformationList userDef)
        {
            var _dto = dto as NumericLabelModelDTO_V3;
            if (_dto == null) {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), ""); //"nullDTO");
            }

            NumericLabelModel model = new NumericLabelModel();
            model.SetCanvasItemInfoProperties(_dto.ZOrder, _dto.PositionX_Px, _dto.PositionY_Px, _dto.Height_Px, _dto.Width_Px);
            model.TextWrapping = _dto.TextWrapping;
            Dictionary<GroupTrait, bool> groupTraitSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < _dto.GroupSettingItemsKey.Count; i++) {
                GroupTrait group = GroupTrait.FromDTO(_dto.GroupSettingItemsKey[i]);
                groupTraitSetting.Add(group, _dto.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupTraitSetting;

            model.CaptionLabel.CopyFrom(HtNumericCaptionLabel.FromDTO(_dto.CaptionLabel));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(_dto.BackGround));
            model.Border.CopyFrom(HtBorder.FromDTO(_dto.Border));
            model.NumericItem.CopyFrom(NumericItem.FromDTO(_dto.NumericItem, userDef));
            model.Margin = _dto.Margin;
            model.IsJudgementEnabled = _dto.IsJudgementEnabled;
            return model;
        }

        /// <summary>
        /// To the ICanvasItemModelDTO.
        /// </summary>
        /// <returns>ICanvasItemModelDTO.</returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Saving always writes the newest format, version 3, so a version 1 or 2 layout is
            // upgraded when it is saved again.
            return new NumericLabelModelDTO_V3(this);
        }

        /// <summary>
        /// To the dto.
        /// </summary>
        /// <returns>INumericLabelModelDTO.</returns>
        public INumericLabelModelDTO ToDTO()
        {
            return new NumericLabelModelDTO_V3(this);
        }

        /// <summary>
        /// Updates to the data.
        /// </summary>
        /// <param name="dataTree">The data tree.</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // With no enabled group the lookup falls back to GroupTrait.NoTrait; with several,
            // only the first enabled one is used for tolerance data.
            GroupTrait groupTrait = GroupTrait.NoTrait;
            if (GroupList.Count > 0) {
                groupTrait = GroupList[0];
            }

            // The "not available" text is the default shown when an item exists but GetData
            // returns null or empty, for example when no evaluation node is selected.
            string resultValue = new NotAvailableEvaluationResult().ToDispObject().ToString();
            string labelString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(34298); //string.Empty;
            if (NumericItem.ListItem != null) {
                string value = GetData(dataTree, NumericItem.ListItem, groupTrait);
                if (!string.IsNullOrEmpty(value)) {
                    resultValue = value;
                }
                // The gloss item gets no label; its value text is still shown.
                if (NumericItem.ListItem.Id != (int)ListItemCode.Gloss_8deg) {
                    labelString = NumericItem.ListItem.DispString_Selected();
                }
                else {
                    //do not show label for "gloss" item
                    labelString = string.Empty;
                }
            }
            else {
                // With no list item both texts stay empty rather than showing the "not available"
                // text.
                resultValue = string.Empty;
            }

            this.CaptionLabel.Label.Text = resultValue;
            this.CaptionLabel.TextLabel = labelString;

            // Listeners are raised after both texts are written, so a handler reads the finished
            // caption; the empty default delegate means this never needs a null check.
            this.CallUpdateValueEvent(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }

        /// <summary>
        /// Updates the value to display
        /// </summary>
        /// <param name="selectedMeasData">The list of selected data.</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// Gets the group setting.
        /// </summary>
        /// <returns>IReadOnlyDictionary&lt;GroupTrait, System.Boolean&gt;.</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return this.GroupSetting;
        }

        /// <summary>
        /// Gets the numeric item.
        /// </summary>
        /// <returns>NumericItem</returns>
        public NumericItem GetNumericItem()
        {
            return NumericItem;
        }

        /// <summary>
        /// Updates the group list.
        /// </summary>
        /// <param name="newGroupSetting">The new group setting.</param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // When nothing is configured yet, the new setting is taken as is; otherwise the
            // existing flags are merged with it. The cast throws if the argument does not
            // implement IDictionary.
            if (GroupSetting.Count <= 0) {
                this.GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>(
                    (IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }
            GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting,
                                 false);
        }

        /// <summary>
        /// Update data that contains group setting.
        /// </summary>
        /// <param name="dataTree">The data tree.</param>
        /// <param name="groupSetting">The group setting.</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The given setting is wrapped, not copied, so later changes to the caller's
            // dictionary show through GroupSetting, but GroupList is not rebuilt for them.
            GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            JudgementSettings = judgementSettings;
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            JudgementSettings = judgementSettings;
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Updates the judgement settings method
        /// </summary>
        /// <param name="result">The evaluation result</param>
        /// <param name="judgement">The judgement</param>
        /// <returns>The judgement string</returns>
        private string UpdateJudgementSettings(IEvaluationResult result, string judgement)
        {
            // Signal colour items have only within and out of range rules; a warning verdict falls
            // to the default, showing "not available" and keeping the current colours.
            if (NumericItem.ListItem is SignalColorListItem) {
                switch (result.Judgement) {
                    case Judgement.OK:

                        // ColorTranslator.FromHtml throws on a malformed colour code, so a bad
                        // rule string stops the whole update.
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.SignalColorIndexRule.ColorCode_WithinRange_BackGround);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.SignalColorIndexRule.ColorCode_WithinRange_ForeGround);
                        judgement = JudgementSettings.SignalColorIndexRule.DisplayText_WithinRange;
                        break;

                    case Judgement.NG:
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.SignalColorIndexRule.ColorCode_OutofRange_BackGround);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.SignalColorIndexRule.ColorCode_OutofRange_ForeGround);
                        judgement = JudgementSettings.SignalColorIndexRule.DisplayText_OutofRange;
                        break;

                    // Colours are not reset here, so the back and fore colours from an earlier
                    // verdict stay after an unrecognised one.
                    default:
                        judgement = new NotAvailableEvaluationResult().ToDispObject().ToString();
                        break;
                }
            }
            else {
                switch (result.Judgement) {
                    case Judgement.OK:
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementOK);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementOK);
                        judgement = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementOK;
                        break;

                    case Judgement.NG:
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementNG);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementNG);
                        judgement = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementNG;
                        break;

                    case Judgement.Warning:
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementWN);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementWN);
                        judgement = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementWN;
                        break;

                    default:
                        judgement = new NotAvailableEvaluationResult().ToDispObject().ToString();
                        break;
                }
            }

            return judgement;
        }

        /// <summary>
        /// Gets the dat.
        /// </summary>
        /// <param name="dataTree">The data tree.</param>
        /// <param name="listItem">The list item.</param>
        /// <returns>System.String.</returns>
        private string GetData(DataTree dataTree, IListItem listItem, GroupTrait groupTrait)
        {
            // Tolerance limits come from the target's tolerance tables, not from an evaluation
            // result, so they skip node lookup and judgement colouring altogether.
            if (NumericItem.DisplayItem == DisplayItemEnum.UpperToleranceData ||
                NumericItem.DisplayItem == DisplayItemEnum.LowerToleranceData) {
                return RetrieveToleranceData(dataTree, listItem, groupTrait);
            }
            IDataTreeNode node = GetEvaluationNode(dataTree);
            IEvaluationResult result = null;
            // Single-scope items are read straight from the node; group-scope items need the row
            // matching an enabled group trait, which GetEvaluationResult finds.
            if (listItem.Scope == ListItemScope.Data) {
                result = node?.Evaluation.GetOrCalculateResult(listItem);
            }
            else {
                result = GetEvaluationResult(node, listItem);
            }

            if (result == null) {
                return string.Empty;
            }
            if (result.ToDispObject() == null) {
                return string.Empty;
            }

            // A judgement-type result is always coloured and shown as verdict text, whatever
            // DisplayItem or IsJudgementEnabled says; only other results go through
            // SetNumreicDisplayData.
            if (result is JudgeEvaluationResult) {
                switch (result.Judgement) {
                    case Judgement.OK:
                        //Color online
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementOK);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementOK);
                        return JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementOK;

                    case Judgement.NG:
                        //Color online
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementNG);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementNG);
                        return JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementNG;

                    case Judgement.Warning:
                        //Color online
                        BackGround.BackColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundTotalJudgementWN);
                        CaptionLabel.Label.Color = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundTotalJudgementWN);
                        return JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementWN;

                    default:
                        return new NotAvailableEvaluationResult().ToDispObject().ToString();
                }
            }

            string displayData = SetNumreicDisplayData(result);
            return displayData;
        }

        /// <summary>
        /// Set and return the ToDispObject() result
        /// </summary>
        /// <param name="result">The evaluation result</param>
        /// <returns>The Numeric Display data</returns>
        private string SetNumreicDisplayData(IEvaluationResult result)
        {
            string value;
            //Result for Color Assessment
            ColorAssessmentEvaluationResult colResult = result as ColorAssessmentEvaluationResult;

            // Colour assessment results show value, separator and translated evaluation text
            // unless the rule asks for the text only, in which case the result's own display
            // object is used.
            if (colResult != null && !JudgementSettings.ColorAssessmentRule.IsShowEvaluationTextOnly) {
                var evaluationText = TheGlobalization.Default.T(colResult.IDS);
                value = colResult.Value + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(23638) + evaluationText;
            }
            else {
                value = result.ToDispObject().ToString();
            }

            string _spaceBetweenResult = new string(' ', 5);
            //for target
            if (NumericItem.MeasurementType.IsTarget) {
                if (NumericItem.DisplayItem == DisplayItemEnum.NumericJudgemnt) {
                    return value + _spaceBetweenResult + new NotAvailableEvaluationResult().ToDispObject().ToString();
                }
                return value;
            }

            //for None
            if (NumericItem.DisplayItem == DisplayItemEnum.None) {
                return value;
            }

            //for PASS/FAIL
            string judgement = string.Empty;

            // With judgement disabled the colours are left as they were and the judgement part is
            // empty, so Judgement mode shows an empty string and the other modes end in five
            // trailing spaces.
            if (IsJudgementEnabled) {
                judgement = UpdateJudgementSettings(result, judgement);
            }

            //Return judgement string text. Do not show numeric data in the Label
            if (NumericItem.DisplayItem == DisplayItemEnum.Judgement) {
                return judgement;
            }

            //Numberic Data and judgement text.
            return value + _spaceBetweenResult + judgement;
        }

        /// <summary>
        /// Gets the evaluation node.
        /// </summary>
        /// <param name="dataTree">The data tree.</param>
        /// <returns>IDataTreeNode.</returns>
        private IDataTreeNode GetEvaluationNode(DataTree dataTree)
        {
            IDataTreeNode node = null;
            IDataTreeNode selectedNode = dataTree.TheCurrentSelectedNode;
            // IsTargetNode is reset on every lookup and nothing in this method sets it true.
            IsTargetNode = false;
            // A target with a master target reads from the master target node, and a target
            // without one reads from the plain target node; in both cases a node with no
            // evaluation gives null.
            if (NumericItem.MeasurementType.IsTarget && NumericItem.MeasurementType.HasMasterTarget) {
                IDataTreeNode materNode = GraphDataUtil.GetMaterTargetData(selectedNode);
                if (materNode == null || !materNode.HasEvaluation) {
                    return node;
                }

                node = materNode;
            }
            else if (NumericItem.MeasurementType.IsTarget && !NumericItem.MeasurementType.HasMasterTarget) {
                IDataTreeNode materNode = GraphDataUtil.GetTargetData(selectedNode);
                if (materNode == null || !materNode.HasEvaluation) {
                    return node;
                }

                node = materNode;
            }
            else if (NumericItem.MeasurementType.IsSample) {

                var currentSampleSelectedNodeData = selectedNode;
                if (currentSampleSelectedNodeData == null) {
                    return null;
                }
                // Sample values are shown only while an evaluation node is selected; selecting a
                // target or grouping node leaves the label at its fallback text.
                if (currentSampleSelectedNodeData.NodeType != DataTreeNodeTypeID.EvaluationNodeID) {
                    return null;
                }
                // The node actually shown can differ from the tree selection, so the display
                // selector's node replaces the selected one from here on.
                currentSampleSelectedNodeData = DisplayNodeSelector.GetDisplayNode(dataTree);
                if (currentSampleSelectedNodeData == null) {
                    return null;
                }
                // In virtual target relation mode the display node is used directly; otherwise it
                // is looked up again among its parent's children by InternalDataGUID, giving null
                // if no sibling matches.
                if (dataTree.TargetRelationMode == DataTreeTargetRelationMode.WorkingTarget) {
                    node = currentSampleSelectedNodeData;
                }
                else {
                    if (!currentSampleSelectedNodeData.HasParent) {
                        return null;
                    }
                    IDataTreeNode parentNode = currentSampleSelectedNodeData.Parent;
                    if (parentNode == null) {
                        return null;
                    }
                    if (parentNode.Children.Count == 0) {
                        return null;
                    }
                    node = parentNode.Children.Where(x => x.InternalDataGUID == currentSampleSelectedNodeData.InternalDataGUID).FirstOrDefault();

                }
            }
            return node;
        }

        /// <summary>
        /// Gets the evaluation result.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="listItem">The list item.</param>
        /// <returns>IEvaluationResult.</returns>
        private IEvaluationResult GetEvaluationResult(IDataTreeNode node, IListItem listItem)
        {
            if (node == null) {
                return null;
            }
            IEvaluationResult result = null;
            // The loop does not stop at the first match, so when several rows match an enabled
            // trait the last matching row's result wins.
            for (int i = 0; i < node.Evaluation.Rows; i++) {
                GroupTrait rowGroupTrait = node.Evaluation.GetGroupTrait(i);
                GroupTrait myGroupTrait;
                if (GroupTraitSettingModel.TryGetGroupTrait(GroupList, rowGroupTrait, out myGroupTrait)) {
                    if (rowGroupTrait.Properties != null) {
                        // Rows whose own trait counts as grouped are queried with the row's trait;
                        // otherwise the configured trait that matched is used as the key.
                        GroupTrait actualGroupTrait = GroupTraitSettingModel.IsGroupTraitGrouped(rowGroupTrait.Property) ? rowGroupTrait : myGroupTrait;
                        result = node?.Evaluation.GetOrCalculateResult(actualGroupTrait, listItem);
                    }
                    else {
                        // A row whose trait has no properties is read as row 0.
                        result = node?.Evaluation.GetOrCalculateResult(0, listItem);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the local setting.
        /// </summary>
        private void SetLocalSetting()
        {
            ColorListItem colorLItem =
                new ColorListItem((int)ListItemCode.A1ChromaPT, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank,
                    IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61286), //"未選択"
                    IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61326), //"未選択"
                    2 /* the default digit count */, null, "");
            // The default item is a group-scope item with numeric display, so a new label has a
            // valid NumericItem and UpdateData never meets a null one.
            this.NumericItem = new NumericItem(colorLItem, new MeasurementType(), DisplayItemEnum.Numeric);
            // Starting with an empty setting builds an empty GroupList, which UpdateData and
            // UpdateGroupList read without null checks.
            this.GroupSetting = new Dictionary<GroupTrait, bool>();
        }

        /// <summary>
        /// Sets the property data.
        /// </summary>
        private void SetPropertyData()
        {
            CaptionLabel.Label.Visible = true;
            CaptionLabel.Label.Color = Color.Black;
            CaptionLabel.TextHorizontalAlignment = HtHorizontalAlignment.Right;
            CaptionLabel.Label.Font.SizeInPoints = 15.0;
            CaptionLabel.Label.Font.Style = HtFontStyle.Normal;
            CaptionLabel.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;
            BackGround.BackColor = Color.Transparent;
            Border.BorderColor = Color.Transparent;
            Border.BorderThickness.EditValue = 1.0;
            IsJudgementEnabled = true;
        }

        /// <summary>
        /// Sets the canvas item information properties.
        /// </summary>
        /// <param name="zOrder">The z order.</param>
        /// <param name="positionX_Px">The position x px.</param>
        /// <param name="positionY_Px">The position y px.</param>
        /// <param name="height_Px">The height px.</param>
        /// <param name="width_Px">The width px.</param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }

        /// <summary>
        /// Sets the group trait list.
        /// </summary>
        /// <param name="groupSetting">The group setting.</param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // GroupList keeps only traits whose flag is true, in the dictionary's enumeration
            // order; UpdateData reads GroupList[0] as the trait for tolerance lookups, so that
            // order decides which group's tolerance is shown.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Retrieves the tolerance data.
        /// </summary>
        /// <param name="dataTree">The data tree.</param>
        /// <param name="listItem">The list item.</param>
        /// <param name="groupTrait">The group trait.</param>
        /// <returns>System.String.</returns>
        private string RetrieveToleranceData(DataTree dataTree, IListItem listItem, GroupTrait groupTrait)
        {
            IDataTreeNode targetTreeNode;
            if (!TryGetTargetTreeNode(dataTree, out targetTreeNode) || targetTreeNode == null) {
                return NO_DISPLAY_DATA;
            }

            ITolerance tolerance;
            if (!TryGetTargetTolerance(targetTreeNode, groupTrait, listItem, out tolerance) || tolerance == null) {
                return NO_DISPLAY_DATA;
            }

            // Upper/lower tolerances serve both limits; a norm tolerance has only a distance, so
            // asking it for a lower limit falls through to no display data.
            UpperLowerTolerance upperLowerTolerance = tolerance as UpperLowerTolerance;
            if (upperLowerTolerance != null) {
                if (NumericItem.DisplayItem == DisplayItemEnum.UpperToleranceData) {
                    return DecimalDigitFormatString(upperLowerTolerance.Upper.Enabled, upperLowerTolerance.Upper.Value, listItem.Id);
                }

                if (NumericItem.DisplayItem == DisplayItemEnum.LowerToleranceData) {
                    return DecimalDigitFormatString(upperLowerTolerance.Lower.Enabled, upperLowerTolerance.Lower.Value, listItem.Id);
                }
            }
            else {
                NormTolerance normTolerance = tolerance as NormTolerance;
                if (normTolerance != null) {
                    // We only have an upper :-) Not a lower ;-)
                    if (NumericItem.DisplayItem == DisplayItemEnum.UpperToleranceData) {
                        return DecimalDigitFormatString(normTolerance.Distance.Enabled, normTolerance.Distance.Value, listItem.Id);
                    }
                }
            }

            // Invalid DisplayItem
            return NO_DISPLAY_DATA;
        }

        /// <summary>
        /// Retrives treetode that is a target or master target node.
        /// </summary>
        /// <param name="dataTree">the data tree.</param>
        /// <param name="targetTreeNode">The targettreenode. If failure, returns null.</param>
        /// <returns>bool. True if successfuly retrived, otherwise false.</returns>
        private bool TryGetTargetTreeNode(DataTree dataTree, out IDataTreeNode targetTreeNode)
        {
            targetTreeNode = null;
            IDataTreeNode selectedNode = dataTree.TheCurrentSelectedNode;
            if (selectedNode == null) {
                return false;
            }

            // Samples and targets without a master look up the plain target; a target with a
            // master needs a master, working or evaluation node to be selected.
            if (NumericItem.MeasurementType.IsSample || (NumericItem.MeasurementType.IsTarget && !NumericItem.MeasurementType.HasMasterTarget)) {
                targetTreeNode = GraphDataUtil.GetTargetData(selectedNode);
                if (targetTreeNode == null || !targetTreeNode.HasEvaluation) {
                    return false;
                }
            }
            else if (NumericItem.MeasurementType.IsTarget && NumericItem.MeasurementType.HasMasterTarget) {
                // Selecting a plain target node while the item asks for a master target gives no
                // tolerance at all.
                if (selectedNode.NodeType == DataTreeNodeTypeID.TargetEvaluationNodeID) {
                    return false;
                }

                if (selectedNode.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID ||
                    selectedNode.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID) {
                    targetTreeNode = GraphDataUtil.GetMaterTargetData(selectedNode);
                    if (targetTreeNode == null || !targetTreeNode.HasEvaluation) {
                        return false;
                    }
                }
                else if (selectedNode.NodeType == DataTreeNodeTypeID.EvaluationNodeID) {
                    if (!selectedNode.HasParent) {
                        return false;
                    }

                    // For an evaluation node the master target is found from its parent, so a
                    // parentless evaluation node gives no data.
                    targetTreeNode = GraphDataUtil.GetMaterTargetData(selectedNode.Parent);
                    if (targetTreeNode == null || !targetTreeNode.HasEvaluation) {
                        return false;
                    }
                }
            }
            else {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries the get target tolerance.
        /// </summary>
        /// <param name="targetNode">The target node.</param>
        /// <param name="group">The group.</param>
        /// <param name="listItem">The list item.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>System.Boolean.</returns>
        private bool TryGetTargetTolerance(IDataTreeNode targetNode, GroupTrait group, IListItem listItem, out ITolerance tolerance)
        {
            // The out value starts as the null tolerance, so callers see a non-null object even
            // when this returns false.
            tolerance = NullTolerance.TheInstance;
            Target target;
            if (!GraphDataUtil.TryGetTarget(targetNode, out target)) {
                return false;
            }

            GroupTrait trait = null;
            bool hasTargetBank = false;
            for (int i = 0; i < targetNode.Evaluation.Rows; i++) {
                trait = targetNode.Evaluation.GetGroupTrait(i);
                GroupTrait myGroupTrait;
                // Only the single trait picked by UpdateData is matched; the first row that
                // matches fixes the bank key used below.
                if (GroupTraitSettingModel.TryGetGroupTrait(new List<GroupTrait>() { group }, trait, out myGroupTrait)) {
                    hasTargetBank = true;
                    break;
                }
            }

            if (!hasTargetBank) {
                return false;
            }

            BankTolerance bankTolerance;
            if (!target.Tolerances.TryGetValue(trait, out bankTolerance)) {
                return false;
            }

            // A tolerance missing from the group's bank falls back to the target's total
            // tolerance; only when both are missing is the lookup a failure.
            tolerance = bankTolerance.TryGetTolerance(listItem);
            if (tolerance is NullTolerance) {
                tolerance = target.Tolerances.TotalTolerance.TryGetTolerance(listItem);
                if (tolerance is NullTolerance) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the string formatted to specified decimal digit.
        /// </summary>
        /// <param name="enabled">The enabled flag.</param>
        /// <param name="value">The value.</param>
        /// <param name="listItemId">The list item identifier.</param>
        /// <returns>string formatted with listitem decimal format</returns>
        private string DecimalDigitFormatString(bool enabled, double value, int listItemId)
        {
            // A disabled limit shows no display data instead of its stored number.
            if (!enabled) {
                return NO_DISPLAY_DATA;
            }
            // A negative default digit count from the factory is clamped to 0, since a negative
            // count is not a valid format precision.
            int decimalDigit = ListItemFactory.GetDefaultDecimalDigit((ListItemCode)listItemId);
            if (decimalDigit < 0) {
                decimalDigit = 0;
            }

            // Note that ToString("F" + N) is the same as ToString("N" + N) EXCEPT the comma separator for numbers over 999!
            // Use F so to not get the separator.
            return value.ToString("F" + decimalDigit);
        }

        #endregion "Methods"
    }
}
