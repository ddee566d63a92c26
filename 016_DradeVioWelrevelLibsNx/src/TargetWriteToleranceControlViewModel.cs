/*
 * A view model for editing a single tolerance list, a warning level and parametric coefficients.
 * It is seeded from a BankToleranceCollection, which ToleranceConverter turns into an
 * EditingToleranceSet, and GetBankToleranceCollection turns the edits back into a collection.
 * ShowListItemSettings opens a list item dialog and filters the chosen items against the sensor's
 * observer/illuminant pairs, the usable item codes, a parametric-geometry rule and the user
 * illuminant spectra. It then warns about rejected items, enforces an item cap and replaces the
 * editing set. SetObservationEvaluation fills read-only display strings, and a second dialog edits
 * the parametric coefficients.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class TargetWriteToleranceControlViewModel : BindableBase
    {
        /// <summary>
        /// Upper limit on distinct list item Ids, applied only when the plugin reports a limit for
        /// the current firmware; it is also formatted into the over-count warning.
        /// </summary>
        private const int ListItemMaxCount = 14;

        private bool _isReadOnly;

        /// <summary>
        /// SensorEJパラメトリック係数
        /// </summary>
        private readonly ICommand _parametricCoefficientSettingCommand;

        public ICommand ParametricCoefficientSettingCommand => _parametricCoefficientSettingCommand;

        private readonly WelrevelInteractionRequest<ParametricCoefficientSettingDialogRequest> _parametricCoefficientSettingDialogRequest =
            new WelrevelInteractionRequest<ParametricCoefficientSettingDialogRequest>();
        public WelrevelInteractionRequest<ParametricCoefficientSettingDialogRequest> ParametricCoefficientSettingDialogRequest =>
            _parametricCoefficientSettingDialogRequest;


        /// <summary>
        /// Convenience overload that chains to the full constructor with no attached-item table and
        /// isUseSdk set to true, so the converters receive a null table on this path.
        /// </summary>
        public TargetWriteToleranceControlViewModel(ISensorPlugin plugin, DeviceFirmwareVersion deviceFirmwareVersion, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, IEnumerable<ListItemCode> usableListItemCodes, UserIlluminantCollection userIlluminantCollection, ListItemHistory listItemHistory)
            : this(plugin, deviceFirmwareVersion, null, sensorObserverIlluminants, usableListItemCodes, true, userIlluminantCollection, listItemHistory) { }

        /// <summary>
        /// Only stores its arguments and builds commands, requests and the environment number list;
        /// no tolerance data is loaded until SetBankToleranceCollection or
        /// SetSensorToleranceDataList is called.
        /// </summary>
        public TargetWriteToleranceControlViewModel(ISensorPlugin plungin, DeviceFirmwareVersion deviceFirmwareVersion, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable,
            IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, IEnumerable<ListItemCode> usableListItemCodes, bool isUseSdk, UserIlluminantCollection userIlluminantCollection, ListItemHistory listItemHistory)
        {
            _listItemEditTooltip = TheGlobalization.Default.T("TargetWriteToleranceControl.ViewModel.ListItemEditTooltip.Disable");
            _plugin = plungin;
            _firmwareVersion = deviceFirmwareVersion;
            _sensorObserverIlluminants = sensorObserverIlluminants;
            _usableListItemCodes = usableListItemCodes;
            _isUseSdk = isUseSdk;
            _userIlluminantCollection = userIlluminantCollection;
            _observationConditionItem = new ObservationConditionItem();
            _listItemHistory = listItemHistory;

            // The command's CanExecute reads EnabledShowListItemSettingsDialogCommand, and
            // ObservesProperty makes Prism re-query it whenever that property raises a change, so
            // the button follows the flag without extra calls.
            _showListItemSettingsDialogCommand = new DelegateCommand(ShowListItemSettings, () => EnabledShowListItemSettingsDialogCommand).ObservesProperty(() => EnabledShowListItemSettingsDialogCommand);
            _listItemSettingsRequest = new WelrevelInteractionRequest<ListItemSettingsRequest>();

            List<WelrevelComboBoxItem<int>> numberList = new List<WelrevelComboBoxItem<int>>();
            // Builds the fixed choices 1 through 12, each with the number as both value and label,
            // for example value 3 shown as "3".
            for( int i = 1; i <= 12; i++ )
            {
                numberList.Add( new WelrevelComboBoxItem<int>( i, i.ToString() ) );
            }
            _environmentNumberComboBoxItems = new ObservableCollection<WelrevelComboBoxItem<int>>( numberList );
            IsEnabledEnvironmentNumber = false;
            _toleranceAttachedItemTable = toleranceAttachedItemTable;
            // The plugin is dereferenced here, so this constructor needs a non-null plugin, even
            // though later methods null-check _plugin.
            _isWarningLevelLegacyDisplay = _plugin.IsWarningLevelLegacyDisplay;
            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // The CanExecute delegate returns true, so the parametric coefficient dialog can be
            // opened at any time; read-only mode is passed into the dialog instead.
            _parametricCoefficientSettingCommand = new DelegateCommand(OpenParametricCoefficientSetting, () => true);
        }



        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { SetProperty(ref _isReadOnly, value); }
        }

        private string _listItemEditTooltip;
        public string ListItemEditTooltip
        {
            get { return _listItemEditTooltip; }
            set { SetProperty(ref _listItemEditTooltip, value); }
        }

        private readonly ICommand _showListItemSettingsDialogCommand;
        public ICommand ShowListItemSettingsDialogCommand => _showListItemSettingsDialogCommand;

        private readonly WelrevelInteractionRequest<ListItemSettingsRequest> _listItemSettingsRequest;
        public WelrevelInteractionRequest<ListItemSettingsRequest> ListItemSettingsRequest => _listItemSettingsRequest;

        private readonly ObservableCollection<WelrevelComboBoxItem<int>> _environmentNumberComboBoxItems;
        public ObservableCollection<WelrevelComboBoxItem<int>> EnvironmentNumberList => _environmentNumberComboBoxItems;

        private bool _isVisibleDescription=false;
        public bool IsVisibleDescription
        {
            get { return _isVisibleDescription; }
            set { SetProperty(ref _isVisibleDescription, value); }
        }

        private bool _isEnabledEnvironmentNumber;
        public bool IsEnabledEnvironmentNumber
        {
            get { return _isEnabledEnvironmentNumber; }
            set { SetProperty(ref _isEnabledEnvironmentNumber, value); }
        }

        private int? _environmentNumber;
        public int? EnvironmentNumber
        {
            get { return _environmentNumber; }
            set { SetProperty(ref _environmentNumber, value); }
        }

        private string _observerPrimary;
        public string ObserverPrimary
        {
            get { return _observerPrimary; }
            set { SetProperty(ref _observerPrimary, value); }
        }

        private string _illuminantPrimary;
        public string IlluminantPrimary
        {
            get { return _illuminantPrimary; }
            set { SetProperty(ref _illuminantPrimary, value); }
        }

        private string _observerSecondary;
        public string ObserverSecondary
        {
            get { return _observerSecondary; }
            set { SetProperty(ref _observerSecondary, value); }
        }

        private string _illuminantSecondary;
        public string IlluminantSecondary
        {
            get { return _illuminantSecondary; }
            set { SetProperty(ref _illuminantSecondary, value); }
        }

        private string _colorSpace;
        public string ColorSpace
        {
            get { return _colorSpace; }
            set { SetProperty(ref _colorSpace, value); }
        }

        private string _colorDifference;
        public string ColorDifference
        {
            get { return _colorDifference; }
            set { SetProperty(ref _colorDifference, value); }
        }

        private string _colorIndex;
        public string ColorIndex
        {
            get { return _colorIndex; }
            set { SetProperty(ref _colorIndex, value); }
        }

        private SensorColorDifferenceEnum _sensorColorDifferenceEnum;

        /// <summary>
        /// The setter stores the value without a change notification; SetObservationEvaluation sets
        /// it, and it is handed to the parametric coefficient dialog.
        /// </summary>
        public SensorColorDifferenceEnum Equation
        {
            get { return _sensorColorDifferenceEnum; }
            set { _sensorColorDifferenceEnum = value; }
        }

        private EditingToleranceSet _editingToleranceSet;

        public EditingToleranceSet EditingToleranceSet
        {
            get { return _editingToleranceSet; }
            // The protected setter lets subclasses replace the set; each replacement raises
            // PropertyChanged so bindings to the tolerance grid refresh.
            protected set { SetProperty(ref _editingToleranceSet, value); }
        }

        private UserIlluminantCollection _userIlluminantCollection;

        private ObservationConditionItem _observationConditionItem;

        private BankToleranceCollection _bankToleranceCollection;

        public BankToleranceCollection BankToleranceCollection
        {
            get { return _bankToleranceCollection; }

            private set { _bankToleranceCollection = value; }
        }

        public LegacyParametricCoefficientCollection ParametricCoefficients
        {
            get { return _parametricCoefficients; }
            set { SetProperty(ref _parametricCoefficients, value); }
        }


        /// <summary>
        /// Copied from the incoming collection and written back on conversion; change notifications
        /// are also re-raised when the editing set reports any change.
        /// </summary>
        private int _warningLevel;
        public int WarningLevel
        {
            get { return _warningLevel; }
            set { SetProperty(ref _warningLevel, value); }
        }

        private bool _isWarningLevelLegacyDisplay;
        public bool IsWarningLevelLegacyDisplay
        {
            get { return _isWarningLevelLegacyDisplay; }
            set { SetProperty(ref _isWarningLevelLegacyDisplay, value); }
        }

        private bool _enabledShowListItemSettingsDialogCommand;

        public bool EnabledShowListItemSettingsDialogCommand
        {
            get { return _enabledShowListItemSettingsDialogCommand; }
            set { SetProperty(ref _enabledShowListItemSettingsDialogCommand, value); }
        }

        private ListItemHistory _listItemHistory;
        /// <summary>
        /// May be null (the short constructor passes null); it is handed unchanged to every
        /// ToleranceConverter call and exposed to subclasses through GetToleranceAttachedItemTable.
        /// </summary>
        private Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable;
        
        private SessionInfo _sessionInfo;
        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            set { _sessionInfo = value; }
        }

        private LegacyParametricCoefficientCollection _parametricCoefficients;

        private ISensorPlugin _plugin;

        private DeviceFirmwareVersion _firmwareVersion;
        /// <summary>
        /// SDKを使用する場合True。従来型でIFを使用する場合False。
        /// </summary>
        private bool _isUseSdk;

        /// <summary>
        /// Codes allowed in the list; any selected item whose Id is not in this sequence is
        /// rejected by ExcludeUnusableListItems.
        /// </summary>
        private IEnumerable<ListItemCode> _usableListItemCodes;
        /// <summary>
        /// Observer/illuminant pairs the sensor supports; they gate both plain and multi-condition
        /// list items and drive the user illuminant match.
        /// </summary>
        private IEnumerable<SensorObserverIlluminant> _sensorObserverIlluminants;
        /// <summary>
        /// When null, user illuminant items pass without a spectrum check; otherwise each USER item
        /// needs a matching entry here.
        /// </summary>
        private Dictionary<SensorIlluminantEnum, SensorUserIlluminantData> _useableUserIlls;

        public Dictionary<SensorIlluminantEnum, SensorUserIlluminantData> UseableUserIlls
        {
            get { return _useableUserIlls; }
            set { _useableUserIlls = value; }
        }

        private WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;
        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest
        {
            get { return _messageWindowRequest; }
            private set { _messageWindowRequest = value; }
        }

        public void SetUserIlluminantCollection(UserIlluminantCollection userIlluminantCollection)
        {
            _userIlluminantCollection = userIlluminantCollection;
        }
        
        public void SetObservationConditionItem( ObservationConditionItem observationConditionItem )
        {
            _observationConditionItem = observationConditionItem;
        }

        /// <summary>
        /// DatabaseToleranceSetCollectionから、従来の機能単位の単一の許容差リストの画面を初期化する場合に使用する
        /// </summary>
        /// <param name="collection"></param>
        public virtual void SetBankToleranceCollection(BankToleranceCollection collection)
        {
            // Detaches the handler from the set being replaced so the old set no longer raises
            // WarningLevel notifications for this view model and the handler is not registered
            // twice.
            if (EditingToleranceSet != null)
            {
                EditingToleranceSet.PropertyChanged -= OnPropertyChanged_EditingToleranceSet;
            }
            // The collection must be non-null because Values is read here; an empty collection
            // leaves no editing set, so GetBankToleranceCollection later falls back to a builder.
            if (collection.Values.Any())
            {
                EditingToleranceSet = ToleranceConverter.ConvertModelToView(collection, _toleranceAttachedItemTable);
                EditingToleranceSet.PropertyChanged += OnPropertyChanged_EditingToleranceSet;
            }
            else
            {
                EditingToleranceSet = null;
            }
            // The warning level is copied in both branches, so an empty collection still carries
            // its level into the view.
            WarningLevel = collection.WarningLevel;
        }

        /// <summary>
        /// 従来の機能単位の単一の許容差リストの画面から、DatabaseToleranceSetCollectionを構築する場合に使用する
        /// </summary>
        public BankToleranceCollection GetBankToleranceCollection()
        {
            // With no editing set, the builder yields a collection holding only the warning level,
            // so a round trip of an empty collection keeps its level.
            if (EditingToleranceSet != null)
            {
                return ToleranceConverter.ConvertViewToModel(EditingToleranceSet, WarningLevel, _toleranceAttachedItemTable);
            }
            else
            {
                ToleranceSetCollectionBuilder builder = new ToleranceSetCollectionBuilder();
                builder.SetWarningLevel(WarningLevel);
                return builder.Build();
            }
        }

        public BankToleranceCollection GetBankToleranceCollectionForFlash ()
        {
            // Returns the same result as GetBankToleranceCollection; there is no flash-specific
            // conversion in this class.
            return GetBankToleranceCollection ();
        }

        public void ShowListItemSettings()
        {
            // With no editing set the dialog starts from an empty selection; currentListItems is
            // kept for the later IsSame comparison.
            var askListItems = EditingToleranceSet != null ? EditingToleranceSet.DisplayToleranceListItems : Enumerable.Empty<IListItem>();
            var currentListItems = new ListItemCollection(askListItems);
            
            // Opens the dialog in evaluation view with multiple selection, passing the session,
            // history, user illuminants and observation condition; user equations and user-defined
            // information are empty, and the remaining options are false or null.
            ListItemSettingsRequest req =
                new ListItemSettingsRequest(new ListItem.ListItemSettingParameter(
                    ListItemSettingsViewModel.ViewTypeEnum.Evaluation,
                    ListItemSettingsViewModel.SelectionModeEnum.Multiple,
                    SessionInfo,
                    currentListItems,
                    _listItemHistory,
                    _userIlluminantCollection,
                    new UserEquationCollection(new List<UserEquation>()),
                    new UserDefinedInformationList(),
                    _observationConditionItem,
                    null,
                    false,
                    false,
                    false,
                    false,
                    false,
                    null,
                    null
                ));
            this.ListItemSettingsRequest.Raise(req);

            // Response is read right after Raise; when it is null nothing changes.
            if (req.Response != null)
            {
                // Converts each sensor pair into the observer and illuminant enums used by list
                // items, so the tuple Contains checks in ExcludeUnusableListItems compare like
                // with like.
                var addObserverIlluminants = new List<(ObserverEnum Observer, IlluminantEnum Illuminant)>();
                foreach (var poi in _sensorObserverIlluminants)
                {
                    var dcObserver = poi.Observer.ConvertToObserverEnum();
                    var dcIlluminant = poi.Illuminant.ConvertToIlluminantEnum();
                    addObserverIlluminants.Add((dcObserver, dcIlluminant));
                }

                // The returned collection holds the rejected items and the out argument holds the
                // accepted ones, so here filteredListItems is the rejected set shown in the
                // warning and excludedListItems is the set that is kept.
                var filteredListItems = ExcludeUnusableListItems(addObserverIlluminants, _usableListItemCodes, req.Response.ListItemCollection, out var excludedListItems);

                if (filteredListItems.Items.Any())
                {
                    StringBuilder buff = new StringBuilder().AppendLine();
                    // ToArray forces the lazy Select to run so every AppendLine executes; the
                    // result array itself is discarded.
                    filteredListItems.Items.Select(x => buff.AppendLine(x.DispString_Selected())).ToArray();
                    MessageWindowRequest.Raise(
                        DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.Warning(TheGlobalization.Default.T("TargetWriteToleranceControl.ViewModel.ExcludeListItems") + buff.ToString()));
                }

                // The cap is checked on the kept items; when it fails, the method returns before
                // touching EditingToleranceSet, so the user's previous list survives and only the
                // warnings are shown.
                if (!IsWithinRangeListItemCount(excludedListItems))
                {
                    MessageWindowRequest.Raise(
                        DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.Warning(string.Format(TheGlobalization.Default.T("TargetWriteToleranceControl.ViewModel.OverListItemCount"), ListItemMaxCount)));
                    return;
                }

                // The set is rebuilt only when the kept items differ from the starting items in
                // count, order or equality, which avoids discarding edited tolerance values when
                // the dialog returned the same list.
                if (IsSame(currentListItems, excludedListItems) == false)
                {
                    // The editing set is rebuilt from the kept items with the current warning
                    // level, and WarningLevel is re-raised so views bound to it refresh against
                    // the new set.
                    EditingToleranceSet = ToleranceConverter.UpdateEditingToleranceSet(EditingToleranceSet, excludedListItems.Items, WarningLevel, _toleranceAttachedItemTable);
                    RaisePropertyChanged("WarningLevel");
                }
            }
        }

        /// <summary>
        /// Hook for subclasses; the base class ignores default tolerances.
        /// </summary>
        public virtual void SetDefaultTolerance(BankToleranceCollection defaultTolerance)
        {
        }

        /// <summary>
        /// The base class returns null; subclasses that support sensor tolerance data override
        /// this.
        /// </summary>
        public virtual IList<ISensorToleranceData> GetSensorToleranceDataList()
        {
            return null;
        }

        public virtual void SetSensorToleranceDataList(IList<ISensorToleranceData> toleranceDataList)
        {
            // A null list leaves the current editing set unchanged.
            if (toleranceDataList == null)
            {
                return;
            }
            // Builds a model from the sensor data and converts it with no attached-item table,
            // regardless of the table given to the constructor.
            BankToleranceCollection collection = new ToleranceBuilderForSensorToleranceData(toleranceDataList).Build();
            EditingToleranceSet = ToleranceConverter.ConvertModelToView(collection, null);
        }

        /// <summary>
        /// Hook for subclasses; the base class does not use a judgement method or color system.
        /// </summary>
        public virtual void SetToleranceJudgeMethod(ToleranceJudgementMethodEnum toleranceJudgementMethod, ToleranceJudgementColorSystemEnum toleranceJudgementColorSystem)
        {
        }

        protected IDictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            return _toleranceAttachedItemTable;
        }

        /// <summary>
        /// Splits source into rejected items (returned) and accepted items (dest). Each item is
        /// tested in order: its observation condition, then the parametric-geometry rule, then the
        /// usable code list. The first failing test rejects it and skips the rest.
        /// </summary>
        private ListItemCollection ExcludeUnusableListItems(IEnumerable<(ObserverEnum Observer, IlluminantEnum Illuminant)> observerIlluminants, IEnumerable<ListItemCode> usableListItemsCodes,
            ListItemCollection source, out ListItemCollection dest)
        {
            IList<IListItem> excludedListItems = new List<IListItem>();
            IList<IListItem> filteredListItems = new List<IListItem>();

            // パラメトリック判定関連
            var toleranceItems = EditingToleranceSet != null ? (IEnumerable<IEditingBankTolerance>)EditingToleranceSet.Items : Enumerable.Empty<IEditingBankTolerance>();
            // Only EditingBankTolerance entries carry a GroupTrait; other tolerance types are
            // skipped before the geometry test.
            var gTraits = toleranceItems.Where(x => x is EditingBankTolerance).Select(x => (x as EditingBankTolerance).GroupTrait).ToArray();
            // Collects the traits of the six Left geometries; the following query collects the six
            // Right geometries.
            var signGTraits = gTraits.Where(gt => gt.Equals(new GroupTrait(Geometry.Geo_45_m15as_Left))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_15as_Left))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_25as_Left))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_45as_Left))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_75as_Left))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_110as_Left))
                                               );
            var phiGTraits = gTraits.Where(gt => gt.Equals(new GroupTrait(Geometry.Geo_45_m15as_Right))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_15as_Right))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_25as_Right))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_45as_Right))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_75as_Right))
                                               || gt.Equals(new GroupTrait(Geometry.Geo_45_110as_Right))
                                               );
            var groupTraitType = GroupTraitType.None;
            // The combined flag is set only when the current set has at least one Left and at
            // least one Right trait from these lists; with only one side present, parametric codes
            // are not rejected.
            if (phiGTraits.Any() && signGTraits.Any())
            {
                groupTraitType = GroupTraitType.Multi6AngleL | GroupTraitType.Multi6AngleDP;
            }

            foreach (var item in source.Items)
            {
                // 光源観察条件のチェックを実施
                if(item is ICalcColorListItem calcColorListItem && calcColorListItem.ObservationConditionItem != null
                    && !(calcColorListItem.ObservationConditionItem is NoObservationConditionItem))
                {
                    ObserverEnum obsItem = calcColorListItem.ObservationConditionItem.Observer;
                    IlluminantEnum illumItem = calcColorListItem.ObservationConditionItem.Illuminant;
                    // The item's observer/illuminant pair must match one of the sensor pairs
                    // exactly.
                    if (observerIlluminants.Contains((obsItem, illumItem)) == false)
                    {
                        excludedListItems.Add(item);
                        continue;
                    }
                    else if (illumItem == IlluminantEnum.USER && CanUseUserIlluminants(calcColorListItem) == false)
                    {
                        excludedListItems.Add(item);
                        continue;
                    }
                }
                else if(item is IMultiConditionColorListItem smCalcColorListItem)
                {
                    var primaryObservationConditionItem = smCalcColorListItem.PrimaryObservationConditionItem;
                    var secondaryObservationConditionItem = smCalcColorListItem.SecondaryObservationConditionItem;
                    // A multi-condition item is rejected if either its primary or its secondary
                    // pair is missing from the sensor pairs; both must be supported.
                    if((observerIlluminants.Contains((primaryObservationConditionItem.Observer, primaryObservationConditionItem.Illuminant)) == false)
                        || (observerIlluminants.Contains((secondaryObservationConditionItem.Observer, secondaryObservationConditionItem.Illuminant)) == false))
                    {
                        excludedListItems.Add(item);
                        continue;
                    }
                }

                //　パラメトリック判定以外の機能単位の単一の許容差リストでは、パラメトリック判定に使用できない色差式を使用させない
                if (groupTraitType == (GroupTraitType.Multi6AngleL | GroupTraitType.Multi6AngleDP))
                {
                    // The item Id is cast to ListItemCode, so Ids and codes must share the same
                    // numbering.
                    if (IsPrametricListItem((ListItemCode)item.Id))
                    {
                        excludedListItems.Add(item);
                        continue;
                    }
                }

                // 色差式
                if (usableListItemsCodes.Contains((ListItemCode)item.Id))
                {
                    filteredListItems.Add(item);
                }
                else
                {
                    excludedListItems.Add(item);
                }
            }

            // Fresh collections are built from the two lists, so source is not modified.
            dest = new ListItemCollection(filteredListItems);
            return new ListItemCollection(excludedListItems);
        }

        /// <summary>
        /// Returns true for twelve codes in three groups (gradation sensitivity, gloss sensitivity
        /// and parametric), each with its normal, mode 1, mode 2 and unsuffixed variant; every
        /// other code gives false.
        /// </summary>
        private bool IsPrametricListItem(ListItemCode listItemCode)
        {
            var ret = false;
            switch (listItemCode)
            {
                case ListItemCode.DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_NORMAL:
                case ListItemCode.DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_1:
                case ListItemCode.DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_2:
                case ListItemCode.DELTA_E_GRADATION_SENSITIVITY_TILTAG:
                    ret = true;
                    break;
                case ListItemCode.DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_NORMAL:
                case ListItemCode.DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_1:
                case ListItemCode.DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_2:
                case ListItemCode.DELTA_E_GLOSS_SENSITIVITY_TILTAG:
                    ret = true;
                    break;
                case ListItemCode.DELTA_E_PARAMETRIC_TILTAG_MODE_NORMAL:
                case ListItemCode.DELTA_E_PARAMETRIC_TILTAG_MODE_1:
                case ListItemCode.DELTA_E_PARAMETRIC_TILTAG_MODE_2:
                case ListItemCode.DELTA_E_PARAMETRIC_TILTAG:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        private bool IsWithinRangeListItemCount(ListItemCollection listItemCollection)
        {
            // With no plugin, or no limit for this firmware, any count passes.
            if (_plugin != null && _plugin.HasUpperLimitListItemCountForTolerance(_firmwareVersion))
            {
                // Duplicates by Id count once, so 15 items where two share an Id make 14 distinct
                // Ids and pass, while 15 distinct Ids fail.
                if (listItemCollection.Items.Select(x => x.Id).Distinct().Count() > ListItemMaxCount) { return false; }
            }
            return true;
        }
        /// <summary>
        /// Order-sensitive comparison: [a, b] against [b, a] is different even though both hold the
        /// same items, which causes the editing set to be rebuilt.
        /// </summary>
        private bool IsSame(ListItemCollection a, ListItemCollection b)
        {
            if (a.Items.Count != b.Items.Count) { return false; }
            for (int i = 0, n = a.Items.Count; i < n; i++)
            {
                IListItem ai = a.Items[i];
                IListItem bi = b.Items[i];
                if (ai.Equals(bi) == false)  { return false; }
            }
            return true;
        }
        /// <summary>
        /// Any property change on the editing set is reported as a WarningLevel change, so bindings
        /// recalculate the level display whatever field changed.
        /// </summary>
        private void OnPropertyChanged_EditingToleranceSet(Object sender, PropertyChangedEventArgs args)
        {
            RaisePropertyChanged("WarningLevel");
        }

        /// <summary>
        /// SensorEJバージョンによらずパラメトリック係数ダイアログを表示
        /// </summary>
        private void OpenParametricCoefficientSetting()
        {
            // The callback copies the dialog's result into response; coefficients are replaced
            // only when the dialog reports a positive result, otherwise the current ones remain.
            ParametricCoefficientSettingDialogRequest.Response response = null;
            // The current coefficients, equation and read-only flag are passed in, so Equation
            // should already be set by SetObservationEvaluation before the dialog opens.
            var req = new ParametricCoefficientSettingDialogRequest(ParametricCoefficients, Equation, IsReadOnly);
            ParametricCoefficientSettingDialogRequest.Raise(req, r => response = r.Res);
            if (response.DialogResult)
            {
                ParametricCoefficients = response.ParametricCoefficients;
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
        }
        /// <summary>
        /// 選択中の光源観察条件情報を表示する
        /// </summary>
        /// <param name="info"></param>
        public void SetObservationEvaluation(ObservationEvaluationInfo info)
        {
            // A single localized "unknown" text is reused for every field that has no value.
            string dispUnkown = TheGlobalization.Default.T("Definition.String.Unknown");
            // 表示項目
            ObserverPrimary = info.Observer1.DispString();
            IlluminantPrimary = info.Illuminant1.DispString();
            // Both secondary fields test Illuminant2, so a NONE illuminant also hides a set
            // Observer2.
            ObserverSecondary = (info.Illuminant2 == IlluminantEnum.NONE) ? dispUnkown : info.Observer2.DispString();
            IlluminantSecondary = (info.Illuminant2 == IlluminantEnum.NONE) ? dispUnkown : info.Illuminant2.DispString();
            ColorSpace = (info.ColorSpace == SensorColorSpaceEnum.NONE) ? dispUnkown : info.ColorSpace.ConvertToColorSpace().DispString;
            ColorDifference = (info.Equation == SensorColorDifferenceEnum.NONE) ? dispUnkown : info.Equation.DispString();
            
            string buff = string.Empty;
            // Joins the entries with ", ", for example three indices where the middle one is NONE
            // give "first, unknown, third", with the unknown text from the resource.
            foreach (SensorCustomIndexEnum customIndex in info.CustomIndex)
            {
                if (string.IsNullOrEmpty(buff) == false) buff += ", ";
                buff += customIndex == SensorCustomIndexEnum.NONE ? dispUnkown : GetSensorCustomIndexDispString(customIndex, info.Illuminant1);
            }
            ColorIndex = buff;
            // 計算結果表示の ΔE 式
            this.Equation = info.Equation;
            // 追加表示項目の表示
            Set(info);
        }

        /// <summary>
        /// Extension point called last by SetObservationEvaluation so subclasses can show extra
        /// fields after the base fields and Equation are set.
        /// </summary>
        protected virtual void Set(ObservationEvaluationInfo info)
        {
            //基本クラスでは表示部に何もしない
        }

        private string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            // Without a plugin, the enum's own display text is used; with one, the plugin may
            // render it per illuminant.
            return _plugin == null ? sensorCustomIndex.DispString() : _plugin.GetSensorCustomIndexDispString(sensorCustomIndex, illuminant);
        }

        /// <summary>
        /// Returns true when the table is null. Otherwise it looks for an entry whose name is empty
        /// or equal to the item's user illuminant name and whose spectrum matches exactly. That
        /// entry's illuminant key must also equal the illuminant of a sensor pair whose converted
        /// observer equals the item's observer. If no entry satisfies all of these, it returns
        /// false.
        /// </summary>
        private bool CanUseUserIlluminants(ICalcColorListItem colorListItem)
        {
            if( _useableUserIlls == null) { return true; }
            foreach (var useableUserIll in _useableUserIlls)
            {
                foreach( var sensorObserveredIlluminant in _sensorObserverIlluminants)
                {
                    //同じ観測条件と紐づくユーザ光源データが存在しているかどうか
                    var userIlluminantName = useableUserIll.Value.Name;
                    // An empty name on the sensor side acts as a wildcard, so such an entry is
                    // matched by spectrum alone.
                    if (string.IsNullOrEmpty(userIlluminantName) || userIlluminantName == colorListItem.ObservationConditionItem.UserIlluminant.Name )
                    {
                        if(IsSameValueUserIlluminantData(colorListItem.ObservationConditionItem.UserIlluminant, useableUserIll.Value.Data))
                        {
                            //デバイス側に渡したユーザ光源スペクトル値と、ローカル側で持っているユーザ光源スペクトル値が一致しているかどうか
                            var sensorIlluminanatEnum = useableUserIll.Key;
                            var userEaticObserverEnum = sensorObserveredIlluminant.Observer.ConvertToObserverEnum();
                            if (sensorIlluminanatEnum == sensorObserveredIlluminant.Illuminant && colorListItem.ObservationConditionItem.Observer == userEaticObserverEnum)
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
        /// Compares the document's spectrum values with the sensor array by length and then by
        /// exact double equality per index; for example, lengths 3 and 4 give false, and [0.5, 0.6]
        /// against [0.5, 0.61] fails at index 1.
        /// </summary>
        private bool IsSameValueUserIlluminantData(UserIlluminantDocumentData userIlluminantDocumentData, double[] sensorUserIlluminantData)
        {
            double[] dcUserIlluminantData = userIlluminantDocumentData.DataList.Select(x => x.Spectrum).ToArray();
            var n = sensorUserIlluminantData.Length;
            if (dcUserIlluminantData.Length != n)
            {
                return false;
            }
            for (var i = 0; i < n; i++)
            {
                if (dcUserIlluminantData[i] != sensorUserIlluminantData[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
