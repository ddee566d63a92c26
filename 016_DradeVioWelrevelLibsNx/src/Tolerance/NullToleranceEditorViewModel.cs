/*
 * Stands in for a tolerance with nothing to edit, exposing only the header text and the list item.
 * UpdateIsChecked has no effect.
 */
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class NullToleranceEditorViewModel:IToleranceEditorViewModel
    {
        /// <summary>
        /// Null許容タイプのトレランスを表示します。
        /// Null許容設定はEnabled=falseとして保持されます。
        /// </summary>
        private NullToleranceEditorViewModel()
        {
        }
        public NullToleranceEditorViewModel(IListItem listItem):this()
        {
            this.ListItem = listItem;
            _headerString = listItem.DispString_Selected();
        }
        #region プロパティ
        private string _headerString;
        public string HeaderString
        {
            get
            {
                return _headerString;
            }
        }

        public IListItem ListItem { get; }

        /// <summary>
        /// Nothing to enable, so the checkbox state is ignored.
        /// </summary>
        public void UpdateIsChecked(bool isChecked)
        {

        }


        #endregion

        #region INotifyPropertyChangedメンバ

        /// <summary>
        /// Declared to satisfy the PropertyChanged member that wrappers subscribe to; this class
        /// raises it nowhere.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
