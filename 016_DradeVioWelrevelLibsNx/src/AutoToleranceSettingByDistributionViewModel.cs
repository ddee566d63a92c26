/*
 * Backs a dialog that fits an automatic tolerance ellipsoid to the distribution of a target's data
 * and shows the effect on graphs. The constructor fills the group-trait, observer, illuminant and
 * user-illuminant choice lists from the model and the target, builds a child tolerance-table view
 * model, then picks a starting observation condition. Run asks the model to fit an ellipsoid for
 * the chosen trait and condition, adds an auto-adjust column to the table when none exists for
 * that condition, writes the ellipsoid into matching cells, rebuilds Target.Tolerances and redraws
 * the graphs. OK writes the table back to the target, saves through the model and closes; Cancel
 * only closes.
 */
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class AutoToleranceSettingByDistributionViewModel : ViewModelBase
    {
        /// <summary>
        /// Exposed through WarningLevelMaxValue and WarningLevelMinValue, giving a range of 0 to
        /// 100; the WarningLevel setter itself does not clamp to it.
        /// </summary>
        static readonly int _defaultWarningLevelMaxValue = 100;
        static readonly int _defaultWarningLevelMinValue = 0;

        /// <summary>
        /// Set once in the constructor; it supplies the target, the editing tolerance set, user
        /// illuminants, list-item history and graph data, and every save, cancel, fit and graph
        /// update is delegated to it.
        /// </summary>
        AutoToleranceSettingByDistributionModel _model = null;
        /// <summary>
        /// Filled by SetObserverIlluminant with exactly two entries, Deg2 then Deg10.
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<ObserverItem>> _observerItemList = new ObservableCollection<WelrevelComboBoxItem<ObserverItem>>();
        /// <summary>
        /// Holds each IlluminantEnum value except NONE; the USER entry is removed when the model
        /// has no user illuminants.
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> _illuminantItemList = new ObservableCollection<WelrevelComboBoxItem<IlluminantItem>>();
        /// <summary>
        /// One entry per user illuminant document in the model; stays empty when there are none.
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> _userIlluminantList = new ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>>();
        WelrevelComboBoxItem<ObserverItem> _selectedObserverItem = null;
        WelrevelComboBoxItem<IlluminantItem> _selectedIlluminantItem = null;
        WelrevelComboBoxItem<UserIlluminantItem> _selectedUserIlluminantItem = null;

        /// <summary>
        /// One entry per group trait of Target.Data, filled by SetGroupTrait; the selected trait
        /// picks which bank row Run and Reset change and which data the model fits.
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<GroupTrait>> _groupTraitItems = new ObservableCollection<WelrevelComboBoxItem<GroupTrait>>();
        WelrevelComboBoxItem<GroupTrait> _selectedGroupTrait = null;

        /// <summary>
        /// Child view model for the bank tolerance table; its first row supplies the list items Run
        /// extends, and its cells are searched when choosing the starting observation condition.
        /// </summary>
        private ToleranceSettingViewModel _toleranceSettingViewModel;

        /// <summary>
        /// Starts from the model's warning level and is copied into ToleranceSettingVM each time a
        /// fit succeeds.
        /// </summary>
        int _warningLevel;
        SessionInfo _sessionInfo = null;

        /// <summary>
        /// Created in the constructor and raised by the three Show...MessageWindow methods for the
        /// view to display.
        /// </summary>
        readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;

        /// <summary>
        /// ”ۍXƒ{ƒ^ƒ“
        /// </summary>
        public ICommand OkCommand { get; set; }
        /// <summary>
        /// ƒLƒƒƒ“ƒZƒ‹ƒ{ƒ^ƒ“
        /// </summary>
        public ICommand CancelCommand { get; set; }
        /// <summary>
        /// ŽÀsƒ{ƒ^ƒ“
        /// </summary>
        public ICommand RunCommand { get; set; }

        /// <summary>
        /// Called by both OK and Cancel with no null check, so the view has to assign it before
        /// either command runs.
        /// </summary>
        public Action CloseAction { get; set; }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest => _messageWindowRequest;
        /// <summary>
        /// The constructor sets this to true and only OkClick sets it false, so after the dialog
        /// closes it reads false only when OK was pressed.
        /// </summary>
        public bool IsCancel { get; set; } = false;

        public Target Target { get; set; }
        /// <summary>
        /// Set true after each Run and reset to false by the constructor and OkClick.
        /// </summary>
        public bool IsModified { get; set; } = false;

        public ToleranceSettingViewModel ToleranceSettingVM
        {
            get { return _toleranceSettingViewModel; }
            set { SetProperty(ref _toleranceSettingViewModel, value); }
        }

        public AutoToleranceSettingByDistributionModel Model => _model;


        public WelrevelComboBoxItem<GroupTrait> SelectedGroupTrait
        {
            get { return _selectedGroupTrait; }
            set { SetProperty(ref _selectedGroupTrait, value); }
        }
        public WelrevelComboBoxItem<ObserverItem> SelectedObserverItem
        {
            get { return _selectedObserverItem; }
            set
            {
                SetProperty(ref _selectedObserverItem, value);
            }
        }
        public WelrevelComboBoxItem<IlluminantItem> SelectedIlluminantItem
        {
            get { return _selectedIlluminantItem; }
            set
            {
                SetProperty(ref _selectedIlluminantItem, value);
            }
        }
        public WelrevelComboBoxItem<UserIlluminantItem> SelectedUserIlluminantItem
        {
            get { return _selectedUserIlluminantItem; }
            set
            {
                SetProperty(ref _selectedUserIlluminantItem, value);
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<GroupTrait>> GroupTraitItems
        {
            get { return _groupTraitItems; }
            set { SetProperty(ref _groupTraitItems, value); }
        }

        public ObservableCollection<WelrevelComboBoxItem<ObserverItem>> ObserverItemList
        {
            get { return _observerItemList; }
            private set { SetProperty(ref _observerItemList, value); }
        }

        public ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> IlluminantItemList
        {
            get { return _illuminantItemList; }
            private set { SetProperty(ref _illuminantItemList, value); }
        }

        public ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> UserIlluminantItemList
        {
            get { return _userIlluminantList; }
            private set { SetProperty(ref _userIlluminantList, value); }
        }

        public Action EditingEquationSetChanged { get; set; }

        /// <summary>
        /// Bound value for the warning level; the setter raises change notification but does not
        /// keep the value within WarningLevelMinValue..WarningLevelMaxValue.
        /// </summary>
        public int WarningLevel
        {
            get { return _warningLevel; }
            set { SetProperty(ref _warningLevel, value); }
        }

        public int WarningLevelMaxValue => _defaultWarningLevelMaxValue;
        public int WarningLevelMinValue => _defaultWarningLevelMinValue;

        /// <summary>
        /// The order of the setup calls matters: SetGroupTrait needs Target, and
        /// UpdateSelectedObserverIlluminant needs both the filled choice lists and
        /// ToleranceSettingVM.
        /// </summary>
        public AutoToleranceSettingByDistributionViewModel(AutoToleranceSettingByDistributionModel model, SessionInfo sessionInfo)
        {
            _sessionInfo = sessionInfo;

            _model = model;

            // Target has to be assigned first because SetGroupTrait reads
            // Target.Data.Traits.GroupTraits.
            Target = Model.Target;
            SetGroupTrait();

            SetObserverIlluminant();

            // Must run before UpdateSelectedObserverIlluminant, whose two table fallbacks search
            // ToleranceSettingVM.EditingToleranceSet.
            SetToleranceBank();

            WarningLevel = _model.WarningLevel;
            // The dialog starts unmodified; only RunClick later marks it modified.
            IsModified = false;

            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // Runs after the lists are filled, since it selects entries by searching
            // ObserverItemList, IlluminantItemList and UserIlluminantItemList.
            UpdateSelectedObserverIlluminant();

            // Overrides the initializer so that closing by any route other than OK reports a
            // cancel.
            IsCancel = true;
            // Each command's can-execute delegate returns true, so the buttons are never disabled
            // by the command itself.
            OkCommand = new DelegateCommand(OkClick, () => true);
            CancelCommand = new DelegateCommand(CancelClick, () => true);
            RunCommand = new DelegateCommand(RunClick, () => true);
        }

        /// <summary>
        /// Walks the model's Deltaba tree one level at a time, taking the first classification
        /// root, its first classification folder and that folder's first evaluation node, selects
        /// the evaluation node's children, then draws the Deltaba graph for the selected group
        /// trait.
        /// </summary>
        public void FirstUpdateDeltabaGraph()
        {
            var bar = _model.DataTreeForDeltaba.DataTrees.Where(node => node is TargetClassificationRootNode).FirstOrDefault();
            var arr = bar.Children.Where(node => node is TargetClassificationFolderNode).FirstOrDefault();
            var foo = (arr.Children.Where(node => node is TargetEvaluationNode).FirstOrDefault() as TargetEvaluationNode).Children;

            _model.DataTreeForDeltaba.ChangeSelectedNodes(foo);
            _model.SetDataDeltabaGraph(SelectedGroupTrait.Value);
        }

        /// <summary>
        /// Same walk as FirstUpdateDeltabaGraph but over the DeltaLa tree, selecting the first
        /// evaluation node's children and drawing the DeltaLa graph for the selected group trait.
        /// </summary>
        public void FirstUpdateDeltaLaGraph()
        {
            var bar = _model.DataTreeForDeltaLa.DataTrees.Where(node => node is TargetClassificationRootNode).FirstOrDefault();
            var arr = bar.Children.Where(node => node is TargetClassificationFolderNode).FirstOrDefault();
            var foo = (arr.Children.Where(node => node is TargetEvaluationNode).FirstOrDefault() as TargetEvaluationNode).Children;

            _model.DataTreeForDeltaLa.ChangeSelectedNodes(foo);
            _model.SetDataDeltaLaGraph(SelectedGroupTrait.Value);
        }


        /// <summary>
        /// Draws the graphs for a single observation condition built from the current selections,
        /// falling back to the default condition when either the illuminant or the observer is
        /// unselected.
        /// </summary>
        public void SetFirstGraphRange()
        {
            var condition = new ObservationConditionItem();
            List<ObservationConditionItem> list = new List<ObservationConditionItem>();
            if (SelectedIlluminantItem == null || SelectedObserverItem == null)
            {
                condition = ObservationConditionItem.DefaultObservationConditionItem;
            }
            else
            {
                condition.Illuminant = SelectedIlluminantItem.Value.Value;
                condition.Observer = SelectedObserverItem.Value.Value;
                // A user illuminant is attached only when the illuminant is USER and a user
                // illuminant is selected; otherwise the condition keeps whatever UserIlluminant a
                // new ObservationConditionItem has.
                if (SelectedIlluminantItem.Value.Value == IlluminantEnum.USER && SelectedUserIlluminantItem != null)
                {
                    condition.UserIlluminant = SelectedUserIlluminantItem.Value.Value;
                }

            }
            list.Add(condition);

            Model.UpdateGraphs(Target.Tolerances, list, SelectedGroupTrait.Value);
        }

        /// <summary>
        /// ƒLƒƒƒ“ƒZƒ‹ƒ{ƒ^ƒ“‰Ÿ‰º‚Ì“Š
        /// </summary>
        public void CancelTolerance()
        {
            // Delegates the whole cancel to the model; nothing in this view model is reset here.
            Model.CancelTolerance();
        }

        /// <summary>
        /// ”ۍXƒ{ƒ^ƒ“‰Ÿ‰º‚Ì“Š
        /// </summary>
        public void SaveTolerance()
        {
            // The target's tolerances are rebuilt from the edited table first, then the model's
            // save runs.
            Target.Tolerances = ToleranceSettingVM.CreateBankToleranceCollection();
            Model.SaveTolerance();
        }

        /// <summary>
        /// ”’’ƒŠƒZƒbƒgƒ{ƒ^ƒ“‰Ÿ‰º‚Ì“Š
        /// </summary>
        public void ResetTolerance()
        {
            // Builds the current observation condition the same way SetFirstGraphRange does,
            // zeroes the matching ellipses, then rebuilds the target tolerances and redraws the
            // graphs.
            var item = new ObservationConditionItem();
            List<ObservationConditionItem> list = new List<ObservationConditionItem>();
            if (SelectedIlluminantItem == null || SelectedObserverItem == null)
            {
                item = ObservationConditionItem.DefaultObservationConditionItem;
            }
            else
            {
                item.Illuminant = SelectedIlluminantItem.Value.Value;
                item.Observer = SelectedObserverItem.Value.Value;
                if (SelectedIlluminantItem.Value.Value == IlluminantEnum.USER && SelectedUserIlluminantItem != null)
                {
                    item.UserIlluminant = SelectedUserIlluminantItem.Value.Value;

                }
            }

            list.Add(item);

            // An ellipsoid of 0, 0, 0 is written only into ellipse cells whose auto-adjust
            // condition equals this condition and whose bank row belongs to the selected group
            // trait; other cells keep their values.
            UpdateEllipseEditVM(new FreeEllipsoidParameter(0, 0, 0), item);

            // Rebuilt after the ellipse reset so the graphs below are drawn from the zeroed table.
            Target.Tolerances = ToleranceSettingVM.CreateBankToleranceCollection();

            Model.UpdateGraphs(Target.Tolerances, list, SelectedGroupTrait.Value);
        }

        /// <summary>
        /// ŽÀsƒ{ƒ^ƒ“‚ª‰Ÿ‚³‚ê‚½‚Æ‚«‚̓Š
        /// </summary>
        public void NotifyRunBtnClick()
        {
            // Unlike Reset and SetFirstGraphRange, there is no fallback to the default condition
            // here, so an observer and an illuminant must both be selected before Run.
            var item = new ObservationConditionItem();
            item.Observer = SelectedObserverItem.Value.Value;
            item.Illuminant = SelectedIlluminantItem.Value.Value;
            if (SelectedIlluminantItem.Value.Value == IlluminantEnum.USER && SelectedUserIlluminantItem != null)
            {
                item.UserIlluminant = SelectedUserIlluminantItem.Value.Value;
            }

            List<ObservationConditionItem> observationConditionItems = new List<ObservationConditionItem>();
            observationConditionItems.Add(item);

            // ListItemƒŠƒXƒg‚̎擾
            List<IListItem> itemList = GetListItemCollectionFromToleranceTable();

            // When the model's IsDataSame check returns false, the message window is raised and
            // the run stops before any fit or table change.
            if (!Model.IsDataSame(SelectedGroupTrait.Value, item))
            {
                ShowTargetSamleDataAreSameValueNessageWindow();
                return;
            }

            // The model fits the ellipsoid to the data of the selected group trait under this one
            // condition.
            FreeEllipsoidParameter tol = Model.CalEllipoid(SelectedGroupTrait.Value, item);

            // The candidate column is an auto-adjust item with EachBank scope for the selected
            // group trait and the run's condition.
            var newAutoAdjust = new AutoAdjustListItem((int)ListItemCode.Auto_Adjust, item, ListItemScope.EachBank, true, SelectedGroupTrait.Value, null);
            if (!tol.IsNoValueData())
            {
                // The table is extended only when no existing auto-adjust item has an equal
                // condition, so a second run under the same condition reuses the column and only
                // refreshes its ellipse.
                if (!ContainSameAutoAdjustItem(itemList, newAutoAdjust))
                {
                    itemList.Add(newAutoAdjust);

                    ToleranceSettingVM.UpdateListItem(itemList);
                }

                // The order matters: the ellipse is written into the cells and the warning level
                // copied before the tolerance collection is rebuilt, so the rebuilt collection and
                // the graphs include both.
                UpdateEllipseEditVM(tol, newAutoAdjust.ObservationConditionItem);
                ToleranceSettingVM.WarningLevel = WarningLevel;
                Target.Tolerances = ToleranceSettingVM.CreateBankToleranceCollection();

                Model.UpdateGraphs(Target.Tolerances, observationConditionItems, SelectedGroupTrait.Value);

            }
            else
            {
                // When the fit has no value, the message depends on the target: one for targets
                // with color bank data, another for the rest.
                if (IsTargetColorBankItem())
                {
                    ShowDifferentObserverConditionConfirmMessageWindow();
                }
                else
                {
                    ShowDifferentGroupTraitConfirmMessageWindow();
                }
            }

        }


        /// <summary>
        /// Raises an error-style request with the localized different-group-trait text under the
        /// localized information title, offering only OK at low level.
        /// </summary>
        public void ShowDifferentGroupTraitConfirmMessageWindow()
        {
            MyMessageWindowRequest.Raise(
                MessageWindowRequest.Error
                (
                    TheGlobalization.Default.T(IDString.DifferentGroupTrait),
                    TheGlobalization.Default.T(IDString.Information),
                    WelrevelStandardButton.OK,
                    WelrevelStandardButton.OK,
                    MessageWindowRequest.MessageLevel.Low
                )
            );
        }

        /// <summary>
        /// Same message window shape as the group-trait one, but with the localized
        /// different-observer-condition text.
        /// </summary>
        public void ShowDifferentObserverConditionConfirmMessageWindow()
        {
            MyMessageWindowRequest.Raise(
                MessageWindowRequest.Error
                (
                    TheGlobalization.Default.T(IDString.DifferentObserverCondition),
                    TheGlobalization.Default.T(IDString.Information),
                    WelrevelStandardButton.OK,
                    WelrevelStandardButton.OK,
                    MessageWindowRequest.MessageLevel.Low
                )
            );
        }

        /// <summary>
        /// Same message window shape, with the localized text used when Model.IsDataSame returns
        /// false in NotifyRunBtnClick.
        /// </summary>
        public void ShowTargetSamleDataAreSameValueNessageWindow()
        {
            MyMessageWindowRequest.Raise(
                MessageWindowRequest.Error
                (
                    TheGlobalization.Default.T(IDString.TargetSampleDataAreSameValue),
                    TheGlobalization.Default.T(IDString.Information),
                    WelrevelStandardButton.OK,
                    WelrevelStandardButton.OK,
                    MessageWindowRequest.MessageLevel.Low
                )
            );
        }

        /// <summary>
        /// Compares only observation conditions through Equals; group trait and scope are not
        /// checked, items that are not AutoAdjustListItem are skipped, and an empty list gives
        /// false.
        /// </summary>
        private bool ContainSameAutoAdjustItem(List<IListItem> items, AutoAdjustListItem newAutoAdjust)
        {

            foreach (var item in items)
            {
                if (item is AutoAdjustListItem autoAdjust)
                {
                    if (autoAdjust.ObservationConditionItem.Equals(newAutoAdjust.ObservationConditionItem))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        private void SetToleranceBank()
        {
            // Converts the model's editing tolerance set together with its warning level into the
            // bank tolerance shape the child view model edits.
            var bankTolerance = Tolerance.ToleranceConverter.ConvertViewToModel(Model.EditingToleranceSet, Model.WarningLevel);

            // Assigned through the property so views bound to ToleranceSettingVM see the new
            // instance.
            ToleranceSettingVM = new ToleranceSettingViewModel(bankTolerance, Model.UserIlluminantCollection, _sessionInfo, Model.ListItemHistory);

        }

        private void SetObserverIlluminant()
        {
            // The observer list is fixed to these two entries, each shown by its display string.
            var deg2Item = new WelrevelComboBoxItem<ObserverItem>(new ObserverItem(ObserverEnum.Deg2,
            ObserverEnumExtension.DispString(ObserverEnum.Deg2)),
            ObserverEnumExtension.DispString(ObserverEnum.Deg2));

            var deg10Item = new WelrevelComboBoxItem<ObserverItem>(new ObserverItem(ObserverEnum.Deg10,
                ObserverEnumExtension.DispString(ObserverEnum.Deg10)),
                ObserverEnumExtension.DispString(ObserverEnum.Deg10));

            ObserverItemList.Add(deg2Item);
            ObserverItemList.Add(deg10Item);

            // Enum.GetValues yields values sorted by their underlying numbers, which sets the
            // order of the illuminant list.
            foreach (IlluminantEnum enumValue in Enum.GetValues(typeof(IlluminantEnum)))
            {
                if (enumValue == IlluminantEnum.NONE)
                {
                    continue;
                }

                var illuminant = new WelrevelComboBoxItem<IlluminantItem>(
                    new IlluminantItem(enumValue, IlluminantEnumExtension.DispString(enumValue)),
                    IlluminantEnumExtension.DispString(enumValue));

                IlluminantItemList.Add(illuminant);
            }

            // With at least one user illuminant document, each is listed by name; with a null
            // collection or an empty list, USER is dropped from the illuminants so it cannot be
            // chosen without any user illuminant behind it.
            if (_model.UserIlluminantCollection != null && _model.UserIlluminantCollection.UserIlluminantList.Count != 0)
            {
                foreach (UserIlluminantDocumentData documentData in _model.UserIlluminantCollection.UserIlluminantList)
                {
                    var userIlluminant = new WelrevelComboBoxItem<UserIlluminantItem>(
                        new UserIlluminantItem(documentData, documentData.Name),
                        documentData.Name);
                    UserIlluminantItemList.Add(userIlluminant);
                }
            }
            else
            {
                var removeTarget = IlluminantItemList.Where(x => x.Value.Value == IlluminantEnum.USER).First();
                IlluminantItemList.Remove(removeTarget);
            }

        }


        /// <summary>
        /// GroupTrait‚ðÝ’è‚·‚é
        /// </summary>
        private void SetGroupTrait()
        {
            // Items keep the order of Target's group traits and show each trait's display string.
            foreach (GroupTrait groupTrait in Target.Data.Traits.GroupTraits)
            {
                var item = new WelrevelComboBoxItem<GroupTrait>(groupTrait, groupTrait.DisplayString);
                GroupTraitItems.Add(item);
            }

            // First() throws on an empty list, so the target must have at least one group trait.
            SelectedGroupTrait = GroupTraitItems.First();
        }

        /// <summary>
        /// Reads only the first row of the table, taking each cell's list item in column order;
        /// norm, upper-lower and ellipse cells always contribute theirs, null cells only when they
        /// carry one, and other cell types are skipped.
        /// </summary>
        private List<IListItem> GetListItemCollectionFromToleranceTable()
        {
            List<IListItem> list = new List<IListItem>();

            for (int col = 0; col < ToleranceSettingVM.EditingToleranceSet.Items[0].Cells.Count(); col++)
            {
                if (ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[col] is NormToleranceEditorViewModel normToleranceEditorVM)
                {
                    list.Add(normToleranceEditorVM.ListItem);
                }
                else if (ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[col] is UpperLowerToleranceEditorViewModel upperLowerToleranceEditorVM)
                {
                    list.Add(upperLowerToleranceEditorVM.ListItem);
                }
                else if (ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[col] is EllipseToleranceEditorViewModel ellipseToleranceEditorVM)
                {
                    list.Add(ellipseToleranceEditorVM.ListItem);
                }
                else if (ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[col] is NullToleranceEditorViewModel nullToleranceEditorVM)
                {
                    if ((nullToleranceEditorVM != null) && (nullToleranceEditorVM != null) && (nullToleranceEditorVM.ListItem != null))
                        list.Add(nullToleranceEditorVM.ListItem);
                }
            }

            return list;
        }

        /// <summary>
        /// Chooses the starting condition by priority: an auto-adjust item already in the target's
        /// judge items, then the first enabled and checked norm or upper-lower cell in the table,
        /// then any norm or upper-lower cell with a color condition, and finally the default
        /// condition.
        /// </summary>
        private void UpdateSelectedObserverIlluminant()
        {
            // Target‚©‚çŒŸõ
            ObservationConditionItem observationConditionItem = RetrieveObservationConditionFromTarget();
            if (observationConditionItem != null)
            {
                SetSelectedObserverIlluminant(observationConditionItem);
                return;
            }

            observationConditionItem = RetrieveEnableObservationConditionItemFromToleranceSet();
            if (observationConditionItem != null)
            {
                SetSelectedObserverIlluminant(observationConditionItem);
                return;
            }

            // Tolerance‚©‚çŒŸõ
            observationConditionItem = RetrieveObservationConditionItemFromToleranceSet();
            if (observationConditionItem != null)
            {
                SetSelectedObserverIlluminant(observationConditionItem);
                return;
            }

            // Default’l
            SetSelectedObserverIlluminant(ObservationConditionItem.DefaultObservationConditionItem);
        }

        /// <summary>
        /// Each choice uses FirstOrDefault, so a condition with no matching entry, such as USER
        /// after it was removed, leaves that selection null.
        /// </summary>
        private void SetSelectedObserverIlluminant(ObservationConditionItem condition)
        {
            SelectedObserverItem = ObserverItemList.FirstOrDefault(i => i.Value.Value == condition.Observer);

            SelectedIlluminantItem = IlluminantItemList.FirstOrDefault(i => i.Value.Value == condition.Illuminant);

            // The user illuminant is matched by GUID against the condition's user illuminant,
            // which is read with a null-conditional access.
            SelectedUserIlluminantItem = UserIlluminantItemList.FirstOrDefault(i => (i.Value.Value.GUID == condition.UserIlluminant?.GUID));
        }

        private ObservationConditionItem RetrieveObservationConditionFromTarget()
        {
            // Finds the first judge item by its Id, not by its type.
            IListItem item = Target.Tolerances.JudgeItems.Items.FirstOrDefault(listItem => IsAutoAdjustListItem(listItem));

            // The as cast yields null when the matching item is not an AutoAdjustListItem, so that
            // case falls through to the table searches.
            return (item as AutoAdjustListItem)?.ObservationConditionItem;
        }

        private bool IsAutoAdjustListItem(IListItem listItem)
        {
            return listItem.Id == (int)ListItemCode.Auto_Adjust;
        }

        /// <summary>
        /// Scans rows in order and, within a row, cells in order; the first row with a usable
        /// condition wins.
        /// </summary>
        private ObservationConditionItem RetrieveEnableObservationConditionItemFromToleranceSet()
        {
            foreach (var tolerance in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                var item = tolerance.Cells
                    .Select(c => RetrieveEnableObservationConditionItem(c))
                    .FirstOrDefault(i => IsValidObservationConditionItem(i));

                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan as the enabled search but without the enabled and checked tests, so any norm
        /// or upper-lower cell with a color condition qualifies.
        /// </summary>
        private ObservationConditionItem RetrieveObservationConditionItemFromToleranceSet()
        {
            foreach (var tolerance in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                var item = tolerance.Cells
                    .Select(c => RetrieveObservationConditionItem(c))
                    .FirstOrDefault(i => IsValidObservationConditionItem(i));

                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Only norm and upper-lower cells take part; ellipse, null and other cells give null.
        /// </summary>
        private ObservationConditionItem RetrieveEnableObservationConditionItem(IToleranceCellViewModel cell)
        {
            if (cell is NormToleranceEditorViewModel normCell)
            {
                return RetrieveEnableObservationConditionItem(normCell);
            }
            if (cell is UpperLowerToleranceEditorViewModel upperLowerCell)
            {
                return RetrieveEnableObservationConditionItem(upperLowerCell);
            }

            return null;
        }

        /// <summary>
        /// A norm cell counts only when it is enabled and its condition checkbox and norm checkbox
        /// are both checked, as reported by IsCheckedConditionCheckBoxAndNormCellCheckBox.
        /// </summary>
        private ObservationConditionItem RetrieveEnableObservationConditionItem(NormToleranceEditorViewModel normCell)
        {
            if (normCell.IsEnabled)
            {
                if (normCell.IsCheckedConditionCheckBoxAndNormCellCheckBox)
                {
                    return RetrieveObservationConditionItem(normCell);
                }
            }

            return null;
        }

        /// <summary>
        /// Visits every cell of every row and updates only ellipse cells whose auto-adjust
        /// condition equals the given one, in rows that are bank tolerances for the selected group
        /// trait; Run and Reset both write through here.
        /// </summary>
        void UpdateEllipseEditVM(FreeEllipsoidParameter item, ObservationConditionItem observationCondition)
        {
            for (int rows = 0; rows < ToleranceSettingVM.EditingToleranceSet.Items.Count(); rows++)
            {
                for (int cell = 0; cell < ToleranceSettingVM.EditingToleranceSet.Items[rows].Cells.Count(); cell++)
                {
                    if (ToleranceSettingVM.EditingToleranceSet.Items[rows].Cells[cell] is EllipseToleranceEditorViewModel ellipseEditorCell)
                    {
                        if ((ellipseEditorCell.ListItem as AutoAdjustListItem).ObservationConditionItem.Equals(observationCondition))
                        {
                            if (ToleranceSettingVM.EditingToleranceSet.Items[rows] is EditingBankTolerance editingBankTolerance)
                            {
                                if (editingBankTolerance.GroupTrait.Equals(SelectedGroupTrait.Value))
                                {
                                    ellipseEditorCell.UpdateEllipseItem(item.ConvertToToleranceEllipseItem());
                                }
                            }

                        }
                    }
                }
            }

        }


        /// <summary>
        /// An upper-lower cell counts when it is enabled and either its upper or its lower checkbox
        /// is checked together with the condition checkbox.
        /// </summary>
        private ObservationConditionItem RetrieveEnableObservationConditionItem(UpperLowerToleranceEditorViewModel upperLowerCell)
        {
            if (upperLowerCell.IsEnabled)
            {
                if (upperLowerCell.IsCheckedConditionCheckBoxAndUpperCellCheckBox ||
                   upperLowerCell.IsCheckedConditionCheckBoxAndLowerCellCheckBox)
                {
                    return RetrieveObservationConditionItem(upperLowerCell);
                }
            }

            return null;
        }

        /// <summary>
        /// Dispatches to the typed overloads; any other cell type gives null.
        /// </summary>
        private ObservationConditionItem RetrieveObservationConditionItem(IToleranceCellViewModel cell)
        {
            if (cell is NormToleranceEditorViewModel normCell)
            {
                return RetrieveObservationConditionItem(normCell);
            }
            if (cell is UpperLowerToleranceEditorViewModel upperLowerCell)
            {
                return RetrieveObservationConditionItem(upperLowerCell);
            }

            return null;
        }

        /// <summary>
        /// Only list items implementing ICalcColorListItem carry an observation condition; any
        /// other item gives null.
        /// </summary>
        private ObservationConditionItem RetrieveObservationConditionItem(NormToleranceEditorViewModel normCell)
        {
            if (!(normCell.ListItem is ICalcColorListItem calcColorListItem))
            {
                return null;
            }
            return calcColorListItem.ObservationConditionItem;
        }

        private ObservationConditionItem RetrieveObservationConditionItem(UpperLowerToleranceEditorViewModel upperLowerCell)
        {
            if (!(upperLowerCell.ListItem is ICalcColorListItem calcColorListItem))
            {
                return null;
            }
            return calcColorListItem.ObservationConditionItem;
        }

        /// <summary>
        /// Both table searches share this single criterion for accepting a condition.
        /// </summary>
        private bool IsValidObservationConditionItem(ObservationConditionItem observationConditionItem)
        {
            return observationConditionItem != null;
        }

        /// <summary>
        /// Decided only by whether the target's data has color bank data.
        /// </summary>
        private bool IsTargetColorBankItem()
        {
            if (Target.Data.HasColorBankData())
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Flags are set before saving and closing, so the caller sees a confirmed, unmodified
        /// dialog once CloseAction returns.
        /// </summary>
        void OkClick()
        {
            IsCancel = false;
            IsModified = false;

            SaveTolerance();

            CloseAction.Invoke();
        }

        /// <summary>
        /// Closes without calling CancelTolerance; IsCancel is still true from the constructor.
        /// </summary>
        void CancelClick()
        {
            CloseAction.Invoke();
        }

        /// <summary>
        /// IsModified is set even when the run stopped early at a message window.
        /// </summary>
        void RunClick()
        {
            NotifyRunBtnClick();
            IsModified = true;
        }
    }
}
