/*
 * Holds the averaging and save options edited on a measurement options screen, and converts them
 * to and from a MeasurementOptionCondition. The constructor first fills the averaging method list
 * from the ManualAverageMethod enum, then loads a condition and applies the visibility flags
 * passed in. Choosing a list index through SelectedIndex recomputes the IsSMC, IsManual and
 * threshold tooltip flags. OnPropertyChanged ties the pointer image option to the sample image
 * option. GetMeasurementOptionsCondition later builds a fresh condition from whatever the view has
 * set, and the fixed bounds and input masks are exposed read-only for the view's input controls.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 平均化条件のViewModel
    /// </summary>
    public class MeasurementOptionConditionViewModel : BindableBase
    {
        #region 初期値
        /// <summary>
        /// Inclusive bounds used by IsValidAutomaticAverageTimes: 1 and 30 pass, while 0 and 31
        /// fail.
        /// </summary>
        private static readonly int _defaultAutomaticAverageTimesMaxValue = 30; // 自動平均化15秒画面計測回数最大値
        private static readonly int _defaultAutomaticAverageTimesMinValue = 1; // 自動平均化15秒画面計測回数最小値
        /// <summary>
        /// The mask text comes from a resource entry and is only passed through to the view by
        /// AutomaticAverageTimesMask.
        /// </summary>
        private static readonly string _defaultAutomaticAverageTimesMask = Properties.Resources.hnswS0gR9VTCc2mivI; // 自動平均化15秒画面計測回数正規表現文字

        /// <summary>
        /// Exposed as ManualAverageTimesMaxValue and ManualAverageTimesMinValue (range 2 to 100);
        /// ManualAverageTimes itself stores any value it is given.
        /// </summary>
        private static readonly int _defaultManualAverageTimesMaxValue = 100; // 手動平均化15秒画面計測回数最大値
        private static readonly int _defaultManualAverageTimesMinValue = 2; // 手動平均化15秒画面測回数最小値
        private static readonly string _defaultManualAverageTimesMask = Properties.Resources.hphLrijXkQl5exQBB3; // 手動平均化15秒画面計測回数正規表現文字

        /// <summary>
        /// Exposed through SMCThresholdMaxValue and SMCThresholdMinValue (0.01 to 9.99); the
        /// SMCThreshold setter does not check them.
        /// </summary>
        private static readonly double _defaultSMCThresholdMaxValue = 9.99; // 閾値－自動のときの閾値最大値
        private static readonly double _defaultSMCThresholdMinValue = 0.01; // 閾値－自動のときの閾値最小値
        private static readonly string _defaultSMCThresholdMask = Properties.Resources.htfvNwOKdykR3UOxqZ; // 閾値－自動のときの閾値正規表現文字

        private static readonly int _defaultSMCValidNumberMaxValue = 10; // 有効データ数－自動のときの有効データ数最大値
        private static readonly int _defaultSMCValidNumberMinValue = 3; // 有効データ数－自動のときの有効データ数最小値
        /// <summary>
        /// Reads the same resource entry as the automatic count mask, so both inputs get one
        /// pattern.
        /// </summary>
        private static readonly string _defaultSMCValidNumberMask = Properties.Resources.hnswS0gR9VTCc2mivI; // 閾値－自動のときの有効データ数正規表現文字
        #endregion

        #region メンバー
        private int _automaticAverageTimes; // 自動平均化画面計測回数
        private int _manualAverageTimes; // 手動平均化画面計測回数
        private double _smcThreshold; // 閾値（SMCしきい値）
        private int _smcVaildDataNumber; //有効データ数（SMC有効測定数）
        /// <summary>
        /// Filled once by SetComboBox; SelectedIndex is a position in this list, not an enum value.
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<ManualAverageMethod>> _manualAverageMethodList; // 手動平均化測定方法（画面で選択されている平均化方法）
        /// <summary>
        /// Starts as true, so the pointer image checkbox starts editable to match.
        /// </summary>
        private bool _enableSaveImage = true; // 各種測定値保存チェックボックス状態
        private bool _isSavePointerImage = false; // 測定位置チェックボックス状態
        private bool _isSMC; // SMC状態Flg
        private bool _isManual; // Manual状態Flg
        /// <summary>
        /// Default font size of 15, which the view may replace through FontSize.
        /// </summary>
        private int _fontSize = 15;
        /// <summary>
        /// -1 means no averaging method is chosen; the name and value getters then return an empty
        /// string.
        /// </summary>
        private int _selctedIndex = -1;
        private bool _isViewFinder = false; // ビューファインダー（天板画像）のチェックボックス状態
        private bool _isSaveSampleTemperature = false; // 試料温度チェックボックス状態
        private bool _isVisibilityViewFinder;
        private bool _isVisibilitySaveSampleImage;
        private bool _isVisibilitySavePointerImage;
        private bool _isVisibilitySaveSampleTemperature;
        /// <summary>
        /// Starts true, and its property setter never raises a change, so the view sees whatever
        /// value it reads.
        /// </summary>
        private bool _isVisibilityAutoAverageTimes = true;
        private bool _isSMCThresholdToolTip;
        private bool _canEditSaveSampleTemperature;
        private bool _canEditSavePointerImage = true;
        /// <summary>
        /// Readonly, so it is fixed by the constructor for the life of the object.
        /// </summary>
        private readonly bool _isOnManualMeasurementView;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="measurementOptionsCondition">測定オプション条件</param>
        /// <param name="isOnManualMeasurementView">マニュアル測定ビューがあるかどうか</param>
        /// <param name="isVisibilityViewFinder">Viewfinder が表示されるかどうか</param>
        /// <param name="isEnabledViewFinder">Viewfinder が使用できるかどうか </param>
        /// <param name="isVisibilitySaveSampleImage">Sample Image が表示されるかどうか</param>
        /// <param name="isVisibilitySaveSampleTemperature">Sample Temperature が表示されるかどうか</param>
        /// <param name="isVisibilitySavePointerImage">Pointer Image が表示されるかどうか</param>
        public MeasurementOptionConditionViewModel(
            MeasurementOptionCondition measurementOptionsCondition,
            bool isOnManualMeasurementView = false,
            bool isVisibilityViewFinder = false,
            bool isEnabledViewFinder = false,
            bool isVisibilitySaveSampleImage = false,
            bool isVisibilitySaveSampleTemperature = false,
            bool isVisibilitySavePointerImage = false)
            : base()
        {
            // 手動平均化測定方法のリストを作る
            this.SetComboBox();

            // Must follow SetComboBox, because loading sets SelectedIndex, which indexes
            // ManualAverageMethodList.
            this.SetMeasurementOptionsCondition(measurementOptionsCondition);
            this.IsVisibilityViewFinder = isVisibilityViewFinder;
            this.IsVisibilitySaveSampleImage = isVisibilitySaveSampleImage;
            this._isOnManualMeasurementView = isOnManualMeasurementView;
            // The SelectedIndex setter already does this when a condition loads; repeating it here
            // still covers a null condition, where IsSMC stays false.
            this.IsSMCThresholdToolTip = this.IsSMC;
            this.IsVisibilitySaveSampleTemperature = isVisibilitySaveSampleTemperature;
            this.IsVisibilitySavePointerImage = isVisibilitySavePointerImage;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 自動平均化画面計測回数が有効かどうかを取得する
        /// </summary>
        public bool IsValidAutomaticAverageTimes
            => this.AutomaticAverageTimes >= _defaultAutomaticAverageTimesMinValue &&
               this.AutomaticAverageTimes <= _defaultAutomaticAverageTimesMaxValue;

        /// <summary>
        /// 自動平均化画面計測回数を取得・設定する
        /// </summary>
        public int AutomaticAverageTimes
        {
            get { return this._automaticAverageTimes; }
            // Prism's SetProperty stores the value and raises PropertyChanged only when it differs
            // from the current one.
            set { this.SetProperty(ref this._automaticAverageTimes, value, nameof(this.AutomaticAverageTimes)); }
        }

        /// <summary>
        /// 手動平均化画面計測回数を取得・設定する
        /// </summary>
        public int ManualAverageTimes
        {
            get { return this._manualAverageTimes; }
            set { this.SetProperty(ref this._manualAverageTimes, value, nameof(this.ManualAverageTimes)); }
        }

        /// <summary>
        /// 手動平均化測定方法リストを取得・設定する
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<ManualAverageMethod>> ManualAverageMethodList
        {
            // Read by the view for the combo box items; SelectedIndex and the getters below index
            // into it.
            get { return this._manualAverageMethodList; }

            private set
            {
                // Plain assignment with no change event, which works because the list is built in
                // the constructor before any view binds.
                this._manualAverageMethodList = value;
            }
        }

        /// <summary>
        /// 手動平均化測定方法の選択状態を取得・設定する
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this._selctedIndex;
            }
            set
            {
                // The flag update below runs even when SetProperty finds the index unchanged.
                this.SetProperty(ref this._selctedIndex, value, nameof(this.SelectedIndex));

                // 画面
                #region 平均化条件設定
                if(this._selctedIndex >= 0)
                {
                    // An item whose Value is SMC sets IsSMC true and IsManual false; any value
                    // other than SMC and Manual clears both. A negative index skips this block and
                    // leaves both flags as they were, and an index at or past the list count
                    // throws from the collection indexer.
                    this.IsSMC = this.ManualAverageMethodList[this._selctedIndex].Value == ManualAverageMethod.SMC;
                    this.IsManual = this.ManualAverageMethodList[this._selctedIndex].Value == ManualAverageMethod.Manual;
                    // The threshold tooltip flag tracks IsSMC on every selection.
                    this.IsSMCThresholdToolTip = this.IsSMC;
                }
                #endregion
            }
        }
        /// <summary>
        /// 選択されている手動平均化測定方法の表示文字列を取得する
        /// </summary>
        public string SelectedManualAverageMethodName
        {
            get
            {
                // No selection gives an empty name instead of indexing the list at -1.
                if(this.SelectedIndex < 0)
                {
                    return string.Empty;
                }

                // DispString holds the translated label made by GetManualAverageMethod when the
                // list was built.
                return this.ManualAverageMethodList[this.SelectedIndex].DispString;
            }
        }

        /// <summary>
        /// 手動平均化測定方法が選択されているかどうかを取得する
        /// </summary>
        public bool IsValidManualAverageMethod => this.SelectedIndex >= 0;

        /// <summary>
        /// 選択されている手動平均化測定方法を表す文字列を取得する
        /// </summary>
        public string SelectedManualAverageMethod
        {
            get
            {
                if(this._selctedIndex < 0)
                {
                    return string.Empty;
                }

                // Enum ToString gives the member name, e.g. an SMC selection yields "SMC".
                return this.ManualAverageMethodList[this._selctedIndex].Value.ToString();
            }
        }

        /// <summary>
        /// 閾値（SMCしきい値）を取得・設定する
        /// </summary>
        public double SMCThreshold
        {
            get { return this._smcThreshold; }
            // Stores any double; range checking against the bounds above is left to the view.
            set { this.SetProperty(ref this._smcThreshold, value, nameof(this.SMCThreshold)); }
        }

        /// <summary>
        /// 有効データ数（SMC有効測定数）を取得・設定する
        /// </summary>
        public int SMCValidDataNumber
        {
            get { return this._smcVaildDataNumber; }
            // Stores any int; the 3 to 10 bounds are only exposed, not enforced, here.
            set { this.SetProperty(ref this._smcVaildDataNumber, value, nameof(this.SMCValidDataNumber)); }
        }

        /// <summary>
        /// 各種測定値保存チェックボックスの状態を取得・設定する
        /// </summary>
        public bool IsSaveSampleImage
        {
            get { return this._enableSaveImage; }
            set
            {
                // Backed by _enableSaveImage; a real change here reaches OnPropertyChanged, which
                // updates the pointer image flags.
                this.SetProperty(ref this._enableSaveImage, value, nameof(this.IsSaveSampleImage));
            }
        }

        /// <summary>
        /// 測定位置チェックボックスの状態を取得・設定する
        /// </summary>
        public bool IsSavePointerImage
        {
            get { return this._isSavePointerImage; }
            set
            {
                // The setter stores any value; the link to the sample image flag is applied in
                // OnPropertyChanged and in SetMeasurementOptionsCondition.
                this.SetProperty(ref this._isSavePointerImage, value, nameof(this.IsSavePointerImage));
            }
        }

        /// <summary>
        /// ビューファインダー（天板画像）のチェックボックスの状態を取得・設定する
        /// </summary>
        public bool IsViewFinder
        {
            get { return this._isViewFinder; }
            set { this.SetProperty(ref this._isViewFinder, value, nameof(this.IsViewFinder)); }
        }

        /// <summary>
        /// 試料温度チェックボックスの状態を取得・設定する
        /// </summary>
        public bool IsSaveSampleTemperature
        {
            get { return this._isSaveSampleTemperature; }
            set { this.SetProperty(ref this._isSaveSampleTemperature, value, nameof(this.IsSaveSampleTemperature)); }
        }

        /// <summary>
        /// 各種測定値保存チェックボックスを表示するかどうかを取得・設定する
        /// </summary>
        public bool IsVisibilitySaveSampleImage
        {
            get { return this._isVisibilitySaveSampleImage; }
            set { this.SetProperty(ref this._isVisibilitySaveSampleImage, value, nameof(this.IsVisibilitySaveSampleImage)); }
        }

        /// <summary>
        /// 測定位置チェックボックスを表示するかどうかを取得・設定する
        /// </summary>
        public bool IsVisibilitySavePointerImage
        {
            get { return this._isVisibilitySavePointerImage; }
            set { this.SetProperty(ref this._isVisibilitySavePointerImage, value, nameof(this.IsVisibilitySavePointerImage)); }
        }

        /// <summary>
        /// 測定位置チェックボックスを編集できるかどうかを取得・設定する
        /// </summary>
        public bool CanEditSavePointerImage
        {
            get { return this._canEditSavePointerImage; }
            // Written by OnPropertyChanged whenever IsSaveSampleImage changes, as well as by
            // callers.
            set { this.SetProperty(ref this._canEditSavePointerImage, value, nameof(this.CanEditSavePointerImage)); }
        }

        /// <summary>
        /// ファインダー（天板画像）チェックボックスを表示するかどうかを取得・設定する
        /// </summary>
        public bool IsVisibilityViewFinder
        {
            get { return this._isVisibilityViewFinder; }
            set { this.SetProperty(ref this._isVisibilityViewFinder, value, nameof(this.IsVisibilityViewFinder)); }
        }

        /// <summary>
        /// 試料温度チェックボックスを表示するかどうかを取得・設定する
        /// </summary>
        public bool IsVisibilitySaveSampleTemperature
        {
            get { return this._isVisibilitySaveSampleTemperature; }
            set { this.SetProperty(ref this._isVisibilitySaveSampleTemperature, value, nameof(this.IsVisibilitySaveSampleTemperature)); }
        }

        /// <summary>
        /// 自動平均化コントロールを表示するかどうかを取得・設定する
        /// </summary>
        public bool IsVisibilityAutoAverageTimes
        {
            get { return this._isVisibilityAutoAverageTimes; }
            // Unlike the other setters, assigns the field directly without raising
            // PropertyChanged.
            set { this._isVisibilityAutoAverageTimes = value; }
        }

        /// <summary>
        /// SMC状態フラグを取得・設定する
        /// </summary>
        public bool IsSMC
        {
            get { return this._isSMC; }
            // Set from SelectedIndex; raising a change lets bound SMC controls react.
            set { this.SetProperty(ref this._isSMC, value, nameof(this.IsSMC)); }
        }

        /// <summary>
        /// Manual状態フラグを取得・設定する
        /// </summary>
        public bool IsManual
        {
            get { return this._isManual; }
            // Set from SelectedIndex alongside IsSMC; at most one of the two is true after a
            // selection.
            set { this.SetProperty(ref this._isManual, value, nameof(this.IsManual)); }
        }

        /// <summary>
        /// マニュアル測定の設定が表示されるビューにいるかどうかを取得する
        /// </summary>
        public bool IsOnManualMeasurementView => this._isOnManualMeasurementView;

        /// <summary>
        /// フォントサイズを取得・設定する
        /// </summary>
        public int FontSize
        {
            get { return this._fontSize; }
            set { this.SetProperty(ref this._fontSize, value, nameof(this.FontSize)); }
        }

        /// <summary>
        /// 自動平均化画面計測回数の最大値を取得する
        /// </summary>
        public int AutomaticAverageTimesMaxValue => _defaultAutomaticAverageTimesMaxValue;

        /// <summary>
        /// 自動平均化画面計測回数の最小値を取得する
        /// </summary>
        public int AutomaticAverageTimesMinValue => _defaultAutomaticAverageTimesMinValue;

        /// <summary>
        /// 自動平均化画面計測回数の正規表現を取得する
        /// </summary>
        public string AutomaticAverageTimesMask => _defaultAutomaticAverageTimesMask;

        /// <summary>
        /// 手動平均化画面計測回数の最大値を取得する
        /// </summary>
        public int ManualAverageTimesMaxValue => _defaultManualAverageTimesMaxValue;

        /// <summary>
        /// 手動平均化画面計測回数の最小値を取得する
        /// </summary>
        public int ManualAverageTimesMinValue => _defaultManualAverageTimesMinValue;

        /// <summary>
        /// 手動平均化画面計測回数の正規表現を取得する
        /// </summary>
        public string ManualAverageTimesMask => _defaultManualAverageTimesMask;

        /// <summary>
        /// 閾値（SMCしきい値）－自動のときの閾値最大値を取得する
        /// </summary>
        public double SMCThresholdMaxValue => _defaultSMCThresholdMaxValue;

        /// <summary>
        /// 閾値（SMCしきい値）－自動のときの閾値最小値を取得する
        /// </summary>
        public double SMCThresholdMinValue => _defaultSMCThresholdMinValue;

        /// <summary>
        /// 閾値（SMCしきい値）－自動のときの閾値正規表現を取得する
        /// </summary>
        public string SMCThresholdMask => _defaultSMCThresholdMask;

        /// <summary>
        /// 有効データ数（SMC有効測定数）－自動のときの有効データ数最大値を取得する
        /// </summary>
        public int SMCValidNumberMaxValue => _defaultSMCValidNumberMaxValue;

        /// <summary>
        /// 有効データ数（SMC有効測定数）－自動のときの有効データ数最小値を取得する
        /// </summary>
        public int SMCValidNumberMinValue => _defaultSMCValidNumberMinValue;

        /// <summary>
        /// 有効データ数（SMC有効測定数）－自動のときの有効データ数正規表現を取得する
        /// </summary>
        public string SMCValidNumberMask => _defaultSMCValidNumberMask;

        /// <summary>
        /// 閾値（SMCしきい値）のShowToolTipフラグを取得する
        /// </summary>
        public bool IsSMCThresholdToolTip
        {
            get { return this._isSMCThresholdToolTip; }
            // Besides the SelectedIndex setter, the constructor assigns it once from IsSMC.
            set { this.SetProperty(ref this._isSMCThresholdToolTip, value, nameof(this.IsSMCThresholdToolTip)); }
        }

        /// <summary>
        /// 試料温度を保存できるかどうかを取得する
        /// </summary>
        public bool CanEditSaveSampleTemperature
        {
            get { return this._canEditSaveSampleTemperature; }
            // Starts false, and nothing in this class changes it, so only callers enable the
            // temperature checkbox.
            set { this.SetProperty(ref this._canEditSaveSampleTemperature, value, nameof(this.CanEditSaveSampleTemperature)); }
        }
        #endregion


        #region メソッド
        /// <summary>
        /// このオブジェクトに設定されている値から新しい<see cref="MeasurementOptionCondition"/>オブジェクトを生成して返す
        /// </summary>
        /// <returns><see cref="MeasurementOptionCondition"/>オブジェクト</returns>
        public MeasurementOptionCondition GetMeasurementOptionsCondition()
        {
            // Needs a selection: with SelectedIndex at -1 the list lookup below throws, so callers
            // should check IsValidManualAverageMethod first. The sixth argument is always passed
            // as false.
            return new MeasurementOptionCondition(
                this.AutomaticAverageTimes,
                this.ManualAverageTimes,
                this.ManualAverageMethodList[this.SelectedIndex].Value,
                this.SMCThreshold,
                this.SMCValidDataNumber,
                false,
                this.IsSaveSampleImage,
                this.IsViewFinder,
                this.IsSaveSampleTemperature,
                this.IsSavePointerImage);
        }

        /// <summary>
        /// 指定された<see cref="MeasurementOptionCondition"/>オブジェクトの情報をこのオブジェクトに読み込む
        /// </summary>
        /// <param name="measurementOptionsCondition"><see cref="MeasurementOptionCondition"/>オブジェクト</param>
        public void SetMeasurementOptionsCondition(MeasurementOptionCondition measurementOptionsCondition)
        {
            // A null condition leaves every value as it was, e.g. SelectedIndex -1 and all counts
            // 0 when called from the constructor.
            if(measurementOptionsCondition is null)
            {
                return;
            }

            this.AutomaticAverageTimes = measurementOptionsCondition.AutomaticAverageTimes;
            this.ManualAverageTimes = measurementOptionsCondition.ManualAverageTimes;
            // The enum value is cast straight to a list position, which matches only when the enum
            // values run 0, 1, 2 and so on in the order SetComboBox added them.
            this.SelectedIndex = (int)measurementOptionsCondition.ManualAvarageMethod;
            this.SMCThreshold = measurementOptionsCondition.SMCThreshold;
            this.SMCValidDataNumber = measurementOptionsCondition.SMCValidDataNumber;
            // Raises a change only if the loaded value differs from the current one; loading false
            // from the default true clears and locks the pointer checkbox through
            // OnPropertyChanged.
            this.IsSaveSampleImage = measurementOptionsCondition.IsSaveSampleImage;
            this.IsViewFinder = measurementOptionsCondition.IsViewFinder;
            this.IsSaveSampleTemperature = measurementOptionsCondition.IsSaveSampleTemperature;
            // IsSaveSampleImage was assigned two lines above, so this reads the loaded sample
            // image flag.
            this.IsSavePointerImage = measurementOptionsCondition.IsSavePointerImage && this.IsSaveSampleImage;
        }

        /// <summary>
        /// 手動平均化測定方法ComboBox用アイテムの作成
        /// </summary>
        private void SetComboBox()
        {
            // Called only from the constructor; a new collection replaces any earlier one.
            this.ManualAverageMethodList = new ObservableCollection<WelrevelComboBoxItem<ManualAverageMethod>>();
            // Enum.GetValues returns the values sorted by their unsigned magnitude, so the list
            // order follows the numeric enum values, not declaration order.
            foreach(var type in ((ManualAverageMethod[])Enum.GetValues(typeof(ManualAverageMethod))))
            {
                // Each item pairs the enum value with its translated display label.
                this.ManualAverageMethodList.Add(new WelrevelComboBoxItem<ManualAverageMethod>(type, this.GetManualAverageMethod(type)));
            }
        }

        /// <summary>
        /// 手動平均化測定方法MStringにて変換する
        /// </summary>
        /// <param name="type">手動平均化測定方法</param>
        /// <returns>MStringで変換した文字列</returns>
        private string GetManualAverageMethod(ManualAverageMethod type)
        {
            string getData = null;
            if(type == ManualAverageMethod.JIS)
            {
                // The resource string is used as the key passed to TheGlobalization.Default.T,
                // which returns the displayed text.
                getData = TheGlobalization.Default.T(Properties.Resources.hzxlDNIORr3cmFXa1y);
            }
            else if(ManualAverageMethod.Manual == type)
            {
                getData = TheGlobalization.Default.T(Properties.Resources.hwRjZ1LspiQyCH1GUN);
            }
            else if(ManualAverageMethod.SMC == type)
            {
                getData = TheGlobalization.Default.T(Properties.Resources.hipQ8dK6FLWNkq6niO);
            }
            else
            {
                // Values other than JIS, Manual and SMC get an empty label, so they still appear
                // in the list but show no text.
                getData = "";
            }

            return getData;
        }

        /// <summary>
        /// PropertyChangedイベントを発火する
        /// </summary>
        /// <param name="args">PropertyChangedEventArgs</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // Raising the event first lets listeners see the sample image change before the
            // dependent pointer flags change below.
            base.OnPropertyChanged(args);
            // This keeps a rule: the pointer image can only be saved along with the sample image.
            // Clearing the sample image also clears and locks the pointer checkbox. The rule also
            // runs while a condition is being loaded, and the load method applies it to the loaded
            // pointer flag as well, so a pointer flag of true paired with a sample flag of false
            // ends up false even when IsSaveSampleImage does not change.
            if(args.PropertyName == nameof(this.IsSaveSampleImage))
            {
                if(this.IsSaveSampleImage)
                {
                    // Turning the sample image back on only unlocks the pointer checkbox; a
                    // pointer flag cleared earlier stays false.
                    this.CanEditSavePointerImage = true;
                }
                else
                {
                    // Clearing happens before locking, and each setter raises its own change,
                    // which re-enters this method with a different property name, so it does not
                    // loop.
                    this.IsSavePointerImage = false;
                    this.CanEditSavePointerImage = false;
                }
            }
        }
        #endregion
    }
}
