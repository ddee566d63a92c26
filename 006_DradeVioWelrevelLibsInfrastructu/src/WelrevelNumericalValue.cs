/*
 * Holds the settings for one numeric edit field: the value being edited, optional bounds,
 * input-mask options, what to do with input that can't be read as a number, the value's type, an
 * optional size, the step for up/down changes and a change callback. Every property only stores
 * and returns its backing field. Nothing here checks the value against MinValue or MaxValue,
 * applies the mask, converts the value or invokes EditValueChanged. The two constructors leave the
 * object in different states, so which one is used decides the starting values.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Hathor強化Xamdev.Light.NumericalValueクラス
    /// </summary>
    public class WelrevelNumericalValue
    {
        /// <summary>
        /// 編集値
        /// </summary>
        private Object editValue;

        /// <summary>
        /// 最大値
        /// </summary>
        private decimal? maxValue;

        /// <summary>
        /// 最小値
        /// </summary>
        private decimal? minValue;

        /// <summary>
        /// 入力制限
        /// </summary>
        private string mask;

        /// <summary>
        /// 入力制限
        /// </summary>
        private bool maskUseAsDisplayFormat;

        /// <summary>
        /// 入力制限：プレースホルダ
        /// </summary>
        private char maskPlaceHolder;

        /// <summary>
        /// 入力制限
        /// </summary>
        private bool maskShowPlaceHolders;

        /// <summary>
        /// 入力制限
        /// </summary>
        private bool maskIgnoreBlank;

        /// <summary>
        /// 編集値のビヘイビア
        /// </summary>
        private WelrevelNumericalInvalidBehavior invalidValueBehavior;

        /// <summary>
        /// 編集値の型
        /// </summary>
        private Type editValueType;

        /// <summary>
        /// 幅
        /// </summary>
        private double? width;

        /// <summary>
        /// 高さ
        /// </summary>
        private double? height;

        /// <summary>
        /// 増分値
        /// </summary>
        private decimal increment;

        /// <summary>
        /// 編集値変更時の処理
        /// </summary>
        private Action editValueChanged;

        /// <summary>
        /// WelrevelNumericalValueクラス
        /// </summary>
        public WelrevelNumericalValue()
        {
            // Default state: no value, no bounds, an empty mask, '_' as the placeholder with
            // placeholders hidden, WaitForValidValue for bad input, decimal as the value type, no
            // fixed size, a step of 1 and no callback.
            this.EditValue = null;
            this.MaxValue = null;
            this.MinValue = null;
            this.Mask = string.Empty;
            this.MaskUseAsDisplayFormat = false;
            this.MaskPlaceHolder = '_';
            this.MaskShowPlaceHolders = false;
            this.MaskIgnoreBlank = false;
            this.InvalidValueBehavior = WelrevelNumericalInvalidBehavior.WaitForValidValue;
            this.EditValueType = typeof(decimal);
            this.Width = null;
            this.Height = null;
            this.Increment = 1;
            this.EditValueChanged = null;
        }

        /// <summary>
        /// WelrevelNumericalValueコンストラクタ
        /// </summary>
        /// <param name="editValue">編集値</param>
        /// <param name="increment">増分値</param>
        /// <param name="welrevelNumericalInvalidBehavior">数値化に失敗した場合のビヘイビア</param>
        public WelrevelNumericalValue(Object editValue, decimal increment, WelrevelNumericalInvalidBehavior welrevelNumericalInvalidBehavior = WelrevelNumericalInvalidBehavior.WaitForValidValue)
        {
            // Only these three members are set here. The rest keep CLR defaults rather than the
            // values the parameterless constructor gives: Mask and EditValueType are null,
            // MaskPlaceHolder is '\0', the mask flags are false, and the bounds, size and callback
            // are null.
            this.EditValue = editValue;
            this.Increment = increment;
            this.InvalidValueBehavior = welrevelNumericalInvalidBehavior;
        }

        /// <summary>
        /// 編集値
        /// </summary>
        public Object EditValue
        {
            // Typed as Object so that it can hold whatever type EditValueType names. The setter
            // does no conversion and no range or type check.
            get { return this.editValue; }
            set { this.editValue = value; }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        public decimal? MaxValue
        {
            // MaxValue and MinValue are stored independently. Nothing here keeps MinValue at or
            // below MaxValue.
            get { return this.maxValue; }
            set { this.maxValue = value; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public decimal? MinValue
        {
            get { return this.minValue; }
            set { this.minValue = value; }
        }

        /// <summary>
        /// 入力制限
        /// </summary>
        public string Mask
        {
            get { return this.mask; }
            set { this.mask = value; }
        }

        /// <summary>
        /// 入力制限
        /// </summary>
        public bool MaskUseAsDisplayFormat
        {
            get { return this.maskUseAsDisplayFormat; }
            set { this.maskUseAsDisplayFormat = value; }
        }

        /// <summary>
        /// 入力制限：プレースホルダ
        /// </summary>
        public char MaskPlaceHolder
        {
            get { return this.maskPlaceHolder; }
            set { this.maskPlaceHolder = value; }
        }

        /// <summary>
        /// 入力制限
        /// </summary>
        public bool MaskShowPlaceHolders
        {
            get { return this.maskShowPlaceHolders; }
            set { this.maskShowPlaceHolders = value; }
        }

        /// <summary>
        /// 入力制限
        /// </summary>
        public bool MaskIgnoreBlank
        {
            get { return this.maskIgnoreBlank; }
            set { this.maskIgnoreBlank = value; }
        }

        /// <summary>
        /// 編集値のビヘイビア
        /// </summary>
        public WelrevelNumericalInvalidBehavior InvalidValueBehavior
        {
            get { return this.invalidValueBehavior; }
            set { this.invalidValueBehavior = value; }
        }

        /// <summary>
        /// 編集値の型
        /// </summary>
        public Type EditValueType
        {
            // Stored only as a Type. Nothing here checks that EditValue actually is of this type.
            get { return this.editValueType; }
            set { this.editValueType = value; }
        }

        /// <summary>
        /// 幅
        /// </summary>
        public double? Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        public double? Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// 増分値
        /// </summary>
        public decimal Increment
        {
            // The step is not validated, so zero or a negative value is stored as given.
            get { return this.increment; }
            set { this.increment = value; }
        }

        /// <summary>
        /// 編集値変更時の処理
        /// </summary>
        public Action EditValueChanged
        {
            get { return this.editValueChanged; }
            // The setter only stores the delegate. Nothing in this class calls it, so assigning
            // EditValue does not trigger it.
            set { this.editValueChanged = value; }
        }
    }
}
