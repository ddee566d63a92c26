/*
 * Collects data tags and user-defined information that are set once in a dialog, and hands them
 * back to the caller as a Result. The constructor copies the incoming tags and candidate names
 * into new collections and builds two child view models: one for tag editing and one for
 * user-defined information. The child for user-defined information is told to disable editing when
 * the session lacks the feature. OperationCommand runs Operate, which writes the edited values
 * back into the source information objects, stores the Result and then raises CloseHandler.
 * CancelCommand raises the same event without touching the Result, so after a cancel GetResult
 * returns null unless Operate ran earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataAddtionalInformationOneTimeSettingViewModel : BindableBase
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public class Result
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="dataTags">データタグ</param>
            /// <param name="userDefInfos">ユーザー定義情報</param>
            public Result(DataTag[] dataTags, IUserDefinedInformation[] userDefInfos)
            {
                DataTags = dataTags;
                UserDefinedInformations = userDefInfos;
            }

            private DataTag[] _dataTags;
            public DataTag[] DataTags { get => _dataTags; set => _dataTags = value; }

            private IUserDefinedInformation[] _userDefinedInformations;

            public IUserDefinedInformation[] UserDefinedInformations { get => _userDefinedInformations; set => _userDefinedInformations = value; }

        }

        /// <summary>
        /// 処理結果オブジェクト取得
        /// </summary>
        /// <returns>処理結果</returns>
        public Result GetResult()
        {
            // Null until Operate has run; the cancel path never assigns it.
            return this._result;
        }

        private Result _result;

        /// <summary>
        /// 画面を閉じる時に発生するイベント
        /// </summary>
        public event EventHandler CloseHandler;

        /// <summary>
        /// 完了ボタンまたは、キャンセルボタンが押されたら、発生するイベント。
        /// </summary>
        /// <param name="b">完了ボタンまたは、キャンセルボタン</param>
        protected void CallCloseHandler(bool b)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a null invocation; both
            // buttons send listeners the same empty EventArgs.
            EventHandler handler = CloseHandler;
            handler?.Invoke(this, new EventArgs());
        }

        private readonly ICommand _OperationCommand;
        private readonly ICommand _CancelCommand;
        private readonly DataTagControlViewModel dataTagControlViewModel;
        private readonly UserDefinedInformationsViewModel userDefinedInformationsViewModel;
        /// <summary>
        /// Read once from the session at construction; later changes to the session's features are
        /// not seen by this dialog.
        /// </summary>
        private readonly bool userDefinedInformationEnable;

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataTags">データタグ</param>
        /// <param name="tagCandidates">選択可能データタグの名称</param>
        /// <param name="userDefinedInformations">ユーザー定義情報</param>
        /// <param name="userDefinedInformationList">選択可能なユーザー定義情報の候補の一覧</param>
        /// <param name="isEnableToDeleteUserDefList">ユーザー情報削除可能フラグリスト</param>
        /// <param name="sessionInfo">セッション情報</param>
        public DataAddtionalInformationOneTimeSettingViewModel(DataTag[] dataTags, string[] tagCandidates, UserDefinedInformations userDefinedInformations, UserDefinedInformationList userDefinedInformationList, Dictionary<DataGUID, bool> isEnableToDeleteUserDefList, SessionInfo sessionInfo)
        {
            // The tags go into a new collection owned by the tag view model, and Operate later
            // reads the edited tags back from that collection.
            DataTagCollection tags = new DataTagCollection();
            foreach (DataTag tag in dataTags)
            {
                tags.AddDataTag(tag);
            }

            // The candidate names are wrapped in an ObservableCollection so the tag view model can
            // bind them as choices.
            ObservableCollection<string> candidates = new ObservableCollection<string>();
            foreach (string candidate in tagCandidates)
            {
                candidates.Add(candidate);
            }

            // TagNameList is taken after every incoming tag has been added, so it lists exactly
            // the starting tags.
            dataTagControlViewModel = new DataTagControlViewModel(tags, tags.TagNameList(), candidates);
            userDefinedInformationEnable = sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_InputInformationAtMeasuremant);
            // The last argument is the negation of UserDefinedInfoEnable, and that property reads
            // the field assigned on the line above. The order therefore matters: swapping the two
            // lines would pass the field's default of false, negated to true.
            userDefinedInformationsViewModel = new UserDefinedInformationsViewModel(userDefinedInformations, userDefinedInformationList, 3 /* rows shown, as in the data property view */, false, !UserDefinedInfoEnable);

            // Both commands can always execute, so the buttons are never disabled through the
            // commands.
            this._OperationCommand = new DelegateCommand(Operate, () => true);
            this._CancelCommand = new DelegateCommand(Cancel, () => true);
        }
        #endregion Constructor

        #region Command

        /// <summary>
        /// 完了ボタンのコマンド。
        /// </summary>
        public ICommand OperationCommand
        {
            get
            {
                return this._OperationCommand;
            }
        }

        /// <summary>
        /// キャンセルボタンのコマンド。
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this._CancelCommand;
            }
        }
        #endregion Command

        #region Property
        /// <summary>
        /// DataTagControlベースのビューモデル
        /// </summary>
        public DataTagControlViewModel DataTagControlViewModel
        {
            get
            {
                return dataTagControlViewModel;
            }
        }

        /// <summary>
        /// ユーザー定義情報編集用のビューモデル
        /// </summary>
        public UserDefinedInformationsViewModel UserDefinedInformationsViewModel { get => userDefinedInformationsViewModel; }

        /// <summary>
        /// ユーザー定義情報機能の設定
        /// </summary>
        public bool UserDefinedInfoEnable { get => userDefinedInformationEnable; }
        #endregion Property

        #region Method

        /// <summary>
        /// 一括設定画面で完了ボタンを押した時に行われる処理。
        /// </summary>
        private void Operate()
        {
            // The result tags are the current contents of the tag view model's collection, so they
            // include any additions and removals made in the dialog.
            DataTag[] retDataTags = this.DataTagControlViewModel.DataTags.DataTags.ToArray();
            // These are the Source objects of the edit items, in the items' order. The loop below
            // assigns values into these same instances, so the Result carries the original
            // objects, updated in place.
            IUserDefinedInformation[] userDefInfos = this.UserDefinedInformationsViewModel.UserDefinedInformationEditItems.Value.Select(x => x.Source).ToArray();
            // Each source is handled by its concrete type: text, selection or numeric. A source of
            // any other type keeps its existing value.
            for (int i = 0; i < userDefInfos.Length; i++)
            {
                UserDefinedTextInfo textinfo = userDefInfos[i] as UserDefinedTextInfo;
                if (textinfo != null)
                {
                    // The edit item is matched by comparing Source.Item with this entry's Item,
                    // and the first match wins. The cast requires that an item whose source is
                    // text is a TextUserDefinedInformationEditItem; the selection and numeric
                    // branches below follow the same pattern.
                    TextUserDefinedInformationEditItem item = (TextUserDefinedInformationEditItem)this.UserDefinedInformationsViewModel.UserDefinedInformationEditItems.Value.Where(x => x.Source.Item == userDefInfos[i].Item).FirstOrDefault();
                    textinfo.Value = item.Value;
                }
                else
                {
                    UserDefinedSelectionInfo selectioninfo = userDefInfos[i] as UserDefinedSelectionInfo;
                    if (selectioninfo != null)
                    {
                        SelectionUserDefinedInformationEditItem selection = (SelectionUserDefinedInformationEditItem)this.UserDefinedInformationsViewModel.UserDefinedInformationEditItems.Value.Where(x => x.Source.Item == userDefInfos[i].Item).FirstOrDefault();
                        selectioninfo.Value = selection.Value;
                    }
                    else
                    {
                        UserDefinedNumericInfo numericinfo = userDefInfos[i] as UserDefinedNumericInfo;
                        if (numericinfo != null)
                        {
                            NumericUserDefinedInformationEditItem numeric = (NumericUserDefinedInformationEditItem)this.UserDefinedInformationsViewModel.UserDefinedInformationEditItems.Value.Where(x => x.Source.Item == userDefInfos[i].Item).FirstOrDefault();
                            numericinfo.Value = numeric.Value;
                        }
                    }
                }
            }

            // The Result is built only after every value has been copied, so it reflects the final
            // edits.
            _result = new Result(retDataTags, userDefInfos);

            // _result is already set when the event fires, so a handler can call GetResult from
            // inside the event.
            CallCloseHandler(true);
        }

        /// <summary>
        /// キャンセルボタンを押した時に行われる処理。
        /// </summary>
        private void Cancel()
        {
            // _result is left unchanged here, so the caller tells a cancel apart by GetResult
            // still returning null.
            CallCloseHandler(false);
        }
        #endregion Method
    }
}
