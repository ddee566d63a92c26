/*
 * Follows the same pattern, with onApply optional and width defaulting to 120. A null onApply is
 * passed on as null rather than wrapped, because a wrapper would call a null delegate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public partial class ApplicableWelrevelComboBoxProperty<T>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        /// <param name="onApply">設定値の更新通知時の修正処理(列挙値で受け取る)</param>
        /// <param name="width">ComboBoxの横幅</param>
        public ApplicableWelrevelComboBoxProperty(T value, ObservableCollection<WelrevelComboBoxItem<T>> items, Action<T> onApply = null, double width = 120)
            : base(GetSelectedValue(value, items), onApply == null ? (Action<WelrevelComboBoxItem<T>>)null : item => onApply(item.Value))
        {
            _items = items;
            // The width is stored as given, with no range check, so zero or negative values pass
            // through.
            _width = width;
        }
    }
}
