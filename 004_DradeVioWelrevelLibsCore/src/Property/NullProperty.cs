/*
 * Implements IProperty without any value. It only carries the code and scope given to its
 * constructor, shows an empty display string and cannot be turned into a DTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 固定のNullプロパティ (コアの汎用処理用)
    /// </summary>
    /// <remarks>
    /// 汎用的にはIPropertyは PropertyBase<T>を使う。
    /// ただ、全体の整合性をとるときにコア共通であるカラースペースを変数で保持したいときに利用するのがこのクラスの使い道
    /// </remarks>
    internal class NullProperty : IProperty
    {
        /// <summary>
        /// 固定のNullプロパティ
        /// </summary>
        /// <param name="code">プロパティコード</param>
        /// <param name="scope">プロパティスコープ</param>
        public NullProperty(PropertyCode code, PropertyScope scope)
        {
            // ID is written through its private setter and Scope_ is readonly, so neither can
            // change after construction.
            ID = code;
            Scope_ = scope;
        }

        #region - レポジトリ設定 -

        // プロパティコードはコンストラクタで指定したものを返す
        public PropertyCode ID
        {
            get { return ID_; }
            private set { ID_ = value; }
        }
        private PropertyCode ID_;

        // プロパティスコープはコンストラクタ設定値を返す
        public PropertyScope Scope { get { return Scope_; } }
        private readonly PropertyScope Scope_;

        #endregion

        #region - プロパティ独自プロパティ -

        // 空文字を返す
        public string DispString { get { return string.Empty; } }

        #endregion

        #region - IPropertyインターフェース -

        /// <summary>
        /// Propertyの値をDTOにして返す。
        /// </summary>
        /// <returns>プロパティのDTO</returns>
        /// <remarks>
        /// Nullプロパティは DTO 化しないため、常に例外を投げる。
        /// </remarks>
        public IPropertyDTO ToIPropertyDTO()
        {
            // Code that converts a set of properties to DTOs must leave NullProperty instances
            // out, or this exception reaches it. The DTO dispatcher likewise maps INullPropertyDTO
            // to null and never rebuilds a NullProperty.
            throw new NotImplementedException();
        }

        #endregion
    }
}
