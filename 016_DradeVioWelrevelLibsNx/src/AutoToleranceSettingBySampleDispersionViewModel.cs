/*
 * Backs a dialog in which a model computes tolerance values and L, C, H equation parametric
 * factors for a target, the results are edited in a tolerance table, and delta graphs are drawn.
 * The constructor wraps the target's tolerances in a ToleranceSettingViewModel. Its
 * EditingToleranceSet is the shared state that every other method reads or writes. From the first
 * row of that table the class builds the deduplicated observer and illuminant choices, the group
 * trait choices and an equation table of parametric factors. The commands pass the selected group
 * trait, condition and cells to the model's calculation methods, write the results back into the
 * table's cells and list items, and redraw the graphs from the edited tolerances. Any change on
 * the tolerance setting view model rebuilds the derived lists and sets IsModified, which OK clears
 * by saving through the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using Prism.Commands;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Nx.Commands;
using DradeVio.Welrevel.Libs.Core.QC;
using static DradeVio.Welrevel.Libs.Nx.AutoToleranceSettingBySampleDispersionDefinision;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// View Model used for AutoToleranceSettingBySampleDispersionDialog dialog.
    /// </summary>
    public class AutoToleranceSettingBySampleDispersionViewModel : ViewModelBase
    {
        /// <summary>
        /// The model supplies the target, the data trees, the saved tolerances and every
        /// calculation; this view model only chooses the inputs and writes the results into the
        /// editing tolerance table.
        /// </summary>
        AutoToleranceSettingBySampleDispersionModel _model;
        List<ObservationConditionItem> _observerItemList;
        WelrevelComboBoxItem<ObservationConditionItem> _selectedObserverItem;
        List<EquationSet> _equationSets;
        EquationSet _selectedEquationSet;
        WelrevelComboBoxItem<GroupTrait> _selectedGroupTrait;
        bool _isAutoAdjustEnabled;
        bool _isManualInputEnabled;
        bool _isParametricTableEnabled;
        bool _isListItemExisted;
        /// <summary>
        /// Nodes selected in both delta data trees before each graph update. The list starts empty
        /// and DecideDataTreeNode replaces it with a single node.
        /// </summary>
        List<IDataTreeNode> _dataTreeNode;
        SessionInfo _sessionInfo;

        public AutoToleranceSettingBySampleDispersionViewModel(AutoToleranceSettingBySampleDispersionModel model, SessionInfo sessionInfo)
        {
            // The collections are created before any Set method runs, because those methods Clear
            // and Add to them rather than replacing them.
            _observerItemList = new List<ObservationConditionItem>();
            _equationSets = new List<AutoToleranceSettingBySampleDispersionDefinision.EquationSet>();
            _selectedEquationSet = new AutoToleranceSettingBySampleDispersionDefinision.EquationSet();
            _observerAndIluuminatItems = new ObservableCollection<WelrevelComboBoxItem<ObservationConditionItem>>();
            _groupTraitItems = new ObservableCollection<WelrevelComboBoxItem<GroupTrait>>();
            _dataTreeNode = new List<IDataTreeNode>();

            _sessionInfo = sessionInfo;
            _model = model;
            Target = _model.Target;
            Samples = _model.Samples;

            // SetToleranceBank must run first, because every Set method after it reads
            // ToleranceSettingVM.EditingToleranceSet.
            SetToleranceBank();
            SetObserverIlluminant();
            SetSelectedObserverIlluminant();
            SetSelectedObserverIlluminant();
            // SetParametricTable raises EditingEquationSetChanged through ?., so it does no harm
            // that no callback has been assigned at this point.
            SetParametricTable();

            // SetGroupTraitItems ends with GroupTraitItems.First(), so construction throws if the
            // editing table has no EditingBankTolerance row.
            SetGroupTraitItems();

            // From here on, any property change on the tolerance setting view model rebuilds the
            // observer list and the equation table, and sets IsModified.
            ToleranceSettingVM.PropertyChanged += OnEditingToleranceSettingProertyChanged;

            ParametricInputDialogRequest = new WelrevelInteractionRequest<ParametricInputDialogRequest>();
            ParametricInputDialogCommand = new ParametricInputDialogCommand(this);

            EditingToleranceSetForPropertyChanged = ToleranceSettingVM.EditingToleranceSet;
            // IsModified is cleared before the change handlers are attached just below, so the
            // property writes made during setup do not count as edits.
            IsModified = false;
            EditingToleranceSetForPropertyChanged.PropertyChanged += OnViewModelProertyChanged;
            PropertyChanged += OnViewModelProertyChanged;

            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // Each command's can-execute delegate returns true. Button enablement is kept
            // separately in IsAutoAdjustEnabled, IsManualInputEnabled and IsParametricTableEnable.
            OkCommand = new DelegateCommand(OkClick, () => true);
            CancelCommand = new DelegateCommand(CancelClick, () => true);
            AutoAdjustParametoricCommand = new DelegateCommand(AutoAdjustParametoricClick, () => true);
            ToleranceAutoAdjustCommand = new DelegateCommand(ToleranceAutoAdjustClick, () => true);
            ApplyGraphCommand = new DelegateCommand(ApplyGraphClick, () => true);
        }

        /// <summary>
        /// Raised by the Show...MessageWindow methods; whatever listens on MyMessageWindowRequest
        /// displays the message.
        /// </summary>
        readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _messageWindowRequest; }
        }

        /// <summary> Command for OK. </summary>
        ICommand _okCommand;
        public ICommand OkCommand
        {
            get { return _okCommand; }
            set { _okCommand = value; }
        }

        /// <summary> Command for cancel. </summary>
        ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        /// <summary> Command for auto parametoric. </summary>
        ICommand _autoAdjustParametoricCommand;
        public ICommand AutoAdjustParametoricCommand
        {
            get { return _autoAdjustParametoricCommand; }
            set { _autoAdjustParametoricCommand = value; }
        }

        /// <summary> Command for tolerance auto adjust. </summary>
        ICommand _toleranceAutoAdjustCommand;
        public ICommand ToleranceAutoAdjustCommand
        {
            get { return _toleranceAutoAdjustCommand; }
            set { _toleranceAutoAdjustCommand = value; }
        }

        /// <summary> Command for applying graph. </summary>
        ICommand _applyGraphCommand;
        public ICommand ApplyGraphCommand
        {
            get { return _applyGraphCommand; }
            set { _applyGraphCommand = value; }
        }

        /// <summary>
        /// Assigned from outside. OkClick and CancelClick call it without a null check, so it must
        /// be set before either command runs.
        /// </summary>
        Action _closeAction;
        public Action CloseAction
        {
            get { return _closeAction; }
            set { _closeAction = value; }
        }

        /// <summary>
        /// UpdateToleranceView and RefreshParametricTable are also called without a null check, by
        /// AutoAdjustParametoricClick.
        /// </summary>
        Action _updateToleranceView;
        public Action UpdateToleranceView
        {
            get { return _updateToleranceView; }
            set { _updateToleranceView = value; }
        }

        Action _refreshParametricTable;
        public Action RefreshParametricTable
        {
            get { return _refreshParametricTable; }
            set { _refreshParametricTable = value; }
        }

        /// <summary>
        /// A plain flag with no change notification. The two property-changed handlers set it; the
        /// constructor and SaveEdtittedTolerance clear it. Because writing it raises nothing,
        /// setting it inside OnViewModelProertyChanged does not re-enter that handler.
        /// </summary>
        bool _isModified;
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        /// <summary>
        /// Optional callback raised after the equation table or its parameters change. Callers use
        /// ?., so it may stay unassigned.
        /// </summary>
        Action _editingEquationSetChanged;

        public Action EditingEquationSetChanged
        {
            get { return _editingEquationSetChanged; }
            set { _editingEquationSetChanged = value; }
        }

        /// <summary> Command for parametric input. </summary>
        DelegateCommand _parametricInputDialogCommand;
        public DelegateCommand ParametricInputDialogCommand
        {
            get { return _parametricInputDialogCommand; }
            private set { _parametricInputDialogCommand = value; }
        }

        WelrevelInteractionRequest<ParametricInputDialogRequest> _parametricInputDialogRequest;
        public WelrevelInteractionRequest<ParametricInputDialogRequest> ParametricInputDialogRequest
        {
            get { return _parametricInputDialogRequest; }
            private set { _parametricInputDialogRequest = value; }
        }

        Target _target;
        public Target Target
        {
            get { return _target; }
            set { _target = value; }
        }

        List<Sample> _samples;
        public List<Sample> Samples
        {
            get { return _samples; }
            set { _samples = value; }
        }


        /// <summary>
        /// Gets or sets a value that equation set property has changed
        /// </summary>
        public List<EquationSet> EquationsSetForBind
        {
            get { return _equationSets; }
            set
            {
                // SetParametricTable rebuilds this list in place with Clear and Add, which raise
                // no change for this property; only assigning a new list does.
                SetProperty<List<EquationSet>>(ref _equationSets, value, nameof(EquationsSetForBind));
            }
        }

        /// <summary>
        /// Gets or sets a value that selected equation set property has changed
        /// </summary>
        public EquationSet SelectedEquationSet
        {
            get { return _selectedEquationSet; }
            set
            {
                SetProperty<EquationSet>(ref _selectedEquationSet, value, nameof(SelectedEquationSet));
            }
        }

        /// <summary>
        /// Gets or sets SelectedGroupTrait
        /// </summary>
        public WelrevelComboBoxItem<GroupTrait> SelectedGroupTrait
        {
            get { return _selectedGroupTrait; }
            set
            {
                SetProperty<WelrevelComboBoxItem<GroupTrait>>(ref _selectedGroupTrait, value, nameof(SelectedGroupTrait));
            }
        }

        /// <summary>
        /// Get or set value that GroupTraitItems
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<GroupTrait>> _groupTraitItems;
        public ObservableCollection<WelrevelComboBoxItem<GroupTrait>> GroupTraitItems
        {
            get { return _groupTraitItems; }
            set
            {
                SetProperty<ObservableCollection<WelrevelComboBoxItem<GroupTrait>>>(ref _groupTraitItems, value, nameof(GroupTraitItems));
            }
        }


        /// <summary>
        /// Gets or sets selected observer and illuminant item.
        /// </summary>
        public WelrevelComboBoxItem<ObservationConditionItem> SelectedObserverAndIlluminantItem
        {
            get { return _selectedObserverItem; }
            set
            {
                // A null value is ignored. If a bound combo box pushes null while
                // ObserverAndIlluminatItems is being cleared, the old selection therefore
                // survives, and SetSelectedObserverIlluminant can match it by value.
                if (value == null)
                {
                    return;
                }

                SetProperty<WelrevelComboBoxItem<ObservationConditionItem>>(ref _selectedObserverItem, value, nameof(SelectedObserverAndIlluminantItem));
            }
        }

        /// <summary>
        /// Gets observer and illuminant items.
        /// </summary>
        ObservableCollection<WelrevelComboBoxItem<ObservationConditionItem>> _observerAndIluuminatItems;
        public ObservableCollection<WelrevelComboBoxItem<ObservationConditionItem>> ObserverAndIlluminatItems
        {
            get { return _observerAndIluuminatItems; }
            set
            {
                SetProperty<ObservableCollection<WelrevelComboBoxItem<ObservationConditionItem>>>(ref _observerAndIluuminatItems, value, nameof(ObserverAndIlluminatItems));
            }
        }

        /// <summary>
        /// Gets observer condition.
        /// </summary>
        public List<ObservationConditionItem> ObserverCondition
        {
            // Holds the deduplicated conditions built by SetObserverIlluminant;
            // ObserverAndIlluminatItems wraps each one for display, in the same order.
            get { return _observerItemList; }
            private set
            {
                SetProperty<List<ObservationConditionItem>>(ref _observerItemList, value, nameof(ObserverCondition));
            }
        }

        /// <summary>
        /// Get or set value that ToleranceSettingVM
        /// </summary>
        ToleranceSettingViewModel _toleranceSettingViewModel;
        public ToleranceSettingViewModel ToleranceSettingVM
        {
            // The central state of the dialog: the calculation and check methods walk the rows and
            // cells of its EditingToleranceSet.
            get
            {
                return _toleranceSettingViewModel;
            }

            set
            {
                SetProperty<ToleranceSettingViewModel>(ref _toleranceSettingViewModel, value, nameof(ToleranceSettingVM));
            }
        }


        /// <summary>
        /// Get or set value that EditingToleranceSetViewModel
        /// </summary>
        EditingToleranceSet _editingToleranceSet;
        /// <summary>
        /// Tracks the editing set whose PropertyChanged feeds OnViewModelProertyChanged;
        /// OnEditingToleranceSettingProertyChanged points it at the current set.
        /// </summary>
        public EditingToleranceSet EditingToleranceSetForPropertyChanged
        {
            get
            {
                return _editingToleranceSet;
            }

            set
            {
                SetProperty<EditingToleranceSet>(ref _editingToleranceSet, value, nameof(EditingToleranceSetForPropertyChanged));
            }
        }


        /// <summary>
        /// Gets Logic code.
        /// </summary>
        public AutoToleranceSettingBySampleDispersionModel Model
        {
            get { return _model; }
        }

        /// <summary>
        /// Gets or sets a value that whether auto adjust button is enabled
        /// </summary>
        public bool IsAutoAdjustEnabled
        {
            get { return _isAutoAdjustEnabled; }
            set { SetProperty<bool>(ref _isAutoAdjustEnabled, value, nameof(IsAutoAdjustEnabled)); }
        }

        /// <summary>
        /// Gets or sets a value that whether manual input button is enabled
        /// </summary>
        public bool IsManualInputEnabled
        {
            get { return _isManualInputEnabled; }
            set { SetProperty<bool>(ref _isManualInputEnabled, value, nameof(IsManualInputEnabled)); }
        }

        /// <summary>
        /// Gets or sets a value that whether parameteric table is enabled
        /// </summary>
        public bool IsParametricTableEnable
        {
            get { return _isParametricTableEnabled; }
            set { SetProperty<bool>(ref _isParametricTableEnabled, value, nameof(IsParametricTableEnable)); }
        }

        public bool IsListItemExisted
        {
            get { return _isListItemExisted; }
            set { SetProperty<bool>(ref _isListItemExisted, value, nameof(IsListItemExisted)); }
        }

        /// <summary>
        /// update delta graph for first time
        /// </summary>
        public void FirstUpdateDeltaGraph()
        {
            // Draws only once SetSelectedObserverIlluminant has found at least one condition;
            // before that, SelectedObserverAndIlluminantItem may be null.
            if (IsListItemExisted)
            {
                ObservationConditionItem selectedItem = SelectedObserverAndIlluminantItem.Value;
                List<ObservationConditionItem> conditionItems = new List<ObservationConditionItem>{ selectedItem };
                // _dataTreeNode is still empty here unless DecideDataTreeNode has already run.
                // Unlike NotifyIsCheckBoxStatusAndUpdateGraphs, this draws from the target's saved
                // tolerances, not from the edited table.
                _model.DataTreeForDeltaba.ChangeSelectedNodes(_dataTreeNode, false);
                _model.DataTreeForDeltaLa.ChangeSelectedNodes(_dataTreeNode, false);

                _model.UpdateGraphs(_model.Target.Tolerances, conditionItems, SelectedGroupTrait.Value, _sessionInfo);
            }
        }

        /// <summary>
        /// Set observer and illuminant combobox
        /// </summary>
        public void SetObserverIlluminant()
        {
            // Both lists are cleared and refilled in place from the list items of the first
            // tolerance row.
            ObserverAndIlluminatItems.Clear();
            ObserverCondition.Clear();
            // Keys of the conditions already added. A key is the observer display string, an
            // underscore, and then the user illuminant name for USER illuminants or the illuminant
            // display string otherwise. Two list items that share observer and illuminant
            // therefore produce one entry.
            List<string> list = new List<string>();

            var list_items = GetListItemCollectionFromToleranceTable();
            foreach (IListItem listItem in list_items)
            {
                ICalcColorListItem patchEvaluationListItem = listItem as ICalcColorListItem;
                // List items that do not implement ICalcColorListItem, or that have no observation
                // condition, are skipped.
                if (patchEvaluationListItem != null && patchEvaluationListItem.ObservationConditionItem != null)
                {
                    var conditionIlluminant = new IlluminantItem();
                    // USER illuminants are keyed by the user illuminant's name, so two different
                    // user illuminants under one observer stay separate entries.
                    if (patchEvaluationListItem.ObservationConditionItem.Illuminant == IlluminantEnum.USER)
                    {
                        if (!list.Contains(patchEvaluationListItem.ObservationConditionItem.Observer.DispString() + "_" + patchEvaluationListItem.ObservationConditionItem.UserIlluminant.Name))
                        {
                            conditionIlluminant = new IlluminantItem(patchEvaluationListItem.ObservationConditionItem.Illuminant, patchEvaluationListItem.ObservationConditionItem.UserIlluminant.Name);
                            var conditionObserver = new ObserverItem(patchEvaluationListItem.ObservationConditionItem.Observer, patchEvaluationListItem.ObservationConditionItem.Observer.DispString());
                            // Adds a new ObservationConditionItem built from the observer, the
                            // illuminant and the user illuminant, not the list item's own
                            // condition object.
                            ObserverCondition.Add(new ObservationConditionItem()
                            {
                                Observer = conditionObserver.Value,
                                Illuminant = conditionIlluminant.Value,
                                UserIlluminant = patchEvaluationListItem.ObservationConditionItem.UserIlluminant,
                            });
                            list.Add($"{conditionObserver.Name}_{conditionIlluminant.Name}");
                        }
                    }
                    else
                    {
                        if (!list.Contains(patchEvaluationListItem.ObservationConditionItem.Observer.DispString() + "_" + patchEvaluationListItem.ObservationConditionItem.Illuminant.DispString()))
                        {
                            conditionIlluminant = new IlluminantItem(patchEvaluationListItem.ObservationConditionItem.Illuminant, patchEvaluationListItem.ObservationConditionItem.Illuminant.DispString());
                            var conditionObserver = new ObserverItem(patchEvaluationListItem.ObservationConditionItem.Observer, patchEvaluationListItem.ObservationConditionItem.Observer.DispString());
                            ObserverCondition.Add(new ObservationConditionItem()
                            {
                                Observer = conditionObserver.Value,
                                Illuminant = conditionIlluminant.Value,
                                UserIlluminant = patchEvaluationListItem.ObservationConditionItem.UserIlluminant,
                            });
                            list.Add($"{conditionObserver.Name}_{conditionIlluminant.Name}");
                        }
                    }
                }
            }

            // Combo labels use the same format as the dedup keys and follow the order in which
            // each condition first appears in the row.
            foreach (var condition in ObserverCondition)
            {
                if (condition.Illuminant == IlluminantEnum.USER)
                {
                    var comboBoxItem = new WelrevelComboBoxItem<ObservationConditionItem>(condition, $"{condition.Observer.DispString()}_{condition.UserIlluminant.Name}");
                    ObserverAndIlluminatItems.Add(comboBoxItem);
                }
                else
                {
                    var comboBoxItem = new WelrevelComboBoxItem<ObservationConditionItem>(condition, $"{condition.Observer.DispString()}_{condition.Illuminant.DispString()}");
                    ObserverAndIlluminatItems.Add(comboBoxItem);
                }
            }
        }

        /// <summary>
        /// Update the delta graphs with the current tolerance setting.
        /// </summary>
        public void NotifyIsCheckBoxStatusAndUpdateGraphs()
        {
            // Picks the node to select. Its true or false result is not used here; only the
            // _dataTreeNode it leaves behind matters.
            DecideDataTreeNode();

            // Graphs are drawn from the tolerances as currently edited, not from the saved target
            // tolerances.
            BankToleranceCollection bankToleranceCollection = ToleranceSettingVM.CreateBankToleranceCollection();

            if (IsListItemExisted)
            {
                ObservationConditionItem selectedItem = SelectedObserverAndIlluminantItem.Value;
                List<ObservationConditionItem> conditionItems = new List<ObservationConditionItem> { selectedItem };
                // The node list found through the Deltaba tree is applied to the DeltaLa tree as
                // well.
                _model.DataTreeForDeltaba.ChangeSelectedNodes(_dataTreeNode, false);
                _model.DataTreeForDeltaLa.ChangeSelectedNodes(_dataTreeNode, false);

                _model.UpdateGraphs(bankToleranceCollection, conditionItems, SelectedGroupTrait.Value, _sessionInfo);
            }
        }

        /// <summary>
        /// Update tolerance setting's param color when click ok button.
        /// </summary>
        /// <param name="valueL"></param>
        /// <param name="valueC"></param>
        /// <param name="valueH"></param>
        public void UpdateParametricValue(double valueL, double valueC, double valueH)
        {
            // Every equation set whose Equation string matches the selected one is updated, not
            // only the selected instance.
            foreach (var equation in EquationsSetForBind)
            {
                if (equation.Equation == SelectedEquationSet.Equation)
                {
                    equation.EquationParametricL = valueL;
                    equation.EquationParametricC = valueC;
                    equation.EquationParametricH = valueH;
                }
            }
            // Reselects the matching set, so SelectedEquationSet is an element of
            // EquationsSetForBind before its values are pushed into the list item parameters.
            SetSelectedEquationSet();

            UpdateParametricValueInEditingToleranceSet();

            EditingEquationSetChanged?.Invoke();
        }

        /// <summary>
        /// Save editted tolerance setting to model.
        /// </summary>
        public void SaveEdtittedTolerance()
        {
            // Builds a fresh bank tolerance collection from the current edits, passes it to the
            // model, then clears IsModified.
            Model.SaveEdittedTolerance(ToleranceSettingVM.CreateBankToleranceCollection());
            IsModified = false;
        }

        /// <summary>
        /// Reset tolerance setting view model.
        /// </summary>
        public void ResetToleranceSettigViewModel()
        {
            // The new instance is built from the target's tolerances only, without the user
            // illuminants, session info and list item history that SetToleranceBank passes.
            ToleranceSettingVM = new ToleranceSettingViewModel(Model.Target.Tolerances, null, null, null, null, null, null, null, false);
        }

        /// <summary>
        /// Show different group trait confirm message window.
        /// </summary>
        public void ShowDifferentGroupTraitConfirmMessageWindow()
        {
            // All four Show methods follow one pattern: an error message with translated resource
            // text and title, raised through MyMessageWindowRequest with OK as the default button.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.NxEvaluation_ConditionNotFount), 
                TheGlobalization.Default.T(Properties.Resources.MessageDialogTitle_DialogTitleMessage), 
                defaultButton: WelrevelStandardButton.OK));
        }

        /// <summary>
        /// Show different observer condition confirm message window.
        /// </summary>
        public void ShowDifferentObserverConditionConfirmMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.NxEvaluation_ObserverNotFound), 
                TheGlobalization.Default.T(Properties.Resources.MessageDialogTitle_DialogTitleMessage), 
                defaultButton: WelrevelStandardButton.OK));
        }

        /// <summary>
        /// Show color equation confirm message window.
        /// </summary>
        public void ShowColorEquationConfirmMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.NxEvaluation_RequiredParamValue), 
                TheGlobalization.Default.T(Properties.Resources.MessageDialogTitle_DialogTitleMessage), 
                defaultButton: WelrevelStandardButton.OK));
        }

        /// <summary>
        /// Show condition is not selected message window.
        /// </summary>
        public void ShowConditionIsNotSelectedMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.NxEvaluation_ApplyNotPossible), 
                TheGlobalization.Default.T(Properties.Resources.MessageDialogTitle_DialogTitleMessage), 
                defaultButton: WelrevelStandardButton.OK));
        }

        /// <summary>
        /// Returns true for exactly four list item ids. For those ids, callers leave out the H
        /// parametric value and keep only L and C.
        /// </summary>
        public bool IsCMCItem(int code)
        {
            if (code == -6001 || code == -6151 || 
                code == -6152 || code == -6153)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// choose the first item while user updates the color difference equation page
        /// </summary>
        public void SetSelectedEquationSet()
        {
            // Keeps the selection stable when EquationsSetForBind is rebuilt. The set with the
            // same Equation string is reselected, so if equation "X" was selected before
            // SetParametricTable replaced the sets, the new "X" instance becomes selected.
            if (EquationsSetForBind.Count != 0)
            {
                if (SelectedEquationSet == null)
                {
                    SelectedEquationSet = EquationsSetForBind.First();
                    return;
                }

                int i = 0;
                foreach (var equation in EquationsSetForBind)
                {
                    if (equation.Equation == SelectedEquationSet.Equation)
                    {
                        SelectedEquationSet = EquationsSetForBind[i];
                        return;
                    }
                    i++;
                }
                // If no set matches, for example because the selected equation was removed from
                // the table, the first set is selected.
                SelectedEquationSet = EquationsSetForBind.First();
            }
            else
            {
                // An empty table leaves no selection; AdjustParametricValue checks for this
                // through IsSelectedEquationSetNull.
                SelectedEquationSet = null;
            }
        }

        /// <summary>
        /// Adjust parametric value according as selected condition and selected equation set.
        /// </summary>
        public void AdjustParametricValue()
        {
            if (IsSelectedEquationSetNull())
            {
                return;
            }

            // i follows the foreach position, so Items[i] is the current itemCollection.
            int i = 0;
            ParametricValues paramValue = null;
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                EditingBankTolerance editButTolerance = ToleranceSettingVM.EditingToleranceSet.Items[i] as EditingBankTolerance;
                // Only rows whose GroupTrait equals the selected group trait are processed; with
                // no group trait selected, every row is skipped.
                if (SelectedGroupTrait == null || editButTolerance == null || SelectedGroupTrait.Value != editButTolerance.GroupTrait)
                {
                    i++;
                    continue;
                }
                for (int j = 0; j < itemCollection.Cells.Count(); j++)
                {
                    NormToleranceEditorViewModel normToleranceEditorViewModel = itemCollection.Cells[j] as NormToleranceEditorViewModel;
                    // A cell matches when its header equals the selected set's Equation string,
                    // which is the same header SetParametricTable stored.
                    if (normToleranceEditorViewModel != null && normToleranceEditorViewModel.HeaderString == SelectedEquationSet.Equation)
                    {
                        ObservationConditionItem originObserverItem = SelectedObserverAndIlluminantItem.Value;
                        
                        // The list item id decides which model calculation derives L, C and H from
                        // the cell's current distance tolerance. For other ids, paramValue keeps
                        // whatever value it already had.
                        if (normToleranceEditorViewModel.ListItem.Id == -6002)
                        {
                            paramValue = _model.CalculateDelta94ParametoricFromTolerance(editButTolerance.GroupTrait, originObserverItem, normToleranceEditorViewModel.Distance.Value.Value);
                        }
                        else if (normToleranceEditorViewModel.ListItem.Id == -6003)
                        {
                            paramValue = _model.CalculateDelta00ParametoricFromTolerance(editButTolerance.GroupTrait, originObserverItem, normToleranceEditorViewModel.Distance.Value.Value);
                        }
                        else if (normToleranceEditorViewModel.ListItem.Id == -6001)
                        {
                            paramValue = _model.CalculateCMCParametoricFromTolerance(editButTolerance.GroupTrait, originObserverItem, normToleranceEditorViewModel.Distance.Value.Value);
                        }
                        int k = 0;
                        // A null result shows one of two messages, depending on whether the target
                        // has colour bank data, and then stops scanning this row's cells. Later
                        // rows are still visited.
                        if (paramValue == null)
                        {
                            if (!IsTargetColorBankItem())
                            {
                                ShowDifferentGroupTraitConfirmMessageWindow();
                            }
                            else
                            {
                                ShowDifferentObserverConditionConfirmMessageWindow();
                            }
                            break;
                        }
                        // Values below 0.01 are raised to 0.01 before they are stored.
                        paramValue = CheckValueIsValiable(paramValue);
                        ColorListItem colorListItem = (ColorListItem)normToleranceEditorViewModel.ListItem;
                        SelectedEquationSet.EquationParametricL = paramValue.L;
                        SelectedEquationSet.EquationParametricC = paramValue.C;
                        // For ids accepted by IsCMCItem, H is left untouched in both the equation
                        // set and the list item.
                        if (!IsCMCItem(colorListItem.Id))
                        {
                            SelectedEquationSet.EquationParametricH = paramValue.H;
                        }
                        // Parameters are assigned by position: the first gets L, the second C and
                        // the third H.
                        foreach (CalcColorParameter param in colorListItem.CalcColorParameters)
                        {
                            if (k == 0)
                            {
                                param.Value = paramValue.L;
                            }
                            if (k == 1)
                            {
                                param.Value = paramValue.C;
                            }
                            if (k == 2 && !IsCMCItem(colorListItem.Id))
                            {
                                param.Value = paramValue.H;
                            }
                            k++;
                        }
                    }
                }
                i++;
            }
            // Pushes the selected set's values into the table's list items and passes them to the
            // tolerance setting view model.
            UpdateParametricValueInEditingToleranceSet();
            EditingEquationSetChanged?.Invoke();
        }

        /// <summary>
        /// Decide data tree node (BA or LA).
        /// </summary>
        /// <returns>success of DecideDataTreeNode</returns>
        private bool DecideDataTreeNode()
        {
            ColorListItem evaluationListItem;
            // Uses the selected condition when one exists, otherwise the default observation
            // condition. The evaluation item is otherwise always built with the same id and names.
            if (SelectedObserverAndIlluminantItem != null && IsListItemExisted)
            {
                ObservationConditionItem observationConditionItem = SelectedObserverAndIlluminantItem.Value;
                evaluationListItem = new ColorListItem(-6000, observationConditionItem, ListItemScope.EachBank, "ba", "ba", 2);
            }
            else
            {
                evaluationListItem = new ColorListItem(-6000, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "ba", "ba", 2);
            }

            // The model's result identifies a data entry that is looked up in the Deltaba tree
            // below; a null result takes the fallback branch.
            DataGUID dataGUID = _model.CalMaxDistanceFromTarget(evaluationListItem, SelectedGroupTrait.Value);
            if (dataGUID != null)
            {
                IDataTreeNode dataTreeNode = _model.DataTreeForDeltaba.SearchNode(
                DataTreeNodeTypeID.EvaluationNodeID,
                DataTreeNodeTypeID.TargetEvaluationNodeID,
                dataGUID, _model.Target.DataID);
                // If the search finds no node, the previous _dataTreeNode stays in place and true
                // is still returned.
                if (dataTreeNode != null)
                {
                    _dataTreeNode = new List<IDataTreeNode> { dataTreeNode };
                }
                return true;
            }
            else
            {
                // Without a result, the tree's current parent node is selected instead and false
                // is returned.
                DataTree dataTree = _model.DataTreeForDeltaba;
                _dataTreeNode = new List<IDataTreeNode> { dataTree.CurrentParentNode };
                return false;
            }
        }

        /// <summary>
        /// Set parametric table.
        /// </summary>
        private void SetParametricTable()
        {
            // Rebuilds the equation table from the first row's list items. i is the list item
            // index and must advance on every path, or the header lookup falls out of step.
            EquationsSetForBind.Clear();
            List<IListItem> listItems = GetListItemCollectionFromToleranceTable();

            int i = 0;
            foreach (IListItem listItem in listItems)
            {
                ColorListItem colorListItem = listItem as ColorListItem;
                if (colorListItem != null)
                {
                    // Colour list items without calc parameters get no equation set.
                    if (colorListItem.CalcColorParameters == null || colorListItem.CalcColorParameters.Count() == 0)
                    {
                        i++;
                        continue;
                    }
                    // The header is read from cell i + 1 of the first row. This relies on list
                    // item i sitting one cell after its index, with the row's first cell not being
                    // a list item cell.
                    EquationSet set = new EquationSet()
                    {
                        Equation = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i + 1].HeaderString,
                        ListItem = listItem,
                    };
                    // Only ids accepted by IsAutoAdjustEvaluationItem become equation sets.
                    if(!IsAutoAdjustEvaluationItem(set.ListItem.Id))
                    {
                        i++;
                        continue;
                    }
                    // Sets for IsCMCItem ids start with H = NaN; a third parameter, if the item
                    // has one, overwrites it.
                    if (IsCMCItem(set.ListItem.Id))
                    {
                        set.EquationParametricH = double.NaN;
                    }

                    int j = 0;
                    // L, C and H are taken from the first three parameters by position; any
                    // further parameters are ignored.
                    foreach (CalcColorParameter param in colorListItem.CalcColorParameters)
                    {
                        if (j == 0)
                        {
                            set.EquationParametricL = param.Value;
                        }
                        else if (j == 1)
                        {
                            set.EquationParametricC = param.Value;
                        }
                        else if (j == 2)
                        {
                            set.EquationParametricH = param.Value;
                        }
                        j++;
                    }

                    EquationsSetForBind.Add(set);
                }
                i++;
            }
            // Reselects, recomputes the button states and notifies, in that order, because
            // SetIsEnabled reads SelectedEquationSet.
            SetSelectedEquationSet();
            SetIsEnabled();
            EditingEquationSetChanged?.Invoke();
        }

        /// <summary>
        /// Set into all buttons enable status.
        /// </summary>
        private void SetIsEnabled()
        {
            // When at least one set exists, SetSelectedEquationSet has left a non-null selection,
            // which the duplicate check reads.
            if (EquationsSetForBind.Count != 0)
            {
                // If the selected list item appears in more than one set, auto adjust and manual
                // input are disabled and only the table stays enabled. An empty table disables all
                // three.
                if (IsListItemDuplicate(SelectedEquationSet.ListItem))
                {
                    IsAutoAdjustEnabled = false;
                    IsManualInputEnabled = false;
                    IsParametricTableEnable = true;
                }
                else
                {
                    IsAutoAdjustEnabled = true;
                    IsManualInputEnabled = true;
                    IsParametricTableEnable = true;
                }
            }
            else
            {
                IsAutoAdjustEnabled = false;
                IsManualInputEnabled = false;
                IsParametricTableEnable = false;
            }
        }

        /// <summary>
        /// Judge whether the list item appears more than once in the equation sets.
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        private bool IsListItemDuplicate(IListItem listItem)
        {
            // Counts the sets whose list item has the same id and an equal observation condition.
            // The selected set counts itself, so listing one id twice under one condition gives a
            // count of 2 and returns true.
            int count = 0;
            ColorListItem selectedListItem = listItem as ColorListItem;
            // Non-colour list items are never reported as duplicates.
            if (selectedListItem != null)
            {
                foreach (var equationSet in EquationsSetForBind)
                {
                    var setColorListItem = equationSet.ListItem as ColorListItem;
                    if (setColorListItem.Id == selectedListItem.Id && setColorListItem.ObservationConditionItem.Equals(selectedListItem.ObservationConditionItem))
                    {
                        count++;
                    }
                }

                if (count > 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calculate norm tolerance.
        /// </summary>
        private void CalculateNormTolerance()
        {
            // status becomes true once a tolerance is written or a group-trait message is shown.
            // If it is still false at the end, the observer-condition message is shown.
            bool status = false;
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                for (int i = 0; i < itemCollection.Cells.Count(); i++)
                {
                    EditingBankTolerance editButTolerance = itemCollection as EditingBankTolerance;
                    if (editButTolerance != null)
                    {
                        // A row whose trait has a Property different from the selected trait's is
                        // skipped; rows with no trait are always processed.
                        if (!editButTolerance.GroupTrait.IsNoTrait && !editButTolerance.GroupTrait.Property.Equals(SelectedGroupTrait.Value.Property))
                        {
                            break;
                        }
                        NormToleranceEditorViewModel normToleranceEditorViewModel = itemCollection.Cells[i] as NormToleranceEditorViewModel;
                        // Only checked norm cells with an auto-adjust id are recalculated.
                        if (normToleranceEditorViewModel != null && IsAutoAdjustEvaluationItem(normToleranceEditorViewModel.ListItem.Id) 
                            && normToleranceEditorViewModel.IsCheckedConditionCheckBoxAndNormCellCheckBox)
                        {
                            double resultTolerance = _model.CalculateTolerance(normToleranceEditorViewModel.ListItem, SelectedGroupTrait.Value, CellType.Norm);
                            // A result of exactly 1000 is not written. For a target without colour
                            // bank data, a group-trait message is shown and the rest of the row is
                            // skipped. For a colour bank target, only this cell is skipped,
                            // silently and without setting status.
                            if (resultTolerance == 1000d)
                            {
                                if (!IsTargetColorBankItem())
                                {
                                    ShowDifferentGroupTraitConfirmMessageWindow();
                                }
                                else
                                {
                                    //ignore the target bank warning
                                    continue;
                                }
                                status = true;
                                break;
                            }
                            // Rounds up to two decimals: 1.231 becomes 123.1, then 124, then 1.24.
                            resultTolerance = Math.Ceiling(resultTolerance * 100) / 100;
                            normToleranceEditorViewModel.Distance.Value.Value = resultTolerance;
                            status = true;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            if (!status)
            {
                ShowDifferentObserverConditionConfirmMessageWindow();
            }
        }

        /// <summary>
        /// color diff equation selected or not
        /// </summary>
        /// <returns></returns>
        private bool IsColorEquationExisted()
        {
            // Matches rows by GroupTrait equality, whereas the calculation methods compare only
            // GroupTrait.Property and also accept rows without a trait.
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                EditingBankTolerance editButTolerance = itemCollection as EditingBankTolerance;
                if (editButTolerance != null)
                {
                    for (int i = 0; i < itemCollection.Cells.Count(); i++)
                    {
                        if (editButTolerance.GroupTrait.Equals(SelectedGroupTrait.Value))
                        {
                            NormToleranceEditorViewModel normToleranceEditorViewModel = itemCollection.Cells[i] as NormToleranceEditorViewModel;
                            if (normToleranceEditorViewModel != null && IsAutoAdjustEvaluationItem(normToleranceEditorViewModel.ListItem.Id)
                                && normToleranceEditorViewModel.IsCheckedConditionCheckBoxAndNormCellCheckBox)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// is valid condition existed or not
        /// </summary>
        /// <returns></returns>
        private bool IsValidConditionExisted()
        {
           
            // A condition counts as selected when the first cell of a matching row is a
            // ToleranceTitleViewModel whose IsChecked value is true.
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                EditingBankTolerance editButTolerance = itemCollection as EditingBankTolerance;
                if (editButTolerance != null)
                {
                    for (int i = 0; i < itemCollection.Cells.Count(); i++)
                    {
                        if (editButTolerance.GroupTrait.Equals(SelectedGroupTrait.Value))
                        {
                            ToleranceTitleViewModel titleViewModel = itemCollection.Cells.FirstOrDefault() as ToleranceTitleViewModel;
                            if (titleViewModel != null && titleViewModel.IsChecked.Value)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Judge whether current target item is color bank item.
        /// </summary>
        /// <returns>whether current target item is color bank item</returns>
        private bool IsTargetColorBankItem()
        {
            if (Target.Data.HasColorBankData())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// is list item code a auto adjust item
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <returns></returns>
        private bool IsAutoAdjustEvaluationItem(int listItemCode)
        {
            // Accepts exactly four ids. This set also gates SetParametricTable,
            // CalculateNormTolerance and IsColorEquationExisted.
            if (listItemCode == -6000
                || listItemCode == -6002
                || listItemCode == -6003
                || listItemCode == -6001)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculate upper and lower tolerance.
        /// </summary>
        private void CalculateUpperLowerTolerance()
        {
            // Uses the same row filter as CalculateNormTolerance, but works on upper and lower
            // cells and shows no messages.
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                for (int i = 0; i < itemCollection.Cells.Count(); i++)
                {
                    EditingBankTolerance editButTolerance = itemCollection as EditingBankTolerance;
                    if (editButTolerance != null)
                    {
                        if (!editButTolerance.GroupTrait.IsNoTrait && !editButTolerance.GroupTrait.Property.Equals(SelectedGroupTrait.Value.Property))
                        {
                            break;
                        }
                        UpperLowerToleranceEditorViewModel upperLowerToleranceEditorViewModel = itemCollection.Cells[i] as UpperLowerToleranceEditorViewModel;
                        if (upperLowerToleranceEditorViewModel != null)
                        {
                            if (upperLowerToleranceEditorViewModel.IsCheckedConditionCheckBoxAndUpperCellCheckBox)
                            {
                                double tolerance = _model.CalculateTolerance(upperLowerToleranceEditorViewModel.ListItem, SelectedGroupTrait.Value, CellType.Upper);
                                // A result of exactly 1000 leaves the cell unchanged.
                                if (tolerance != 1000d)
                                {
                                    // Four-digit items round up to four decimals (0.12341 becomes
                                    // 1234.1, then 1235, then 0.1235); all other items round up to
                                    // two decimals.
                                    if (IsFourDigits(upperLowerToleranceEditorViewModel.ListItem))
                                    {
                                        tolerance = Math.Ceiling(tolerance * 10000) / 10000;
                                        upperLowerToleranceEditorViewModel.Upper.Value.Value = tolerance;
                                    }
                                    else
                                    {
                                        tolerance = Math.Ceiling(tolerance * 100) / 100;
                                        upperLowerToleranceEditorViewModel.Upper.Value.Value = tolerance;
                                    }
                                }
                            }

                            if (upperLowerToleranceEditorViewModel.IsCheckedConditionCheckBoxAndLowerCellCheckBox)
                            {
                                double tolerance = _model.CalculateTolerance(upperLowerToleranceEditorViewModel.ListItem, SelectedGroupTrait.Value, CellType.Lower);
                                if (tolerance != 1000d)
                                {
                                    if (IsFourDigits(upperLowerToleranceEditorViewModel.ListItem))
                                    {
                                        tolerance = Math.Ceiling(tolerance * 10000) / 10000;
                                        upperLowerToleranceEditorViewModel.Lower.Value.Value = tolerance;
                                    }
                                    else
                                    {
                                        tolerance = Math.Ceiling(tolerance * 100) / 100;
                                        upperLowerToleranceEditorViewModel.Lower.Value.Value = tolerance;
                                    }
                                }
                            }

                            // adjust lower value and upper value if they are same.
                            if (IsUpperLowerSameValue(upperLowerToleranceEditorViewModel))
                            {
                                // When lower and upper coincide, one of them moves by one step. A
                                // lower value equal to LimitUpper becomes LimitUpper minus 0.01,
                                // or minus 0.0001 for four-digit items; in every other case upper
                                // becomes LimitLower plus the step. For example, both values at a
                                // LimitUpper of 100 give a lower value of 99.99.
                                ToleranceAdditionalInfoProperties properties = ToleranceAdditionalInfoPropertiesFactory.Create(upperLowerToleranceEditorViewModel.ListItem, null);
                                if (IsSameValueDouble(upperLowerToleranceEditorViewModel.Lower.Value.Value, properties.LimitUpper))
                                {
                                    if (IsFourDigits(upperLowerToleranceEditorViewModel.ListItem))
                                    {
                                        upperLowerToleranceEditorViewModel.Lower.Value.Value = properties.LimitUpper - 0.0001;
                                    }
                                    else
                                    {
                                        upperLowerToleranceEditorViewModel.Lower.Value.Value = properties.LimitUpper - 0.01;
                                    }
                                }
                                else
                                {
                                    if (IsFourDigits(upperLowerToleranceEditorViewModel.ListItem))
                                    {
                                        upperLowerToleranceEditorViewModel.Upper.Value.Value = properties.LimitLower + 0.0001;
                                    }
                                    else
                                    {
                                        upperLowerToleranceEditorViewModel.Upper.Value.Value = properties.LimitLower + 0.01;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        private bool IsUpperLowerSameValue(UpperLowerToleranceEditorViewModel toleranceEditorViewModel)
        {
            if (IsSameValueDouble(toleranceEditorViewModel.Lower.Value.Value, toleranceEditorViewModel.Upper.Value.Value))
            {
                return true;
            }
            return false;
        }

        private bool IsSameValueDouble(double value1, double value2)
        {
            // Values within 1e-9 of each other count as equal, so 0.1 + 0.2 matches 0.3.
            double epsilon = 0.000000001; // arbitrary tolerance value

            if (Math.Abs(value1 - value2) <= epsilon)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decide item calculate 4Digits or 2Digits.
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns>4Digits or 2Digits</returns>
        private bool IsFourDigits(IListItem listItem)
        {
            // Exactly four ids use four decimals, both for rounding up and for the 0.0001 step in
            // CalculateUpperLowerTolerance.
            if (listItem.Id == -1302 || listItem.Id == -1303 || 
                listItem.Id == -1502 || listItem.Id == -1503)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Judge code and adjust parametric value to equal 0.01 when the value is smaller than 0.01.
        /// </summary>
        /// <param name="values"></param>
        /// <returns>parametric values</returns>
        private ParametricValues CheckValueIsValiable(ParametricValues values)
        {
            // Changes and returns the same instance; for example, L = 0.004 becomes 0.01. A NaN H
            // stays NaN, because NaN < 0.01 is false.
            if (values.L < 0.01)
            {
                values.L = 0.01;
            }
            if (values.C < 0.01)
            {
                values.C = 0.01;
            }
            if (values.H != double.NaN && values.H < 0.01)
            {
                values.H = 0.01;
            }
            return values;
        }

        /// <summary>
        /// Judge whether the selected equation set is null.
        /// </summary>
        /// <returns>whether the selected equation set is null</returns>
        private bool IsSelectedEquationSetNull()
        {
            if (SelectedEquationSet == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// set tolerance bank items
        /// </summary>
        private void SetToleranceBank()
        {
            // Built from the target's saved tolerances; its editing set is then replaced below.
            ToleranceSettingVM = new ToleranceSettingViewModel(Target.Tolerances, _model.UserIlluminantCollection,
                _sessionInfo, _model.ListItemHistory, null, null, null, null, false);
            // Passes the model's editing set through ConvertViewToModel, with the model's warning
            // level, and back through ConvertModelToView, then installs the result as the set the
            // dialog edits.
            EditingToleranceSet newEditingToleranceSet = ToleranceConverter.ConvertModelToView(ToleranceConverter.ConvertViewToModel(_model.EditingToleranceSet, _model.WarningLevel));
            ToleranceSettingVM.UpdateEditingToleranceSet(newEditingToleranceSet);
            ToleranceSettingVM.WarningLevel = _model.WarningLevel;
        }

        /// <summary>
        /// set combobox selected item
        /// </summary>
        private void SetSelectedObserverIlluminant()
        {
            // With no conditions, both the selection and IsListItemExisted stay as they are, so
            // the graph methods do not draw when no condition has been found.
            if (ObserverAndIlluminatItems == null || ObserverAndIlluminatItems.Count() == 0)
            {
                return;
            }
            if (SelectedObserverAndIlluminantItem == null)
            {
                SelectedObserverAndIlluminantItem = ObserverAndIlluminatItems.First();
            }
            else
            {
                bool found = false;
                // Reselects the rebuilt item whose condition equals the previous one, and falls
                // back to the first item if none does.
                foreach (var item in ObserverAndIlluminatItems)
                {
                    if (item.Value.Equals(SelectedObserverAndIlluminantItem.Value))
                    {
                        SelectedObserverAndIlluminantItem = item;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    SelectedObserverAndIlluminantItem = ObserverAndIlluminatItems.First();
                }
            }
            IsListItemExisted = true;
        }

        /// <summary>
        /// set group trait items in editing tolerance set 
        /// </summary>
        private void SetGroupTraitItems()
        {
            // Called only from the constructor; GroupTraitItems is appended to here, never
            // cleared.
            int i = 0;
            foreach (var itemCollection in ToleranceSettingVM.EditingToleranceSet.Items)
            {
                EditingBankTolerance editButTolerance = ToleranceSettingVM.EditingToleranceSet.Items[i] as EditingBankTolerance;
                if(editButTolerance != null)
                {
                    WelrevelComboBoxItem<GroupTrait> welrevelComboBox = new WelrevelComboBoxItem<GroupTrait>(editButTolerance.GroupTrait, editButTolerance.GroupTrait.DisplayString);
                    GroupTraitItems.Add(welrevelComboBox);
                }
                i++;
            }

            // First() throws when no row is an EditingBankTolerance.
            SelectedGroupTrait = GroupTraitItems.First();
        }

        /// <summary>
        /// catch event when tolerance setting view model is property changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnEditingToleranceSettingProertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Rebuilds everything derived from the table, in the same order as the constructor,
            // then marks the dialog modified.
            EditingToleranceSetForPropertyChanged = ToleranceSettingVM.EditingToleranceSet;

            SetObserverIlluminant();
            SetSelectedObserverIlluminant();
            SetParametricTable();

            IsModified = true;
        }

        /// <summary>
        /// Gets list item collection from tolerance table.
        /// </summary>
        /// <returns>ListItem List</returns>
        private List<IListItem> GetListItemCollectionFromToleranceTable()
        {
            List<IListItem> listItems = new List<IListItem>();
            // Reads only the first row, so the editing set must have at least one item. The five
            // recognised editor types add their list items in cell order; any other cell, such as
            // a title cell, is skipped.
            for (int i = 0; i < ToleranceSettingVM.EditingToleranceSet.Items[0].Cells.Count(); i++)
            {
                NormToleranceEditorViewModel norm = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i] as NormToleranceEditorViewModel;
                if (norm != null)
                {
                    listItems.Add(norm.ListItem);
                    continue;
                }
                UpperLowerToleranceEditorViewModel uppperLower = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i] as UpperLowerToleranceEditorViewModel;
                if (uppperLower != null)
                {
                    listItems.Add(uppperLower.ListItem);
                    continue;
                }
                EllipseToleranceEditorViewModel ellipse = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i] as EllipseToleranceEditorViewModel;
                if (ellipse != null)
                {
                    listItems.Add(ellipse.ListItem);
                    continue;
                }
                NullToleranceEditorViewModel none = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i] as NullToleranceEditorViewModel;
                if (none != null)
                {
                    listItems.Add(none.ListItem);
                    continue;
                }

                SameToleranceAsOtherBankEditorViewModel sameToleranceAsOtherBankEditorViewModel = ToleranceSettingVM.EditingToleranceSet.Items[0].Cells[i] as SameToleranceAsOtherBankEditorViewModel;
                if (sameToleranceAsOtherBankEditorViewModel != null)
                {
                    listItems.Add(sameToleranceAsOtherBankEditorViewModel.ListItem);
                    continue;
                }
            }
            return listItems;
        }

        /// <summary>
        /// Linkage table equation editting tolerance when paremetric value has changed.
        /// </summary>
        private void UpdateParametricValueInEditingToleranceSet()
        {
            List<IListItem> listItems = GetListItemCollectionFromToleranceTable();
            foreach (IListItem item in listItems)
            {
                ColorListItem colorListItem = item as ColorListItem;
                if (colorListItem != null && colorListItem.CalcColorParameters != null)
                {
                    // Requires a selected equation set as soon as any colour list item with
                    // parameters exists.
                    ColorListItem itemInColor = SelectedEquationSet.ListItem as ColorListItem;
                    // Only the list item equal to the selected set's item receives the values. For
                    // IsCMCItem ids, the new parameter list holds only L and C.
                    if (itemInColor.Equals(colorListItem))
                    {
                        List<CalcColorParameter> paramValues = new List<CalcColorParameter>();
                        if (!IsCMCItem(itemInColor.Id))
                        {
                            paramValues.Add(new CalcColorParameter(CalcColorParameterEnum.L, SelectedEquationSet.EquationParametricL));
                            paramValues.Add(new CalcColorParameter(CalcColorParameterEnum.C, SelectedEquationSet.EquationParametricC));
                            paramValues.Add(new CalcColorParameter(CalcColorParameterEnum.H, SelectedEquationSet.EquationParametricH));
                        }
                        else
                        {
                            paramValues.Add(new CalcColorParameter(CalcColorParameterEnum.L, SelectedEquationSet.EquationParametricL));
                            paramValues.Add(new CalcColorParameter(CalcColorParameterEnum.C, SelectedEquationSet.EquationParametricC));
                        }
                        colorListItem.CalcColorParameters.SetCalcColorParameters(paramValues);
                    }
                }
            }
            // All list items are passed back, whether they changed or not.
            ToleranceSettingVM.UpdateListItem(listItems);
        }

        /// <summary>
        /// Catch event when view model is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewModelProertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This handler is attached both to this view model and to the editing set, so any
            // change on either marks the dialog modified. A new equation selection also refreshes
            // the button states.
            IsModified = true;
            if (e.PropertyName == nameof(SelectedEquationSet))
            {
                SetIsEnabled();
            }
        }

        /// <summary>
        /// Process when ok cliked.
        /// </summary>
        private void OkClick()
        {
            // Saves before closing; Cancel closes without calling the model.
            SaveEdtittedTolerance();
            CloseAction();
        }

        /// <summary>
        /// Process when cancel clicked.
        /// </summary>
        private void CancelClick()
        {
            CloseAction();
        }

        /// <summary>
        /// Process when auto adjust parametric clicked.
        /// </summary>
        private void AutoAdjustParametoricClick()
        {
            // The order matters. The new parameters are computed and written first, then the
            // view's table is refreshed and the selection resolved again, and finally the
            // tolerance view and the graphs are updated from the edited tolerances.
            AdjustParametricValue();
            RefreshParametricTable();
            SetSelectedEquationSet();
            UpdateToleranceView();
            NotifyIsCheckBoxStatusAndUpdateGraphs();
        }

        /// <summary>
        /// Press tolerance auto adjust button
        /// </summary>
        private void ToleranceAutoAdjustClick()
        {
            // Requires a checked condition for the selected group trait, and then a checked
            // auto-adjust equation cell, before norm tolerances are recomputed and the graphs
            // redrawn.
            if (!IsValidConditionExisted())
            {
                ShowConditionIsNotSelectedMessageWindow();
                return;
            }
            if (!IsColorEquationExisted())
            {
                ShowColorEquationConfirmMessageWindow();
                return;
            }
            CalculateNormTolerance();
            NotifyIsCheckBoxStatusAndUpdateGraphs();
        }

        /// <summary>
        /// Press apply graph button
        /// </summary>
        private void ApplyGraphClick()
        {
            // Redraws the graphs from the current edits without recalculating anything.
            NotifyIsCheckBoxStatusAndUpdateGraphs();
        }
    }

}
