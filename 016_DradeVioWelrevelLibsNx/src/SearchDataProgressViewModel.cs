/*
 * Backs a progress view for loading measure data. The title and message are looked up once at
 * construction, and SearchCommand runs the DataTree search with the given setting. IsSuccess
 * starts null and is set through SetProperty when the search ends, so bound views see the change,
 * and Result holds the node that was found.
 */
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class SearchDataProgressViewModel : BindableBase
    {
        private bool? _isSuccess;
        private DataTree _tree;
        private SearchDataSetting _setting;
        private readonly string _title;
        private readonly string _message;
        private readonly ICommand _searchCommand;

        public SearchDataProgressViewModel(DataTree tree, SearchDataSetting setting)
        {
            _title = TheGlobalization.Default.T(IDString.UI_WelrevelMasterCommander_LoadingMeasureData_Title);
            _message = TheGlobalization.Default.T(IDString.UI_WelrevelMasterCommander_LoadingMeasureData_Message);

            // null means the search has not finished yet.
            _isSuccess = null;
            _tree = tree;
            _setting = setting;
            _searchCommand = new DelegateCommand(SearchMethod);
        }

        public bool? IsSuccess
        {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value);
        }

        public string Title => _title;

        public string Message => _message;

        public ICommand SearchCommand => _searchCommand;

        public SearchResultNode Result { get; private set; }

        private void SearchMethod()
        {
            try
            {
                // The as cast leaves Result null when the returned node is not a SearchResultNode.
                Result = _tree.GetSearchNode(_setting) as SearchResultNode;
            }
            finally
            {
                // Runs even if GetSearchNode throws. IsSuccess becomes true, and the exception
                // still propagates afterwards.
                IsSuccess = true;
            }
        }
    }
}
