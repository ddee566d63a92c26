/*
 * Wraps another tolerance editor for list items that share their tolerance with another bank. It
 * keeps its own header and a Display flag and forwards checkbox changes to the inner editor. Every
 * property change in the inner editor is republished as a change of InnerVM, so views bound
 * through InnerVM re-read it.
 */
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// 他BankDataと同じTolerance設定したTolerance編集ViewModelです。
    /// ラッパなので、内部にViewModelを持っています。
    /// </summary>
    public class SameToleranceAsOtherBankEditorViewModel:BindableBase, IToleranceEditorViewModel
    {
        private bool _display;
        private IToleranceEditorViewModel _innerVM;
        private string _headerString;

        private SameToleranceAsOtherBankEditorViewModel()
        {
        }
        public SameToleranceAsOtherBankEditorViewModel(IToleranceEditorViewModel innerVM, IListItem listItem)
            : this()
        {
            // The inner editor must be assigned before subscribing to it; a null innerVM fails at
            // the subscription.
            this.InnerVM = innerVM;
            this.ListItem = listItem;
            this._headerString = listItem.DispString_Selected();
            //内部VMのPropertyChangedをこのVMの初期化のPropertyChangedで
            //外側に伝播させる。
            this.InnerVM.PropertyChanged += InnerVM_PropertyChanged;
        }
        #region プロパティ

        /// <summary>
        /// この項目を表示するかどうかを制御するプロパティです。
        /// 上限下限許容が使われているBankを探し、最初に見つかったものを表示します。
        /// </summary>
        public bool Display
        {
            get { return _display; }
            // Display raises no notification, so it must be set before a view binds to it, as
            // CreateRepresentativeBankTolerance does.
            set { _display = value; }
        }

        public IToleranceEditorViewModel InnerVM
        {
            get { return _innerVM; }
            set { _innerVM = value; }
        }

        public string HeaderString
        {
            get
            {
                return _headerString;
            }
        }

        public IListItem ListItem { get; }

        #endregion

        #region メソッド

        public void UpdateIsChecked(bool isChecked)
        {
            // The wrapper holds no enable state of its own; the inner editor applies the checkbox.
            this.InnerVM.UpdateIsChecked(isChecked);
        }


        #endregion

        #region 内部VMイベント
        private void InnerVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The inner property name is dropped; any inner change is reported as a change of
            // InnerVM as a whole.
            RaisePropertyChanged(nameof(InnerVM));
        }
        #endregion
    }
}
