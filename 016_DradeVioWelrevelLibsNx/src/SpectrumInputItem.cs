using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// This is one editable value for a single wavelength, with fixed display text, visibility and
    /// input limits.
    /// </summary>
    public class SpectrumInputItem : BindableBase
    {
        // NX-Profile仕様
        // 最小値0％（U1よりマイナスは行わない）
        // 初期値無校正状態の0%
        static readonly double Profile_Init = 0;
        /// <summary>
        /// These profile constants give a range of 0 to 300 with 0 as the initial value. The
        /// constructor does not use them; the limits come from its arguments.
        /// </summary>
        static readonly double Profile_Max = 300;
        static readonly double Profile_Min = 0;

        private readonly string _spectrumDisp;
        /// <summary>
        /// ESR波長の文字列
        /// </summary>
        public string SpectrumDisp
        {
            get { return this._spectrumDisp; }
        }

        private double _itemValue;
        /// <summary>
        /// ItemValue
        /// </summary>
        public double ItemValue
        {
            get { return this._itemValue; }
            set { SetProperty(ref this._itemValue, value); }
        }

        private readonly bool _isVisible;
        /// <summary>
        /// IsVisible
        /// </summary>
        public bool IsVisible
        {
            get { return this._isVisible; }
        }

        private readonly double _maxValue;
        /// <summary>
        /// MaxValue
        /// </summary>
        public double MaxValue { get { return _maxValue; } }

        private readonly double _minValue;
        /// <summary>
        /// MinValue
        /// </summary>
        public double MinValue { get { return _minValue; } }

        /// <summary>
        /// Initializes an empty item: value 0, with no input limits.
        /// </summary>
        /// <param name="name">ESR波長</param>
        /// <param name="isVisible">項目表示属性</param>
        public SpectrumInputItem(string name, bool isVisible)
            : this(name, 0, isVisible)
        {
        }

        /// <summary>
        /// Initializes an item with a value and no input limits.
        /// </summary>
        /// <param name="name">ESR波長</param>
        /// <param name="value">ESR波長に対して入力された値</param>
        /// <param name="isVisible">項目表示属性</param>
        public SpectrumInputItem(string name, double value, bool isVisible)
            : this(name, value, isVisible, double.MaxValue, double.MinValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpectrumInputItem class.
        /// </summary>
        /// <param name="name">ESR波長</param>
        /// <param name="value">ESR波長に対して入力された値</param>
        /// <param name="isVisible">項目表示属性</param>
        /// <param name="maxvalue">入力最大値</param>
        /// <param name="minvalue">入力最小値</param>
        public SpectrumInputItem(string name, double value, bool isVisible, double maxvalue, double minvalue)
        {
            this._maxValue = maxvalue;
            this._minValue = minvalue;
            this._spectrumDisp = name;
            // The value is stored as given, without being clamped to the minimum or maximum. Any
            // limit is applied only wherever MaxValue and MinValue are bound.
            this.ItemValue = value;
            this._isVisible = isVisible;

        }
    }
}
