using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// 逆アセンブルツールからの保護機能を提供する属性
    /// </summary>
    public sealed class SuppressIldasmAttribute : Attribute
    {
        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public SuppressIldasmAttribute() { }
    }
}
