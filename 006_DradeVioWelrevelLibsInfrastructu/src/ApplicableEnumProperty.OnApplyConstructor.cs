/*
 * Builds an enum property from a raw value. The first item whose Value equals it becomes the
 * initial selection. The T-typed callback is wrapped so the base constructor receives whole items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public partial class ApplicableEnumProperty<T>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        /// <param name="onApply">設定値の更新通知時の修正処理(列挙値で受け取る)</param>
        /// <param name="width">ComboBoxの横幅</param>
        public ApplicableEnumProperty(T value, ObservableCollection<EnumDisplayItem<T>> items, Action<T> onApply, double width)
            : base(items.FirstOrDefault(item => item.Value.Equals(value)), onApply == null ? (Action<EnumDisplayItem<T>>)null : item => onApply(item.Value))
        {
            // Keeps the caller's collection reference itself, not a copy.
            _items = items;
            _width = width;
        }
    }
}
