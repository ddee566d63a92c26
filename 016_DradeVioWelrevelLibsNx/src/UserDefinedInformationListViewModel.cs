using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Backs the user-defined information dialog. The left list (UserDefinedInformationMaster) is
    /// read from the master DB, and the right list (UserDefinedInformationList) holds deep clones
    /// of the document's records. The document is only changed when OK or Apply calls
    /// SaveUserDefinedInformationList, so edits on the right stay local until then.
    /// </summary>
    public class UserDefinedInformationListViewModel : BindableBase
    {

        #region Variables/Property/Setter/Getter
        /// <summary>
        /// Window Close Callback Processing
        /// </summary>
        public Action CloseWindow { get; set; }

        /// <summary>
        /// Notification to right side control that document is changed
        /// </summary>
        public Action RefreshRightListBox { get; set; }

        /// <summary>
        /// Notification to left side control that document is changed
        /// </summary>
        public Action RefreshLeftListBox { get; set; }

        /// <summary>
        /// Cancel Button Command
        /// </summary>
        public DelegateCommand CancelButtonCommand { get; private set; }

        /// <summary>
        /// OK Button Command
        /// </summary>
        public DelegateCommand OkButtonCommand { get; private set; }

        /// <summary>
        /// Apply Button Command
        /// </summary>
        public DelegateCommand ApplyButtonCommand { get; private set; }

        /// <summary>
        /// Add Button Command
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }

        /// <summary>
        /// Remove Button Command
        /// </summary>
        public DelegateCommand RemoveCommand { get; private set; }

        /// <summary>
        /// New Button Command
        /// </summary>
        public DelegateCommand NewItemCommand { get; private set; }

        /// <summary>
        /// Edit Button Command
        /// </summary>
        public DelegateCommand EditItemCommand { get; private set; }

        /// <summary>
        /// Refresh button command
        /// </summary>
        public DelegateCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Refererence button command
        /// </summary>
        public DelegateCommand ReferenceCommand { get; private set; }

        /// <summary>
        /// Dialog Window Control
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        /// <summary>
        /// Dialog Window Control
        /// </summary>
        public WelrevelInteractionRequest<UserDefinedInfoItemEditDialogRequest> UserDefinedInfoItemEditDialogRequest { get; }

        /// <summary>
        /// Reference Window for Right List
        /// </summary>
        public WelrevelInteractionRequest<UserDefinedInfoItemReferenceDialogRequest> UserDefinedInfoItemReferenceDialogRequest { get; }

        /// <summary>
        /// Whether the screen is edited
        /// </summary>
        public bool IsEdited
        {
            get { return isEdited; }
            set { SetProperty(ref isEdited, value); }
        }
        private bool isEdited;

        /// <summary>
        /// flag that indicate whether the user closed the window by cancel
        /// </summary>
        public bool IsCanceled
        {
            get { return isCanceled; }
            private set { isCanceled = value; }
        }
        private bool isCanceled;

        /// <summary>
        /// List for left
        /// </summary>
        public ObservableCollection<UserDefinedInformationRecord> UserDefinedInformationMaster
        {
            get { return userDefinedInformationMaster; }
            set { userDefinedInformationMaster = value; }
        }
        private ObservableCollection<UserDefinedInformationRecord> userDefinedInformationMaster;

        /// <summary>
        /// List for right
        /// </summary>
        public ObservableCollection<UserDefinedInformationRecord> UserDefinedInformationList
        {
            get { return userDefinedInformationList; }
            set { userDefinedInformationList = value; }
        }
        private ObservableCollection<UserDefinedInformationRecord> userDefinedInformationList;

        /// <summary>
        /// List for current dictionary
        /// </summary>
        public UserDefinedInformationList DocumentUserDefinedInformationList
        {
            get { return documentUserDefinedInformationList; }
            set { documentUserDefinedInformationList = value; }
        }
        private UserDefinedInformationList documentUserDefinedInformationList;

        /// <summary>
        /// Whether it is deletable
        /// </summary>
        public Dictionary<DataGUID, bool> IsEnableToDeleteRecord
        {
            get { return isEnableToDeleteRecord; }
            set { isEnableToDeleteRecord = value; }
        }
        private Dictionary<DataGUID, bool> isEnableToDeleteRecord;

        /// <summary>
        /// Master record selected
        /// </summary>
        public UserDefinedInformationRecord SelectedMasterRecord
        {
            get { return selectedMasterRecord; }
            set { selectedMasterRecord = value; }
        }
        private UserDefinedInformationRecord selectedMasterRecord;

        /// <summary>
        /// Document DataCollection
        /// </summary>
        public DataCollection DataCollection
        {
            get { return dataCollection; }
            set { dataCollection = value; }
        }
        private DataCollection dataCollection;

        /// <summary>
        /// Search list
        /// </summary>
        public List<SearchResultFolderNode> SearchNodes
        {
            get { return searchNodes; }
            set { searchNodes = value; }
        }
        private List<SearchResultFolderNode> searchNodes;

        /// <summary>
        /// Grouping Conditions list
        /// </summary>
        public List<NodeGroupingCondition> GroupingConditions
        {
            get { return groupingConditions; }
            set { groupingConditions = value; }
        }
        private List<NodeGroupingCondition> groupingConditions;

        /// <summary>
        /// ListItemCollection
        /// </summary>
        public ListItemCollection ListItemCollection
        {
            get { return listItemCollection; }
            set { listItemCollection = value; }
        }
        private ListItemCollection listItemCollection;

        /// <summary>
        /// List maintaining default information
        /// </summary>
        public Dictionary<DataGUID, UserDefinedInformationRecord> DefaultUserDefinedInformationSetting
        {
            get { return defaultUserDefinedInformationSetting; }
            set { defaultUserDefinedInformationSetting = value; }
        }
        private Dictionary<DataGUID, UserDefinedInformationRecord> defaultUserDefinedInformationSetting;

        public ObservableCollection<CanvasModel> Canvases
        {
            get { return canvases; }
            set { canvases = value; }
        }
        private ObservableCollection<CanvasModel> canvases;

        /// <summary>
        /// Property for currently selected records and holding data
        /// </summary>
        public UserDefinedInformationRecord SelectedListRecord
        {
            get { return _selectedListRecord; }
            set { SetProperty(ref _selectedListRecord, value); }
        }
        private UserDefinedInformationRecord _selectedListRecord;

        private WelrevelStandardButton _confirmButtonResult;
        #endregion Variables/Property/Setter/Getter

        /// <summary>
        /// constructor
        /// </summary>
        public UserDefinedInformationListViewModel()
        {
            OkButtonCommand = new DelegateCommand(ExecuteOkButtonProcess);
            CancelButtonCommand = new DelegateCommand(ExecuteCancelButtonProcess);
            ApplyButtonCommand = new DelegateCommand(ExecuteApplyButtonProcess, IsEnableSaveButton).ObservesProperty(() => IsEdited);
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            UserDefinedInfoItemEditDialogRequest = new WelrevelInteractionRequest<UserDefinedInfoItemEditDialogRequest>();
            UserDefinedInfoItemReferenceDialogRequest = new WelrevelInteractionRequest<UserDefinedInfoItemReferenceDialogRequest>();

            UserDefinedInformationMaster = new ObservableCollection<UserDefinedInformationRecord>();
            UserDefinedInformationList = new ObservableCollection<UserDefinedInformationRecord>();
            AddCommand = new DelegateCommand(AddSrcToDestList);
            RemoveCommand = new DelegateCommand(RemoveFromDestList, IsRemoveSelectedListRecord).ObservesProperty(() => SelectedListRecord);
            NewItemCommand = new DelegateCommand(OpenNewItemEditDialog, CanAddUserDefinedInformationList).ObservesProperty(() => UserDefinedInformationList.Count);
            EditItemCommand = new DelegateCommand(OpenItemEditDialog, IsEditableSelectedListRecord).ObservesProperty(() => SelectedListRecord);
            RefreshCommand = new DelegateCommand(RebuildUserDefinedInformationMaster);
            ReferenceCommand = new DelegateCommand(OpenItemReferenceDialog);

            //Initialization
            IsEdited = false;
            // Starts as true, so closing the window by any path other than OK or Apply reports a
            // cancel. Only OK and Apply set it to false.
            IsCanceled = true;

            // Runs in the constructor, before the host assigns DataCollection or the document
            // list. The master list therefore does not depend on those properties being set.
            BuildUserDefinedInformationMaster();
        }

        /// <summary>
        /// Initialize UserDefinedInformationList
        /// </summary>
        public void InitializeUserDefinedInformationList()
        {
            if (DocumentUserDefinedInformationList == null)
            {
                return;
            }

            foreach (var documentRecord in DocumentUserDefinedInformationList.Records.Values)
            {
                // Each record is deep-cloned so that edits and removals in the dialog never touch
                // the document's own records before saving. Records are appended on every call, so
                // calling this twice duplicates the list.
                UserDefinedInformationList.Add(documentRecord.DeepClone());
            }
        }

        /// <summary>
        /// Save UserDefinedInformationList.
        /// </summary>
        private void SaveUserDefinedInformationList()
        {
            // The right list is copied to a plain list once and then shared by the rebuild, the
            // grouping update, the DataCollection update and the default-setting update. All four
            // therefore see the same snapshot.
            var newList = UserDefinedInformationList.ToList();
            // The document list is rebuilt first. The steps that follow then propagate the same
            // records to the grouping conditions, the samples and targets, and the default
            // settings.
            DocumentUserDefinedInformationList.Rebuild(newList);

            UpdateGroupingConditions(newList);
            DataCollection.ChangeUserDefinedInformation(newList);
            // Only default entries whose GUID is still in the saved list get their name and
            // selection choices refreshed. A default whose field is absent from the list is left
            // as it is.
            foreach (var defaultKeyValue in DefaultUserDefinedInformationSetting)
            {
                foreach (var newRecord in newList)
                {
                    if (newRecord.GUID.Equals(defaultKeyValue.Key))
                    {
                        defaultKeyValue.Value.ChangeItemNameIfChanged(newRecord);
                        defaultKeyValue.Value.ChangeSelectListIfChanged(newRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Update Grouping Conditions
        /// </summary>
        private void UpdateGroupingConditions(IEnumerable<UserDefinedInformationRecord> records)
        {
            foreach (var record in records)
            {
                // Conditions are matched by GUID, not by reference, because the saved records are
                // clones. Conditions with no record never match.
                foreach (var condition in GroupingConditions.Where(c => IsSameUserDefinedInformationRecord(c.UserDefinedInformationRecord, record)))
                {
                    // The condition takes the new record data first, and only then is
                    // GroupingInfoChanged raised, so listeners read the updated values.
                    condition.UpdateUserDefinedInformations(record);
                    condition.GroupingInfoChanged();
                }
            }
        }

        /// <summary>
        /// Returns false when either side is null, so two null records never count as the same.
        /// </summary>
        private bool IsSameUserDefinedInformationRecord(UserDefinedInformationRecord lhs, UserDefinedInformationRecord rhs)
        {
            if (lhs == null
               || rhs == null)
            {
                return false;
            }
            return lhs.GUID.Equals(rhs.GUID);
        }

        /// <summary>
        /// OK Button Process
        /// </summary>
        private void ExecuteOkButtonProcess()
        {
            //Save information
            SaveUserDefinedInformationList();
            IsCanceled = false;

            //close processing
            CloseWindow?.Invoke();
        }

        /// <summary>
        /// Apply Button Processing
        /// </summary>
        private void ExecuteApplyButtonProcess()
        {
            //Save information
            SaveUserDefinedInformationList();
            // Saves but keeps the window open. Clearing IsEdited disables the Apply button again
            // through ObservesProperty, until the next change.
            IsCanceled = false;

            // Not closing the window
            IsEdited = false;
        }

        /// <summary>
        /// Condition check of Edit button
        /// </summary>
        public bool IsEditableSelectedListRecord()
        {
            // It is not possible to edit if it is not selected
            if (SelectedListRecord == null)
            {
                return false;
            }

            // If not editable
            if (SelectedListRecord.IsEditable == false)
            {
                return false;
            }

            //I can edit
            return true;
        }

        /// <summary>
        /// Condition check of remove button
        /// </summary>
        public bool IsRemoveSelectedListRecord()
        {
            // If not selected, remove operation not possible
            if (SelectedListRecord == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// *Enable save button determination
        /// </summary>
        private bool IsEnableSaveButton()
        {
            return IsEdited;
        }

        /// <summary>
        /// Condition check of new item addition button
        /// </summary>
        private bool CanAddUserDefinedInformationList()
        {
            // The New button stays enabled only while the right list is below the document's
            // maximum field count. ObservesProperty on Count re-evaluates this on every add or
            // remove.
            return (UserDefinedInformationList.Count < DradeVio.Welrevel.Libs.Core.UserDefinedInformationList.USER_DEFINED_INFORMATION_LIST_MAX_COUNT);
        }

        /// <summary>
        /// Confirmation
        /// </summary>
        private bool ShowConfirmationDialog(string title, string content)
        {
            // Initialize
            MyMessageWindowRequest.Raise(
                MessageWindowRequest.Confirmation(
                    content,
                    title,
                    WelrevelStandardButton.OK | WelrevelStandardButton.Cancel,
                    WelrevelStandardButton.OK,
                    MessageWindowRequest.MessageLevel.High
                ),
                request =>
                {
                    // The callback runs synchronously inside Raise, so the result is set before
                    // the check below. If the callback never runs, the value from the previous
                    // confirmation is still in the field.
                    _confirmButtonResult = new WelrevelStandardButton();
                    _confirmButtonResult = request.ButtonResult;
                }
            );

            //Found button results
            if (_confirmButtonResult == WelrevelStandardButton.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Error processing
        /// </summary>
        private void ShowErrorDialog(string title, string content)
        {
            MyMessageWindowRequest.Raise(
                MessageWindowRequest.Error(
                    content,
                    title,
                    WelrevelStandardButton.Yes,
                    WelrevelStandardButton.Yes,
                    MessageWindowRequest.MessageLevel.High),
                request =>
                {
                }
            );
        }

        /// <summary>
        /// Check Cancel processing
        /// </summary>
        public bool IsCanceledConfirmationDialog()
        {
            // Returns false (do not cancel) only when there are unsaved edits and the user
            // confirms saving with OK. With no edits, or when the user picks Cancel, it returns
            // true.
            if (IsEdited)
            {
                //Confirmation
                string title = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7616)); //Save
                string content = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25192)); //Do you want to save the edit of the list?
                if (ShowConfirmationDialog(title, content))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Cancel button handler
        /// </summary>
        private void ExecuteCancelButtonProcess()
        {
            //Closing processing
            CloseWindow?.Invoke();
        }

        #region Addition
        /// <summary>
        /// Check items with the same name already registered in the list
        /// </summary>
        private bool IsSameNameItemRegistered()
        {
            // A different name never counts as a clash. For a non-selection type, any existing
            // field with the same name blocks the add.
            if (!UserDefinedInformationList.Any(i => i.ItemName == SelectedMasterRecord.ItemName))
            {
                return false;
            }

            if (!UserDefinedInformationFieldTypeEnumExtension.IsSelection(SelectedMasterRecord.ItemType))
            {
                return true;
            }

            //If type is selection screen Allow only duplicate records with the same GUID.
            foreach (var record in UserDefinedInformationList)
            {
                if (record.GUID.Equals(SelectedMasterRecord.GUID))
                {
                    return false;
                }
            }
            return true;
        }

        private void AddSrcToDestList()
        {
            if (SelectedMasterRecord == null)
            {
                return;
            }

            //Check items with the same name already registered in right side (List)
            if (IsSameNameItemRegistered())
            {
                //Error Message "User definition information has been registered with the same name"
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25010)));
                return;
            }

            // For new entry
            if (!IsDuplicateRecordRegistered(SelectedMasterRecord))
            {
                if (!CanAddUserDefinedInformationList())
                {
                    return;
                }

                // A new field is inserted at the top of the right list as a deep clone, so later
                // edits never change the master record.
                UserDefinedInformationList.Insert(0,SelectedMasterRecord.DeepClone());
                IsEdited = true;
                return;
            }

            // In the case of duplicate registration, check item name.
            UpdateDestItemName(SelectedMasterRecord);

            // In case of selection screen type, check selection information
            if (UserDefinedInformationFieldTypeEnumExtension.IsSelection(SelectedMasterRecord.ItemType))
            {
                UpdateDuplicateRecordSelectionList(SelectedMasterRecord);
            }

            IsEdited = true;
            return;
        }

        /// <summary>
        /// Update item name
        /// </summary>
        private void UpdateDestItemName(UserDefinedInformationRecord selectedRecord)
        {
            // The caller guarantees through IsDuplicateRecordRegistered that a record with this
            // GUID exists, so record is not null here.
            var record = GetRecordFromUserDefinedInformationList(selectedRecord.GUID);
            if (record.ItemName != selectedRecord.ItemName)
            {
                record.ChangeItemName(selectedRecord.ItemName);
                RefreshRightListBox?.Invoke();
            }
        }

        /// <summary>
        /// Update selection list of duplicate registered records
        /// </summary>
        private void UpdateDuplicateRecordSelectionList(UserDefinedInformationRecord selectedRecord)
        {
            var record = GetRecordFromUserDefinedInformationList(selectedRecord.GUID);
            // A fast exit when both display strings hold the same comma-separated values in any
            // order. For example, "a,b" and "b,a" count as equal.
            if (IsSameSelectListParameters(selectedRecord.SelectListEntities.DispString, record.SelectListEntities.DispString))
            {
                return;
            }

            foreach (var selection in selectedRecord.SelectListEntities.SelectList)
            {
                // Check whether there are selected GUIDs in the destination selectionList
                if (record.SelectListEntities.SelectList.ContainsKey(selection.Key) == false)
                {
                    // Add to destination selectionList if not found
                    if (record.SelectListEntities.SelectList.Count >= 2000)
                    {
                        // Since the maximum number is exceeded, it can not be added any more. Interrupts the loop
                        ShowErrorDialog(
                            TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)),  //Error
                            TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25288))); //Since the list selection exceeds the upper limit number, it can not be added any more.
                        break;
                    }

                    record.AddNewSelectionListItem(selection.Value);
                }
                else
                {
                    // If found, check name
                    var listEntity = record.SelectListEntities.GetSelectListEntityByGUID(selection.Key);
                    if (selection.Value.ValueName != listEntity.ValueName)
                    {
                        // Choices are matched by GUID, and only their display name is overwritten
                        // from the master. Choices present only in the document are kept.
                        listEntity.ValueName = selection.Value.ValueName;
                    }
                }
            }

            // The refresh is invoked even when the loop stopped at the cap, so partial merges are
            // shown.
            RefreshRightListBox?.Invoke();
        }

        /// <summary>
        /// Are selection parameters the same?
        /// </summary>
        private bool IsSameSelectListParameters(string src, string dst)
        {
            if (src.Equals(dst))
            {
                return true;
            }

            // The comparison is by membership only, and duplicates are not counted. For example,
            // "a,a,b" and "a,b,b" have the same length and every item of the first is found in the
            // second, so they count as equal.
            string[] param1 = src.Split(',');
            string[] param2 = dst.Split(',');

            if (param1.Length != param2.Length)
            {
                return false;
            }

            foreach (var p in param1)
            {
                if (!param2.Contains(p))
                {
                    return false;
                }
            }

            return true;

        }


        /// <summary>
        /// Get instance of UserDefinedInformationRecord from UserDefinedInformationList using GUID as key.
        /// </summary>
        private UserDefinedInformationRecord GetRecordFromUserDefinedInformationList(DataGUID guid)
        {
            foreach (var record in UserDefinedInformationList)
            {
                if (record.GUID.Equals(guid))
                {
                    return record;
                }
            }

            return null;
        }

        /// <summary>
        /// Determine whether the selected item is already registered
        /// </summary>
        /// <param name="selecteditem">Selected item on the left</param>
        /// <returns>true:registered</returns>
        private bool IsDuplicateRecordRegistered(UserDefinedInformationRecord selecteditem)
        {
            foreach (var print in UserDefinedInformationList)
            {
                if (print.GUID.Equals(selecteditem.GUID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Default user-defined information confirmation use
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns></returns>
        private bool IsUsedDefaultUserDefinedInformation(DataGUID dataGUID)
        {
            foreach (var keyvalue in DefaultUserDefinedInformationSetting)
            {
                if (dataGUID.Equals(keyvalue.Key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// User Definition Information Confirmation Dialog Information
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns>true:uses false:does not use</returns>
        private bool IsUsedDataCollection(DataGUID dataGUID)
        {
            // Sample
            var allSample = DataCollection.GetAllSamples();

            foreach (var sample in allSample)
            {
                //User Definition Information Exists
                foreach (var info in sample.AdditionalInfomation.UserDefinedInformations.Values)
                {
                    //Check that the record is used
                    if (dataGUID.Equals(info.Key))
                    {
                        return true;
                    }
                }
            }

            //Targets
            var allTargets = DataCollection.GetAllTargets();
            foreach (var target in allTargets)
            {
                //User Definition Information Exists
                foreach (var info in target.AdditionalInfomation.UserDefinedInformations.Values)
                {
                    //Check that the record is used
                    if (dataGUID.Equals(info.Key))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Search condition user definition information confirmation display
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns>true:uses false:does not use</returns>
        private bool IsUsedSearchCondition(DataGUID dataGUID)
        {
            // A null or empty search list means the field is not used by any search.
            if (SearchNodes == null || SearchNodes.Count < 1)
            {
                return false;
            }

            foreach (var searchItemPair in SearchNodes)
            {
                foreach (SearchResultNode item in searchItemPair.Children)
                {
                    // A search condition without user-defined items is skipped rather than treated
                    // as a match.
                    if (item.SearchCondition.UserDefinedItems != null)
                    {
                        foreach (var searchCond in item.SearchCondition.UserDefinedItems)
                        {
                            if (searchCond.Record.GUID.Equals(dataGUID))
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
        /// Grouping condition user definition information confirmation display
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns>true:uses false:does not use</returns>
        private bool IsUsedGroupingCondition(DataGUID dataGUID)
        {
            foreach (var grouping in GroupingConditions)
            {
                if (grouping.UserDefinedInformationRecord != null &&
                    grouping.UserDefinedInformationRecord.GUID.Equals(dataGUID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// List Setting User Definition Information Confirmation Dialog Information
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns>true:uses false:does not use</returns>
        private bool IsListItemUserDefinedInformation(DataGUID dataGUID)
        {
            foreach (var listItem in ListItemCollection.Items)
            {
                // Only UserDefInfoListItem columns refer to a field, so other list-item kinds are
                // ignored.
                var userDefInfoListItem = listItem as UserDefInfoListItem;

                if (userDefInfoListItem != null && userDefInfoListItem.ItemRecord.GUID.Equals(dataGUID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Canvas User Definition Information Confirmation Dialog
        /// </summary>
        /// <param name="dataGUID">Information GUID</param>
        /// <returns>true:uses false:does not use</returns>
        private bool IsUsedCanvasUserDefinedInformation(DataGUID dataGUID)
        {
            foreach (var canvasModel in Canvases)
            {
                foreach (var canvasItem in canvasModel.Items)
                {
                    // Only NumericLabelModel canvas items carry list items that can refer to a
                    // field.
                    var item = canvasItem as NumericLabelModel;
                    if (item != null)
                    {
                        foreach (var listItem in item.ListItems)
                        {
                            var userDefInfoListItem = listItem as UserDefInfoListItem;
                            if (userDefInfoListItem != null && dataGUID.Equals(userDefInfoListItem.ItemRecord.GUID))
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
        /// Used item in list-box on right contain User-Defined Information.
        /// </summary>
        /// <param name="selectedListRecordGUID">User-Defined Information GUID</param>
        /// <returns>true:Used false:not Used</returns>
        private bool IsUsedUserDefinedInformation(DataGUID selectedListRecordGUID)
        {
            // User Definition Information Confirmation DataCollection
            if (IsUsedDataCollection(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25372)));
                return true;
            }

            // User Definition Information Confirmation Default Value
            if (IsUsedDefaultUserDefinedInformation(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(24596)));
                return true;
            }

            // Search condition user definition information confirmation display
            if (IsUsedSearchCondition(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(24688)));
                return true;
            }

            // Grouping condition user definition information confirmation
            if (IsUsedGroupingCondition(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(24778)));
                return true;
            }

            // List Setting User Definition Information Confirmation Dialog Information
            if (IsListItemUserDefinedInformation(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25442)));
                return true;
            }

            // Canvas User Definition Information Confirmation Dialog
            if (IsUsedCanvasUserDefinedInformation(selectedListRecordGUID))
            {
                //Error "The user definition information you are trying to remove is in use. It can not be removed."
                ShowErrorDialog(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(2932)), TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25556)));
                return true;
            }

            // Not using user-defined information
            return false;
        }

        /// <summary>
        /// Remove
        /// </summary>
        private void RemoveFromDestList()
        {
            // The in-use checks run before the confirmation prompt, so the user is only asked to
            // confirm the removal of a field that can actually be removed.
            if (SelectedListRecord == null || IsUsedUserDefinedInformation(SelectedListRecord.GUID))
            {
                return;
            }

            string title = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7616));     // Save
            string content = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25646)); // D'you want to delete the user defined informtion?
            if (!ShowConfirmationDialog(title, content))
            {
                return;
            }

            UserDefinedInformationList.Remove(SelectedListRecord);
            IsEdited = true;
        }

        /// <summary>
        /// Opening the new item edit dialog
        /// </summary>
        private void OpenNewItemEditDialog()
        {

            // The edit dialog receives the live right list and adds the new record to it directly.
            // This view model only marks the screen as edited when the dialog was not cancelled.
            var request = new UserDefinedInfoItemEditDialogRequest()
            {
                DistinationRecordList = UserDefinedInformationList,
                SelectedInfoRecord = null
            };
            UserDefinedInfoItemEditDialogRequest.Raise(request);
            if (request.IsCanceled == false)
            {
                IsEdited = true;
            }
        }

        #endregion Addition


        #region Edit
        /// <summary>
        /// Open Item Edit dialog
        /// </summary>
        private void OpenItemEditDialog()
        {
            if (SelectedListRecord == null)
            {
                return;
            }

            // Open Dialog.
            var request = new UserDefinedInfoItemEditDialogRequest()
            {
                DistinationRecordList = UserDefinedInformationList,
                SelectedInfoRecord = SelectedListRecord,
                IsGroupingRecord = IsUsedGroupingCondition(SelectedListRecord.GUID),
                SearchNodes = SearchNodes,
                DefaultUserDefinedInformationSetting = DefaultUserDefinedInformationSetting
            };
            UserDefinedInfoItemEditDialogRequest.Raise(request);
            if (request.IsCanceled == false)
            {
                IsEdited = true;
            }
        }

        /// <summary>
        /// Update UserDefinedInformationMaster
        /// </summary>
        private void RebuildUserDefinedInformationMaster()
        {
            ClearUserDefinedInformationMaster();
            BuildUserDefinedInformationMaster();
            // The master records are rebuilt from the DB, and the left control is told to refresh
            // afterwards because the collection was cleared and refilled.
            RefreshLeftListBox?.Invoke();
        }

        /// <summary>
        /// Clear selection in UserDefinedInformationMaster
        /// </summary>
        private void ClearUserDefinedInformationMaster()
        {
            foreach (var userDefinedInformationRecord in UserDefinedInformationMaster)
            {
                // The choice lists of the outgoing master records are cleared before the
                // collection is emptied. Right-list entries were deep-cloned, so they keep their
                // own choices.
                userDefinedInformationRecord.SelectListEntities?.SelectList?.Clear();
            }
            UserDefinedInformationMaster.Clear();
        }

        /// <summary>
        /// Build UserDefinedInformationMaster from DB
        /// </summary>
        private void BuildUserDefinedInformationMaster()
        {
            // Instantiate inquiry processing client
            UserDefinedInformationMasterReaderClient client = new UserDefinedInformationMasterReaderClient();

            //Error processing", Do nothing if DB does not exist.
            if (client.IsExistDB == false)
            {
                // With no master DB, the left list stays empty and no error is shown.
                return;
            }

            // Acquisition of user definition information list.
            var dataList = client.Load() as List<Dictionary<string, string>>;

            //Acquisition of selection menu
            var selectList = client.LoadSelectionList() as List<Dictionary<string, string>>;
            
            foreach (var data in dataList)
            {
                // Create a UserDefinedInformationRecord instance from the User Definition Information Dictionary
                var addInfo = BuildUserDefinedInformationRecord(data, selectList);

                // Add to left
                UserDefinedInformationMaster.Add(addInfo);
            }
        }

        /// <summary>
        /// Create from user definition information dictionary UserDefinedInformationRecord instance
        /// </summary>
        private UserDefinedInformationRecord BuildUserDefinedInformationRecord(Dictionary<string, string> info, List<Dictionary<string, string>> selectionList)
        {
            // Parsing uses int.Parse and new Guid on the raw DB strings. A missing key or a
            // malformed value throws and stops the whole master build.
            var infoType = UserDefinedInformationFieldTypeEnumExtension.ConvertFromInteger(int.Parse(info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25726)]));
            var guid = new DataGUID(new System.Guid(info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25748)]));
            var defaultValueGuid = DataGUID.Parse(info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25760)]);
            SelectListEntities selectListEntities = null;

            if (infoType == UserDefinedInformationFieldTypeEnum.Selection)
            {
                // Only selection-type fields get a choice list. Other field types pass null for
                // SelectListEntities.
                selectListEntities = BuildSelectListEntities(info, selectionList);
            }
            return new UserDefinedInformationRecord(guid,
                     int.Parse(info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(17808)]),
                     info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25772)],
                     infoType,
                     info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25794)],
                     selectListEntities,
                     GetEditableStatus(infoType),
                     defaultValueGuid,
                     info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25834)],
                     info[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25852)]);
        }

        /// <summary>
        /// Get Editable Status
        /// </summary>
        private bool GetEditableStatus(UserDefinedInformationFieldTypeEnum infotype)
        {
            // Only selection fields are marked editable, so the Edit button is disabled for every
            // other field type copied from the master.
            if (infotype == UserDefinedInformationFieldTypeEnum.Selection)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selection List CreatedSelect List from User-defined information on Dictionary 
        /// </summary>
        private SelectListEntities BuildSelectListEntities(Dictionary<string, string> info, List<Dictionary<string, string>> selectionList)
        {
            var selectListEntities = new SelectListEntities();

            foreach (var selItem in selectionList)
            {
                // Choices are linked to their field by the string value of "ParentID" matching the
                // field's "ID". This is a scan of the full selection list for each field, so the
                // cost grows with fields times choices.
                if (selItem["ParentID"] == info["ID"])
                {
                    var listItem = new SelectListEntity(
                                        new DataGUID(new System.Guid(selItem[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25748)])),
                                        selItem[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25900)],
                                        true, // It is an editable selection in this window
                                        DataGUID.Parse(selItem[IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(25760)]),
                                        0);
                    // The choice list is keyed by choice GUID, so a duplicate GUID in the DB
                    // throws when it is added.
                    selectListEntities.SelectList.Add(listItem.GUID, listItem);
                }
            }

            return selectListEntities;
        }

        /// <summary>
        /// Open Reference Item Dialog
        /// </summary>
        private void OpenItemReferenceDialog()
        {
            if (SelectedMasterRecord == null)
            {
                return;
            }

            // Open Dialog
            var request = new UserDefinedInfoItemReferenceDialogRequest()
            {
                SelectedMasterRecord = SelectedMasterRecord
            };
            UserDefinedInfoItemReferenceDialogRequest.Raise(request);
        }
        #endregion Item Edit
    }
}
