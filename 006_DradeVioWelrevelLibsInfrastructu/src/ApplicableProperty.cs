using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 設定値のポップアップ表示用クラス。
    /// </summary>
    /// <typeparam name="T">設定値の型</typeparam>
    public class ApplicableProperty<T> : ApplicablePropertyBase<T>
    {
        /// <summary>
        /// 新規インスタンスを初期化します。
        /// </summary>
        /// <param name="value">初期値</param>
        public ApplicableProperty(T value) : base(value)
        {
        }

        /// <summary>
        /// 新規インスタンスを初期化します。
        /// </summary>
        /// <param name="value">初期値</param>
        /// <param name="onApply">設定値の更新通知時の修正処理</param>
        public ApplicableProperty(T value, Action<T> onApply) : base(value, onApply)
        {
        }
    }
}
