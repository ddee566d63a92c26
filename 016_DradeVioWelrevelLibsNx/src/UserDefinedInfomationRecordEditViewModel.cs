/*
 * Drives the dialog for creating or editing one user-defined information record. The constructor
 * loads the given record, or blank values when it is null, into bindable fields through
 * SetRecordParameters. SetRecordParameters fills the choice grid and default-value choices via
 * SetSelectionList and decides which fields may be edited via SetComponentEditability. The
 * constructor then wires the close, OK, add and delete commands, each re-querying its enablement
 * when the properties it observes change. On OK, a new record whose name is already registered is
 * refused with a warning; otherwise registration is handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ユーザー定義情報記録アイテム編集ビューモデル
    /// </summary>
    public class UserDefinedInfomationRecordEditViewModel : UserDefinedInfoItemEditBaseViewModel
    {

        // ====================================================================
        // コンストラクタ、デストラクタ
        // ====================================================================

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="record">表示する記録データ</param>
        /// <param name="currentRegisteredList">構成済のユーザー定義情報記録集</param>
        public UserDefinedInfomationRecordEditViewModel(UserDefinedInformationRecord record = null, IEnumerable<UserDefinedInformationRecord> currentRegisteredList = null)
            : base()
        {
            this.IsCanceled = true;
            this.AddSelectionItemTextBox = string.Empty;
            // Both collections must exist before SetRecordParameters runs, because
            // SetSelectionList clears or appends to SelectList.
            this.SelectList = new ObservableCollection<SelectionListDataGridItem>();
            this.DeleteSelectItemList = new ObservableCollection<SelectionListDataGridItem>();

            // 構成済アイテム取得
            this.CurrentRegisteredRecords = currentRegisteredList;

            // コンボボックスデータの準備
            this.InitializeValueTypeCombobox();

            // 表示レコードの設定
            this.SetRecordParameters(record);

            // メッセージインタラクション
            this.MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // 「閉じる」ボタンコマンド
            this.CloseButtonCommand = new DelegateCommand(this.ExecCloseWindow);

            // 「OK」ボタンコマンド
            this.OkButtonCommand = new DelegateCommand(this.ExecRecordRegistration, this.IsEnableOkButton)
                .ObservesProperty(() => this.ItemName)
                .ObservesProperty(() => this.ItemType)
                .ObservesProperty(() => this.IsExistSelectListItem);

            // 「追加」ボタンコマンド
            this.AddNewSelectionButtonCommand = new DelegateCommand(this.ExecAddSelection, this.IsEnableButtonAddSelection).ObservesProperty(() => this.AddSelectionItemTextBox).ObservesProperty(() => this.SelectList.Count);

            // 「削除」ボタンコマンド
            this.DeleteSelectionItemButtonCommand = new DelegateCommand(this.ExecDeleteSelectionListItem, this.IsEnableDeleteButton).ObservesProperty(() => this.SelectedSelectionItemName);

            // プルダウンリストが存在するか
            if (this.SelectList.Count < 1)
            {
                // This is evaluated after SetRecordParameters has filled SelectList, so a loaded
                // record with choices starts with the flag true. The OK command re-queries its
                // enablement whenever this flag changes.
                this.IsExistSelectListItem = false;
            }
            else
            {
                this.IsExistSelectListItem = true;
            }

            this.InitializeDefaultSelectListComboBoxList();
        }

        /// <summary>
        /// Can-execute check for the delete command, re-queried whenever SelectedSelectionItemName
        /// changes. Deleting is allowed only while a choice name is selected, that is, while it is
        /// non-null.
        /// </summary>
        private bool IsEnableDeleteButton()
        {
            if (SelectedSelectionItemName == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }





        // ====================================================================
        // publicメソッド
        // ====================================================================

        /// <summary>
        /// 表示レコードを設定
        /// </summary>
        /// <param name="record">表示する記録データ</param>
        private void SetRecordParameters(UserDefinedInformationRecord record)
        {
            // コンボボックスデータの初期化
            InitializeDefaultSelectListComboBoxList();

            // 表示レコードの設定
            if (record == null)
            {
                // 新規データ
                this.IsNewItem = true;
                // A new record has no stored id, so the id field shows the localized label from
                // the New resource instead.
                this.RecordId = TheGlobalization.Default.T(Properties.Resources.New);
                this.ItemName = string.Empty;
                this.ItemType = 0;
                this.ItemDefaultValue = string.Empty;
                // Passing null selects each helper's new-record branch: name and type become
                // editable, the add-choice text box is disabled and the choice list is emptied.
                this.SetComponentEditability(null);
                this.SetSelectionList(null);
                this.Comment = string.Empty;
                this.RegisteredDate = string.Empty;
            }
            else
            {
                // 保有データを参照
                this.IsNewItem = false;
                // The numeric id and GUID are joined by a slash; for example, Id 12 gives "12/"
                // followed by the GUID's string form.
                this.RecordId = record.Id.ToString() + "/" + record.GUID.AsString();
                this.ItemName = record.ItemName;
                this.ItemType = (int)record.ItemType;
                this.ItemDefaultValue = record.ItemDefaultValue;
                // Editability depends on whether the record is stored (Id 0 or not), and the
                // add-choice text box depends on its item type.
                this.SetComponentEditability(record);
                this.SetSelectionList(record);
                this.Comment = record.Comment;
                this.RegisteredDate = record.RegisteredDate;
            }

            // Runs after ItemType has been assigned in both branches, so it sees the type just
            // loaded.
            this.SetItemTypeForVisibility();
            // Cleared last, after every field is assigned, so loading a record leaves the dialog
            // unedited.
            this.IsEdited = false;
        }

        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        public void ExecRecordRegistration()
        {
            // Duplicate names are refused only for new items, and the check is skipped when no
            // registered list was supplied. The comparison is exact and case-sensitive, so "Size"
            // against an existing "size" passes.
            if (this.CurrentRegisteredRecords != null && this.CurrentRegisteredRecords.Any(i => i.ItemName == this.ItemName) && this.IsNewItem)
            {
                string caption = TheGlobalization.Default.T(Properties.Resources.Warning);
                string message = TheGlobalization.Default.T(Properties.Resources.UserDefinedInfoListAlreadyRegistered);
                this.ErrorMessage(message, caption);
                // Returning here skips the base registration entirely.
                return;
            }
            
            base.ExecRecordRegistration();

        }


        /// <summary>
        /// 選択肢リストを表示用に整形してメンバにセットする
        /// </summary>
        /// <param name="record">編集対象のユーザー定義情報記録</param>
        private void SetSelectionList(UserDefinedInformationRecord record)
        {
            // data null check
            if (record == null || (record.SelectListEntities == null || record.SelectListEntities.SelectList.Count == 0))
            {
                // A missing record, a missing entity set or an empty choice dictionary all leave
                // the grid empty.
                SelectList.Clear();
                return;
            }

            // Each stored choice becomes one grid row, in the order the dictionary's Values
            // enumerate, and its name is also added to the default-value choices.
            foreach (var item in record.SelectListEntities.SelectList.Values)
            {
                SelectionListDataGridItem dataItem = new SelectionListDataGridItem();

                dataItem.ItemName = item.ValueName;
                dataItem.GUID = item.GUID;
                dataItem.DBID = item.DBID;
                dataItem.RefCount = item.RefCount;

                // 記録写真データで使われたユーザー定義情報に紐付いた選択肢は、編集不可にする
                if (item.IsRegisteredDB)
                {
                    // Choices already registered in the database keep their name fixed but stay
                    // deletable; unregistered ones can be renamed and deleted.
                    dataItem.IsEditable = false;
                    dataItem.IsDeletable = true;
                }
                else
                {
                    dataItem.IsEditable = true;
                    dataItem.IsDeletable = true;
                }

                SelectList.Add(dataItem);
                AddDefaultSelectListComboBoxList(dataItem.ItemName);
            }

        }


        /// <summary>
        /// コンポーネントの編集可否を選択肢リスト情報に応じて決定する
        /// ユーザー定義情報タイプの場合に必要
        /// </summary>
        /// <param name="record">編集対象のユーザー定義情報記録</param>
        /// <remarks>DBからSelecList情報を参照できるのはSetSelectionListメソッドを実行後。</remarks>
        private void SetComponentEditability(UserDefinedInformationRecord record)
        {
            // There are three cases: null means a new record, Id 0 means an item not yet stored,
            // and any other Id means a stored record.
            if (record == null)
            {
                // 新規作成の場合、名前とタイプは編集可能
                this.IsEditableName = true;
                this.IsEditableType = true;
                // Only a new record starts with the add-choice text box disabled; the other two
                // cases decide it from the record's item type.
                this.IsEnableAddSelectionTextbox = false;
            }
            else if (record.Id == 0)
            {
                // 未記録のデータは名前のみ編集可能
                this.IsEditableName = true;
                this.IsEditableType = false;
                this.SetAddSelectionTextboxEnable(record.ItemType);
            }
            else
            {
                // 記録したデータは編集操作無効
                this.IsEditableName = false;
                this.IsEditableType = false;
                this.SetAddSelectionTextboxEnable(record.ItemType);
            }
        }

        /// <summary>
        /// 単体テスト用表示レコード設定
        /// </summary>
        public void UnitTest_SetRecordParameters(UserDefinedInformationRecord record)
        {
            // Exposes the private loader so tests can call it directly.
            this.SetRecordParameters(record);
        }

        /// <summary>
        /// 単体テスト用コンポーネント編集可否設定
        /// </summary>
        public void UnitTest_SetComponentEditability(UserDefinedInformationRecord record)
        {
            // Lets tests reach all three editability branches by passing null, an Id 0 record or a
            // stored record.
            this.SetComponentEditability(record);
        }
    }







}
