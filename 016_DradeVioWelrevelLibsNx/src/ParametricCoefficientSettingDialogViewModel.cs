/*
 * Backs a dialog that edits up to three groups of L, C and H parametric coefficients held in a
 * LegacyParametricCoefficientCollection. The constructor copies the entries, in key enumeration
 * order, into nine slot fields. From the entry count, the color-difference equation and the
 * read-only flag it also works out which groups are visible, their titles and which of L, C and H
 * are editable. Editing any slot property sets IsChanged through the OnPropertyChanged override.
 * GetParametricCoefficients writes the slots back, in the same key order, into the collection
 * returned by DeepClone and clears IsChanged. CloseConfirmation asks the user through
 * MyMessageWindowRequest whether to discard unapplied values.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class ParametricCoefficientSettingDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Source collection passed to the constructor. Its key enumeration order decides which
        /// entry fills slot 1, 2 or 3, and InitializeInputValue and GetParametricCoefficients walk
        /// it in the same order so the slots map back to the same keys.
        /// </summary>
        private LegacyParametricCoefficientCollection _parametricCoefficients;
        /// <summary>
        /// Decides in InitializeInputItem which components are editable: CMC unlocks L and C only,
        /// DE1994 and DE2000 unlock all three, and any other value locks all three.
        /// </summary>
        private SensorColorDifferenceEnum _equation;
        #region 変数
        /// <summary>
        /// When true, InitializeInputItem leaves IsEnabledL, IsEnabledC and IsEnabledH all false
        /// whatever the equation is.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// One backing field per group and component, nine in all. Slots with no matching
        /// collection entry keep their default of 0.
        /// </summary>
        private double _parametricCoefficientL1;
        private double _parametricCoefficientC1;
        private double _parametricCoefficientH1;
        private double _parametricCoefficientL2;
        private double _parametricCoefficientC2;
        private double _parametricCoefficientH2;
        private double _parametricCoefficientL3;
        private double _parametricCoefficientC3;
        private double _parametricCoefficientH3;

        //Messageboxの結果を受け取るためのリクエスト格納用
        readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageBoxReqest;

        #endregion 変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parametricCoefficients">パラメトリック係数コレクション</param>
        /// <param name="equation">色差の式</param>
        /// <remarks></remarks>
        public ParametricCoefficientSettingDialogViewModel(LegacyParametricCoefficientCollection parametricCoefficients, SensorColorDifferenceEnum equation, bool isReadOnly)
        {
            // The three Initialize calls below all read these fields, so they must be assigned
            // first.
            _parametricCoefficients = parametricCoefficients;
            _equation = equation;
            _isReadOnly = isReadOnly;
            _myMessageBoxReqest = new WelrevelInteractionRequest<MessageWindowRequest>();

            IsChanged = false;
            InitializeInputItem();
            InitializeTitle();
            // Visibility and editability are set before the values are loaded. Loading is last and
            // does not disturb the IsChanged value set just above.
            InitializeInputValue();
        }
        #endregion コンストラクタ

        #region プロパティ

        /// <summary>
        /// MessageBoxを呼び出す際に使うリクエスト
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageBoxReqest; }
        }

        /// <summary>
        /// パラメトリック係数Lを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientL1
        {
            get { return _parametricCoefficientL1; }
            // When SetProperty raises a notification for this name, the OnPropertyChanged override
            // at the end of the class sets IsChanged. The other eight coefficient setters work the
            // same way.
            set { SetProperty(ref _parametricCoefficientL1, value); }
        }

        /// <summary>
        /// パラメトリック係数Cを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientC1
        {
            get { return _parametricCoefficientC1; }
            set { SetProperty(ref _parametricCoefficientC1, value); }
        }

        /// <summary>
        /// パラメトリック係数Hを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientH1
        {
            get { return _parametricCoefficientH1; }
            set { SetProperty(ref _parametricCoefficientH1, value); }
        }

        /// <summary>
        /// パラメトリック係数Lを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientL2
        {
            get { return _parametricCoefficientL2; }
            set { SetProperty(ref _parametricCoefficientL2, value); }
        }

        /// <summary>
        /// パラメトリック係数Cを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientC2
        {
            get { return _parametricCoefficientC2; }
            set { SetProperty(ref _parametricCoefficientC2, value); }
        }

        /// <summary>
        /// パラメトリック係数Hを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientH2
        {
            get { return _parametricCoefficientH2; }
            set { SetProperty(ref _parametricCoefficientH2, value); }
        }

        /// <summary>
        /// パラメトリック係数Lを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientL3
        {
            get { return _parametricCoefficientL3; }
            set { SetProperty(ref _parametricCoefficientL3, value); }
        }

        /// <summary>
        /// パラメトリック係数Cを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientC3
        {
            get { return _parametricCoefficientC3; }
            set { SetProperty(ref _parametricCoefficientC3, value); }
        }

        /// <summary>
        /// パラメトリック係数Hを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ParametricCoefficientH3
        {
            get { return _parametricCoefficientH3; }
            set { SetProperty(ref _parametricCoefficientH3, value); }
        }

        /// <summary>
        /// グループ1のタイトルを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GroupName1 { get; set; }

        /// <summary>
        /// グループ2のタイトルを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GroupName2 { get; set; }

        /// <summary>
        /// グループ3のタイトルを取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GroupName3 { get; set; }

        /// <summary>
        /// UIのL*式表示欄の表示・非表示を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsEnabledL { get; set; }

        /// <summary>
        /// UIのC*式表示欄の表示・非表示を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsEnabledC { get; set; }

        /// <summary>
        /// UIのH*表示欄の表示・非表示を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsEnabledH { get; set; }

        /// <summary>
        /// UIのグループ2表示欄の表示・非表示を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsVisible2 { get; set; }

        /// <summary>
        /// UIのグループ3表示欄の表示・非表示を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsVisible3 { get; set; }

        /// <summary>
        /// 値更新フラグを取得または設定します
        /// </summary>
        public bool IsChanged { get; set; }
        #endregion プロパティ

        #region パブリックメソッド
        /// <summary>
        /// パラメトリック情報変更の取得メソッドです。
        /// </summary>
        /// <returns>パラメトリック情報</returns>
        /// <remarks>
        /// </remarks>
        public LegacyParametricCoefficientCollection GetParametricCoefficients()
        {
            // Values are written into result, the collection returned by DeepClone, and not into
            // _parametricCoefficients. The keys are taken from the source, so each value lands on
            // the entry that InitializeInputValue read it from.
            LegacyParametricCoefficientCollection result = _parametricCoefficients.DeepClone();

            // i counts entries from 1 in key order. With two entries only slots 1 and 2 are
            // written back. Any entry after the third matches no case and keeps its cloned values.
            int i = 1;
            foreach (var key in _parametricCoefficients.Keys)
            {
                LegacyParametricCoefficient value = result[key];
                switch (i)
                {
                    case 1:
                        value.ParametricCoefficientL = ParametricCoefficientL1;
                        value.ParametricCoefficientC = ParametricCoefficientC1;
                        value.ParametricCoefficientH = ParametricCoefficientH1;
                        break;
                    case 2:
                        value.ParametricCoefficientL = ParametricCoefficientL2;
                        value.ParametricCoefficientC = ParametricCoefficientC2;
                        value.ParametricCoefficientH = ParametricCoefficientH2;
                        break;
                    case 3:
                        value.ParametricCoefficientL = ParametricCoefficientL3;
                        value.ParametricCoefficientC = ParametricCoefficientC3;
                        value.ParametricCoefficientH = ParametricCoefficientH3;
                        break;
                }

                i++;
            }
            // Returning the values counts as applying them, so the unapplied-changes flag is
            // cleared before the result is handed back.
            IsChanged = false;

            return result;
        }

        /// <summary>
        /// Closeを許可するかを返却
        /// </summary>
        /// <returns></returns>
        public bool CloseConfirmation()
        {
            // 確認メッセージの表示
            return OpenConfirmDialog(TheGlobalization.Default.T((IDString)"パラメトリック係数が未適用です。/r/n変更内容を破棄しますか？"));
        }

        #endregion パブリックメソッド

        #region プライベートメソッド
        /// <summary>
        /// 各種入力項目の内容を初期化する
        /// </summary>
        private void InitializeInputItem()
        {
            // Visibility depends only on the entry count. A count of 2 shows groups 1 and 2, a
            // count of 3 shows all three, and a count of 0, 1 or more than 3 leaves only group 1
            // shown.
            IsVisible2 = false;
            IsVisible3 = false;

            if (_parametricCoefficients.Count == 2)
            {
                IsVisible2 = true;
            }
            else if (_parametricCoefficients.Count == 3)
            {
                IsVisible2 = true;
                IsVisible3 = true;
            }

            // All three components start locked. They are unlocked only for an editable dialog
            // with at least one entry. For example, _isReadOnly false, Count 2 and CMC gives L and
            // C enabled and H disabled; the same with _isReadOnly true leaves all three disabled.
            IsEnabledL = false;
            IsEnabledC = false;
            IsEnabledH = false;

            if (_isReadOnly == false && _parametricCoefficients.Count > 0)
            {
                switch (_equation)
                {
                    case SensorColorDifferenceEnum.CMC:
                        IsEnabledL = true;
                        IsEnabledC = true;
                        IsEnabledH = false;
                        break;
                    case SensorColorDifferenceEnum.DE1994:
                    case SensorColorDifferenceEnum.DE2000:
                        IsEnabledL = true;
                        IsEnabledC = true;
                        IsEnabledH = true;
                        break;
                    default:
                        IsEnabledL = false;
                        IsEnabledC = false;
                        IsEnabledH = false;
                        break;
                }
            }

        }
        /// <summary>
        /// 各種タイトルを初期化する
        /// </summary>
        private void InitializeTitle()
        {
            // Titles start empty and are filled only for counts of 2 or 3, so any other count
            // leaves all three titles empty.
            GroupName1 = string.Empty;
            GroupName2 = string.Empty;
            GroupName3 = string.Empty;

            if (_parametricCoefficients.Count == 2)
            {
                // Each title is looked up by its ID through TheGlobalization.Default.T. With two
                // entries the IDs used for groups 1 and 2 differ from those used with three
                // entries.
                GroupName1 = TheGlobalization.Default.T((IDString)"G-1S");
                GroupName2 = TheGlobalization.Default.T((IDString)"G-3S");
            }
            else if (_parametricCoefficients.Count == 3)
            {
                GroupName1 = TheGlobalization.Default.T((IDString)"G-1L");
                GroupName2 = TheGlobalization.Default.T((IDString)"G-2S");
                GroupName3 = TheGlobalization.Default.T((IDString)"G-3L");
            }
        }
        /// <summary>
        /// 各種入力項目の内容を設定する
        /// </summary>
        private void InitializeInputValue()
        {
            // Fills slots by key enumeration position, so with three keys the second key's values
            // land in the ...2 fields. Only the first three entries are read.
            int i = 1;

            foreach (var key in _parametricCoefficients.Keys)
            {
                LegacyParametricCoefficient value = _parametricCoefficients[key];
                switch (i)
                {
                    case 1:
                        // Writes the fields, not the properties, so loading raises no notification
                        // and IsChanged stays false.
                        _parametricCoefficientL1 = value.ParametricCoefficientL;
                        _parametricCoefficientC1 = value.ParametricCoefficientC;
                        _parametricCoefficientH1 = value.ParametricCoefficientH;
                        break;
                    case 2:
                        _parametricCoefficientL2 = value.ParametricCoefficientL;
                        _parametricCoefficientC2 = value.ParametricCoefficientC;
                        _parametricCoefficientH2 = value.ParametricCoefficientH;
                        break;
                    case 3:
                        _parametricCoefficientL3 = value.ParametricCoefficientL;
                        _parametricCoefficientC3 = value.ParametricCoefficientC;
                        _parametricCoefficientH3 = value.ParametricCoefficientH;
                        break;
                }

                i++;
            }
        }
        /// <summary>
        /// 確認のダイアログを開く
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <returns></returns>
        private bool OpenConfirmDialog(string message = "")
        {
            // Stays None unless the callback sees Yes. Any other button, or a callback that never
            // runs, makes the method return false.
            var confirmButtonResult = WelrevelStandardButton.None;

            //Confirmについては標準だと、「はい」「いいえ」になるのでButton指定する
            this.MyMessageWindowRequest.Raise(
                MessageWindowRequest.Confirmation(
                    message,
                    "パラメトリック係数",
                    WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                    WelrevelStandardButton.No,
                    MessageWindowRequest.MessageLevel.Medium),

                request =>
                {
                    confirmButtonResult = WelrevelStandardButton.None;

                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        // OKボタン押下時の処理
                        confirmButtonResult = request.ButtonResult;
                    }
                });

            // True only when Yes was chosen. The default button passed to Confirmation is No.
            if (confirmButtonResult == WelrevelStandardButton.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The base notification is raised first. After that, any of the nine coefficient names
        /// marks IsChanged, and every other property name leaves the flag as it was.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            switch (args.PropertyName)
            {
                case "ParametricCoefficientL1":
                case "ParametricCoefficientC1":
                case "ParametricCoefficientH1":
                case "ParametricCoefficientL2":
                case "ParametricCoefficientC2":
                case "ParametricCoefficientH2":
                case "ParametricCoefficientL3":
                case "ParametricCoefficientC3":
                case "ParametricCoefficientH3":
                    IsChanged = true;
                    break;

            }
        }
        #endregion プライベートメソッド
    }

}
