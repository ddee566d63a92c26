/*
 * Edits an upper/lower tolerance made of two input cells. The editor-wide IsEnabled drives the
 * editability of both cells, but the upper cell stays read-only for a fixed set of list item ids.
 * The spin-range methods keep lower below upper by one step when the opposite limit is enabled and
 * inside the cell's own bound. Checkbox changes through UpdateIsChecked, and Enabled changes
 * relayed from either cell, recompute one active flag for each side.
 */
using System;
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// UpperLower許容タイプのトレランスを表示するViewModelです。
    /// </summary>
    public class UpperLowerToleranceEditorViewModel:BindableBase, IToleranceEditorViewModel
    {
        #region 定義

        private string _headerString;
        private IToleranceInputItem _upper;
        private IToleranceInputItem _lower;
        private bool _isBack;
        private bool _isCheckedConditionCheckBoxAndUpperCellCheckBox;
        private bool _isCheckedConditionCheckBoxAndLowerCellCheckBox;
        private bool _isEnabled;
        #endregion

        #region メソッド

        //対象のItemCodeの上限値固定リミッタかどうかを返す
        //上限値を入力させてはいけないリミッタのItemCodeをまとめた
        private bool IsUpperValueFixedItem(int listItemCode)
        {
            // Returns true only for the four listed ids, whose upper value is not to be entered.
            switch (listItemCode)
            {
                case -4232: //ΔE2000平均
                    return true;
                case -4231: //ΔE2000最大
                    return true;
                case -4241: //ΔD(Visual)平均
                    return true;
                case -4242: //ΔD(Visual)最大
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// UpperLower許容タイプのトレランスを表示するクラスです。
        /// </summary>
        private UpperLowerToleranceEditorViewModel()
        {

        }
        /// <summary>
        /// UpperLower許容タイプのトレランスを表示するクラスです。
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="lower"></param>
        /// <param name="upper"></param>
        public UpperLowerToleranceEditorViewModel(IListItem listItem,IToleranceInputItem lower,IToleranceInputItem upper)
            :this()
        {
            //VM作成
            this.ListItem = listItem;
            this._upper = upper;
            this._lower = lower;
            _headerString = listItem.DispString_Selected();
            // Both cells share one handler, so a change on either side recomputes both flags.
            Upper.PropertyChanged += MyPropertyChanged;
            Lower.PropertyChanged += MyPropertyChanged;
            // A plain field assignment, so no notification is raised.
            this.IsBack = false;
        }

        /// <summary>
        /// The sender is not examined; both upper and lower flags are recomputed every time.
        /// </summary>
        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsEnabled") || e.PropertyName.Equals("Enabled"))
            {
                RaisePropertyChanged(e.PropertyName);
            }

            if (e.PropertyName.Equals("Enabled"))
            {
                UpdateEditorBoxIsEnabled();
            }
        }

        #endregion

        #region プロパティ
        public string HeaderString
        {
            get
            {
                return _headerString;
            }
        }

        public IListItem ListItem { get; }

        public IToleranceInputItem Upper
        {
            get
            {
                return _upper;
            }
        }

        public IToleranceInputItem Lower
        {
            get
            {
                return _lower;
            }
        }

        /// <summary>
        /// 復元されたUpperとLowerリミットかどうかを返すプロパティです。
        /// ビューの制御用のプロパティです。Viewが初期化されたら使ってください．
        /// </summary>
        public bool IsBack
        {
            get { return _isBack; }
            set
            {
                _isBack = value;
            }
        }

        /// <summary>
        /// Tolerance条件のCheckBoxとUpperTorelanceCellEditorVIewのCheckBoxがチェックされているかを制御するプロパティです。
        /// </summary>
        public bool IsCheckedConditionCheckBoxAndUpperCellCheckBox
        {
            get { return _isCheckedConditionCheckBoxAndUpperCellCheckBox; }
            set { SetProperty(ref _isCheckedConditionCheckBoxAndUpperCellCheckBox, value); }
        }
        /// <summary>
        /// Tolerance条件のCheckBoxとLoweTorelanceCellEditorVIewのCheckBoxがチェックされているかを制御するプロパティです。
        /// </summary>
        public bool IsCheckedConditionCheckBoxAndLowerCellCheckBox
        {
            get { return _isCheckedConditionCheckBoxAndLowerCellCheckBox; }
            set { SetProperty(ref _isCheckedConditionCheckBoxAndLowerCellCheckBox, value); }
        }
        /// <summary>
        /// TorelanceアイテムEditor表示がEditable状態かどうかを制御を制御するプロパティです。
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // The cells' editability is updated even when SetProperty finds the value
                // unchanged.
                SetProperty(ref _isEnabled, value);
                Lower.Enabled.Editable = value;
                // Example: for id -4232 with value true, Lower becomes editable while Upper stays
                // read-only.
                if (IsUpperValueFixedItem(this.ListItem.Id))
                {
                    Upper.Enabled.Editable = false;
                }
                else
                {
                    Upper.Enabled.Editable = value;
                }
            }
        }
        #endregion

        #region 値操作メソッド

        /// <summary>
        /// SpinerButton等で下限値の最大値を問い合わせた時のメソッドです。
        /// </summary>
        /// <param name="increamentCount"></param>
        public decimal GetLowerLimitMaxValue(decimal increamentCount)
        {
            // Example: upper enabled at 5, LowerLimitUpper 10, step 0.1 gives 4.9. With upper at
            // 12, or upper disabled, the result is 10.
            if(Upper.Enabled.Value && Upper.Value.Value <= Lower.AdditionalInfoProperties.LowerLimitUpper)
            {
                // Convert.ToDecimal throws OverflowException for NaN, infinity or values outside
                // decimal range.
                return CalcMaxValue(Convert.ToDecimal(Upper.Value.Value), increamentCount);
            }
            else
            {
                return Convert.ToDecimal(Lower.AdditionalInfoProperties.LowerLimitUpper);
            }
        }
        /// <summary>
        /// SpinerButton等で上限値の最小値を問い合わせた時のメソッドです。
        /// </summary>
        /// <param name="increamentCount"></param>
        public decimal GetUpperLimitMinValue(decimal increamentCount)
        {
            // Lower有効状態の場合：Upper自体の最小値とLower+増分の大きい方
            // Lower無効状態の場合：Upper自体の最小値
            if(Lower.Enabled.Value && Upper.AdditionalInfoProperties.UpperLimitLower <= Lower.Value.Value)
            {
                // Example: lower enabled at 3, UpperLimitLower 1, step 0.5 gives 3.5. With lower
                // at 0.5, or lower disabled, the result is 1.
                return CalcMinValue(Convert.ToDecimal(Lower.Value.Value), increamentCount);
            }
            else
            {
                return Convert.ToDecimal(Upper.AdditionalInfoProperties.UpperLimitLower);
            }

        }
        /// <summary>
        /// 下限値が上限値よりも大きいかどうかを返します。
        /// それぞれ上限値下限値が有効かどうかのステータスを見て判定します。
        /// </summary>
        /// <returns></returns>
        public bool IsLowerValueGreaterThanUpperValue()
        {
            // Equal values count as a conflict. Both upper and lower Enabled are checked, so a
            // disabled value does not take part in the comparison.
            return Upper.Enabled.Value && Lower.Enabled.Value && Lower.Value.Value >= Upper.Value.Value;
        }

        /// <summary>
        /// One step above the given value, so upper cannot be spun down onto lower.
        /// </summary>
        private decimal CalcMinValue(decimal value, decimal increamentCount)
        {
            return value + increamentCount;
        }

        /// <summary>
        /// One step below the given value, so lower cannot be spun up onto upper.
        /// </summary>
        private decimal CalcMaxValue(decimal value, decimal increamentCount)
        {
            return value - increamentCount;
        }
        #endregion

        #region UI表示制御用メソッド

        /// <summary>
        /// Each side's flag needs both the editor-wide IsEnabled and that side's own Enabled value;
        /// the two sides are decided independently.
        /// </summary>
        private void UpdateEditorBoxIsEnabled()
        {
            //Upper
            // アイテムが有効
            // 上限値チェックボックスがオン
            // チェックがはずれたら枠を非アクティブにする
            // チェックが付いてたら中身の値のEnabled状態に応じて枠を制御する
            if (IsEnabled && Upper.Enabled.Value)
            {
                IsCheckedConditionCheckBoxAndUpperCellCheckBox =  true;
            }
            else
            {
                IsCheckedConditionCheckBoxAndUpperCellCheckBox = false;
            }

            //Lower
            // アイテムが有効
            // 下限値のチェックボックスがONになっていた場合→値のEnabled設定
            if (IsEnabled && Lower.Enabled.Value)
            {
                IsCheckedConditionCheckBoxAndLowerCellCheckBox = true;
            }
            else
            {
                IsCheckedConditionCheckBoxAndLowerCellCheckBox = false;
            }
        }

        #endregion

        #region INotifyPropertyChangedメンバ

        public void UpdateIsChecked(bool isChecked)
        {
            // IsEnabled is set first because the flags read it; its setter does not recompute them
            // itself.
            IsEnabled = isChecked;
            UpdateEditorBoxIsEnabled();
        }
        #endregion
    }
}
