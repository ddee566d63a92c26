using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime.Request;
using DradeVio.Welrevel.Libs.Core;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class SearchDataSettingViewModel : BindableBase
    {
        private string _searchName;


        /// <summary>
        /// Represents tree information in the QC document.
        /// </summary>
        private DataTree _tree; 
        /// <summary>
        /// Search setting that was used before editing.
        /// </summary>
        private SearchDataSetting _previousData; 

        /// <summary>
        /// Selected search range
        /// </summary>
        private WelrevelComboBoxItem<SearchRangeItem> _selectedMode; 
        /// <summary>
        /// User definition information list
        /// </summary>
        private UserDefinedInformationList _userDefinedInformationList; 
        /// <summary>
        /// Data tag list
        /// </summary>
        private DataTagCollection _datatagCollection;
        /// <summary>
        /// User equation collection
        /// </summary>
        private UserEquationCollection _userEquationCollection;
        /// <summary>
        /// User illuminant collection
        /// </summary>
        private UserIlluminantCollection _userIlluminantCollection;
        /// <summary>
        /// List of sci items
        /// </summary>
        private List<SignalColorListItem> _signalColorIndexCollection;
        /// <summary>
        /// Sci rule.
        /// </summary>
        private SignalColorIndexRule _signalColorIndexRule;
        /// <summary>
        /// Data tag search condition.
        /// </summary>
        private DataTagSearchCondition _dataTagCondition;

        /// <summary>
        /// From (start date)
        /// </summary>
        private DateTime? _startDate;
        /// <summary>
        /// To (end date)
        /// </summary>
        private DateTime? _endDate;
        /// <summary>
        /// start time
        /// </summary>
        private TimeSpan? _startTime;
        /// <summary>
        /// end time
        /// </summary>
        private TimeSpan? _endTime;
        /// <summary>
        /// Validate to OK judgment.
        /// </summary>
        private bool _isOkEnable;
        /// <summary>
        /// Validate to Warning judgment.
        /// </summary>
        private bool _isWarningEnable;
        /// <summary>
        /// Validate to NG judgment.
        /// </summary>
        private bool _isNGEnable;
        /// <summary>
        /// Acquire reflection data.
        /// </summary>
        private bool _isReflectEnable;
        /// <summary>
        /// Acquire transparent data.
        /// </summary>
        private bool _isTransparentEnable;
        /// <summary>
        /// Acquire gloss data.
        /// </summary>
        private bool _isGlossEnable;
        /// <summary>
        /// Acquire opacity data.
        /// </summary>
        private bool _isOpacityEnable;
        /// <summary>
        /// Acquire haze data.
        /// </summary>
        private bool _isHazeEnable;
        /// <summary>
        /// Valid for SCI.
        /// </summary>
        private bool _isSCIEnable;
        /// <summary>
        /// Valid for SCE
        /// </summary>
        private bool _isSCEEnable;
        /// <summary>
        /// SAV setting
        /// </summary>
        private bool _isSAVEnable;
        /// <summary>
        /// USAV setting
        /// </summary>
        private bool _isUSAVEnable;
        /// <summary>
        /// XUSAV setting
        /// </summary>
        private bool _isXUSAVEnable;
        /// <summary>
        /// MAV setting
        /// </summary>
        private bool _isMAVEnable;
        /// <summary>
        /// LMAV setting
        /// </summary>
        private bool _isLMAVEnable;
        /// <summary>
        /// LAV setting
        /// </summary>
        private bool _isLAVEnable;
        /// <summary>
        /// 17mm for Opacity setting
        /// </summary>
        private bool _is17mmEnable;
        /// <summary>
        /// 20mm for Haze setting
        /// </summary>
        private bool _is20mmEnable;
        /// <summary>
        /// 50mm setting
        /// </summary>
        private bool _is50mmEnable;
        /// <summary>
        /// 8mm setting
        /// </summary>
        private bool _is8mmEnable;
        /// <summary>
        /// 7mm setting
        /// </summary>
        private bool _is7mmEnable;
        /// <summary>
        /// 6mm setting
        /// </summary>
        private bool _is6mmEnable;
        /// <summary>
        /// 12mm setting
        /// </summary>
        private bool _is12mmEnable;
        /// <summary>
        /// About17mm setting
        /// </summary>
        private bool _isAbout17mmEnable;
        /// <summary>
        /// About20mm setting
        /// </summary>
        private bool _isAbout20mmEnable;
        /// <summary>
        /// UV setting
        /// </summary>
        private bool _isUVFullEnable;
        /// <summary>
        /// UV cutt setting
        /// </summary>
        private bool _isUVCutEnable;
        /// <summary>
        /// UVC setting
        /// </summary>
        private bool _isUVCEnable;
        /// <summary>
        /// DP setting
        /// </summary>
        private bool _isDPDirEnable;
        /// <summary>
        /// Left setting
        /// </summary>
        private bool _isLeftDirEnable;
        /// <summary>
        /// Right setting
        /// </summary>
        private bool _isRightDirEnable;

        /// <summary>
        /// To control the display of the data tag add button.
        /// True is display.
        /// </summary>
        private bool _canAddDataTag = true;
        /// <summary>
        /// Control the display of the evaluation item add button.
        /// True is display.
        /// </summary>
        private bool _canAddListItem = true;
        /// <summary>
        /// Save button control.
        /// True is display.
        /// </summary>
        private bool _canSave = true;
        /// <summary>
        /// This is used to open the warning dialog.
        /// </summary>
        private WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        /// <summary>
        /// This is used to open the user definition information dialog.
        /// </summary>
        private WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest> _userDefinedInformationAdditionalDialogRequest;
        /// <summary>
        /// User information add command.
        /// </summary>
        private ICommand _udiAddCommand;
        /// <summary>
        /// User info delete command
        /// </summary>
        private ICommand _udiDeleteCommand;
        /// <summary>
        /// Evaluation item add command.
        /// </summary>
        private ICommand _addListItemCommand;
        /// <summary>
        /// Evaluation items delete command
        /// </summary>
        private ICommand _delListItemCommand;
        /// <summary>
        /// Whether modified or not.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Use to control the display of user definition items.
        /// true if use is possible.
        /// </summary>
        private bool _isUserDefinedDataFunctionAvailable;
        /// <summary>
        /// Dialog mode. New or Edit.
        /// </summary>
        private readonly SearchDataSettingMode _mode;

        /// <summary>
        /// This is called from the evaluation item dialog.
        /// The item selected in the dialog is passed to the callback.
        /// </summary>
        private Func<IListItem> _selectListItemAction = null;
        /// <summary>
        /// used when cancel evaluation item selection.
        /// </summary>
        private ICommand _cancelCommand;
        /// <summary>
        /// Delegate command used to close the dialog.
        /// </summary>
        private DelegateCommand _searchCommand;
        private Action _cancelAction;
        private Action _searchAction;

        /// <summary>
        /// User information list
        /// </summary>
        private List<UserDefinedInformationRecord> _availableUserInfoRecords;
        /// <summary>
        /// Data tag list
        /// </summary>
        private List<DataTag> _dataTagItemList;

        /// <summary>
        /// User measurement judgement condition list
        /// </summary>
        private ObservableCollection<ISearchEvaluationItemViewModel> _evaluationItems;
        private ISearchEvaluationItemViewModel _selectedEvaluationItem;

        private StringSearchEvaluationItemViewModel _dataNameVM;

        /// <summary>
        /// User information record list
        /// </summary>
        private ObservableCollection<ISearchUserDefinedInfoItemViewModel> _userInfomationRecordList;

        /// <summary>
        /// Selected Data Tag List
        /// </summary>
        private List<DataTag> _selectedDataTag;
        private readonly ListItemHistory _listItemHistory;

        private bool _isEnableJudgement;

        private ISearchUserDefinedInfoItemViewModel _selectedUserInfo;

        private ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>> _stringSearchConditionList;

        private ObservableCollection<WelrevelComboBoxItem<SearchRangeItem>> _dataTreeDisplayMode;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="setting"></param>
        /// <param name="userinformationList"></param>
        /// <param name="collection"></param>
        /// <param name="userEquationCollection"></param>
        /// <param name="signalColorIndexCollection"></param>
        /// <param name="userIlluminantCollection"></param>
        /// <param name="signalRule"></param>
        /// <param name="listItemHistory">Item/history.</param>
        public SearchDataSettingViewModel(DataTree tree, SearchDataSetting setting, UserDefinedInformationList userinformationList, DataTagCollection collection, UserEquationCollection userEquationCollection, List<SignalColorListItem> signalColorIndexCollection, UserIlluminantCollection userIlluminantCollection, SignalColorIndexRule signalRule, ListItemHistory listItemHistory = null)
        {
            _tree = tree;
            _previousData = setting;
            _mode = SearchDataSettingMode.Edit;
            _userDefinedInformationList = userinformationList;
            _datatagCollection = collection;
            _userEquationCollection = userEquationCollection;
            _signalColorIndexCollection = signalColorIndexCollection;
            _userIlluminantCollection = userIlluminantCollection;
            _signalColorIndexRule = signalRule;
            // The signal colour and user equation items in the previous setting are refreshed
            // before Initialize and RestoreSetting, so the restored view models are built from
            // current definitions.
            UpdateSignalColorListItemFromPreSetting();
            UpdateUserEquationFromPreSetting();
            Initialize();
            // User-defined information in the setting is brought in line with the current list
            // before it is restored into view models.
            setting.UpdateUserDefinedInfomation(userinformationList);
            RestoreSetting(setting);

            // RestoreSetting has just replaced DataNameVM, so its selected condition is matched
            // again here against the combo items built in Initialize.
            foreach (var item in StringSearchConditionList)
            {
                if (setting.DataNameItem.StringSearchCondition == item.Value)
                {
                    DataNameVM.SelectedCondition = item;
                }
            }

            // Modified is reset after restoring, because the restore goes through the same
            // property setters that the user's edits use.
            Modified = false;

            // Handlers are attached only after construction, so the initial population of fields
            // does not mark the dialog as modified.
            this.PropertyChanged += this.SearchDataSettingViewModel_PropertyChanged;
            // This attaches to the DataNameVM instance created by RestoreSetting; the instance
            // Initialize created earlier gets no handler.
            this.DataNameVM.PropertyChanged += this.EvaluationItemPropertyChanged;

            // The history is assigned last in edit mode, so it is still null while Initialize and
            // RestoreSetting run.
            this._listItemHistory = listItemHistory;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tree">Datatree</param>
        /// <param name="userinformationList">User information list</param>
        /// <param name="collection">Data tag collection</param>
        /// <param name="userEquationCollection"></param>
        /// <param name="signalColorIndexCollection"></param>
        /// <param name="userIlluminantCollection"></param>
        /// <param name="signalRule"></param>
        /// <param name="listItemHistory">Item/history.</param>
        public SearchDataSettingViewModel(DataTree tree, UserDefinedInformationList userinformationList, DataTagCollection collection, UserEquationCollection userEquationCollection, List<SignalColorListItem> signalColorIndexCollection, UserIlluminantCollection userIlluminantCollection, SignalColorIndexRule signalRule, ListItemHistory listItemHistory = null)
        {
            _tree = tree;
            _mode = SearchDataSettingMode.New;
            _userDefinedInformationList = userinformationList;
            _datatagCollection = collection;
            _userEquationCollection = userEquationCollection;
            _signalColorIndexCollection = signalColorIndexCollection;
            _userIlluminantCollection = userIlluminantCollection;
            _signalColorIndexRule = signalRule;
            // In new mode the history is assigned before Initialize, unlike the edit constructor.
            this._listItemHistory = listItemHistory;
            Initialize();
            Modified = false;

            this.PropertyChanged += this.SearchDataSettingViewModel_PropertyChanged;
            this.DataNameVM.PropertyChanged += this.EvaluationItemPropertyChanged;
            // DataNameVM is created and given a default condition during Initialize; its flag is
            // cleared so that setup is not counted as a user edit.
            DataNameVM.EvaluationModified = false;
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return this._myMessageWindowRequest; }
            private set { this._myMessageWindowRequest = value; }
        }

        public WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest> UserDefinedInformationAdditionalDialogRequest
        {
            get { return this._userDefinedInformationAdditionalDialogRequest; }
            private set { this._userDefinedInformationAdditionalDialogRequest = value; }
        }

        public ICommand UDIAddCommand
        {
            get { return this._udiAddCommand; }
            set { this._udiAddCommand = value; }
        }

        public ICommand UDIDeleteCommand
        {
            get { return this._udiDeleteCommand; }
            set { this._udiDeleteCommand = value; }
        }

        public ICommand AddListItemCommand
        {
            get { return this._addListItemCommand; }
            set { this._addListItemCommand = value; }
        }

        public ICommand DelListItemCommand
        {
            get { return this._delListItemCommand; }
            set { this._delListItemCommand = value; }
        }

        /// <summary>
        /// Gets and sets the data tag search condition.
        /// Data tag search condition.
        /// </summary>
        /// <value>
        /// Data tag search condition.
        /// </value>
        public DataTagSearchCondition DataTagSearchCondition
        {
            get
            {
                return this._dataTagCondition;
            }
            set
            {
                this.SetProperty(ref _dataTagCondition, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether data tag can be added or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add data tag; otherwise, <c>false</c>.
        /// </value>
        public bool CanAddDataTag
        {
            get
            {
                return _canAddDataTag;
            }
            set
            {
                if (_canAddDataTag != value)
                {
                    this.SetProperty(ref _canAddDataTag, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether list item can be added or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add list item; otherwise, <c>false</c>.
        /// </value>
        public bool CanAddListItem
        {
            get
            {
                return _canAddListItem;
            }
            set
            {
                if (_canAddListItem != value)
                {
                    this.SetProperty(ref _canAddListItem, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can save.
        /// True is display.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can save; otherwise, <c>false</c>.
        /// </value>
        public bool CanSave
        {
            get
            {
                return _canSave;
            }
            set
            {
                if (_canSave != value)
                {
                    this.SetProperty(ref _canSave, value);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether something has changed compared to the settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if modified; otherwise, <c>false</c>.
        /// </value>
        public bool Modified
        {
            get 
            {
                return _modified; 
            }
            private set
            {
                this._modified = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether user definition function is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if user definition function is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserDefinedDataFunctionAvailable
        {
            get 
            {
                return _isUserDefinedDataFunctionAvailable; 
            }
            private set
            {
                this._isUserDefinedDataFunctionAvailable = value;
            }
        }
        /// <summary>
        /// Gets the search setting dialog mode, used by user to determine whether to create or to edit.
        /// </summary>
        public SearchDataSettingMode Mode
        {
            get
            {
                return this._mode;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [select list item action]. This is called from the evaluation item dialog. The item selected in the dialog is passed to the callback.
        /// </summary>
        /// <value>
        /// <c>true</c> if [select list item action]; otherwise, <c>false</c>.
        /// </value>
        public Func<IListItem> SelectListItemAction
        {
            get
            {
                return this._selectListItemAction;
            }
            set
            {
                this._selectListItemAction = value; 
            }
        }

        /// <summary>
        /// Gets or sets the cancel command. used when cancel evaluation item selection.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public ICommand CancelCommand
        {
            get
            {
                return this._cancelCommand;
            }
            set
            {
                this._cancelCommand = value;
            }
        }

        /// <summary>
        /// Delegate command used to close the dialog.
        /// </summary>
        public DelegateCommand SearchCommand
        {
            get
            {
                return this._searchCommand;
            }
            set
            {
                this._searchCommand = value; 
            }
        }

        /// <summary>
        /// Gets or sets the cancel action.
        /// </summary>
        /// <value>
        /// The cancel action.
        /// </value>
        public Action CancelAction
        {
            get
            {
                return this._cancelAction;
            }
            set
            {
                this._cancelAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the search action.
        /// </summary>
        /// <value>
        /// The search action.
        /// </value>
        public Action SearchAction
        {
            get
            {
                return this._searchAction;
            }
            set
            {
                this._searchAction = value;
            }
        }

        /// <summary>
        /// Gets the list of registered user information records.
        /// </summary>
        public List<UserDefinedInformationRecord> AvailableUserInfoRecords
        {
            get 
            {
                return this._availableUserInfoRecords; 
            }
            private set
            {
                this._availableUserInfoRecords = value;
            }
        }

        /// <summary>
        /// Gets the data tag item list.
        /// </summary>
        public List<DataTag> DataTagItemList
        {
            get 
            {
                return this._dataTagItemList;
            }
            private set 
            {
                this._dataTagItemList = value; 
            }
        }

        /// <summary>
        /// Gets the user illuminant collection.
        /// </summary>
        public UserIlluminantCollection UserIlluminantCollection
        {
            get 
            {
                return this._userIlluminantCollection; 
            }
        }

        /// <summary>
        /// Gets or sets the data name.
        /// </summary>
        /// <value>
        /// The data name.
        /// </value>
        public StringSearchEvaluationItemViewModel DataNameVM
        {
            get
            {
                return this._dataNameVM;
            }
            set
            {
                this.SetProperty(ref _dataNameVM, value);
            }
        }

        /// <summary>
        /// Gets or sets the evaluation items.
        /// </summary>
        /// <value>
        /// The evaluation items.
        /// </value>
        public ObservableCollection<ISearchEvaluationItemViewModel> EvaluationItems
        {
            get
            {
                return this._evaluationItems;
            }
            set
            {
                this._evaluationItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected evaluation item.
        /// </summary>
        /// <value>
        /// The selected evaluation item.
        /// </value>
        public ISearchEvaluationItemViewModel SelectedEvaluationItem
        {
            get
            {
                return this._selectedEvaluationItem;
            }
            set
            {
                this.SetProperty(ref _selectedEvaluationItem, value);
            }
        }

        /// <summary>
        /// Gets or sets the user information record list.
        /// </summary>
        /// <value>
        /// The user information record list.
        /// </value>
        public ObservableCollection<ISearchUserDefinedInfoItemViewModel> UserInfomationRecordList
        {
            get
            {
                return this._userInfomationRecordList;
            }
            set
            {
                this._userInfomationRecordList = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected data tag list.
        /// </summary>
        /// <value>
        /// The selected data tag list.
        /// </value>
        public List<DataTag> SelectedDataTag
        {
            get
            {
                return this._selectedDataTag;
            }
            set
            {
                this._selectedDataTag = value;
            }
        }

        /// <summary>
        /// Gets the user equation collection.
        /// </summary>
        public UserEquationCollection UserEquationCollection
        {
            get
            {
                return this._userEquationCollection;
            }
        }

        public ListItemHistory ListItemHistory { get { return this._listItemHistory; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can Enable to judgement.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can Enable to judgement; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnableJudgement
        {
            get
            {
                return this._isEnableJudgement;
            }
            set
            {
                this.SetProperty(ref _isEnableJudgement, value);
                // Turning judgement off clears all three result filters, so a disabled judgement
                // section adds nothing to the saved setting.
                if (value == false)
                {
                    IsOKEnable = false;
                    IsWarningEnable = false;
                    IsNGEnable = false;
                }
            }
        }

        public ISearchUserDefinedInfoItemViewModel SelectedUserInfo
        {
            get
            {
                return this._selectedUserInfo;
            }
            set
            {
                this.SetProperty(ref _selectedUserInfo, value);
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>> StringSearchConditionList
        {
            get
            {
                return this._stringSearchConditionList;
            }
            private set
            {
                this._stringSearchConditionList = value;
            }
        }
        /// <summary>
        /// Initializes the search name.
        /// The name is the localized prefix followed by the search result counter;
        /// the counter is incremented until an unused name is found.
        /// </summary>
        /// <returns>search name</returns>
        private string InitializeSearchName()
        {
            // Each pass builds the name from the localized prefix plus the tree's search counter.
            // If the name is taken, the counter is incremented and the loop tries again, so the
            // counter moves forward even for attempts that fail.
            for (int i = 1; i < DataTree.MAX_MEASURE_DATA_LIMIT_ON_DOCUMENT; i++)
            {
                var name = TheGlobalization.Default.T(IDString.SearchDataSetting_NewSearchName) + _tree.SearchResultCounter;
                if (_tree.IsExistSameNameSearchResult(name) == false)
                {
                    //return unused node name.
                    return name;
                }
                
                //Increment the search node count when node name has not been decision.
                //Because of the search node name from used the search node counter.
                _tree.IncrementSearchNodeCounter(); 
            }

            // This is reached only when every candidate up to the document's data limit is already
            // in use; the caller then receives an empty name.
            WelrevelAssert.Assert(true, "Retryable Empty.", "There are no node name to use.", 288);

            // An empty name disables SearchCommand, because its can-execute check rejects null or
            // empty names.
            return String.Empty;
        }

        private void Initialize()
        {
            // The name is generated before anything else is built. In edit mode RestoreSetting
            // replaces it later.
            SearchName = InitializeSearchName();

            this.AvailableUserInfoRecords = _userDefinedInformationList.Records.Values.ToList();

            UserInfomationRecordList = new ObservableCollection<ISearchUserDefinedInfoItemViewModel>();

            // Gets the data tag item list.
            DataTagItemList = _datatagCollection.DataTags.ToList();

            // Gets the selected data tag list.
            SelectedDataTag = new List<DataTag>();

            DataNameVM = new StringSearchEvaluationItemViewModel(new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, "DS_ListItem_DataName_Name", "DE_Target_DataName_Desc", ""));

            DataTreeDisplayMode = new ObservableCollection<WelrevelComboBoxItem<SearchRangeItem>>();

            // ObservesProperty on Count re-queries the add button whenever this expression is
            // re-evaluated. EvaluationItems is assigned on the next lines, so the order of these
            // lines matters if the expression is touched before then.
            this.AddListItemCommand = new DelegateCommand(this.AddListItem, this.IsEnableListItemAddButton).ObservesProperty(() => this.EvaluationItems.Count);
            this.DelListItemCommand = new DelegateCommand(this.DelListItem, this.IsEnableListItemDelButton).ObservesProperty(() => this.SelectedEvaluationItem);
            this.EvaluationItems = new ObservableCollection<ISearchEvaluationItemViewModel>();


            this.CancelCommand = new DelegateCommand(this.CloseActionMethod);

            // Search is enabled only when the name is non-empty. The check method returns true for
            // a non-empty name despite its name.
            this.SearchCommand = new DelegateCommand(this.SearchActionMethod, this.IsSearchNameExmpty).ObservesProperty(() => SearchName);

            this.MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            this.UserDefinedInformationAdditionalDialogRequest = new WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest>();
            this.UDIAddCommand = new DelegateCommand(this.OpenUDISelectDialog, this.IsEnableUDIAddButton).ObservesProperty(() => UserInfomationRecordList);
            this.UDIDeleteCommand = new DelegateCommand(ExecuteUDIDelete, this.IsEnableUDIDeleteButton).ObservesProperty(() => SelectedUserInfo);

            // The range combo must be filled before SelectedMode is read below, because it is
            // dereferenced without a null check.
            LoadRangeComboBox();
            LoadComboBoxItem();

            // The first condition in the list, None, is the default for the data name.
            this.DataNameVM.SelectedCondition = StringSearchConditionList.FirstOrDefault();

            //User definition function validation.
            IsUserDefinedDataFunctionAvailable = this._tree.DataCollection.Evaluator.IsFeatureAvailable(10321);

            // For the all-data root node judgement is always disabled, whatever range is selected.
            if (_tree.CurrentTree.NodeType == DataTreeNodeTypeID.AllDataRootNodeID)
            {
                IsEnableJudgement = false;
                return;
            }

            // Judgement is not offered when searching by target classification.
            if (this.SelectedMode.Value.ItemValue == SearchRangeAreaEnum.Target)
            {
                IsEnableJudgement = false;
            }
            else
            {
                IsEnableJudgement = true;
            }
        }
        /// <summary>
        /// Loads the combo box item.
        /// </summary>
        /// <returns></returns>
        private void LoadComboBoxItem()
        {
            StringSearchConditionList = new ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>>();
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.None, TheGlobalization.Default.T(IDString.SearchDataSetting_StringSerchCondNone)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.Match, TheGlobalization.Default.T(IDString.SearchDataSetting_StringSearchCondMatch)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.StartWith, TheGlobalization.Default.T(IDString.SearchDataSetting_StringSearchCondForward)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.Contain, TheGlobalization.Default.T(IDString.SearchDataSetting_StringSearchCondInclude)));
        }

        /// <summary>
        /// Opens the UDI select dialog.
        /// </summary>
        private void OpenUDISelectDialog()
        {
            var informationList = new UserDefinedInformationList();
            foreach(var item in _userDefinedInformationList.Records)
            {
                informationList.Add(item.Value);
            }
            var request = new UserDefinedInformationAdditionalDialogRequest { UserDefinedInformationList = informationList };
            this.UserDefinedInformationAdditionalDialogRequest.Raise(request);
            if (request.IsCanceled) return;
            this.AddUserDefinedInfoItem(request.SelectedRecord);
        }




        /// <summary>
        /// Determinations whether ListItem AddButton IsEnable or not.
        /// </summary>
        /// <returns>Determinations result</returns>
        private bool IsEnableListItemAddButton()
        {
            //Disable once over EvaluationItems's number.
            return EvaluationItems.Count < 5;
        }

        /// <summary>
        /// Determinations whether ListItem DelButton IsEnable or not.
        /// </summary>
        /// <returns>Determinations result</returns>
        private bool IsEnableListItemDelButton()
        {
            if (SelectedEvaluationItem == null)
            {
                return false;
            }
            return true;
        }

        private bool IsEnableUDIAddButton()
        {
            // User-defined items are capped at 5, the same as evaluation items. The add command
            // observes the list reference, not its count.
            return this.UserInfomationRecordList.Count < 5;
        }

        private bool IsEnableUDIDeleteButton()
        {
            if (this.SelectedUserInfo == null)
            {
                return false;
            }
            return true;
        }

        private bool IsSearchNameExmpty()
        {
            if (String.IsNullOrEmpty(this.SearchName))
            {
                return false;
            }
            return true;
        }


        private void ExecuteUDIDelete()
        {
            this.DeleteUserDefinedItem(this.SelectedUserInfo);
        }
        
        /// <summary>
        /// Gets the search setting.
        /// </summary>
        /// <returns></returns>
        public SearchDataSetting GetSearchSetting()
        {
            var retValue = new SearchDataSetting();
            
            // The field is read directly; it holds the same value as SearchName.
            retValue.Name = this._searchName;
            retValue.SearchRange = this.SelectedMode.Value;
            SetDateTime(retValue);
            SetJudgement(retValue);
            SetSpecularComponent(retValue);
            SetMeasurementMode(retValue);
            SetMeasurementArea(retValue);
            SetUVCondition(retValue);
            SetDirection(retValue);
            SetDataName(retValue);
            SetEvaluationItem(retValue);
            SetUserInformationRecordList(retValue);

            retValue.DataTags.AddRange(this.SelectedDataTag);
            retValue.DataTagCondition = this.DataTagSearchCondition;
            // The display mode is taken from the tree at the time of saving, not from the setting
            // that was loaded.
            retValue.TreeDisplayMode = this._tree.CurrentDisplayMode;

            return retValue;
        }

        /// <summary>
        /// Add information list when raised add button.
        /// </summary>
        /// <param name="tag">Data tag</param>
        public void AddDataTagItem(object tag)
        {
            DataTag dataTag = tag as DataTag;
            if (dataTag != null && !SelectedDataTag.Contains(dataTag))
            {
                SelectedDataTag.Add(dataTag);
                this.RaisePropertyChanged("SelectedDataTag");
            }
        }

        /// <summary>
        /// Remove information list when raised del button.
        /// </summary>
        /// <param name="tag">tag</param>
        public void RemoveDataTagItem(object tag)
        {
            DataTag dataTag = tag as DataTag;
            if (dataTag != null)
            {
                foreach (var item in this.SelectedDataTag)
                {
                    // Tags are matched by name on removal, whereas AddDataTagItem rejects
                    // duplicates using Contains.
                    if (dataTag.Name != item.Name)
                    {
                        continue;
                    }
                    // Breaking right after Remove is needed; continuing to enumerate a modified
                    // list would throw.
                    this.SelectedDataTag.Remove(item);
                    break;
                }
                this.RaisePropertyChanged("SelectedDataTag");
            }
        }

        /// <summary>
        /// Gets the data tag count.
        /// </summary>
        /// <returns></returns>
        public int GetDataTagCount()
        {
            return this.SelectedDataTag.Count;
        }

        /// <summary>
        /// Set C/2[SCI] tp the list Item
        /// </summary>
        public IListItem SetSignalColorListItemForListItem(IListItem listItem)
        {
            // When no signal colour items are configured, the item is returned as it is.
            if (!this._signalColorIndexCollection.Any())
            {
                return listItem;
            }

            SignalColorListItem sci = listItem as SignalColorListItem;
            if(null != sci)
            {
                switch (sci.Id)
                {
                    case (int)ListItemCode.SignalColorIndex1: 	//(ListItemCode)8910
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex1, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex2: 	//(ListItemCode)8911
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex2, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex3: 	//(ListItemCode)8912
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex3, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex4: //(ListItemCode)8913
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex4, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex5: 	//(ListItemCode)8914
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex5, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex6: 	//(ListItemCode)8915
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex6, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex7: 	//(ListItemCode)8916
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex7, ref sci);
                            return sci;
                        }
                    case (int)ListItemCode.SignalColorIndex8: 	//(ListItemCode)8917
                        {
                            this.TryGetSci((int)ListItemCode.SignalColorIndex8, ref sci);
                            return sci;
                        }
                    default:
                        break;
                }
            }
            return listItem;
        }
    
        /// <summary>
        /// UpdateUserEquationFromPreSetting
        /// </summary>
        public void UpdateUserEquationFromPreSetting()
        { 
            NumericalSearchEvaluationItem deleteItem = null;
            // Only one stale user equation item is remembered. If several refer to deleted
            // equations, only the last one found is removed from the previous setting.
            foreach (var item in this._previousData.EvaluationItems)
            {
                NumericalSearchEvaluationItem numItem = item as NumericalSearchEvaluationItem;                
                if(null == numItem)
                {
                    continue;
                }

                if(!IsUserEquationItem(numItem.OriginalItem.Id))
                {
                    continue;
                }

                UserEquationListItem equationItem = numItem.OriginalItem as UserEquationListItem;
                // An item whose equation no longer exists in the collection is dropped, so the
                // dialog never restores a reference to a missing equation.
                if (!this.IsExistingUserEquation(equationItem.EquationData.ID))
                {
                    deleteItem = numItem;
                }
                else
                {
                    UserEquation userEquation;
                    if (this.TryGetUserEquation(equationItem.EquationData.ID, out userEquation))
                    {
                        if (null != userEquation)
                        {
                            var equalItem = numItem.OriginalItem as UserEquationListItem;
                            equalItem.UpdateUserEquationData(userEquation);
                        }
                    }   
                }
            }

            if (null != deleteItem)
            {
                // The removal happens after the loop because changing the collection while
                // enumerating it would throw.
                this._previousData.EvaluationItems.Remove(deleteItem);
            }
        }

        /// <summary>
        /// UpdateSignalColorListItemFromPreSetting
        /// </summary>
        public void UpdateSignalColorListItemFromPreSetting()
        {
            if (!IsEvaluationItemsContainingSignalColorListItem())
            {
                return;
            }
            
            foreach (var item in this._previousData.EvaluationItems)
            {
                switch (item.OriginalItem.Id)
                {
                    case (int)ListItemCode.SignalColorIndex1:  	//8910
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex1, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex2:  	//8911
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex2, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex3:  	//8912
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex3, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex4:  //8913
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex4, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex5: 	//8914
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex5, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex6: 	//8915
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex6, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex7: 	//8916
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex7, item);
                            break;
                        }
                    case (int)ListItemCode.SignalColorIndex8: 	//8917
                        {
                            this.UpdateSciItemFlow((int)ListItemCode.SignalColorIndex8, item);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        #region Try Get User Equation
        /// <summary>
        /// TryGetUserEquation.
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="userEquation"></param>
        private bool TryGetUserEquation(Guid guid, out UserEquation userEquation)
        {
            foreach(var item in this.UserEquationCollection.UserEquationList)
            {
                if(guid == item.Value.ID)
                {
                    userEquation = item.Value;                    
                    return true;
                }
            }
            userEquation = null;
            return false;
        }

        /// <summary>
        /// IsExistingUserEquation
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        private bool IsExistingUserEquation(Guid guid)
        {
            if(null == this.UserEquationCollection)
            {
                return false;
            }

            foreach (var item in this.UserEquationCollection.UserEquationList)
            {
                if (guid == item.Value.ID)
                {                    
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether List Item Code is user equation
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <returns></returns>
        private bool IsUserEquationItem(int listItemCode)
        {
            if (listItemCode == (int)ListItemCode.UserEquation1 || //2501
                    listItemCode == (int)ListItemCode.UserEquation2 || //2502
                    listItemCode == (int)ListItemCode.UserEquation3 || //2503
                    listItemCode == (int)ListItemCode.UserEquation4 || //2504
                    listItemCode == (int)ListItemCode.UserEquation5 || //2505
                    listItemCode == (int)ListItemCode.UserEquation6 || //2506
                    listItemCode == (int)ListItemCode.UserEquation7 || //2507
                    listItemCode == (int)ListItemCode.UserEquation8)   //2508
            {
                return true;
            }

            return false;
        }
        #endregion

        #region UpdateSci
        /// <summary>
        /// This default instance is kept only when no configured item matches, and in that case it
        /// is not applied.
        /// </summary>
        private void UpdateSciItemFlow(int listItemCode, ISearchEvaluationItem item)
        {
            SignalColorListItem signalColorItem = new SignalColorListItem(ListItemCode.SignalColorIndex1);
            if (null == item)
            {
                return;
            }

            if (this.IsSignalColorAddedDataListWindow(item.OriginalItem.Id))
            {
                JudgementSearchEvaluationItem judgementItem = item as JudgementSearchEvaluationItem;
                // The original item is replaced only when a matching configured item is found. The
                // cast assumes that any item with a signal colour code is a judgement item.
                if (this.TryGetSci(item.OriginalItem.Id, ref signalColorItem))
                {
                    judgementItem.UpdateOriginalItem(signalColorItem);
                }
            }
        }

        /// <summary>
        /// TryGetSci. Leaves sci unchanged when no item matches.
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <param name="sci"></param>
        private bool TryGetSci(int listItemCode, ref SignalColorListItem sci)
        {
            foreach(var item in this._signalColorIndexCollection)
            {
                if (item.Id == listItemCode)
                {
                    sci = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// IsSignalColorAddedDataListWindow
        /// </summary>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        private bool IsSignalColorAddedDataListWindow(int itemCode)
        {
            if(null == this._signalColorIndexCollection)
            {
                return false;
            }

            if (!this._signalColorIndexCollection.Any())
            {
                return false;
            }

            foreach(var item in this._signalColorIndexCollection)
            {
                if (item.Id == itemCode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// IsEvaluationItemsContainingSignalColorListItem
        /// </summary>
        /// <returns></returns>
        private bool IsEvaluationItemsContainingSignalColorListItem()
        {
            foreach (var item in this._previousData.EvaluationItems)
            {
                JudgementSearchEvaluationItem judgeItem = item as JudgementSearchEvaluationItem;
                if (judgeItem == null)
                {
                    continue;
                }

                if (judgeItem.OriginalItem is SignalColorListItem)
                {
                    return true;
                }
            }

            return false;
        }
#endregion

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        private void DelListItem()
        {
            if (SelectedEvaluationItem == null)
            {
                return;
            }
            else
            {
                // Remove the selected item in the list
                this.DeleteListItem(SelectedEvaluationItem);
            }
        }

        /// <summary>
        /// Handles the Execute event of the AddListItemCommand control.
        /// </summary>
        private void AddListItem()
        {
            // The selector callback must be set before this command runs. A null result passes
            // through unchanged and adds nothing.
            IListItem item = this.SelectListItemAction();
            // A signal colour item is replaced by the matching configured instance, if one exists,
            // before its type decides which view model to create.
            item = this.SetSignalColorListItemForListItem(item);
            if (item != null)
            {
                // Order matters: more specific list item types must be tested before the general
                // fallback, which creates a string item for any type not listed.
                if (item is ColorListItem)
                {
                    SetColorEvaluationItemVM(item);
                }
                else if (item is KsListItem ||
                        item is SpectralListItem ||
                        item is UserEquationListItem ||
                        item is MultiConditionColorListItem)
                {
                    //Valid only for numeric item.
                    CreateNumericalSearchEvaluationItem(item);
                }
                else if (item is PhysicalListItem)
                {
                    SetPhysicalEvaluationItemVM(item);
                }
                else if (item is PropertyListItem)
                {
                    SetPropertyEvaluationItemVM(item);
                }
                else if (item is SignalColorListItem ||
                        item is AutoAdjustListItem)
                {
                    SetJudgementEvaluationItemVM(item);
                }                
                else
                {
                    //Valid only for String item.
                    CreateStringSearchEvaluationItem(item);
                }
                this.RaisePropertyChanged("EvaluationItems");
            }

            // The evaluation item limit is 5: with 4 items, adding one more makes CanAddListItem
            // false.
            this.CanAddListItem = EvaluationItems.Count() < 5;
        }

        /// <summary>
        /// Sets the physical evaluation item view model.
        /// </summary>
        /// <param name="item">Physical item.</param>
        private void SetPhysicalEvaluationItemVM(IListItem item)
        {
            switch (item.Id)
            {
                // Both the negative and positive forms of this code are treated as numeric.
                case -2360:
                case 2360:
                    CreateNumericalSearchEvaluationItem(item);
                    break;
                default:
                    CreateStringSearchEvaluationItem(item);
                    break;
            }
        }

        /// <summary>
        /// Sets the property evaluation item view model.
        /// </summary>
        /// <param name="item">Property item.</param>
        private void SetPropertyEvaluationItemVM(IListItem item)
        {
            switch (item.Id)
            {
                case 9032:
                case 9043:
                case 9048:
                case 9060:
                case 9061:
                case 9062:
                case 9063:
                    CreateNumericalSearchEvaluationItem(item);
                    break;
                default:
                    CreateStringSearchEvaluationItem(item);
                    break;
            }
        }

        /// <summary>
        /// Sets the color evaluation item view model.
        /// </summary>
        /// <param name="item">Color item.</param>
        private void SetColorEvaluationItemVM(IListItem item)
        {
            switch (item.Id)
            {
                // These colour codes are searched as strings; every other colour item is numeric.
                case -2130:
                case 2033:
                case 2034:
                case 2035:
                case 2036:
                case 2037:
                case 2038:
                case 2039:
                    CreateStringSearchEvaluationItem(item);
                    break;
                default:
                    CreateNumericalSearchEvaluationItem(item);
                    break;
            }
        }

        /// <summary>
        /// Sets the item VM to JudgementSearchEvaluationItem.
        /// </summary>
        /// <param name="item">item.</param>
        private void SetJudgementEvaluationItemVM(IListItem item)
        {
            CreateJudgementSearchEvaluationItem(item);
        }

        /// <summary>
        /// Sets the item VM to StringSearchEvaluationItem.
        /// </summary>
        /// <param name="listitem">IListItem item.</param>
        private void CreateStringSearchEvaluationItem(IListItem listitem)
        {
            var item = new StringSearchEvaluationItemViewModel(listitem);
            item.PropertyChanged += EvaluationItemPropertyChanged;
            this.EvaluationItems.Add(item);
        }

        /// <summary>
        /// Sets the item VM to NumericalSearchEvaluationItem.
        /// </summary>
        /// <param name="listitem">IListItem item.</param>
        private void CreateNumericalSearchEvaluationItem(IListItem listitem)
        {
            var item = new NumericalSearchEvaluationItemViewModel(listitem);
            item.PropertyChanged += EvaluationItemPropertyChanged;
            this.EvaluationItems.Add(item);
        }

        /// <summary>
        /// Sets the item VM to JudgementSearchEvaluationItem.
        /// </summary>
        /// <param name="listItem">IListItem item.</param>
        private void CreateJudgementSearchEvaluationItem(IListItem listItem)
        {
            var item = new JudgementSearchEvaluationItemViewModel(listItem, this._signalColorIndexRule);
            item.PropertyChanged += EvaluationItemPropertyChanged;
            this.EvaluationItems.Add(item);
        }

        private void EvaluationItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "EvaluationModified":
                case "SelectedCondition":
                case "IsValid":
                    this.RaisePropertyChanged(e.PropertyName);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Adds the user defined information item.
        /// </summary>
        /// <param name="record"></param>
        private void AddUserDefinedInfoItem(UserDefinedInformationRecord record)
        {
            ISearchUserDefinedInfoItemViewModel item;
            switch(record.ItemType)
            {
                case UserDefinedInformationFieldTypeEnum.Numeric:
                    item = new NumericalUserDefinedInfoItemViewModel(record);
                    break;
                case UserDefinedInformationFieldTypeEnum.Text:
                    item = new StringUserDefinedInfoItemViewModel(record);
                    break;
                case UserDefinedInformationFieldTypeEnum.Selection:
                    item = new ListItemUserDefinedInfoItemViewModel(record);
                    break;
                default:
                    throw new WelrevelApplicationException("Invalid UDI type.", "");
            }
            
            item.PropertyChanged += SearchSettingUserDefineItemPropertyChanged;
            
            UserInfomationRecordList.Add(item);
            
            this.RaisePropertyChanged("UserInfomationRecordList");
        }
        
        private void SearchSettingUserDefineItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "UserDataModified":
                case "SelectedCondition":
                case "IsValid":
                    this.RaisePropertyChanged(e.PropertyName);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// close the dialog
        /// </summary>
        private void CloseActionMethod()
        {
            if (this.CancelAction != null)
            {
                this.CancelAction();
            }
        }


        /// <summary>
        /// search the object
        /// </summary>
        private void SearchActionMethod()
        {
            // The duplicate name check is skipped when the name is unchanged from the setting
            // being edited, so re-saving an existing search under its own name is allowed.
            if ((this._previousData?.Name != this._searchName) && this._tree.IsExistSameNameSearchResult(this._searchName))
            {
                //warning
                this.OpenWarningDialog(TheGlobalization.Default.T(IDString.SearchDataSetting_Desc_SearchNameDuplicated));
                return;
            }

            if (this.SearchAction != null)
            {
                this.SearchAction();
            }
        }

        /// <summary>
        /// Deletes the list item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void DeleteListItem(ISearchEvaluationItemViewModel item)
        {
            item.PropertyChanged -= EvaluationItemPropertyChanged;
            this.EvaluationItems.Remove(item);
            this.RaisePropertyChanged("EvaluationItems");
            this.CanAddListItem = EvaluationItems.Count() < 5;
        }

        /// <summary>
        /// Deletes the user defined item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void DeleteUserDefinedItem(ISearchUserDefinedInfoItemViewModel item)
        {
            item.PropertyChanged -= SearchSettingUserDefineItemPropertyChanged;
            this.UserInfomationRecordList.Remove(item);
            this.RaisePropertyChanged("UserInfomationRecordList");
        }

        /// <summary>
        /// Sets the data time.
        /// </summary>
        /// <param name="setting">The setting.</param>
        private void SetDateTime(SearchDataSetting setting)
        {
            if (this.StartDate != null)
            {
                if (this.StartTime != null)
                {
                    // Only hours, minutes and seconds are kept; sub-second parts of the time are
                    // dropped.
                    setting.StartDateTime = new DateTime(this.StartDate.Value.Year,
                        this.StartDate.Value.Month,
                        this.StartDate.Value.Day,
                        this.StartTime.Value.Hours,
                        this.StartTime.Value.Minutes,
                        this.StartTime.Value.Seconds);
                    // HasStartTime records whether the time was given, so that a midnight time and
                    // a date-only value can be told apart on restore.
                    setting.HasStartTime = true;
                }
                else
                {
                    // With no time, the start is midnight of the chosen day.
                    setting.StartDateTime = new DateTime(this.StartDate.Value.Year,
                        this.StartDate.Value.Month,
                        this.StartDate.Value.Day);
                    setting.HasStartTime = false;
                }
            }

            if (this.EndDate != null)
            {
                if (this.EndTime != null)
                {
                    setting.EndDateTime = new DateTime(this.EndDate.Value.Year,
                        this.EndDate.Value.Month,
                        this.EndDate.Value.Day,
                        this.EndTime.Value.Hours,
                        this.EndTime.Value.Minutes,
                        this.EndTime.Value.Seconds);
                    setting.HasEndTime = true;
                }
                else
                {
                    // With no time, the end is also midnight of that day, not the end of the day.
                    setting.EndDateTime = new DateTime(this.EndDate.Value.Year,
                        this.EndDate.Value.Month,
                        this.EndDate.Value.Day);
                    setting.HasEndTime = false;
                }
            }
        }

        /// <summary>
        /// Sets the junges.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetJudgement(SearchDataSetting retValue)
        {
            if (this.IsOKEnable)
            {
                retValue.Judgement.Add(Judgement.OK);
            }
            if (this.IsNGEnable)
            {
                retValue.Judgement.Add(Judgement.NG);
            }
            if (this.IsWarningEnable)
            {
                retValue.Judgement.Add(Judgement.Warning);
            }
        }

        /// <summary>
        /// Sets the specular component.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetSpecularComponent(SearchDataSetting retValue)
        {
            if (this.IsSCIEnable)
            {
                retValue.SpecularComponents.Add(SpecularComponentEnum.SCI);
            }
            if (this.IsSCEEnable)
            {
                retValue.SpecularComponents.Add(SpecularComponentEnum.SCE);
            }
        }

        /// <summary>
        /// Sets the measurement mode.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetMeasurementMode(SearchDataSetting retValue)
        {
            if (this.IsReflectionEnable)
            {
                retValue.MeasurementModes.Add(MeasuredType.Reflectance);
            }
            if (this.IsTrasparentEnable)
            {
                retValue.MeasurementModes.Add(MeasuredType.Transmittance);
            }
            if (this.IsOpacityEnable)
            {
                retValue.MeasurementModes.Add(OpacityBacking.WhiteBack);
            }
            if (this.IsHazeEnable)
            {
                retValue.MeasurementModes.Add(HazeBacking.WhiteBack);
            }
            if (this.IsGlossEnable)
            {
                // A single gloss checkbox covers both gloss modes.
                retValue.MeasurementModes.Add(MeasurementMode.GLOSS_ONLY);
                retValue.MeasurementModes.Add(MeasurementMode.COLOR_AND_GLOSS);
            }
        }

        /// <summary>
        /// Sets the measurement area.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetMeasurementArea(SearchDataSetting retValue)
        {
            if (this.IsSAVEnable)
            {
                //SAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.SAV_1_3mm);
                // Each area checkbox adds a group of related enum values. RestoreSetting checks
                // only one representative member of each group, so that member must stay in the
                // group.
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.SAV_3mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.SAV_3_5mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.SAV_4mm);
            }
            if (this.IsUSAVEnable)
            {
                //USAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.USAV);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.USAV_1_3mm);
            }
            if (this.IsXUSAVEnable)
            {
                //XUSAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.XUSAV_075_1mm);
            }
            if (this.IsMAVEnable)
            {
                //MAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.MAV_8mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.MAV_10mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.MAV_10_7mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.MAV_10_8mm);
            }
            if (this.IsLMAVEnable)
            {
                //LMAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.LMAV_16mm);
            }
            if (this.IsLAVEnable)
            {
                //LAV setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.LAV_30mm);
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.LAV_254mm);
            }
            if (this.Is17mmForOpacityEnable)
            {
                //17mm for Opacity setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._17mm);
            }
            if (this.Is20mmForHazeEnable)
            {
                //20mm for Haze setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._20mm);
            }
            if (this.Is50mmEnable)
            {
                //50mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._50mm);
            }
            if (this.Is7mmEnable)
            {
                //7mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._7mm);
            }
            if (this.Is8mmEnable)
            {
                //8mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._8mm);
            }
            if (this.Is6mmEnable)
            {
                //6mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._6mm);
            }
            if (this.Is12mmEnable)
            {
                //12mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum._12mm);
            }
            if (this.IsAbout17mmEnable)
            {
                //About17mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.About_17mm);
            }
            if (this.IsAbout20mmEnable)
            {
                //About20mm setting
                retValue.MeasurementAreas.Add(MeasurementAreaEnum.About_20mm);
            }
        }

        /// <summary>
        /// Sets the uv condition.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetUVCondition(SearchDataSetting retValue)
        {
            if (this.IsUVFullEnable)
            {
                // Each UV checkbox stands for several stored conditions. On restore the box is
                // checked from its first member: Full, UvCut or FilterOne.
                retValue.UvConditions.Add(UvConditionEnum.Full);
                retValue.UvConditions.Add(UvConditionEnum.FullN);
                retValue.UvConditions.Add(UvConditionEnum.FullL);
            }
            if (this.IsUVCutEnable)
            {
                retValue.UvConditions.Add(UvConditionEnum.Cut);
                retValue.UvConditions.Add(UvConditionEnum.Cut400);
                retValue.UvConditions.Add(UvConditionEnum.Cut420);
                retValue.UvConditions.Add(UvConditionEnum.Cut400Low);
                retValue.UvConditions.Add(UvConditionEnum.Cut420Low);
            }
            if (this.IsUVControlEnable)
            {
                retValue.UvConditions.Add(UvConditionEnum.Adjust);
                retValue.UvConditions.Add(UvConditionEnum.Adjust);
                retValue.UvConditions.Add(UvConditionEnum.Adjust);
                retValue.UvConditions.Add(UvConditionEnum.Adjust);
                retValue.UvConditions.Add(UvConditionEnum.Adjust);
            }
        }

        /// <summary>
        /// Sets the direction.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        private void SetDirection(SearchDataSetting retValue)
        {
            if (this.IsLeftDirEnable)
            {
                // Each direction checkbox adds all six geometry values in its family. On restore
                // the box is checked from the 0 member of the family.
                retValue.Directions.Add(GeometryEnum.Geo_45_m15as_Left);
                retValue.Directions.Add(GeometryEnum.Geo_45_15as_Left);
                retValue.Directions.Add(GeometryEnum.Geo_45_25as_Left);
                retValue.Directions.Add(GeometryEnum.Geo_45_45as_Left);
                retValue.Directions.Add(GeometryEnum.Geo_45_75as_Left);
                retValue.Directions.Add(GeometryEnum.Geo_45_110as_Left);
            }
            if (this.IsRightDirEnable)
            {
                retValue.Directions.Add(GeometryEnum.Geo_45_m15as_Right);
                retValue.Directions.Add(GeometryEnum.Geo_45_15as_Right);
                retValue.Directions.Add(GeometryEnum.Geo_45_25as_Right);
                retValue.Directions.Add(GeometryEnum.Geo_45_45as_Right);
                retValue.Directions.Add(GeometryEnum.Geo_45_75as_Right);
                retValue.Directions.Add(GeometryEnum.Geo_45_110as_Right);
            }
            if (this.IsDPDirEnable)
            {
                retValue.Directions.Add(GeometryEnum.Geo_45_m15as_DP);
                retValue.Directions.Add(GeometryEnum.Geo_45_15as_DP);
                retValue.Directions.Add(GeometryEnum.Geo_45_25as_DP);
                retValue.Directions.Add(GeometryEnum.Geo_45_45as_DP);
                retValue.Directions.Add(GeometryEnum.Geo_45_75as_DP);
                retValue.Directions.Add(GeometryEnum.Geo_45_110as_DP);
            }
        }

        /// <summary>
        /// Sets the name of the data.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        public void SetDataName(SearchDataSetting retValue)
        {
            // The data name is written only when a value was entered; otherwise the setting keeps
            // its own default.
            if (!string.IsNullOrEmpty(DataNameVM.Value))
            {
                retValue.DataNameItem = DataNameVM.GetItem() as StringSearchEvaluationItem;
            }
        }
        
        /// <summary>
        /// Sets the evaluation item.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        public void SetEvaluationItem(SearchDataSetting retValue)
        {
            foreach (var item in EvaluationItems)
            {
                // Handlers are detached while the items are collected, so after GetSearchSetting
                // edits to these items no longer reach this view model.
                item.PropertyChanged -= EvaluationItemPropertyChanged;
                retValue.EvaluationItems.Add(item.GetItem());
            }
        }

        /// <summary>
        /// Sets the user information record list.
        /// </summary>
        /// <param name="retValue">The ret value.</param>
        public void SetUserInformationRecordList(SearchDataSetting retValue)
        {
            foreach (var item in UserInfomationRecordList)
            {
                // The same detaching is done for user-defined items.
                item.PropertyChanged -= SearchSettingUserDefineItemPropertyChanged;
                retValue.UserDefinedItems.Add(item.GetItem());
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<SearchRangeItem>> DataTreeDisplayMode
        {
            get
            {
                return this._dataTreeDisplayMode;
            }
            private set
            {
                this._dataTreeDisplayMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the search.
        /// </summary>
        /// <value>
        /// The name of the search.
        /// </value>
        public string SearchName
        {
            get
            {
                return this._searchName;
            }
            set
            {
                this.SetProperty(ref _searchName, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected mode.
        /// </summary>
        /// <value>
        /// The selected mode.
        /// </value>
        public WelrevelComboBoxItem<SearchRangeItem> SelectedMode
        {
            get { return this._selectedMode; }
            set
            {
                this.SetProperty(ref _selectedMode, value);
                // SetProperty is called first so the new mode is stored and announced before the
                // judgement state is derived from it.
                if (this._tree.CurrentTree.NodeType == DataTreeNodeTypeID.AllDataRootNodeID)
                {
                    IsEnableJudgement = false;
                    return;
                }

                // This dereferences Value, so assigning null from a FirstOrDefault that found no
                // match would throw here.
                if (this.SelectedMode.Value.ItemValue == SearchRangeAreaEnum.Target)
                {
                    IsEnableJudgement = false;
                }
                else
                {
                    IsEnableJudgement = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        public DateTime? StartDate
        {
            get
            {
                return this._startDate;
            }
            set
            {
                // A start date later than the current end date is silently rejected: the field
                // keeps its old value and no change notification is raised.
                if (JudgeDateTimeParameter(value, this._endDate) == false) { return; }

                this.SetProperty(ref _startDate, value);
            }
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        public DateTime? EndDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                // An end date earlier than the current start date is silently rejected in the same
                // way. Only the dates are compared, not the separate time fields.
                if (JudgeDateTimeParameter(this._startDate, value) == false) { return; }

                this.SetProperty(ref _endDate, value);
            }
        }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public TimeSpan? StartTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                this.SetProperty(ref _startTime, value);
            }
        }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>
        /// The end time.
        /// </value>
        public TimeSpan? EndTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this.SetProperty(ref _endTime, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled ok.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled ok; otherwise, <c>false</c>.
        /// </value>
        public bool IsOKEnable
        {
            get { return this._isOkEnable; }
            set
            {
                this.SetProperty(ref _isOkEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled warning.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled warning; otherwise, <c>false</c>.
        /// </value>
        public bool IsWarningEnable
        {
            get { return this._isWarningEnable; }
            set
            {
                this.SetProperty(ref _isWarningEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled ng.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled ng; otherwise, <c>false</c>.
        /// </value>
        public bool IsNGEnable
        {
            get { return this._isNGEnable; }
            set
            {
                this.SetProperty(ref _isNGEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled reflection.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled reflection; otherwise, <c>false</c>.
        /// </value>
        public bool IsReflectionEnable
        {
            get { return this._isReflectEnable; }
            set
            {
                this.SetProperty(ref _isReflectEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled trasparent.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled trasparent; otherwise, <c>false</c>.
        /// </value>
        public bool IsTrasparentEnable
        {
            get { return this._isTransparentEnable; }
            set
            {
                this.SetProperty(ref _isTransparentEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled gloss.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled gloss; otherwise, <c>false</c>.
        /// </value>
        public bool IsGlossEnable
        {
            get { return this._isGlossEnable; }
            set
            {
                this.SetProperty(ref _isGlossEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled opacity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled opacity; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpacityEnable
        {
            get { return this._isOpacityEnable; }
            set
            {
                this.SetProperty(ref _isOpacityEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled haze.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled haze; otherwise, <c>false</c>.
        /// </value>
        public bool IsHazeEnable
        {
            get { return this._isHazeEnable; }
            set
            {
                this.SetProperty(ref _isHazeEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled SC i.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled SC i; otherwise, <c>false</c>.
        /// </value>
        public bool IsSCIEnable
        {
            get { return this._isSCIEnable; }
            set
            {
                this.SetProperty(ref _isSCIEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled SC e.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled SC e; otherwise, <c>false</c>.
        /// </value>
        public bool IsSCEEnable
        {
            get { return this._isSCEEnable; }
            set
            {
                this.SetProperty(ref _isSCEEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled sav.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled sav; otherwise, <c>false</c>.
        /// </value>
        public bool IsSAVEnable
        {
            get { return this._isSAVEnable; }
            set
            {
                this.SetProperty(ref _isSAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled USAV.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled USAV; otherwise, <c>false</c>.
        /// </value>
        public bool IsUSAVEnable
        {
            get { return this._isUSAVEnable; }
            set
            {
                this.SetProperty(ref _isUSAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled XUSAV.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled XUSAV; otherwise, <c>false</c>.
        /// </value>
        public bool IsXUSAVEnable
        {
            get { return this._isXUSAVEnable; }
            set
            {
                this.SetProperty(ref _isXUSAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled mav.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled mav; otherwise, <c>false</c>.
        /// </value>
        public bool IsMAVEnable
        {
            get { return this._isMAVEnable; }
            set
            {
                this.SetProperty(ref _isMAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled lmav.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled lmav; otherwise, <c>false</c>.
        /// </value>
        public bool IsLMAVEnable
        {
            get { return this._isLMAVEnable; }
            set
            {
                this.SetProperty(ref _isLMAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled lav.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled lav; otherwise, <c>false</c>.
        /// </value>
        public bool IsLAVEnable
        {
            get { return this._isLAVEnable; }
            set
            {
                this.SetProperty(ref _isLAVEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 17mm for opacity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 17mm for opacity; otherwise, <c>false</c>.
        /// </value>
        public bool Is17mmForOpacityEnable
        {
            get { return this._is17mmEnable; }
            set
            {
                this.SetProperty(ref _is17mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 20mm for haze.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 20mm for haze; otherwise, <c>false</c>.
        /// </value>
        public bool Is20mmForHazeEnable
        {
            get { return this._is20mmEnable; }
            set
            {
                this.SetProperty(ref _is20mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 50mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 50mm; otherwise, <c>false</c>.
        /// </value>
        public bool Is50mmEnable
        {
            get { return this._is50mmEnable; }
            set
            {
                this.SetProperty(ref _is50mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 8mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 8mm; otherwise, <c>false</c>.
        /// </value>
        public bool Is8mmEnable
        {
            get { return this._is8mmEnable; }
            set
            {
                this.SetProperty(ref _is8mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 7mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 7mm; otherwise, <c>false</c>.
        /// </value>
        public bool Is7mmEnable
        {
            get { return this._is7mmEnable; }
            set
            {
                this.SetProperty(ref _is7mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 6mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 6mm; otherwise, <c>false</c>.
        /// </value>
        public bool Is6mmEnable
        {
            get { return this._is6mmEnable; }
            set
            {
                this.SetProperty(ref _is6mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled 12mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled 12mm; otherwise, <c>false</c>.
        /// </value>
        public bool Is12mmEnable
        {
            get { return this._is12mmEnable; }
            set
            {
                this.SetProperty(ref _is12mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled about17mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled about17mm; otherwise, <c>false</c>.
        /// </value>
        public bool IsAbout17mmEnable
        {
            get { return this._isAbout17mmEnable; }
            set
            {
                this.SetProperty(ref _isAbout17mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled about20mm.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled about20mm; otherwise, <c>false</c>.
        /// </value>
        public bool IsAbout20mmEnable
        {
            get { return this._isAbout20mmEnable; }
            set
            {
                this.SetProperty(ref _isAbout20mmEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is uv full enable..
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is uv full enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsUVFullEnable
        {
            get { return this._isUVFullEnable; }
            set
            {
                this.SetProperty(ref _isUVFullEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is uv cut enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is uv cut enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsUVCutEnable
        {
            get { return this._isUVCutEnable; }
            set
            {
                this.SetProperty(ref _isUVCutEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is UVC enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is UVC enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsUVControlEnable
        {
            get { return this._isUVCEnable; }
            set
            {
                this.SetProperty(ref _isUVCEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dp direction enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dp direction enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsDPDirEnable
        {
            get { return this._isDPDirEnable; }
            set
            {
                this.SetProperty(ref _isDPDirEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is left direction enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is left direction enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsLeftDirEnable
        {
            get { return this._isLeftDirEnable; }
            set
            {
                this.SetProperty(ref _isLeftDirEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is right direction enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is right direction enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsRightDirEnable
        {
            get { return this._isRightDirEnable; }
            set
            {
                this.SetProperty(ref _isRightDirEnable, value);
            }
        }

        /// <summary>
        /// Restore search setting when edit mode.
        /// </summary>
        /// <param name="setting">Search setting.</param>
        private void RestoreSetting(SearchDataSetting setting)
        {
            // Restore mode.
            if (DataTreeDisplayMode.Any(i => (i.Value.ItemValue == setting.SearchRange.ItemValue)))
            {
                if(setting.SearchRange.ItemValue != SearchRangeAreaEnum.Target)
                {
                    // Every range except SpecifiedTarget is matched by kind alone; SpecifiedTarget
                    // must also match the target's Guid, because there can be several of them.
                    this.SelectedMode = DataTreeDisplayMode.First(i => i.Value.ItemValue == setting.SearchRange.ItemValue);
                }
                else
                {
                    this.SelectedMode = DataTreeDisplayMode.FirstOrDefault(i => i.Value.ItemValue == setting.SearchRange.ItemValue && i.Value.Guid.Equals(setting.SearchRange.Guid)) ?? DataTreeDisplayMode.FirstOrDefault(i => i.Value.ItemValue == SearchRangeAreaEnum.AllData);
                }
            }
            else
            {
                // A stored range that is not offered in the current display mode falls back to
                // All.
                this.SelectedMode = DataTreeDisplayMode.FirstOrDefault(i => i.Value.ItemValue == SearchRangeAreaEnum.AllData);
            }

            // Restore start/end date.
            this.StartDate = setting.StartDateTime;
            this.EndDate = setting.EndDateTime;

            // Restore start/end time.
            if (setting.HasStartTime == true)
            {
                // The time fields are restored only when a time was saved, so date-only settings
                // leave them null.
                this.StartTime = new TimeSpan(setting.StartDateTime.Value.Hour, setting.StartDateTime.Value.Minute, setting.StartDateTime.Value.Second);
            }

            // Restore end date time.
            if (setting.HasEndTime == true)
            {
                this.EndTime = new TimeSpan(setting.EndDateTime.Value.Hour, setting.EndDateTime.Value.Minute, setting.EndDateTime.Value.Second);
            }

            // Restore search name.
            SearchName = setting.Name;
            

            //Restore Data Name
            this.DataNameVM = new StringSearchEvaluationItemViewModel(setting.DataNameItem);

            // Restore judgement
            this.IsOKEnable = setting.Judgement.Any(i => i == Judgement.OK);
            this.IsWarningEnable = setting.Judgement.Any(i => i == Judgement.Warning);
            this.IsNGEnable = setting.Judgement.Any(i => i == Judgement.NG);

            // Restore specular component.
            this.IsSCIEnable =  setting.SpecularComponents.Any(i => i == SpecularComponentEnum.SCI);
            this.IsSCEEnable = setting.SpecularComponents.Any(i => i == SpecularComponentEnum.SCE);

            // Restore measurement mode
            this.IsReflectionEnable = setting.MeasurementModes.Any(i => i is MeasuredType && ((MeasuredType)i).Value == MeasuredTypeEnum.Reflectance);
            this.IsTrasparentEnable = setting.MeasurementModes.Any(i => i is MeasuredType && ((MeasuredType)i).Value == MeasuredTypeEnum.Transmittance);
            this.IsGlossEnable = setting.MeasurementModes.Any(i => i is MeasurementMode && (((MeasurementMode)i).Value == MeasurementModeEnum.COLOR_AND_GLOSS || ((MeasurementMode)i).Value == MeasurementModeEnum.GLOSS_ONLY));
            this.IsOpacityEnable = setting.MeasurementModes.Any(i => i is MeasurementMode && ((MeasurementMode)i).Value == MeasurementModeEnum.OPACITY);
            this.IsHazeEnable = setting.MeasurementModes.Any(i => i is MeasurementMode && ((MeasurementMode)i).Value == MeasurementModeEnum.HAZE);
            // Restore measurement area flags are: SAV (small), USAV (ultra small), MAV (medium), LMAV (large medium), LAV (large), XUSAV (extra ultra small)
            IsSAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.SAV_4mm);
            IsUSAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.USAV);
            IsXUSAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.XUSAV_075_1mm);
            IsMAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.MAV_8mm);
            IsLMAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.LMAV_16mm);
            IsLAVEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.LAV_30mm);
            // Restore measurement area flags are: 17mm (opacity), 20mm (haze), 50mm, 8mm, 7mm (FOV), 6mm (FOV), 12mm (FOV), approx. 17mm (diameter), approx. 20mm (diameter)                            
            Is17mmForOpacityEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._17mm);
            Is20mmForHazeEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._20mm);
            Is50mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._50mm);
            Is8mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._8mm);
            Is7mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._7mm);
            Is6mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._6mm);
            Is12mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum._12mm);
            IsAbout17mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.About_17mm);
            IsAbout20mmEnable = setting.MeasurementAreas.Contains(MeasurementAreaEnum.About_20mm);

            // Restore UV Condition
            IsUVFullEnable = setting.UvConditions.Contains(UvConditionEnum.Full);
            IsUVCutEnable = setting.UvConditions.Contains(UvConditionEnum.Cut);
            IsUVControlEnable = setting.UvConditions.Contains(UvConditionEnum.Adjust);

            // Restore direction
            IsDPDirEnable = setting.Directions.Contains(GeometryEnum.Geo_45_m15as_DP);
            IsLeftDirEnable = setting.Directions.Contains(GeometryEnum.Geo_45_m15as_Left);
            IsRightDirEnable = setting.Directions.Contains(GeometryEnum.Geo_45_m15as_Right);

            //Restore evaluation items
            foreach (var item in setting.EvaluationItems)
            {
                if (item is StringSearchEvaluationItem)
                {
                    var newItem = new StringSearchEvaluationItemViewModel(item as StringSearchEvaluationItem);
                    newItem.PropertyChanged += this.EvaluationItemPropertyChanged;
                    this.EvaluationItems.Add(newItem);
                }
                else if (item is NumericalSearchEvaluationItem)
                {
                    var newItem = new NumericalSearchEvaluationItemViewModel(item as NumericalSearchEvaluationItem);
                    newItem.PropertyChanged += this.EvaluationItemPropertyChanged;
                    this.EvaluationItems.Add(newItem);
                }
                else if(item is JudgementSearchEvaluationItem)
                {
                    var newItem = new JudgementSearchEvaluationItemViewModel(item as JudgementSearchEvaluationItem, this._signalColorIndexRule);
                    newItem.PropertyChanged += this.EvaluationItemPropertyChanged;
                    this.EvaluationItems.Add(newItem);
                }
            }

            //Restore useer information items
            foreach (var item in setting.UserDefinedItems)
            {
                if(item is StringUserDefinedInfoItem)
                {
                    var newItem = new StringUserDefinedInfoItemViewModel(item as StringUserDefinedInfoItem);
                    newItem.PropertyChanged += this.SearchSettingUserDefineItemPropertyChanged;
                    this.UserInfomationRecordList.Add(newItem);
                }
                else if(item is NumericalUserDefinedInfoItem)
                {
                    var newItem = new NumericalUserDefinedInfoItemViewModel(item as NumericalUserDefinedInfoItem);
                    newItem.PropertyChanged += this.SearchSettingUserDefineItemPropertyChanged;
                    this.UserInfomationRecordList.Add(newItem);
                }
                else if(item is ListItemUserDefinedInfoItem)
                {
                    var newItem = new ListItemUserDefinedInfoItemViewModel(item as ListItemUserDefinedInfoItem);
                    newItem.PropertyChanged += this.SearchSettingUserDefineItemPropertyChanged;
                    this.UserInfomationRecordList.Add(newItem);
                }
            }

            //Restore data tag items
            this.DataTagSearchCondition = setting.DataTagCondition;
            // Restored tags are also added to the list of available tags, so tags that are not in
            // the current collection still appear, possibly twice.
            this.SelectedDataTag.AddRange(setting.DataTags);
            this.DataTagItemList.AddRange(setting.DataTags);
        }

        private void SearchDataSettingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes raised by this view model are counted. Changes from child items reach
            // here because their handlers raise them again on this instance.
            if (sender is SearchDataSettingViewModel)
            {
                if (this.Mode == SearchDataSettingMode.New)
                {
                    // In new mode any property change counts as a modification, because there is
                    // no previous setting to compare against.
                    this.Modified = true;
                }
                else
                {
                    // In edit mode only the property just raised is compared with the previous
                    // setting. Changing one field back to its original value can therefore clear
                    // Modified even while another field is still changed.
                    this.Modified = this.IsModified(e.PropertyName);
                }

                // Save is forced on when there are no evaluation items and no user-defined items;
                // otherwise it depends on every numeric range being valid, so one invalid bound
                // anywhere disables Save.
                this.CanSave = this.EvaluationItems.Any() || this.UserInfomationRecordList.Any() ? this.ValidateNumericalRangeValue() : true;
            }
        }

        private bool ValidateNumericalRangeValue()
        {
            bool isValid = true;
            foreach(var item in this.EvaluationItems)
            {
                var numericalItem = item as NumericalSearchEvaluationItemViewModel;
                if(numericalItem != null)
                {
                    isValid &= !numericalItem.LowerInvalid;
                    isValid &= !numericalItem.UpperInvalid;
                }
            }

            foreach(var item in this.UserInfomationRecordList)
            {
                var numericalItem = item as NumericalUserDefinedInfoItemViewModel;
                if (numericalItem != null)
                {
                    isValid &= !numericalItem.UpperInvalid;
                    isValid &= !numericalItem.LowerInvalid;
                }
            }

            return isValid;
        }

        private bool IsModified(string propName)
        {
            switch (propName)
            {
                case "SelectedMode":
                    // Only the range kind is compared; choosing a different specified target of
                    // the same kind does not count as a change.
                    return !this.SelectedMode.Value.ItemValue.Equals(this._previousData.SearchRange.ItemValue);
                case "SearchName":
                    return this.SearchName != this._previousData.Name;
                case "StartDate":
                    {
                        // A previous setting with no start always reports a change, even when the
                        // field is cleared.
                        if (this._previousData.StartDateTime == null)
                        {
                            return true;
                        }

                        if (StartTime == null)
                        {
                            if (StartDate == null)
                            {
                                return false;
                            }
                            return new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day) != this._previousData.StartDateTime;
                        }
                        else
                        {
                            if (StartDate == null)
                            {
                                return false;
                            }
                            return new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day, StartTime.Value.Hours, StartTime.Value.Minutes, StartTime.Value.Seconds) != this._previousData.StartDateTime;
                        }
                    }
                case "EndDate":
                    {
                        if (this._previousData.EndDateTime == null)
                        {
                            return true;
                        }

                        if (EndTime == null)
                        {
                            if (EndDate == null)
                            {
                                return false;
                            }
                            return new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day) != this._previousData.EndDateTime;
                        }
                        else
                        {
                            if (EndDate == null)
                            {
                                return false;
                            }
                            return new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day, EndTime.Value.Hours, EndTime.Value.Minutes, EndTime.Value.Seconds) != this._previousData.EndDateTime;
                        }
                    }
                case "StartTime":
                    {
                        if (this._previousData.StartDateTime == null)
                        {
                            return true;
                        }

                        if (StartDate == null)
                        {
                            if (StartTime == null)
                            {
                                return false;
                            }
                            // With no date, only the time fields are compared with the previous
                            // start.
                            if (StartTime.Value.Hours != this._previousData.StartDateTime.Value.Hour || StartTime.Value.Minutes != this._previousData.StartDateTime.Value.Minute || StartTime.Value.Seconds != this._previousData.StartDateTime.Value.Second)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (StartTime == null)
                            {
                                return false;
                            }
                            return new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day, StartTime.Value.Hours, StartTime.Value.Minutes, StartTime.Value.Seconds) != this._previousData.StartDateTime;
                        }

                        return false;
                    }
                case "EndTime":
                    {
                        if (this._previousData.EndDateTime == null)
                        {
                            return true;
                        }

                        if (EndDate == null)
                        {
                            if (EndTime == null)
                            {
                                return false;
                            }
                            else
                            {
                                if (EndTime.Value.Hours != this._previousData.EndDateTime.Value.Hour || EndTime.Value.Minutes != this._previousData.EndDateTime.Value.Minute || EndTime.Value.Seconds != this._previousData.EndDateTime.Value.Second)
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if (EndTime == null)
                            {
                                return false;
                            }
                            return new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day, EndTime.Value.Hours, EndTime.Value.Minutes, EndTime.Value.Seconds) != this._previousData.EndDateTime;
                        }

                        return false;
                    }
                case "IsOKEnable":
                    return this.IsOKEnable != this._previousData.Judgement.Contains(Judgement.OK);
                case "IsWarningEnable":
                    return this.IsWarningEnable != this._previousData.Judgement.Contains(Judgement.Warning);
                case "IsNGEnable":
                    return this.IsNGEnable != this._previousData.Judgement.Contains(Judgement.NG);
                case "IsSCIEnable":
                    return this.IsSCIEnable != this._previousData.SpecularComponents.Contains(SpecularComponentEnum.SCI);
                case "IsSCEEnable":
                    return this.IsSCEEnable != this._previousData.SpecularComponents.Contains(SpecularComponentEnum.SCE);
                case "IsReflectionEnable":
                    return this.IsReflectionEnable != this._previousData.MeasurementModes.Contains(MeasuredType.Reflectance);
                case "IsTrasparentEnable":
                    return this.IsTrasparentEnable != this._previousData.MeasurementModes.Contains(MeasuredType.Transmittance);
                case "IsOpacityEnable":
                    return this.IsOpacityEnable != this._previousData.MeasurementModes.Contains(MeasurementMode.OPACITY);
                case "IsHazeEnable":
                    return this.IsHazeEnable != this._previousData.MeasurementModes.Contains(MeasurementMode.HAZE);
                case "IsGlossEnable":
                    return this.IsGlossEnable != this._previousData.MeasurementModes.Contains(MeasurementMode.COLOR_AND_GLOSS);
                case "Is17mmForOpacityEnable":
                    return this.Is17mmForOpacityEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._17mm);
                case "Is20mmForHazeEnable":
                    return this.Is20mmForHazeEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._20mm);
                case "IsLAVEnable":
                    // Some flags are compared against a different member of their group than
                    // RestoreSetting uses; the two sides agree only while the whole group is
                    // stored together.
                    return this.IsLAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.LAV_254mm);
                case "IsLMAVEnable":
                    return this.IsLMAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.LMAV_16mm);
                case "IsMAVEnable":
                    return this.IsMAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.MAV_8mm);
                case "IsSAVEnable":
                    return this.IsSAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.SAV_4mm);
                case "IsUSAVEnable":
                    return this.IsUSAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.USAV);
                case "IsXUSAVEnable":
                    return this.IsXUSAVEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.XUSAV_075_1mm);
                case "Is50mmEnable":
                    return this.Is50mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._50mm);
                case "Is8mmEnable":
                    return this.Is8mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._8mm);
                case "Is7mmEnable":
                    return this.Is7mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._7mm);
                case "Is6mmEnable":
                    return this.Is6mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._6mm);
                case "Is12mmEnable":
                    return this.Is12mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum._12mm);
                case "IsAbout17mmEnable":
                    return this.IsAbout17mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.About_17mm);
                case "IsAbout20mmEnable":
                    return this.IsAbout20mmEnable != this._previousData.MeasurementAreas.Contains(MeasurementAreaEnum.About_20mm);
                case "IsUVFullEnable":
                    return this.IsUVFullEnable != this._previousData.UvConditions.Contains(UvConditionEnum.Full);
                case "IsUVCutEnable":
                    return this.IsUVCutEnable != this._previousData.UvConditions.Contains(UvConditionEnum.Cut);
                case "IsUVControlEnable":
                    return this.IsUVControlEnable != this._previousData.UvConditions.Contains(UvConditionEnum.Adjust);
                case "IsDPDirEnable":
                    return this.IsDPDirEnable != this._previousData.Directions.Contains(GeometryEnum.Geo_45_15as_DP);
                case "IsLeftDirEnable":
                    return this.IsLeftDirEnable != this._previousData.Directions.Contains(GeometryEnum.Geo_45_15as_Left);
                case "IsRightDirEnable":
                    return this.IsRightDirEnable != this._previousData.Directions.Contains(GeometryEnum.Geo_45_15as_Right);
                case "SelectedDataTag":
                    // Tag and item comparisons depend on order, so the same entries in a different
                    // order count as modified.
                    return !this.SelectedDataTag.SequenceEqual(this._previousData.DataTags);
                case "DataTagSearchCondition":
                    return (this.DataTagSearchCondition != this._previousData.DataTagCondition);
                case "EvaluationItems":
                    // OriginalItem is compared with the previous items by their own equality; this
                    // relies on view models restored from the setting exposing those same objects.
                    return !this.EvaluationItems.Select(item => item.OriginalItem).SequenceEqual(this._previousData.EvaluationItems);
                case "UserInfomationRecordList":
                    return !this.UserInfomationRecordList.Select(item => item.OriginalItem).SequenceEqual(this._previousData.UserDefinedItems);
                case "EvaluationModified":
                    {
                        var evaluationModified = false;
                        foreach(var item in this.EvaluationItems)
                        {
                            // The whole set is re-evaluated, so one edited item keeps Modified
                            // true even after another item is reverted.
                            evaluationModified = evaluationModified || item.EvaluationModified;
                        }
                        evaluationModified = evaluationModified || this.DataNameVM.EvaluationModified;
                        
                        return evaluationModified;
                    }
                case "UserDataModified":
                    {
                        var userDataModified = false;
                        foreach (var item in this.UserInfomationRecordList)
                        {
                            userDataModified = userDataModified || item.UserDataModified;
                        }

                        return userDataModified;
                    }
                default:
                    break;
            }
            
            return false;
        }

        /// <summary>
        /// Returns true when either bound is null, so an open-ended range is always accepted; for
        /// example a null end accepts any start date.
        /// </summary>
        private bool JudgeDateTimeParameter(DateTime? start, DateTime? end)
        {
            if ((start != null) && (end != null))
            {
                if((start == null) || (end == null))
                {
                    return false;
                }
                // Equal dates are allowed, so a one-day range with start equal to end is valid.
                return start <= end;
            }
            return true;
        }

        /// <summary>
        /// Load the range combobox.
        /// </summary>
        private void LoadRangeComboBox()
        {
            switch (this._tree.CurrentDisplayMode)
            {
                case DradeVio.Welrevel.Libs.Core.QC.DataTreeDisplayMode.AllData:
                    SearchRangeItem evaluationItemDataRange = new SearchRangeItem(SearchRangeAreaEnum.AllData);
                    SearchRangeItem folderItemDataRange = new SearchRangeItem(SearchRangeAreaEnum.Target);
                    SearchRangeItem specifiedFolderItemDataRange = new SearchRangeItem(SearchRangeAreaEnum.Sample);
                    this.DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(evaluationItemDataRange, evaluationItemDataRange.DispString));
                    this.DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(folderItemDataRange, folderItemDataRange.DispString));
                    this.DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(specifiedFolderItemDataRange, specifiedFolderItemDataRange.DispString));
                    // The default range follows the parent of the selected node: the all-target
                    // folder gives FolderDirect, the all-sample folder gives Specified, and
                    // anything else gives All.
                    if (this._tree.TheCurrentSelectedNode.Parent != null)
                    {
                        if (this._tree.TheCurrentSelectedNode.Parent is AllTargetFolderNode)
                        {
                            this.SelectedMode = this.DataTreeDisplayMode.First(i => i.Value.ItemValue == SearchRangeAreaEnum.Target);
                            return;
                        }
                        else if (this._tree.TheCurrentSelectedNode.Parent is AllSampleFolderNode)
                        {
                            this.SelectedMode = this.DataTreeDisplayMode.First(i => i.Value.ItemValue == SearchRangeAreaEnum.Sample);
                            return;
                        }
                    }

                    this.SelectedMode = this.DataTreeDisplayMode.First(i => i.Value.ItemValue == SearchRangeAreaEnum.AllData);
                    break;
                case DradeVio.Welrevel.Libs.Core.QC.DataTreeDisplayMode.TargetClassification:
                    {
                        SearchRangeItem targetClassificationModeAll = new SearchRangeItem(SearchRangeAreaEnum.AllData);
                        DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(targetClassificationModeAll, targetClassificationModeAll.DispString));

                        SearchRangeItem soecifiedItemDataRange = new SearchRangeItem(SearchRangeAreaEnum.Target);
                        DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(soecifiedItemDataRange, soecifiedItemDataRange.DispString));

                        // First throws if the root has no classification folder, so the target
                        // classification mode assumes that folder exists.
                        var firstChild = ((TargetClassificationRootNode)this._tree.CurrentTree).Children.OfType<TargetClassificationFolderNode>().First();
                        foreach (var item in this.GetAllTargetNodesUnderTargetClassificationNode())
                        {
                            SearchRangeItem specifiedTargetItemDataRange = new SearchRangeItem(item);
                            DataTreeDisplayMode.Add(new WelrevelComboBoxItem<SearchRangeItem>(specifiedTargetItemDataRange, specifiedTargetItemDataRange.DispString));
                        }

                        switch (this._tree.TheCurrentSelectedNode)
                        {
                            case TargetEvaluationNode target:
                                {
                                    // FirstOrDefault can yield null when the selected target is
                                    // not in the list, and the SelectedMode setter then
                                    // dereferences it.
                                    this.SelectedMode = this.DataTreeDisplayMode.FirstOrDefault(i => i.Value.Guid == target.InternalDataGUID);
                                    break;
                                }
                            case WorkingTargetEvaluationNode working:
                                {
                                    this.SelectedMode = this.DataTreeDisplayMode.FirstOrDefault(i => i.Value.Guid == working.InternalDataGUID);
                                    break;
                                }
                            case MasterTargetEvaluationNode master:
                                {
                                    this.SelectedMode = this.DataTreeDisplayMode.FirstOrDefault(i => i.Value.Guid == master.InternalDataGUID);
                                    break;
                                }
                            default:
                                {
                                    this.SelectedMode = this.DataTreeDisplayMode.First(i => i.Value.ItemValue == SearchRangeAreaEnum.AllData);
                                    break;
                                }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the confirm dialog.
        /// </summary>
        public bool OpenConfirmDialog(string title, string message = "")
        {
            var confirmButtonResult = WelrevelStandardButton.None;
            this.MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(message, title, WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High),
                request =>
                {
                    // The result is reset on each callback, and only an explicit Yes counts as
                    // confirmation. Closing the dialog or choosing No both return false.
                    confirmButtonResult = WelrevelStandardButton.None;
                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        confirmButtonResult = request.ButtonResult;
                    }
                });

            // This works because Raise calls the callback before returning, so the result is
            // already set at this point.
            return confirmButtonResult == WelrevelStandardButton.Yes;
        }

        private void OpenWarningDialog(string message, string title = null)
        {
            // The title parameter is not passed on; the OK button text is passed in the second
            // argument.
            this.MyMessageWindowRequest.Raise(MessageWindowRequest.Warning(message, TheGlobalization.Default.T(IDString.Common_Button_OK)));
        }

        /// <summary>
        /// Get all target nodes that is assigned to TargetClassificationFolderNode.
        /// </summary>
        /// <returns>IDataTreeNode</returns>
        private IEnumerable<IDataTreeNode> GetAllTargetNodesUnderTargetClassificationNode()
        {
            var targetClassificationFolder = ((TargetClassificationRootNode)this._tree.CurrentTree).Children.OfType<TargetClassificationFolderNode>().First();
            var tmpList = new List<IDataTreeNode>();

            foreach (var item in targetClassificationFolder.Children)
            {
                if (item is GroupFolderNode groupFolder)
                {
                    // Only one level of group folders is flattened; nodes nested deeper inside a
                    // group are not collected.
                    tmpList.AddRange(groupFolder.Children);
                }
                else
                {
                    tmpList.Add(item);
                }
            }

            var retValue = new List<IDataTreeNode>();
            // Working targets linked under a master target are added next to the master, so both
            // can be chosen as a range.
            foreach (var item in tmpList.OfType<MasterTargetEvaluationNode>())
            {
                //Check whether it is a link source.
                if (item.Children.Any(c => c is WorkingTargetEvaluationNode))
                {
                    retValue.AddRange(item.Children.OfType<WorkingTargetEvaluationNode>());
                }
            }

            if (retValue.Any())
            {
                tmpList.AddRange(retValue);
            }

            // The list is sorted by name for display, so the order of the combo entries does not
            // follow the tree's order.
            return tmpList.OrderBy(i => i.Name);
        }
    }
}
