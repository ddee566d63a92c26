using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog that relates the selected data to a target.
    /// </summary>
    public class SelectRelationTargetView : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public SelectRelationTargetView(DataTree tree)
        {
            DataContext = tree;
        }
    }
}
