/*
 * Holds an icon combo box selection as an applicable setting whose value is one of the
 * caller-supplied WelrevelComboBoxWithIconItem<T> entries. GetSelectedValue finds the first entry
 * matching a raw T, by Equals when the value is a value type or string and by reference otherwise,
 * so a lookup with no match yields null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ComboBoxViewでアイコン付きのComboBoxを扱うプロパティクラス
    /// </summary>
    public partial class ApplicableWelrevelComboBoxWithIconProperty<T> : ApplicablePropertyBase<WelrevelComboBoxWithIconItem<T>>
    {
        private ObservableCollection<WelrevelComboBoxWithIconItem<T>> _items;
        private static WelrevelComboBoxWithIconItem<T> GetSelectedValue(T value, ObservableCollection<WelrevelComboBoxWithIconItem<T>> items)
        {
            // For T string, "A" matches an entry holding an equal but separate "A"; for a class
            // type only the identical instance matches.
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
            // Null is treated as a reference, so a null value matches an entry whose Value is
            // null.
            if (obj == null)
            {
                return false;
            }
            var type = obj.GetType();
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
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        public ApplicableWelrevelComboBoxWithIconProperty(T value, ObservableCollection<WelrevelComboBoxWithIconItem<T>> items) : this(value, items, null)
        {
        }

        /// <summary>
        /// プロパティ値の候補
        /// </summary>
        public ObservableCollection<WelrevelComboBoxWithIconItem<T>> Items => _items;
    }
}
