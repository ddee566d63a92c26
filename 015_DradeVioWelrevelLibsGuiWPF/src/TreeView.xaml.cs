/*
 * Code-behind for a user control whose tree grid, MyTreeView, shows the nodes of the DataTree set
 * as its DataContext and turns menu, toolbar and key actions into calls on that DataTree.
 * Selection flows both ways: grid selection changes go into DataTree.ChangeSelectedNodes, and
 * changes to DataTree.CurrentSelectedNodes are pushed back into the grid. The _updating flag keeps
 * each direction from echoing into the other. Subscriptions to the DataTree are made on Loaded and
 * removed on Unloaded, so DataTree events reach this control only between those two events. Most
 * actions confirm with the user through modal MessageWindow dialogs owned by the main window.
 */
namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DevExpress.Xpf.Grid;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Exceptions;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Infrastructure.Request;
    using DradeVio.Welrevel.Libs.Nx;
    using DradeVio.Welrevel.Libs.Runtime;

    /// <summary>
    /// Interaction logic for TreeView.xaml.
    /// </summary>
    public partial class TreeView : UserControl
    {
        /// <summary>
        /// Root node whose Children become the grid's ItemsSource in RedrawView; CurrentNodeChanged
        /// replaces it whenever DataTree.CurrentTree differs from it.
        /// </summary>
        private IDataTreeNode _displayTree;
        /// <summary>
        /// Re-entrancy guard, set while this control itself is changing the grid's selection or
        /// items, so that MyTreeView_SelectionChanged and CurrentNodeChanged return early instead
        /// of feeding the change back to the DataTree, which would then push it back to the grid
        /// again.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Backing field for SessionInfo, which is passed on to the search condition dialog in
        /// ShowSearchConditionSettingDialog.
        /// </summary>
        private SessionInfo pm;


        /// <summary>
        /// Initializes a new instance of the <see cref="TreeView"/> class.
        /// </summary>
        public TreeView()
        {
            // Builds the XAML content, creating MyTreeView and TreeListViewForTreeWindow; every
            // handler below reads those fields, so this must run first.
            InitializeComponent();
        }

        /// <summary>
        /// Handles the grid's paste event. When the DataTree allows pasting, it runs the same path
        /// as the paste menu item and marks the event handled, so the grid does not also paste on
        /// its own; otherwise the event is left to the grid.
        /// </summary>
        private void MyTreeView_PastingFromClipboard(object sender, PastingFromClipboardEventArgs e)
        {
            if (DataContext is DataTree tree && tree.CanPasteData is true)
            {
                // Passing null arguments is harmless because PasteData_Click never reads its event
                // arguments.
                PasteData_Click(sender, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the grid's copy event. When the DataTree allows copying, the data is copied
        /// through CopyToClipboardBody and the event is marked handled, so the grid does not put
        /// its own cell text on the clipboard; when copying is not allowed the grid's default copy
        /// goes ahead.
        /// </summary>
        private void MyTreeView_CopyingToClipboard(object sender, TreeListCopyingToClipboardEventArgs e)
        {
            if (DataContext is DataTree tree && tree.CanCopyData is true)
            {
                // The using block scopes a WaitCursor to the duration of the copy and disposes it
                // when the copy returns or throws.
                using (_ = new WaitCursor())
                {
                    CopyToClipboardBody();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Gets or sets sessionInfo.
        /// </summary>
        public SessionInfo SessionInfo
        {
            get { return pm; }
            set { pm = value; }
        }

        /// <summary>
        /// Pushes the grid's selection into the DataTree. It skips changes raised while _updating
        /// is set, before the grid has loaded, or when there is no current row. The selection is
        /// first put into row order, so the DataTree gets nodes top to bottom no matter what order
        /// they were clicked in. The grid's current item is passed as the focused node.
        /// </summary>
        private void MyTreeView_SelectionChanged(object sender, TreeListSelectionChangedEventArgs e)
        {
            if (_updating is true || MyTreeView.IsLoaded is false ||
                MyTreeView.CurrentItem is null)
            {
                return;
            }

            _updating = true;
            // _updating is already true here, so the SelectionChanged events raised while the
            // selection is cleared and re-added inside this Begin/End bracket return at the first
            // check.
            MyTreeView.BeginSelection();
            StandardizeSelectedItemsOrder();

            (DataContext as DataTree).ChangeSelectedNodes(CastSelectedItems(), false, MyTreeView.CurrentItem as IDataTreeNode);
            MyTreeView.EndSelection();
            _updating = false;
        }

        /// <summary>
        /// Rebuilds SelectedItems in ascending row-handle order. Example: rows with handles 5, 2
        /// and 9 selected in that order go into the dictionary, are sorted to 2, 5, 9, and are
        /// cleared and added back in that order. If two items share a row handle, the later one
        /// overwrites the earlier in the dictionary and only it is re-added.
        /// </summary>
        private void StandardizeSelectedItemsOrder()
        {
            if (MyTreeView.SelectedItems is not null)
            {
                var selectedDictionary = new Dictionary<int, object>();
                foreach (var v in MyTreeView.SelectedItems)
                {
                    var rowHandle = MyTreeView.FindRow(v);
                    selectedDictionary[rowHandle] = v;
                }

                List<KeyValuePair<int, object>> formattedSelectedItems = selectedDictionary.OrderBy(x => x.Key).ToList();

                MyTreeView.SelectedItems.Clear();
                foreach (var v in formattedSelectedItems)
                {
                    MyTreeView.SelectedItems.Add(v.Value);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the grid has no selection collection. Cast is lazy, so each
        /// item is converted when the DataTree enumerates the result, and an item that is not an
        /// IDataTreeNode throws InvalidCastException at that point, not here.
        /// </summary>
        private IEnumerable<IDataTreeNode> CastSelectedItems()
        {
            if (MyTreeView.SelectedItems is null)
            {
                return new List<IDataTreeNode>();
            }

            return MyTreeView.SelectedItems.Cast<IDataTreeNode>();
        }

        /// <summary>
        /// Any change to DataTree.CurrentSelectedNodes resyncs the grid through CurrentNodeChanged.
        /// The five cases are every member of NotifyCollectionChangedAction, so the assert fires
        /// only for a value outside that enum.
        /// </summary>
        private void OnCurrentSelectedNodesChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    CurrentNodeChanged();
                    break;
                default:
                    WelrevelAssert.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Pushes the DataTree's state into the grid. It records a new display root if CurrentTree
        /// changed, reloads rows when a relation mode is active, replaces the grid selection with
        /// CurrentSelectedNodes, scrolls to a selected row and expands the parents of the selected
        /// rows. It runs on Loaded and on every change to CurrentSelectedNodes.
        /// </summary>
        private void CurrentNodeChanged()
        {
            // 更新が行われている時は戻る.
            if (_updating is true)
            {
                return;
            }

            // Without a DataTree as DataContext there is nothing to show, so the grid is left as
            // it is.
            if ((DataContext as DataTree) is not DataTree tree)
            {
                return;
            }

            var node = tree.CurrentTree;

            // _displayTree is replaced only when CurrentTree differs from it, or when none has
            // been stored yet; RedrawView later binds the grid to this node's children.
            if (IsDisplayNodeChanging(node))
            {
                _displayTree = node;
            }

            // The finally block ends the selection batch and clears _updating even if reloading or
            // selecting throws, so later selection events are not ignored for good.
            try
            {
                _updating = true;

                // Any TargetRelationMode other than the enum's default value, such as MasterTarget
                // set by MasterWorkingEvaluationSwitch_Click, makes the grid re-read its rows
                // before selecting, so the selection is applied to the rows as they are after the
                // reload.
                if (NeedTreeItemSourceRefresh() is true)
                {
                    ForceReloadItemsSource();
                }

                MyTreeView.BeginSelection();

                // SetSelectedItems returns the grid nodes that were selected, or the nodes picked
                // by the deeper path when none of the requested nodes selected a grid node
                // directly.
                var selectedNode = SetSelectedItems(tree.CurrentSelectedNodes);
                // The non-empty check guards the following Last() call, which throws on an empty
                // array.
                if (selectedNode is not null && selectedNode.Count() is not 0)
                {
                    // Scrolls so that the last node returned by GetSelectedNodes is in view.
                    TreeListViewForTreeWindow.ScrollIntoView(MyTreeView.GetSelectedNodes().Last().RowHandle);
                }

                // Only the direct parent of each selected node is expanded here; opening a longer
                // chain of ancestors is done by the recursion in SetSelectedDeepItems.
                foreach (var n in selectedNode)
                {
                    if (n.ParentNode is not null)
                    {
                        n.ParentNode.IsExpanded = true;
                    }
                }
            }
            finally
            {
                MyTreeView.EndSelection();
                _updating = false;
            }
        }

        /// <summary>
        /// Selects one node so that all its ancestors end up expanded. It first recurses to the
        /// parent, stopping at a parent that is a TargetClassificationFolderNode or
        /// AbsoluteFolderNode, or at a null or non-data node. Then, on the way back down, each
        /// level selects only its own node and expands it. Example: for C under B under A, where
        /// A's parent is an AbsoluteFolderNode, A is selected and expanded, then B, then C; the
        /// call returns with only C selected.
        /// </summary>
        private TreeListNode[] SetSelectedDeepItems(IDataTreeNode node)
        {
            if (node is null || node.IsDataNode() is false)
            {
                // The empty array ends the recursion; callers treat it as "nothing selected".
                return new TreeListNode[] { };
            }

            TreeListNode[] selectedNodes;
            if (node.HasParent is true)
            {
                // Nodes directly under one of these two folder kinds are the top of the recursion:
                // the node is selected and expanded without going higher.
                if (node.Parent is TargetClassificationFolderNode || node.Parent is AbsoluteFolderNode)
                {
                    MyTreeView.SelectedItems.Clear();
                    MyTreeView.SelectedItems.Add(node);

                    selectedNodes = MyTreeView.GetSelectedNodes();
                    // Any() guards the FirstOrDefault().IsExpanded call, which would throw on an
                    // empty result.
                    if (selectedNodes.Any())
                    {
                        selectedNodes.FirstOrDefault().IsExpanded = true;
                    }

                    return selectedNodes;
                }
            }

            // The ancestor's selection matters only for the expansion it causes; the Clear that
            // follows replaces it with this node.
            _ = SetSelectedDeepItems(node.Parent);

            MyTreeView.SelectedItems.Clear();
            MyTreeView.SelectedItems.Add(node);

            selectedNodes = MyTreeView.GetSelectedNodes();
            if (selectedNodes.Any())
            {
                selectedNodes.FirstOrDefault().IsExpanded = true;
            }

            return selectedNodes;
        }

        /// <summary>
        /// Replaces the grid selection with the given nodes after clearing SelectedItems,
        /// SelectedItem and CurrentItem. If none of them yields a selected grid node, it falls back
        /// to the first node that has a parent and selects that single node through
        /// SetSelectedDeepItems, which expands its ancestors. An empty sequence gives a null
        /// fallback node and so an empty result.
        /// </summary>
        private TreeListNode[] SetSelectedItems(IEnumerable<IDataTreeNode> nodes)
        {
            MyTreeView.SelectedItems.Clear();
            MyTreeView.SelectedItem = null;
            MyTreeView.CurrentItem = null;

            foreach (var v in nodes)
            {
                MyTreeView.SelectedItems.Add(v);
            }

            var selectedNodes = MyTreeView.GetSelectedNodes();

            if (selectedNodes.Any())
            {
                return selectedNodes;
            }

            var selected = nodes.FirstOrDefault(i => i.HasParent);

            return SetSelectedDeepItems(selected);
        }

        /// <summary>
        /// Asks the DataTree to re-run its search result nodes; EditDataName_Click calls this after
        /// a rename.
        /// </summary>
        private void RefleshSearchResult()
        {
            (DataContext as DataTree).RefleshSearchResult();
        }

        /// <summary>
        /// Makes the grid re-read its rows from the current ItemsSource without rebinding it.
        /// </summary>
        private void ForceReloadItemsSource()
        {
            MyTreeView.RefreshData();
        }

        /// <summary>
        /// Returns true when no display root has been stored yet or when Equals reports that the
        /// stored root differs from the new one; otherwise the stored root is kept.
        /// </summary>
        private bool IsDisplayNodeChanging(IDataTreeNode newDisplayNodes)
        {
            if (_displayTree is null)
            {
                return true;
            }

            if (_displayTree.Equals(newDisplayNodes) is false)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Its caller, CurrentNodeChanged, has already checked that DataContext is a DataTree. Any
        /// value other than the enum default counts as a mode that needs a reload.
        /// </summary>
        private bool NeedTreeItemSourceRefresh()
        {
            return (DataContext as DataTree).TargetRelationMode != default(DataTreeTargetRelationMode);
        }

        /// <summary>
        /// Rebinds the grid to the children of _displayTree inside BeginInit/EndInit, with
        /// _updating set so that selection events raised during the rebind are ignored. It runs
        /// after the current tree is switched and from DataTree_PropertyChanged.
        /// </summary>
        private void RedrawView()
        {
            try
            {
                _updating = true;

                MyTreeView.BeginInit();
                MyTreeView.RefreshData();

                // Binds to the root that CurrentNodeChanged last recorded in _displayTree.
                MyTreeView.ItemsSource = _displayTree.Children;
            }
            finally
            {
                // The finally block always pairs BeginInit with EndInit and clears _updating. It
                // then resets PrintPreviewTreeViewChanged so that flag must be set true again
                // before DataTree_PropertyChanged redraws for it.
                MyTreeView.EndInit();
                _updating = false;
                (DataContext as DataTree).PrintPreviewTreeViewChanged = false;
            }
        }

        /// <summary>
        /// Subscribes to the DataTree's property and selection-collection changes, then syncs the
        /// grid once. WPF can raise Loaded more than once for the same control, and removing each
        /// handler before adding it keeps a single subscription per event.
        /// </summary>
        private void MyTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext as DataTree is DataTree tree)
            {
                tree.PropertyChanged -= DataTree_PropertyChanged;
                tree.PropertyChanged += DataTree_PropertyChanged;

                ((INotifyCollectionChanged)tree.CurrentSelectedNodes).CollectionChanged -= OnCurrentSelectedNodesChanged;
                ((INotifyCollectionChanged)tree.CurrentSelectedNodes).CollectionChanged += OnCurrentSelectedNodesChanged;
            }

            CurrentNodeChanged();
        }

        /// <summary>
        /// Switches the DataTree to its first AllDataRootNode root, or to null if it has none, and
        /// redraws the grid.
        /// </summary>
        private void AllData_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is AllDataRootNode).FirstOrDefault());
            RedrawView();
        }

        /// <summary>
        /// Same as AllData_Click, but with the first TargetClassificationRootNode root.
        /// </summary>
        private void TargetClassification_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is TargetClassificationRootNode).FirstOrDefault());
            RedrawView();
        }

        private void JobClassification_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the new-search flow. An InvalidOperationException is logged and shown as the
        /// generic search-failure message; any other exception is logged and its own message is
        /// shown. Add_SeachNode_Click handles errors the same way.
        /// </summary>
        private void AddSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AddSearchConditionFlow();
            }
            catch (InvalidOperationException invalidOperationException)
            {
                TheLogger.Error(invalidOperationException.Message);
                ShowErrorDialog(Properties.Resources.Error_FAIL_SEARCH);
            }
            catch (Exception exception)
            {
                TheLogger.Error(exception.Message);
                ShowErrorDialog(exception.Message);
            }
        }

        /// <summary>
        /// Toggles the relation mode between MasterTarget and None and sets the tooltip for the
        /// next click; any other mode is left unchanged. Independently, if the current node is a
        /// working-target node that has a master target, its IsEvaluateToMaster flag is flipped.
        /// </summary>
        private void MasterWorkingEvaluationSwitch_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            if (tree.TargetRelationMode is DataTreeTargetRelationMode.MasterTarget)
            {
                tree.TargetRelationMode = DataTreeTargetRelationMode.None;
                tree.MasterWorkingEvaluationSwitchToolTip = Properties.Resources.Tooltip_ShowRelationTargetToolTip;
            }
            else if (tree.TargetRelationMode is DataTreeTargetRelationMode.None)
            {
                tree.TargetRelationMode = DataTreeTargetRelationMode.MasterTarget;
                tree.MasterWorkingEvaluationSwitchToolTip = Properties.Resources.Tooltip_HideRelationTargetToolTip;
            }

            if (tree.TheCurrentSelectedNode is WorkingTargetEvaluationNode w && w.IsExistMasterTarget)
            {
                w.IsEvaluateToMaster = !w.IsEvaluateToMaster;
            }
        }

        /// <summary>
        /// Does nothing when the DataTree has no DataGroupingAction set.
        /// </summary>
        private void DataGrouping_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).DataGroupingAction?.Invoke();
        }

        /// <summary>
        /// Removes grouping only when the current node is grouped; otherwise the click has no
        /// effect.
        /// </summary>
        private void DeleteDataGourping_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            if (tree.TheCurrentSelectedNode.IsGrouped)
            {
                tree.RemoveGroupFromCurrentSelectedNode();
            }
        }

        /// <summary>
        /// Deletes the selected data after a Yes/No warning. The warning text depends on whether
        /// any selected Target has a search result node that would be deleted with it. Targets are
        /// deleted first, then the remaining samples, each batch under its own wait cursor.
        /// </summary>
        private void DeleteSelectedData_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            var sampleList = tree.GetCurrentSelectedDataList();

            bool isMessageBoxResultYes;
            bool hasTargetRelationedToSearchNode = false;
            // The scan stops at the first Target with such a search node, because one is enough to
            // pick the stronger warning.
            foreach (Sample data in sampleList)
            {
                if (data is Target target)
                {
                    if (tree.HasResultSearchNodeToBeDeleted(data.DataID))
                    {
                        hasTargetRelationedToSearchNode = true;
                        break;
                    }
                }
            }

            if (hasTargetRelationedToSearchNode)
            {
                isMessageBoxResultYes = ShowWarningDialog(Properties.Resources.Message_CofirmDataDeleteWithResultSearchNode);
            }
            else
            {
                isMessageBoxResultYes = ShowWarningDialog(Properties.Resources.Message_CofirmDataDelete);
            }

            // An empty selection still shows the warning, but nothing is deleted after Yes.
            if (isMessageBoxResultYes && sampleList.Any())
            {
                IEnumerable<Target> targets = sampleList.OfType<Target>();
                if (targets.Any())
                {
                    using (_ = new WaitCursor())
                    {
                        tree.DeleteTargets(targets);
                    }
                }

                // Except drops the items already deleted as targets, leaving the non-target
                // samples. It also drops duplicates, because it compares items using the default
                // equality.
                IEnumerable<Sample> samples = sampleList.Except(targets);
                if (samples.Any())
                {
                    using (_ = new WaitCursor())
                    {
                        tree.DeleteSamples(samples);
                    }
                }
            }
        }

        /// <summary>
        /// Menu path for copying; it shares CopyToClipboardBody with the grid's copy event.
        /// </summary>
        private void CopySelectedData_Click(object sender, RoutedEventArgs e)
        {
            using (_ = new WaitCursor())
            {
                CopyToClipboardBody();
            }
        }

        /// <summary>
        /// Puts the DataTree's selected nodes on the application clipboard, which the paste
        /// handlers read. It also puts the names of the grid's selected rows on the system
        /// clipboard as text, one per line. Example: rows named A and B give "A", newline, "B",
        /// newline. A clipboard failure (ExternalException) is only logged, and the application
        /// clipboard copy is already done by then.
        /// </summary>
        private void CopyToClipboardBody()
        {
            var tree = DataContext as DataTree;
            var selectedNodes = tree.CurrentSelectedNodes;
            tree.CopyToAppClipboard(selectedNodes);

            // コピーしたデータをクリップボードにコピーする
            IEnumerable<IDataTreeNode> notifyNodes = MyTreeView.SelectedItems.Cast<IDataTreeNode>();
            string nodenames = string.Empty;
            foreach (var v in notifyNodes)
            {
                nodenames = nodenames + v.Name;
                nodenames += Environment.NewLine;
            }

            try
            {
                Clipboard.Clear();
                // Pauses the UI thread for 100 ms between clearing the system clipboard and
                // setting the new text.
                Thread.Sleep(100);
                Clipboard.SetText(nodenames);
            }
            catch (ExternalException externalException)
            {
                TheLogger.Error(externalException.Message);
            }
        }

        /// <summary>
        /// Pastes from the application clipboard, refusing at once if the paste would reach the
        /// data collection limit. When the paste reports failure, the per-cause dialog is chosen by
        /// whether the clipboard holds one item or several. Application exceptions show their own
        /// message; logic exceptions show the generic paste error.
        /// </summary>
        private void PasteData_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            if (tree.WillReachMaxDataCollection())
            {
                ShowErrorDialog(Properties.Resources.Error_PASTE_MAX);
                return;
            }

            try
            {
                bool pasted;
                Dictionary<Sample, CauseOfAddDocFailure> failedDataDic;

                using (_ = new WaitCursor())
                {
                    pasted = tree.PasteDataFromAppClipboard(out failedDataDic);
                }

                if (pasted is false)
                {
                    // A single clipboard item gets the cause-only dialog; several get the dialog
                    // that names each failed sample.
                    if (tree.ExistSingleDataOnClipboard())
                    {
                        ShowFailPasteSingleDataDialog(failedDataDic);
                    }
                    else
                    {
                        ShowFailPasteMutipuleDataDialog(failedDataDic);
                    }
                }
            }
            catch (WelrevelApplicationException welrevelApplicationException)
            {
                ShowErrorDialog(welrevelApplicationException.Message);
            }
            catch (WelrevelLogicException)
            {
                ShowErrorDialog(Properties.Resources.Error_PASTE);
            }
        }

        /// <summary>
        /// Paste with options. For a single clipboard item, the dialog supplies the new name, the
        /// group traits to leave out and whether to paste as a target, and any returned failures
        /// are shown. For several items, only the paste-as-target choice from the dialog is used.
        /// </summary>
        private void PasteDataEx_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            // Data保存件数が最大の場合は操作を行わせない.
            if (tree.WillReachMaxDataCollection())
            {
                ShowErrorDialog(Properties.Resources.Error_PASTE_MAX);
                return;
            }

            try
            {
                if (tree.ExistSingleDataOnClipboard())
                {
                    var vm = new DataCopyDialogViewModel(tree.GetCurrentClipboradDataList().FirstOrDefault());

                    var dlg = new DataCopyDialog(vm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                    dlg.ShowDialog();

                    // DialogResult is true only when the user accepts; false, or a dialog closed
                    // without a result, pastes nothing.
                    if (dlg.DialogResult == true)
                    {
                        Dictionary<Sample, CauseOfAddDocFailure> failedDic;
                        using (_ = new WaitCursor())
                        {
                            failedDic = tree.PasteExSingleDataFromAppClipboard(new DataName(vm.CopiedDataName), vm.ExceptGroupTraits, vm.IsCopiedAsTarget);
                        }

                        if (failedDic is not null && failedDic.Any())
                        {
                            ShowFailPasteSingleDataDialog(failedDic);
                        }
                    }
                }
                else
                {
                    var vm = new DataCopyDialogViewModel(tree.GetCurrentClipboradDataList());
                    var dlg = new DataCopyDialog(vm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                    dlg.ShowDialog();

                    if (dlg.DialogResult == true)
                    {
                        bool pasted;
                        Dictionary<Sample, CauseOfAddDocFailure> failedDataDic;

                        using (_ = new WaitCursor())
                        {
                            pasted = tree.PasteExMultipleDataFromAppClipboard(vm.IsCopiedAsTarget, out failedDataDic);
                        }

                        if (pasted is false)
                        {
                            ShowFailPasteMutipuleDataDialog(failedDataDic);
                        }
                    }
                }
            }
            catch (WelrevelApplicationException welrevelApplicationException)
            {
                ShowErrorDialog(welrevelApplicationException.Message);
            }
            catch (WelrevelLogicException)
            {
                ShowErrorDialog(Properties.Resources.Error_PASTE);
            }
        }

        /// <summary>
        /// Acts only when the current node is a TargetEvaluationNode. After the change the
        /// application clipboard is cleared, so data copied before the change cannot be pasted
        /// afterwards; the other conversion handlers below do the same.
        /// </summary>
        private void ChangeTargetToMasterTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            if (tree.TheCurrentSelectedNode is TargetEvaluationNode node)
            {
                tree.ChangeTargetToMasterTarget(node.Target);

                tree.ClearAppClipboard();
            }
        }

        /// <summary>
        /// Lets the user pick a master target for the current target in a dialog, then converts the
        /// target into a working target of that master. Only an explicit false result returns
        /// early; a null dialog result goes on to read the view model. Nothing changes if no master
        /// target was chosen.
        /// </summary>
        private void ChangeTargetToWorkingTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            if (tree.TheCurrentSelectedNode is TargetEvaluationNode node)
            {
                var vm = new WorkingTargetSettingsViewModel(tree.DataCollection, node.Target);
                var dlg = new WorkingTargetSettingDialog(vm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };

                var dialogResult = dlg.ShowDialog();

                if (dialogResult is false)
                {
                    return;
                }

                var mt = vm.GetMasterTarget();

                if (mt is not null)
                {
                    tree.ChangeTargetToWorkingTarget(node.Target, mt);

                    tree.ClearAppClipboard();
                }
            }
        }

        /// <summary>
        /// Turns the current master target back into a plain target. In the All Data view, the node
        /// is swapped for the matching node found under the target classification tree by its GUID,
        /// when one is found. If the master still has working targets, the user must confirm first,
        /// and No cancels.
        /// </summary>
        private void ChangeMasterTargetToTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            if (tree is null)
            {
                return;
            }

            if (tree.TheCurrentSelectedNode is not MasterTargetEvaluationNode mtArrayNode)
            {
                return;
            }

            if (tree.CurrentTree is AllDataRootNode)
            {
                var mt = tree.SearchNodeInTargetClassification(DataTreeNodeTypeID.MasterTargetEvaluationNodeID, DataTreeNodeTypeID.AllTargetFolderNodeID, mtArrayNode.InternalDataGUID, null);
                if (mt is MasterTargetEvaluationNode masterTargetEvaluationNode)
                {
                    mtArrayNode = masterTargetEvaluationNode;
                }
            }

            if (mtArrayNode.HasWorkingTarget() && (ShowWarningDialog(Properties.Resources.Message_CofirmChangeMasterTarget) is false))
            {
                return;
            }

            tree.ChangeMasterTargetToTarget(mtArrayNode.Target);

            tree.ClearAppClipboard();
        }

        /// <summary>
        /// Acts only on a WorkingTargetEvaluationNode; its Target is cast to Target before it is
        /// passed to the DataTree.
        /// </summary>
        private void ChangeWorkingTargetToTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            if (tree is null)
            {
                return;
            }

            if (tree.TheCurrentSelectedNode is not WorkingTargetEvaluationNode wtNode)
            {
                return;
            }

            tree.ChangeWorkingTargetToTarget((Target)wtNode.Target);

            tree.ClearAppClipboard();
        }

        /// <summary>
        /// Creates an averaged data item from the selected nodes, in this order: limit check, user
        /// confirmation, name-edit callback, same-type check, then the averaging itself. Each known
        /// averaging exception is mapped to its own message; any other exception propagates to the
        /// caller.
        /// </summary>
        private void AverageData_Click(object sender, RoutedEventArgs e)
        {
            if ((DataContext as DataTree) is not DataTree tree)
            {
                return;
            }

            // Data保存件数が最大の場合は操作を行わせない.
            if (tree.IsMaxDataCollection())
            {
                ShowErrorDialog(Properties.Resources.Error_DataCollectionMax);
                return;
            }

            if (ShowConfirmDialog(Properties.Resources.Message_ConfirmClaculateAverageData) == false)
            {
                return;
            }

            // Gives the DataTree EditDataName as the callback it can call to let the user name the
            // averaged data through the rename dialog.
            tree.SetAveragedDataNameEditFunction(EditDataName);

            // 平均算出するデータは、Master/Working/Sampleを混在しての平均算出は不可.
            if (tree.IsUniqueNodeType(tree.CurrentSelectedNodes) is false)
            {
                ShowErrorDialog(Properties.Resources.Error_CalculateAveragedSample);
                return;
            }

            try
            {
                using (_ = new WaitCursor())
                {
                    tree.CreateAndAddAveragedDataBasedOnCurrentSelectedNodes();
                }
            }
            catch (DataAverageIncludeManualInputDataException)
            {
                ShowErrorDialog(Properties.Resources.Error_CalculateAveragedSampleManualInputData);
            }
            catch (DataAverageDifferentGroupTraitException)
            {
                ShowErrorDialog(Properties.Resources.Error_CalculateAveragedSampleInconformityGroup);
            }
            catch (DataAverageSpectrumTristimulusMixedException)
            {
                ShowErrorDialog(Properties.Resources.Error_CalculateAveragedSampleSpectrumTristimulus);
            }
            catch (DataAverageNoCommonObservationConditionException)
            {
                ShowErrorDialog(Properties.Resources.Error_CalculateAveragedSampleObservationCondition);
            }
        }

        /// <summary>
        /// Renames the current node through the rename dialog. Cancel returns the old name, so the
        /// inequality check also covers cancellation. After a rename the search results are
        /// refreshed and the application clipboard is cleared.
        /// </summary>
        private void EditDataName_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext as DataTree is DataTree tree)
            {
                var name = tree.TheCurrentSelectedNode.Name;
                string newName = EditDataName(name);

                if (name != newName)
                {
                    tree.ChangeDataName(tree.TheCurrentSelectedNode, newName);

                    // DataName変更したのでReflesh Search Nodeを実行する。
                    RefleshSearchResult();

                    tree.ClearAppClipboard();
                }
            }
        }

        /// <summary>
        /// Shows the rename dialog modally and returns currentName when it was cancelled, otherwise
        /// the edited name from the view model.
        /// </summary>
        private string EditDataName(string currentName)
        {
            var vm = new EditDataNameViewModel(currentName);
            var dlg = new EditDataNameView(vm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };

            dlg.ShowDialog();

            if (vm.IsCanceled)
            {
                return currentName;
            }

            return vm.EditDataName;
        }

        /// <summary>
        /// Opens the target relation dialog for the DataTree and clears the application clipboard
        /// only when the dialog returns true; false or no result leaves it as it is.
        /// </summary>
        private void RelateToTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            var dlg = new SelectRelationTargetView(tree) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            var result = dlg.ShowDialog();

            if (result.HasValue)
            {
                if (result == true)
                {
                    // 関連付けしたらクリップボードを初期化する
                    tree.ClearAppClipboard();
                }
            }
        }

        /// <summary>
        /// Removes the sample–target relation of every selected node after a confirmation.
        /// Application exceptions show their message; No returns before anything changes.
        /// </summary>
        private void UnrelateToTarget_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            try
            {
                if (ShowConfirmDialog(Properties.Resources.Message_ConfirmDeleteRelationShip) == false)
                {
                    return;
                }

                using (_ = new WaitCursor())
                {
                    // The loop runs over this fixed array, so it is unaffected by whatever
                    // DeleteRelation does to CurrentSelectedNodes.
                    var selectedItems = new IDataTreeNode[tree.CurrentSelectedNodes.Count];
                    tree.CurrentSelectedNodes.CopyTo(selectedItems, 0);

                    foreach (var node in selectedItems)
                    {
                        // Nodes without an evaluation, or whose evaluation has no sample, are
                        // skipped.
                        if (node.Evaluation is not null && node.Evaluation.Sample is not null)
                        {
                            var sample = node.Evaluation.Sample;
                            var target = node.Evaluation.Target;

                            // 削除されると選択状態も消えてしまうので先に選択情報を取る
                            tree.DeleteRelation(sample, target);
                        }
                    }

                    tree.ClearAppClipboard();
                }
            }
            catch (WelrevelApplicationException welrevelApplicationException)
            {
                ShowErrorDialog(welrevelApplicationException.Message);
            }
        }

        /// <summary>
        /// Delegates exporting to the DataTree's ExportDataAction.
        /// </summary>
        private void ExportData_click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).ExportDataAction.Invoke();
        }

        /// <summary>
        /// Shows a modal error message, titled and centred on the main window; the other dialog
        /// helpers below use the same owner and position.
        /// </summary>
        private void ShowErrorDialog(string msg)
        {
            var errorWindow = new MessageWindow(msg, SystemIconEnum.Error)
            {
                Title = Properties.Resources.SystemMessage_MessageWindow_ErrorTitle_Text,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            errorWindow.ShowDialog();
        }

        /// <summary>
        /// Builds one message line for each failure flag set on each failed entry and shows them in
        /// one error dialog. The first three flags use the sample format text; the three Array
        /// flags use the target format text, each filled with the matching table label. Example: an
        /// entry with OverMaxNumberOfAcc1 and OverMaxNumberOfDataTripletArray gives a sample-format
        /// line with the one-density label and a target-format line with the colorimetric label.
        /// </summary>
        private void ShowFailPasteSingleDataDialog(Dictionary<Sample, CauseOfAddDocFailure> failedfactor)
        {
            var factorStr = Properties.Resources.Error_SAMPLE_EXCEPT_NO_INFO;
            var arrayFactorStr = Properties.Resources.Error_TARGET_EXCEPT_NO_INFO;

            var factor = string.Empty;
            foreach (var v in failedfactor)
            {
                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfDataTriplet))
                {
                    factor += string.Format(factorStr, Properties.Resources.Label_Colorimetric);
                    factor += Environment.NewLine;
                }

                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc1))
                {
                    factor += string.Format(factorStr, Properties.Resources.Label_1DensityTable);
                    factor += Environment.NewLine;
                }

                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc3))
                {
                    factor += string.Format(factorStr, Properties.Resources.Label_3DensityTable);
                    factor += Environment.NewLine;
                }

                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfDataTripletArray))
                {
                    factor += string.Format(arrayFactorStr, Properties.Resources.Label_Colorimetric);
                    factor += Environment.NewLine;
                }

                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc1Array))
                {
                    factor += string.Format(arrayFactorStr, Properties.Resources.Label_1DensityTable);
                    factor += Environment.NewLine;
                }

                if (v.Value.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc3Array))
                {
                    factor += string.Format(arrayFactorStr, Properties.Resources.Label_3DensityTable);
                    factor += Environment.NewLine;
                }
            }

            // 改行分を削除
            factor = factor.TrimEnd(System.Environment.NewLine.ToCharArray());

            var errorWindow = new MessageWindow(factor, SystemIconEnum.Error)
            {
                Title = Properties.Resources.SystemMessage_MessageWindow_ErrorTitle_Text,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            errorWindow.ShowDialog();
        }

        /// <summary>
        /// Shows the failed samples, each as a line with its name followed by the cause lines from
        /// GetErrorFactorString. Those cause lines already end in a newline, and another is added
        /// after each part, so a blank line separates one sample from the next.
        /// </summary>
        private void ShowFailPasteMutipuleDataDialog(Dictionary<Sample, CauseOfAddDocFailure> failedDataDic)
        {
            List<string> msgContent = new ();
            var namestr = Properties.Resources.Message_PasteOnMultipleSelect_DataName;
            foreach (var v in failedDataDic)
            {
                msgContent.Add(string.Format(namestr, v.Key.Name.Value));
                msgContent.Add(GetErrorFactorString(v.Value));
            }

            var msgStr = string.Empty;
            foreach (var v in msgContent)
            {
                msgStr += v;
                msgStr += Environment.NewLine;
            }

            var errorWindow = new MessageWindow(msgStr, SystemIconEnum.Error)
            {
                Title = Properties.Resources.SystemMessage_MessageWindow_ErrorTitle_Text,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            errorWindow.ShowDialog();
        }

        /// <summary>
        /// Same flag-to-text mapping as ShowFailPasteSingleDataDialog, but for a single value; each
        /// line keeps its trailing newline. A value with none of the six flags gives an empty
        /// string.
        /// </summary>
        private string GetErrorFactorString(CauseOfAddDocFailure item)
        {
            var factorStr = Properties.Resources.Error_SAMPLE_EXCEPT_NO_INFO;
            var arrayFactorStr = Properties.Resources.Error_TARGET_EXCEPT_NO_INFO;

            var factor = string.Empty;
            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfDataTriplet))
            {
                factor += string.Format(factorStr, Properties.Resources.Label_Colorimetric);
                factor += Environment.NewLine;
            }

            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc1))
            {
                factor += string.Format(factorStr, Properties.Resources.Label_1DensityTable);
                factor += Environment.NewLine;
            }

            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc3))
            {
                factor += string.Format(factorStr, Properties.Resources.Label_3DensityTable);
                factor += Environment.NewLine;
            }

            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfDataTripletArray))
            {
                factor += string.Format(arrayFactorStr, Properties.Resources.Label_Colorimetric);
                factor += Environment.NewLine;
            }

            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc1Array))
            {
                factor += string.Format(arrayFactorStr, Properties.Resources.Label_1DensityTable);
                factor += Environment.NewLine;
            }

            if (item.HasFlag(CauseOfAddDocFailure.OverMaxNumberOfAcc3Array))
            {
                factor += string.Format(arrayFactorStr, Properties.Resources.Label_3DensityTable);
                factor += Environment.NewLine;
            }

            return factor;
        }

        /// <summary>
        /// Shows a Yes/No question with an optional default button and returns true only when
        /// ShowDialog returns true; closing the window without answering yields null, which becomes
        /// false.
        /// </summary>
        private bool ShowConfirmDialog(string msg, WelrevelStandardButton defaultbutton = WelrevelStandardButton.None)
        {
            var result = new MessageWindow(msg, SystemIconEnum.Question, WelrevelStandardButton.Yes | WelrevelStandardButton.No, defaultbutton, MessageWindowRequest.MessageLevel.Medium)
            {
                Title = Properties.Resources.SystemMessage_MessageWindow_ConfirmTitle_Text,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            }.ShowDialog();

            return result.GetValueOrDefault(false);
        }

        /// <summary>
        /// Yes/No warning with the same result mapping as ShowConfirmDialog: only a true dialog
        /// result counts as Yes.
        /// </summary>
        private bool ShowWarningDialog(string msg)
        {
            var result = new MessageWindow(msg, SystemIconEnum.Warning, WelrevelStandardButton.Yes | WelrevelStandardButton.No)
            {
                Title = Properties.Resources.SystemMessage_MessageWindow_WarningTitle_Text,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            }.ShowDialog();

            return result.GetValueOrDefault(false);
        }

        /// <summary>
        /// Returns the Target of the three target node kinds; the type patterns are tried from top
        /// to bottom, and any other node, including null, throws the internal-error exception.
        /// </summary>
        private Target GetTarget(IDataTreeNode node)
        {
            switch (node)
            {
                case TargetEvaluationNode t:
                    return t.Target;

                case WorkingTargetEvaluationNode wt:
                    return wt.Target;

                case MasterTargetEvaluationNode mt:
                    return mt.Target;

                default:
                    break;
            }

            throw new WelrevelApplicationException(Properties.Resources.Error_Internal, string.Empty);
        }

        /// <summary>
        /// Context-menu item on a grid cell: the menu's DataContext is the grid menu info, which
        /// gives the view and the column. Editing is enabled on that column and the editor is
        /// opened, unless an editor is already active.
        /// </summary>
        private void BarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            var info = (GridMenuInfo)((FrameworkContentElement)sender).DataContext;
            var tree = (TreeListView)info.View;

            if (tree.ActiveEditor is null)
            {
                info.Column.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                tree.ShowEditor();
            }
        }

        /// <summary>
        /// Turns editing on the column off again when the editor closes, so cells stay read-only
        /// between menu-started edits.
        /// </summary>
        private void TreeListView_HiddenEditor(object sender, TreeListEditorEventArgs e)
        {
            e.Column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            var value = e.Editor.EditValue;
        }

        /// <summary>
        /// Delegates tolerance editing for the current target to the DataTree.
        /// </summary>
        private void EditTolerance_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).EditTargetTolerance();
        }

        /// <summary>
        /// Delegates editing of the target's additional information to the DataTree.
        /// </summary>
        private void EditAddInfo_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).EditTargetAdditionalInfo();
        }

        /// <summary>
        /// Delegates editing of the target's sample condition to the DataTree.
        /// </summary>
        private void EditSampleMeasCond_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).EditTargetSampleCondition();
        }

        /// <summary>
        /// Second entry point for the new-search flow, with the same logging and messages as
        /// AddSearch_Click.
        /// </summary>
        private void Add_SeachNode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AddSearchConditionFlow();
            }
            catch (InvalidOperationException invalidOperationException)
            {
                TheLogger.Error(invalidOperationException.Message);
                ShowErrorDialog(Properties.Resources.Error_FAIL_SEARCH);
            }
            catch (Exception exception)
            {
                TheLogger.Error(exception.Message);
                ShowErrorDialog(exception.Message);
            }
        }

        /// <summary>
        /// Edits the search node that is first in the selection. A view model is built from its
        /// current condition and the DataTree's lists; then the dialog is shown and the edited
        /// search is run with a progress dialog. On a match, the old node is replaced by the
        /// result. On no match, Yes replaces it with an empty result node, and No reopens the
        /// dialog with the same view model, so the user's edits are kept.
        /// </summary>
        private void Edit_SearchNode_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            var searchNode = tree.CurrentSelectedNodes.First() as SearchResultNode;

            if (searchNode is not null)
            {
                var setting = searchNode.SearchCondition;
                _ = setting.Name;

                UserDefinedInformationList informationList = tree.GetUserDefinedInfomationList();
                DataTagCollection dataTagCollection = GetDataTagsForSearch();

                UserEquationCollection userEquationCollection = tree.GetUserEquationCollection();
                ListItemCollection listItemCollection = tree.GetListItemCollection();
                UserIlluminantCollection userIlluminantCollection = tree.GetuserIllminantCollection();
                ListItemHistory listItemHistory = tree.GetListItemHistory();
                List<SignalColorListItem> signalColorListItems = new ();
                foreach (var item in listItemCollection.Items)
                {
                    // Only list items whose Id is one of these eight values are passed on; the
                    // as-cast adds null for any of them that is not a SignalColorListItem.
                    if (item.Id is 8910 or 8911 or 8912 or 8913 or 8914 or 8915 or 8916 or 8917)
                    {
                        signalColorListItems.Add(item as SignalColorListItem);
                    }
                }

                var signalcolor = tree.GetSignalColorIndexRule();
                var vm = new SearchDataSettingViewModel(tree, setting, informationList, dataTagCollection, userEquationCollection, signalColorListItems, userIlluminantCollection, signalcolor, listItemHistory);
                var searchAgain = true;

                // The loop repeats only when the user declines to keep an empty result; cancelling
                // the settings dialog leaves searchAgain false and ends it.
                while (searchAgain)
                {
                    searchAgain = false;
                    if (ShowSearchConditionSettingDialog(vm))
                    {
                        var newSetting = vm.GetSearchSetting();
                        var progressVm = new SearchDataProgressViewModel(tree, newSetting);
                        var progressDialog = new SearchDataProgressDialog(progressVm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };

                        progressDialog.ShowDialog();

                        SearchResultNode result = progressVm.Result;

                        // A null Result means the search found no matching data.
                        if (result is null)
                        {
                            if (NoMatchResultMessageFlow())
                            {
                                SearchResultNode newResultNode = new SearchResultNode(newSetting.Name, newSetting);
                                tree.DeleteResultSearchNode(searchNode);
                                tree.CreateAndAddSearchResultNode(newResultNode, newSetting);
                            }
                            else
                            {
                                searchAgain = true;
                            }
                        }
                        else
                        {
                            tree.DeleteResultSearchNode(searchNode);
                            tree.CreateAndAddSearchResultNode(result, newSetting);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the search node that is first in the selection after a Yes/No confirmation; any
        /// other kind of first node does nothing.
        /// </summary>
        private void Delete_SearchNode_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;
            var searchNode = tree.CurrentSelectedNodes.First() as SearchResultNode;

            if (searchNode is not null)
            {
                var isClickYes = ShowConfirmDialog(Properties.Resources.Message_CofirmSearchNodeDelete);
                if (isClickYes)
                {
                    tree.DeleteResultSearchNode(searchNode);
                }
            }
        }

        /// <summary>
        /// Asks whether to keep a search with no matches, with Yes as the default button; true
        /// means an empty result node should be created.
        /// </summary>
        private bool NoMatchResultMessageFlow()
        {
            return ShowConfirmDialog(Properties.Resources.SearchProgressDialog_NoMatchResult, WelrevelStandardButton.Yes);
        }

        /// <summary>
        /// Shows the search condition dialog with this control's SessionInfo and returns true only
        /// for a true dialog result.
        /// </summary>
        private bool ShowSearchConditionSettingDialog(SearchDataSettingViewModel vm)
        {
            var settingDialog = new SearchDataSettingView(vm, SessionInfo) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            if (settingDialog.ShowDialog() is true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Redraws when the DataTree's CurrentTree or DataTrees change, or when
        /// PrintPreviewTreeViewChanged becomes true. RedrawView sets that flag back to false; if
        /// this raises the event again, the is-true check stops a second redraw.
        /// </summary>
        private void DataTree_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(DataTree.CurrentTree))
            {
                RedrawView();
            }
            else if (args.PropertyName == nameof(DataTree.DataTrees))
            {
                RedrawView();
            }

            if (args.PropertyName == nameof(DataTree.PrintPreviewTreeViewChanged))
            {
                if ((DataContext as DataTree).PrintPreviewTreeViewChanged is true)
                {
                    RedrawView();
                }
            }
        }

        /// <summary>
        /// Creates a new search from scratch. The lists for the dialog are gathered the same way as
        /// in Edit_SearchNode_Click, but there is no retry loop. A match adds the result node; no
        /// match adds an empty result node only after Yes; cancelling either dialog adds nothing.
        /// </summary>
        private void AddSearchConditionFlow()
        {
            var tree = DataContext as DataTree;
            UserDefinedInformationList informationList = tree.GetUserDefinedInfomationList();
            UserEquationCollection userEquationCollection = tree.GetUserEquationCollection();
            DataTagCollection dataTagCollection = GetDataTagsForSearch();
            ListItemCollection listItemCollection = tree.GetListItemCollection();
            UserIlluminantCollection userIlluminantCollection = tree.GetuserIllminantCollection();
            ListItemHistory listItemHistory = tree.GetListItemHistory();

            var signalcolor = tree.GetSignalColorIndexRule();
            List<SignalColorListItem> signalColorListItems = new ();
            foreach (var item in listItemCollection.Items)
            {
                if (item.Id is 8910 or 8911 or 8912 or 8913 or 8914 or 8915 or 8916 or 8917)
                {
                    signalColorListItems.Add(item as SignalColorListItem);
                }
            }

            var vm = new SearchDataSettingViewModel(tree, informationList, dataTagCollection, userEquationCollection, signalColorListItems, userIlluminantCollection, signalcolor, listItemHistory);

            if (ShowSearchConditionSettingDialog(vm))
            {
                var setting = vm.GetSearchSetting();
                var progressVm = new SearchDataProgressViewModel(tree, setting);
                var progressDialog = new SearchDataProgressDialog(progressVm) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };

                progressDialog.ShowDialog();

                SearchResultNode result = progressVm.Result;

                if (result is null)
                {
                    if (NoMatchResultMessageFlow())
                    {
                        SearchResultNode newResultNode = new SearchResultNode(setting.Name, setting);
                        tree.CreateAndAddSearchResultNode(newResultNode, setting);
                    }
                }
                else
                {
                    tree.CreateAndAddSearchResultNode(result, setting);
                }
            }
        }

        private void DataGroupingCondition_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).DataGroupingConditionAction?.Invoke();
        }

        /// <summary>
        /// Wraps each of the DataTree's tag candidates in a DataTag, or returns an empty collection
        /// when there is no DataTree.
        /// </summary>
        private DataTagCollection GetDataTagsForSearch()
        {
            var tree = DataContext as DataTree;

            if (tree is null)
            {
                return new DataTagCollection();
            }

            return new DataTagCollection(tree.TagCandidates.Select(c => new DataTag(c)));
        }

        /// <summary>
        /// BMP書き出し用テスト関数.
        /// BMP書き出しは、TreeListの描画結果を利用する.
        /// 描画結果は、展開状態にあるデータのみ書き出しされるが、Treeでテストすると、Rglで書き出しされる個数が
        /// Treeの個数とマッチできないため、オートテストでのBMP書き出し後の個数チェック処理を行う時に、
        /// 開いているNodeを選択してExpandNodeを呼び出しておくテストを行えるようにする。.
        /// </summary>
        public void ExpandSelectedNodeForTest()
        {
            // Index 0 throws IndexOutOfRangeException when nothing is selected, so a caller must
            // select a row first.
            MyTreeView.GetSelectedNodes()[0].IsExpanded = true;
        }

        /// <summary>
        /// Converts the first selected target node back into a sample after a confirmation. Nodes
        /// related to other data are refused, with a separate message for master targets. Plain
        /// targets must also pass CanConvertTargetSample, while working and master targets are
        /// converted directly. For other node kinds nothing is converted, but the application
        /// clipboard is still cleared.
        /// </summary>
        private void ChangeTargetToSampleMenu_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            try
            {
                if (ShowConfirmDialog(Properties.Resources.Message_CofirmChangeTargetToSample))
                {
                    IDataTreeNode node = tree.CurrentSelectedNodes.FirstOrDefault();

                    if (node is null)
                    {
                        return;
                    }

                    if (tree.HasRelatedNode(node))
                    {
                        if (node is MasterTargetEvaluationNode)
                        {
                            ShowErrorDialog(Properties.Resources.Error_CantChangeToSampleMasterTargetCollection);
                        }
                        else
                        {
                            ShowErrorDialog(Properties.Resources.Error_RelatedToTarget);
                        }

                        return;
                    }

                    if (node is TargetEvaluationNode t)
                    {
                        if (CanConvertTargetSample(t.Target.Data.DataAttribute) is false)
                        {
                            ShowErrorDialog(Properties.Resources.Error_CantChangeToSampleInSpecialSettingState);
                            return;
                        }

                        tree.ChangeTargetToSample(t.Target);
                    }
                    else if (node is WorkingTargetEvaluationNode wt)
                    {
                        tree.ChangeTargetToSample(wt.Target);
                    }
                    else if (node is MasterTargetEvaluationNode mt)
                    {
                        tree.ChangeTargetToSample(mt.Target);
                    }

                    tree.ClearAppClipboard();
                }
            }
            catch (WelrevelApplicationException welrevelApplicationException)
            {
                ShowErrorDialog(welrevelApplicationException.Message);
            }
        }

        /// <summary>
        /// Refuses the two averaged-target attributes and the two array attributes; every other
        /// attribute is allowed.
        /// </summary>
        private bool CanConvertTargetSample(DataAttribute attr)
        {
            if (attr is DataAttribute.Acc1TargetWithAverage or DataAttribute.Acc3TargetWithAverage)
            {
                return false;
            }

            if (attr is DataAttribute.Acc1AccessorableArray or DataAttribute.Acc3AccessorableArray)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts the first selected evaluation node's sample into a target after a confirmation.
        /// It returns quietly when that node is not an EvaluationNode or has no sample. The
        /// conversion is raised as an event on the DataTree, using the sample's current name as the
        /// new name.
        /// </summary>
        private void ChangeSampleToTargetMenu_Click(object sender, RoutedEventArgs e)
        {
            var tree = DataContext as DataTree;

            try
            {
                if (ShowConfirmDialog(Properties.Resources.Message_ConfimChangeSampleToTarget))
                {
                    var sampleNode = tree.CurrentSelectedNodes.FirstOrDefault() as EvaluationNode;

                    Sample sample = sampleNode?.Sample;
                    if (sample is null)
                    {
                        return;
                    }

                    if (CanConvertTargetSample(sample.Data.DataAttribute) is false)
                    {
                        ShowErrorDialog(Properties.Resources.Error_CantChangeToTargetInSpecialSettingState);
                        return;
                    }

                    tree.FireConvertSampleToTargetDataEvent(sample, new DataName((string)sample.Name), null);

                    tree.ClearAppClipboard();
                }
            }
            catch (WelrevelApplicationException welrevelApplicationException)
            {
                ShowErrorDialog(welrevelApplicationException.Message);
            }
        }

        /// <summary>
        /// Removes the handlers added in MyTreeView_Loaded, so a control that has left the visual
        /// tree no longer reacts to DataTree changes; a later Loaded subscribes again.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext as DataTree is DataTree tree)
            {
                tree.PropertyChanged -= DataTree_PropertyChanged;
                ((INotifyCollectionChanged)tree.CurrentSelectedNodes).CollectionChanged -= OnCurrentSelectedNodesChanged;
            }
        }

        /// <summary>
        /// Routes keys while no cell editor is open. Delete runs the delete flow when allowed.
        /// Ctrl+C, Ctrl+V and the arrow keys go on to the grid, which copies, pastes and moves the
        /// row cursor. Every other key is marked handled and matched against the window's key
        /// bindings. Example: Ctrl+S is handled here, and if the window has a KeyGesture for S with
        /// Control, that binding's command runs.
        /// </summary>
        private void TreeListViewForTreeWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // While a cell editor is open, every key (Enter, Escape, Backspace and Delete too)
            // belongs to that editor, so none of the tree's key handling below applies.
            if ((sender as TreeListView)?.ActiveEditor is not null)
            {
                return;
            }

            if (e.Key is Key.Delete)
            {
                if (DataContext is DataTree { CanDeleteData: true })
                {
                    // Null event arguments are fine, because DeleteSelectedData_Click does not
                    // read them.
                    DeleteSelectedData_Click(this, null);

                    // TreeListViewでDeleteの操作をした場合に、操作対象を2件以上選択した場合に、確認メッセージが表示された際に、
                    // OKで消すと、削除した行の下の行が選択状態になる不具合への対応.
                    // Gridの値はクリアされるが、行の選択状態がクリアされず残っている状態になる.
                    // TreeListViewで、Deleteキーを押下された場合の自動処理をなくすためのフラグを有効する.
                    // （自動処理を止めたデメリットで、BMP書き出し時の、Rglがこけるようになる件のSource回避が必要になる）
                    e.Handled = true;
                }

                // When deletion is not allowed, Delete is returned without being handled, so the
                // grid still receives it.
                return;
            }
            else if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                //// Ctrl + C
                ////   コピーやペースト処理は、MyTreeView.CopyingToClipboard/MyTreeView.PastingFromClipboard側の処理で
                ////   対応しているので回避.
                ////   （ここでもコピーすると、二重にコピーされてしまう、データコピー件数チェックエラーになります.)
                ////   ※ここでは、コピー処理は行わない.
                return;
            }
            else if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
            {
                //// Ctrl + V
                ////   回避.
                ////   回避しないと、Ctrl + Vを押下するとここに処理が飛んで、PasteData_Clickの
                ////   アプリケーションの処理が起動しないままになる。
                ////   回避せず、このまま処理をすると、ペーストできない動作になります.
                ////   ※ペースト処理は行わないが、次の処理でTreeListViewがペースト処理を行ってくれるので、処理を回避させること.
                return;
            }
            else if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right)
            {
                //// 上下左右.
                //// 処理のfinalで下記は処理を止めないこと、以下の処理を止めると、ツリー行選択カーソルが動かなくなる.
                //// TreeListViewを使用している以上、上下の処理については、以下の処理に流すこと.
                return;
            }

            //// TreeListViewでDeleteの操作をした場合に、操作対象を2件以上選択した場合に、確認メッセージが表示された際に、
            //// OKで消すと、削除した行の下の行が選択状態になる不具合への対応.
            //// Gridの値はクリアされるが、行の選択状態がクリアされず残っている状態になる.
            //// TreeListViewで、Deleteキーを押下された場合の自動処理をなくすためのフラグを有効する.
            //// （自動処理を止めたデメリットで、BMP書き出し時の、Rglがこけるようになる件のSource回避が必要になる）
            e.Handled = true;

            // Key bindings are taken from the window that contains the grid, not from the control
            // itself.
            var inputBinding = Window.GetWindow(sender as TreeListView).InputBindings;
            // Bindings are tried from last to first, so when two bindings share a gesture, the one
            // added later wins.
            for (var i = inputBinding.Count - 1; i >= 0; i--)
            {
                var input = inputBinding[i];
                if (input is null)
                {
                    continue;
                }

                var binding = input;
                var keyGesture = binding.Gesture as KeyGesture;
                if (keyGesture is null)
                {
                    continue;
                }

                // With Alt held, WPF reports Key.System and the real key in SystemKey, so
                // SystemKey is used for the comparison.
                Key key = e.Key == Key.System ? e.SystemKey : e.Key;

                // Both the key and the exact modifier set must match: Ctrl+Shift+S does not match
                // a Ctrl+S gesture.
                if (keyGesture.Key != key || Keyboard.Modifiers != keyGesture.Modifiers)
                {
                    continue;
                }

                if (binding.Command.CanExecute(binding.CommandParameter) is false)
                {
                    // A matching binding that cannot execute ends the search; no earlier binding
                    // is tried, and the key stays handled.
                    break;
                }

                binding.Command.Execute(binding.CommandParameter);
                return;
            }
        }

        /// <summary>
        /// Delegates showing the data properties to the DataTree's ShowDataPropertyAction.
        /// </summary>
        private void DataPropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DataTree).ShowDataPropertyAction.Invoke();
        }
    }
}
