/*
 * Holds items like a regular observable collection but can hold back its change notifications:
 * between StartBatch and EndBatch no CollectionChanged event is raised, and EndBatch raises a
 * single Reset instead.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataNodeObservableCollection<T> : ObservableCollection<T>
    {
        private bool _batch = false;

        public void StartBatch()
        {
            _batch = true;
        }
        public void EndBatch()
        {
            _batch = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_batch)
            {
                base.OnCollectionChanged(e);
            }
        }
    }
}
