/*
 * Holds a color combo box selection as an applicable setting whose value is one of the
 * caller-supplied WelrevelComboBoxColorBasicItem<T> entries. A raw T is mapped to its entry by
 * GetSelectedValue, which compares by equality for value types and strings and by reference for
 * everything else.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ComboBoxで管理するためのクラス
    /// Visibilityは非対応。
    /// ComboBoxのItemに応える値は呼び出し側で値のリストを持たせる。
    /// ブラシがColorのみなので、Colorのものだけ判別生成する。
    /// </summary>
    public partial class ApplicableWelrevelComboBoxColorBasicProperty<T> : ApplicablePropertyBase<WelrevelComboBoxColorBasicItem<T>>
    {
        /// <summary>
        /// The candidate entries given by the caller; selection looks only in this collection.
        /// </summary>
        private ObservableCollection<WelrevelComboBoxColorBasicItem<T>> _items;

        private static WelrevelComboBoxColorBasicItem<T> GetSelectedValue(T value, ObservableCollection<WelrevelComboBoxColorBasicItem<T>> items)
        {
            // For T int, 3 matches an item holding 3 by Equals, while two distinct but equal
            // objects of a class type do not match; no match yields null.
            if (IsValueTypeObject(value))
            {
                // 値型であれば、equals
                return items.FirstOrDefault(displayItem => value.Equals(displayItem.Value));
            }
            else
            {
                // 参照型であれば is
                return items.FirstOrDefault(displayItem => (object)value == (object)displayItem.Value);
            }
        }

        private static bool IsValueTypeObject(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var type = obj.GetType();
            // Strings are grouped with value types so equal text in different string instances
            // still matches.
            if (type == typeof(string))
            {
                return true;
            }
            return type.IsValueType;
        }

        //  以下Constructed classでApplyされた時に値を変換する必要があるため、

        // オブジェクト初期化型では初期化できないようにし、
        // 初期化時に関連づけたApplyの内容が消えないようにしている。
        /// <summary>
        /// コンストラクタ
        /// ColorComboBoxに関してはSelectionBoxItemが無い仕様だったので、
        /// コンストラクタから消した。
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        public ApplicableWelrevelComboBoxColorBasicProperty(T value, ObservableCollection<WelrevelComboBoxColorBasicItem<T>> items) : this(value, items, null)
        {
        }

        /// <summary>
        /// プロパティ値の候補
        /// </summary>
        public ObservableCollection<WelrevelComboBoxColorBasicItem<T>> Items => _items;
    }
}
