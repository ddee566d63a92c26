using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 最終型を生成するための基底クラス
    /// </summary>
    /// <typeparam name="T">プロパティの値の型</typeparam>
    public abstract class PropertyBase<T> : IProperty
    {
        /// <summary>
        /// プロパティIDレポジトリ
        /// </summary>
        private readonly PropertyCode id_;

        /// <summary>
        /// プロパティスコープレポジトリ
        /// </summary>
        private readonly PropertyScope scope_;

        /// <summary>
        /// プロパティ値レポジトリ
        /// </summary>
        private readonly T value_;

        /// <summary>
        /// 表示文字列
        /// </summary>
        public abstract string DispString { get; }

        /// <summary>
        /// プロパティのプロパティ値DTOを取得
        /// </summary>
        /// <returns>プロパティのプロパティ値DTO</returns>
        public abstract IPropertyDTO ToIPropertyDTO();

        /// <summary>
        /// 不変条件チェック: a property always holds a value.
        /// </summary>
        protected void DoInvariantCheck()
        {
            Assertion.NotNull(Value);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">プロパティID</param>
        /// <param name="scope">プロパティスコープ</param>
        /// <param name="value">プロパティ値</param>
        protected PropertyBase(PropertyCode id, PropertyScope scope, T value)
        {
            // The fields are readonly and have no setters, so a property's code, scope and value
            // are fixed for its lifetime; a different value means a new instance.
            id_ = id;
            scope_ = scope;
            // Only the reference is fixed when T is a reference type such as Bitmap, so the object
            // it points to can still change.
            value_ = value;
        }

        #region IPropertyインターフェース
        /// <summary>プロパティID</summary>
        public PropertyCode ID { get { return id_; } }
        /// <summary>プロパティスコープ</summary>
        public PropertyScope Scope { get { return scope_; } }
        #endregion

        #region プロパティ実値提供プロパティ
        /// <summary>プロパティ値(ジェネリック型)</summary>
        public T Value { get { return value_; } }
        #endregion
    }
}
