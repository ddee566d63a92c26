/*
 * Edits a norm tolerance made of a single distance input cell. The condition checkbox and the
 * cell's own Enabled value are combined into one flag that marks the editor box active.
 * UpdateIsChecked sets the editor-wide IsEnabled and then recomputes that flag. Enabled changes
 * relayed from the distance cell also trigger the recompute.
 */
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// Norm許容タイプのトレランスを表示するViewModelです。
    /// </summary>
    public class NormToleranceEditorViewModel : BindableBase, IToleranceEditorViewModel
    {
        #region 定義
        private string _headerString;
        private IToleranceInputItem _distanceValue;
        private bool _isBack;
        private bool _isCheckedConditionCheckBoxAndNormCellCheckBox;
        private bool _isEnabled;
        #endregion

        #region メソッド
        /// <summary>
        /// Norm許容タイプのトレランスを表示するクラスです。
        /// Norm許容設定はEnabled=false/Distance=無効値として保持されます。
        /// </summary>
        private NormToleranceEditorViewModel():base()
        {
        }
        /// <summary>
        /// Norm許容タイプのトレランスを表示するクラスです。
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="distance"></param>
        public NormToleranceEditorViewModel(IListItem listItem, IToleranceInputItem distance):this()
        {
            this.ListItem = listItem;
            _distanceValue = distance;
            _headerString = listItem.DispString_Selected();
            // IsBack is a plain field setter, so this and later assignments raise no change
            // notification.
            this.IsBack = false;
            // Subscribing here lets cell enable changes reach the view and refresh the combined
            // flag without the caller's help.
            distance.PropertyChanged+=MyPropertyChanged;
        }

        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only enable-related names are relayed; value changes of the distance cell are not
            // forwarded.
            if (e.PropertyName.Equals("IsEnabled")||e.PropertyName.Equals("Enabled"))
            {
                RaisePropertyChanged(e.PropertyName);
            }

            if (e.PropertyName.Equals("Enabled"))
            {
                UpdateEditorBoxIsEnabled();
            }
        }
        public void UpdateIsChecked(bool isChecked)
        {
            // Unlike the ellipse editor, there is no precondition here: the checkbox state is
            // taken as is.
            this.IsEnabled = isChecked;
            UpdateEditorBoxIsEnabled();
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

        public IToleranceInputItem Distance
        {
            get
            {
                return _distanceValue;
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
        /// Tolerance条件のCheckBoxとNormTorelanceCellEditorVIewのCheckBoxがチェックされているかを制御するプロパティです。
        /// </summary>
        public bool IsCheckedConditionCheckBoxAndNormCellCheckBox
        {
            get { return _isCheckedConditionCheckBoxAndNormCellCheckBox; }
            set { SetProperty(ref _isCheckedConditionCheckBoxAndNormCellCheckBox, value); }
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
        /// Both conditions must hold: editor enabled and the distance cell's Enabled value true.
        /// Either one false clears the flag.
        /// </summary>
        private void UpdateEditorBoxIsEnabled()
        {
            // Editor枠のEnabled状態を制御する
            // チェックがはずれたら枠を非アクティブにする
            // チェックが付いてたら中身の値のEnabled状態に応じて枠を制御する
            // ENableがチェックされていたらTrue
            if (IsEnabled && (Distance.Enabled).Value)
            {
                IsCheckedConditionCheckBoxAndNormCellCheckBox = true;
            }
            else
            {
                IsCheckedConditionCheckBoxAndNormCellCheckBox = false;
            }
        }
        #endregion
    }
}
