/*
 * A condition pairs a measurement condition item with a value stored as object. The collection is
 * a list of such conditions, used to test whether a target value differs from the stored one. Both
 * IsDiscordItem overloads scan the list for the first condition with the requested item. When none
 * exists, they report true, meaning a mismatch. The generic overload compares a single value
 * through IComparable; the other compares UvConditionEnum sequences by count and membership.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
    public class CompareMeasurementConditionConst
    {
        public const string CHANGE_VIEWMODEL_PROPERTY = "ChangeViewModelProperty";
    }
    /// <summary>
    /// 比較試料用条件クラス
    /// </summary>
    public class CompareMeasurementCondition
    {
        private CompareItemEnum m_CompareItem;
        private object m_ItemValue;
        /// <summary>
        /// 比較対象とする測定条件項目
        /// </summary>
        public CompareItemEnum CompareItem
        {
            get { return m_CompareItem; }
            set { m_CompareItem = value; }
        }
        /// <summary>
        /// 比較対象とする測定条件項目に対する値
        /// </summary>
        public object ItemValue
        {
            get { return m_ItemValue; }
            set { m_ItemValue = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="compareItem">比較対象とする測定条件項目</param>
        /// <param name="itemValue">比較対象とする測定条件項目に対する値</param>
        public CompareMeasurementCondition(CompareItemEnum compareItem, object itemValue)
        {
            this.CompareItem = compareItem;
            this.ItemValue = itemValue;
        }
    }
    /// <summary>
    /// 比較試料用条件クラス
    /// </summary>
    public class CompareMeasurementConditionCollection : List<CompareMeasurementCondition>
    {
        /// <summary>
        /// リスト
        /// </summary>
        private List<CompareMeasurementCondition> _list;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompareMeasurementConditionCollection()
        {
            _list = new List<CompareMeasurementCondition>();
        }
        /// <summary>
        /// 不一致項目チェック
        /// </summary>
        /// <typeparam name="T">値の型</typeparam>
        /// <param name="compareItem">比較項目</param>
        /// <param name="targetValue">比較対象値</param>
        /// <returns>判定結果</returns>
        public bool IsDiscordItem<T>(CompareItemEnum compareItem, T targetValue) where T : System.IComparable
        {
            CompareMeasurementCondition compareMeasurementcondition = null;
            T value;
            // Only the first condition with a matching item is used; later conditions for the same
            // item are ignored.
            foreach (var condition in this)
            {
                if (condition.CompareItem == compareItem)
                {
                    compareMeasurementcondition = condition;
                    break;
                }
            }
            if (compareMeasurementcondition == null)
            {
                // A missing item counts as a mismatch, not as a match.
                return true;
            }
            else
            {
                // The stored object must really be a T, or this cast throws InvalidCastException;
                // for example, a boxed int will not cast to long.
                value = (T)compareMeasurementcondition.ItemValue;
                // Example: stored 10 with target 10 gives CompareTo 0, and the method returns
                // false; target 12 returns true.
                if (targetValue.CompareTo(value) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsDiscordItem(CompareItemEnum compareItem, IEnumerable<UvConditionEnum> targetValue)
        {
            CompareMeasurementCondition compareMeasurementcondition = null;
            IEnumerable<UvConditionEnum> value;
            foreach (var condition in this)
            {
                if (condition.CompareItem == compareItem)
                {
                    compareMeasurementcondition = condition;
                    break;
                }
            }
            if (compareMeasurementcondition == null)
            {
                return true;
            }
            else
            {
                // The stored value must be an IEnumerable<UvConditionEnum>, or this cast throws
                // InvalidCastException.
                value = (IEnumerable<UvConditionEnum>)compareMeasurementcondition.ItemValue;
                // Counts are compared first, so sequences of different lengths mismatch without
                // any member being checked.
                if (value.Count() != targetValue.Count())
                {
                    return true;
                }
                else
                {
                    // Order is ignored, and each stored member need only appear somewhere in the
                    // target. With equal counts, stored { X, X } against target { X, Y } therefore
                    // counts as a match.
                    foreach (var item in value)
                    {
                        if (!targetValue.Contains(item))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
