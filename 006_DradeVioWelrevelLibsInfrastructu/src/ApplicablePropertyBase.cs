/*
 * Holds one setting value together with the value it had when last applied, and tracks whether
 * they differ. Each assignment to Value raises change notification through Prism's SetProperty and
 * recomputes Modified against the stored original; Apply runs the optional callback with the
 * current value and then makes it the new original. Editable and Visible are plain bindable flags
 * defaulting to true.
 */
using Prism.Mvvm;
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 設定値のポップアップ表示用クラス。
    /// </summary>
    /// <typeparam name="T">設定値の型</typeparam>
    public class ApplicablePropertyBase<T> : BindableBase, IApplicableProperty
    {
        // メンバ変数
        private T _original;
        private T _value;
        private bool _modified;
        private Action<T> _onApply;
        private bool _editable;
        private bool _visible;

        /// <summary>
        /// 新規インスタンスを初期化します。
        /// </summary>
        /// <param name="value">初期値</param>
        protected ApplicablePropertyBase(T value) : this(value, null)
        {
        }

        /// <summary>
        /// 新規インスタンスを初期化します。
        /// </summary>
        /// <param name="value">初期値</param>
        /// <param name="onApply">設定値の更新通知時の修正処理</param>
        protected ApplicablePropertyBase(T value, Action<T> onApply)
        {
            _original = value;
            _value = value;
            _modified = false;
            _onApply = onApply;
            _editable = true;
            _visible = true;
        }
        /// <summary>
        /// 設定値を取得・設定します。
        /// </summary>
        public virtual T Value
        {
            get { return _value; }
            set
            {
                this.SetProperty(ref _value, value);
                // Recomputed on every set, so setting an int property from 5 to 7 and back to 5
                // leaves Modified false again.
                Modified = CheckModified(value);
            }
        }
        /// <summary>
        /// 設定値が書き換わっているか？
        /// </summary>
        /// <param name="value">取得・設定の値</param>
        /// <returns>書き換わっていたらtrue</returns>
        private bool CheckModified(T value)
        {
            // Value comparison is used only for primitives, string, Nullable<>,
            // ObservableCollection<> and ApplicableObservableCollectionProperty<>, matched by type
            // name; every other type reports modified on any assignment, even of the same
            // reference.
            var t = typeof(T);

            // Integerやdoubleなどのプリミティブ型
            if (t.IsPrimitive
                // 特殊型はこちらのルール
                || t == typeof(string)
                || t.Name.StartsWith("Nullable`") // Nullable系
                || t.Name.StartsWith("ObservableCollection`1")  // Observable系はこちら
                || t.Name.StartsWith("ApplicableObservableCollectionProperty`1"))   // こっちの方が多い
            {
                // 前回のnullは未登録なので、modifiedとする
                if (_original == null && value != null)
                {
                    // A first non-null value after a null original counts as a change, e.g.
                    // original null and new "" for a string property.
                    return true;
                }
                if (_original == null)
                {
                    return false;
                }
                // Uses the original's Equals; for ObservableCollection<T> that is reference
                // identity, so edits inside the same instance are not seen and need SetModified.
                return !_original.Equals(value);
            }
            else
            {
                // 不明なタイプであれば、参照型として設定があったかどうかを考える。
                return true;
            }
        }
        /// <summary>
        /// 設定値変更時に、更新処理を行うかどうかを取得・設定します。
        /// 設定します。
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            private set
            {
                this.SetProperty(ref _modified, value);
            }
        }
        // 設定値に変更があった場合の処理を行うデリゲートを保持している場合は実行し、
        // 本インスタンスの変更なしの状態にします。
        /// <summary>
        /// 設定値を更新します。
        /// 設定値に変更があった場合の処理を行うデリゲートを保持している場合は実行し、
        /// 本インスタンスの変更なしの状態にします。
        /// </summary>
        public void Apply()
        {
            try
            {
                // If the callback throws, the original and Modified stay as they were and the
                // exception propagates, so a later Apply can retry.
                _onApply?.Invoke(Value);
                this._original = this.Value; // 古いデータは破棄
                Modified = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 書き換えられたことを通知するための拡張
        /// 要素の内部の書き換えのみ発生するときに更新していないものが更新される対策
        /// 要素の内部の書き換えだけではイベントは出ない。
        /// </summary>
        public void SetModified()
        {
            // Used when contents change in place without a new Value being assigned; the next
            // Apply clears it.
            Modified = true;
        }
        /// <summary>
        /// 設定値を編集可能かどうかを取得・設定します。
        /// 既定値は、trueです。
        /// </summary>
        public bool Editable
        {
            get { return _editable; }
            set
            {
                this.SetProperty(ref _editable, value);
            }
        }

        /// <summary>
        /// 設定値を表示するかどうかを取得・設定します。
        /// 既定値は、trueです。
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                this.SetProperty(ref _visible, value);
            }
        }
    }
}
