using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ComboBoxで管理するためのクラス
    /// Visibilityは非対応。
    /// ComboBoxのItemに応える値は呼び出し側で値のリストを持たせる。
    /// SelectionBoxItemはDispNameを使用する。
    /// </summary>
    /// <typeparam name="T">列挙型</typeparam>
    public partial class ApplicableWelrevelComboBoxProperty<T> : ApplicablePropertyBase<WelrevelComboBoxItem<T>>
    {
        private ObservableCollection<WelrevelComboBoxItem<T>> _items;
        /// <summary>
        /// This is the width used when the ComboBox is created; the short constructor passes 120.
        /// </summary>
        private double _width;

        /// <summary>
        /// Value types and strings match by Equals, all other types only by reference. For example,
        /// an equal but separately built object matches nothing and gives null.
        /// </summary>
        private static WelrevelComboBoxItem<T> GetSelectedValue(T value, ObservableCollection<WelrevelComboBoxItem<T>> items)
        {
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

        /// <summary>
        /// Strings are grouped with value types so they compare by content; a null value returns
        /// false and takes the reference branch.
        /// </summary>
        private static bool IsValueTypeObject(object obj)
        {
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
        public ApplicableWelrevelComboBoxProperty(T value, ObservableCollection<WelrevelComboBoxItem<T>> items) : this(value, items, null, 120)
        {
        }

        /// <summary>
        /// プロパティ値の候補
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<T>> Items => _items;

        /// <summary>
        /// ComboBoxのインスタンスを生成するときに使用する横幅
        /// </summary>
        public double Width => _width;

        /// <summary>
        /// 列挙体の値を変更する
        /// </summary>
        /// <param name="newEnumValue">変更する列挙体の値</param>
        public void ChangeValue(T newEnumValue)
        {
            // With no item selected the comparison is skipped; an equal value returns early so
            // Modified is not recomputed.
            if (Value != null && Value.Value.Equals(newEnumValue))
            {
                return;
            }
            // A value missing from Items selects null.
            Value = Items.FirstOrDefault(item => item.Value.Equals(newEnumValue));
        }
    }
}
