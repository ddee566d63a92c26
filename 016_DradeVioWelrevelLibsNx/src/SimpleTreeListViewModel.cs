/*
 * Holds the data tree, list items and settings behind a tree-list view, and forwards requests to
 * that view through events. The Update overloads change the stored state and raise CallOnUpdated
 * with flags that tell the view how much to redraw. Saving the layout, printing and exporting are
 * passed on to subscribers, and every event is raised with a null sender. The view must subscribe
 * before these methods are called, or the calls do nothing.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class SimpleTreeListViewModel : Infrastructure.ViewModelBase
    {
        public delegate System.Data.DataTable ReturnStringEventHandler(object sender, EventArgs args);

        public event ReturnStringEventHandler CallBackExportDatalist;
        private DataTree _dataTree;
        private ListItemCollection _listItemCollection;
        private ListWindowSetting _listWindowSetting;
        private JudgementSettings _judgementSettings;
        private DataListSetting _dataListSetting;

        public SimpleTreeListViewModel(DataTree dataTree, ListItemCollection listItemCollection, ListWindowSetting listWindowSetting, JudgementSettings judgementSettings, DataListSetting dataListSetting)
        {
            this._dataTree = dataTree;
            // Stores the value returned by DeepCopy, not the passed collection, and
            // Update(ListItemCollection) does the same.
            this._listItemCollection = listItemCollection.DeepCopy();
            this._listWindowSetting = listWindowSetting;
            this._judgementSettings = judgementSettings;
            this._dataListSetting = dataListSetting;
        }

        public DataTree DataTree
        {
            get { return _dataTree; }
        }

        public ListItemCollection ListItemCollection
        {
            get { return _listItemCollection; }
        }

        public ListWindowSetting ListWindowSetting
        {
            get { return _listWindowSetting; }
        }

        public JudgementSettings JudgementSettings
        {
            get { return _judgementSettings; }
        }

        public DataListSetting DataListSetting
        {
            get { return _dataListSetting; }
            // Only this property goes through SetProperty; every other field changes through
            // Update without any property notification.
            set { SetProperty(ref _dataListSetting, value); }
        }

        public void Update(ListItemCollection listItemCollection)
        {
            _listItemCollection = listItemCollection.DeepCopy();
            // New list items ask for a full and a column redraw, with measured left false.
            CallOnUpdated?.Invoke(null, new SimpleTreeListEvenArgs(true, true, false));
        }

        public void Update(bool forceRedraw = false, bool forceRedrawColumn = false, bool measured = false)
        {
            CallOnUpdated?.Invoke(null, new SimpleTreeListEvenArgs(forceRedraw, forceRedrawColumn, measured));
        }

        public void Update(ListWindowSetting setting)
        {
            _listWindowSetting = setting;
            // A new window setting throws away the previous data list setting and puts empty
            // defaults in its place: zero, two empty lists, two empty strings and no sort order.
            _dataListSetting = new DataListSetting(0, new System.Collections.Generic.List<IListItem>(), new System.Collections.Generic.List<double>(), string.Empty, string.Empty, DevExpress.Data.ColumnSortOrder.None);
            // Only forceRedraw is set here, so the column and measured flags stay false.
            CallOnUpdated?.Invoke(null, new SimpleTreeListEvenArgs(true));
        }

        public void Update(JudgementSettings judgeSetting)
        {
            // Raises no event, so the new settings take effect only when the view next reads
            // JudgementSettings.
            _judgementSettings = judgeSetting;
        }

        public event EventHandler<SimpleTreeListEvenArgs> CallOnUpdated;

        public event EventHandler CallSaveDataListLayout;
        public void SaveDataListLayout()
        {
            CallSaveDataListLayout?.Invoke(null, new EventArgs());
        }

        public event EventHandler<DataListPrintEvenArgs> CallPrint;

        public System.Data.DataTable ExportDatalist()
        {
           // Returns null if nothing has subscribed; with several subscribers, the invocation
           // returns only the last handler's table.
           return CallBackExportDatalist?.Invoke(null, new EventArgs());
        }

        public Action ExportDatalistAction { get; set; }
        public void ExportDatalistCommand()
        {
            // Separate from ExportDatalist: this runs whatever action was assigned, and does
            // nothing while ExportDatalistAction is null.
            ExportDatalistAction?.Invoke();
        }

        public void DataListPrint(bool isHorizontal, PaperKindEnum paperKind, int marginTop, int marginRight, int marginBottom, int marginLeft)
        {
            // Packs the print options into one argument object for the CallPrint handler.
            CallPrint?.Invoke(null, new DataListPrintEvenArgs(isHorizontal, paperKind, marginTop, marginRight, marginBottom, marginLeft));
        }
    }
}
