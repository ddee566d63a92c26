/*
 * An immutable pair of a value and display text whose equality compares both parts in a null-safe
 * way, so separately built items with equal content count as the same item.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelComboBox用。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class WelrevelComboBoxItem<T>
    {
        private readonly T _value;
        private readonly string _dispString;

        public WelrevelComboBoxItem(T value, string dispString)
        {
            _value = value;
            _dispString = dispString;
        }

        public T Value
        {
            get { return _value; }
        }

        public string DispString
        {
            get { return _dispString; }
        }

        /// <summary>
        /// Items of another T fail the cast and are unequal. (1, "A") equals a new (1, "A"), while
        /// (1, "A") and (1, "B") fall through to reference equality and differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as WelrevelComboBoxItem<T>;
            if (item == null)
                return false;

            // 値が一致するか？
            if (IsValueEqual(item.Value) && IsDispStringEqual(item.DispString))
                return true;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same pair that Equals compares, so equal items hash alike; Tuple handles
            // null parts.
            return Tuple.Create<T, string>(Value, DispString).GetHashCode();
        }

        private bool IsValueEqual(T otherValue)
        {
            // NULLが等しい場合は
            if (this.Value == null && otherValue == null)
                return true;

            // 片方がNULLなら
            if (this.Value == null || otherValue == null)
                return false;

            // それ以外なら、Equalsで比較できる
            return this.Value.Equals(otherValue);
        }

        private bool IsDispStringEqual(string otherDispString)
        {
            // NULLが等しいか?
            if (this.DispString == null && otherDispString == null)
                return true;

            // 片方がNULLなら
            if (this.DispString == null || otherDispString == null)
                return false;

            // Equalsで比較できる
            return this.DispString.Equals(otherDispString);
        }
    }
}
