/*
 * Builds the icon combo-box property. GetSelectedValue supplies the initial item, and the callback
 * is adapted to deliver item.Value. Unlike the plain combo-box variant, it takes no width.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public partial class ApplicableWelrevelComboBoxWithIconProperty<T>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        /// <param name="onApply">設定値の更新通知時の修正処理(列挙値で受け取る)</param>
        public ApplicableWelrevelComboBoxWithIconProperty(T value, ObservableCollection<WelrevelComboBoxWithIconItem<T>> items, Action<T> onApply)
            : base(GetSelectedValue(value, items), onApply == null ? (Action<WelrevelComboBoxWithIconItem<T>>)null : item => onApply(item.Value))
        {
            // Stores the caller's collection itself, not a copy.
            _items = items;
        }
    }
}
