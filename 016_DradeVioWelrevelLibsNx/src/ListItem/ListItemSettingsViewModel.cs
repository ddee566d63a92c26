/*
 * Backs the list-item selection dialog: it builds a category tree and groups of available
 * measurement items, lets the user copy items into an ordered added list, edit per-item settings,
 * and on OK writes copies of the added items into Result and updates the recently used history.
 * The constructor takes a ListItemSettingParameter, creates the model and the child setting view
 * models, and subscribes to their change events; Dispose detaches those subscriptions. Selecting
 * rows in either list calls SelectedAvailableItems or SelectedAddedItems. These record in
 * _selectionList which list was used and show or hide the setting areas. Later edits in those
 * areas flow back through the change handlers into the selected rows of that list. Static lookup
 * lists, filled once in the static constructor, decide which items are offered for user equations
 * and for the CCS view.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Libs.Nx.DataSet.ItemCategoryDataSet;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Nx.Requests;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Factory;
using Prism.Commands;
using System.Text.RegularExpressions;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Each instance serves one opening of the dialog and is built from a ListItemSettingParameter.
    /// The OK and Cancel commands end it through CloseAction, after which DialogResult and Result
    /// hold the outcome. Dispose then releases the subscriptions to the child view models.
    /// </summary>
    public class ListItemSettingsViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Item codes that IsAvailableForUserEquation rejects even when the item is a calc-color or
        /// multi-condition color item. It is filled once in the static constructor and is read-only
        /// afterwards.
        /// </summary>
        private static ReadOnlyCollection<ListItemCode> _userEquationProhibitList;

        /// <summary>
        /// The only physical item codes IsAvailableForUserEquation accepts; every other
        /// PhysicalListItem is rejected.
        /// </summary>
        private static ReadOnlyCollection<ListItemCode> _userEquationAvailablePhysicalItemCodeList;

        /// <summary>
        /// Item codes IsCCSListItem accepts; when _viewType is CCSfunc, the model-based
        /// CreateEditListItemViewModelList overloads keep only these.
        /// </summary>
        private static ReadOnlyCollection<ListItemCode> _ccsListItemIDCollection;

        /// <summary>
        /// Item codes hidden in the Search view through IsAvailableSearchCondition. Unlike the
        /// static lists above, it is built per instance in the constructor, but it is never changed
        /// afterwards.
        /// </summary>
        private ReadOnlyCollection<ListItemCode> _searchhiddenItemList;

        /// <summary>
        /// Decides which items are offered, because FilterListItem and both
        /// CreateEditListItemViewModelList overloads switch on it. It also hides the digit area in
        /// the Evaluation view and the signal color area in the Search view.
        /// </summary>
        private ViewTypeEnum _viewType;

        /// <summary>
        /// Single or Multiple. It is passed to every ItemListViewModel built for the available
        /// groups and selects the limits used by SetButtonsAvailability.
        /// </summary>
        private SelectionModeEnum _selectionMode;

        /// <summary>
        /// Which list the last selection came from; digit, signal color and single-condition
        /// observation edits go to the selected rows of that list only. It starts as AvailableList,
        /// the enum's zero value, until a selection handler sets it.
        /// </summary>
        private SelectionListEnum _selectionList;

        /// <summary>
        /// Holds the absolute and difference groups, or a single group for property and other
        /// categories, for the current category or search. The observation condition handlers walk
        /// every row of every group here.
        /// </summary>
        private ObservableCollection<IItemListViewModel> _availableItemListViewModels;

        private IItemListViewModel _activeAvailableItemListViewModel;

        /// <summary>
        /// The ordered list that becomes Result on OK. It is always created in Multiple selection
        /// mode, whatever _selectionMode holds.
        /// </summary>
        private ConfirmableItemListViewModel _addedItemListViewModel;

        private bool _visibilityObservationConditionSetting;

        /// <summary>
        /// User illuminants that items may refer to. It is the caller's list only when session
        /// feature 10322 is available, otherwise an empty collection; in that case every item using
        /// a user illuminant validates as NoUserIlluminant.
        /// </summary>
        private UserIlluminantCollection _userIlluminantCollection;

        private bool _visibilityObservationConditionSettings;

        private bool _visibilityDigitSetting;

        private bool _visibilityParameterSetting;

        private bool _visibilityUserDefInfoSetting;

        private bool _visibilityEquationSetting;

        private bool _visibilitySignalColorSetting;

        /// <summary>
        /// Backing fields of CanExecuteAdd, CanExecuteMove and CanExecuteOk. The commands observe
        /// those properties, so changing them re-evaluates whether the buttons are enabled.
        /// </summary>
        private bool _canExecuteAdd;

        private bool _canExecuteMove;

        private bool _canExecuteOk;

        /// <summary>
        /// When true, only absolute-value groups are built, major categories are fetched with focus
        /// false and item 9504 is filtered out. Keyword searches also drop property and other
        /// items.
        /// </summary>
        private bool _showOnlyAbsolute;

        /// <summary>
        /// Read from param.AllowEmpltyListItem and used only in Single mode. When true, OK needs
        /// exactly one added row instead of zero or one.
        /// </summary>
        private bool _isEmptyListItemNotAllowed;

        /// <summary>
        /// The other-save and other-load flags and paths are only stored here and handed to the
        /// signal color view model when its area is shown.
        /// </summary>
        private bool _onOtherSave;

        private bool _onOtherLoad;

        private string _otherSave;

        private string _otherLoad;

        /// <summary>
        /// True only when a ListWindowSetting was given and its IsObservationSingle is set. It
        /// makes IsEnableObservableCondition return false, which disables the observation condition
        /// area and stops its change handlers. It is also passed to the observation condition view
        /// models and to rows built from history.
        /// </summary>
        private bool _isObservationSingleMode;

        /// <summary>
        /// Recently used items. LoadAvailableItems lists them for the recent-use category, and
        /// SetListItemsResult updates them on OK.
        /// </summary>
        private ListItemHistory _history;

        /// <summary>
        /// The selection the dialog opened with; on OK these items are appended to the history
        /// after the new selection.
        /// </summary>
        private IEnumerable<IListItem> _previousSelectedItems;

        /// <summary>
        /// Upper bound on the added list in Multiple mode: OK is allowed up to 10000 rows, and Add
        /// only while fewer than 10000 are present.
        /// </summary>
        private static int MaxNumOfListItemMultiple => 10000;

        /// <summary>
        /// Upper bound in Single mode: Add is allowed only while the added list is empty, and OK
        /// only with at most one row.
        /// </summary>
        private static int MaxNumOfListItemSingle => 1;

        /// <summary>
        /// Fills the three static lookup lists once for the type. They are wrapped in
        /// ReadOnlyCollection, so no instance can change them.
        /// </summary>
        static ListItemSettingsViewModel()
        {
            _userEquationProhibitList = new ReadOnlyCollection<ListItemCode>(new List<ListItemCode>()
            {
                ListItemCode.FF,
                ListItemCode.Diff_FF,
                ListItemCode.Diff_ColorAssessment_Lightness,
                ListItemCode.Diff_ColorAssessment_Saturation,
                ListItemCode.Diff_ColorAssessment_Hue,
                ListItemCode.Diff_ColorAssessment_AStarEvaluation,
                ListItemCode.Diff_ColorAssessment_BStarEvaluation,
                ListItemCode.Auto_Adjust,
                ListItemCode.Munsell_C_Hue,
                ListItemCode.Munsell_D65_Hue,
                ListItemCode.Opacity_ISO_2471,
                ListItemCode.Opacity_TAPPI_T452_89,
                ListItemCode.Diff_Opacity_ISO_2471,
                ListItemCode.Diff_Opacity_TAPPI_T452_89,
                ListItemCode.Haze_ASTM_D1003_97_A,
                ListItemCode.Haze_ASTM_D1003_97_C,
                ListItemCode.Diff_Haze_ASTM_D1003_97_A,
                ListItemCode.Diff_Haze_ASTM_D1003_97_C,
                ListItemCode.Gardner,
                ListItemCode.Hazen_APHA,
                ListItemCode.Iodine_Color_Number,
                ListItemCode.Ph_EU_AUTO,
                ListItemCode.Ph_EU_B,
                ListItemCode.Ph_EU_BY,
                ListItemCode.Ph_EU_GY,
                ListItemCode.Ph_EU_R,
                ListItemCode.Ph_EU_Y,
                ListItemCode.Dominant_Wavelength,
                ListItemCode.US_Pharmacopeia,
                ListItemCode.Excitation_Purity,
                ListItemCode.SignalColorIndex1,
                ListItemCode.SignalColorIndex2,
                ListItemCode.SignalColorIndex3,
                ListItemCode.SignalColorIndex4,
                ListItemCode.SignalColorIndex5,
                ListItemCode.SignalColorIndex6,
                ListItemCode.SignalColorIndex7,
                ListItemCode.SignalColorIndex8,
                ListItemCode.SignalColorIndex9,
                ListItemCode.SignalColorIndex10,
                ListItemCode.Diff_StainTest_Rating_2_C,
                ListItemCode.Diff_StainTest_Rating_10_D65,
                ListItemCode.Diff_GreyScale_Rating,
                ListItemCode.Diff_GreyScale_Rating_2_D65,
                ListItemCode.KS_Strength_Max_Abs_Wl,
                ListItemCode.NC_Grade_2_C,
                ListItemCode.NC_Grade_10_D65,
                ListItemCode.Ns_Grade_2_C,
                ListItemCode.Ns_Grade_10_D65,
                ListItemCode.ShadeSorting555,
                ListItemCode.Pseudo_Color,
            });

            _userEquationAvailablePhysicalItemCodeList = new ReadOnlyCollection<ListItemCode>(new List<ListItemCode>()
            {
                ListItemCode.GU60,
                ListItemCode.Diff_DGU60,
            });

            _ccsListItemIDCollection = new ReadOnlyCollection<ListItemCode>(new List<ListItemCode>()
            {
                ListItemCode.Delta_E1976,
                ListItemCode.Delta_E94,
                ListItemCode.CMC_lc,
                ListItemCode.Delta_E00,
                ListItemCode.Diff_Audi2000_dEc,
                ListItemCode.Diff_Audi2000_dEp,
                ListItemCode.Diff_Ec_deg,
                ListItemCode.Diff_Ep_deg,
                ListItemCode.NBS100,
                ListItemCode.NBS200,
                ListItemCode.FMC2,
                ListItemCode.Delta_E99,
                ListItemCode.Delta_E99o,
                ListItemCode.Delta_EHunter,
            });
        }

        /// <summary>
        /// Id 2100 is the one item that gets the two-condition area with primary and secondary
        /// observation conditions. IsVisibleObservationCondition hides the single-condition area
        /// for it. The group builders put it among the difference values although its id is
        /// positive.
        /// </summary>
        public static bool IsVisibleMultiObservationCondition(IListItemSetting listItemSetting)
        {
            return listItemSetting.ListItem.Id == 2100;
        }

        /// <summary>
        /// Decides whether the single observation condition area is shown. It is never shown for id
        /// 2100 or for the fixed ids listed below; otherwise it is shown only when the setting
        /// implements IListItemSettingObserverIlluminant. For example, id 3031 stays hidden
        /// whatever its setting type.
        /// </summary>
        public static bool IsVisibleObservationCondition(IListItemSetting listItemSetting)
        {
            if (IsVisibleMultiObservationCondition(listItemSetting))
                return false;

            // The leading false only lets every id line start with the same operator; an id
            // matching any line hides the area.
            if (false
                || listItemSetting.ListItem.Id == 2030
                || listItemSetting.ListItem.Id == 2031
                || listItemSetting.ListItem.Id == 2032
                || listItemSetting.ListItem.Id == 2033
                || listItemSetting.ListItem.Id == 2034
                || listItemSetting.ListItem.Id == 2035
                || listItemSetting.ListItem.Id == 2036
                || listItemSetting.ListItem.Id == 2037
                || listItemSetting.ListItem.Id == 2038
                || listItemSetting.ListItem.Id == 2039

                || listItemSetting.ListItem.Id == -4115  // 数値間色差(CIEDE2000)[Metameric index](D65-F02)

                || listItemSetting.ListItem.Id == 2801 // ODi
                || listItemSetting.ListItem.Id == 2802 // 色材濃度－フィルタ
                || listItemSetting.ListItem.Id == 3031 // 単色度D
                || listItemSetting.ListItem.Id == 3032 // 単色度C
                || listItemSetting.ListItem.Id == 3033 // 単色度Y
                || listItemSetting.ListItem.Id == 3041 // 三刺激値D
                || listItemSetting.ListItem.Id == 3042 // 三刺激値C
                || listItemSetting.ListItem.Id == 3043 // 三刺激値Y
                || listItemSetting.ListItem.Id == -2801 // 相対値：OD差
                || listItemSetting.ListItem.Id == -2802 // 相対値：色材濃度差(フィルタ)
                || listItemSetting.ListItem.Id == -3031 // 相対値：単色度D
                || listItemSetting.ListItem.Id == -3032 // 相対値：単色度C
                || listItemSetting.ListItem.Id == -3033 // 相対値：単色度Y
                || listItemSetting.ListItem.Id == -3041 // 相対値：三刺激D
                || listItemSetting.ListItem.Id == -3042 // 相対値：三刺激C
                || listItemSetting.ListItem.Id == -3043 // 相対値：三刺激Y
                || listItemSetting.ListItem.Id == -4103 // 相対値：フィルタ色差D
                || listItemSetting.ListItem.Id == -4104 // 相対値：フィルタ色差C
                || listItemSetting.ListItem.Id == -4000
                )
                return false;

            // The same type test guards the SetConstraint call in
            // SetVisibilitySettingAreaObservationCondition.
            return listItemSetting is IListItemSettingObserverIlluminant;
        }

        /// <summary>
        /// Decides whether an item may be used inside a user equation. Calc-color and
        /// multi-condition color items are allowed unless their code is on the prohibit list.
        /// Physical items are allowed only for GU60 or Diff_DGU60, and every other item type is
        /// refused. For example, a calc-color item whose id is the FF code returns false.
        /// </summary>
        public static bool IsAvailableForUserEquation(IListItem item)
        {
            if (item is ICalcColorListItem || item is IMultiConditionColorListItem)
            {
                // The id is cast to ListItemCode for the lookup, so the list compares codes, not
                // item objects.
                if (_userEquationProhibitList.Contains((ListItemCode)item.Id))
                {
                    return false;
                }
                return true;
            }

            if (item is PhysicalListItem)
            {
                return _userEquationAvailablePhysicalItemCodeList.Contains((ListItemCode)item.Id);
            }

            return false;
        }

        /// <summary>
        /// True when the item's id, taken as a ListItemCode, is one of the codes in
        /// _ccsListItemIDCollection.
        /// </summary>
        public static bool IsCCSListItem(IListItem item)
        {
            if (_ccsListItemIDCollection.Contains((ListItemCode)item.Id)) return true;
            else return false;
        }

        /// <summary>
        /// Copies the parameter's settings into fields, builds the model and the child view models,
        /// chooses the default observation condition and creates the commands. SessionInfo and
        /// Model are set before any row or the category tree is created, because both use them.
        /// _addedItemListViewModel exists before SetButtonsAvailability reads its count at the end.
        /// </summary>
        public ListItemSettingsViewModel(ListItemSettingParameter param)
        {
            // Read only when _viewType is Search, by IsAvailableSearchCondition through
            // FilterListItem and the model-based list builders.
            _searchhiddenItemList = new ReadOnlyCollection<ListItemCode>(new List<ListItemCode>()
            {
                ListItemCode.Judgement,
                ListItemCode.BankJudgement,
                ListItemCode.Pseudo_Color,
                ListItemCode.VisualJudgement,
                ListItemCode.Attribute,
                ListItemCode.UserDefInfo,
                ListItemCode.CreatedDate,
                ListItemCode.MeasurementDate,
                ListItemCode.GroupTraits,
                ListItemCode.MeasurementType,
                ListItemCode.Geometry,
                ListItemCode.SpecularComponent,
                ListItemCode.MeasurementArea,
                ListItemCode.UvSettings,
                ListItemCode.OpacityBacking,
                ListItemCode.HazeBacking,
                ListItemCode.WhiteCalibrationPlateID,
                ListItemCode.UserCalibrationPlateID,
                ListItemCode.GlossCalibrationPlateID,
                ListItemCode.CalibratedDate,
                ListItemCode.ColorObservationCondition,
                ListItemCode.WhiteCalibratedDate,
                ListItemCode.UserCalibratedDate,
                ListItemCode.GlossCalibratedDate,
                ListItemCode.InspectionDate,
                ListItemCode.InspectionResult,
            });

            SessionInfo = param.SessionInfo;

            _viewType = param.ViewType;

            _selectionMode = param.SelectMode;

            _showOnlyAbsolute = param.ShowOnlyAbsolute;

            _isEmptyListItemNotAllowed = param.AllowEmpltyListItem;

            _onOtherSave = param.SavePathEnabled;
            _onOtherLoad = param.LoadPathEnabled;
            _otherSave = param.SavePath;
            _otherLoad = param.LoadPath;


            // Without a ListWindowSetting the dialog is never in single observation mode.
            if (param.ListWindowSetting != null)
            {
                _isObservationSingleMode = param.ListWindowSetting.IsObservationSingle;
            }
            else
            {
                _isObservationSingleMode = false;
            }

            // The model receives the history and, further down, the user-defined information, the
            // data tag item and the user equations. This happens before the category tree and the
            // available groups are built from it.
            Model = new ListItemSettingsModel();
            Model.SetRecentUsedListItem(param.RecentlyUsedListItem.History);
            _history = param.RecentlyUsedListItem;
            // Kept so that SetListItemsResult can append the items selected on entry to the
            // history.
            _previousSelectedItems = param.CurrentSelectedListItem.Items;

            // UserDefinedInformationListItemSource and ListItemSettingUserDefInfoViewModel are set
            // together or not at all. The null check on the source in
            // SetVisibilitySettingUserDefInfoParameter therefore also covers the view model.
            if (param.UserDefinedInformationList != null)
            {
                UserDefinedInformationListItemSource = param.UserDefinedInformationList;
                Model.SetUserDefInfo(param.UserDefinedInformationList);
                ListItemSettingUserDefInfoViewModel = new ListItemSettingUserDefInfoViewModel(param.UserDefinedInformationList);
            }

            if (param.ExistDataTag)
            {
                Model.CreateDataTagItem();
            }

            // Same pattern for user equations: UserEquationSource and
            // ListItemSettingUserEquationViewModel are both set here, or both stay null.
            if (param.UserEquationList != null)
            {
                UserEquationSource = param.UserEquationList;
                Model.SetUserEquation(param.UserEquationList);
                ListItemSettingUserEquationViewModel = new ListItemSettingUserEquationViewModel(param.UserEquationList, SessionInfo, param.UserIlluminantList, param.CurrentSelectedListItem, param.RecentlyUsedListItem, _otherLoad, _otherSave);
                // Changes of the equation name or body come back through
                // ListItemSettingUserEquationViewModel_PropertyChanged, which updates the model
                // and the matching rows.
                ListItemSettingUserEquationViewModel.PropertyChanged += ListItemSettingUserEquationViewModel_PropertyChanged;
            }

            // Picks the default observation condition used for new available rows. Outside single
            // mode, the caller's default wins. Otherwise, or when no default was given, the list
            // window's condition is used, and with neither the global default is used. Because
            // single mode implies a ListWindowSetting, single mode always takes the window's
            // condition.
            if (param.DefaultObservationCondition != null && !_isObservationSingleMode)
            {
                DefaultObservationConditionItem = param.DefaultObservationCondition;
            }
            else if (param.ListWindowSetting != null)
            {
                DefaultObservationConditionItem = param.ListWindowSetting.ObservationConditionItem;
            }
            else
            {
                DefaultObservationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            }

            // Result stays as created here until SetListItemsResult fills it on OK.
            Result = new ListItemCollection();

            CategoryNodeTree = new ObservableCollection<ICategoryNode>(CreateCategoryNodeTree());
            _availableItemListViewModels = new ObservableCollection<IItemListViewModel>();
            _activeAvailableItemListViewModel = null;
            // The added list starts from the caller's current selection, after FilterListItem
            // drops items the view type does not allow.
            _addedItemListViewModel = new ConfirmableItemListViewModel(CreateCurrentListItems(param.CurrentSelectedListItem), SelectionModeEnum.Multiple);

            if (SessionInfo.IsFeatureAvailable(10322))
            {
                _userIlluminantCollection = param.UserIlluminantList;
            }
            else
            {
                _userIlluminantCollection = new UserIlluminantCollection();
            }

            // All setting areas start hidden; the selection handlers decide later which ones to
            // show.
            VisibilitySettingAreaObservationCondition = false;
            VisibilitySettingAreaDigit = false;
            VisibilitySettingAreaParameter = false;
            VisibilitySettingAreaUserDefInfo = false;
            VisibilitySettingAreaUserEquation = false;
            VisibilitySettingAreaSignalColor = false;

            // The single-condition view model and the primary and secondary parts of the
            // two-condition view model all report to OnInnerViewModelPropertyChanged. That handler
            // uses area visibility to tell which case applies.
            ListItemSettingObservationConditionViewModel = new ListItemSettingItemObservationConditionViewModel(_isObservationSingleMode);
            ListItemSettingObservationConditionViewModel.PropertyChanged += OnInnerViewModelPropertyChanged;
            ListItemSettingObservationConditionsViewModel = new ListItemSettingObservationConditionsViewModel(_isObservationSingleMode);
            ListItemSettingObservationConditionsViewModel.PrimaryCondition.PropertyChanged += OnInnerViewModelPropertyChanged;
            ListItemSettingObservationConditionsViewModel.SecondaryCondition.PropertyChanged += OnInnerViewModelPropertyChanged;
            ListItemSettingParameterViewModel = new ListItemSettingParameterViewModel();
            ListItemSettingParameterViewModel.ParamaterChanged += OnParameterViewModelPropertyChanged;
            ListItemSettingDigitViewModel = new ListItemSettingDigitViewModel();
            ListItemSettingDigitViewModel.PropertyChanged += OnDigitPropertyChanged;
            // The signal color view model receives this instance; its property changes come back
            // through OnSignalColorPropertyChanged.
            ListItemSettingSignalColorViewModel = new ListItemSettingSignalColorViewModel(this);
            ListItemSettingSignalColorViewModel.PropertyChanged += OnSignalColorPropertyChanged;
            // Raised by the warning helpers when rows could not be added.
            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // OK starts enabled; SetButtonsAvailability at the end of the constructor recomputes
            // it from the added list.
            _canExecuteOk = true;

            // ObservesProperty makes Prism re-query each CanExecute when the named property raises
            // a change. Setting CanExecuteAdd, CanExecuteMove or CanExecuteOk is therefore enough
            // to enable or disable the buttons. Remove and the four move commands share
            // CanExecuteMove.
            AddCommand = new DelegateCommand(new Action(CopySelectedAvailableItemListToAddedItemList), () => CanExecuteAdd).ObservesProperty(() => CanExecuteAdd);
            RemoveCommand = new DelegateCommand(new Action(RemoveAddedItemListSelected), () => CanExecuteMove).ObservesProperty(() => CanExecuteMove);
            OkCommand = new DelegateCommand(new Action(SetListItemsResult), () => CanExecuteOk).ObservesProperty(() => CanExecuteOk);
            // Cancel is always enabled.
            CancelCommand = new DelegateCommand(new Action(ResetListItems), () => true);
            MoveUpCommand = new DelegateCommand(new Action(MoveUp), () => CanExecuteMove).ObservesProperty(() => CanExecuteMove);
            MoveDownCommand = new DelegateCommand(new Action(MoveDown), () => CanExecuteMove).ObservesProperty(() => CanExecuteMove);
            MoveFirstCommand = new DelegateCommand(new Action(MoveFirst), () => CanExecuteMove).ObservesProperty(() => CanExecuteMove);
            MoveLastCommand = new DelegateCommand(new Action(MoveLast), () => CanExecuteMove).ObservesProperty(() => CanExecuteMove);
            // A no-op until the view assigns CloseAction, so OK and Cancel can run without a view
            // attached.
            CloseAction = new Action(DoNothing);
            SetButtonsAvailability();
        }

        public ListItemSettingsModel Model { get; private set; }

        public ObservationConditionItem DefaultObservationConditionItem { get; private set; }

        public UserDefinedInformationList UserDefinedInformationListItemSource { get; private set; }

        public UserEquationCollection UserEquationSource { get; private set; }

        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest { get; private set; }

        /// <summary>
        /// Set by the view to close the dialog. SetListItemsResult and ResetListItems call it last,
        /// after DialogResult has been set.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// Set by the view to scroll the added list to an index. Every call site invokes it with
        /// ?., so it may stay null.
        /// </summary>
        public Action<int> ScrollIntoView { get; set; }

        public ICommand AddCommand { get; }

        public ICommand RemoveCommand { get; }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand MoveUpCommand { get; }

        public ICommand MoveDownCommand { get; }

        public ICommand MoveFirstCommand { get; }

        public ICommand MoveLastCommand { get; }

        public ObservableCollection<ICategoryNode> CategoryNodeTree { get; set; }

        public string SearchKeyword { get; set; }

        public ListItemSettingItemObservationConditionViewModel ListItemSettingObservationConditionViewModel { get; set; }

        public ListItemSettingObservationConditionsViewModel ListItemSettingObservationConditionsViewModel { get; set; }

        public ListItemSettingParameterViewModel ListItemSettingParameterViewModel { get; set; }

        public ListItemSettingDigitViewModel ListItemSettingDigitViewModel { get; set; }

        public ListItemSettingUserDefInfoViewModel ListItemSettingUserDefInfoViewModel { get; set; }

        public ListItemSettingUserEquationViewModel ListItemSettingUserEquationViewModel { get; set; }

        public ListItemSettingSignalColorViewModel ListItemSettingSignalColorViewModel { get; set; }

        /// <summary>
        /// Replaced as a whole by LoadAvailableItems and SearchAvailableItems rather than edited in
        /// place.
        /// </summary>
        public ObservableCollection<IItemListViewModel> AvailableItemListViewModels
        {
            get => _availableItemListViewModels;
            set => SetProperty(ref _availableItemListViewModels, value);
        }

        /// <summary>
        /// The group whose selection Add copies from. After each load or search it is the first
        /// group, or null when no group was built, which disables Add.
        /// </summary>
        public IItemListViewModel ActiveAvailableItemListViewModel
        {
            get => _activeAvailableItemListViewModel;
            set => SetProperty(ref _activeAvailableItemListViewModel, value);
        }

        /// <summary>
        /// Exposed through the interface; internally the concrete ConfirmableItemListViewModel also
        /// answers IsModified.
        /// </summary>
        public IItemListViewModel AddedItemListViewModel => _addedItemListViewModel;

        /// <summary>
        /// Each VisibilitySettingArea property mirrors the Visibility set on the matching child
        /// view model by the SetVisibility methods. The setters are private, so only those methods
        /// change them.
        /// </summary>
        public bool VisibilitySettingAreaObservationCondition
        {
            get => _visibilityObservationConditionSetting;
            private set => SetProperty(ref _visibilityObservationConditionSetting, value);
        }

        public bool VisibilitySettingAreaObservationConditions
        {
            get => _visibilityObservationConditionSettings;
            private set => SetProperty(ref _visibilityObservationConditionSettings, value);
        }

        public bool VisibilitySettingAreaDigit
        {
            get => _visibilityDigitSetting;
            private set => SetProperty(ref _visibilityDigitSetting, value);
        }

        public bool VisibilitySettingAreaParameter
        {
            get => _visibilityParameterSetting;
            private set => SetProperty(ref _visibilityParameterSetting, value);
        }

        public bool VisibilitySettingAreaUserDefInfo
        {
            get => _visibilityUserDefInfoSetting;
            private set => SetProperty(ref _visibilityUserDefInfoSetting, value);
        }

        public bool VisibilitySettingAreaUserEquation
        {
            get => _visibilityEquationSetting;
            private set => SetProperty(ref _visibilityEquationSetting, value);
        }

        public bool VisibilitySettingAreaSignalColor
        {
            get => _visibilitySignalColorSetting;
            private set => SetProperty(ref _visibilitySignalColorSetting, value);
        }

        /// <summary>
        /// Private command guards. CanExecuteAdd and CanExecuteOk are changed only by
        /// SetButtonsAvailability; CanExecuteMove is changed there and in SelectedAddedItems.
        /// </summary>
        private bool CanExecuteAdd
        {
            get => _canExecuteAdd;
            set => SetProperty(ref _canExecuteAdd, value);
        }

        private bool CanExecuteMove
        {
            get => _canExecuteMove;
            set => SetProperty(ref _canExecuteMove, value);
        }

        private bool CanExecuteOk
        {
            get => _canExecuteOk;
            set => SetProperty(ref _canExecuteOk, value);
        }

        public SelectionModeEnum SelectionMode
        {
            get => _selectionMode;
            private set => SetProperty(ref _selectionMode, value);
        }

        public SessionInfo SessionInfo { get; set; }

        /// <summary>
        /// Detaches every handler attached in the constructor, so the child view models no longer
        /// hold references to this instance through their events.
        /// </summary>
        public void Dispose()
        {
            ListItemSettingObservationConditionViewModel.PropertyChanged -= OnInnerViewModelPropertyChanged;
            ListItemSettingObservationConditionsViewModel.PrimaryCondition.PropertyChanged -= OnInnerViewModelPropertyChanged;
            ListItemSettingObservationConditionsViewModel.SecondaryCondition.PropertyChanged -= OnInnerViewModelPropertyChanged;
            ListItemSettingParameterViewModel.ParamaterChanged -= OnParameterViewModelPropertyChanged;
            ListItemSettingDigitViewModel.PropertyChanged -= OnDigitPropertyChanged;
            ListItemSettingSignalColorViewModel.PropertyChanged -= OnSignalColorPropertyChanged;
            // The equation view model exists only when an equation list was given.
            if (ListItemSettingUserEquationViewModel != null)
                ListItemSettingUserEquationViewModel.PropertyChanged -= ListItemSettingUserEquationViewModel_PropertyChanged;
        }

        /// <summary>
        /// Filled with DeepClone copies of the added items on OK; on Cancel it is left as created
        /// in the constructor.
        /// </summary>
        public ListItemCollection Result { get; private set; }

        /// <summary>
        /// True after OK and false after Cancel; before either it is false.
        /// </summary>
        public bool DialogResult { get; private set; }

        /// <summary>
        /// Set by the view to the selected category. The recent-use category disables observation
        /// condition edits and the editing of available-list setting areas.
        /// </summary>
        public long CurrentCategoryID { get; set; }

        /// <summary>
        /// True when the added list differs from its starting state, as judged by
        /// ConfirmableItemListViewModel.
        /// </summary>
        public bool IsModified()
        {
            return _addedItemListViewModel.IsModified();
        }

        /// <summary>
        /// Fills the available groups for a category. The recent-use category lists the history
        /// through CreateCurrentListItems, and any other id asks the model for that category's
        /// settings. Property and other major categories get one unnamed group without an absolute
        /// or difference split. All other categories are split by
        /// CreateAvailableItemListViewModels, and the first group becomes active.
        /// </summary>
        public void LoadAvailableItems(long categoryId)
        {
            IEnumerable<EditListItemViewModel> items = null;

            if (categoryId == ListItemCategoryConst.RecentUse_Medium)
            {
                items = CreateCurrentListItems(_history.History);
            }
            else
            {
                items = CreateEditListItemViewModelList(categoryId);
            }

            if (categoryId == ListItemCategoryConst.Property_Major || categoryId == ListItemCategoryConst.Other_Major)
            {
                AvailableItemListViewModels = new ObservableCollection<IItemListViewModel>()
                {
                    new ItemListViewModel(string.Empty, items, SelectionMode)
                };
            }
            else
            {
                AvailableItemListViewModels = CreateAvailableItemListViewModels(items, _showOnlyAbsolute);
            }
            // FirstOrDefault leaves the active group null when no group was built, for example
            // when every row was filtered out.
            ActiveAvailableItemListViewModel = AvailableItemListViewModels.FirstOrDefault();
        }

        /// <summary>
        /// Searches the model by keyword and rebuilds the available groups from the hits.
        /// </summary>
        public void SearchAvailableItems(string text)
        {
            var keyword = text;
            // The words item-name and item-text are removed from the keyword before searching. For
            // example, "ab-c1" becomes "ab　c1".
            keyword = Regex.Replace(keyword, @"item-name|item-text", string.Empty); // item-name, item-textの不要な文言を取り除く
            keyword = Regex.Replace(keyword, @"[-:/]", "　"); // "-"や":"を全角に変換
            // If the text is empty, or holds only half-width or full-width spaces after the
            // replacements, the available groups and the active group are cleared instead of
            // searching.
            if (Regex.Replace(keyword, @"[ 　]", string.Empty).Length == 0) // 空文字列の場合は全データを表示する
            {
                AvailableItemListViewModels = new ObservableCollection<IItemListViewModel>();
                ActiveAvailableItemListViewModel = null;
                return;
            }
            var keywords = keyword.Split(new char[] { ' ' /* 半角スペース */ });
            IEnumerable<EditListItemViewModel> items;
            // With only absolute values shown, search hits that the model reports as property or
            // other items are dropped as well.
            if (_showOnlyAbsolute)
            {
                items = CreateEditListItemViewModelList(keywords).Where(v => !Model.IsPropertyListItem(v.ListItem) && !Model.IsOthersListItem(v.ListItem));
            }
            else
            {
                items = CreateEditListItemViewModelList(keywords);
            }
            AvailableItemListViewModels = CreateAvailableItemListViewModels(items, _showOnlyAbsolute);
            ActiveAvailableItemListViewModel = AvailableItemListViewModels.FirstOrDefault();
        }

        /// <summary>
        /// Wraps each item of the collection that passes FilterListItem in a row. The row is marked
        /// Valid without validation and gets no default observation condition. The query is lazy,
        /// so the filter runs when the caller enumerates it.
        /// </summary>
        private IEnumerable<EditListItemViewModel> CreateCurrentListItems(ListItemCollection listItems)
        {
            return listItems.Items
                .Where(x => FilterListItem(x))
                .Select(x => new EditListItemViewModel(ListItemSettingFactory.Create(x), SessionInfo, null, false, ValidationResult.Valid));
        }

        /// <summary>
        /// Like the overload above but for a plain sequence. Each item is checked by
        /// ValidateListItem, and the default observation condition and the single-mode flag are
        /// passed on to the row.
        /// </summary>
        private IEnumerable<EditListItemViewModel> CreateCurrentListItems(IEnumerable<IListItem> listItems)
        {
            return listItems
                .Where(x => FilterListItem(x))
                .Select(x => new EditListItemViewModel(ListItemSettingFactory.Create(x), SessionInfo, DefaultObservationConditionItem, _isObservationSingleMode, ValidateListItem(x)));
        }

        /// <summary>
        /// Decides whether an existing item may appear for the current view type. Item 9504 is
        /// dropped whenever only absolute values are shown. Evaluation keeps judgeable items,
        /// UserEquation and Search apply their own rules, and any other view type, CCSfunc
        /// included, keeps everything.
        /// </summary>
        private bool FilterListItem(IListItem listItem)
        {
            if (_showOnlyAbsolute && listItem.Id == 9504)
            {
                return false;
            }

            if (_viewType == ViewTypeEnum.Evaluation)
            {
                return listItem.IsJudgeable;
            }
            else if (_viewType == ViewTypeEnum.UserEquation)
            {
                return IsAvailableForUserEquation(listItem);
            }
            else if (_viewType == ViewTypeEnum.Search)
            {
                return IsAvailableSearchCondition(listItem);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the first problem found, in this order: a calc-color item whose user illuminant
        /// is not in _userIlluminantCollection; a user equation missing from UserEquationSource;
        /// any equation in UserEquationSource that uses an unknown user illuminant; user-defined
        /// information whose record GUID is not in the source. Items of other types are Valid.
        /// </summary>
        private ValidationResult ValidateListItem(IListItem item)
        {
            var calcColorItem = item as ICalcColorListItem;

            if (calcColorItem != null)
            {
                if (calcColorItem.ObservationConditionItem.HasUserIlluminant()
                    && !_userIlluminantCollection.Contains(calcColorItem.ObservationConditionItem.UserIlluminant.GUID))
                {
                    return ValidationResult.NoUserIlluminant;
                }
            }

            var userEquItem = item as UserEquationListItem;

            if (userEquItem != null)
            {
                if (!UserEquationSource.ContainsItem(userEquItem.EquationData))
                {
                    return ValidationResult.NoUserEquation;
                }

                // This looks at every equation in UserEquationSource that uses a user illuminant,
                // not only the one this item references. One unknown illuminant in any of them
                // marks the item NoUserIlluminant.
                var useUserIl = UserEquationSource.UserEquationList.Where(i => i.Value.HasUserIlluminant());

                if (useUserIl != null && useUserIl.Any())
                {
                    var useganizedIlluminants = useUserIl.SelectMany(i => i.Value.GetAllUsedUserIlluminant());

                    if (useganizedIlluminants.Any(i => !_userIlluminantCollection.Contains(i.GUID)))
                    {
                        return ValidationResult.NoUserIlluminant;
                    }
                }
            }

            var userDefItem = item as UserDefInfoListItem;
            if (userDefItem != null)
            {
                if (!UserDefinedInformationListItemSource.Records.ContainsKey(userDefItem.ItemRecord.GUID))
                {
                    return ValidationResult.NoUserDefInfo;
                }
            }

            return ValidationResult.Valid;
        }

        /// <summary>
        /// Add command. It deep-copies the selected rows of the active available group into the
        /// added list after the current added selection, and leaves only the new rows selected
        /// there. It warns about rows refused as duplicates or as signal color names already in
        /// use, then scrolls to the first selected row.
        /// </summary>
        public void CopySelectedAvailableItemListToAddedItemList()
        {
            if (ActiveAvailableItemListViewModel == null)
                return;

            // Rows refused as duplicates by AddAfterAndSelectAddedItemList.
            var notAddedItems = new List<IListItem>();
            // Signal color rows that were inserted but then taken out again because another signal
            // color item uses the same name.
            var notAddedSCIndexNameSameItems = new List<IListItem>();
            // The added-list selection before copying. It is removed from the selection after the
            // loop, so only newly added rows remain selected.
            var selected = AddedItemListViewModel.SelectedListItems.ToList();
            // Taken with ToList before the available selection is cleared below, so clearing does
            // not empty the rows to copy.
            var copying = ActiveAvailableItemListViewModel.SelectedListItems.ToList();

            // In Multiple mode the available group's selection is cleared; in Single mode it stays
            // selected.
            if (SelectionMode != SelectionModeEnum.Single)
            {
                ResetSelectedListItems(ActiveAvailableItemListViewModel, new List<EditListItemViewModel>());
            }

            foreach (var c in copying)
            {
                // deep clone do not use ObservationConditionItem.DefaultObservationCondition value, no need to update deepclone

                var deepCloneItem = c.DeepClone();
                // Each copy is inserted after the highest selected added row and becomes selected
                // itself, so copies keep their order. For example, with the added selection at
                // index 3, copying X then Y puts X at 4 and Y at 5.
                if (AddAfterAndSelectAddedItemList(deepCloneItem) == false)
                {
                    notAddedItems.Add(deepCloneItem.ListItem);
                }

                // The name check runs only for signal color rows that were actually inserted, and
                // it removes the row again when the name is taken.
                var si = deepCloneItem.ListItem as SignalColorListItem;
                if (si != null && notAddedItems.Contains(deepCloneItem.ListItem) == false)
                {
                    if (IsSCIndexNameExisted(deepCloneItem))
                    {
                        notAddedSCIndexNameSameItems.Add(si);
                    }
                }
            }

            // Drops from the selection only the rows that were selected before copying.
            RemoveSelectedListItems(AddedItemListViewModel, selected);

            if (notAddedItems.Any())
            {
                RaiseWarningMessages(notAddedItems);
            }

            if (notAddedSCIndexNameSameItems.Any())
            {
                RaiseWarningMessagesForIndexName(notAddedSCIndexNameSameItems);
            }

            // The added count may have changed, so the Add and OK limits are recomputed.
            SetButtonsAvailability();

            // When every copy was refused, the added selection is now empty and no scrolling
            // happens.
            if (AddedItemListViewModel.SelectedListItems.Any())
            {
                var index = AddedItemListViewModel.ListItems.IndexOf(AddedItemListViewModel.SelectedListItems.First());
                ScrollIntoView?.Invoke(index);
            }
        }

        /// <summary>
        /// Called by the view when the available selection changes. The first selected row decides
        /// which setting areas are shown; with no selection every area is hidden. In the recent-use
        /// category the areas are shown but disabled, and the signal color area is always disabled
        /// for available rows.
        /// </summary>
        public void SelectedAvailableItems(IEnumerable<EditListItemViewModel> selectedAvailableItems)
        {
            IListItemSetting itemSetting = null;

            // _selectionList changes only when something is selected. Clearing the available
            // selection therefore keeps edits routed to the list used before.
            if (selectedAvailableItems.Any() && selectedAvailableItems.FirstOrDefault() != null)
            {
                _selectionList = SelectionListEnum.AvailableList;
                itemSetting = selectedAvailableItems.First().ListItemSetting;
            }

            var enableFlag = CurrentCategoryID != ListItemCategoryConst.RecentUse_Medium;

            // These calls read _selectionList set just above; for example, the user-defined
            // information area is shown only for available rows.
            SetVisibilitySettingAreaObservationCondition(itemSetting, _userIlluminantCollection, enableFlag);
            SetVisibilitySettingAreaMultiObservationCondition(itemSetting, enableFlag);
            SetVisibilitySettingAreaDigit(itemSetting, enableFlag);
            SetVisibilitySettingAreaParameter(itemSetting, enableFlag);
            SetVisibilitySettingUserDefInfoParameter(itemSetting, enableFlag);
            SetVisibilitySettingUserEquInfoParameter(itemSetting, enableFlag);
            SetVisibilitySettingSignalColor(itemSetting, false);

            SetButtonsAvailability();
        }

        /// <summary>
        /// Called by the view when the added selection changes. The first selected row decides the
        /// areas: observation condition, digits and signal color are editable. The two-condition,
        /// parameter and user equation areas are shown disabled where they apply, and the
        /// user-defined information area is hidden. With an empty selection the move buttons are
        /// disabled and the areas keep their last state.
        /// </summary>
        public void SelectedAddedItems(IEnumerable<EditListItemViewModel> selectedAddedItems)
        {
            _selectionList = SelectionListEnum.AddedList;

            // In Single mode this overrides the value SetButtonsAvailability gave CanExecuteMove.
            CanExecuteMove = selectedAddedItems.Any();

            if (!selectedAddedItems.Any())
            {
                return;
            }

            var itemSetting = selectedAddedItems.First().ListItemSetting;

            SetVisibilitySettingAreaObservationCondition(itemSetting, _userIlluminantCollection, true);
            SetVisibilitySettingAreaMultiObservationCondition(itemSetting, false);
            SetVisibilitySettingAreaDigit(itemSetting, true);
            SetVisibilitySettingAreaParameter(itemSetting, false);
            SetVisibilitySettingUserDefInfoParameter(itemSetting, false);
            SetVisibilitySettingUserEquInfoParameter(itemSetting, false);
            SetVisibilitySettingSignalColor(itemSetting, true);
        }

        /// <summary>
        /// Copies a saved signal color request into the signal color view model.
        /// OnSignalColorPropertyChanged handles the property names set here and writes them into
        /// the selected added signal color row. The user illuminant is copied only when the
        /// request's illuminant is USER.
        /// </summary>
        public void SaveSignalColorParameters(SignalColorSettingRequest request)
        {
            if (request.IlluminantItem == IlluminantEnum.USER)
            {
                ListItemSettingSignalColorViewModel.UserIlluminatData = request.UserIlluminatData;
            }
            ListItemSettingSignalColorViewModel.SignalColorParameters = request.SignalColorParameters;
            ListItemSettingSignalColorViewModel.ObserverEnum = request.ObserverItem;
            ListItemSettingSignalColorViewModel.Name = request.Name;
            ListItemSettingSignalColorViewModel.IlluminantEnum = request.IlluminantItem;
        }

        /// <summary>
        /// Writes a new digit count into every selected row, in the list named by _selectionList,
        /// whose item implements IListItemDigit; rows of other types are skipped.
        /// </summary>
        void OnDigitPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!(sender is ListItemSettingDigitViewModel))
            {
                return;
            }

            if (e.PropertyName == nameof(ListItemSettingDigitViewModel.Value))
            {
                // ActiveAvailableItemListViewModel is null after a search or load that built no
                // group, so this branch checks it first.
                if (_selectionList == SelectionListEnum.AvailableList && ActiveAvailableItemListViewModel != null)
                {
                    foreach (var item in ActiveAvailableItemListViewModel.SelectedListItems)
                    {
                        var digitItem = item.ListItem as IListItemDigit;
                        if (digitItem != null)
                        {
                            digitItem.DecimalDigit = ListItemSettingDigitViewModel.Value;
                        }
                    }
                }
                else if (_selectionList == SelectionListEnum.AddedList && AddedItemListViewModel != null)
                {
                    foreach (EditListItemViewModel item in AddedItemListViewModel.SelectedListItems)
                    {
                        var digitItem = item.ListItem as IListItemDigit;
                        if (digitItem != null)
                        {
                            digitItem.DecimalDigit = ListItemSettingDigitViewModel.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps signal color property names to handlers. The names are compared as literal strings,
        /// so renaming a property of ListItemSettingSignalColorViewModel needs a matching change
        /// here.
        /// </summary>
        void OnSignalColorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!(sender is ListItemSettingSignalColorViewModel))
            {
                return;
            }

            if (e.PropertyName == "Name")
            {
                OnSignalColorNameChanged();
            }
            else if (e.PropertyName == "ObserverEnum")
            {
                OnSignalColorObserverEnumChanged();
            }
            else if (e.PropertyName == "IlluminantEnum")
            {
                OnSignalColorIlluminantEnumChanged();
            }
            else if (e.PropertyName == "SignalColorParameters")
            {
                OnSignalColorSignalColorParametersChanged();
            }
            else if (e.PropertyName == "UserIlluminatData")
            {
                OnSignalColorSignalColorUserIlluminantChanged();
            }
        }

        /// <summary>
        /// The new name is stored both as the item's selected display string, which
        /// IsSCIndexNameExisted compares, and as the row's visible text.
        /// </summary>
        private void OnSignalColorNameChanged()
        {
            var signalColorItem = GetSelectedSignalColorListItem();

            if (signalColorItem == null)
            {
                return;
            }

            var item = signalColorItem.ListItem as SignalColorListItem;

            if (item != null)
            {
                item.DispStringSelectedForSet = ListItemSettingSignalColorViewModel.Name;

                signalColorItem.DispString = ListItemSettingSignalColorViewModel.Name;
            }
        }

        /// <summary>
        /// Only the first selected row of the added list changes, as chosen by
        /// GetSelectedSignalColorListItem; the illuminant, parameter and user illuminant handlers
        /// below work the same way.
        /// </summary>
        private void OnSignalColorObserverEnumChanged()
        {
            var signalColorItem = GetSelectedSignalColorListItem();

            if (signalColorItem == null)
            {
                return;
            }

            var item = signalColorItem.ListItem as SignalColorListItem;

            if (item != null)
            {
                item.ObservationConditionItem.Observer = ListItemSettingSignalColorViewModel.ObserverEnum;
            }
        }

        private void OnSignalColorIlluminantEnumChanged()
        {
            var signalColorItem = GetSelectedSignalColorListItem();

            if (signalColorItem == null)
            {
                return;
            }

            var item = signalColorItem.ListItem as SignalColorListItem;

            if (item != null)
            {
                item.ObservationConditionItem.Illuminant = ListItemSettingSignalColorViewModel.IlluminantEnum;
            }
        }

        private void OnSignalColorSignalColorParametersChanged()
        {
            var signalColorItem = GetSelectedSignalColorListItem();

            if (signalColorItem == null)
            {
                return;
            }

            var item = signalColorItem.ListItem as SignalColorListItem;

            if (item != null)
            {
                item.SignalColorParameters = ListItemSettingSignalColorViewModel.SignalColorParameters;
            }
        }

        private void OnSignalColorSignalColorUserIlluminantChanged()
        {
            var signalColorItem = GetSelectedSignalColorListItem();

            if (signalColorItem == null)
            {
                return;
            }

            var item = signalColorItem.ListItem as SignalColorListItem;

            if (item != null)
            {
                item.ObservationConditionItem.UserIlluminant = ListItemSettingSignalColorViewModel.UserIlluminatData;
            }
        }

        /// <summary>
        /// Returns the first selected row of the added list. It returns null when the last
        /// selection was in the available list or nothing is selected there. The row is not checked
        /// to be a signal color row; callers cast it and skip other types.
        /// </summary>
        public EditListItemViewModel GetSelectedSignalColorListItem()
        {
            if (_selectionList != SelectionListEnum.AddedList)
            {
                return null;
            }
            else if (AddedItemListViewModel == null)
            {
                return null;
            }
            else if (AddedItemListViewModel.SelectedListItems == null)
            {
                return null;
            }
            else if (AddedItemListViewModel.SelectedListItems.Count == 0)
            {
                return null;
            }
            return AddedItemListViewModel.SelectedListItems[0];
        }

        /// <summary>
        /// Routes changes from any observation condition view model. Changes are ignored in single
        /// observation mode and in the recent-use category. Otherwise the visible area decides
        /// between the single-condition and the two-condition handlers.
        /// </summary>
        void OnInnerViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var vm = sender as ListItemSettingItemObservationConditionViewModel;
            if (vm == null)
            {
                return;
            }

            if (!IsEnableObservableCondition())
            {
                return;
            }

            // The single-condition area takes precedence when both areas report visible.
            if (ListItemSettingObservationConditionViewModel.Visibility)
            {
                OnListItemSettingItemObservationConditionViewModelPropertyChanged(vm, e.PropertyName);
            }
            else if (this.ListItemSettingObservationConditionsViewModel.Visibility)
            {
                OnListItemSettingItemObservationConditionViewModelPropertyChanged_Multi(vm, e.PropertyName);
            }
            else if (this.ListItemSettingUserEquationViewModel?.Visibility == true)
            {
            }
        }

        /// <summary>
        /// Dispatches on the changed property name; any other property name is ignored.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelPropertyChanged(
            ListItemSettingItemObservationConditionViewModel vm,
            string propertyName)
        {
            if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedObserverItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedObserverItemChanged(vm);
            }
            else if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedIlluminantItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedIlluminantItemChanged(vm);
            }
            else if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedUserIlluminantItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedUserIlluminantItemChanged(vm);
            }
        }

        /// <summary>
        /// Applies a new observer. The default observation condition changes first, so rows built
        /// later start with it. In the added list only the selected rows change, while in the
        /// available groups every row changes. A color item takes the observer only if its setting
        /// allows it and the change would not make it equal to an existing added item. Auto-adjust
        /// items take it unconditionally.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedObserverItemChanged(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            if (!IsEnableObservableCondition())
            {
                return;
            }

            var observer = vm.SelectedObserverItem.Value;

            // 初期値となるデフォルト観察条件を設定する
            DefaultObservationConditionItem.Observer = observer.Value;

            if (_selectionList == SelectionListEnum.AddedList && AddedItemListViewModel != null)
            {
                foreach (var i in AddedItemListViewModel.SelectedListItems)
                {
                    var colorListItem = i.ListItem as ColorListItem;

                    if (colorListItem != null)
                    {
                        var colorListItemSetting = i.ListItemSetting as ColorListItemSetting;

                        if (colorListItemSetting != null)
                        {
                            // For example, if the added list already holds the same item with
                            // observer B, switching a selected copy from A to B is refused and the
                            // copy stays A.
                            if (CanSetObserver(colorListItemSetting, observer.Value)
                                && !IsExistedItemForObserver(colorListItem, observer.Value, AddedItemListViewModel.ListItems))
                            {
                                colorListItem.ObservationConditionItem.Observer = observer.Value;

                                // 表示文字を更新する
                                i.DispString = i.ListItem.DispString_Selected();
                            }

                            // A color row with a ColorListItemSetting ends here whether or not it
                            // changed; a color row without one falls through to the auto-adjust
                            // test below.
                            continue;
                        }
                    }

                    var autoListItem = i.ListItem as AutoAdjustListItem;

                    if (autoListItem != null)
                    {
                        autoListItem.ObservationConditionItem.Observer = observer.Value;

                        // 表示文字を更新する
                        i.DispString = i.ListItem.DispString_Selected();
                    }
                }
            }
            else
            {
                // Available rows are also compared against the added list, so an available row is
                // not switched to equal an item already added.
                foreach (var itemListViewModel in _availableItemListViewModels)
                {
                    foreach (var editListItem in itemListViewModel.ListItems)
                    {
                        var colorListItem = editListItem.ListItem as ColorListItem;

                        if (colorListItem != null)
                        {
                            var colorListItemSetting = editListItem.ListItemSetting as ColorListItemSetting;
                            if (colorListItemSetting != null)
                            {
                                if (CanSetObserver(colorListItemSetting, observer.Value)
                                    && !IsExistedItemForObserver(colorListItem, observer.Value, AddedItemListViewModel.ListItems))
                                {
                                    colorListItem.ObservationConditionItem.Observer = observer.Value;

                                    // 表示文字を更新する
                                    editListItem.DispString = editListItem.ListItem.DispString_Selected();
                                }

                                continue;
                            }
                        }
                        var autoListItem = editListItem.ListItem as AutoAdjustListItem;

                        if (autoListItem != null)
                        {
                            autoListItem.ObservationConditionItem.Observer = observer.Value;

                            // 表示文字を更新する
                            editListItem.DispString = editListItem.ListItem.DispString_Selected();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the observer handler, applied to the illuminant. After each change,
        /// SetUserIlluminantDocumentData clears the user illuminant for a non-USER illuminant, or
        /// fills it from the default for USER.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedIlluminantItemChanged(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            if (!IsEnableObservableCondition())
            {
                return;
            }

            var illuminant = vm.SelectedIlluminantItem.Value;

            // 初期値となるデフォルト観察条件を設定する
            DefaultObservationConditionItem.Illuminant = illuminant.Value;

            if (_selectionList == SelectionListEnum.AddedList && AddedItemListViewModel != null)
            {
                foreach (var i in AddedItemListViewModel.SelectedListItems)
                {
                    var colorListItem = i.ListItem as ColorListItem;

                    if (colorListItem != null)
                    {
                        var colorListItemSetting = i.ListItemSetting as ColorListItemSetting;

                        if (colorListItemSetting != null)
                        {
                            // Added rows keep their illuminant when the setting does not allow the
                            // new one or the change would duplicate another added item.
                            if (CanSetIlluminant(colorListItemSetting, illuminant.Value)
                                && !IsExistedItemForIlluminant(colorListItem, illuminant.Value, AddedItemListViewModel.ListItems))
                            {
                                colorListItem.ObservationConditionItem.Illuminant = illuminant.Value;
                                SetUserIlluminantDocumentData(colorListItem.ObservationConditionItem);

                                // 表示文字を更新する
                                i.DispString = i.ListItem.DispString_Selected();
                            }

                            continue;
                        }
                    }
                    var autoListItem = i.ListItem as AutoAdjustListItem;

                    if (autoListItem != null)
                    {
                        // Auto-adjust items get the illuminant without the allowed check and
                        // without SetUserIlluminantDocumentData.
                        autoListItem.ObservationConditionItem.Illuminant = illuminant.Value;

                        // 表示文字を更新する
                        i.DispString = i.ListItem.DispString_Selected();
                    }
                }
            }
            else
            {
                foreach (var itemListViewModel in _availableItemListViewModels)
                {
                    foreach (var editListItem in itemListViewModel.ListItems)
                    {
                        var colorListItem = editListItem.ListItem as ColorListItem;

                        if (colorListItem != null)
                        {
                            var colorListItemSetting = editListItem.ListItemSetting as ColorListItemSetting;
                            if (colorListItemSetting != null)
                            {
                                // In the available groups only the setting's allowed illuminants
                                // are checked; unlike the observer handler, no duplicate check
                                // against the added list is made here.
                                if (CanSetIlluminant(colorListItemSetting, illuminant.Value) == false)
                                {
                                    continue;
                                }
                                colorListItem.ObservationConditionItem.Illuminant = illuminant.Value;
                                SetUserIlluminantDocumentData(colorListItem.ObservationConditionItem);

                                // 表示文字を更新する
                                editListItem.DispString = editListItem.ListItem.DispString_Selected();

                                continue;
                            }
                        }
                        var autoListItem = editListItem.ListItem as AutoAdjustListItem;

                        if (autoListItem != null)
                        {
                            autoListItem.ObservationConditionItem.Illuminant = illuminant.Value;

                            // 表示文字を更新する
                            editListItem.DispString = editListItem.ListItem.DispString_Selected();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a newly chosen user illuminant. Color items change only while the area's
        /// selected illuminant is USER. Auto-adjust items take the user illuminant whatever their
        /// illuminant is.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedUserIlluminantItemChanged(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            if (!IsEnableObservableCondition())
            {
                return;
            }

            var userIlluminant = vm.SelectedUserIlluminantItem.Value.Value;

            // 初期値となるデフォルト観察条件を設定する
            DefaultObservationConditionItem.UserIlluminant = userIlluminant;

            if (_selectionList == SelectionListEnum.AddedList && AddedItemListViewModel != null)
            {
                foreach (var i in AddedItemListViewModel.SelectedListItems)
                {
                    var colorListItem = i.ListItem as ColorListItem;
                    // A color row with any other illuminant falls through to the auto-adjust test
                    // instead of being skipped.
                    if (colorListItem != null && vm.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                    {
                        // Besides the user illuminant, the illuminant itself becomes USER. The row
                        // is left alone when another added color item is equal to the changed copy
                        // and has the same user illuminant GUID.
                        if (!IsExistedItemForUserIlluminant(colorListItem, userIlluminant, AddedItemListViewModel.ListItems))
                        {
                            colorListItem.ObservationConditionItem.Illuminant = IlluminantEnum.USER;
                            colorListItem.ObservationConditionItem.UserIlluminant = userIlluminant;
                            // 表示文字を更新する
                            i.DispString = i.ListItem.DispString_Selected();
                        }
                        continue;
                    }

                    var autoListItem = i.ListItem as AutoAdjustListItem;

                    if (autoListItem != null)
                    {
                        autoListItem.ObservationConditionItem.UserIlluminant = userIlluminant;

                        // 表示文字を更新する
                        i.DispString = i.ListItem.DispString_Selected();
                    }
                }
            }
            else
            {
                foreach (var itemListViewModel in _availableItemListViewModels)
                {
                    foreach (var editListItem in itemListViewModel.ListItems)
                    {
                        var colorListItem = editListItem.ListItem as ColorListItem;
                        // Available color rows get the user illuminant without a duplicate check.
                        if (colorListItem != null && vm.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                        {
                            colorListItem.ObservationConditionItem.UserIlluminant = userIlluminant;

                            // 表示文字を更新する
                            editListItem.DispString = editListItem.ListItem.DispString_Selected();
                            continue;
                        }

                        var autoListItem = editListItem.ListItem as AutoAdjustListItem;

                        if (autoListItem != null)
                        {
                            autoListItem.ObservationConditionItem.UserIlluminant = userIlluminant;

                            // 表示文字を更新する
                            editListItem.DispString = editListItem.ListItem.DispString_Selected();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatcher for the two-condition area. Unlike the single-condition path, its handlers
        /// change only rows of the available groups, never the added list.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelPropertyChanged_Multi(
            ListItemSettingItemObservationConditionViewModel vm,
            string propertyName)
        {
            if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedObserverItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedObserverItemChanged_Multi(vm);
            }
            else if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedIlluminantItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedIlluminantItemChanged_Multi(vm);
            }
            else if (propertyName == nameof(ListItemSettingItemObservationConditionViewModel.SelectedUserIlluminantItem))
            {
                OnListItemSettingItemObservationConditionViewModelSelectedUserIlluminantItemChanged_Multi(vm);
            }
        }

        /// <summary>
        /// Copies the observers of both the primary and the secondary condition into every
        /// multi-condition row of the available groups, whichever of the two sent the change. A
        /// null selection leaves that half unchanged.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedObserverItemChanged_Multi(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            foreach (var itemListViewModel in _availableItemListViewModels)
            {
                foreach (var editListItem in itemListViewModel.ListItems)
                {
                    var matchListItem = editListItem.ListItem as MultiConditionColorListItem;

                    if (matchListItem != null)
                    {
                        if (ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedObserverItem != null)
                        {
                            matchListItem.PrimaryObservationConditionItem.Observer = ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedObserverItem.Value.Value;
                        }

                        if (ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedObserverItem != null)
                        {
                            matchListItem.SecondaryObservationConditionItem.Observer = ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedObserverItem.Value.Value;
                        }

                        // 表示文字を更新する
                        editListItem.DispString = editListItem.ListItem.DispString_Selected();
                    }
                }
            }
        }

        /// <summary>
        /// Same for illuminants, followed by SetUserIlluminantDocumentData on both halves so each
        /// user illuminant matches its illuminant.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedIlluminantItemChanged_Multi(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            foreach (var itemListViewModel in _availableItemListViewModels)
            {
                foreach (var editListItem in itemListViewModel.ListItems)
                {
                    var matchListItem = editListItem.ListItem as MultiConditionColorListItem;

                    if (matchListItem != null)
                    {
                        if (ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedIlluminantItem != null)
                        {
                            matchListItem.PrimaryObservationConditionItem.Illuminant = ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedIlluminantItem.Value.Value;
                        }

                        if (ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedIlluminantItem != null)
                        {
                            matchListItem.SecondaryObservationConditionItem.Illuminant = ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedIlluminantItem.Value.Value;
                        }

                        SetUserIlluminantDocumentData(matchListItem.PrimaryObservationConditionItem);
                        SetUserIlluminantDocumentData(matchListItem.SecondaryObservationConditionItem);

                        // 表示文字を更新する
                        editListItem.DispString = editListItem.ListItem.DispString_Selected();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the primary and secondary user illuminants into every multi-condition row, but
        /// only while the sender's selected illuminant is USER. The default's user illuminant takes
        /// the sender's value. This handler repeats the enable check its caller already made.
        /// </summary>
        private void OnListItemSettingItemObservationConditionViewModelSelectedUserIlluminantItemChanged_Multi(
            ListItemSettingItemObservationConditionViewModel vm)
        {
            if (!IsEnableObservableCondition())
            {
                return;
            }

            var userIlluminant = vm.SelectedUserIlluminantItem.Value.Value;

            // 初期値となるデフォルト観察条件を設定する
            DefaultObservationConditionItem.UserIlluminant = userIlluminant;

            foreach (var itemListViewModel in _availableItemListViewModels)
            {
                foreach (var editListItem in itemListViewModel.ListItems)
                {
                    if (editListItem.ListItem is MultiConditionColorListItem matchListItem)
                    {
                        if (ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedUserIlluminantItem != null && vm.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                        {
                            matchListItem.PrimaryObservationConditionItem.UserIlluminant = ListItemSettingObservationConditionsViewModel.PrimaryCondition.SelectedUserIlluminantItem.Value.Value;
                        }

                        if (ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedUserIlluminantItem != null && vm.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                        {
                            matchListItem.SecondaryObservationConditionItem.UserIlluminant = ListItemSettingObservationConditionsViewModel.SecondaryCondition.SelectedUserIlluminantItem.Value.Value;
                        }

                        // 表示文字を更新する
                        editListItem.DispString = editListItem.ListItem.DispString_Selected();
                    }
                }
            }
        }

        /// <summary>
        /// Parameter edits apply only while the parameter area is visible, and only to the first
        /// selected row of the active available group.
        /// </summary>
        void OnParameterViewModelPropertyChanged(object sender, System.EventArgs e)
        {
            if (sender is ListItemSettingParameterViewModel)
            {
                if (!ListItemSettingParameterViewModel.Visibility)
                    return;
                // UpdateParametersIfNeeded copies the setting's CalcColorParameters into the row's
                // item. That is the object SetVisibilitySettingAreaParameter handed to the
                // parameter view model when the area was enabled.
                UpdateParametersIfNeeded(ActiveAvailableItemListViewModel.SelectedListItems.First());
            }
        }

        /// <summary>
        /// Reacts to edits in the user equation area while it is visible. A new name or equation
        /// body is written to the model, then to the first row with the same equation ID in the
        /// active available group and in the added list. That row's display text becomes the
        /// equation name.
        /// </summary>
        void ListItemSettingUserEquationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var vm = sender as ListItemSettingUserEquationViewModel;
            if (vm != null)
            {
                if (!ListItemSettingUserEquationViewModel.Visibility)
                {
                    return;
                }

                if (e.PropertyName == nameof(ListItemSettingUserEquationViewModel.UserEquationName)
                    || e.PropertyName == nameof(ListItemSettingUserEquationViewModel.UserEquation))
                {
                    Model.UpdateUserEquation(vm.UserEquation);

                    // The ?. yields null when there is no active group, hence the null tests
                    // below. Where is lazy, so Any and First each run the query again.
                    var availableTarget = ActiveAvailableItemListViewModel?.ListItems.Where(i =>
                    {
                        if (i.ListItem is UserEquationListItem)
                        {
                            return (i.ListItem as UserEquationListItem).EquationData.ID.Equals(vm.UserEquation.ID);
                        }
                        return false;
                    });
                    var addedTarget = AddedItemListViewModel?.ListItems.Where(i =>
                    {
                        if (i.ListItem is UserEquationListItem)
                        {
                            return (i.ListItem as UserEquationListItem).EquationData.ID.Equals(vm.UserEquation.ID);
                        }
                        return false;
                    });
                    if (availableTarget != null && availableTarget.Any())
                    {
                        (availableTarget.First().ListItem as UserEquationListItem).UpdateUserEquationData(vm.UserEquation);
                        availableTarget.First().DispString = vm.UserEquationName;
                    }
                    if (addedTarget != null && addedTarget.Any())
                    {
                        (addedTarget.First().ListItem as UserEquationListItem).UpdateUserEquationData(vm.UserEquation);
                        addedTarget.First().DispString = vm.UserEquationName;
                    }
                }
            }
        }

        /// <summary>
        /// Lists a medium category's settings for the current view type and wraps each in a row
        /// with the default observation condition applied. Auto-adjust items appear only in the
        /// Search view. The other view types filter as FilterListItem does, except that CCSfunc
        /// keeps only CCS items.
        /// </summary>
        private IEnumerable<EditListItemViewModel> CreateEditListItemViewModelList(long mediumId)
        {
            return Model
                .GetListItemSettings(mediumId)
                .Where(x =>
                {
                    bool skip = (x.ListItem.Id == (int)ListItemCode.Auto_Adjust && _viewType != ViewTypeEnum.Search);
                    if (skip)
                    {
                        return false;
                    }
                    else if (_viewType == ViewTypeEnum.Evaluation)
                    {
                        return x.ListItem.IsJudgeable;
                    }
                    else if (_viewType == ViewTypeEnum.UserEquation)
                    {
                        return IsAvailableForUserEquation(x.ListItem);
                    }
                    else if (_viewType == ViewTypeEnum.CCSfunc)
                    {
                        return IsCCSListItem(x.ListItem);
                    }
                    else if (_viewType == ViewTypeEnum.Search)
                    {
                        return IsAvailableSearchCondition(x.ListItem);
                    }
                    else
                    {
                        return true;
                    }
                })
                .Select(x => SelectEditListItemViewModelFromListItemSetting(x));
        }

        /// <summary>
        /// Keyword version of the overload above; it applies the same view-type filter but does not
        /// drop auto-adjust items.
        /// </summary>
        private IEnumerable<EditListItemViewModel> CreateEditListItemViewModelList(string[] keywords)
        {
            return Model
                .GetListItemSettings(keywords)
                .Where(x =>
                {
                    if (_viewType == ViewTypeEnum.Evaluation)
                    {
                        return x.ListItem.IsJudgeable;
                    }
                    else if (_viewType == ViewTypeEnum.UserEquation)
                    {
                        return IsAvailableForUserEquation(x.ListItem);
                    }
                    else if (_viewType == ViewTypeEnum.CCSfunc)
                    {
                        return IsCCSListItem(x.ListItem);
                    }
                    else if (_viewType == ViewTypeEnum.Search)
                    {
                        return IsAvailableSearchCondition(x.ListItem);
                    }
                    else
                    {
                        return true;
                    }
                })
                .Select(x => SelectEditListItemViewModelFromListItemSetting(x));
        }

        /// <summary>
        /// Prepares a model item before it is shown. Calc-color items receive the default observer
        /// and illuminant where their setting allows them, and always the default user illuminant.
        /// Signal color items get a fixed observer and illuminant plus the default user illuminant.
        /// It writes into the setting's own ListItem, and the row is created as Valid without
        /// validation.
        /// </summary>
        private EditListItemViewModel SelectEditListItemViewModelFromListItemSetting(IListItemSetting listItemSetting)
        {
            var listItem = listItemSetting.ListItem;

            if (listItem is ICalcColorListItem && ((ICalcColorListItem)listItem).ObservationConditionItem != null)
            {
                var sci = listItem as ColorListItem;
                var colorListItemSetting = listItemSetting as ColorListItemSetting;
                // Color and KS items take each default only when their setting lists it as
                // available; for example, an item whose setting excludes the default illuminant
                // keeps its own.
                if (sci != null && colorListItemSetting != null)
                {
                    if (CanSetObserver(colorListItemSetting, DefaultObservationConditionItem.Observer))
                    {
                        sci.ObservationConditionItem.Observer = DefaultObservationConditionItem.Observer;
                    }

                    if (CanSetIlluminant(colorListItemSetting, DefaultObservationConditionItem.Illuminant))
                    {
                        sci.ObservationConditionItem.Illuminant = DefaultObservationConditionItem.Illuminant;
                    }
                }
                else
                {
                    // A calc-color item that matches neither the color nor the KS pairing takes
                    // both defaults without any check.
                    var kssci = listItem as KsListItem;
                    var kslistItemSetting = listItemSetting as KsListItemSetting;
                    if (kssci != null && kslistItemSetting != null)
                    {
                        if (CanSetObserver(kslistItemSetting, DefaultObservationConditionItem.Observer))
                        {
                            kssci.ObservationConditionItem.Observer = DefaultObservationConditionItem.Observer;
                        }

                        if (CanSetIlluminant(kslistItemSetting, DefaultObservationConditionItem.Illuminant))
                        {
                            kssci.ObservationConditionItem.Illuminant = DefaultObservationConditionItem.Illuminant;
                        }
                    }
                    else
                    {
                        ((ICalcColorListItem)listItem).ObservationConditionItem.Observer = DefaultObservationConditionItem.Observer;
                        ((ICalcColorListItem)listItem).ObservationConditionItem.Illuminant = DefaultObservationConditionItem.Illuminant;
                    }
                }
                ((ICalcColorListItem)listItem).ObservationConditionItem.UserIlluminant = DefaultObservationConditionItem.UserIlluminant;
            }

            // Here the observer and illuminant are fixed casts, not the defaults.
            if (listItem is SignalColorListItem && ((SignalColorListItem)listItem).ObservationConditionItem != null)
            {
                ((SignalColorListItem)listItem).ObservationConditionItem.Observer = (ObserverEnum)1;
                ((SignalColorListItem)listItem).ObservationConditionItem.Illuminant = (IlluminantEnum)4;
                ((SignalColorListItem)listItem).ObservationConditionItem.UserIlluminant = DefaultObservationConditionItem.UserIlluminant;
            }

            return new EditListItemViewModel(listItemSetting, SessionInfo, null, false, ValidationResult.Valid);
        }

        /// <summary>
        /// Builds the category tree. Each major category with related medium categories becomes a
        /// group node with one child per related medium category; a major category without any
        /// becomes a plain node. Names are looked up from the model again for each node, and a
        /// missing name gives null.
        /// </summary>
        private IEnumerable<ICategoryNode> CreateCategoryNodeTree()
        {
            var focus = !_showOnlyAbsolute;
            var tree = new List<ICategoryNode>();
            foreach (var group in Model.GetItemCategoryMajor(focus))
            {
                if (Model.GetRelationCategory().Any(x => x.CategoryGroupId == group.Id))
                {
                    var node = new CategoryGroupNode(group.Id, Model.GetItemCategoryMajor(focus).Where(x => x.Id == group.Id).Select(x => x.Name).FirstOrDefault());
                    tree.Add(node);
                    foreach (var item in Model.GetRelationCategory().Where(x => x.CategoryGroupId == group.Id))
                    {
                        var child = new CategoryNode(item.CategoryId, Model.GetItemCategoryMedium().Where(x => x.Id == item.CategoryId).Select(x => x.Name).FirstOrDefault());
                        node.Children.Add(child);
                    }
                }
                else
                {
                    var node = new CategoryNode(group.Id, Model.GetItemCategoryMajor(focus).Where(x => x.Id == group.Id).Select(x => x.Name).FirstOrDefault());
                    tree.Add(node);
                }
            }
            return tree;
        }

        /// <summary>
        /// Appends a row to the end of the added list and returns false instead when an equal row
        /// is already there. The observation condition and user-defined information are adjusted
        /// first, so the duplicate test sees the adjusted item.
        /// </summary>
        private bool AddAddedItemList(EditListItemViewModel item)
        {
            ModifyObsAndIlluminantIfNeeded(item);
            ModifyUserDefInfoIfNeeded(item);
            if (ContainsAddList(item))
            {
                return false;
            }
            AddedItemListViewModel.ListItems.Add(item);
            return true;
        }

        /// <summary>
        /// Like AddAddedItemList, but it inserts after the selected rows and adds the new row to
        /// the selection.
        /// </summary>
        private bool AddAfterAndSelectAddedItemList(EditListItemViewModel item)
        {
            ModifyObsAndIlluminantIfNeeded(item);
            ModifyUserDefInfoIfNeeded(item);
            if (ContainsAddList(item))
            {
                return false;
            }

            if (!AddedItemListViewModel.SelectedListItems.Any())
            {
                AddedItemListViewModel.ListItems.Add(item);
                AddedItemListViewModel.SelectedListItems.Add(item);
            }
            else
            {
                // The position of each selected row is looked up, and the highest plus one is the
                // insert position; with rows 1 and 3 selected, the new row goes to index 4.
                var maxIndex = AddedItemListViewModel.SelectedListItems.Select(localitem => AddedItemListViewModel.ListItems.IndexOf(localitem)).Max() + 1;
                AddedItemListViewModel.ListItems.Insert(maxIndex, item);
                AddedItemListViewModel.SelectedListItems.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Checks whether another signal color item in the added list already uses this item's
        /// selected display name.
        /// </summary>
        private bool IsSCIndexNameExisted(EditListItemViewModel addItem)
        {
            // IndexNameは、個別使用時しか選択できないので、集約表示の設定には、自分自身でない同名の設定をさがす
            var signalColorItem = AddedItemListViewModel.ListItems.Where(x => x.ListItem is SignalColorListItem);
            var si = addItem.ListItem as SignalColorListItem;

            foreach (var i in signalColorItem)
            {
                var target = i.ListItem as SignalColorListItem;
                // Rows with the same id as the new one are skipped, so the row just inserted, and
                // any other row with that id, never count as a clash.
                if (target != null && target.Id != addItem.ListItem.Id)
                {
                    // An exact ordinal string comparison; for example, names differing only in
                    // case do not clash.
                    var result = target.DispStringSelectedForSet.Equals(si.DispStringSelectedForSet);
                    if (result == true)
                    {
                        // The item being added was already inserted by
                        // AddAfterAndSelectAddedItemList, so it is taken back out here, from both
                        // the list and SelectedListItems.
                        AddedItemListViewModel.ListItems.Remove(addItem);
                        AddedItemListViewModel.SelectedListItems.Remove(addItem);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A user-defined information item takes the record and text currently selected in the
        /// user-defined information area, so the added copy reflects that choice.
        /// </summary>
        private void ModifyUserDefInfoIfNeeded(EditListItemViewModel item)
        {
            var userDefInfoItem = item.ListItem as UserDefInfoListItem;
            if (userDefInfoItem == null)
            {
                return;
            }
            userDefInfoItem.ItemRecord = ListItemSettingUserDefInfoViewModel.SelectedItem.Value;
            item.DispString = ListItemSettingUserDefInfoViewModel.SelectedItem.DispString;
        }

        /// <summary>
        /// Brings a color item's illuminant and observer into its setting's allowed sets. A value
        /// that is not allowed is replaced by the first allowed one, or by the enum's default value
        /// when the set is empty.
        /// </summary>
        private void ModifyObsAndIlluminantIfNeeded(EditListItemViewModel item)
        {
            var colorListItem = item.ListItem as ColorListItem;
            if (colorListItem == null)
            {
                return;
            }
            var colorListItemSetting = item.ListItemSetting as ColorListItemSetting;
            if (colorListItemSetting == null)
            {
                return;
            }
            if (!colorListItemSetting.AvailableIlluminants.Contains(colorListItem.ObservationConditionItem.Illuminant))
            {
                colorListItem.ObservationConditionItem.Illuminant = colorListItemSetting.AvailableIlluminants.FirstOrDefault();
            }
            if (!colorListItemSetting.AvailableObservers.Contains(colorListItem.ObservationConditionItem.Observer))
            {
                colorListItem.ObservationConditionItem.Observer = colorListItemSetting.AvailableObservers.FirstOrDefault();
            }
        }

        /// <summary>
        /// Copies the setting's calculation parameters into the item and refreshes the row text.
        /// Color settings are tried first, then KS settings, and nothing happens when the matching
        /// setting has no parameters.
        /// </summary>
        private void UpdateParametersIfNeeded(EditListItemViewModel item)
        {
            var listItemSetting = item.ListItemSetting as ColorListItemSetting;
            if (listItemSetting != null
                && listItemSetting.CalcColorParameters != null)
            {
                var colorListItem = item.ListItem as ColorListItem;
                if (colorListItem != null)
                {
                    colorListItem.CalcColorParameters = listItemSetting.CalcColorParameters;
                    item.DispString = item.ListItem.DispString_Selected();
                    return;
                }
            }

            var ksListItemSetting = item.ListItemSetting as KsListItemSetting;
            if (ksListItemSetting != null
                && ksListItemSetting.CalcColorParameters != null)
            {
                var ksListItem = item.ListItem as KsListItem;
                if (ksListItem != null)
                {
                    ksListItem.CalcColorParameters = ksListItemSetting.CalcColorParameters;
                    item.DispString = item.ListItem.DispString_Selected();
                    return;
                }
            }
        }

        /// <summary>
        /// Remove command. The row to select next is chosen before removing, because
        /// DeterminNextSelectedItemWhenRemoved works on positions in the list as it was. All
        /// selected rows are then removed, and that row, or nothing, becomes the selection.
        /// </summary>
        private void RemoveAddedItemListSelected()
        {
            var nextSelectedItem = DeterminNextSelectedItemWhenRemoved();
            RemoveAll(AddedItemListViewModel.ListItems, AddedItemListViewModel.SelectedListItems.ToList());
            ResetSelectedListItems(AddedItemListViewModel, ((nextSelectedItem != null) ? new List<EditListItemViewModel>() { nextSelectedItem } : new List<EditListItemViewModel>()));
            SetButtonsAvailability();
        }

        /// <summary>
        /// User equations and user-defined information count as duplicates when a row of the same
        /// type has the same display string. Any other item is a duplicate when CompareTo returns 0
        /// against an existing row.
        /// </summary>
        private bool ContainsAddList(EditListItemViewModel item)
        {
            var listItem = item.ListItem;

            // UserEquationの場合は、名称のみで判定する
            var ueq = listItem as UserEquationListItem;
            if (ueq != null)
            {
                return AddedItemListViewModel.ListItems.Where(x => x.ListItem is UserEquationListItem).Any(i => i.ListItem.DispString() == ueq.DispString());
            }

            // UserDefInfoの場合は、名称のみで判定する
            var udef = listItem as UserDefInfoListItem;
            if (udef != null)
            {
                return AddedItemListViewModel.ListItems.Where(x => x.ListItem is UserDefInfoListItem).Any(i => i.ListItem.DispString() == udef.DispString());
            }

            return AddedItemListViewModel.ListItems.Any(x => x.ListItem.CompareTo(item.ListItem) == 0);
        }

        /// <summary>
        /// Shows the single observation condition area when IsVisibleObservationCondition allows
        /// it; it is editable only when enabled is true and IsEnableObservableCondition holds. When
        /// shown, the area receives the setting's constraints and the current observer, illuminant
        /// and user illuminant of a calc-color or auto-adjust item.
        /// </summary>
        private void SetVisibilitySettingAreaObservationCondition(
            IListItemSetting listItemSetting,
            UserIlluminantCollection collection,
            bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaObservationCondition = false;
                ListItemSettingObservationConditionViewModel.Visibility = false;
                ListItemSettingObservationConditionViewModel.Enabled = false;
                return;
            }

            var visible = IsVisibleObservationCondition(listItemSetting);

            VisibilitySettingAreaObservationCondition = visible;
            ListItemSettingObservationConditionViewModel.Visibility = visible;

            if (IsEnableObservableCondition())
            {
                ListItemSettingObservationConditionViewModel.Enabled = enabled;
            }
            else
            {
                ListItemSettingObservationConditionViewModel.Enabled = false;
            }

            // Constraints and initial values are loaded only while the area is visible; a hidden
            // area keeps its previous values.
            if (VisibilitySettingAreaObservationCondition)
            {
                if (listItemSetting is IListItemSettingObserverIlluminant setting)
                {
                    ListItemSettingObservationConditionViewModel.SetConstraint(setting, collection);
                }

                var calcColorItem = listItemSetting.ListItem as ICalcColorListItem;

                if (calcColorItem != null)
                {
                    var observationConditionItem = calcColorItem.ObservationConditionItem;
                    ListItemSettingObservationConditionViewModel.SetInitialValues(
                        observationConditionItem.Observer,
                        observationConditionItem.Illuminant,
                        observationConditionItem.UserIlluminant);
                }
                else
                {
                    var autoListItem = listItemSetting.ListItem as AutoAdjustListItem;

                    if (autoListItem != null)
                    {
                        var observationConditionItem = autoListItem.ObservationConditionItem;
                        ListItemSettingObservationConditionViewModel.SetInitialValues(
                            observationConditionItem.Observer,
                            observationConditionItem.Illuminant,
                            observationConditionItem.UserIlluminant);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the two-condition area only for id 2100 and loads the item's primary and secondary
        /// values. Enabled is taken as given without IsEnableObservableCondition;
        /// OnInnerViewModelPropertyChanged still ignores the area's changes when that test fails.
        /// </summary>
        private void SetVisibilitySettingAreaMultiObservationCondition(
            IListItemSetting listItemSetting,
            bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaObservationConditions = false;
                this.ListItemSettingObservationConditionsViewModel.Visibility = false;
                this.ListItemSettingObservationConditionsViewModel.Enabled = false;
                return;
            }

            var visible = IsVisibleMultiObservationCondition(listItemSetting);

            VisibilitySettingAreaObservationConditions = visible;
            this.ListItemSettingObservationConditionsViewModel.Visibility = visible;

            this.ListItemSettingObservationConditionsViewModel.Enabled = enabled;

            if (VisibilitySettingAreaObservationConditions)
            {
                // The setting is cast directly, so a visible two-condition area requires a setting
                // that implements IListItemSettingObserverIlluminant.
                this.ListItemSettingObservationConditionsViewModel.SetConstraint((IListItemSettingObserverIlluminant)listItemSetting, _userIlluminantCollection);

                var item = listItemSetting.ListItem as IMultiConditionColorListItem;

                if (item != null)
                {
                    var primaryObservationConditionItem = item.PrimaryObservationConditionItem;
                    var secondaryObservationConditionItem = item.SecondaryObservationConditionItem;

                    this.ListItemSettingObservationConditionsViewModel.SetInitialValues(
                        primaryObservationConditionItem.Observer,
                        primaryObservationConditionItem.Illuminant,
                        primaryObservationConditionItem.UserIlluminant,

                        secondaryObservationConditionItem.Observer,
                        secondaryObservationConditionItem.Illuminant,
                        secondaryObservationConditionItem.UserIlluminant);
                }
            }
        }

        /// <summary>
        /// Shows the parameter area for color or KS settings that carry calculation parameters.
        /// When enabled, the area offers the setting's parameters, which UpdateParametersIfNeeded
        /// later copies into the item. When disabled, as for added rows, it shows the parameters
        /// already stored in the item.
        /// </summary>
        private void SetVisibilitySettingAreaParameter(
            IListItemSetting listItemSetting,
            bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaParameter = false;
                ListItemSettingParameterViewModel.Visibility = false;
                ListItemSettingParameterViewModel.Enabled = false;
                return;
            }

            var visible = IsVisibleSettingAreaParameter(listItemSetting);

            VisibilitySettingAreaParameter = visible;
            ListItemSettingParameterViewModel.Visibility = visible;
            ListItemSettingParameterViewModel.Enabled = enabled;

            if (!VisibilitySettingAreaParameter)
            {
                return;
            }

            if (enabled == true)
            {
                var colorListItemSetting = listItemSetting as ColorListItemSetting;
                if (colorListItemSetting != null)
                {
                    ListItemSettingParameterViewModel.SetAvailableParameters(colorListItemSetting.CalcColorParameters);
                    return;
                }
                var ksListItemSetting = listItemSetting as KsListItemSetting;
                if (ksListItemSetting != null)
                {
                    ListItemSettingParameterViewModel.SetAvailableParameters(ksListItemSetting.CalcColorParameters);
                    return;
                }
            }
            else
            {
                var colorListItemSetting = listItemSetting as ColorListItemSetting;
                if (colorListItemSetting != null)
                {
                    var item = colorListItemSetting.ListItem as ColorListItem;
                    ListItemSettingParameterViewModel.SetAvailableParameters(item.CalcColorParameters);
                    return;
                }
                var ksListItemSetting = listItemSetting as KsListItemSetting;
                if (ksListItemSetting != null)
                {
                    var item = ksListItemSetting.ListItem as KsListItem;
                    ListItemSettingParameterViewModel.SetAvailableParameters(item.CalcColorParameters);
                }
            }
        }

        /// <summary>
        /// Shows the digit area when IsVisibilitySettingAreaDigit allows it and loads the item's
        /// current decimal digit count.
        /// </summary>
        private void SetVisibilitySettingAreaDigit(IListItemSetting listItemSetting, bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaDigit = false;
                ListItemSettingDigitViewModel.Visibility = false;
                ListItemSettingDigitViewModel.Enabled = false;
                return;
            }

            var visible = IsVisibilitySettingAreaDigit(listItemSetting);

            VisibilitySettingAreaDigit = visible;
            ListItemSettingDigitViewModel.Visibility = visible;
            ListItemSettingDigitViewModel.Enabled = enabled;

            if (VisibilitySettingAreaDigit)
            {
                var listItem = listItemSetting.ListItem as ICalcColorListItem;

                if (listItem != null)
                {
                    ListItemSettingDigitViewModel.Value = listItem.DecimalDigit;
                    return;
                }

                var multiItem = listItemSetting.ListItem as MultiConditionColorListItem;

                if (multiItem != null)
                {
                    ListItemSettingDigitViewModel.Value = multiItem.DecimalDigit;
                    return;
                }

                var pline = listItemSetting.ListItem as PhysicalListItem;

                if (pline != null)
                {
                    ListItemSettingDigitViewModel.Value = pline.DecimalDigit;
                    return;
                }

                var uelist = listItemSetting.ListItem as UserEquationListItem;

                if (uelist != null)
                {
                    ListItemSettingDigitViewModel.Value = uelist.DecimalDigit;
                    return;
                }

                // A visible digit area for an item type not handled above throws, so a new
                // digit-capable item type needs its own branch here.
                throw new NotImplementedException("ViewModelに処理を実装してください。");
            }
        }

        /// <summary>
        /// Hidden for settings without digit support, in the Evaluation view and for the listed
        /// ids. Otherwise it is shown when DefaultDigit is 0 or more, so a DefaultDigit of -1 hides
        /// it.
        /// </summary>
        private bool IsVisibilitySettingAreaDigit(IListItemSetting listItemSetting)
        {
            var digitListItemSetting = listItemSetting as IListItemSettingDigit;
            if (digitListItemSetting == null || _viewType == ViewTypeEnum.Evaluation)
            {
                return false;
            }

            if (false
                || listItemSetting.ListItem.Id == -1651
                || listItemSetting.ListItem.Id == -1652
                || listItemSetting.ListItem.Id == -1653
                || listItemSetting.ListItem.Id == -1661
                || listItemSetting.ListItem.Id == -1662

                || listItemSetting.ListItem.Id == 2030 // ΔL
                || listItemSetting.ListItem.Id == 2031 // Δa
                || listItemSetting.ListItem.Id == 2032 // Δb
                || listItemSetting.ListItem.Id == 2033 // ΔL
                || listItemSetting.ListItem.Id == 2034 // Δa
                || listItemSetting.ListItem.Id == 2035 // Δb
                || listItemSetting.ListItem.Id == 2036 // Δa1
                || listItemSetting.ListItem.Id == 2037 // Δa2
                || listItemSetting.ListItem.Id == 2038 // Δb1
                || listItemSetting.ListItem.Id == 2039 // Δb2

                )
                return false;
            return digitListItemSetting.DefaultDigit > -1;
        }

        /// <summary>
        /// The user-defined information area is shown only for a UserDefInfoListItemSetting
        /// selected in the available list, and only when a user-defined information list was
        /// supplied.
        /// </summary>
        private void SetVisibilitySettingUserDefInfoParameter(IListItemSetting listItemSetting, bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaUserDefInfo = false;
                if (ListItemSettingUserDefInfoViewModel != null)
                {
                    ListItemSettingUserDefInfoViewModel.Visibility = false;
                    ListItemSettingUserDefInfoViewModel.Enabled = false;
                }
                return;
            }

            if (UserDefinedInformationListItemSource != null)
            {
                var visible = IsVisibilitySettingUserDefInfo(listItemSetting);

                VisibilitySettingAreaUserDefInfo = visible;
                ListItemSettingUserDefInfoViewModel.Visibility = visible;
                ListItemSettingUserDefInfoViewModel.Enabled = enabled;

            }
        }

        private bool IsVisibilitySettingUserDefInfo(IListItemSetting listItemSetting)
        {
            return (listItemSetting is UserDefInfoListItemSetting && _selectionList == SelectionListEnum.AvailableList);
        }

        /// <summary>
        /// Same for user equations, except that visibility does not depend on _selectionList. When
        /// the area is shown, the selected item's equation is loaded into the view model.
        /// </summary>
        private void SetVisibilitySettingUserEquInfoParameter(IListItemSetting listItemSetting, bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaUserEquation = false;
                if (ListItemSettingUserEquationViewModel != null)
                {
                    ListItemSettingUserEquationViewModel.Visibility = false;
                    ListItemSettingUserEquationViewModel.Enabled = false;
                }
                return;
            }

            if (UserEquationSource != null)
            {
                var visible = IsVisibilitySettingUserEquInfo(listItemSetting);

                VisibilitySettingAreaUserEquation = visible;
                ListItemSettingUserEquationViewModel.Visibility = visible;
                ListItemSettingUserEquationViewModel.Enabled = enabled;

                if (VisibilitySettingAreaUserEquation)
                {
                    var uelist = listItemSetting.ListItem as UserEquationListItem;
                    ListItemSettingUserEquationViewModel.UserEquation = uelist.EquationData;
                }
            }
        }

        private bool IsVisibilitySettingUserEquInfo(IListItemSetting listItemSetting)
        {
            return (listItemSetting is UserEquationListItemSetting);
        }

        /// <summary>
        /// Shows the signal color area for signal color settings outside the Search view. It copies
        /// the item's parameters, names, observer, illuminant and user illuminant into the view
        /// model, together with the user illuminant list and the other-save and other-load
        /// settings.
        /// </summary>
        private void SetVisibilitySettingSignalColor(IListItemSetting listItemSetting, bool enabled)
        {
            if (listItemSetting == null)
            {
                VisibilitySettingAreaSignalColor = false;
                ListItemSettingSignalColorViewModel.Visibility = false;
                ListItemSettingSignalColorViewModel.Enabled = false;
                return;
            }

            var visible = IsVisibilitySettingSignalColor(listItemSetting);

            VisibilitySettingAreaSignalColor = visible;
            ListItemSettingSignalColorViewModel.Visibility = visible;
            // Editing also needs session feature 10315; a null SessionInfo counts as unavailable.
            ListItemSettingSignalColorViewModel.Enabled = enabled && SessionInfo?.IsFeatureAvailable(10315) == true;

            if (VisibilitySettingAreaSignalColor)
            {
                var signalColorListItemSetting = listItemSetting;
                ListItemSettingSignalColorViewModel.SignalColorParameters =
                    ((SignalColorListItem)(signalColorListItemSetting.ListItem)).SignalColorParameters;
                ListItemSettingSignalColorViewModel.BaseListItem = (((SignalColorListItem)(signalColorListItemSetting.ListItem)).DispStringForSet).T();
                ListItemSettingSignalColorViewModel.Name = (((SignalColorListItem)(signalColorListItemSetting.ListItem)).DispStringSelectedForSet).T();
                ListItemSettingSignalColorViewModel.ObserverEnum =
                    ((SignalColorListItem)(signalColorListItemSetting.ListItem)).ObservationConditionItem.Observer;
                ListItemSettingSignalColorViewModel.IlluminantEnum =
                    ((SignalColorListItem)(signalColorListItemSetting.ListItem)).ObservationConditionItem.Illuminant;

                // A null user illuminant leaves whatever the view model held before.
                if (((SignalColorListItem)(signalColorListItemSetting.ListItem)).ObservationConditionItem.UserIlluminant != null)
                {
                    ListItemSettingSignalColorViewModel.UserIlluminatData =
                        ((SignalColorListItem)(signalColorListItemSetting.ListItem)).ObservationConditionItem.UserIlluminant;
                }
                ListItemSettingSignalColorViewModel.UserIlluminantCollection = _userIlluminantCollection;

                ListItemSettingSignalColorViewModel.OnOtherSave = _onOtherSave;
                ListItemSettingSignalColorViewModel.OnOtherLoad = _onOtherLoad;
                ListItemSettingSignalColorViewModel.OtherSave = _otherSave;
                ListItemSettingSignalColorViewModel.OtherLoad = _otherLoad;
            }
        }

        /// <summary>
        /// Observation condition edits are disabled in single observation mode and while the
        /// recent-use category is shown.
        /// </summary>
        private bool IsEnableObservableCondition()
        {
            if (_isObservationSingleMode)
            {
                return false;
            }

            if (CurrentCategoryID == ListItemCategoryConst.RecentUse_Medium)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only for signal color settings, and never in the Search view.
        /// </summary>
        private bool IsVisibilitySettingSignalColor(IListItemSetting listItemSetting)
        {
            if (_viewType == ViewTypeEnum.Search)
            {
                return false;
            }

            return listItemSetting is SignalColorListItemSetting;
        }

        /// <summary>
        /// True for a color or KS setting whose CalcColorParameters is not null.
        /// </summary>
        private bool IsVisibleSettingAreaParameter(IListItemSetting listItemSetting)
        {
            var colorListItemSetting = listItemSetting as ColorListItemSetting;
            if (colorListItemSetting != null
                && colorListItemSetting.CalcColorParameters != null)
            {
                return true;
            }
            var ksListItemSetting = listItemSetting as KsListItemSetting;
            if (ksListItemSetting != null
                && ksListItemSetting.CalcColorParameters != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides the item codes in _searchhiddenItemList and allows any other item.
        /// </summary>
        private bool IsAvailableSearchCondition(IListItem item)
        {
            if (_searchhiddenItemList.Contains((ListItemCode)item.Id))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Move-up command: the selected rows are gathered just above the old position of the first
        /// entry in the selection. For example, with [A, B, C, D, E] and C, E selected, C is at 2.
        /// Removing gives [A, B, D], the index drops to 1, and the result is [A, C, E, B, D].
        /// Scattered rows become contiguous, in selection order.
        /// </summary>
        private void MoveUp()
        {
            var target = AddedItemListViewModel.ListItems;
            var selectedItems = AddedItemListViewModel.SelectedListItems.ToList();
            if (selectedItems.Count == 0)
            {
                return;
            }

            var index = target.IndexOf(AddedItemListViewModel.SelectedListItems.First());

            RemoveAll(target, selectedItems);
            // At the top the index stays 0, so the rows remain first.
            if (--index < 0)
            {
                index = 0;
            }
            InsertAll(target, index, selectedItems);

            ResetSelectedListItems(AddedItemListViewModel, selectedItems);
            ScrollIntoView?.Invoke(index);
        }

        /// <summary>
        /// Move-down command: the start index is the position of the last selection entry, minus
        /// the selection count, plus one, then one more after removal. For example, with [A, B, C,
        /// D, E] and B, C selected, 2 - 2 + 1 = 1; removing gives [A, D, E], and inserting at 2
        /// gives [A, D, B, C, E]. At the bottom InsertAll appends past the end, so the rows stay
        /// last.
        /// </summary>
        private void MoveDown()
        {
            var target = AddedItemListViewModel.ListItems;
            var selectedItems = AddedItemListViewModel.SelectedListItems.ToList();
            if (selectedItems.Count == 0)
            {
                return;
            }

            var index = target.IndexOf(AddedItemListViewModel.SelectedListItems.Last()) - AddedItemListViewModel.SelectedListItems.Count + 1;

            RemoveAll(target, selectedItems);
            InsertAll(target, ++index, selectedItems);

            ResetSelectedListItems(AddedItemListViewModel, selectedItems);
            ScrollIntoView?.Invoke(index);
        }

        /// <summary>
        /// Move-first command: removes the selected rows and inserts them at index 0 in selection
        /// order. With nothing selected the list is unchanged.
        /// </summary>
        private void MoveFirst()
        {
            var target = AddedItemListViewModel.ListItems;
            var selectedItems = AddedItemListViewModel.SelectedListItems.ToList();

            RemoveAll(target, selectedItems);
            InsertAll(target, 0, selectedItems);

            ResetSelectedListItems(AddedItemListViewModel, selectedItems);
            ScrollIntoView?.Invoke(0);
        }

        /// <summary>
        /// Move-last command: after removal, inserting at Count appends each selected row in
        /// selection order, then the view scrolls to the last index.
        /// </summary>
        private void MoveLast()
        {
            var target = AddedItemListViewModel.ListItems;
            var selectedItems = AddedItemListViewModel.SelectedListItems.ToList();

            RemoveAll(target, selectedItems);
            InsertAll(target, target.Count(), selectedItems);

            ResetSelectedListItems(AddedItemListViewModel, selectedItems);
            ScrollIntoView?.Invoke(target.Count() - 1);
        }

        /// <summary>
        /// Replaces the list's selection with the given rows, in their order.
        /// </summary>
        private void ResetSelectedListItems(
            IItemListViewModel itemListViewModel,
            IList<EditListItemViewModel> selectedItemList)
        {
            itemListViewModel.SelectedListItems.Clear();
            foreach (var item in selectedItemList)
            {
                itemListViewModel.SelectedListItems.Add(item);
            }
        }

        /// <summary>
        /// Drops the given rows from the selection only; they stay in the list.
        /// </summary>
        private void RemoveSelectedListItems(
            IItemListViewModel itemListViewModel,
            IList<EditListItemViewModel> selectedItemList)
        {
            foreach (var item in selectedItemList)
            {
                itemListViewModel.SelectedListItems.Remove(item);
            }
        }

        /// <summary>
        /// Removes each target from the list; IList.Remove ignores targets that are not present.
        /// </summary>
        private void RemoveAll<T>(IList<T> source, IList<T> targets)
        {
            foreach (var target in targets)
            {
                source.Remove(target);
            }
        }

        /// <summary>
        /// Inserts the targets one after another starting at index. A negative index is treated as
        /// 0, and any position past the end appends instead; for example, index 4 into a three-row
        /// list appends every target.
        /// </summary>
        private void InsertAll<T>(IList<T> source, int index, IList<T> targets)
        {
            int i = index;
            foreach (var target in targets)
            {
                if (i < 0)
                {
                    i = 0;
                }
                if (i <= source.Count() - 1)
                {
                    source.Insert(i, target);
                }
                else
                {
                    source.Add(target);
                }
                i++;
            }
        }

        /// <summary>
        /// Shows one duplicate warning if any item is a user equation and another if any is
        /// user-defined information, so a mixed set raises two messages. Both use the same message
        /// text, without item names filled in.
        /// </summary>
        void RaiseSameNameWarningMessage(IEnumerable<IListItem> sameNameItems)
        {
            var caption = "ListItemSettingsViewModel_WaringCaption".T();
            string message = string.Empty;

            if (sameNameItems.Any(i => i is UserEquationListItem))
            {
                message = "ListItemSettingsViewModel_DuplicateMsg".T();
                MessageWindowRequest.Raise(
                    Infrastructure.Request.MessageWindowRequest.Warning(message, caption, WelrevelStandardButton.OK, WelrevelStandardButton.OK));
            }

            if (sameNameItems.Any(i => i is UserDefInfoListItem))
            {
                message = "ListItemSettingsViewModel_DuplicateMsg".T();
                MessageWindowRequest.Raise(
                    Infrastructure.Request.MessageWindowRequest.Warning(message, caption, WelrevelStandardButton.OK, WelrevelStandardButton.OK));
            }
        }

        /// <summary>
        /// Shows one warning listing the display strings of the rows that were not added.
        /// </summary>
        void RaiseWarningMessages(IEnumerable<IListItem> notAddedItems)
        {
            var caption = "ListItemSettingsViewModel_WaringCaption".T();
            // Aggregate starts from a line break and adds one before each name. Names X and Y
            // therefore give break, break, X, break, Y, and the result is passed as the format
            // argument of the message text.
            var dup_items = notAddedItems.Select(item => item.DispString_Selected()).Aggregate(Environment.NewLine, (a, b) => a + Environment.NewLine + b);
            var message = string.Format("ListItemSettingsViewModel_DuplicateMsg".T(), dup_items);

            MessageWindowRequest.Raise(
                Infrastructure.Request.MessageWindowRequest.Warning(message, caption, WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }
        /// <summary>
        /// The same listing, for signal color rows removed because their name was already used,
        /// with its own message key.
        /// </summary>
        void RaiseWarningMessagesForIndexName(IEnumerable<IListItem> notAddedItems)
        {
            var caption = "ListItemSettingsViewModel_WaringCaption".T();
            var dup_items = notAddedItems.Select(item => item.DispString_Selected()).Aggregate(Environment.NewLine, (a, b) => a + Environment.NewLine + b);
            var message = string.Format("ListItemSettingsViewModel_DuplicateMsg_SCDefName".T(), dup_items);

            MessageWindowRequest.Raise(
                Infrastructure.Request.MessageWindowRequest.Warning(message, caption, WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// OK command. It stores DeepClone copies of the added items in Result, then updates the
        /// history with the new selection first, followed by earlier selected items not already
        /// listed. For example, added [A, B] and previous [B, C] give [A, B, C]. DialogResult is
        /// set before CloseAction runs.
        /// </summary>
        void SetListItemsResult()
        {
            Result.Update(AddedItemListViewModel.ListItems.Select(x => x.ListItem.DeepClone()).ToList());
            var histList = new List<IListItem>();
            histList.AddRange(AddedItemListViewModel.ListItems.Select(i => i.ListItem));
            // Contains uses the items' equality, so an earlier item equal to a new one is not
            // listed twice.
            histList.AddRange(_previousSelectedItems.Where(i => !histList.Contains(i)));
            _history.Update(histList);
            DialogResult = true;
            CloseAction();
        }

        /// <summary>
        /// Cancel command: Result and history stay untouched and DialogResult is false.
        /// </summary>
        void ResetListItems()
        {
            DialogResult = false;
            CloseAction();
        }

        /// <summary>
        /// Placeholder for CloseAction until the view sets its own.
        /// </summary>
        void DoNothing()
        {
        }

        /// <summary>
        /// Recomputes from the added count whether Add, OK and, in Single mode, the move buttons
        /// are enabled. In Single mode, OK needs exactly one row when empty lists are disallowed
        /// and zero or one otherwise, and Add needs an empty added list. In Multiple mode, OK
        /// allows up to 10000 rows and Add needs fewer. Add also needs a valid selected available
        /// row.
        /// </summary>
        public void SetButtonsAvailability()
        {
            switch (SelectionMode)
            {
                case SelectionModeEnum.Single:
                    {
                        if (_isEmptyListItemNotAllowed)
                        {
                            CanExecuteOk = (0 < AddedItemListViewModel.ListItems.Count && AddedItemListViewModel.ListItems.Count <= MaxNumOfListItemSingle);
                        }
                        else
                        {
                            CanExecuteOk = (AddedItemListViewModel.ListItems.Count <= MaxNumOfListItemSingle);
                        }

                        CanExecuteMove = CanExecuteOk;
                        CanExecuteAdd = (IsAvailableItemSelected() && AddedItemListViewModel.ListItems.Count < MaxNumOfListItemSingle);
                        break;
                    }
                case SelectionModeEnum.Multiple:
                    {
                        CanExecuteOk = (AddedItemListViewModel.ListItems.Count <= MaxNumOfListItemMultiple);
                        CanExecuteAdd = (IsAvailableItemSelected() && AddedItemListViewModel.ListItems.Count < MaxNumOfListItemMultiple);
                        break;
                    }
            }
        }

        /// <summary>
        /// True when the active available group has at least one selected row whose IsValidListItem
        /// is set; false when there is no active group.
        /// </summary>
        private bool IsAvailableItemSelected()
        {
            if (ActiveAvailableItemListViewModel == null)
            {
                return false;
            }
            return ActiveAvailableItemListViewModel.SelectedListItems.Any(i => i.IsValidListItem);
        }

        /// <summary>
        /// Picks the row to select after removal: the first unselected row after the last selection
        /// entry, or else the nearest unselected row before it. For example, in [A, B, C, D, E]
        /// with B and D selected the answer is E; with D and E selected it is C; with every row
        /// selected it is null.
        /// </summary>
        private EditListItemViewModel DeterminNextSelectedItemWhenRemoved()
        {
            // 次に選択されるであろうアイテムは
            // 1. 選択群の中で最後のアイテムより後ろで選択されていないアイテムの中で最初に見つかったアイテム
            // 2. 選択群の中の最後のアイテムの前で選択されていないアイテムの中で最後に見つかったアイテム
            if (AddedItemListViewModel.SelectedListItems.Count == 0)
            {
                return null;
            }
            // The positions form a lazy query that is recomputed on each enumeration, so this
            // method must run while the selected rows are still in the list.
            var selectedIndices = AddedItemListViewModel.SelectedListItems.Select(item => AddedItemListViewModel.ListItems.IndexOf(item));
            // Last is the last entry in selection order.
            var lastSelectedIndex = selectedIndices.Last();

            var nextItem = SearchForwadNextSelectedItem(lastSelectedIndex, selectedIndices);
            if (nextItem != null)
            {
                return nextItem;
            }
            return SearchBackwordNextSelectedItem(lastSelectedIndex, selectedIndices);
        }

        /// <summary>
        /// Scans forward from the row after lastSelectedIndex and returns the first row whose
        /// position is not selected, or null at the end of the list.
        /// </summary>
        private EditListItemViewModel SearchForwadNextSelectedItem(int lastSelectedIndex, IEnumerable<int> selectedIndices)
        {
            int nextSelectedIndex = lastSelectedIndex + 1;
            while (nextSelectedIndex < AddedItemListViewModel.ListItems.Count)
            {
                if (!(selectedIndices.Any(index => index == nextSelectedIndex)))
                {
                    return AddedItemListViewModel.ListItems[nextSelectedIndex];
                }
                nextSelectedIndex++;
            }

            return null;
        }

        /// <summary>
        /// Scans backward from the row before lastSelectedIndex and returns the first unselected
        /// row, or null at the start.
        /// </summary>
        private EditListItemViewModel SearchBackwordNextSelectedItem(int lastSelectedIndex, IEnumerable<int> selectedIndices)
        {
            int nextSelectedIndex = lastSelectedIndex - 1;
            while (nextSelectedIndex >= 0)
            {
                if (!(selectedIndices.Any(index => index == nextSelectedIndex)))
                {
                    return AddedItemListViewModel.ListItems[nextSelectedIndex];
                }
                nextSelectedIndex--;
            }
            return null;
        }

        /// <summary>
        /// The group of rows with a positive id other than 2100, titled with the given key string.
        /// </summary>
        private ItemListViewModel CreateAbsoluteItemListViewModel(IEnumerable<EditListItemViewModel> editListItemViewList)
        {
            return new ItemListViewModel(
                "ListItemSettingsViewModel_AbsoluteValueTitle",
                editListItemViewList.Where(x => x.ListItem.Id > 0 && x.ListItem.Id != 2100),
                SelectionMode);
        }

        /// <summary>
        /// The group of rows with a negative id, plus id 2100; a row with id 0 falls into neither
        /// group.
        /// </summary>
        private ItemListViewModel CreateDiffItemListViewModel(IEnumerable<EditListItemViewModel> editListItemViewList)
        {
            return new ItemListViewModel(
                "ListItemSettingsViewModel_DiffValueTitle",
                editListItemViewList.Where(x => x.ListItem.Id < 0 || x.ListItem.Id == 2100),
                SelectionMode);
        }

        /// <summary>
        /// True when the setting lists the observer as available; the KS overload and both
        /// CanSetIlluminant overloads work the same way for their setting type and value.
        /// </summary>
        private bool CanSetObserver(ColorListItemSetting itemSetting, ObserverEnum observer)
        {
            return itemSetting.AvailableObservers.Any(o => o == observer);
        }

        private bool CanSetObserver(KsListItemSetting itemSetting, ObserverEnum observer)
        {
            return itemSetting.AvailableObservers.Any(o => o == observer);
        }

        private bool CanSetIlluminant(ColorListItemSetting itemSetting, IlluminantEnum illuminant)
        {
            return itemSetting.AvailableIlluminants.Any(i => i == illuminant);
        }

        /// <summary>
        /// Tests whether changing the observer would duplicate an existing row. A deep copy of the
        /// item gets the new observer and is compared with each row's item by Equals, so the
        /// original stays unchanged.
        /// </summary>
        private bool IsExistedItemForObserver(
            ColorListItem colorListItem,
            ObserverEnum observerEnum,
            ObservableCollection<EditListItemViewModel> itemListViewModel)
        {
            var changeItem = colorListItem.DeepClone() as ColorListItem;
            changeItem.ObservationConditionItem.Observer = observerEnum;
            foreach (var i in itemListViewModel)
            {
                if (i.ListItem.Equals(changeItem))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The same test for a new illuminant.
        /// </summary>
        private bool IsExistedItemForIlluminant(
            ColorListItem colorListItem,
            IlluminantEnum illuminantEnum,
            ObservableCollection<EditListItemViewModel> itemListViewModel)
        {

            var changeItem = colorListItem.DeepClone() as ColorListItem;
            changeItem.ObservationConditionItem.Illuminant = illuminantEnum;
            foreach (var listItem in itemListViewModel)
            {
                if (listItem.ListItem.Equals(changeItem))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The same test for a new user illuminant. A match also needs the existing color item to
        /// have a non-null user illuminant with the same GUID as the new one.
        /// </summary>
        private bool IsExistedItemForUserIlluminant(
            ColorListItem colorListItem,
            UserIlluminantDocumentData userIlluminant,
            ObservableCollection<EditListItemViewModel> itemListViewModel)
        {

            var changeItem = colorListItem.DeepClone() as ColorListItem;
            changeItem.ObservationConditionItem.UserIlluminant = userIlluminant;
            foreach (var i in itemListViewModel)
            {
                var existingItem = i.ListItem as ColorListItem;
                if (existingItem != null && existingItem.ObservationConditionItem.UserIlluminant != null
                    && existingItem.Equals(changeItem) && existingItem.ObservationConditionItem.UserIlluminant.GUID.Equals(changeItem.ObservationConditionItem.UserIlluminant.GUID))
                {
                    return true;
                }
            }
            return false;
        }

        private bool CanSetIlluminant(KsListItemSetting itemSetting, IlluminantEnum illuminant)
        {
            return itemSetting.AvailableIlluminants.Any(i => i == illuminant);
        }

        /// <summary>
        /// Builds an absolute group and, unless only absolute values are shown, a difference group.
        /// Empty groups are left out, so the result may be empty.
        /// </summary>
        private ObservableCollection<IItemListViewModel> CreateAvailableItemListViewModels(
            IEnumerable<EditListItemViewModel> editListItemViewModels,
            bool showOnlyAbsolute)
        {
            var ret = new ObservableCollection<IItemListViewModel>();
            var absolute = CreateAbsoluteItemListViewModel(editListItemViewModels);
            if (absolute.ListItems.Count > 0)
            {
                ret.Add(absolute);
            }
            if (showOnlyAbsolute)
            {
                return ret;
            }
            var diff = CreateDiffItemListViewModel(editListItemViewModels);
            if (diff.ListItems.Count > 0)
            {
                ret.Add(diff);
            }

            return ret;
        }

        /// <summary>
        /// Keeps the user illuminant consistent with the illuminant. A non-USER illuminant clears
        /// it, and a USER illuminant without one takes the default's user illuminant; an existing
        /// user illuminant under USER is kept.
        /// </summary>
        private void SetUserIlluminantDocumentData(ObservationConditionItem observationConditionItem)
        {
            if (observationConditionItem.Illuminant != IlluminantEnum.USER)
            {
                observationConditionItem.UserIlluminant = null;
            }
            if (observationConditionItem.UserIlluminant == null && observationConditionItem.Illuminant == IlluminantEnum.USER)
            {
                observationConditionItem.UserIlluminant = DefaultObservationConditionItem.UserIlluminant;
            }
        }

        /// <summary>
        /// Which list the last selection came from; see _selectionList.
        /// </summary>
        private enum SelectionListEnum
        {
            AvailableList = 0,
            AddedList = 1,
        }

        /// <summary>
        /// Single allows at most one added row and Multiple up to 10000.
        /// </summary>
        public enum SelectionModeEnum
        {
            Single = 0,
            Multiple = 1,
        }

        /// <summary>
        /// The view type chosen by the caller; it decides which items the dialog offers.
        /// </summary>
        public enum ViewTypeEnum
        {
            Document = 0,
            Evaluation = 1,
            UserEquation = 2,
            CCSfunc = 3,
            Search = 4,
        }
    }
}
