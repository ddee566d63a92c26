/*
 * Backs a dialog in which the user picks one record from a user-defined information list. The
 * constructor wraps each record of the list in a combo box item labelled with its item name.
 * Choosing an item sets IsUserDefinitionFieldSelected, which the OK command observes to decide
 * whether it is enabled. OK stores the chosen record in SelectedRecord and clears IsCanceled,
 * while cancel sets IsCanceled to true. Both then call the CloseWindow delegate if one is set.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;

#pragma warning disable 1591

namespace DradeVio.Welrevel.Libs.Nx
{
    public class UserDefinedInformationAdditionalViewModel : BindableBase
    {
        #region フィールド、プロパティ

        /// <summary>
        /// ウィンドウを閉じる処理が行われたか
        /// </summary>
        private bool _isCanceled;
        /// <summary>
        /// Starts true and is cleared only by the OK command, so the window closing any other way
        /// reports a cancel.
        /// </summary>
        public bool IsCanceled {
            get { return this._isCanceled; }
            private set { this._isCanceled = value; }
        }



        /// <summary>
        /// 閉じるメソッド
        /// </summary>
        private Action _closeWindow;
        /// <summary>
        /// Supplied from outside; both commands skip the call when it is null and only update their
        /// state.
        /// </summary>
        public Action CloseWindow {
            get { return this._closeWindow; }
            set { this._closeWindow = value; }
        }

        /// <summary>
        /// 「キャンセル」ボタンコマンド
        /// </summary>
        private DelegateCommand _cancelButtonCommand;
        public DelegateCommand CancelButtonCommand {
            get { return this._cancelButtonCommand; }
            private set { this._cancelButtonCommand = value; }
        }

        /// <summary>
        /// 「OK」ボタンコマンド
        /// </summary>
        private DelegateCommand _okButtonCommand;
        public DelegateCommand OkButtonCommand {
            get { return this._okButtonCommand; }
            private set { this._okButtonCommand = value; }
        }

        /// <summary>
        /// ユーザー定義情報のリストデータ
        /// </summary>
        private UserDefinedInformationList _infoListData;

        /// <summary>
        /// コンポボックス用データ
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> _userDefinedInfoList;
        public ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> UserDefinedInfoList {
            get { return this._userDefinedInfoList; }
            private set { this._userDefinedInfoList = value; }
        }



        /// <summary>
        /// 選択された記録
        /// </summary>
        private UserDefinedInformationRecord _selectedRecord;
        /// <summary>
        /// Plain property without change notification. It stays null until the OK command sets it
        /// from the selected combo box item.
        /// </summary>
        public UserDefinedInformationRecord SelectedRecord {
            get { return this._selectedRecord; }
            set { this._selectedRecord = value; }
        }



        private object _selectedUserDefinedInfo;  
        /// <summary>
        /// Typed as object; the OK command uses it only when it is a combo box item wrapping a
        /// record.
        /// </summary>
        public object SelectedUserDefinedInfo {
            get { return this._selectedUserDefinedInfo; }
            set
            {
                SetProperty(ref this._selectedUserDefinedInfo, value);

                // Keeps the flag in step with the selection: any non-null value enables OK, and
                // null disables it.
                if(value == null)
                    IsUserDefinitionFieldSelected = false;
                else
                    IsUserDefinitionFieldSelected = true;
            }
        }

        private bool _isUserDefinitionFieldSelected;
        /// <summary>
        /// Raises change notification through SetProperty, which makes the OK command re-query
        /// IsEnableSaveButton.
        /// </summary>
        public bool IsUserDefinitionFieldSelected {
            get { return this._isUserDefinitionFieldSelected; }
            set { SetProperty(ref this._isUserDefinitionFieldSelected, value); }
        }

        #endregion フィールド、プロパティ



        public UserDefinedInformationAdditionalViewModel(UserDefinedInformationList infoListData)
        {
            // コンポーネントの初期化
            this.IsCanceled = true;
            this.SelectedRecord = null;
            // The list must be non-null, because InitializeComboBox reads its Records straight
            // away.
            this._infoListData = infoListData;

            // 「キャンセル」ボタンコマンド
            this.CancelButtonCommand = new DelegateCommand(this.ExecuteCancelButtonProcess);

            // 「OK」ボタンコマンド
            this.OkButtonCommand = new DelegateCommand(this.ExecuteOkButtonProcess, this.IsEnableSaveButton)
                .ObservesProperty(() => IsUserDefinitionFieldSelected);

            // comboboxデータをセット
            this.InitializeComboBox();
        }

        private void InitializeComboBox()
        {
            this.UserDefinedInfoList = new ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>>();
            // Items follow the enumeration order of the Records dictionary's Values, and each
            // carries the record itself as its value.
            foreach (UserDefinedInformationRecord record in this._infoListData.Records.Values)
            {
                this.UserDefinedInfoList.Add(new WelrevelComboBoxItem<UserDefinedInformationRecord>(record, record.ItemName));
            }
        }

        private void ExecuteOkButtonProcess()
        {
            // コンボボックスの値を選択肢にセット
            WelrevelComboBoxItem<UserDefinedInformationRecord> tmp = this.SelectedUserDefinedInfo as WelrevelComboBoxItem<UserDefinedInformationRecord>;
            // A selection of any other type leaves SelectedRecord unchanged, yet the dialog still
            // closes as not canceled.
            if (tmp != null)
            {
                this.SelectedRecord = tmp.Value;
            }

            this.IsCanceled = false;
            if (this.CloseWindow != null)
            {
                this.CloseWindow();
            }
        }

        private bool IsEnableSaveButton()
        {
            return IsUserDefinitionFieldSelected;
        }

        private void ExecuteCancelButtonProcess()
        {
            // SelectedRecord is not cleared here; only the canceled flag records the outcome.
            this.IsCanceled = true;
            if (this.CloseWindow != null)
            {
                this.CloseWindow();
            }
        }


    }
}
