using System;

namespace DradeVio.Welrevel.Libs.Runtime.Request
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// SimpleProgressDialogを表示する場合に使用するリクエストクラスを提供します
    /// </summary>
    public class SimpleProgressRequest : IWelrevelRequest
	{
        #region Readonly Variables

        /// <summary>
        /// ダイアログのタイトルを保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        private readonly string _title;

        /// <summary>
        /// プログレスバーのタイプを保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is indeterminate; otherwise, <c>false</c>.
        /// </value>
        private readonly bool _isIndeterminate;

		/// <summary>
		/// プログレスバーの更新表示メッセージのリストを保持します
		/// 更新開始後には編集不可とします
		/// </summary>
		private readonly string[] _messages;

		/// <summary>
		/// プログレスバーのメッセージ表示枠に初期表示するメッセージを保持します
		/// 更新開始後には編集不可とします
		/// </summary>
		private readonly string _messageProgress;

		/// <summary>
		/// プログレスバーの初期値を保持します
		/// 更新開始後には編集不可とします
		/// </summary>
		private readonly double _initialValue;

		/// <summary>
		/// プログレスバーの最大値を保持します
		/// 更新開始後には編集不可とします
		/// </summary>
		private readonly double _maximum;

		/// <summary>
		/// プログレスバーの最小値を保持します
		/// 更新開始後には編集不可とします
		/// </summary>
		private readonly double _minimum;

        /// <summary>
        /// 処理完了時にダイアログを自動的に閉じるかどうかを保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        private readonly bool _autoClose;

        /// <summary>
        /// 中止ボタン押下時に、中止確認ダイアログを表示する必要がある場合の
        /// 中止確認ダイアログに表示する文言を音声データとしたウインドウ内の
        /// データ名の配列を保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        private readonly string[] _cancelConfirmTitleMessage;

		/// <summary>
        /// 処理完了時に実行するアクションを実装したデリゲートを保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        private readonly Action _completedAction;

        /// <summary>
        /// 中止確認ダイアログで中止を選択した時に実行するアクションを実装したデリゲートを保持します
        /// 更新開始後には編集不可とします
        /// </summary>
        private readonly Action _canceledAction;
		
		#endregion // Readonly Variables

		#region Non-Readonly Variables
		/// <summary>
		/// プログレスバー内に表示するメッセージを生成するコールバックオブジェクト
		/// </summary>
		private IProgressChanged _progressChangedObject;

        /// <summary>
        /// このリクエスト要求の結果値を格納します
        /// </summary>
        private bool _result;

		#endregion // Non-readonly Variables


		#region constructor
		/// <summary>
		/// 指定値でインスタンスを生成します
		/// </summary>
		/// <param name="title">プログレスバーを表示するダイアログの表示名を格納します</param>
		/// <param name="messages">プログレスバーのメッセージ表示枠に表示するメッセージの配列を格納します</param>
		/// <param name="messageProgress">プログレスバーのメッセージ表示枠に表示するメッセージを格納します</param>
		/// <param name="minimum">プログレスバーの最小値を格納します</param>
		/// <param name="maximum">プログレスバーの最大値を格納します</param>
		/// <param name="initialValue">プログレスバーの初期値を格納します</param>
		/// <param name="progressChangedObject">プログレスバー内に表示するメッセージを生成
		/// するコールバックオブジェクトを格納します</param>
		/// <param name="completedAction">処理完了時に実行するアクションを実装したデリゲートを格納します</param>
		/// <param name="canceledAction">中止確認ダイアログで"中止"を選択した時に実行するアクションを
		/// 実装したデリゲートを格納します</param>
		/// <param name="autoClose">処理完了時にダイアログを自動的に閉じるかどうかを格納します</param>
		/// <param name="cancelConfirmTitleMessage">中止ボタン押下時に、中止確認ダイアログを表示する必要が
		/// ある場合の中止確認ダイアログに表示する文言を音声データとしたウインドウ内のデータ名の配列を格納します</param>
		public SimpleProgressRequest(
            string title,
            string[] messages,
            string messageProgress,
            double minimum,
            double maximum,
            double initialValue,
            IProgressChanged progressChangedObject,
            Action completedAction,
            Action canceledAction,
            bool autoClose,
            string[] cancelConfirmTitleMessage)
        {
            // No bar type is taken here, so _isIndeterminate is never assigned and IsIndeterminate
            // is always false.
            _title = title;
            // Arrays are stored by reference; readonly only protects the field, not the array
            // elements.
            _messages = messages;
			_messageProgress = messageProgress;
            // Minimum, maximum and initial value are stored without any range check.
            _minimum = minimum;
            _maximum = maximum;
            _initialValue = initialValue;
			_cancelConfirmTitleMessage = cancelConfirmTitleMessage;
			_autoClose = autoClose;
            // Set through the property because this callback stays replaceable after construction.
            ProgressChangedObject = progressChangedObject;
            _completedAction = completedAction;
            _canceledAction = canceledAction;
		}
		#endregion // constructor

		#region public property

		#region Readonly
		/// <summary>
		/// ダイアログのタイトルを取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		public string Title
		{
			// Getter only: assignment is a compile error, not a run-time exception.
			get { return _title; }
		}

		/// <summary>
		/// プログレスバーメッッセージのリストを取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		public string[] Messages
		{
			// Returns the caller's array instance; element changes are shared.
			get { return _messages; }
		}

        /// <summary>
        /// プログレスバーの初期メッセージを取得します
        /// 変更を行った際にはExceptionが発生します
        /// </summary>
        public string MessageProgress
		{
			get { return _messageProgress; }
		}

		/// <summary>
		/// プログレスバータイプを判定する結果を取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is indeterminate; otherwise, <c>false</c>.
		/// </value>
		public bool IsIndeterminate
		{
			// Always false, because the constructor never sets _isIndeterminate.
			get { return _isIndeterminate; }
		}

		/// <summary>
		/// プログレスバーの初期値を取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		public double InitialValue
		{
			get { return _initialValue; }
		}

		/// <summary>
		/// プログレスバーの最大値を取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		public double Maximum
		{
			get { return _maximum; }
		}

		/// <summary>
		/// プログレスバーの最小値を取得します
		/// 変更を行った際にはExceptionが発生します
		/// </summary>
		public double Minimum
		{
			get { return _minimum; }
		}

        /// <summary>
        /// ダイアログの自動終了状態を取得します
        /// 変更を行った際にはExceptionが発生します
        /// </summary>
        public bool AutoClose
		{
			get { return _autoClose; }
		}

        /// <summary>
        /// キャンセルボタン押下時の確認メッセージの配列を取得します
        /// 変更を行った際にはExceptionが発生します
        /// </summary>
        public string[] CancelConfirmTitleMessage
		{
			get { return _cancelConfirmTitleMessage; }
		}

        /// <summary>
        /// 処理完了時に実行するアクションを実装したデリゲートを取得します
        /// 変更を行った際にはExceptionが発生します
        /// </summary>
        public Action CompletedAction
		{
			// May be null; the constructor does not check it.
			get { return _completedAction; }
		}

        /// <summary>
        /// 中止確認ダイアログで"中止"を選択した時に実行するアクションを実装したデリゲートを取得します
        /// 変更を行った際にはExceptionが発生します
        /// </summary>
        public Action CanceledAction
		{
			get { return _canceledAction; }
		}
        #endregion // Readonly

        #region NoN-Readonly

        /// <summary>
        /// プログレスバーメッセージを指定したメッソドを取得、設定します
        /// </summary>
        public IProgressChanged ProgressChangedObject
		{
			get { return _progressChangedObject; }
			// Can be replaced while the dialog runs; readers should fetch it each time.
			set { _progressChangedObject = value; }
		}

        /// <summary>
        /// 依頼の結果値を取得、設定します
        /// </summary>
        public bool Result
        {
            get { return _result; }
            // Defaults to false until the dialog sets it, so an unset result reads the same as a
            // false outcome.
            set { _result = value; }
        }
        #endregion // NoN-Readonly

        #region public enum

        /// <summary>
        /// プログレスバータイプを列挙します
        /// </summary>
        public enum ProgressBarTypeEnum
		{
			/// <summary>
			/// Determinant
			/// </summary>
			Determinate  = 1,

			/// <summary>
			/// Indeterminant
			/// </summary>
			Indeterminate  = 2,
		}

        #endregion // public enum

        #endregion // public property
    }
}
