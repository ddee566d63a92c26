/*
 * Backs a dialog that edits a list of at most eight user equations and lets each one be saved,
 * duplicated, deleted or exported. The constructor wires the commands, fills the list-item
 * suggestion combo box, loads the registered equations from the model and selects the first one.
 * Selecting an item through CurrentEditingItem resets the Can* flags. Each later property change
 * on that item recomputes them in CurrentItem_PropertyChanged. Confirmations, errors, closing and
 * item creation are delegated to callbacks that the view assigns and that are invoked without null
 * checks, so they must be set before any command runs. Complete hands every item's OriginalData
 * back to the model, or clears the model when the list is empty.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using Prism.Commands;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ユーザー式の表示設定のViewModel
    /// </summary>
    public class UserEquationSettingViewModel : BindableBase
    {
        /// <summary>
        /// 保存上限数
        /// </summary>
        private static readonly int MAX_ITEM_NUMBER = 8;

        /// <summary>
        /// 現在編集中の項目
        /// </summary>
        private UserEquationSettingItem _currentItem;

        /// <summary>
        /// ユーザー式リストが選択、編集できるかどうか
        /// </summary>
        private bool _canChangeSelect;

        /// <summary>
        /// 保存が可能かどうか
        /// </summary>
        private bool _canSave;

        /// <summary>
        /// 作成できるかどうか
        /// </summary>
        private bool _canCreate;

        /// <summary>
        /// 複製できるかどうか
        /// </summary>
        private bool _canDuplicate;

        /// <summary>
        /// 削除できるかどうか
        /// </summary>
        private bool _canDelete;

        /// <summary>
        /// Model that supplies the registered equations, suggestion history and save path, and
        /// receives the final result in Complete.
        /// </summary>
        private UserEquationSettingModel _model;

        /// <summary>
        /// データが変更されているかどうか
        /// </summary>
        private bool _isDataChanged;

        /// <summary>
        /// 完了できるかどうか
        /// </summary>
        private bool _canComplete;

        /// <summary>
        /// 取消できるかどうか
        /// </summary>
        private bool _canCancel;

        /// <summary>
        /// 使用式の編集モードかどうか
        /// </summary>
        private bool _editMode;

        /// <summary>
        /// 出力できるかどうか
        /// </summary>
        private bool _canOutput;

        /// <summary>
        /// ダイアログの表示を指示するオブジェクト
        /// </summary>
        private WelrevelInteractionRequest<MessageWindowRequest> myMessageWindowRequest;

        /// <summary>
        /// ファイルの保存ダイアログの表示を指示するオブジェクト
        /// </summary>
        private readonly WelrevelInteractionRequest<SelectSaveFileRequest> assoSaveRequest;

        /// <summary>
        /// 削除コマンド
        /// </summary>
        private ICommand deleteCommand;

        /// <summary>
        /// 保存コマンド
        /// </summary>
        private ICommand registerCommand;

        /// <summary>
        /// 新規追加コマンド
        /// </summary>
        private ICommand addEquation;

        /// <summary>
        /// 取消コマンド
        /// </summary>
        private ICommand discardCommand;

        /// <summary>
        /// 複製コマンド
        /// </summary>
        private ICommand duplicateCommand;

        /// <summary>
        /// 設定完了コマンド
        /// </summary>
        private ICommand completeCommand;

        /// <summary>
        /// 出力コマンド
        /// </summary>
        private ICommand outputCommand;

        /// <summary>
        /// エラー表示処理
        /// </summary>
        private Action<string> errorAction;

        /// <summary>
        /// 画面の終了処理
        /// </summary>
        private Action closeAction;

        /// <summary>
        /// キーワード参照選択ダイアログ表示指示
        /// </summary>
        private Action selectInputAction;

        /// <summary>
        /// 保存時の確認処理
        /// </summary>
        private Func<bool> confirmSaveAction;

        /// <summary>
        /// 完了時の確認処理
        /// </summary>
        private Func<bool> confirmCompleteAction;

        /// <summary>
        /// 取消時の確認処理
        /// </summary>
        private Func<bool> confirmDiscardAction;

        /// <summary>
        /// 削除時の確認処理
        /// </summary>
        private Func<bool> confirmDeleteAction;

        /// <summary>
        /// 新規リスト項目追加要求処理
        /// 戻り値が有効なとき、観察条件として登録するリスト項目のみ返される
        /// </summary>
        private Func<(IEnumerable<IListItem> newListItems, bool isValid)> addNewListItemAction;

        /// <summary>
        /// 使用式の現在の番号
        /// </summary>
        private int currentDataIncrement;

        /// <summary>
        /// ListItemの候補リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<IListItem>> listItemSuggestionList;

        /// <summary>
        /// Backing field for SelectedItem; it is null when list-item retrieval in the setter fails.
        /// </summary>
        private WelrevelComboBoxItem<IListItem> _selectedItem;

        /// <summary>
        /// Backing field for IsCompleted; only Complete sets it.
        /// </summary>
        private bool isCompleted;

        /// <summary>メッセージ表示DialogのInteractionRequest</summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return myMessageWindowRequest; }
            private set { myMessageWindowRequest = value; }
        }

        /// <summary>保存時のSelectSaveFileRequest</summary>
        public WelrevelInteractionRequest<SelectSaveFileRequest> MySelectSaveFileRequest
        {
            get { return assoSaveRequest; }
        }

        /// <summary>
        /// ユーザー式リストの数だけ繰り返して、SetProperty
        /// </summary>
        /// <param name="model">AppData</param>
        /// <param name="sessionInfo"></param>
        /// <param name="editMode">true: 選択式は変更する　false: 変更しない</param>
        public UserEquationSettingViewModel(UserEquationSettingModel model, SessionInfo sessionInfo, bool editMode = false)
        {
            // The list starts selectable and creatable; the remaining flags start false until an
            // item is selected.
            _canChangeSelect = true;
            _canCreate = true;
            _model = model;
            _editMode = editMode;
            // The list must exist before SetRegisterdUserEquation adds to it and before the
            // CurrentEditingItem setter counts it.
            this.UserEquationDataList = new ObservableCollection<UserEquationSettingItem>();
            this.AddEquation = new DelegateCommand(this.AddEquationItem);
            this.DeleteCommand = new DelegateCommand(this.DeleteItem);
            this.RegisterCommand = new DelegateCommand(this.SaveItem);
            this.DiscardCommand = new DelegateCommand(this.DiscardEdit);
            this.DuplicateCommand = new DelegateCommand(this.Duplicate);
            this.CompleteCommand = new DelegateCommand(this.Complete);
            this.OutputCommand = new DelegateCommand(this.OutputFileBody);
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            assoSaveRequest = new WelrevelInteractionRequest<SelectSaveFileRequest>();
            this.SessionInfo = sessionInfo;
            CanComplete = true;
            // Fills the suggestion list before the equations are loaded, so the combo box already
            // holds entries when the first item is selected.
            LoadComboBoxItems();
            SetRegisterdUserEquation();
            // Starts the default-name counter one past the loaded count. With two registered
            // equations it starts at 3, so the first generated name ends in 3.
            CurrentDataIncrement = UserEquationDataList.Count + 1;
        }

        /// <summary>削除</summary>
        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand;
            }
            set
            {
                deleteCommand = value;
            }
        }

        /// <summary>
        /// 保存ボタンCommand
        /// </summary>
        public ICommand RegisterCommand
        {
            get
            {
                return registerCommand;
            }
            set
            {
                registerCommand = value;
            }
        }

        /// <summary>
        /// 追加ボタンCommand
        /// </summary>
        public ICommand AddEquation
        {
            get
            {
                return addEquation;
            }
            set
            {
                addEquation = value;
            }
        }

        /// <summary>
        /// 取消ボタンCommand
        /// </summary>
        public ICommand DiscardCommand
        {
            get
            {
                return discardCommand;
            }
            set
            {
                discardCommand = value;
            }
        }

        /// <summary>
        /// 複製ボタンCommand
        /// </summary>
        public ICommand DuplicateCommand
        {
            get
            {
                return duplicateCommand;
            }
            set
            {
                duplicateCommand = value;
            }
        }

        /// <summary>
        /// 完了ボタンCommand
        /// </summary>
        public ICommand CompleteCommand
        {
            get
            {
                return completeCommand;
            }
            set
            {
                completeCommand = value;
            }
        }

        /// <summary>
        /// 出力ボタンCommand
        /// </summary>
        public ICommand OutputCommand
        {
            get
            {
                return outputCommand;
            }
            set
            {
                outputCommand = value;
            }
        }

        /// <summary>エラー時の表示処理登録用プロパティ</summary>
        public Action<string> ErrorAction
        {
            get { return errorAction; }
            set { errorAction = value; }
        }

        /// <summary>画面を閉じる処理登録用プロパティ</summary>
        public Action CloseAction
        {
            get { return closeAction; }
            set { closeAction = value; }
        }

        /// <summary>キーワード参照選択ダイアログ表示指示時の処理登録用プロパティ</summary>
        public Action SelectInputAction
        {
            get { return selectInputAction; }
            set { selectInputAction = value; }
        }

        /// <summary>保存処理の確認登録用プロパティ</summary>
        public Func<bool> ConfirmSaveAction
        {
            get { return confirmSaveAction; }
            set { confirmSaveAction = value; }
        }

        /// <summary>完了時処理の確認登録用プロパティ</summary>
        public Func<bool> ConfirmCompleteAction
        {
            get { return confirmCompleteAction; }
            set { confirmCompleteAction = value; }
        }

        /// <summary>取消時処理の確認登録用プロパティ</summary>
        public Func<bool> ConfirmDiscardAction
        {
            get { return confirmDiscardAction; }
            set { confirmDiscardAction = value; }
        }

        /// <summary>削除処理の確認登録用プロパティ</summary>
        public Func<bool> ConfirmDeleteAction
        {
            get { return confirmDeleteAction; }
            set { confirmDeleteAction = value; }
        }

        /// <summary>リスト項目追加時処理の確認登録用プロパティ</summary>
        public Func<(IEnumerable<IListItem> newListItems, bool isValid)> AddNewListItemAction
        {
            get { return addNewListItemAction; }
            set { addNewListItemAction = value; }
        }

        /// <summary>
        /// Numeric suffix for generated default names; GetValidName reads it, and
        /// IncreamentCurrentDataNameIndex advances it.
        /// </summary>
        public int CurrentDataIncrement { get => currentDataIncrement; private set => currentDataIncrement = value; }
        /// <summary>
        /// Entries for the list-item combo box, rebuilt by LoadComboBoxItems. The last entry always
        /// has a null Value and stands for the request to add a new list item.
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<IListItem>> ListItemSuggestionList { get => listItemSuggestionList; set => listItemSuggestionList = value; }
        /// <summary>
        /// Selection in the list-item combo box. Choosing the null-Value entry does not store that
        /// entry; it asks the view for new list items instead.
        /// </summary>
        public WelrevelComboBoxItem<IListItem> SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // {新規リスト項目取得後の処理}
                // 選択項目にnewListItemが選択されているとき
                if (value != null && value.Value == null)
                {
                    // 新規リスト項目追加と選択中の項目の取得
                    var (newListItems, isValid) = AddNewListItemAction();
                    // 取得成功
                    if (isValid)
                    {
                        // Adds the new items to the history, rebuilds the suggestions and selects
                        // the first resulting entry.
                        SetProperty(ref _selectedItem, InsertListItemSuggestionList(newListItems));
                    }
                    // ListItem取得に失敗した場合
                    else
                    {
                        // 選択項目に何も表示されていないnullをセット
                        SetProperty(ref _selectedItem, null);
                    }
                }
                else
                {
                    SetProperty(ref _selectedItem, value);
                }
            }
        }
        /// <summary>
        /// Enables the save button. CurrentItem_PropertyChanged turns it on only for a changed item
        /// with a non-empty equation and name.
        /// </summary>
        public bool CanSave
        {
            get { return _canSave; }
            set { SetProperty(ref _canSave, value); }
        }

        public bool CanCreate
        {
            get { return _canCreate; }
            set { SetProperty(ref _canCreate, value); }
        }

        public bool CanDuplicate
        {
            get { return _canDuplicate; }
            set { SetProperty(ref _canDuplicate, value); }
        }

        public bool CanDelete
        {
            get { return _canDelete; }
            set { SetProperty(ref _canDelete, value); }
        }

        /// <summary>
        /// Enables the complete button. It is true from construction and turned off while the
        /// current item has unsaved changes.
        /// </summary>
        public bool CanComplete
        {
            get { return _canComplete; }
            set { SetProperty(ref _canComplete, value); }
        }

        public bool CanCancel
        {
            get { return _canCancel; }
            set { SetProperty(ref _canCancel, value); }
        }

        /// <summary>
        /// Enables the output button. It needs saved original data and no pending edits.
        /// </summary>
        public bool CanOutput
        {
            get { return _canOutput; }
            set { SetProperty(ref _canOutput, value); }
        }

        /// <summary>
        /// True only after Complete has registered or cleared the equations and called CloseAction,
        /// so the caller can tell completion apart from other ways of closing.
        /// </summary>
        public bool IsCompleted { get => isCompleted; private set => isCompleted = value; }
        public SessionInfo SessionInfo { get; }

        /// <summary>
        /// Read-only access to the model passed to the constructor.
        /// </summary>
        public UserEquationSettingModel Model { get => _model; }
        #region 変更時即反映したい項目に関して設定

        /// <summary>
        /// The item the editor pane currently shows. Assigning it moves the IsEditing mark and
        /// resets the button flags.
        /// </summary>
        public UserEquationSettingItem CurrentEditingItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                // Clears the editing mark on the outgoing item before the field is replaced, so at
                // most one item is marked by this setter.
                if (_currentItem != null)
                {
                    _currentItem.IsEditing = false;
                }
                SetProperty(ref _currentItem, value);
                if (_currentItem != null)
                {
                    // Subscribes so that later edits to this item recompute the flags. The handler
                    // reads _currentItem, not the sender, so only the current selection affects
                    // the flags.
                    this._currentItem.PropertyChanged += new
                        PropertyChangedEventHandler(CurrentItem_PropertyChanged);
                    _currentItem.IsEditing = true;
                    // On a new selection, output is allowed only when the item already has saved
                    // original data.
                    CanOutput = _currentItem.HasOriginal;
                }
                else
                {
                    CanChangeSelect = true;
                    // With no selection, creating a new item is allowed only while fewer than
                    // eight items exist. With eight items, CanCreate stays false.
                    CanCreate = (UserEquationDataList.Count() < MAX_ITEM_NUMBER);
                    CanDelete = false;
                    CanDuplicate = false;
                    CanCancel = false;
                    CanSave = false;
                    CanOutput = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// 対象がHathorComboBoxItemであり、且つValueに設定されている型がListItemの場合
        /// ValueのListItemをListItemSuggestionListに挿入する
        /// 戻り値: SelectedItemにセットする項目
        /// </summary>
        public WelrevelComboBoxItem<IListItem> InsertListItemSuggestionList(IEnumerable<IListItem> newlistItem)
        {
            // Records the new items in the suggestion history before the list is rebuilt from that
            // history.
            Model.ListItemSuggestionHistory.Update(newlistItem);

            LoadComboBoxItems();
            // WelrevelComboBoxItem<IListItem>を返す。ここでFirstを返す理由は、リスト項目に変更があるときに、操作対象だったListItemを必ず使用するため
            return ListItemSuggestionList.FirstOrDefault();
        }

        /// <summary>
        /// 仮称のインデックス番号を足す
        /// </summary>
        public void IncreamentCurrentDataNameIndex()
        {
            // Called after a duplicate is added and while GetValidName skips names already taken.
            CurrentDataIncrement++;
        }

        /// <summary>
        /// 既に登録されているユーザー式かどうかを確認する(外部から呼び出せるように)　新規のものであればfalseを返す関数
        /// </summary>
        /// <param name="eq">非更新判定対象のユーザー式</param>
        /// <returns>既に登録されているユーザー式ならtrue</returns>
        public bool ExistUserEquationSettingItemFromSameOrigin(UserEquation eq)
        {
            // Matches by the ID of saved original data. Items that have never been saved have no
            // original and are ignored, so a new, unsaved item never counts as existing.
            return UserEquationDataList.Where(i => i.HasOriginal).Any(i => i.OriginalData.ID == eq.ID);
        }

        /// <summary>
        /// データの更新前確認メッセージを表示するかどうか
        /// 選択項目が更新されたデータなら更新確認可能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this._currentItem != null)
            {
                // While the item has unsaved changes, cancel is enabled and switching the
                // selection is blocked. Either the changes are saved or discarded before another
                // item is chosen.
                CanCancel = this._currentItem.HasChanged;
                CanChangeSelect = !this._currentItem.HasChanged;
                // Delete, duplicate and create follow the same rule: off in edit mode, otherwise
                // off while the item has unsaved changes.
                CanDelete = CanDeleteMethod();
                // Save needs pending changes, an equation other than the empty string, and a
                // non-null, non-empty name. The name's content is checked later by
                // ValidateDataName.
                CanSave = this._currentItem.HasChanged && this._currentItem.Equation != string.Empty && !string.IsNullOrEmpty(_currentItem.DataName);
                CanDuplicate = CanDuplicateMethod();
                CanCreate = CanCreateMethod();
                // Complete and output are blocked while edits are pending, so completion and
                // export only use saved data.
                CanComplete = !_currentItem.HasChanged;
                CanOutput = !(_currentItem.HasChanged);
            }
        }
        #region 変更時即反映したい項目に関して設定
        public bool CanChangeSelect
        {
            get { return _canChangeSelect; }
            set { SetProperty(ref _canChangeSelect, value); }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Items shown in the equation list, in display order. The constructor fills it from the
        /// model, and add, duplicate, delete and discard change it.
        /// </summary>
        public ObservableCollection<UserEquationSettingItem> UserEquationDataList { get; set; }
        #endregion

        /// <summary>
        /// 完了時の処理
        /// </summary>
        private void Complete()
        {
            // Nothing changes unless the view's confirmation callback returns true.
            if (ConfirmCompleteAction())
            {
                if (UserEquationDataList.Any())
                {
                    // Passes each item's OriginalData, the saved form, to the model, so edits that
                    // were never saved are not part of the result.
                    var user_equations = UserEquationDataList.Select(item => item.OriginalData);
                    _model.RegisterUserEquation(user_equations);
                }
                else
                {
                    // An empty list clears the model's equations instead of registering an empty
                    // set.
                    _model.ClearUserEquation();
                }
                this.IsCompleted = true;
                // IsCompleted is set before closing so that code running during or after the close
                // sees the completed state.
                this.CloseAction();
            }
        }

        /// <summary>
        /// 項目リストへの追加
        /// 最初のユーザー式作成のときに使用する
        /// </summary>
        private void AddEquationItem()
        {
            // The same eight-item limit as MAX_ITEM_NUMBER. At the limit an error dialog is raised
            // and no input is requested.
            if ((UserEquationDataList.Count()) >= 8)
            {
                MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(
                        "MessageBoxMessage_Error_ExceedAddedEquations",
                        "DialogTitle_Error",
                        WelrevelStandardButton.OK,
                        WelrevelStandardButton.OK,
                        MessageWindowRequest.MessageLevel.High));
                return;
            }
            // Actual creation of the new equation is left to the callback the view registered.
            SelectInputAction();
        }

        /// <summary>
        /// 複製ボタンが使用可能かどうかの判定メソッド
        /// </summary>
        private bool CanDuplicateMethod()
        {
            if (_editMode) { return false; }
            return !(_currentItem.HasChanged);
        }

        /// <summary>
        /// 作成ボタンが使用可能かどうかの判定メソッド
        /// </summary>
        private bool CanCreateMethod()
        {
            if (_editMode) { return false; }
            return !(_currentItem.HasChanged);
        }

        /// <summary>
        /// 削除ボタンが使用可能かどうかの判定メソッド
        /// </summary>
        private bool CanDeleteMethod()
        {
            if (_editMode) { return false; }
            return !(_currentItem.HasChanged);
        }

        /// <summary>
        /// 削除ボタンクリック時の処理
        /// 確認ダイアログを表示し、「削除」が選択された場合、UserEquationを削除する
        /// </summary>
        private void DeleteItem()
        {
            // 表示対象となる項目が選択された状態かどうか
            if (!(CurrentEditingItem is null))
            {
                // An equation whose saved data is used in a document cannot be deleted. The error
                // is shown and the list is left as it is.
                if (_currentItem.HasOriginal && _currentItem.OriginalData.IsUsedInDocument)
                {
                    ErrorAction(
                        TheGlobalization.Default.T(
                            "MessageBoxMessage_Error_CanNotDeleteUsedUserEquation"));
                    return;
                }
                // 問い合わせダイアログを出し、キャンセルでない場合
                if (ConfirmDeleteAction())
                {
                    // Records a data change only when the removed item had saved data; removing a
                    // never-saved item changes nothing registered.
                    _isDataChanged = _currentItem.HasOriginal;
                    // データリストから削除
                    UserEquationDataList.Remove(_currentItem);
                }
            }
        }

        /// <summary>
        /// 保存ボタンクリック時の処理
        /// 確認ダイアログを表示し、「保存」が選択された場合、ユーザー式を保存する
        /// </summary>
        private void SaveItem()
        {
            try
            {
                // Name validation runs first. Its WelrevelApplicationException is caught below and
                // passed to ErrorAction, so an invalid name never reaches the confirmation dialog.
                ValidateDataName();

                string message;
                string title;
                if (CurrentEditingItem.HasOriginal)
                {
                    message = TheGlobalization.Default.T("MessageBoxMessage_SaveUserEquation");
                    title = TheGlobalization.Default.T("DialogTitle_Confirmation_SaveUserEquation");
                }
                else
                {
                    message = TheGlobalization.Default.T("MessageBoxMessage_SaveUserEquation");
                    title = TheGlobalization.Default.T("DialogTitle_Confirmation_SaveUserEquation");
                }
                // Returning here when the user declines leaves the item and the flags unchanged.
                if (!ShowConfirmDialog(message, title)) { return; }

                // Only an item with pending changes is rebuilt. Confirming save on an unchanged
                // item only refreshes CanOutput.
                if (_currentItem.HasChanged)
                {
                    RegisterItem();
                    _isDataChanged = true;
                }

                // Re-read after registering, so output becomes available once the item holds saved
                // original data.
                CanOutput = _currentItem.HasOriginal;
            }
            catch (WelrevelOverIllObsNumberException e)
            {
                ErrorAction(e.IDString);
                return;
            }
            catch (WelrevelInvalidUserEquationException e)
            {
                ErrorAction(e.IDString);
                return;
            }
            catch (WelrevelApplicationException e)
            {
                ErrorAction(e.Message);
                return;
            }
        }

        /// <summary>
        /// Collects every forbidden character in the name and reports them together. For "a/b:c"
        /// the message ends with "/ :" on a new line, in the order the checks run.
        /// </summary>
        private void ValidateDataName()
        {
            var not_allowed_chara = new List<string>();
            if (CurrentEditingItem.DataName.Contains("/"))
            {
                not_allowed_chara.Add("/");
            }
            if (CurrentEditingItem.DataName.Contains("\\"))
            {
                not_allowed_chara.Add("\\");
            }
            if (CurrentEditingItem.DataName.Contains(":"))
            {
                not_allowed_chara.Add(":");
            }
            if (CurrentEditingItem.DataName.Contains("*"))
            {
                not_allowed_chara.Add("*");
            }
            if (CurrentEditingItem.DataName.Contains("?"))
            {
                not_allowed_chara.Add("?");
            }
            if (CurrentEditingItem.DataName.Contains("\""))
            {
                not_allowed_chara.Add("\"");
            }
            if (CurrentEditingItem.DataName.Contains("<"))
            {
                not_allowed_chara.Add("<");
            }
            if (CurrentEditingItem.DataName.Contains(">"))
            {
                not_allowed_chara.Add(">");
            }
            if (CurrentEditingItem.DataName.Contains("|"))
            {
                not_allowed_chara.Add("|");
            }
            if (not_allowed_chara.Any())
            {
                throw new WelrevelApplicationException(
                    TheGlobalization.Default.T("MessageBoxMessage_Error_InvalidUserEquationName") + Environment.NewLine + string.Join(" ", not_allowed_chara), "");
            }

            // Rejects a name that is empty or whitespace only, after the forbidden-character
            // check.
            if (String.IsNullOrEmpty(CurrentEditingItem.DataName) || String.IsNullOrWhiteSpace(CurrentEditingItem.DataName))
            {
                throw new WelrevelApplicationException(
                    TheGlobalization.Default.T("DialogMessage_Error_EmptyUserEquationName"), "");
            }
        }

        /// <summary>
        /// Builds the equation from the current item and stores it back into the item. Any
        /// exception propagates to the caller.
        /// </summary>
        private void RegisterItem()
        {
            // Trims the name first, so the duplicate check below compares the trimmed name.
            ValidateString(CurrentEditingItem.DataName);

            // The current item is part of the list and always matches itself, so a count above 1
            // means another item shares the name.
            if (UserEquationDataList.Count(item => item.DataName == _currentItem.DataName) > 1)
            {
                throw new WelrevelApplicationException("DuplicatedSameNameItemRegisted", "");
            }

            // Each save builds a new builder that uses the Ncalc-based calculator and the model's
            // illuminant collection.
            var eq_builder = new UserEquationBuilder(new NcalcUserEquationCalculator(), Model.UserIlluminantCollection);
            eq_builder.SetUserEquationItem(CurrentEditingItem);
            // An item with saved data is rebuilt as a modification; a new item gets a fresh build.
            var user_equation = CurrentEditingItem.HasOriginal ? eq_builder.BuildForModify() : eq_builder.Build();
            CurrentEditingItem.SetUserEquation(user_equation);
        }

        /// <summary>
        /// UserEquationの項目についた前後のスペースを削除する
        /// </summary>
        /// <param name="input"></param>
        private void ValidateString(string input)
        {
            // Only rewrites the name when trimming changes it. For " abc " the name becomes "abc".
            if (input.Trim() != input)
            {
                CurrentEditingItem.DataName = CurrentEditingItem.DataName.Trim();
            }
        }

        /// <summary>
        /// 試験外部実行用メソッド
        /// </summary>
        public void RegisterItemForTest()
        {
            RegisterItem();
        }

        /// <summary>
        /// UserEquationデータの変更を引き戻し、新規データの場合はデータを削除する関数
        /// </summary>
        public void DiscardEdit()
        {
            if (CurrentEditingItem is null)
            {
                return;
            }

            // For an item that has been saved, the changes are rolled back; for a new item, the
            // item itself is removed.
            if (CurrentEditingItem.HasOriginal)
            {
                var confirmation = ShowConfirmDialog(TheGlobalization.Default.T("MessageBoxMessage_Confirmation_CancelChangeOfUserEquation"), TheGlobalization.Default.T("DialogTitle_Confirmation_CancelChange"));
                // The dialog is shown even for an unchanged item, but Discard runs only when there
                // were changes and the user confirmed.
                if (CurrentEditingItem.HasChanged && confirmation)
                {
                    CurrentEditingItem.Discard();
                    return;
                }
            }
            else if (ShowConfirmDialog(TheGlobalization.Default.T("MessageBoxMessage_Confirmation_CancelCreateNewUserEquation"), TheGlobalization.Default.T("DialogTitle_Confirmation_CancelCreateNew")))
            {
                // Removes a never-saved item from the list outright.
                UserEquationDataList.Remove(CurrentEditingItem);
            }
        }

        /// <summary>
        /// Duplicateを押した時の動作
        /// 増やすアイテムがもとの番号のものに依存していないこと
        /// </summary>
        private void Duplicate()
        {
            // Only a selected item without pending edits can be duplicated, so the copy reflects
            // saved state.
            if (!(CurrentEditingItem is null) && !CurrentEditingItem.HasChanged)
            {
                // 最大保存数を超えない場合
                if (UserEquationDataList.Count < 8)
                {
                    // The copy gets a freshly generated name rather than the source's name, so the
                    // two do not clash.
                    var newItemBaseEquation = CurrentEditingItem.Duplicate();
                    newItemBaseEquation.Name = GetValidName();
                    var addDataItem = new UserEquationSettingItem(newItemBaseEquation);
                    UserEquationDataList.Add(addDataItem);

                    // Selects the new copy, which is the last item after Add. The counter then
                    // moves on for the next generated name.
                    CurrentEditingItem = UserEquationDataList.Last();
                    // Example: with the counter at 3 and no item named with suffix 3, the copy
                    // gets suffix 3 and the counter becomes 4.
                    IncreamentCurrentDataNameIndex();
                }
                else
                {
                    MyMessageWindowRequest.Raise(
                        MessageWindowRequest.Error(
                            "MessageBoxMessage_Error_ExceedAddedEquations",
                            "DialogTitle_Error",
                            WelrevelStandardButton.OK,
                            WelrevelStandardButton.OK,
                            MessageWindowRequest.MessageLevel.High));
                }
            }
        }

        /// <summary>
        /// 仮の名前ではなく、ちゃんとした　名前の決定
        /// </summary>
        private string GetValidName()
        {
            string nameCandidate = TheGlobalization.Default.T("DefaultUserEquationName") + CurrentDataIncrement.ToString();
            while (UserEquationDataList.Any(i => i.DataName == nameCandidate))
            {
                //表記として名称に欠番が出ることを許容する　欠番を発生させたくないならインクリメントは後方に移せば実現できる
                IncreamentCurrentDataNameIndex();
                nameCandidate = TheGlobalization.Default.T("DefaultUserEquationName") + CurrentDataIncrement.ToString();
            }
            return nameCandidate;
        }

        /// <summary>
        /// Converts each registered equation from the model into a list item and selects the first
        /// one. With none registered, nothing is selected and the constructor's flag defaults stay.
        /// </summary>
        private void SetRegisterdUserEquation()
        {// リストに登録されているユーザー式をセットして表示する

            var registeredUserEquation = _model.GetRegisteredUserEquation();
            if (registeredUserEquation.Any())
            {
                // 表示用のオブジェクトに変換する
                foreach (var dtoData in registeredUserEquation)
                {
                    var newItem = new UserEquationSettingItem(dtoData);
                    UserEquationDataList.Add(newItem);
                }
                // Selecting through the property subscribes the change handler and sets the flags
                // for the first item.
                CurrentEditingItem = UserEquationDataList.First();
            }
        }

        /// <summary>
        /// Exports the current item's saved data as JSON to a file chosen in the save dialog.
        /// </summary>
        private void OutputFileBody()
        {
            try
            {
                SelectSaveFileRequest request = new SelectSaveFileRequest();
                // The filter and extension are passed as resource keys, as the message dialogs do.
                request.Filter = new List<string>() { "ConverterFilterSetting" };
                request.DefaultExt = "ConverterFilterSetting_Ext";
                request.DefaultDirectory = Model.Savepath;
                // Suggests the item's name as the file name. After Raise returns, request.FileName
                // is read as the chosen path.
                request.FileName = CurrentEditingItem.DataName;
                MySelectSaveFileRequest.Raise(request);

                // An empty file name after the dialog means nothing is written.
                if (!string.IsNullOrEmpty(request.FileName))
                {
                    //ユーザー式データの変換
                    IUserEquationDTO detailDataDTO = CurrentEditingItem.OriginalData.ToDTO();
                    string data = new JsonSerializer<IUserEquationDTO>().Serialize(detailDataDTO);

                    //ユーザー式データを書き込み
                    WriteDataToOutputFile(request.FileName, data);
                }
            }
            catch (WelrevelRuntimeException e)
            {
                MyMessageWindowRequest.Raise(
                MessageWindowRequest.Error(
                    Model.ErrorMessage(e, false),
                    "DialogTitle_Error",
                    WelrevelStandardButton.OK,
                    WelrevelStandardButton.OK,
                    MessageWindowRequest.MessageLevel.High));
            }
        }
        /// <summary>
        /// Writes the serialized text to the chosen path through WelrevelDataFileWriter.
        /// </summary>
        private void WriteDataToOutputFile(string filepath, string data)
        {
            var writer = new WelrevelDataFileWriter();
            writer.Write(filepath, data, true);
        }

        /// <summary>
        /// 確認ダイアログを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="title">ウィンドウ名</param>
        private bool ShowConfirmDialog(string title, string message = "")
        {
            // Starts at None, so a dialog closed any other way counts as a refusal.
            var confirmButtonResult = WelrevelStandardButton.None; // 確認ダイアログで選択されたボタンを保持する変数
            MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Confirmation(
                        message,
                        title,
                        WelrevelStandardButton.YesNo,
                        WelrevelStandardButton.No,
                        MessageWindowRequest.MessageLevel.Low),
                    request =>
                    {
                        confirmButtonResult = WelrevelStandardButton.None;
                        // The callback keeps only a Yes result; every other button leaves the
                        // value at None.
                        if (WelrevelStandardButton.Yes == request.ButtonResult)
                        {
                            confirmButtonResult = request.ButtonResult;
                        }
                    });
            // The value is read right after Raise returns, so it can be Yes only if the callback
            // ran during Raise.
            if (confirmButtonResult == WelrevelStandardButton.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// コンボボックスアイテムの設定
        /// </summary>
        private void LoadComboBoxItems()
        {
            // Clears the existing collection instead of replacing it, keeping the same instance
            // bound to the combo box.
            if (this.ListItemSuggestionList == null)
            {
                this.ListItemSuggestionList = new ObservableCollection<WelrevelComboBoxItem<IListItem>>();
            }
            else
            {
                this.ListItemSuggestionList.Clear();
            }
            // 整理された順で並ぶ
            foreach (var item in Model.ListItemSuggestionHistory.History.Union(Model.ListItemCollectionInDataList.Items).Distinct().Where(i => ListItemSettingsViewModel.IsAvailableForUserEquation(i)))
            {
                ListItemSuggestionList.Add(new WelrevelComboBoxItem<IListItem>(item, item.DispString_Selected()));
            }
            // Appends the null-Value entry last. The SelectedItem setter treats it as the request
            // to add new list items.
            ListItemSuggestionList.Add(new WelrevelComboBoxItem<IListItem>(null, TheGlobalization.Default.T("UserEquationSetting_NewListItem")));//newListItemをnullで表そうとしている
        }
    }
}
