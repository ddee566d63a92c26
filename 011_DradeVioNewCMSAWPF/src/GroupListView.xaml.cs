/*
 * Keeps the group list scrolled to its newest entry: whenever the control's data context is a
 * GroupCollection, the control subscribes to that collection's GroupAdded event and scrolls the
 * last item into view each time the event fires.
 */
using DradeVio.NewCMSA.Core;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF {
    /// <summary>
    /// GroupListView.xaml の相互作用ロジック
    /// </summary>
    public partial class GroupListView : UserControl {

        private GroupCollection _groupCollection;

        public GroupListView() {
            InitializeComponent();
            DataContextChanged += GroupListView_DataContextChanged;
        }

        private void GroupListView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Detaches from the previous collection so that a replaced data context no longer
            // scrolls this list.
            if (e.OldValue is GroupCollection oldVM) {
                oldVM.GroupAdded -= HandleGroupAdded;
            }
            if (e.NewValue is GroupCollection newVM) {
                _groupCollection = newVM;
                _groupCollection.GroupAdded += HandleGroupAdded;
            }
        }

        private void HandleGroupAdded(object sender, GroupCollectionEventArgs e) {
            Scroll2Bottom();
        }

        private void Scroll2Bottom() {
            // Guards the empty case, where the last-item index would be -1.
            if (GroupList.Items.Count > 0) {
                GroupList.ScrollIntoView(GroupList.Items[GroupList.Items.Count - 1]);
            }
        }
    }
}
