/*
 * Collects an opacity type and a numeric value through chainable setters, then passes the builder
 * itself to the ColorOpacity constructor in Build. The OpacityType_ and Value_ getters read the
 * stored values back. Both fields start unset, and Build asserts that each was supplied before it
 * constructs anything.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 色不透明用ビルダー
    /// </summary>
    public class ColorOpacityBuilder : MeasuredDataComponentBuilder
    {
        #region メンバ変数

        /// <summary>
        /// Nullable, so Build can tell a value that was never set from one that was set; reading
        /// OpacityType_ or Value_ before the matching setter throws InvalidOperationException from
        /// Nullable.Value.
        /// </summary>
        private ColorOpacity.OpacityTypeEnum? _opacitytype;
        private Double? _value;

        #endregion // member

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="at">データ属性</param>
        public ColorOpacityBuilder(DataAttribute at) : base(at) { }

        #endregion // Constructor

        #region プロパティ

        public ColorOpacity.OpacityTypeEnum OpacityType_
        {
            get
            {
                return _opacitytype.Value;
            }
        }

        public Double Value_
        {
            get
            {
                return _value.Value;
            }
        }

        #endregion // プロパティ

        #region メンバ関数

        /// <summary>
        /// OpacityTypeを設定
        /// </summary>
        /// <param name="type">OpacityType</param>
        /// <returns>色不透明用ビルダー</returns>
        public ColorOpacityBuilder OpacityType(ColorOpacity.OpacityTypeEnum type)
        {
            // Calling the setter again overwrites the earlier type, and it returns this so calls
            // can be chained.
            _opacitytype = type;
            return this;
        }

        /// <summary>
        /// Valueを設定
        /// </summary>
        /// <param name="v">Value値</param>
        /// <returns>色不透明用ビルダー</returns>
        public ColorOpacityBuilder Value(Double v)
        {
            _value = v;
            return this;
        }

        /// <summary>
        /// ColorOpacityを生成
        /// </summary>
        /// <returns></returns>
        public ColorOpacity Build()
        {
            // Both OpacityType and Value must have been called before Build, because the new
            // ColorOpacity receives this builder, whose getters fail on unset fields.
            WelrevelAssert.Assert(_opacitytype.HasValue);
            WelrevelAssert.Assert(_value.HasValue);
            return new ColorOpacity(this);
        }

        #endregion
    }
}
