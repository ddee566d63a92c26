/*
 * Backs an editor for the user-defined information attached to a measurement. The constructor
 * wraps each current value in a numeric, selection or text edit item inside an
 * ApplicableObservableCollectionProperty, together with ApplyUserDefinedInformation as its apply
 * callback and a comparer. Add opens a dialog listing document records that are not already in the
 * list, and Delete asks for confirmation and then removes the selected item. Apply passes through
 * to the collection only when Modified is true. The callback then adjusts the reference counts of
 * selection choices, rebuilds _listDataOnMeasure from the edit items and raises one value-changed
 * notification. The two settings-process flags turn all reference counting off.
 */
using System.Collections.Generic;
using Prism.Commands;
using Prism.Mvvm;
using System.ComponentModel;
using System;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime.Request;
using System.Collections;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ユーザー定義情報のViewModelクラスです。
    /// </summary>
    public class UserDefinedInformationsViewModel : BindableBase
    {
        /// <summary>
        /// The measurement-side list that ApplyUserDefinedInformation clears and refills;
        /// SetRefCountForDeleteItem reads it before that happens.
        /// </summary>
        private readonly UserDefinedInformations _listDataOnMeasure;
        /// <summary>
        /// Document records that OpenAdditionalItemDialog offers, minus those already being edited.
        /// </summary>
        private Dictionary<DataGUID, UserDefinedInformationRecord> _userDefinedInfoRecordsOnDocument;
        private int _viewRowCount;
        private bool _verticalScrollBarVisibility;
        WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest> _userDefinedInformationAdditionalDialogRequest;
        WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        ApplicableObservableCollectionProperty<IUserDefinedInformationEditItem> _userDefinedInformationEditItems;
        IUserDefinedInformationEditItem _selectedUserDefinedInformationItems;

        /// <summary>
        /// 初期化を行うコンストラクタです。
        /// </summary>
        /// <param name="listDataOnMeasure">測定ファイルに保存されているユーザー定義情報</param>
        /// <param name="listDataOnDocument">原稿に登録されているユーザー定義情報</param>
        /// <param name="viewRowCount">View表示行数</param>
        /// <param name="isDataPropertyView">測定装置データプロパティからの操作フラグ</param>
        /// <param name="isReadOnly">initialize read only</param>
        public UserDefinedInformationsViewModel(UserDefinedInformations listDataOnMeasure, UserDefinedInformationList listDataOnDocument, int viewRowCount, bool isDataPropertyView, bool isReadOnly = false)
        {
            _userDefinedInfoRecordsOnDocument = listDataOnDocument.Records;
            _listDataOnMeasure = listDataOnMeasure;
            _viewRowCount = viewRowCount;
            _isDataPropertyView = isDataPropertyView;

            // Only items built here receive isReadOnly; items added later through
            // AddUserDefinedInformation are always created with false.
            _userDefinedInformationEditItems = new ApplicableObservableCollectionProperty<IUserDefinedInformationEditItem>(
                _listDataOnMeasure.Values.Values.Select(i => CreateUserDefinedInformationEditItem(i, isReadOnly)),
                ApplyUserDefinedInformation,
                new IUserDefinedInformationEditItemComparere()
                );

            // ObservesProperty re-queries CanExecute whenever a change of
            // UserDefinedInformationEditItems is raised, which is why Add and Delete raise that
            // name explicitly after changing the list.
            AddCommand = new DelegateCommand(OpenAdditionalItemDialog, IsEnableAddButton).ObservesProperty(() => UserDefinedInformationEditItems);
            // Delete is enabled exactly when an item is selected, re-checked on each change of
            // SelectedUserDefinedInformationItems.
            DeleteCommand = new DelegateCommand(ExecuteDeleteCommand, IsEnableDeleteButton).ObservesProperty(() => SelectedUserDefinedInformationItems);
            UserDefinedInformationAdditionalDialogRequest = new WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest>();
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Both flags start false, so reference counting is active unless a caller switches it
            // off before applying.
            IsDefaultUserDefinedInfoSettingsProcess = false;
            IsMeasureUserDefinedInfoSettingsProcess = false;
        }

        /// <summary>
        /// IUserDefinedInformationEditItemを比較するクラスです。
        /// </summary>
        private class IUserDefinedInformationEditItemComparere : IEqualityComparer<IUserDefinedInformationEditItem>
        {
            /// <summary>
            /// IUserDefinedInformationを比較します。
            /// </summary>
            /// <param name="x">比較対象</param>
            /// <param name="y">比較対象</param>
            /// <returns>IUserDefinedInformation要素が同じならばtrue(同じならactionを実行しない)</returns>
            public bool Equals(IUserDefinedInformationEditItem x, IUserDefinedInformationEditItem y)
            {
                // Two nulls count as equal, so the collection treats them as unchanged.
                if (x == null && y == null)
                {
                    // 両方nullのケース
                    return true;
                }

                // One null and one item are unequal, which also keeps IsSame from being called on
                // null.
                if (x == null || y == null)
                {
                    return false;
                }

                // Equality depends entirely on the items' own IsSame, and per the summary an equal
                // pair means no action runs.
                return x.IsSame(y);
            }

            public int GetHashCode(IUserDefinedInformationEditItem userDefinedInformationEditItem)
            {
                if (userDefinedInformationEditItem == null)
                {
                    return 0;
                }

                // The hash uses only the item definition's GUID, so two items that IsSame treats
                // as equal must share that GUID for hash-based matching to pair them.
                return userDefinedInformationEditItem.Source.Item.GUID.GetHashCode();
            }
        }

        /// <summary>
        /// Replaces the list contents with one new item per record, in dictionary order; each goes
        /// through AddUserDefinedInformation, so it gets default values and is editable.
        /// _listDataOnMeasure is untouched until Apply.
        /// </summary>
        public void Update(Dictionary<DataGUID, UserDefinedInformationRecord> userDefinedInfos)
        {
            UserDefinedInformationEditItems.Value.Clear();

            foreach (KeyValuePair<DataGUID, UserDefinedInformationRecord> kv in userDefinedInfos)
            {
                AddUserDefinedInformation(kv.Value);
            }
        }

        /// <summary>
        /// ユーザー定義情報追加
        /// </summary>
        public WelrevelInteractionRequest<UserDefinedInformationAdditionalDialogRequest> UserDefinedInformationAdditionalDialogRequest
        {
            get { return _userDefinedInformationAdditionalDialogRequest; }
            private set { _userDefinedInformationAdditionalDialogRequest = value; }
        }

        /// <summary>
        /// メッセージウィンドウを表示
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageWindowRequest; }
            private set { _myMessageWindowRequest = value; }
        }

        /// <summary>
        /// 編集中のユーザー定義情報を取得又は設定します。
        /// </summary>
        public ApplicableObservableCollectionProperty<IUserDefinedInformationEditItem> UserDefinedInformationEditItems
        {
            get { return _userDefinedInformationEditItems; }
            set { SetProperty(ref _userDefinedInformationEditItems, value); }
        }

        /// <summary>
        /// 編集中のユーザー定義情報のアイテムを取得又は設定します。
        /// </summary>
        public IUserDefinedInformationEditItem SelectedUserDefinedInformationItems
        {
            get { return _selectedUserDefinedInformationItems; }
            set { SetProperty(ref _selectedUserDefinedInformationItems, value); }
        }
        /// <summary>
        /// 追加ボタンが押下されたときの処理クラスです。
        /// </summary>
        public ICommand AddCommand { get; set; }

        /// <summary>
        /// 削除ボタンが押下されたときの処理クラスです。
        /// </summary>
        public ICommand DeleteCommand { get; set; }

        bool isDefaultUserDefinedInfoSettingsProcess;
        /// <summary>
        /// ユーザー定義情報登録設定中のインスタンスか否かを判定します。
        /// </summary>
        public bool IsDefaultUserDefinedInfoSettingsProcess
        {
            get { return isDefaultUserDefinedInfoSettingsProcess; }
            set { isDefaultUserDefinedInfoSettingsProcess = value; }
        }

        bool isMeasureUserDefinedInfoSettingsProcess;
        /// <summary>
        /// ユーザー定義情報測定設定中のインスタンスか否かを判定します。
        /// </summary>
        public bool IsMeasureUserDefinedInfoSettingsProcess
        {
            get { return isMeasureUserDefinedInfoSettingsProcess; }
            set { isMeasureUserDefinedInfoSettingsProcess = value; }
        }

        /// <summary>
        /// 追加ボタンを押下した後の処理を行います。
        /// </summary>
        private void OpenAdditionalItemDialog()
        {
            // Builds the candidate list as the document records minus the GUIDs already being
            // edited; for example, with A, B and C on the document and B in the list, the dialog
            // offers A and C.
            UserDefinedInformationList list = new UserDefinedInformationList();
            foreach (KeyValuePair<DataGUID, UserDefinedInformationRecord> l in _userDefinedInfoRecordsOnDocument)
            {
                list.Add(l.Value);
            }
            foreach (IUserDefinedInformationEditItem item in UserDefinedInformationEditItems.Value)
            {
                list.Remove(item.Source.Item.GUID);
            }
            var userDefinedInformationAdditionalDialogRequest = new UserDefinedInformationAdditionalDialogRequest()
            {
                UserDefinedInformationList = list
            };

            // The result is read from the request object as soon as Raise returns, and a canceled
            // dialog adds nothing.
            UserDefinedInformationAdditionalDialogRequest.Raise(userDefinedInformationAdditionalDialogRequest);

            if (userDefinedInformationAdditionalDialogRequest.IsCanceled)
            {
                return;
            }

            AddUserDefinedInformation(userDefinedInformationAdditionalDialogRequest.SelectedRecord);
        }

        /// <summary>
        /// 削除ボタン押下した後の処理を行います。
        /// </summary>
        private void ExecuteDeleteCommand()
        {
            // Deletion proceeds only when the confirmation dialog reports Yes.
            bool response = OpenConfirmDialog(TheGlobalization.Default.T("delete"),
                TheGlobalization.Default.T("user_defined_info_delcomfirm"));
            if (!response)
            {
                return;
            }
            DeleteUserDefinedInformation();
        }

        /// <summary>
        /// 削除ボタンを押下できるか
        /// </summary>
        /// <returns></returns>
        private bool IsEnableDeleteButton()
        {
            if (SelectedUserDefinedInformationItems == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 編集中のユーザー定義情報を測定装置に登録されたユーザー定義情報に適用します。
        /// </summary>
        public bool Apply()
        {
            // Returns true only when something was pending; when nothing changed, the collection's
            // Apply is not called at all.
            if (Modified)
            {
                UserDefinedInformationEditItems.Apply();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 垂直方向のスクロールバーの表示有無を取得-設定する
        /// </summary>
        public bool VerticalScrollBarVisibility
        {
            get
            {
                return _verticalScrollBarVisibility;
            }
            set
            {
                SetProperty(ref _verticalScrollBarVisibility, value);
            }
        }
        /// <summary>
        /// 高さを取得します.
        /// </summary>
        public double GridHeight
        {
            get
            {
                // A fixed 40 per row for viewRowCount plus one more row; for example, a
                // viewRowCount of 5 gives 40 × 6 = 240.
                return 40 * (_viewRowCount + 1);
            }
        }

        /// <summary>
        /// 編集用リストが変更されている場合にtrueを返します。
        /// </summary>
        public bool Modified
        {
            get
            {
                // True if the collection reports a change, or if a selection item has raised
                // PropertyChanged since the last apply, which sets IsModifiedCombobox.
                return (UserDefinedInformationEditItems.Modified || IsModifiedCombobox);
            }
        }

        /// <summary>
        /// プロパティのコンボボックスが変更されたかを取得又は設定します。
        /// </summary>
        private bool _isModifiedCombobox;
        public bool IsModifiedCombobox
        {
            get { return _isModifiedCombobox; }
            set { SetProperty(ref _isModifiedCombobox, value); }
        }

        readonly bool _isDataPropertyView;
        /// <summary>
        /// 測定装置データプロパティから操作されているか否かを判定します。
        /// </summary>
        public bool IsDataPropertyView
        {
            get { return _isDataPropertyView; }
        }

        /// <summary>
        /// 編集用ユーザー定義情報を作成します。
        /// </summary>
        /// <param name="info">メイン処理から渡されたユーザー定義情報</param>
        private IUserDefinedInformationEditItem CreateUserDefinedInformationEditItem(IUserDefinedInformation info, bool isreadnly)
        {
            // The branch is chosen by the item type, and info is cast with as to the matching
            // concrete type; an unknown type throws instead of producing an item.
            switch (info.Item.ItemType)
            {
                case UserDefinedInformationFieldTypeEnum.Numeric:
                    return new NumericUserDefinedInformationEditItem(info as UserDefinedNumericInfo, isreadnly);

                case UserDefinedInformationFieldTypeEnum.Selection:
                    // Only selection items receive IsDataPropertyView, which decides how
                    // SetRefCountListDataOnMeasure counts them.
                    SelectionUserDefinedInformationEditItem select = new SelectionUserDefinedInformationEditItem(info as UserDefinedSelectionInfo, IsDataPropertyView, isreadnly);
                    // Any property change on a selection item marks the editor modified; this
                    // covers items built in the constructor and items added later.
                    select.PropertyChanged += EditItem_PropertyChanged;
                    return select;

                case UserDefinedInformationFieldTypeEnum.Text:
                    return new TextUserDefinedInformationEditItem(info as UserDefinedTextInfo, isreadnly);

                default:
                    throw new InvalidOperationException(@"ユーザー定義情報に未知のタイプが設定されました．");
            }
        }

        /// <summary>
        /// 選択肢のユーザー定義情報が変更されたときに変更ありとします。
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void EditItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Cleared again at the end of ApplyUserDefinedInformation.
            IsModifiedCombobox = true;
        }

        /// <summary>
        /// 測定装置用ユーザー定義情報に登録数をカウントするメソッドです。
        /// </summary>
        /// <param name="item">編集したユーザー定義情報</param>
        private void SetRefCountListDataOnMeasure(IUserDefinedInformationEditItem item)
        {
            // In either settings process, apply leaves all choice reference counts unchanged.
            if (IsDefaultUserDefinedInfoSettingsProcess)
            {
                return;
            }

            if (IsMeasureUserDefinedInfoSettingsProcess)
            {
                return;
            }

            // Only selection items affect counts; numeric and text items return without any
            // change.
            SelectionUserDefinedInformationEditItem selectitem = item as SelectionUserDefinedInformationEditItem;
            if (selectitem != null)
            {
                //カウントを減らすのはプロパティの場合
                if (selectitem.IsDataPropertyView && (selectitem.Source != null))
                {
                    UserDefinedSelectionInfo selectSource = selectitem.Source as UserDefinedSelectionInfo;
                    if (selectSource != null)
                    {
                        if (selectSource.Value != null)
                        {
                            if (selectSource.Value.RefCount > 0)
                            {
                                selectSource.Value.CountDown();
                            }
                        }
                    }
                }

                //測定状況、プロパティカウントを増加
                if (selectitem.Value != null)
                {
                    // Outside the data property view there is no count-down, so each apply of a
                    // selection item with a value adds one to that choice.
                    selectitem.Value.CountUp();
                }
            }
        }

        /// <summary>
        /// 選択肢リストを確認し同じのが存在しているか
        /// </summary>
        /// <param name="selectinfo">存在しているか確認する対象の選択肢</param>
        /// <returns>存在している： true 存在していない：false</returns>
        private bool IsExistSelectionInfo(IEnumerable<IUserDefinedInformationEditItem> value, UserDefinedSelectionInfo selectinfo)
        {
            foreach (IUserDefinedInformationEditItem item in value)
            {
                if (item != null)
                {
                    SelectionUserDefinedInformationEditItem select = item as SelectionUserDefinedInformationEditItem;
                    // Only selection items are compared, by the GUID of the chosen value; a
                    // selection item with a null Value is skipped.
                    if (select != null && select.Value != null && select.Value.GUID.Equals(selectinfo.Value.GUID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 削除された選択肢の登録数を減らします。
        /// </summary>
        private void SetRefCountForDeleteItem(IEnumerable<IUserDefinedInformationEditItem> value)
        {
            if (IsDefaultUserDefinedInfoSettingsProcess)
            {
                return;
            }

            if (IsMeasureUserDefinedInfoSettingsProcess)
            {
                return;
            }

            // Removed choices are looked for only when the list shrank; for example, 3 entries
            // before and 2 after triggers the check, while 2 before and 2 or 3 after returns at
            // once.
            if (_listDataOnMeasure.Values.Count <= value.Count())
            {
                return;
            }

            //実行前のリストを確認して削除処理がないかチェックする処理
            foreach (KeyValuePair<DataGUID, IUserDefinedInformation> ps in _listDataOnMeasure.Values)
            {
                UserDefinedSelectionInfo selectSource = ps.Value as UserDefinedSelectionInfo;
                if (selectSource != null)
                {
                    if (selectSource.Value != null)
                    {
                        if (!IsExistSelectionInfo(value, selectSource))
                        {
                            selectSource.Value.CountDown();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 確定ボタンが押下された時の処理を行います。
        /// </summary>
        private void ApplyUserDefinedInformation(IEnumerable<IUserDefinedInformationEditItem> value)
        {
            //実行前のリストを確認して削除処理がないかチェックする処理
            SetRefCountForDeleteItem(value);

            //測定、ドキュメントパネルのリストへ反映処理
            _listDataOnMeasure.Clear();
            foreach (IUserDefinedInformationEditItem item in value)
            {
                if (item != null)
                {
                    //登録数をリストに反映
                    SetRefCountListDataOnMeasure(item);

                    item.ApplyToSource();
                    // The measurement list is rebuilt in edit-list order, and null entries are
                    // skipped.
                    _listDataOnMeasure.Add(item.Source);
                }
            }
            // One notification is raised after the whole rebuild, not one per item.
            _listDataOnMeasure.IssueValueChanged();
            IsModifiedCombobox = false;
        }

        /// <summary>
        /// ユーザー定義情報を追加します。
        /// </summary>
        /// <param name="additem">ユーザー定義情報追加メソッドで追加されたユーザー定義情報</param>
        private void AddUserDefinedInformation(UserDefinedInformationRecord additem)
        {
            // A fresh value object is created from the record, so it is independent of any value
            // already on the measurement.
            IUserDefinedInformation add_userdefinedinformation = additem.CreateUserDefinedInformation();
            IUserDefinedInformationEditItem edit_added_item = CreateUserDefinedInformationEditItem(add_userdefinedinformation, false);
            // Default values from the record are applied right away, so a newly added item starts
            // filled in.
            edit_added_item.SetItemDefaultValue(add_userdefinedinformation);
            // Property changes on added items are raised again under the same name as this view
            // model's own changes.
            edit_added_item.PropertyChanged += UserDefinedInformationItemPropertyChanged;
            UserDefinedInformationEditItems.Value.Add(edit_added_item);
            // The collection instance does not change, so this explicit raise is what makes
            // AddCommand re-check the maximum count.
            RaisePropertyChanged(nameof(UserDefinedInformationEditItems));
            // Recomputed after each add, so the scroll bar appears once the count passes
            // _viewRowCount.
            VerticalScrollBarVisibility = IsVerticalScrollBarVisibility();
        }

        /// <summary>
        /// ユーザー定義情報を削除します。
        /// </summary>
        private void DeleteUserDefinedInformation()
        {
            // Removes the selected item by reference; the selection itself is left as it was.
            UserDefinedInformationEditItems.Value.Remove(SelectedUserDefinedInformationItems);
            RaisePropertyChanged(nameof(UserDefinedInformationEditItems));
            VerticalScrollBarVisibility = IsVerticalScrollBarVisibility();
        }

        /// <summary>
        /// ユーザー定義情報のプロパティが変更されたときの処理を行います。
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void UserDefinedInformationItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// 確認メッセージを表示する
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public bool OpenConfirmDialog(string title, string message = "")
        {
            // Starts as the enum's default value and becomes Yes only inside the callback, so the
            // method returns true only if the callback has run by the time Raise returns and
            // reported Yes; No is the default button.
            var confirmButtonResult = new WelrevelStandardButton();
            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(message,
                title, WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.Low), request =>
                {
                    confirmButtonResult = new WelrevelStandardButton();
                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        confirmButtonResult = request.ButtonResult;
                    }
                });

            // 「はい」が押されたら
            if (WelrevelStandardButton.Yes == confirmButtonResult)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 追加ボタンを押下できるか取得するメソッド
        /// </summary>
        /// <returns>押下できる：ture 押下できない：false</returns>
        private bool IsEnableAddButton()
        {
            // Add is disabled once the list reaches USER_DEFINED_INFORMATION_LIST_MAX_COUNT items.
            return UserDefinedInformationEditItems.Value.Count() < UserDefinedInformationList.USER_DEFINED_INFORMATION_LIST_MAX_COUNT;
        }

        /// <summary>
        /// 登録するアイテム数が表示するアイテム数を超えているか
        /// </summary>
        /// <returns>超えている：true 超えていない：false</returns>
        private bool IsVerticalScrollBarVisibility()
        {
            // For example, with _viewRowCount 5, six items show the scroll bar and five do not.
            return UserDefinedInformationEditItems.Value.Count() > _viewRowCount;
        }

        //////////////////////////////////////////////////////////////////////////////////////////////////
        //UnitTest
        public void UnitTest_ApplyUserDefinedInformation(IEnumerable<IUserDefinedInformationEditItem> value)
        {
            // Runs the full apply path: delete counting, rebuild of the measurement list,
            // notification and reset of the combobox flag.
            ApplyUserDefinedInformation(value);
        }

        public void UnitTest_SetRefCountListDataOnMeasure(IUserDefinedInformationEditItem item)
        {
            // Subject to the same settings-process flags as a real apply.
            SetRefCountListDataOnMeasure(item);
        }

        public void UnitTest_SetRefCountForDeleteItem(IEnumerable<IUserDefinedInformationEditItem> values)
        {
            // Compares against the current _listDataOnMeasure, so tests need that list filled
            // before calling.
            SetRefCountForDeleteItem(values);
        }
    }
}
