/*
 * Presents a collection of data histories alongside the details of the selected entry. Selecting
 * an entry copies its related-ID and reason display strings into two bindable properties.
 * Selecting null leaves the previously shown strings in place.
 */
using DradeVio.Welrevel.Libs.Core;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataHistoryViewModel : BindableBase
    {
        public DataHistoryCollection DataHistories
        {
            get { return _dataHistoryCollection; }
        }

        public IDataHistory SelectedDataHistory
        {
            get { return _selectedDataHistory; }
            set
            {
                // The selection itself raises no change notification; only the two detail strings
                // notify the view.
                _selectedDataHistory = value;
                if (null != _selectedDataHistory)
                {
                    RelatedIDStr = _selectedDataHistory.DispRelatedID;
                    ReasonStr = _selectedDataHistory.DispReason;
                }
            }
        }

        public string RelatedIDStr
        {
            get { return _releatedIDStr; }
            set { SetProperty(ref _releatedIDStr, value, nameof(RelatedIDStr)); }
        }

        public string ReasonStr
        {
            get { return _reasonStr; }
            set { SetProperty(ref _reasonStr, value, nameof(ReasonStr)); }
        }

        public DataHistoryViewModel(DataHistoryCollection dataHistoryCollection)
        {
            _dataHistoryCollection = dataHistoryCollection;

            // Both strings start empty instead of null, so bound text shows blank until an entry
            // is selected.
            RelatedIDStr = string.Empty;
            ReasonStr = string.Empty;
        }

        private readonly DataHistoryCollection _dataHistoryCollection;
        private IDataHistory _selectedDataHistory;
        private string _releatedIDStr;
        private string _reasonStr;
    }
}
