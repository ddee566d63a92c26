/*
 * Builds the editor state for an ellipse tolerance and keeps it in step with one input cell whose
 * Enabled value acts as the ellipse's on/off switch. The constructor starts from a disabled
 * ellipse item and copies the centre and axis lengths from the list item's ellipsoid parameter.
 * Callers then use UpdateEllipseItem to swap in the tolerance's own item. UpdateIsChecked (the
 * condition checkbox) and changes relayed from the cell both end in UpdateEditorBoxIsEnabled. That
 * method sets the combined flag only when the editor is enabled and the cell's Enabled value is
 * true. IsEnabled can only become true once a parameter is set.
 */
using DradeVio.Welrevel.Libs.Core;
using Prism.Mvvm;
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;


namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// Ellipse許容タイプのトレランスを表示するViewModelです。
    /// </summary>
    public class EllipseToleranceEditorViewModel:BindableBase,IToleranceEditorViewModel
    {
        #region 定義
        private string _headerString;
        private ToleranceEllipseItem _toleranceEllipseItem;
        private IToleranceInputItem _enableInputItem;
        private bool _isParameterSet;
        private bool _isEnabled;
        private bool _isCheckedConditionCheckBoxAndEllipseCellCheckBox;
        #endregion

        #region メソッド
        /// <summary>
        /// Ellipse許容タイプのトレランスを表示するクラスです。
        /// Ellipse許容設定はViewModel.Tolerance=Disabled/Enabled=false
        /// </summary>
        private EllipseToleranceEditorViewModel()
        {

        }
        /// <summary>
        /// EllipseViewModelを新しく作って返します。
        /// 楕円座標が入ってる場合はUpdateEllipseParamで
        /// さらに値を入れこんでください．
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="cell"></param>
        public EllipseToleranceEditorViewModel(IListItem listItem,IToleranceInputItem cell)
            : this()
        {
            // The constructor relies on listItem being an AutoAdjustListItem, because the
            // ellipsoid parameter is read from this cast result.
            var listitem = listItem as AutoAdjustListItem;
            this.ListItem = listItem;
            this._headerString = listItem.DispString_Selected();
            // The item starts as Disabled() and keeps those values when the list item carries no
            // ellipsoid parameter.
            this.ToleranceEllipseItem = DradeVio.Welrevel.Libs.Core.ToleranceEllipseItem.Disabled();
            _enableInputItem = cell;
            this.IsEnabled = false;
            if (listitem.EllipsoidParameter != null)
            {
                // The ellipsoid's X, Y and Z components map to the L, A and B fields, for both the
                // centre and the axis lengths.
                this.ToleranceEllipseItem.CenterPositionL = listitem.EllipsoidParameter.CenterPositionX;
                this.ToleranceEllipseItem.CenterPositionA = listitem.EllipsoidParameter.CenterPositionY;
                this.ToleranceEllipseItem.CenterPositionB = listitem.EllipsoidParameter.CenterPositionZ;
                this.ToleranceEllipseItem.AxisL = listitem.EllipsoidParameter.XAxialLength;
                this.ToleranceEllipseItem.AxisA = listitem.EllipsoidParameter.YAxialLength;
                this.ToleranceEllipseItem.AxisB = listitem.EllipsoidParameter.ZAxialLength;
            }
            // Cell changes named "Enabled" or "IsEnabled" are relayed to the view, and "Enabled"
            // also recomputes the combined flag.
            this.Enabled.PropertyChanged += MyPropertyChanged;
        }

        /// <summary>
        /// ViewModelの中身を指定したEllipseParameterで上書きする。
        /// </summary>
        /// <param name="newItem"></param>
        public void UpdateEllipseItem(ToleranceEllipseItem newItem)
        {
            // This writes the backing field directly, so it raises no change notification for
            // ToleranceEllipseItem. It discards the values copied from the list item in the
            // constructor.
            _toleranceEllipseItem = newItem;
            // A parameter counts as set when its conversion to a free ellipsoid parameter holds
            // data.
            if (!newItem.ConvertToToleranceFreeEllipsoidParameter().IsNoValueData())
            {
                IsParameterSet = true;
            }
            else
            {
                IsParameterSet = false;
                // With no data the cell is switched off, so the combined flag cannot become true
                // until a parameter is supplied.
                this.Enabled.Enabled.Value = false;
            }
        }

        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsEnabled") ||e.PropertyName.Equals("Enabled"))
            {
                RaisePropertyChanged(e.PropertyName);
            }

            if (e.PropertyName.Equals("Enabled"))
            {
                UpdateEditorBoxIsEnabled();
            }
        }
        /// <summary>
        /// Example: IsEnabled true and cell Enabled false gives false; only true and true gives
        /// true.
        /// </summary>
        private void UpdateEditorBoxIsEnabled()
        {
            // Editor枠のEnabled状態を制御する
            // チェックがはずれたら枠を非アクティブにする
            // チェックが付いてたら中身の値のEnabled状態に応じて枠を制御する
            // ENableがチェックされていたらTrue
            if (IsEnabled && (Enabled.Enabled).Value)
            {
                IsCheckedConditionCheckBoxAndEllipseCellCheckBox = true;
            }
            else
            {
                IsCheckedConditionCheckBoxAndEllipseCellCheckBox = false;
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

        /// <summary>
        /// ビューにバインディングする楕円体パラメータ
        /// </summary>
        public ToleranceEllipseItem ToleranceEllipseItem
        {
            get
            {
                return _toleranceEllipseItem;
            }
            // Only the constructor assigns through this setter; UpdateEllipseItem bypasses it.
            private set
            {
                _toleranceEllipseItem = value;
            }
        }

        /// <summary>
        /// 有効かどうか
        /// </summary>
        public IToleranceInputItem Enabled
        {
            get
            {
                return _enableInputItem;
            }
        }

        /// <summary>
        /// Ellipsoidパラメータが設定されているかを制御するプロパティです。
        /// </summary>
        public bool IsParameterSet
        {
            get { return _isParameterSet; }
            // SetProperty raises PropertyChanged only when the value actually changes.
            set { SetProperty(ref _isParameterSet, value); }
        }
        /// <summary>
        /// TorelanceアイテムEditor表示がEditable状態かどうかを制御を制御するプロパティです。
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }
        /// <summary>
        /// Tolerance条件のCheckBoxとNormTorelanceCellEditorVIewのCheckBoxがチェックされているかを制御するプロパティです。
        /// </summary>
        public bool IsCheckedConditionCheckBoxAndEllipseCellCheckBox
        {
            get { return _isCheckedConditionCheckBoxAndEllipseCellCheckBox; }
            set { SetProperty(ref _isCheckedConditionCheckBoxAndEllipseCellCheckBox, value); }
        }
        #endregion

        #region INotifyPropertyChangedメンバ

        /// <summary>
        /// トレランス条件チェックボックスのチェック状態が変更された時発生するメソッドです。
        /// </summary>
        public void UpdateIsChecked(bool isChecked)
        {
            // Without a parameter the editor stays disabled whatever the checkbox says: isChecked
            // true with IsParameterSet false still yields IsEnabled false.
            if (IsParameterSet)
            {
                this.IsEnabled = isChecked;
            }
            else
            {
               this.IsEnabled = false;
            }
            // The IsEnabled setter does not recompute the combined flag, so it is refreshed here.
            UpdateEditorBoxIsEnabled();
        }
        #endregion
    }
}
