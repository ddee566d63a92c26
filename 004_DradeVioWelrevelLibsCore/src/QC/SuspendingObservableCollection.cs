/*
 * Extends ObservableCollection so collection-change events can be held back: while
 * SupressNotification is true, OnCollectionChanged records that a change happened and drops the
 * event. Setting it false after such drops raises one Reset in place of the individual events; if
 * nothing changed, nothing is raised. Count and indexer property-change notifications are not
 * suppressed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    class SuspendingObservableCollection<T> : ObservableCollection<T>
    {
        private bool _supressed;
        private bool _supress;

        public SuspendingObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        public bool SupressNotification
        {
            get { return _supress; }
            set { _supress = value;
                if (!_supress && _supressed)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    _supressed = false;
                }
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_supress)
            {
                _supressed = true;
                return;
            }
            base.OnCollectionChanged(e);
        }
    }
}
