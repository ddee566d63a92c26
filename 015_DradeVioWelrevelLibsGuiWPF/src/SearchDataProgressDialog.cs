using DradeVio.Welrevel.Libs.Nx;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Progress dialog of a search: runs the search once it is shown, then closes.
    /// </summary>
    public class SearchDataProgressDialog : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public SearchDataProgressDialog(SearchDataProgressViewModel vm)
        {
            DataContext = vm;
            Title = vm.Title;
            ContentRendered += (sender, e) =>
            {
                try
                {
                    vm.SearchCommand.Execute(null);
                }
                finally
                {
                    Close();
                }
            };
        }
    }
}
