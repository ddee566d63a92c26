/*
 * Base for the data of one measurement, combining a data attribute with a dictionary of properties
 * keyed by property code, both taken from a MeasuredDataComponentBuilder when a derived class is
 * constructed. Callers either test with HasProperty before calling Property, which asserts the
 * code is present, or use GetPropertyOrDefault to get a fallback instead. Derived classes supply
 * the conversion to a DTO.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 測定系データ群（＋Property）（１回の計測に対応する測定データ群）
    /// </summary>
    /// <remarks>
    /// 例） A,B はともに MeasuredColorBase
    /// A,B
    /// A,B,HasProperty(入射角45制御)
    /// A,B,HasProperty(撮影入射角45制御),HasProperty(受光角0制御)
    /// </remarks>
    public abstract class MeasuredColorBase : IMeasuredDataComponent
    {
        /// <summary>
        /// Exposed only through the read-only Properties view; this class never adds or removes
        /// entries.
        /// </summary>
        private Dictionary<PropertyCode, IProperty> _properties; // IReadOnlyDictionaryを使いたいが、シリアライズの関係でIDictionaryを使う
        #region プロパティ
        public abstract IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO();
        /// <summary>
        /// Propertyリスト
        /// </summary>
        public IReadOnlyDictionary<PropertyCode, IProperty> Properties { get { return _properties; } }

        /// <summary>
        /// DataAttributeを返却
        /// </summary>
        public DataAttribute Attribute
        {
            get
            {
                return Attribute_;
            }
        }

        #endregion
        #region フィールド
        private readonly DataAttribute Attribute_;
        #endregion

        #region 構築
        protected MeasuredColorBase(MeasuredDataComponentBuilder builder)
        {
            // Both values come straight from the builder; a null property dictionary here would
            // make every later lookup throw NullReferenceException.
            Attribute_ = builder.Attribute_;
            _properties = builder.Properties_;
        }

        #endregion
        #region メソッド

        /// <summary>
        /// 指定したPropertyを所持しているか
        /// </summary>
        /// <param name="code">目的設定code</param>
        /// <returns>指定設定を持っていればTrue</returns>
        public bool HasProperty( PropertyCode code )
        {
            return _properties.ContainsKey( code );
        }

        /// <summary>
        /// 指定したPropertyの値を取得する
        /// </summary>
        /// <param name="code">目的設定値code</param>
        /// <returns>指定された設定値</returns>
        public IProperty Property( PropertyCode code )
        {
            // Asking for a missing code fails the assertion; if execution continues, the indexer
            // on the next line throws KeyNotFoundException.
            WelrevelAssert.Assert( HasProperty( code ), Resources.MeasuredColorBase_Property_A0, Resources.MeasuredColorBase_Property_A1, 36 );
            return _properties[code];
        }
        /// <summary>
        /// 指定したPropertyの値を取得する。
        /// 存在しないときはdefaultValueを返す。
        /// </summary>
        /// <param name="code"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public IProperty GetPropertyOrDefault( PropertyCode code, IProperty defaultValue = null )
        {
            IProperty value = null;
            // A missing code returns defaultValue, which is null when the caller omits it; a
            // present key is returned as stored, even if its stored value is null.
            if ( !_properties.TryGetValue( code, out value ) )
            {
                return defaultValue;
            }
            return value;
        }
        #endregion
    }

}
