using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 列挙値をComboBoxで管理するためのクラス
    /// Visibilityは非対応。
    /// ComboBoxのItemに応える値は呼び出し側で値のリストを持たせる。
    /// </summary>
    /// <typeparam name="T">列挙型</typeparam>
    public partial class ApplicableEnumProperty<T> : ApplicablePropertyBase<EnumDisplayItem<T>> where T : struct, IConvertible
    {
        /// <summary>
        /// The candidate list is held by reference, so items added or removed by the caller show up
        /// here.
        /// </summary>
        private ObservableCollection<EnumDisplayItem<T>> _items;
        private double _width;

        // 以下Constructed classでApplyされた時に値を変換する必要があるため、
        // オブジェクト初期化型では初期化できないようにし、
        // 初期化時に関連づけたApplyの内容が消えないようにしている。
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">列挙値の内容</param>
        /// <param name="items">列挙値に応えるもの</param>
        public ApplicableEnumProperty(T value, ObservableCollection<EnumDisplayItem<T>> items) : this(value, items, null, 120)
        {
        }

        /// <summary>
        /// プロパティ値の候補
        /// </summary>
        public ObservableCollection<EnumDisplayItem<T>> Items => _items;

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
            // Returning early on an equal value keeps Value from being reassigned, so Modified is
            // not recomputed when nothing changed.
            if (Value != null && Value.Value.Equals(newEnumValue))
            {
                return;
            }
            // If no item carries newEnumValue, FirstOrDefault gives null and Value becomes null;
            // the check above therefore tolerates a null Value.
            Value = Items.FirstOrDefault(item => item.Value.Equals(newEnumValue));
        }
    }
}
