/*
 * Holds the editable state of a tolerance set for a settings view. The constructor converts a
 * BankToleranceCollection into an EditingToleranceSet through ToleranceConverter, and
 * CreateBankToleranceCollection converts it back, together with the warning level and the
 * attached-item table. Each time EditingToleranceSet is replaced, the PropertyChanged handler is
 * detached from the old set and attached to the new one, so edits inside the set are re-raised as
 * a change of the EditingToleranceSet property. UpdateListItem rebuilds the set for a new list of
 * items by walking the bank and total cells into a ToleranceSetCollectionBuilder. The
 * auto-tolerance flags are computed once, in the constructor, from feature availability and the
 * sample count.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Commands;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class ToleranceSettingViewModel : BindableBase
    {
        /// <summary>
        /// These bounds are exposed through WarningLevelMaxValue and WarningLevelMinValue. The
        /// WarningLevel setter does not clamp values to them.
        /// </summary>
        private static readonly int _defaultWarningLevelMaxValue = 100;
        private static readonly int _defaultWarningLevelMinValue = 0;
        /// <summary>
        /// Samples.Count must be at least this value before either auto-tolerance mode is enabled
        /// in SetAutoToleranceSettingIsEnabled. For example, 9 samples leave both modes off and 10
        /// samples allow them.
        /// </summary>
        private static readonly int _minSampleNumber = 10;

        /// <summary>
        /// The tooltip is loaded once per instance from the resource table, and the view can
        /// replace it through the public setter.
        /// </summary>
        private string _listItemEditTooltip = TheGlobalization.Default.ResStr(45565);

        private EditingToleranceSet _editingToleranceSet;
        private string _ellipseSettingMessage;
        private bool _ellipseToleranceMessageVisibility = false;
        private int _warningLevel;
        /// <summary>
        /// The same table is passed to every ToleranceConverter call in both directions: in the
        /// constructor, in the update methods and in CreateBankToleranceCollection. It may be null
        /// when the caller omits it.
        /// </summary>
        private Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable;

        public ToleranceSettingViewModel(BankToleranceCollection toleranceSet,
            UserIlluminantCollection userIlluminantCollection,
            SessionInfo sessionInfo,
            ListItemHistory history = null,
            UserEquationCollection userEquationCollection = null,
            ObservationConditionItem defaultObservationConditionItem = null,
            List<Sample> evaluatedSamples = null,
            Target target = null,
            bool autoToleranceBtnVisibility = false,
            Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable = null)
        {
            // SessionInfo, Samples and ToleranceAutoFittingBtnVisibility must all be assigned
            // before SetAutoToleranceSettingIsEnabled runs below, because that method reads all
            // three.
            SessionInfo = sessionInfo;
            _toleranceAttachedItemTable = toleranceAttachedItemTable;
            // The model's warning level is held separately in WarningLevel, not inside the editing
            // set.
            EditingToleranceSet = ToleranceConverter.ConvertModelToView(toleranceSet, _toleranceAttachedItemTable);
            WarningLevel = toleranceSet.WarningLevel;
            UserIlluminantCollection = userIlluminantCollection;
            UserEquationCollection = userEquationCollection;
            Target = target;
            Samples = evaluatedSamples;
            ListItemHistory = history;
            ToleranceAutoFittingBtnVisibility = autoToleranceBtnVisibility;

            // 色自動補正
            AutoToleranceSettingBySampleDippersionRequest = new WelrevelInteractionRequest<AutoToleranceSettingBySampleDispersionRequest>();
            AutoToleranceSettingBySampleDippersionCommand = new AutoToleranceSettingBySampleDispersionCommand(this);
            // A null argument falls back to the shared
            // ObservationConditionItem.DefaultObservationConditionItem.
            if (defaultObservationConditionItem == null)
                defaultObservationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            DefaultObserverCondition = defaultObservationConditionItem;
            //visibilityにより判定基準の色自動補正の表示の切り替え
            SetAutoToleranceSettingIsEnabled();

            // The handler is subscribed last, once the initial set is in place. Every later
            // replacement of the set repeats the unsubscribe/subscribe pair.
            EditingToleranceSet.PropertyChanged += EditingToleranceSet_PropertyChanged;
        }

        public DelegateCommand AutoToleranceSettingBySampleDippersionCommand { get; private set; }
        public WelrevelInteractionRequest<AutoToleranceSettingBySampleDispersionRequest> AutoToleranceSettingBySampleDippersionRequest { get; private set; }

        public Target Target { get; private set; }
        public List<Sample> Samples { get; private set; }
        public SessionInfo SessionInfo { get; set; }

        public ListItemHistory ListItemHistory { get; }

        /// <summary>
        /// 判定基準色自動補正ボタンの表示切替
        /// </summary>
        public bool ToleranceAutoFittingBtnVisibility { get; set; }

        /// <summary>
        /// 判定基準色自動補正ウィンドウ内の色差式
        /// </summary>
        public bool SelectedAdjustRadioButtonByDiffEquation { get; set; } = false;
        /// <summary>
        /// 判定基準色自動補正ウィンドウ内の統計量
        /// </summary>
        public bool SelectedAdjustRadioButtonByDistribution { get; set; } = false;

        public bool EllipseToleranceMessageVisibility
        {
            get => _ellipseToleranceMessageVisibility;
            private set => SetProperty(ref _ellipseToleranceMessageVisibility, value);
        }

        public string EllipseSettingMessage
        {
            get => _ellipseSettingMessage;
            private set => SetProperty(ref _ellipseSettingMessage, value);
        }

        /// <summary>
        /// 色自動補正を有効にするかどうかのフラグ
        /// </summary>
        public bool AutoToleranceSettingIsEnabled { get; set; }
        /// <summary>
        /// 色で色自動補正を有効にするかどうかのフラグ
        /// </summary>
        public bool AutoToleranceSettingIsEnabledByColor { get; set; }
        /// <summary>
        /// 一括色自動補正を有効にするかどうかのフラグ
        /// </summary>
        public bool AutoToleracceButtonIsEnabled { get; set; }

        public string ListItemEditTooltip
        {
            get => _listItemEditTooltip;
            set => SetProperty(ref _listItemEditTooltip, value);
        }

        /// <summary>
        /// The set is replaced only by the constructor and the update methods, and each of them
        /// moves the PropertyChanged handler to the new instance.
        /// </summary>
        public EditingToleranceSet EditingToleranceSet
        {
            get => _editingToleranceSet;
            private set => SetProperty(ref _editingToleranceSet, value);
        }

        /// <summary>
        /// 観察条件のデフォルト値
        /// </summary>
        public ObservationConditionItem DefaultObserverCondition { get; private set; }

        /// <summary>
        /// ユーザ照明UI用CollectionCollection
        /// </summary>
        public UserIlluminantCollection UserIlluminantCollection { get; }

        /// <summary>
        /// ユーザ色差式UI用EquationCollection
        /// </summary>
        public UserEquationCollection UserEquationCollection { get; }

        /// <summary>
        /// 判定基準セット参照ボタン用コマンド
        /// </summary>
        public ICommand ReferToleranceSetCommand { get; }

        /// <summary>
        /// 判定基準数名前を付けて保存クリック時用コマンド
        /// </summary>
        public ICommand SaveAsToleranceSetCommand { get; }

        /// <summary>
        /// 注意レベルの値
        /// </summary>
        public int WarningLevel
        {
            get => _warningLevel;
            set => SetProperty(ref _warningLevel, value);
        }

        /// <summary>
        /// 注意レベルの最大値
        /// </summary>
        public int WarningLevelMaxValue => _defaultWarningLevelMaxValue; //プロパティ

        /// <summary>
        /// 注意レベルの最小値
        /// </summary>
        public int WarningLevelMinValue => _defaultWarningLevelMinValue; //プロパティ

        /// <summary>
        /// Only the request-based UpdateEditingToleranceSet overload raises this event.
        /// UpdateListItem and the EditingToleranceSet overload replace the set without raising it.
        /// </summary>
        public event EventHandler<EditingToleranceSettingEvenArgs> EditingToleranceSetChanged;

        /// <summary>
        /// Rebuilds the editing set from the tolerances of the request's Target and takes the
        /// request's warning level. The handler is detached first so the old set stops forwarding
        /// changes. It is reattached only after EditingToleranceSetChanged subscribers have
        /// received the new set.
        /// </summary>
        public void UpdateEditingToleranceSet(AutoToleranceSettingBySampleDispersionRequest request)
        {
            EditingToleranceSet.PropertyChanged -= EditingToleranceSet_PropertyChanged;
            EditingToleranceSet = ToleranceConverter.ConvertModelToView(request.Target.Tolerances, _toleranceAttachedItemTable);
            WarningLevel = request.WarningLevel;
            EditingToleranceSetChanged?.Invoke(this, new EditingToleranceSettingEvenArgs(EditingToleranceSet));
            EditingToleranceSet.PropertyChanged += EditingToleranceSet_PropertyChanged;
        }

        /// <summary>
        /// Converts the current editing set back into a model using the current warning level. The
        /// editing set itself is left unchanged.
        /// </summary>
        public BankToleranceCollection CreateBankToleranceCollection()
        {
            return ToleranceConverter.ConvertViewToModel(EditingToleranceSet, _warningLevel, _toleranceAttachedItemTable);
        }

        /// <summary>
        /// Builds a model for the given list items from the current cells, then converts that model
        /// into a fresh editing set. WarningLevel itself is not changed.
        /// </summary>
        public void UpdateListItem(IEnumerable<IListItem> listItems)
        {
            // The model is built while the old set is still subscribed, because the builder walk
            // can raise a change notification for items that have no matching cell.
            var toleranceSetBank = CreateBankToleranceCollection(listItems);
            EditingToleranceSet.PropertyChanged -= EditingToleranceSet_PropertyChanged;
            EditingToleranceSet = ToleranceConverter.ConvertModelToView(toleranceSetBank, _toleranceAttachedItemTable);
            EditingToleranceSet.PropertyChanged += EditingToleranceSet_PropertyChanged;
        }

        /// <summary>
        /// Installs the given set as it is, without any conversion. The caller keeps a reference to
        /// the same instance, so later edits made through that reference also reach this view
        /// model's handler.
        /// </summary>
        public void UpdateEditingToleranceSet(EditingToleranceSet newEditingToleranceSet)
        {
            EditingToleranceSet.PropertyChanged -= EditingToleranceSet_PropertyChanged;
            EditingToleranceSet = newEditingToleranceSet;
            EditingToleranceSet.PropertyChanged += EditingToleranceSet_PropertyChanged;
        }

        /// <summary>
        /// Walks the editing set. Each EditingBankTolerance adds one builder per list item under
        /// its group trait and records whether its group is judged. An EditingTotalTolerance
        /// supplies the cells for the total section. The total builders are added after the loop,
        /// so a set without any total entry still gets total builders, matched against an empty
        /// cell list.
        /// </summary>
        private BankToleranceCollection CreateBankToleranceCollection(IEnumerable<IListItem> listItems)
        {
            ToleranceSetCollectionBuilder setBuilder = new ToleranceSetCollectionBuilder();
            // This starts as an empty collection so that the total pass below still runs when no
            // EditingTotalTolerance is present.
            ReadOnlyObservableCollection<IToleranceCellViewModel> totalCells = new ReadOnlyObservableCollection<IToleranceCellViewModel>(new ObservableCollection<IToleranceCellViewModel>());
            // Dictionary.Add throws if two bank entries share the same GroupTrait.
            Dictionary<GroupTrait, bool> groupJudageable = new Dictionary<GroupTrait, bool>();
            foreach (IEditingBankTolerance tolerance in EditingToleranceSet.Items)
            {
                if (tolerance is EditingBankTolerance bankCell)
                {
                    CreateAndAddToleranceBuildersToToleranceSetBulder(listItems, bankCell.Cells, setBuilder.ToleranceFor(bankCell.GroupTrait));
                    // Cell 0 of each bank is cast to ToleranceTitleViewModel, and its checkbox
                    // value becomes the group's judgeable flag.
                    groupJudageable.Add(bankCell.GroupTrait, (bankCell.Cells[0] as ToleranceTitleViewModel).IsChecked.Value);
                }
                else if (tolerance is EditingTotalTolerance totalCell)
                {
                    totalCells = totalCell.Cells;
                    // The total's judgeable flag comes from its own title checkbox in cell 0. If
                    // more than one total entry appears, the last one wins.
                    setBuilder.SetTotalJudgeable((totalCells[0] as ToleranceTitleViewModel).IsChecked.Value);
                }
            }

            CreateAndAddToleranceBuildersToToleranceSetBulder(listItems, totalCells, setBuilder.ToleranceForTotal());
            setBuilder.SetWarningLevel(_warningLevel);
            setBuilder.SetGroupJudgeable(groupJudageable);
            return setBuilder.Build();
        }

        /// <summary>
        /// For each list item, adds a builder to the given set builder, then looks for the editor
        /// cell whose ListItem compares equal (CompareTo returns 0). A match copies its values into
        /// the builder. With no match, the builder is left as Add returned it and a change of
        /// EditingToleranceSet is raised.
        /// </summary>
        private void CreateAndAddToleranceBuildersToToleranceSetBulder(IEnumerable<IListItem> addListItems, ReadOnlyObservableCollection<IToleranceCellViewModel> displayListItems, ToleranceSetBuilder toleranceSetBuilder)
        {
            foreach (var item in addListItems)
            {
                var toleranceBuilder = toleranceSetBuilder.Add(item);
                // Non-editor cells, such as the title, are excluded by the type test.
                // SingleOrDefault throws if two editor cells match the same item.
                IToleranceCellViewModel cell = displayListItems.Where(x => x is IToleranceEditorViewModel && (x as IToleranceEditorViewModel).ListItem.CompareTo(item) == 0).SingleOrDefault();
                if (cell != null)
                {
                    SetToleranceBuilderParam(cell as IToleranceEditorViewModel, toleranceBuilder);
                }
                else
                {
                    RaisePropertyChanged(nameof(EditingToleranceSet));
                }
            }
        }

        /// <summary>
        /// Dispatches on the editor type. A same-as-other-bank editor recurses into its inner
        /// editor, so a chain of them resolves to the innermost concrete editor. A null editor
        /// leaves the builder untouched, and any other type fails the assertion.
        /// </summary>
        private void SetToleranceBuilderParam(IToleranceEditorViewModel listCell, IToleranceBuilder toleranceBuilder)
        {
            if (listCell is NormToleranceEditorViewModel normToleranceEditorVM)
            {
                SetNormToleranceBuilderProperty(toleranceBuilder, normToleranceEditorVM);
            }
            else if (listCell is UpperLowerToleranceEditorViewModel upperLowerToleranceEditorVM)
            {
                SetUpperLowerToleranceBuilderProperty(toleranceBuilder, upperLowerToleranceEditorVM);
            }
            else if (listCell is EllipseToleranceEditorViewModel ellipseToleranceEditorVM)
            {
                SetEllipseToleranceBuilderProperty(toleranceBuilder, ellipseToleranceEditorVM);
            }
            else if (listCell is SameToleranceAsOtherBankEditorViewModel sameToleranceAsOtherBankVM)
            {
                SetToleranceBuilderParam(sameToleranceAsOtherBankVM.InnerVM, toleranceBuilder);
            }
            else if (listCell is NullToleranceEditorViewModel)
            {
                //代入しない
            }
            else
            {
                WelrevelAssert.Assert(false, $"The unknown type of instance exists: '{nameof(IToleranceEditorViewModel)}'");
            }
        }

        /// <summary>
        /// Each Set...Property helper requires the builder created by Add to match the editor's
        /// kind and throws ArgumentException otherwise. The caller ignores the returned builder.
        /// </summary>
        private NormToleranceBuilder SetNormToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, NormToleranceEditorViewModel normToleranceCell)
        {
            if (toleranceBuilder is NormToleranceBuilder normToleranceBuilder)
            {
                normToleranceBuilder.Distance.Enabled = normToleranceCell.Distance.Enabled.Value;
                normToleranceBuilder.Distance.Value = normToleranceCell.Distance.Value.Value;
                return normToleranceBuilder;
            }
            throw new ArgumentException("ToleranceBuilderはNormToleranceBuilderである必要があります");
        }

        /// <summary>
        /// Copies the editor's ellipse item into the builder's AxisLength.
        /// </summary>
        private EllipseToleranceBuilder SetEllipseToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, EllipseToleranceEditorViewModel ellipseToleranceCell)
        {
            if (toleranceBuilder is EllipseToleranceBuilder ellipseToleranceBuilder)
            {
                ellipseToleranceBuilder.AxisLength.Enabled = ellipseToleranceCell.Enabled.Enabled.Value;
                ellipseToleranceBuilder.AxisLength = ellipseToleranceCell.ToleranceEllipseItem;
                return ellipseToleranceBuilder;
            }
            throw new ArgumentException("ToleranceBuilderはEllipseToleranceBuilderである必要があります");
        }

        /// <summary>
        /// The upper and lower limits are copied independently, each with its own enabled flag, so
        /// one side can be switched off while the other stays active.
        /// </summary>
        private UpperLowerToleranceBuilder SetUpperLowerToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, UpperLowerToleranceEditorViewModel upperLowerToleranceEditorViewModel)
        {
            if (toleranceBuilder is UpperLowerToleranceBuilder upperLowerToleranceBuilder)
            {
                upperLowerToleranceBuilder.Upper.Enabled = upperLowerToleranceEditorViewModel.Upper.Enabled.Value;
                upperLowerToleranceBuilder.Upper.Value = upperLowerToleranceEditorViewModel.Upper.Value.Value;
                upperLowerToleranceBuilder.Lower.Enabled = upperLowerToleranceEditorViewModel.Lower.Enabled.Value;
                upperLowerToleranceBuilder.Lower.Value = upperLowerToleranceEditorViewModel.Lower.Value.Value;
                return upperLowerToleranceBuilder;
            }
            throw new ArgumentException("ToleranceBuilderはUpperLowerToleranceBuilderである必要があります");
        }

        /// <summary>
        /// Both auto modes require the button to be visible, a session to be present, the matching
        /// feature to be available and at least _minSampleNumber samples. The difference-equation
        /// check runs first and, when it passes, preselects its radio button. The distribution
        /// check preselects its own button only if the first one was not chosen. For example, only
        /// the distribution feature with 12 samples gives AutoToleranceSettingIsEnabled true with
        /// the distribution button selected.
        /// </summary>
        private void SetAutoToleranceSettingIsEnabled()
        {

            // If the button is not visible or the session is null, all three flags are turned off
            // without consulting features or samples.
            if (ToleranceAutoFittingBtnVisibility == false || SessionInfo == null)
            {
                AutoToleranceSettingIsEnabled = false;
                AutoToleranceSettingIsEnabledByColor = false;
                AutoToleracceButtonIsEnabled = false;
            }
            else
            {
                //色差による色自動で補正したサンプル
                if (SessionInfo.IsFeatureAvailable(10315))
                {
                    if (Samples.Count >= _minSampleNumber)
                    {
                        AutoToleranceSettingIsEnabledByColor = true;
                        AutoToleracceButtonIsEnabled = true;
                        SelectedAdjustRadioButtonByDiffEquation = true;
                    }
                    else
                    {
                        AutoToleranceSettingIsEnabledByColor = false;
                    }
                }
                else
                {
                    AutoToleranceSettingIsEnabledByColor = false;
                }

                //統計量による色自動で補正したサンプル
                if (SessionInfo.IsFeatureAvailable(10314))
                {
                    if (Samples.Count >= _minSampleNumber)
                    {
                        AutoToleranceSettingIsEnabled = true;
                        AutoToleracceButtonIsEnabled = true;
                        if (!SelectedAdjustRadioButtonByDiffEquation)
                        {
                            SelectedAdjustRadioButtonByDistribution = true;
                        }
                    }
                    else
                    {
                        AutoToleranceSettingIsEnabled = false;
                        AutoToleracceButtonIsEnabled = false;
                    }
                }
                else
                {
                    AutoToleranceSettingIsEnabled = false;
                    AutoToleracceButtonIsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Re-raises any change inside the set as a change of the whole EditingToleranceSet
        /// property, so bindings on that property re-read it.
        /// </summary>
        private void EditingToleranceSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(EditingToleranceSet));
        }
    }

    /// <summary>
    /// Carries the set installed by the request-based update to EditingToleranceSetChanged
    /// subscribers.
    /// </summary>
    public class EditingToleranceSettingEvenArgs : EventArgs
    {
        readonly private EditingToleranceSet _editingToleranceSet;

        public EditingToleranceSettingEvenArgs(EditingToleranceSet editingToleranceSet)
        {
            _editingToleranceSet = editingToleranceSet;
        }

        public EditingToleranceSet EditingToleranceSet => _editingToleranceSet;
    }
}
