/*
 * Keeps two selectable trees over one DataCollection of targets and samples: an all-data root and
 * a target-classification root, both filled from the same collection and kept in step with it. The
 * public add, copy, convert and delete methods change only the DataCollection. The evaluation
 * nodes are added and removed by handlers subscribed to the collection's events, and those
 * handlers then move the selection to the affected node. Each selection change recomputes the Can*
 * context-menu flags through an IDataTreeFeatureFilter. The class also owns grouping conditions
 * and search result nodes, pastes from a SharedClipboard after checking document-wide limits, and
 * saves or restores its state through versioned DTOs. EndProcess must be called when the tree is
 * discarded, so that the collection drops its handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Properties bind through Prism's SetProperty, which raises PropertyChanged only when the
    /// stored value actually changes. For that reason several methods call RaisePropertyChanged by
    /// hand when a node's contents change but the node reference stays the same.
    /// </summary>
    public class DataTree : BindableBase
    {
        /// <summary>
        /// These are positions in _dataTrees. InitDataTree inserts the all-data root first and the
        /// target-classification root second. CreateAndAddSearchResultNode and
        /// SearchTreeNodeForGrouping cast DataTrees entries by these positions, so the insertion
        /// order and these values must stay in step.
        /// </summary>
        private static int ALL_DATA_TREE_INDEX { get { return 0; } }
        private static int TARGET_CLASSIFICATION_TREE_INDEX { get { return 1; } }

        /// <summary>
        /// Raised by FireCopySampleAsTargetDataCopyEvent. Pasting a non-target sample as a target
        /// does not create the target here. Subscribers receive the original sample, the chosen
        /// name and the excluded group traits, so without a subscriber that paste adds no data.
        /// </summary>
        public event EventHandler<CopySampleAsTargetEventArgs> CopySampleAsTargetSelected;

        /// <summary>
        /// Raised only by FireConvertSampleToTargetDataEvent, with the same kind of payload as the
        /// copy event; the subscribers carry out the conversion.
        /// </summary>
        public event EventHandler<ConvertSampleToTargetEventArgs> ConvertSampleToTargetSelected;

        /// <summary>
        /// EditTargetTolerance, EditTargetSampleCondition and EditTargetAdditionalInfo invoke these
        /// only while the CanEditTarget flag is set. They are called without a null check, so the
        /// host must assign them before those methods can run.
        /// </summary>
        public Action EditTargetToleranceAction { get; set; }
        public Action EditTargetSampleConditionAction { get; set; }
        public Action EditTargetAdditionalInfoAction { get; set; }

        public Action ExportDataAction { get; set; }

        public Action DataGroupingAction { get; set; }

        public Action DataGroupingConditionAction { get; set; }

        public Action ShowDataPropertyAction { get; set; }

        /// <summary>
        /// Raised with null event data at the end of every UpdateContextFlag, after all Can*
        /// properties hold their new values.
        /// </summary>
        public event EventHandler CallOnUpdateContextFlag;

        /// <summary>
        /// May be null. In that case CopyToAppClipboard, ClearAppClipboard and
        /// PasteDataFromAppClipboard do nothing, but the other clipboard queries and the Ex paste
        /// methods dereference it and need a real clipboard.
        /// </summary>
        private SharedClipboard _clipboard;
        /// <summary>
        /// The DataCollection is the source of truth and the trees only mirror it. Nodes are
        /// created from its evaluations, each looked up by a sample ID and an optional target ID.
        /// </summary>
        private DataCollection _dc;
        /// <summary>
        /// Holds exactly the two roots created in InitDataTree; DataTrees is a read-only wrapper
        /// over this same collection.
        /// </summary>
        private ObservableCollection<IRootDataTreeNode> _dataTrees;
        /// <summary>
        /// Backing store for CurrentSelectedNodes. UpdateSelection switches its notifications off
        /// while it clears and refills it, so observers do not react to each intermediate Clear and
        /// Add.
        /// </summary>
        private SuspendingObservableCollection<IDataTreeNode> _currentSelectedNodes;
        /// <summary>
        /// Holds every grouping condition that was added or restored, including restored ones left
        /// unapplied because the feature filter forbids user-defined information. ToDTO saves them
        /// all, so such conditions survive a save even though no node shows them.
        /// </summary>
        private List<NodeGroupingCondition> _groupingConditions;
        /// <summary>
        /// The search settings written by ToDTO. Settings that could not be shown are kept here
        /// too, so they are saved back.
        /// </summary>
        private ObservableCollection<SearchDataSetting> _searchDataSettings;
        /// <summary>
        /// Combo-box entries built from the current root by CreateDataSelectedList. Each rebuild
        /// replaces the collection with a new one instead of clearing it.
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<IDataTreeNode>> _dataSelectedList;
        private int _dataSelectedListSelectedIndex;
        private bool _isEnabledDataSelectedList;

        /* DataCollection propagated event */
        private EventHandler<TargetAddedEvenArgs> _dcTargetAdded;
        /// <summary>
        /// The handlers are kept in fields rather than subscribed as inline lambdas, because
        /// removing a handler from an event needs the same delegate instance.
        /// UnregisterDataCollectionEvent removes exactly these.
        /// </summary>
        private EventHandler<AbsoluteSampleAddedEvenArgs> _dcAbsoluteSampleAdded;
        private EventHandler<RelationSampleAddedEvenArgs> _dcRelationSampleAdded;
        private EventHandler<RelationAddedEvenArgs> _dcRelationAdded;
        private EventHandler<SampleDeletedEvenArgs> _dcSampleDeleted;
        private EventHandler<TargetDeletedEvenArgs> dcTargetDeleted;
        private EventHandler<RelationDeletedEventArgs> dcRelationDeleted;
        private EventHandler _dcGroupingInfoChanged;
        /// <summary>
        /// The focused node. Grouping, parent-target lookup and paste placement all act on it, and
        /// CurrentParentNode dereferences it.
        /// </summary>
        private IDataTreeNode _theCurrentSelectedNode;
        private DataTreeDisplayMode _cuurentMode;
        /// <summary>
        /// The current master/working evaluation view. _previousRelationMode records the last mode
        /// actually applied to the tree, so TargetRelationModeChanged can skip a repeat.
        /// </summary>
        private DataTreeTargetRelationMode _targetRelationMode;
        private DataTreeTargetRelationMode _previousRelationMode;

        /// <summary>
        /// Never null after construction, because the constructor creates a DataTreeFeatureFilter
        /// when the caller passes none.
        /// </summary>
        private IDataTreeFeatureFilter _featureFilter;

        private bool _canAverage;

        /// <summary>
        /// Backing fields for the Can* properties. UpdateContextFlag overwrites all of them
        /// together whenever the selection or the clipboard contents change.
        /// </summary>
        private bool _canCopyData;
        private bool _canDeleteData;
        private bool _canEditDataName;
        private bool _canEditTargetData;
        private bool _canEditTolerance;
        private bool _canEditAdditionalInfo;
        private bool _canEditSampleMeasCond;
        private bool _canRelateToTarget;
        private bool _canUnRelateToTarget;
        private bool _canChangeTargetToSample;
        private bool _canChangeSampleToTarget;
        private bool _canExportData;

        private bool _canOpenMasterTargetMenu;
        private bool _canChangeTargetToMaster;
        private bool _canChangeTargetToWorking;
        private bool _canChangeMasterToTarget;
        private bool _canChangeWorkingToTarget;

        private bool _canAddGroup;
        private bool _canAddGroupingCondition;
        private bool _canDeleteGroup;
        private bool _canAddSearchNode;
        private bool _canDeleteSearchNode;
        private bool _canEditSearchNode;

        private bool _canPasteData;
        private bool _canSpecifiedPasteData;
        private bool _canShowDataProperty;

        /// <summary>
        /// Computed once in the constructor and changed afterwards only through the public setter.
        /// </summary>
        private string _msterWorkingEvaluationSwitchToolTip;

        /* Data Tree Menu */
        public ObservableCollection<string> TagCandidates { get; set; }
        /// <summary>
        /// Providers for document-wide lists. PasteAdditionDataToDocument calls the user-defined
        /// information, user equation and user illuminant providers without null checks, so every
        /// paste path needs them assigned.
        /// </summary>
        public Func<UserDefinedInformationList> GetUserDefinedInfomationList { get; set; }
        public Func<UserEquationCollection> GetUserEquationCollection { get; set; }
        public Func<ListItemCollection> GetListItemCollection { get; set; }
        public Func<UserIlluminantCollection> GetuserIllminantCollection { get; set; }
        public Func<ListItemHistory> GetListItemHistory { get; set; }
        public Func<SignalColorIndexRule> GetSignalColorIndexRule { get; set; }
        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds to it changes what ToDTO saves.
        /// </summary>
        public List<NodeGroupingCondition> GroupingConditions { get { return _groupingConditions; } }
        // データ選択リストのリスト
        public ObservableCollection<WelrevelComboBoxItem<IDataTreeNode>> DataSelectedList
        {
            // The setter is private and only CreateDataSelectedList replaces the list. SetProperty
            // notifies because each rebuild produces a new instance.
            get { return _dataSelectedList; }
            private set { SetProperty(ref _dataSelectedList, value); }
        }

        // データ選択リストのインデックス
        public int DataSelectedListSelectedIndex
        {
            // Read by SetDataSelectedListSelectedIndex, where a negative value means no entry is
            // chosen and is ignored.
            get { return _dataSelectedListSelectedIndex; }
            set { SetProperty(ref _dataSelectedListSelectedIndex, value); }
        }
        public bool IsEnabledDataSelectedList
        {
            get { return _isEnabledDataSelectedList; }
            set { SetProperty(ref _isEnabledDataSelectedList, value); }
        }
        public bool PrintPreviewTreeViewChanged { get; set; } = false;

        /// <summary>
        /// Create the object instance from the specified DTO object. 
        /// </summary>
        /// <param name="dto">The DTO object.</param>
        /// <param name="dataCollection">The DataCollection object.</param>
        /// <param name="featureFilter"></param>
        /// <param name="clipboard"></param>
        /// <returns>The created object instance.</returns>
        public static DataTree FromDTO
            (IDataTreeDTO dto, DataCollection dataCollection, IDataTreeFeatureFilter featureFilter, SharedClipboard clipboard)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }

            // Each version has its own reader. The reader casts dto to the matching concrete DTO
            // class and throws InvalidCastException when the Version number and the actual type
            // disagree; any other version throws NotImplementedException. Version 1 restores
            // grouping and search only, version 2 also restores the relation and display modes,
            // and version 3 adds the selected node.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, dataCollection, featureFilter, clipboard);
                case 2:
                    return FromDTO_V2(dto, dataCollection, featureFilter, clipboard);
                case 3:
                    return FromDTO_V3(dto, dataCollection, featureFilter, clipboard);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The other constructor replaces a null filter with the default DataTreeFeatureFilter.
        /// </summary>
        public DataTree(DataCollection dataCollection, SharedClipboard clipboard)
            : this(dataCollection, null, clipboard)
        {
        }

        public DataTree(DataCollection dataCollection, IDataTreeFeatureFilter featureFilter, SharedClipboard clipboard)
        {
            // The filter must be in place before ConstructDataTreeFromDataCollection, which asks
            // it whether master and working targets are kept apart.
            _dc = dataCollection;
            _clipboard = clipboard;
            _featureFilter = featureFilter != null ? featureFilter : new DataTreeFeatureFilter();
            _msterWorkingEvaluationSwitchToolTip = GetMasterWorkingEvaluationSwitchToolTip();

            // The order matters. InitDataTree creates the roots and the first selection, and
            // construction fills them. SetTreeMode then reports TargetClassification for the
            // default root, and UpdateTargetRelationMode switches to the working-target view when
            // a master target exists. The collection events are subscribed last.
            InitDataTree();
            ConstructDataTreeFromDataCollection();
            SetTreeMode();
            UpdateTargetRelationMode();
            RegisterDataCollectionEvent();
        }

        /// <summary>
        /// Removes the subscriptions first, because until then the DataCollection's events hold
        /// references to this instance through the stored handlers. Each root then runs its own
        /// EndProcess.
        /// </summary>
        public void EndProcess()
        {
            UnregisterDataCollectionEvent();
            foreach (var tree in _dataTrees)
            {
                tree.EndProcess();
            }
        }

        public DataCollection DataCollection
        {
            get { return _dc; }
        }

        public ReadOnlyObservableCollection<IRootDataTreeNode> DataTrees { get; private set; }

        public IRootDataTreeNode CurrentTree { get; private set; }

        public ReadOnlyObservableCollection<IDataTreeNode> CurrentSelectedNodes { get; private set; }
        public IDataTreeNode TheCurrentSelectedNode
        {
            get { return _theCurrentSelectedNode; }
            private set { SetProperty(ref _theCurrentSelectedNode, value); }
        }

        /// <summary>
        /// Requires a selected node, since it throws when TheCurrentSelectedNode is null.
        /// Root-level nodes give null.
        /// </summary>
        public IDataTreeNode CurrentParentNode
        {
            get { return TheCurrentSelectedNode.Parent; }
        }

        public DataTreeDisplayMode CurrentDisplayMode
        {
            get { return _cuurentMode; }
            private set { SetProperty(ref _cuurentMode, value); }
        }

        public DataTreeTargetRelationMode TargetRelationMode
        {
            get { return _targetRelationMode; }
            // TargetRelationModeChanged runs on every assignment, even when SetProperty saw no
            // change; it filters out None and repeated modes itself.
            set
            {
                SetProperty(ref _targetRelationMode, value);
                TargetRelationModeChanged();
            }
        }

        /// <summary>
        /// All Can* setters are public, but UpdateContextFlag rewrites each one from the feature
        /// filter. A value set from outside therefore lasts only until the next selection or
        /// clipboard change.
        /// </summary>
        public bool CanAverage
        {
            get { return _canAverage; }
            set { SetProperty(ref _canAverage, value); }
        }

        public bool CanCopyData
        {
            get { return _canCopyData; }
            set { SetProperty(ref _canCopyData, value); }
        }

        public bool CanPasteData
        {
            get { return _canPasteData; }
            set { SetProperty(ref _canPasteData, value); }
        }

        public bool CanSpecifiedPasteData
        {
            get { return _canSpecifiedPasteData; }
            set { SetProperty(ref _canSpecifiedPasteData, value); }
        }

        public bool CanDeleteData
        {
            get { return _canDeleteData; }
            set { SetProperty(ref _canDeleteData, value); }
        }

        public bool CanEditDataName
        {
            get { return _canEditDataName; }
            set { SetProperty(ref _canEditDataName, value); }
        }

        public bool CanEditTarget
        {
            get { return _canEditTargetData; }
            set { SetProperty(ref _canEditTargetData, value); }
        }

        public bool CanEditTolerance
        {
            get { return _canEditTolerance; }
            set { SetProperty(ref _canEditTolerance, value); }
        }

        public bool CanEditAdditionalInfo
        {
            get { return _canEditAdditionalInfo; }
            set { SetProperty(ref _canEditAdditionalInfo, value); }
        }

        public bool CanEditSampleMeasCond
        {
            get { return _canEditSampleMeasCond; }
            set { SetProperty(ref _canEditSampleMeasCond, value); }
        }

        public bool CanRelateToTarget
        {
            get { return _canRelateToTarget; }
            set { SetProperty(ref _canRelateToTarget, value); }
        }

        public bool CanUnrelateToTarget
        {
            get { return _canUnRelateToTarget; }
            set { SetProperty(ref _canUnRelateToTarget, value); }
        }

        public bool CanChangeTargetToSample
        {
            get { return _canChangeTargetToSample; }
            set { SetProperty(ref _canChangeTargetToSample, value); }
        }

        public bool CanChangeSampleToTarget
        {
            get { return _canChangeSampleToTarget; }
            set { SetProperty(ref _canChangeSampleToTarget, value); }
        }

        public bool CanExportData
        {
            get { return _canExportData; }
            set { SetProperty(ref _canExportData, value); }
        }

        public bool CanAddGroup
        {
            get { return _canAddGroup; }
            set { SetProperty(ref _canAddGroup, value); }
        }

        public bool CanAddGroupingCondition
        {
            get { return _canAddGroupingCondition; }
            set { SetProperty(ref _canAddGroupingCondition, value); }
        }

        public bool CanDeleteGroup
        {
            get { return _canDeleteGroup; }
            set { SetProperty(ref _canDeleteGroup, value); }
        }
        public bool CanChangeTargetToMaster
        {
            get { return _canChangeTargetToMaster; }
            set { SetProperty(ref _canChangeTargetToMaster, value); }
        }

        public bool CanChangeTargetToWorking
        {
            get { return _canChangeTargetToWorking; }
            set { SetProperty(ref _canChangeTargetToWorking, value); }
        }

        public bool CanChangeWorkingToTarget
        {
            get { return _canChangeWorkingToTarget; }
            set { SetProperty(ref _canChangeWorkingToTarget, value); }
        }

        public bool CanChangeMasterToTarget
        {
            get { return _canChangeMasterToTarget; }
            set { SetProperty(ref _canChangeMasterToTarget, value); }
        }

        public bool CanOpenMasterTargetMenu
        {
            get { return _canOpenMasterTargetMenu; }
            set { SetProperty(ref _canOpenMasterTargetMenu, value); }
        }

        public bool CanAddSearchNode
        {
            get { return _canAddSearchNode; }
            set { SetProperty(ref _canAddSearchNode, value); }
        }

        public bool CanEditSearchNode
        {
            get { return _canEditSearchNode; }
            set { SetProperty(ref _canEditSearchNode, value); }
        }

        public bool CanDeleteSearchNode
        {
            get { return _canDeleteSearchNode; }
            set { SetProperty(ref _canDeleteSearchNode, value); }
        }

        public bool CanShowDataProperty
        {
            get { return _canShowDataProperty; }
            set { SetProperty(ref _canShowDataProperty, value); }
        }

        /// <summary>
        /// This tooltip and the two below are looked up through TheGlobalization on every read
        /// rather than stored.
        /// </summary>
        public string AllDataToolTip
        {
            get { return TheGlobalization.Default.T(IDString.T_ALL_DATA_TOOLTIP); }
        }

        public string TargetClassificationToolTip
        {
            get { return TheGlobalization.Default.T(IDString.T_TARGET_CLASSIFICATION_TOOLTIP); }
        }

        public string AddSearchToolTip
        {
            get { return TheGlobalization.Default.T(IDString.T_DATA_TREE_ADD_SEARCH_TOOLTIP); }
        }

        /// <summary>
        /// Unlike the three tooltips above, this one is cached; the constructor sets it from the
        /// relation mode at that time.
        /// </summary>
        public string MasterWorkingEvaluationSwitchToolTip
        {
            get { return _msterWorkingEvaluationSwitchToolTip; }
            set { SetProperty(ref _msterWorkingEvaluationSwitchToolTip, value); }
        }

        /// <summary>
        /// Returns the selected date.
        /// </summary>
        /// <returns>The selected Sample.</returns>
        public Sample GetTheCurrentSelectedData()
        {
            // Both samples and targets are returned as Sample, so a Target is usable as a Sample
            // here. Folder, group and search nodes give null.
            if (TheCurrentSelectedNode is EvaluationNode)
            {
                return (TheCurrentSelectedNode as EvaluationNode).Sample;
            }
            else if (TheCurrentSelectedNode is TargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as TargetEvaluationNode).Target;
            }
            else if (TheCurrentSelectedNode is WorkingTargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as WorkingTargetEvaluationNode).Target;
            }
            else if (TheCurrentSelectedNode is MasterTargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as MasterTargetEvaluationNode).Target;
            }

            return null;
        }

        /// <summary>
        /// Gets the selected Target. Returns null if not selected.
        /// </summary>
        public Target GetTheCurrentSelectedTarget()
        {
            // A plain sample node gives null here, unlike in GetTheCurrentSelectedData.
            if (TheCurrentSelectedNode is TargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as TargetEvaluationNode).Target;
            }
            else if (TheCurrentSelectedNode is WorkingTargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as WorkingTargetEvaluationNode).Target;
            }
            else if (TheCurrentSelectedNode is MasterTargetEvaluationNode)
            {
                return (TheCurrentSelectedNode as MasterTargetEvaluationNode).Target;
            }

            return null;
        }

        /// <summary>
        /// Ceiling on the number of targets and samples combined in one document.
        /// </summary>
        public static int MAX_MEASURE_DATA_LIMIT_ON_DOCUMENT { get { return 10000; } }

        /// <summary>
        /// True once the document already holds the maximum. For example, 4000 targets and 6000
        /// samples make 10000 and return true.
        /// </summary>
        public bool IsMaxDataCollection()
        {
            const int DefaultCount = 0;
            int dataCount = DefaultCount;
            dataCount += this.DataCollection.GetAllTargets().Count;
            dataCount += this.DataCollection.GetAllSamples().Count;

            if ((dataCount >= MAX_MEASURE_DATA_LIMIT_ON_DOCUMENT))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the clipboard's Count to the current total and compares strictly. With 9995 items
        /// in the document, 5 on the clipboard give 10000 and return false, while 6 give 10001 and
        /// return true. Needs a non-null clipboard.
        /// </summary>
        public bool WillReachMaxDataCollection()
        {
            const int DefaultCount = 0;
            int dataCount = DefaultCount;
            dataCount += this.DataCollection.GetAllTargets().Count;
            dataCount += this.DataCollection.GetAllSamples().Count;

            if ((dataCount + _clipboard.Count > MAX_MEASURE_DATA_LIMIT_ON_DOCUMENT))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the selected date list.
        /// </summary>
        /// <returns>The selected Sample list.</returns>
        public List<Sample> GetCurrentSelectedDataList()
        {
            // Keeps the order of CurrentSelectedNodes and silently skips folder, group and search
            // nodes, so a selection of folders yields an empty list.
            List<Sample> list = new List<Sample>();
            foreach (IDataTreeNode node in CurrentSelectedNodes)
            {
                if (node is EvaluationNode)
                {
                    list.Add((node as EvaluationNode).Sample);
                }
                else if (node is TargetEvaluationNode)
                {
                    list.Add((node as TargetEvaluationNode).Target);
                }
                else if (node is WorkingTargetEvaluationNode)
                {
                    list.Add((node as WorkingTargetEvaluationNode).Target);
                }
                else if (node is MasterTargetEvaluationNode)
                {
                    list.Add((node as MasterTargetEvaluationNode).Target);
                }
            }

            return list;
        }

        public List<Target> GetAllTargets()
        {
            return _dc.GetAllTargets();
        }

        public List<Target> GetRelatableTargets()
        {
            // Assumes the first selected node is a sample node. An empty selection makes First
            // throw InvalidOperationException, and any other node kind makes the cast give null,
            // which then throws.
            Sample sample = (CurrentSelectedNodes.First() as EvaluationNode).Sample;

            return _dc.GetRelatableTargetsFromSample(sample);
        }

        public List<Target> GetRelatedTargets()
        {
            List<Target> list = new List<Target>();
            Sample sample = (CurrentSelectedNodes.First() as EvaluationNode).Sample;
            // Target IDs that no longer resolve through TryGetTarget are skipped, so the list can
            // be shorter than the list of relation IDs.
            foreach (DataGUID targetGUID in _dc.GetRelationTargetIDs(sample.DataID))
            {
                if (_dc.TryGetTarget(targetGUID, out var target) == true)
                {
                    list.Add(target);
                }
            }

            return list;
        }

        public void CopyToAppClipboard(IEnumerable<IDataTreeNode> datalist)
        {
            if (_clipboard != null)
            {
                // The context flags are recomputed afterwards because the paste flags depend on
                // what the clipboard holds.
                _clipboard.SetCopiedData(datalist);

                UpdateContextFlag();
            }
        }

        public void ClearAppClipboard()
        {
            if (_clipboard != null)
            {
                _clipboard.ClearClipboard();

                UpdateContextFlag();
            }
        }

        /// <summary>
        /// Pastes every top-level clipboard item together with its nested children. Items refused
        /// by PasteAdditionDataToDocument are collected in failedDataList. An empty or null
        /// clipboard pastes nothing and returns true.
        /// </summary>
        public bool PasteDataFromAppClipboard(out Dictionary<Sample, CauseOfAddDocFailure> failedDataList)
        {
            failedDataList = new Dictionary<Sample, CauseOfAddDocFailure>();
            if (_clipboard != null && _clipboard.ExistCopiedData)
            {
                foreach (ClipBoardContent content in _clipboard.GetDataOnClibboard())
                {
                    // The parent is recomputed for each item because the selection can move while
                    // an item is pasted: the target branches of AddClipBoardDataToData read the
                    // newly added node back from TheCurrentSelectedNode.
                    IDataTreeNode newParent = GetCurrentRelatableParent(TheCurrentSelectedNode);
                    AddClipBoardDataToData(content, newParent, ref failedDataList, null);
                }
            }
            // True only when no top-level item and no nested child was refused.
            return failedDataList == null || !failedDataList.Any();
        }

        /// <summary>
        /// Returns the selected node itself when it is any of the three target kinds. For a
        /// selected sample node it returns the parent, which may be a target, a group folder or a
        /// folder node; otherwise it returns null. A null result sends a plain sample to the
        /// absolute-sample branch.
        /// </summary>
        private IDataTreeNode GetCurrentRelatableParent(IDataTreeNode node)
        {
            if (node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode)
            {
                return node;
            }
            else if (node is EvaluationNode && node.HasParent)
            {
                return node.Parent;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Pastes one clipboard item and, recursively, its children. PasteAdditionDataToDocument
        /// first checks the illuminants, equations and user-defined items the data needs, and
        /// registers them if the check passes. The type tests run from the most specific target
        /// kind downward, because working and master targets are also passed where a Target is
        /// expected and would otherwise satisfy the plain Target test. A working target pasted with
        /// a null parent skips its own branch and is handled by a later one.
        /// </summary>
        private void AddClipBoardDataToData(ClipBoardContent content, IDataTreeNode parent, ref Dictionary<Sample, CauseOfAddDocFailure> failedList, IEnumerable<GroupTrait> exceptTraits)
        {

            CauseOfAddDocFailure tryCopyToDocumentCondition = PasteAdditionDataToDocument(content.ActualData);
            if (tryCopyToDocumentCondition == CauseOfAddDocFailure.None)
            {
                WorkingTarget workTarget;
                MasterTarget masterTarget;
                Target target;
                // A working target is copied as a plain target and its new node is read back from
                // the selection. It becomes a working target only when the paste parent is a
                // master target node, and its children are then pasted under the new node.
                if ((workTarget = content.ActualData as WorkingTarget) != null && parent != null)
                {
                    CopyAndAddAsTargetData(workTarget, new DataName(GetCopiedDataName(workTarget.Name)), exceptTraits);
                    // The copy is read back from TheCurrentSelectedNode, which the target-added
                    // handler has moved to the newly built node.
                    Target copyedTarget = (TheCurrentSelectedNode as TargetEvaluationNode).Target;
                    MasterTargetEvaluationNode masterParent = parent as MasterTargetEvaluationNode;
                    if (masterParent != null)
                    {
                        ChangeTargetToWorkingTarget(copyedTarget, masterParent.Target);
                    }

                    IDataTreeNode copiedTargetNode = TheCurrentSelectedNode;
                    foreach (var childContent in content.Children)
                    {
                        AddClipBoardDataToData(childContent, copiedTargetNode, ref failedList, exceptTraits);
                    }
                }
                else if ((masterTarget = content.ActualData as MasterTarget) != null)
                {
                    // A master target is copied and promoted to master. Its Children and then its
                    // WorkingChildren are pasted under the new master node, so working targets
                    // among them take the working-target branch with that node as parent.
                    CopyAndAddAsTargetData(masterTarget, new DataName(this.GetCopiedDataName(masterTarget.Name)), exceptTraits);
                    Target copyedTarget = (TheCurrentSelectedNode as TargetEvaluationNode).Target;
                    ChangeTargetToMasterTarget(copyedTarget);

                    MasterTargetEvaluationNode copiedTargetNode = TheCurrentSelectedNode as MasterTargetEvaluationNode;
                    foreach (var childContent in content.Children)
                    {
                        AddClipBoardDataToData(childContent, copiedTargetNode, ref failedList, exceptTraits);
                    }
                    foreach (var childContent in content.WorkingChildren)
                    {
                        AddClipBoardDataToData(childContent, copiedTargetNode, ref failedList, exceptTraits);
                    }
                }
                else if ((target = content.ActualData as Target) != null)
                {
                    // A plain target is copied, and its Children are pasted under the copy.
                    CopyAndAddAsTargetData(target, new DataName(GetCopiedDataName(target.Name)), exceptTraits);
                    IDataTreeNode copiedTargetNode = TheCurrentSelectedNode;
                    foreach (var childContent in content.Children)
                    {
                        AddClipBoardDataToData(childContent, copiedTargetNode, ref failedList, exceptTraits);
                    }
                }
                else if (parent != null)
                {
                    // The parent argument only decides between a related paste and an absolute
                    // one. CopyAndAddAsSampleData finds the actual target from the current
                    // selection through GetCurrentParentTarget.
                    CopyAndAddAsSampleData(content.ActualData, new DataName(GetCopiedDataName(content.ActualData.Name)), exceptTraits);
                }
                else
                {
                    CopyAndAddAbsoluteSampleData(content.ActualData, new DataName(GetCopiedDataName(content.ActualData.Name)), exceptTraits);
                }
            }
            else
            {
                // A refused sample is recorded once, with its first refusal cause. Its children
                // are still attempted, but with a null parent, so a child that passes the document
                // check is pasted on its own rather than under the refused item.
                if (!failedList.ContainsKey(content.ActualData))
                {
                    failedList.Add(content.ActualData, tryCopyToDocumentCondition);
                }

                foreach (var childContent in content.Children)
                {
                    AddClipBoardDataToData(childContent, null, ref failedList, exceptTraits);
                }
                foreach (var childContent in content.WorkingChildren)
                {
                    AddClipBoardDataToData(childContent, null, ref failedList, exceptTraits);
                }
            }
        }

        /// <summary>
        /// Allows pasting with a specified condition when the clipboard holds data and does not mix
        /// targets with samples.
        /// </summary>
        public bool CanPasteWidthSpacifiedCondition()
        {
            return (_clipboard.ExistCopiedData && !_clipboard.ExistTargetAndSample());
        }

        public bool ExistDataOnClipboard()
        {
            return _clipboard.ExistCopiedData;
        }

        public bool ExistSingleDataOnClipboard()
        {
            return _clipboard.ExistSingle;
        }

        /// <summary>
        /// Defers entirely to the clipboard's own CanPasteSeparately rule.
        /// </summary>
        public bool CanPasteWithSpecifiedCondition()
        {
            return _clipboard.CanPasteSeparately;
        }

        /// <summary>
        /// Pastes only the first clipboard item, ignoring its children, under a name and excluded
        /// traits chosen by the caller. The clipboard must not be empty, since the first item is
        /// dereferenced. The returned dictionary is empty on success, or holds that one item with
        /// its refusal cause.
        /// </summary>
        public Dictionary<Sample, CauseOfAddDocFailure> PasteExSingleDataFromAppClipboard(DataName copiedName, IEnumerable<GroupTrait> exceptTratis, bool asTarget)
        {
            var failedData = new Dictionary<Sample, CauseOfAddDocFailure>();
            var dataOnClipboard = _clipboard.GetDataOnClibboard();
            var data = dataOnClipboard.FirstOrDefault();

            CauseOfAddDocFailure condition = PasteAdditionDataToDocument(data.ActualData);
            if (condition != CauseOfAddDocFailure.None)
            {
                failedData.Add(data.ActualData, condition);
                return failedData;
            }

            // With asTarget, a target is copied as a target and a sample is handed to
            // CopySampleAsTargetSelected. Otherwise a target becomes a new sample and a sample is
            // copied; both go under the parent target of the current selection, or become absolute
            // data when there is none. The document resources are registered before the event is
            // raised, whether or not a subscriber makes the copy.
            if (asTarget)
            {
                if (data.ActualData is Target target)
                {
                    CopyAndAddAsTargetData(target, copiedName, exceptTratis);
                }
                else
                {
                    FireCopySampleAsTargetDataCopyEvent(data.ActualData, copiedName, exceptTratis);
                }
            }
            else
            {
                if (data.ActualData is Target target)
                {
                    CopyTargetAndAddAsSampleData(target, copiedName, exceptTratis);
                }
                else
                {
                    CopyAndAddAsSampleData(data.ActualData, copiedName, exceptTratis);
                }
            }

            return failedData;
        }

        /// <summary>
        /// Pastes each top-level clipboard item with a generated copy name and no excluded traits.
        /// Unlike PasteDataFromAppClipboard, it does not visit children stored with the items. Each
        /// item is pasted or refused on its own, so some can succeed while others end up in
        /// failedData.
        /// </summary>
        public bool PasteExMultipleDataFromAppClipboard(bool asTarget, out Dictionary<Sample, CauseOfAddDocFailure> failedData)
        {
            failedData = new Dictionary<Sample, CauseOfAddDocFailure>();

            var dataList = _clipboard.GetDataOnClibboard();

            if (asTarget)
            {
                foreach (var data in dataList)
                {
                    CauseOfAddDocFailure condition = PasteAdditionDataToDocument(data.ActualData);
                    
                    if (condition == CauseOfAddDocFailure.None)
                    {
                        if (data.ActualData is Target target)
                        {
                            CopyAndAddAsTargetData(target, new DataName(GetCopiedDataName(target.Name)));
                        }
                        else
                        {
                            FireCopySampleAsTargetDataCopyEvent(data.ActualData, new DataName(GetCopiedDataName(data.ActualData.Name)), null);
                        }
                    }
                    else if (!failedData.ContainsKey(data.ActualData))
                    {
                        failedData.Add(data.ActualData, condition);
                    }
                }
            }
            else
            {
                foreach (ClipBoardContent content in dataList)
                {
                    CauseOfAddDocFailure condition = PasteAdditionDataToDocument(content.ActualData);

                    if (condition == CauseOfAddDocFailure.None)
                    {
                        CopyAndAddAsSampleData(content.ActualData, new DataName(GetCopiedDataName(content.ActualData.Name)));
                    }
                    else if (!failedData.ContainsKey(content.ActualData))
                    {
                            failedData.Add(content.ActualData, condition);
                    }
                }
            }

            return failedData == null || !failedData.Any();
        }

        public IEnumerable<Sample> GetCurrentClipboradDataList()
        {
            // The projection is lazy, so the clipboard is read again each time the result is
            // enumerated.
            return _clipboard.GetDataOnClibboard().Select(i => i.ActualData);
        }

        public void SortNodes()
        {
            foreach (IRootDataTreeNode tree in this.DataTrees)
            {
                tree.SortNodes();
            }
        }

        /// <summary>
        /// The current root can only be switched to one of the two owned roots; any other throws
        /// InvalidOperationException. The data list is rebuilt after CurrentTree changes because it
        /// reads the new root's children. The first child of the new root then becomes the
        /// selection, so the root must have at least one child.
        /// </summary>
        public void ChangeCurrentTree(IRootDataTreeNode tree)
        {
            if (this.DataTrees.Contains(tree))
            {
                this.CurrentTree = tree;
                SetTreeMode();
                CreateDataSelectedList();
                ChangeSelectedNodes(new List<IDataTreeNode>() { tree.Children[0] });

                UpdateTargetRelationMode();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Searches the all-data root first, then the target-classification root, and returns the
        /// first match or null.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            IDataTreeNode ret = null;
            foreach (IRootDataTreeNode itree in DataTrees)
            {
                ret = itree.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);

                if (ret != null)
                {
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// JobClassification and any other mode fall back to the target-classification root.
        /// </summary>
        public IDataTreeNode SearchNodeForRestoreSelection(NodeSelectionInfo info, DataTreeDisplayMode mode)
        {
            IRootDataTreeNode rootNode = null;

            switch (mode)
            {
                case DataTreeDisplayMode.AllData:
                    rootNode = DataTrees.FirstOrDefault(i => i is AllDataRootNode);
                    break;
                case DataTreeDisplayMode.TargetClassification:
                    rootNode = DataTrees.FirstOrDefault(i => i is TargetClassificationRootNode);
                    break;
                case DataTreeDisplayMode.JobClassification:
                default:
                    rootNode = DataTrees.FirstOrDefault(i => i is TargetClassificationRootNode);
                    break;
            }

            return rootNode.SearchNodeForRestoreSelection(info, mode);
        }

        public IDataTreeNode SearchNodeInTargetClassification(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            // Group and search folders are rejected with InvalidOperationException before any
            // search starts. Only the target-classification root is searched.
            if (dataTreeNodeTypeID == DataTreeNodeTypeID.SearchFolderNodeID || dataTreeNodeTypeID == DataTreeNodeTypeID.GroupFolderNodeID)
            {
                throw new InvalidOperationException();
            }

            IDataTreeNode ret = null;
            foreach (IRootDataTreeNode itree in DataTrees)
            {
                if (itree is TargetClassificationRootNode)
                {
                    ret = itree.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);

                    if (ret != null)
                    {
                        return ret;
                    }
                }
            }
            return ret;
        }

        public void AddTargetByTargetEditOnSensor(Target target)
        {
            AddTarget(target);
            RegisterUserDefinedInformationsReference(target);
        }

        public void AddTarget(Target target)
        {
            AddTargets(new List<Target>() { target });
        }

        /// <summary>
        /// The selection may be a group folder directly under the all-target or
        /// target-classification folder, or a node inside such a group. In that case the group's
        /// trait is written onto the targets before they are added, so they fall into that group.
        /// Needs a selected node, since its parent is examined.
        /// </summary>
        public void AddTargets(IEnumerable<Target> targets, bool isAddGroupingTag = true)
        {
            GroupFolderNode gNode;
            if (this.IsAddGroupingPropertyToTarget(out gNode))
            {
                this.AddGroupingProperty(targets, gNode.MyGroup, isAddGroupingTag);
            }

            this._dc.AddTargets(targets);
            this.RegisterUserDefinedInformationsReference(targets);
        }

        /// <summary>
        /// isFailedtoRelate is true when the current parent target refused the sample and it was
        /// added without the relation instead.
        /// </summary>
        public void AddSample(Sample sample, out bool isFailedtoRelate)
        {
            List<Sample> notRelated;
            AddSamples(new List<Sample>() { sample }, out notRelated);
            if (notRelated == null)
            {
                isFailedtoRelate = false;
            }
            else
            {
                isFailedtoRelate = notRelated.Any();
            }
        }

        /// <summary>
        /// Without a parent target, all samples are added as absolute data and tagged for an
        /// enclosing sample group folder. With one, the DataCollection splits them. Refused samples
        /// are added without a relation and without any group tag. Relatable ones are tagged for a
        /// group folder under the target and added with the relation. canotRelatedSamples stays
        /// null when there is no parent target. Either way, the selection-value counters go up for
        /// every sample.
        /// </summary>
        public void AddSamples(IEnumerable<Sample> samples, out List<Sample> canotRelatedSamples, bool isAddGroupingTag = true)
        {
            canotRelatedSamples = null;

            IDataTreeNode _;
            Target parentTarget = this.GetCurrentParentTarget(out _);
            if (parentTarget == null)
            {
                GroupFolderNode gNode;
                if (this.IsAddGroupingPropertyToAbsoluteSample(out gNode))
                {
                    this.AddGroupingProperty(samples, gNode.MyGroup, isAddGroupingTag);
                }
                _dc.AddSamples(samples);
            }
            else
            {
                List<Sample> relatable = _dc.GetRelatableSamplesToTarget(samples, parentTarget, out canotRelatedSamples);
                if (canotRelatedSamples.Any())
                {
                    _dc.AddSamples(canotRelatedSamples);
                }
                if (relatable.Any())
                {
                    GroupFolderNode gNode;
                    if (this.IsAddGroupingPropertyToRelationSample(out gNode))
                    {
                        this.AddGroupingProperty(relatable, gNode.MyGroup, isAddGroupingTag);
                    }
                    _dc.AddSamplesAndRelation(relatable, parentTarget.DataID);
                }
            }
            RegisterUserDefinedInformationsReference(samples);
        }

        /// <summary>
        /// Reads the target's related sample IDs from the collection, not from the tree.
        /// </summary>
        public bool IsAlreadyRelatedSample(Sample sample, Target target)
        {
            if (this._dc.GetRelationSampleIDs(target.DataID).Contains(sample.DataID) == true)
            {
                return true;
            }
            return false;
        }

        public void AddRelation(Sample sample, Target target, out bool isFailedtoRelate)
        {
            List<Sample> nrs;
            AddRelations(new List<Sample>() { sample }, target, out nrs);
            if (nrs == null)
            {
                isFailedtoRelate = false;
            }
            else
            {
                isFailedtoRelate = nrs.Any();
            }
        }

        /// <summary>
        /// Only the samples the collection accepts are related. Refused ones are returned in
        /// cannotRelatedSamples and are otherwise left unchanged.
        /// </summary>
        public void AddRelations(IEnumerable<Sample> samples, Target target, out List<Sample> cannotRelatedSamples)
        {
            List<Sample> relatable = _dc.GetRelatableSamplesToTarget(samples, target, out cannotRelatedSamples);
            _dc.AddRelations(relatable.Select(x => x.DataID), target.DataID);
        }

        /// <summary>
        /// The target is deleted first. For a master this also detaches its working targets, and
        /// the deletion removes search results ranged on the target and counts down its selection
        /// values. The collection then builds and adds a sample from the target, and the new
        /// sample's values are counted up.
        /// </summary>
        public void ChangeTargetToSample(Target target)
        {
            DeleteTarget(target);
            Sample newSample = _dc.ConvertSampleFromTargetAndAdd(target);
            RegisterUserDefinedInformationsReference(newSample);
        }

        public void ChangeSampleToTarget(Sample data, Target parentTarget, BankToleranceCollection tolerance)
        {
            // The sample is removed before the collection creates the target from it. The
            // measurement condition given to the new target is built here with fixed arguments
            // rather than taken from the caller.
            DeleteSample(data);

            MeasurementOptionCondition moCond = new MeasurementOptionCondition(1, 2, ManualAverageMethod.None, 0.1, 3, false, false, false, false, false);
            SampleMeasurementCondition cond = new SampleMeasurementCondition(moCond);
            this._dc.ConvertTargetFromSampleAndAdd(data, tolerance, cond);
            RegisterUserDefinedInformationsReference(data);
        }

        /// <summary>
        /// The new sample is placed under the parent target of the current selection. When the
        /// selection has none, it is added without a parent target.
        /// </summary>
        public void CopyTargetAndAddAsSampleData(Target data, DataName copiedDataName, IEnumerable<GroupTrait> exceptedBank = null)
        {
            IDataTreeNode _;
            Target parentTarget = GetCurrentParentTarget(out _);
            this._dc.CreateSampleFromTargetAndAdd(data, parentTarget, copiedDataName, exceptedBank);
            RegisterUserDefinedInformationsReference(data);
        }

        /// <summary>
        /// The copy is always a plain target; callers convert it to master or working afterwards
        /// where needed.
        /// </summary>
        public void CopyAndAddAsTargetData(Target data, DataName copiedDataName, IEnumerable<GroupTrait> expectedGroupTraits = null)
        {
            this._dc.CopyandAddTarget(data, copiedDataName, expectedGroupTraits);
            RegisterUserDefinedInformationsReference(data);
        }

        public void CopyAndAddAsSampleData(Sample data, DataName copiedDataName, IEnumerable<GroupTrait> expectedGroupTraits = null)
        {
            IDataTreeNode _;
            Target parentTarget = GetCurrentParentTarget(out _);
            this._dc.CopyAndAddSample(data, parentTarget, copiedDataName, expectedGroupTraits);
            RegisterUserDefinedInformationsReference(data);
        }

        /// <summary>
        /// Always passes a null parent target, whatever is selected.
        /// </summary>
        public void CopyAndAddAbsoluteSampleData(Sample data, DataName copiedDataName, IEnumerable<GroupTrait> exceptedGroup = null)
        {
            this._dc.CopyAndAddSample(data, null, copiedDataName, exceptedGroup);
        }

        public void CopySampleAndAddAsTargetData(Sample data, BankToleranceCollection tolerance, SampleMeasurementCondition cond, DataName copiedDataName, IEnumerable<GroupTrait> expectedGroupTraits = null)
        {
            this._dc.CreateTargetFromSampleAndAdd(data, tolerance, cond, copiedDataName, expectedGroupTraits);
            RegisterUserDefinedInformationsReference(data);
        }

        /// <summary>
        /// The four conversions below act on DataIDs only; the tree follows through the
        /// collection's events.
        /// </summary>
        public void ChangeTargetToMasterTarget(Target toMaster)
        {
            _dc.ChangeTargetToMasterTarget(toMaster.DataID);
        }
        public void ChangeMasterTargetToTarget(MasterTarget target)
        {
            _dc.ChangeMasterTargetToTarget(target.DataID);
        }
        public void ChangeTargetToWorkingTarget(Target toWorking, MasterTarget master)
        {
            _dc.ChangeTargetToWorkingTarget(toWorking.DataID, master.DataID);
        }
        public void ChangeWorkingTargetToTarget(Target target)
        {
            _dc.ChangeWorkingTargetToTarget(target.DataID);
        }

        public void DeleteTarget(Target target)
        {
            DeleteTargets(new List<Target>() { target });
        }

        public void DeleteTargets(IEnumerable<Target> targets)
        {
            // The working targets of each master are turned back into plain targets first, so
            // those not deleted themselves remain as plain targets. TryGetWorkingTargetIDs may
            // leave the list null, hence the conditional call.
            foreach (var mt in targets.OfType<MasterTarget>())
            {
                List<DataGUID> workids = new List<DataGUID>();
                this.DataCollection.TryGetWorkingTargetIDs(mt.DataID, out workids);

                workids?.ForEach(i => this.ChangeWorkingTargetToTarget(this.DataCollection.GetTarget(i)));
            }

            // After the deletion, search results ranged on these targets are removed and the
            // remaining searches are rerun. The targets' selection values are then counted down.
            _dc.DeleteTargets(targets.Select(x => x.DataID));

            // 選択ターゲットのサーチ結果が存在する場合は削除する。
            foreach (var t in targets)
            {
                DeleteResultSearchNode(t.DataID);
            }

            RefleshSearchResult();

            UnregisterUserDefinedInformationsReference(targets);
        }

        public void DeleteSample(Sample sample)
        {
            DeleteSamples(new List<Sample>() { sample });
        }

        /// <summary>
        /// Unlike DeleteTargets, this does no search result cleanup.
        /// </summary>
        public void DeleteSamples(IEnumerable<Sample> samples)
        {
            _dc.DeleteSamples(samples.Select(x => x.DataID));

            UnregisterUserDefinedInformationsReference(samples);
        }

        /// <summary>
        /// The Register and Unregister overloads keep the per-choice usage counters of
        /// selection-type user-defined information in step with the data in the document. Add paths
        /// count the values up and delete paths count the same values down.
        /// </summary>
        private void UnregisterUserDefinedInformationsReference(IEnumerable<Sample> samples)
        {
            foreach (Sample sample in samples)
            {
                var udis = sample.AdditionalInfomation.UserDefinedInformations.Values;
                if (udis != null)
                {
                    DecreaseUserDefinedInformationsReference(udis);
                }
            }
        }

        private void UnregisterUserDefinedInformationsReference(IEnumerable<Target> targets)
        {
            foreach (Target target in targets)
            {
                var udis = target.AdditionalInfomation.UserDefinedInformations.Values;
                if (udis != null)
                {
                    DecreaseUserDefinedInformationsReference(udis);
                }
            }
        }

        private void RegisterUserDefinedInformationsReference(IEnumerable<Target> targets)
        {
            foreach (Target target in targets)
            {
                var udis = target.AdditionalInfomation.UserDefinedInformations.Values;
                if (udis != null)
                {
                    IncreaseUserDefinedInformationsReference(udis);
                }
            }
        }

        private void RegisterUserDefinedInformationsReference(IEnumerable<Sample> samples)
        {
            foreach (Sample sample in samples)
            {
                var udis = sample.AdditionalInfomation.UserDefinedInformations.Values;
                if (udis != null)
                {
                    IncreaseUserDefinedInformationsReference(udis);
                }
            }
        }

        private void RegisterUserDefinedInformationsReference(Target target)
        {
            var udis = target.AdditionalInfomation.UserDefinedInformations.Values;
            if (udis != null)
            {
                IncreaseUserDefinedInformationsReference(udis);
            }
        }

        private void RegisterUserDefinedInformationsReference(Sample sample)
        {
            var udis = sample.AdditionalInfomation.UserDefinedInformations.Values;
            if (udis != null)
            {
                IncreaseUserDefinedInformationsReference(udis);
            }
        }
        /// <summary>
        /// Walks each user-defined value of a Selection-type field. Every choice in the field's
        /// select list whose ValueName equals the value's DisplayValue is counted down; for
        /// example, a sample holding the choice Red lowers the Red entry's counter by one. Values
        /// of other field types, or without a field record, are ignored.
        /// </summary>
        private void DecreaseUserDefinedInformationsReference(Dictionary<DataGUID, IUserDefinedInformation> udis)
        {
            foreach (var item in udis)
            {
                var record = item.Value.Item;
                if (record != null && record.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
                {
                    foreach (var select in record.SelectListEntities.SelectList)
                    {
                        if (item.Value.DisplayValue.Equals(select.Value.ValueName))
                        {
                            select.Value.CountDown();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of DecreaseUserDefinedInformationsReference: the matching choices are counted up
        /// instead of down.
        /// </summary>
        private void IncreaseUserDefinedInformationsReference(Dictionary<DataGUID, IUserDefinedInformation> udis)
        {
            foreach (var item in udis)
            {
                var record = item.Value.Item;
                if (record != null && record.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
                {
                    foreach (var select in record.SelectListEntities.SelectList)
                    {
                        if (item.Value.DisplayValue.Equals(select.Value.ValueName))
                        {
                            select.Value.CountUp();
                        }
                    }
                }
            }
        }

        public void DeleteRelation(Sample sample, Target target)
        {
            DeleteRelations(new List<Sample>() { sample }, target);
        }

        /// <summary>
        /// Only the relations are removed; the samples stay in the document.
        /// </summary>
        public void DeleteRelations(IEnumerable<Sample> samples, Target target)
        {
            _dc.DeleteRelations(samples.Select(x => x.DataID), target.DataID);
        }

        /// <summary>
        /// The collection calls this function when it names averaged data.
        /// </summary>
        public void SetAveragedDataNameEditFunction(Func<string, string> function)
        {
            _dc.EditAveragedDataNameFunc = function;
        }

        /// <summary>
        /// Averages the selected data. A target ID is passed only when every selected node has the
        /// same non-null actual parent and that parent is a target node; group folders are skipped
        /// when finding the parent. For example, two samples in a group under target T and one
        /// directly under T all report T, so T's ID is passed. A sample under another target leaves
        /// the ID null.
        /// </summary>
        public void CreateAndAddAveragedDataBasedOnCurrentSelectedNodes()
        {
            // isSampleOnly requires every selected node to be a plain sample node, checked by node
            // type ID.
            bool isSampleOnly = CurrentSelectedNodes.All(x => x.NodeType == DataTreeNodeTypeID.EvaluationNodeID);
            IDataTreeNode firstParent = GetActualParent(CurrentSelectedNodes[0]);
            bool sameParent = true;
            foreach (IDataTreeNode node in CurrentSelectedNodes)
            {
                IDataTreeNode parent = GetActualParent(node);
                if (parent == null || parent != firstParent)
                {
                    sameParent = false;
                    break;
                }
            }

            DataGUID targetGUID = null;
            if (sameParent)
            {
                if (firstParent is TargetEvaluationNode n)
                {
                    targetGUID = n.Target.DataID;
                }
                else if (firstParent is WorkingTargetEvaluationNode wn)
                {
                    targetGUID = wn.Target.DataID;
                }
                else if (firstParent is MasterTargetEvaluationNode mn)
                {
                    targetGUID = mn.Target.DataID;
                }
            }

            // If any non-sample node is selected, the data list is cast to Target. The selection
            // must then hold target nodes only, or the cast throws InvalidCastException.
            if (isSampleOnly)
            {
                _dc.CreateAndAddSampleAveragedData(GetCurrentSelectedDataList(), targetGUID);
            }
            else
            {
                _dc.CreateAndAddTargetAveragedData(GetCurrentSelectedDataList().Cast<Target>());
            }
        }

        /// <summary>
        /// Only this overload removes an existing grouping from the node first, so a data-tag
        /// grouping replaces any earlier one. PropertyChanged is raised by hand because the node
        /// reference stays the same while its children change. A node that cannot be grouped throws
        /// InvalidOperationException.
        /// </summary>
        public void AddGroupToCurrentSelectedNode(DataTag groupingTag)
        {
            if (IsEnableToAddGroupToNode() == true)
            {
                if (TheCurrentSelectedNode.IsGrouped == true)
                {
                    RemoveGroupFromCurrentSelectedNode();
                }

                var cond = new NodeGroupingCondition(groupingTag, TheCurrentSelectedNode);

                TheCurrentSelectedNode.AddGrouping(cond);
                _groupingConditions.Add(cond);

                RaisePropertyChanged(nameof(TheCurrentSelectedNode));
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Unlike the data-tag overload, this does not remove an existing grouping first.
        /// </summary>
        public void AddGroupToCurrentSelectedNode(UserDefinedInformationRecord groupingUserDefInfoRecord)
        {
            if (IsEnableToAddGroupToNode() == true)
            {
                var cond = new NodeGroupingCondition(groupingUserDefInfoRecord, TheCurrentSelectedNode);

                TheCurrentSelectedNode.AddGrouping(cond);
                _groupingConditions.Add(cond);

                RaisePropertyChanged(nameof(TheCurrentSelectedNode));
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The FromDTO readers use this to reapply saved conditions to the node currently selected.
        /// </summary>
        public void AddGroupConditionToCurrentSelectedNode(NodeGroupingCondition groupingCondition)
        {
            if (IsEnableToAddGroupToNode() == true)
            {
                TheCurrentSelectedNode.AddGrouping(groupingCondition);
                _groupingConditions.Add(groupingCondition);

                RaisePropertyChanged(nameof(TheCurrentSelectedNode));
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public void RemoveGroupFromCurrentSelectedNode()
        {
            if (TheCurrentSelectedNode.IsGrouped == false)
            {
                return;
            }

            // The condition leaves the saved list before the node is ungrouped. RemoveGrouping
            // returns the node to select afterwards, and the selection changes only when it
            // returns one.
            NodeGroupingCondition cond = TheCurrentSelectedNode.GroupingCondition;
            _groupingConditions.Remove(cond);

            IDataTreeNode newSelect = TheCurrentSelectedNode.RemoveGrouping();
            if (newSelect != null)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { newSelect });
            }
        }

        /// <summary>
        /// Ignores an empty selection, and a selection whose first item is a root node with no
        /// parent unless it is a search result folder; only the first item is checked. forceNotify
        /// announces the selected-node change even when the list window would keep its layout.
        /// </summary>
        public void ChangeSelectedNodes(IEnumerable<IDataTreeNode> selectedItems, bool forceNotify = false, IDataTreeNode lastSelectedNode = null)
        {
            if (selectedItems.Any())
            {
                if (selectedItems.First().HasParent || selectedItems.First() is SearchResultFolderNode)
                {
                    UpdateAndNotify(selectedItems, lastSelectedNode, forceNotify);
                }
            }
        }

        /// <summary>
        /// Still recomputes the context flags, because UpdateSelection always does so.
        /// </summary>
        public void ChangeSelectedNodesWithoutNotification(IList<IDataTreeNode> selectNodes, IDataTreeNode lastSelected = null)
        {
            UpdateSelection(selectNodes, lastSelected);
        }

        /// <summary>
        /// The three target node kinds count as one type. For any other first node, every node must
        /// have the same runtime type. An empty collection returns false.
        /// </summary>
        public bool IsUniqueNodeType(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            IDataTreeNode first = selectedNodes.FirstOrDefault();

            if (first != null)
            {
                if (first is TargetEvaluationNode || first is MasterTargetEvaluationNode || first is WorkingTargetEvaluationNode)
                {
                    return selectedNodes.All(node => IsTargetTypeNode(node));
                }

                return selectedNodes.All(node => node.GetType() == first.GetType());
            }

            return false;
        }

        private bool IsTargetTypeNode(IDataTreeNode node)
        {
            if (node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode)
            {
                return true;
            }
            return false;
        }

        private void AddedNode(IDataTreeNode addedNode)
        {
            // The data list is rebuilt first because a new target may need its own entry.
            // dataAdded makes NotifySelectionChanged announce CurrentSelectedNodes even when the
            // list window keeps its layout.
            CreateDataSelectedList();
            UpdateAndNotify(new List<IDataTreeNode>() { addedNode }, addedNode, false, true);
        }

        /// <summary>
        /// Keeps the target nodes that share a parent with the first target or are its children,
        /// plus the non-target nodes of the same runtime type as the first non-target. For example,
        /// if targets come from two different folders, only those beside the first one remain. A
        /// selection that starts with a root yields nothing.
        /// </summary>
        private IEnumerable<IDataTreeNode> FilterSelectedItems(IEnumerable<IDataTreeNode> selectedItems)
        {
            if (!selectedItems.Any())
            {
                return Enumerable.Empty<IDataTreeNode>();
            }

            if (!selectedItems.First().HasParent)
            {
                return Enumerable.Empty<IDataTreeNode>();
            }

            List<IDataTreeNode> ret = new List<IDataTreeNode>();
            if (selectedItems.Any(item => IsTargetNode(item)))
            {
                IDataTreeNode firstTarget = selectedItems.First(i => IsTargetNode(i));
                ret.AddRange(selectedItems.Where(i => IsTargetNode(i)).Where(j => j.Parent == firstTarget.Parent || j.Parent == firstTarget));
            }

            if (selectedItems.Any(item => !IsTargetNode(item)))
            {
                IDataTreeNode firsteval = selectedItems.First(i => !IsTargetNode(i));
                ret.AddRange(selectedItems.Where(i => !IsTargetNode(i)).Where(k => k.GetType() == firsteval.GetType()));
            }

            return ret;
        }

        private bool IsTargetNode(IDataTreeNode node)
        {
            if (node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode)
            {
                return true;
            }
            return false;
        }

        public Target GetCurrentParentTarget(out IDataTreeNode currentParentTargetNode)
        {
            // The current root resolves the parent target from the focused node and its parent, so
            // a node must be selected.
            return this.CurrentTree.GetCurrentParentTarget(this.TheCurrentSelectedNode, this.CurrentParentNode, out currentParentTargetNode);
        }

        public void FireCopySampleAsTargetDataCopyEvent(Sample original, DataName dataName, IEnumerable<GroupTrait> exceptedBank)
        {
            CopySampleAsTargetSelected?.Invoke(this, new CopySampleAsTargetEventArgs(original, dataName, exceptedBank));
        }

        public void FireCopyTargetAsSampleDataCopyEvent(Target original, DataName dataName, IEnumerable<GroupTrait> exceptedBank)
        {

        }

        public void FireConvertSampleToTargetDataEvent(Sample original, DataName dataName, IEnumerable<GroupTrait> exceptedBank)
        {
            ConvertSampleToTargetSelected?.Invoke(this, new ConvertSampleToTargetEventArgs(original, dataName, exceptedBank));
        }

        /// <summary>
        /// For a target node, finds the DataID by node kind and renames the target in the
        /// collection; for a sample node, renames its sample. Any other node is left alone and
        /// nothing is re-evaluated.
        /// </summary>
        public void ChangeDataName(IDataTreeNode node, string name)
        {
            if (IDataTreeNodeExtensions.IsTargetNode(node))
            {
                DataGUID guid;
                if (node is MasterTargetEvaluationNode mn)
                {
                    guid = mn.Target.DataID;
                }
                else if (node is WorkingTargetEvaluationNode wn)
                {
                    guid = wn.Target.DataID;
                }
                else
                {
                    guid = (node as TargetEvaluationNode).Target.DataID;
                }

                _dc.ChangeTargetName(guid, name);
            }
            else if (node is EvaluationNode n)
            {
                _dc.ChangeSampleName(n.Sample.DataID, name);
            }
            else
            {
                return;
            }

            UpdateDataName(new List<IDataTreeNode>(){node});
        }

        public void UpdateDataName(IEnumerable<IDataTreeNode> nodes)
        {
            // Only the data name item is re-evaluated, with empty texts for the other fields, and
            // nodes without an evaluation are skipped. A single PropertyChanged for the focused
            // node follows.
            PropertyListItem item = new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, string.Empty, string.Empty, "");

            foreach (var node in nodes)
            {
                if (node.HasEvaluation)
                {
                    node.Evaluation.ReEvaluate(item);
                }
            }

            RaisePropertyChanged(nameof(TheCurrentSelectedNode));
        }

        /// <summary>
        /// For each edited target, the collection re-evaluates every sample related to it, and then
        /// the node's statistics and evaluation are refreshed. Non-target nodes are skipped.
        /// </summary>
        public void ReEvaluateEditedTargets(IEnumerable<IDataTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.IsTargetNode())
                {
                    _dc.ReEvaluateAllSampleRelatedTarget(node.InternalDataGUID);
                }


                if (node is TargetEvaluationNode tnode)
                {
                    tnode.UpdateStatisticsEvaluation();
                    tnode.Evaluation.PropertyEdited();
                }
                if (node is MasterTargetEvaluationNode mnode)
                {
                    mnode.UpdateStatisticsEvaluation();
                    mnode.Evaluation.PropertyEdited();
                }
                if (node is WorkingTargetEvaluationNode wnode)
                {
                    wnode.UpdateStatisticsEvaluation();
                    wnode.Evaluation.PropertyEdited();
                }
            }
        }

        public void NotifyChangeDataName()
        {
            RaisePropertyChanged(nameof(TheCurrentSelectedNode));
        }

        /// <summary>
        /// 検索条件からツリーのノード取得メソッド
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public IDataTreeNode GetSearchNode(SearchDataSetting setting)
        {
            SearchResultNode result = null;

            switch (setting.TreeDisplayMode)
            {
                case DataTreeDisplayMode.AllData:
                    result = DataTrees.OfType<AllDataRootNode>().FirstOrDefault()?.GetSearchResult(setting) as SearchResultNode;
                    break;
                case DataTreeDisplayMode.TargetClassification:
                    result = DataTrees.OfType<TargetClassificationRootNode>().FirstOrDefault()?.GetSearchResult(setting) as SearchResultNode;
                    break;
                case DataTreeDisplayMode.JobClassification:
                default:
                    break;
            }

            result?.ChangeTargetRelationMode(TargetRelationMode);
            return result;
        }

        /// <summary>
        /// 最新の計測データでサーチ結果ノードを更新するメソッド
        /// </summary>
        /// <param name="selectNode">リフレッシュ処理後に指定するノード</param>
        public void RefleshSearchResult(IDataTreeNode selectNode = null)
        {
            // Both roots are always refreshed. Prism's SetProperty raises PropertyChanged only
            // when the value differs, so the reassignment below notifies only if the refresh moved
            // TheCurrentSelectedNode away from the node captured before it.
            bool changed = false;

            IDataTreeNode lastSelectedNode = this.TheCurrentSelectedNode;

            foreach (IRootDataTreeNode tree in this.DataTrees)
            {
                switch (tree)
                {
                    case AllDataRootNode atn:
                        var a = atn.RefreshSearchResult();
                        changed |= a;
                        break;

                    case TargetClassificationRootNode ctn:
                        var b = ctn.RefreshSearchResult();
                        changed |= b;
                        break;

                    default:
                        break;
                }
            }
            if (changed)
            {
                // 検索結果ノード更新。UpdateAndNotifyは発火してしまうので直接セット。
                this.TheCurrentSelectedNode = lastSelectedNode;
            }
        }
        
        /// <summary>
        /// 検索結果ノードの作成と登録
        /// </summary>
        /// <param name="result">検索結果格納ノード</param>
        /// <param name="searchDataSetting">検索の設定含んでいるマイクラス</param>
        public void CreateAndAddSearchResultNode(SearchResultNode result, SearchDataSetting searchDataSetting)
        {
            if (searchDataSetting.TreeDisplayMode == DataTreeDisplayMode.AllData)
            {
                ((AllDataRootNode)DataTrees[ALL_DATA_TREE_INDEX]).RegisterSearchResultNode(result);
            }
            else
            {
                ((TargetClassificationRootNode)DataTrees[TARGET_CLASSIFICATION_TREE_INDEX]).RegisterSearchResultNode(result);
            }

            ChangeSelectedNodes(new List<IDataTreeNode>() { result });

            _searchDataSettings.Add(result.SearchCondition);
        }

        /// <summary>
        /// targetかsampleがサーチ結果に存在する場合に削除します。
        /// </summary>
        /// <param name="guid">対象データのdataID</param>
        private void DeleteResultSearchNode(DataGUID guid)
        {
            // Only the first search result folder of each root is examined. The children are
            // copied with ToList because deleting a result changes the collection being walked.
            // Results whose search range has no Guid are not tied to a data item and are kept.
            foreach (IRootDataTreeNode tree in DataTrees)
            {
                SearchResultFolderNode resultsNode = tree.Children.Where(i => i is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;
                if (resultsNode != null)
                {
                    foreach (var resultNode in resultsNode.Children.ToList() as List<IDataTreeNode>)
                    {
                        SearchResultNode node = resultNode as SearchResultNode;
                        SearchDataSetting condition = node.SearchCondition;
                        if (condition.SearchRange.Guid == null)
                        {
                            continue;
                        }
                        if (condition.SearchRange.Guid.Equals(guid))
                        {
                            DeleteResultSearchNode(node, tree);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サーチ結果ノードを削除すべきかどうかの判断
        /// </summary>
        /// <param name="guid">検索元データのGUID</param>
        /// <returns>削除必要であればTrue、なければFalse</returns>
        public bool HasResultSearchNodeToBeDeleted(DataGUID guid)
        {
            // Same walk as DeleteResultSearchNode, but read-only; it returns at the first result
            // ranged on guid.
            foreach (IRootDataTreeNode tree in DataTrees)
            {
                var resultsNode = tree.Children.Where(i => i is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;
                if (resultsNode != null)
                {
                    foreach (var resultNode in resultsNode.Children.ToList() as List<IDataTreeNode>)
                    {
                        SearchResultNode node = resultNode as SearchResultNode;
                        SearchDataSetting condition = node.SearchCondition;
                        if (condition.SearchRange.Guid == null)
                        {
                            continue;
                        }
                        if (condition.SearchRange.Guid.Equals(guid))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void DeleteResultSearchNode(SearchResultNode result)
        {
            DeleteResultSearchNode(result, CurrentTree);
        }

        /// <summary>
        /// Removes the result from whichever kind of root it belongs to and drops its condition
        /// from the saved settings when present.
        /// </summary>
        private void DeleteResultSearchNode(SearchResultNode result, IRootDataTreeNode tree)
        {
            if (tree is AllDataRootNode nodeAll)
            {
                nodeAll.DeleteSearchResultNode(result);
            }
            else if (tree is TargetClassificationRootNode ctn)
            {
                ctn.DeleteSearchResultNode(result);
            }

            if (_searchDataSettings.Contains(result.SearchCondition))
            {
                _searchDataSettings.Remove(result.SearchCondition);
            }
        }

        // サーチ結果のカウント
        public int SearchResultCounter { get; private set; } = 1;
        /// <summary>
        /// The counter starts at 1, grows only through this method and is not written by ToDTO.
        /// </summary>
        public void IncrementSearchNodeCounter()
        {
            SearchResultCounter++;
        }
        /// <summary>
        /// Compares names with exact, case-sensitive string equality across both roots. Every child
        /// of a search result folder is cast to SearchResultNode.
        /// </summary>
        public bool IsExistSameNameSearchResult(string searchName)
        {
            foreach (IRootDataTreeNode tree in DataTrees)
            {
                foreach (IDataTreeNode node in tree.Children)
                {
                    if (node is SearchResultFolderNode rootNode)
                    {
                        foreach (IDataTreeNode child in rootNode.Children)
                        {
                            if (((SearchResultNode)child).Name == searchName)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        public ObservableCollection<SearchDataSetting> SearchDataSettings
        {
            get { return _searchDataSettings; }
            set { SetProperty(ref _searchDataSettings, value); }
        }

        /// <summary>
        /// Gated on the CanEditTarget flag, not CanEditTolerance. Searches are rerun after
        /// tolerance and additional-information edits, but not after sample-condition edits.
        /// </summary>
        public void EditTargetTolerance()
        {
            if (_canEditTargetData == true)
            {
                EditTargetToleranceAction();
                RefleshSearchResult();
            }
        }

        public void EditTargetSampleCondition()
        {
            if (_canEditTargetData == true)
            {
                EditTargetSampleConditionAction();
            }
        }

        public void EditTargetAdditionalInfo()
        {
            if (_canEditTargetData == true)
            {
                EditTargetAdditionalInfoAction();
                RefleshSearchResult();
            }
        }

        public void UpdateCurrentNodeName(string name)
        {
            if (CurrentSelectedNodes.Count() > 1)
            {
                return;
            }

            IDataTreeNode selectedNode = CurrentSelectedNodes.First();
        }

        public void UpdateTargetRelationMode()
        {
            // Only the target-classification root can show master/working views. If its target
            // folder holds a master target, looking through group folders too, the mode becomes
            // WorkingTarget when it was None and is otherwise kept. With no master, or with any
            // other root current, the mode becomes None.
            var targetList = (this.CurrentTree as TargetClassificationRootNode)?.Children.FirstOrDefault(i => i is TargetClassificationFolderNode)?.Children;

            if (targetList != null)
            {
                if (this.IsExistMasterTarget(targetList))
                {
                    if (this.TargetRelationMode == DataTreeTargetRelationMode.None)
                    {
                        this.TargetRelationMode = DataTreeTargetRelationMode.WorkingTarget;
                    }
                }
                else
                {
                    this.TargetRelationMode = DataTreeTargetRelationMode.None;
                }
                return;
            }
            this.TargetRelationMode = DataTreeTargetRelationMode.None;
        }

        public void SelectNextNode()
        {
            // treeのRootDataTreeNodeには非表示のTargetがつらなっているので、その場合に分岐
            if (this.CurrentParentNode == null)
            {
                return;
            }
            // In the master-target view with a master parent, stepping follows the flat list of
            // displayed sample nodes for that master, which can span several working targets.
            // Otherwise it follows the parent's children. At the last node nothing happens. If the
            // current node is not found, IndexOf gives -1, so the next index 0 selects the first
            // node.
            if (this.IsParentMasterUnderMasterEvaluationMode())
            {
                var displayNodes = DisplayNodesSelector.GetDisplayNodes(this).Where(i => i is EvaluationNode).ToList();
                int nextIndex = displayNodes.IndexOf(this.TheCurrentSelectedNode) + 1;
                if (nextIndex < displayNodes.Count())
                {
                    this.ChangeSelectedNodes(new List<IDataTreeNode>() { displayNodes[nextIndex] });
                }
            }
            else
            {
                var parent = this.CurrentParentNode;
                int nextIndex = parent.Children.IndexOf(this.TheCurrentSelectedNode) + 1;
                if (nextIndex < parent.Children.Count)
                {
                    var next = parent.Children[nextIndex];
                    this.ChangeSelectedNodes(new List<IDataTreeNode>() { next });
                }
            }
        }

        public void SelectPreviousNode()
        {
            // Root-level nodes have no parent and do not move.
            if (this.CurrentParentNode == null)
            {
                return;
            }
            if (this.IsParentMasterUnderMasterEvaluationMode())
            {
                var displayNodes = DisplayNodesSelector.GetDisplayNodes(this).Where(i => i is EvaluationNode).ToList();
                // If the current node is not found, IndexOf gives -1 and the index -2 fails the
                // check, so nothing is selected.
                int previousIndex = displayNodes.IndexOf(this.TheCurrentSelectedNode) - 1;
                if (previousIndex >= 0)
                {
                    this.ChangeSelectedNodes(new List<IDataTreeNode>() { displayNodes[previousIndex] });
                }
            }
            else
            {
                var parent = this.CurrentParentNode;
                int previousIndex = parent.Children.IndexOf(this.TheCurrentSelectedNode) - 1;
                if (previousIndex >= 0)
                {
                    var previous = parent.Children[previousIndex];
                    this.ChangeSelectedNodes(new List<IDataTreeNode>() { previous });
                }
            }
        }

        public bool CanRelateSampleToTarget(Sample sample, Target target)
        {
            return this._dc.CanRelateSampleToTarget(sample, target);
        }

        /// <summary>
        /// Returns the group folder whose trait a new item would receive under the current
        /// selection, using the same placement rules as AddTargets and AddSamples, or null.
        /// </summary>
        public GroupFolderNode GetGroupingDataTagForCurrentNode(bool isTarget)
        {
            GroupFolderNode gNode = null;
            if (isTarget)
            {
                this.IsAddGroupingPropertyToTarget(out gNode);
            }
            else
            {
                IDataTreeNode _;
                if (this.GetCurrentParentTarget(out _) == null)
                {
                    this.IsAddGroupingPropertyToAbsoluteSample(out gNode);
                }
                else
                {
                    this.IsAddGroupingPropertyToRelationSample(out gNode);
                }
            }
            return gNode;
        }

        private void TargetRelationModeChanged()
        {
            // None never reaches the tree, and a repeat of the last applied mode is skipped. Only
            // the current root is switched. The selection is then remapped to the rebuilt nodes,
            // and DataTrees is announced so views redraw.
            if (this.TargetRelationMode == DataTreeTargetRelationMode.None)
            {
                return;
            }
            if (this._previousRelationMode == this.TargetRelationMode)
            {
                return;
            }

            this.CurrentTree.ChangeTargetRelationMode(this.TargetRelationMode);
            this._previousRelationMode = this.TargetRelationMode;

            this.SetSelectedNodesForTargetRelationChanged();

            RaisePropertyChanged(nameof(this.DataTrees));
        }

        private bool IsParentMasterUnderMasterEvaluationMode()
        {
            if (this.TargetRelationMode != DataTreeTargetRelationMode.MasterTarget)
            {
                return false;
            }

            // True only in the master-target view while the focused node's parent is a master
            // target.
            return this.CurrentParentNode is MasterTargetEvaluationNode;
        }

        private void SetSelectedNodesForTargetRelationChanged()
        {
            // Replaces each selected node with its counterpart after a master/working switch,
            // since the same data sits under different nodes in the two views. Counterparts are
            // found by InternalDataGUID, first among direct children, then one level deeper for
            // data inside group folders. Nodes without a counterpart are dropped, and if none
            // remain the selection is left as it was.
            var nodes = this._currentSelectedNodes;
            List<IDataTreeNode> newNodes = new List<IDataTreeNode>();

            foreach (var node in nodes)
            {
                if (node.HasParent)
                {
                    var parent = node.Parent as WorkingTargetEvaluationNode;
                    if (parent != null)
                    {
                        // groupfolder
                        if (node is GroupFolderNode)
                        {
                            // Group folders are matched by NameOnTreeView, not by a data GUID.
                            newNodes.Add(parent.Children.FirstOrDefault(i => i.NameOnTreeView == node.NameOnTreeView));
                            continue;
                        }

                        // A working target keeps separate child lists for the two views, and the
                        // list for the new mode is searched.
                        var children = this.TargetRelationMode == DataTreeTargetRelationMode.MasterTarget ? parent.ChildrenToMaster : parent.ChildrenToWorking;
                        IDataTreeNode newSelect = null;

                        newSelect = children.FirstOrDefault(i => i.InternalDataGUID == node.InternalDataGUID);
                        // Group配下のデータをselectされたまま親を変更したとき、internalguidでcheckするだけでは不十分
                        if (newSelect == null)
                        {
                            foreach (var child in children)
                            {
                                newSelect = child.Children.FirstOrDefault(i => i.InternalDataGUID == node.InternalDataGUID);
                                if (newSelect != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (newSelect == null)
                        {
                            continue;
                        }
                        newNodes.Add(newSelect);

                        continue;
                    }
                }
                // A sample directly under a master that has working targets is looked up among the
                // children of all its working targets.
                if (node is EvaluationNode && node.HasParent)
                {
                    var masterTarget = node.Parent as MasterTargetEvaluationNode;
                    if (masterTarget != null && masterTarget.HasWorkingTarget())
                    {
                        // groupfolder
                        if (node is GroupFolderNode)
                        {
                            newNodes.Add(masterTarget.Children.FirstOrDefault(i => i.NameOnTreeView == node.NameOnTreeView));
                            continue;
                        }

                        var workingTargets = masterTarget.Children.OfType<WorkingTargetEvaluationNode>();
                        List<IDataTreeNode> workingTargetChildren = new List<IDataTreeNode>();
                        foreach (WorkingTargetEvaluationNode wnode in workingTargets)
                        {
                            if (wnode.Children.Any())
                            {
                                workingTargetChildren.AddRange(wnode.Children);
                            }
                        }

                        IDataTreeNode newSelect = null;

                        newSelect = workingTargetChildren.FirstOrDefault(i => i.InternalDataGUID == node.InternalDataGUID);
                        // Group配下のデータをselectされたまま親を変更したとき、internalguidでcheckするだけでは不十分
                        if (newSelect == null)
                        {
                            foreach (var child in workingTargetChildren)
                            {
                                newSelect = child.Children.FirstOrDefault(i => i.InternalDataGUID == node.InternalDataGUID);
                                if (newSelect != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (newSelect == null)
                        {
                            continue;
                        }
                        newNodes.Add(newSelect);

                        continue;
                    }
                }
                if (node.HasParent)
                {
                    // A node inside a group folder is looked up among the children of every
                    // sibling of that group, because the group node itself may have been rebuilt.
                    var groupNode = node.Parent as GroupFolderNode;
                    if (groupNode != null)
                    {
                        IDataTreeNode newSelect = null;
                        foreach (var child in groupNode.Parent.Children)
                        {
                            newSelect = child.Children.FirstOrDefault(i => i.InternalDataGUID == node.InternalDataGUID);
                            if (newSelect != null) {
                                break;
                            }
                        }
                        if (newSelect == null)
                        {
                            continue;
                        }
                        newNodes.Add(newSelect);
                        continue;
                    }
                }
                // Nodes that fit none of these cases are kept unchanged.
                newNodes.Add(node);
            }
            if (newNodes.Any())
            {
                ChangeSelectedNodesWithoutNotification(newNodes);
            }
        }

        private void UpdateSelection(IEnumerable<IDataTreeNode> newCurrentSelectedNodes, IDataTreeNode lastSelected)
        {
            try
            {
                // Notification stays suppressed while the list is cleared and refilled. Old nodes
                // lose IsSelected before new ones gain it, so a node in both sets ends up
                // selected. The focus becomes lastSelected, or else the last new node, which is
                // null for an empty set. The finally block restores notification and recomputes
                // the context flags even if something throws.
                _currentSelectedNodes.SupressNotification = true;
                SetSelectedStateOff(_currentSelectedNodes);
                _currentSelectedNodes.Clear();
                foreach (var node in newCurrentSelectedNodes)
                {
                    _currentSelectedNodes.Add(node);
                }
                SetSelectedStateOn(CurrentSelectedNodes);

                if (lastSelected != null)
                {
                    TheCurrentSelectedNode = lastSelected;
                }
                else
                {
                    TheCurrentSelectedNode = _currentSelectedNodes.LastOrDefault();
                }
            }
            finally
            {
                _currentSelectedNodes.SupressNotification = false;

                UpdateContextFlag();
            }
        }

        private void UpdateAndNotify(IEnumerable<IDataTreeNode> newCurrentSelectedNodes, IDataTreeNode lastSelected = null, bool forceNotify = false, bool dataAdded = false)
        {
            // The layout test must run before UpdateSelection replaces _theCurrentSelectedNode. It
            // is made against lastSelected, which is often null. A null new node counts as a
            // different layout, so such calls always announce TheCurrentSelectedNode.
            bool sameDisplayOnListWindow = IsSameDisplayOnListWindow(_theCurrentSelectedNode, lastSelected);

            UpdateSelection(newCurrentSelectedNodes, lastSelected);

            NotifySelectionChanged(sameDisplayOnListWindow, forceNotify, dataAdded);
        }

        private void NotifySelectionChanged(bool isSameDisplayOnListWindow, bool forceNotify, bool dataAdded)
        {
            // An explicit announcement is needed because SetProperty stays silent when the focused
            // node is unchanged. When the layout is kept, only added data announces
            // CurrentSelectedNodes.
            if (forceNotify || !isSameDisplayOnListWindow)
            {
                RaisePropertyChanged(nameof(TheCurrentSelectedNode));
            }
            else
            {
                if (dataAdded)
                {
                    RaisePropertyChanged(nameof(CurrentSelectedNodes));
                }
            }
        }

        // ListViewをrebuildするかどうか判定用
        private bool IsSameDisplayOnListWindow(IDataTreeNode previousSelectedNode, IDataTreeNode newSelectedNode)
        {
            // コンテキストメニューの「Properties」から測定条件タブを選択してListViewを縮めた状態にしてからリストのデータを選択すると、
            // 選択データに関わらずListViewが展開される。
            if (newSelectedNode is EvaluationNode)
            {
                // Decides whether the list window can keep its layout for a new sample node. The
                // layout is kept only when none of the cases below applies and the new node is a
                // sibling or child of the previous one. For example, moving between two samples
                // under the same plain target, neither under a search, returns true. Moving away
                // from a group, search or search result folder always rebuilds.
                if (previousSelectedNode.NodeType == DataTreeNodeTypeID.GroupFolderNodeID ||
                    previousSelectedNode.NodeType == DataTreeNodeTypeID.SearchFolderNodeID ||
                    previousSelectedNode.NodeType == DataTreeNodeTypeID.SearchResultNodeID)
                {
                    return false;
                }

                if (previousSelectedNode.IsUnderSearchNode != newSelectedNode.IsUnderSearchNode)
                {
                    return false;
                }

                if (HasEvaluationDifferentTarget(newSelectedNode, previousSelectedNode))
                {
                    return false;
                }

                // In the master-target view, moving away from a working target, a master target or
                // a master's direct child changes the layout.
                if (this.TargetRelationMode == DataTreeTargetRelationMode.MasterTarget
                    && previousSelectedNode.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID)
                {
                    return false;
                }

                if (this.TargetRelationMode == DataTreeTargetRelationMode.MasterTarget)
                {
                    if (previousSelectedNode.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID || previousSelectedNode.Parent.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID)
                    {
                        return false;
                    }
                }

                // Moving from a working target to a node beside it also rebuilds.
                if (previousSelectedNode.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID
                    && newSelectedNode.Parent == previousSelectedNode.Parent)
                {
                    return false;
                }

                // All data, target clasterで分岐
                if (newSelectedNode.TopParent().NodeType != previousSelectedNode.TopParent().NodeType)
                {
                    return false;
                }

                if ((newSelectedNode.Parent == previousSelectedNode.Parent || newSelectedNode.Parent == previousSelectedNode))
                {
                    return true;
                }

                return false;
            }

            // For a new target node, the layout is kept only when moving within the all-target
            // folder, starting from the folder itself or from a target in it; any other target
            // move rebuilds.
            if (newSelectedNode is TargetEvaluationNode)
            {
                if (previousSelectedNode.IsUnderSearchNode != newSelectedNode.IsUnderSearchNode)
                {
                    return false;
                }

                if ((previousSelectedNode.NodeType == DataTreeNodeTypeID.AllTargetFolderNodeID || previousSelectedNode.Parent.NodeType == DataTreeNodeTypeID.AllTargetFolderNodeID)
                    && (newSelectedNode.Parent.NodeType == DataTreeNodeTypeID.AllTargetFolderNodeID))
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasEvaluationDifferentTarget(IDataTreeNode node1, IDataTreeNode node2)
        {
            // Returns false when either node lacks an evaluation or a target, so missing
            // information never forces a rebuild. Only two different target DataIDs give true.
            if (!node1.HasEvaluation || !node2.HasEvaluation)
            {
                return false;
            }

            if (node1.Evaluation.Target == null || node2.Evaluation.Target == null)
            {
                return false;
            }

            if (!node1.Evaluation.Target.DataID.Equals(node2.Evaluation.Target.DataID))
            {
                return true;
            }

            return false;
        }

        private void SetSelectedStateOff(IEnumerable<IDataTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                node.IsSelected = false;
            }
        }

        private void SetSelectedStateOn(IEnumerable<IDataTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                node.IsSelected = true;
            }
        }

        private bool IsEnableToAddGroupToNode()
        {
            // Requires a selected node.
            if (TheCurrentSelectedNode.IsEnableToGroup == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// データツリーのコンテキストメニュー項目可否を再計算して更新する。
        /// </summary>
        public void RefreshContextFlag()
        {
            UpdateContextFlag();
        }

        /// <summary>
        /// データツリーのコンテキストメニュー項目可否を再計算して更新する。
        /// </summary>
        private void UpdateContextFlag()
        {
            // Every flag is recomputed from the current selection or from this tree.
            // CanOpenMasterTargetMenu is derived after the four master/working flags it combines,
            // and the event is raised last so subscribers read the final values.
            CanCopyData = _featureFilter.CanCopyData(CurrentSelectedNodes);
            CanPasteData = _featureFilter.CanPasteData(this);
            CanSpecifiedPasteData = _featureFilter.CanSpecifiedPasteData(this);
            CanDeleteData = _featureFilter.CanDeleteData(CurrentSelectedNodes);
            CanEditDataName = _featureFilter.CanEditDataName(CurrentSelectedNodes);
            CanEditTarget = _featureFilter.CanEditTarget(CurrentSelectedNodes);
            CanEditTolerance = _featureFilter.CanEditTolerance(CurrentSelectedNodes);
            CanEditAdditionalInfo = _featureFilter.CanEditAdditionalInfo(CurrentSelectedNodes);
            CanEditSampleMeasCond = _featureFilter.CanEditSampleMeasCond(CurrentSelectedNodes);
            CanRelateToTarget = _featureFilter.CanRelateToTarget(CurrentSelectedNodes);
            CanUnrelateToTarget = _featureFilter.CanUnrelateToTarget(CurrentSelectedNodes);
            CanChangeTargetToSample = _featureFilter.CanChangeTargetToSample(CurrentSelectedNodes);
            CanChangeSampleToTarget = _featureFilter.CanChangeSampleToTarget(CurrentSelectedNodes);
            CanExportData = _featureFilter.CanExportData(CurrentSelectedNodes);

            CanChangeTargetToMaster = _featureFilter.CanChangeTargetToMaster(CurrentSelectedNodes);
            CanChangeMasterToTarget = _featureFilter.CanChangeMasterToTarget(CurrentSelectedNodes);
            CanChangeTargetToWorking = _featureFilter.CanChangeTargetToWorking(CurrentSelectedNodes);
            CanChangeWorkingToTarget = _featureFilter.CanChangeWorkingToTarget(CurrentSelectedNodes);
            CanOpenMasterTargetMenu = this.CanChangeTargetToMaster || this.CanChangeMasterToTarget || this.CanChangeTargetToWorking || this.CanChangeWorkingToTarget;

            CanAverage = _featureFilter.CanAverage(CurrentSelectedNodes);

            CanAddSearchNode = _featureFilter.CanAddSearchNode(this);
            CanEditSearchNode = _featureFilter.CanEditSearchNode(CurrentSelectedNodes);
            CanDeleteSearchNode = _featureFilter.CanDeleteSearchNode(CurrentSelectedNodes);

            CanAddGroup = _featureFilter.CanAddGroup(CurrentSelectedNodes);
            CanAddGroupingCondition = _featureFilter.CanAddGroupCondition(CurrentSelectedNodes);
            CanDeleteGroup = _featureFilter.CanDeleteGroup(CurrentSelectedNodes);

            CanShowDataProperty = _featureFilter.CanShowDataProperty(CurrentSelectedNodes);

            CallOnUpdateContextFlag?.Invoke(this, null);
        }

        private void CallUpdateContextFlag()
        {
            CallOnUpdateContextFlag?.Invoke(this, null);
        }

        private void SetTreeMode()
        {
            // Any root other than the two known kinds is reported as JobClassification.
            switch (CurrentTree)
            {
                case AllDataRootNode _:
                    CurrentDisplayMode = DataTreeDisplayMode.AllData;
                    break;

                case TargetClassificationRootNode _:
                    CurrentDisplayMode = DataTreeDisplayMode.TargetClassification;
                    break;

                default:
                    CurrentDisplayMode = DataTreeDisplayMode.JobClassification;
                    break;
            }
        }

        #region datacollection event handling

        private void RegisterDataCollectionEvent()
        {
            // Each handler forwards only the event arguments that the matching tree update needs.
            this._dcTargetAdded = (sender, e) =>
            {
                TargetsAdded(e.AddedTargets);
            };

            this._dc.TargetAdded += this._dcTargetAdded;

            this._dcAbsoluteSampleAdded = (sender, e) =>
            {
                AbsoluteSamplesAdded(e.AddedSamples);
            };

            this._dc.AbsoluteSampleAdded += this._dcAbsoluteSampleAdded;

            this._dcRelationSampleAdded = (sender, e) =>
            {
                RelationSamplesAdded(e.AddedSamples, e.RelationTargetID);
            };

            this._dc.RelationSampleAdded += this._dcRelationSampleAdded;

            this._dcRelationAdded = (sender, e) =>
            {
                RelationAdded(e.RelationSampleIDs, e.ChangedAbsoluteToSampleIDs, e.RelationTargetID);
            };

            this._dc.RelationAdded += this._dcRelationAdded;

            this._dcSampleDeleted = (sender, e) =>
            {
                SampleDeleted(e.DeletedAbsoluteEvaluations, e.DeletedRelationEvaluations);
            };

            this._dc.SampleDeleted += this._dcSampleDeleted;

            this.dcTargetDeleted = (sender, e) =>
            {
                TargetDeleted(e.DeletedAbsoluteEvaluations, e.DeletedRelationEvaluations, e.SampleToAbsoluteEvaluations);
            };

            this._dc.TargetDeleted += this.dcTargetDeleted;

            this.dcRelationDeleted = (sender, e) =>
            {
                RelationDeleted(e.DeletedRelationEvaluations, e.SampleToAbsoluteEvaluations);
            };

            this._dc.RelationDeleted += this.dcRelationDeleted;

            this._dcGroupingInfoChanged = (sender, e) =>
            {
                GroupingInfoChanged();
            };

            this._dc.GroupingInfoChanged += _dcGroupingInfoChanged;
        }

        private void UnregisterDataCollectionEvent()
        {
            _dc.TargetAdded -= this._dcTargetAdded;
            _dc.AbsoluteSampleAdded -= this._dcAbsoluteSampleAdded;
            _dc.RelationSampleAdded -= this._dcRelationSampleAdded;
            _dc.RelationAdded -= this._dcRelationAdded;
            _dc.SampleDeleted -= this._dcSampleDeleted;
            _dc.TargetDeleted -= this.dcTargetDeleted;
            _dc.RelationDeleted -= this.dcRelationDeleted;
            _dc.GroupingInfoChanged -= this._dcGroupingInfoChanged;
        }

        /// <summary>
        /// Each added target is placed in both roots as a working, master or plain target node. New
        /// working target nodes take the current relation mode. The last node built in the current
        /// root is selected, and if none was built the selection is left alone. Searches are rerun
        /// afterwards.
        /// </summary>
        private void TargetsAdded(IEnumerable<Target> addedTarget)
        {
            IDataTreeNode constructed = null;
            foreach (var tree in this._dataTrees)
            {
                IDataTreeNode node = null;
                foreach (Target target in addedTarget)
                {
                    if (target is WorkingTarget)
                    {
                        node = tree.AddWorkingTarget(_dc.GetEvaluation(target.DataID, null));
                        WorkingTargetEvaluationNode wn = node as WorkingTargetEvaluationNode;
                        if (wn != null)
                        {
                            wn.ChangeTargetRelationMode(this.TargetRelationMode);
                        }
                    }
                    else if (target is MasterTarget)
                    {
                        // A new master target can make the master/working view available, so the
                        // relation mode is checked again for each one.
                        node = tree.AddMasterTarget(_dc.GetEvaluation(target.DataID, null), this.GetEvaluationsOfWorkingSamplesAndMasterTarget(target.DataID));
                        this.UpdateTargetRelationMode();
                    }
                    else if (target is Target)
                    {
                        node = tree.AddTarget(_dc.GetEvaluation(target.DataID, null));
                    }

                    if (tree == this.CurrentTree)
                    {
                        if (node != null)
                        {
                            constructed = node;
                        }
                    }
                }
            }

            if (constructed != null)
            {
                AddedNode(constructed);
            }

            RefleshSearchResult();
        }

        /// <summary>
        /// Maps each working target of the master to the evaluations of its related samples against
        /// the master. For example, master M with working target W holding samples S1 and S2 maps W
        /// to the evaluations of S1 and S2 keyed by M.
        /// </summary>
        private Dictionary<DataGUID, List<Evaluation>> GetEvaluationsOfWorkingSamplesAndMasterTarget(DataGUID masterID)
        {
            List<DataGUID> outwork;
            this._dc.TryGetWorkingTargetIDs(masterID, out outwork);

            Dictionary<DataGUID, List<Evaluation>> dic = new Dictionary<DataGUID, List<Evaluation>>();
            foreach (var guid in outwork)
            {
                dic.Add(guid, new List<Evaluation>());
                foreach (var sampleId in this._dc.GetRelationSampleIDs(guid))
                {
                    dic[guid].Add(this._dc.GetEvaluation(sampleId, masterID));
                }
            }

            return dic;
        }

        /// <summary>
        /// Adds each sample to both roots and selects the last node built in the current root.
        /// </summary>
        private void AbsoluteSamplesAdded(IEnumerable<Sample> samples)
        {
            IDataTreeNode constructed = null, newnode = null;
            foreach (var tree in _dataTrees)
            {
                foreach (Sample sample in samples)
                {
                    newnode = tree.AddSample(_dc.GetEvaluation(sample.DataID, null));
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }

            if (constructed != null)
            {
                AddedNode(constructed);
            }

            RefleshSearchResult();
        }

        private void RelationSamplesAdded(IEnumerable<Sample> samples, DataGUID relationTargetID)
        {
            // When the collection yields a master target for the relation target, each relation
            // node also gets the sample's evaluation against that master. Each sample is added as
            // a sample first, and then as a relation.
            IDataTreeNode constructed = null;
            MasterTarget masterTarget;
            this._dc.TryGetMasterTarget(relationTargetID, out masterTarget);

            foreach (var tree in _dataTrees)
            {
                IDataTreeNode newnode = null;
                foreach (Sample sample in samples)
                {
                    tree.AddSample(_dc.GetEvaluation(sample.DataID, null));

                    if (masterTarget != null)
                    {
                        newnode = tree.AddRelation(_dc.GetEvaluation(sample.DataID, relationTargetID), _dc.GetEvaluation(sample.DataID, masterTarget.DataID), _dc.GetEvaluation(sample.DataID, null), true);
                    }
                    else
                    {

                        newnode = tree.AddRelation(_dc.GetEvaluation(sample.DataID, relationTargetID), _dc.GetEvaluation(sample.DataID, null), true);
                    }
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }

            if (constructed != null)
            {
                AddedNode(constructed);
            }

            RefleshSearchResult();
        }

        /// <summary>
        /// Handles relations between existing samples and a target. A sample's absolute evaluation
        /// is passed only for samples listed as having been absolute. The selection moves without a
        /// rebuild of the data list.
        /// </summary>
        private void RelationAdded(IEnumerable<DataGUID> sampleIDs, IEnumerable<DataGUID> absoluteToSampleIDs, DataGUID relationTargetID)
        {
            IDataTreeNode constructed = null;
            MasterTarget masterTarget;
            this._dc.TryGetMasterTarget(relationTargetID, out masterTarget);

            foreach (var tree in _dataTrees)
            {
                IDataTreeNode newnode = null;
                foreach (DataGUID sampleID in sampleIDs)
                {
                    Evaluation absSample = null;
                    if (absoluteToSampleIDs.Contains(sampleID))
                    {
                        absSample = _dc.GetEvaluation(sampleID, null);
                    }
                    if (masterTarget != null)
                    {
                        newnode = tree.AddRelation(_dc.GetEvaluation(sampleID, relationTargetID), _dc.GetEvaluation(sampleID, masterTarget.DataID), absSample, true);
                    }
                    else
                    {
                        newnode = tree.AddRelation(_dc.GetEvaluation(sampleID, relationTargetID), absSample, true);
                    }
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }

            if (constructed != null)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { constructed });
            }

            RefleshSearchResult();
        }

        private void SampleDeleted(IEnumerable<Evaluation> deletedSampleAbsEvaluation, IEnumerable<Evaluation> deletedSampleRelationEvaluation)
        {
            IDataTreeNode constructed = null;

            // Node removal is batched in both roots. Absolute evaluations are removed with
            // DeleteSample, and related ones with DeleteRelation without an absolute replacement,
            // since the sample is gone. The node these calls return becomes the selection, with
            // forced notification.
            BeginBatchDataUpdate();
            foreach (var tree in _dataTrees)
            {
                IDataTreeNode newnode = null;
                IDataTreeNode abandonnode = null;
                foreach (Evaluation eva in deletedSampleAbsEvaluation)
                {
                    newnode = tree.DeleteSample(eva);
                }

                foreach (Evaluation eva in deletedSampleRelationEvaluation)
                {
                    abandonnode = tree.DeleteRelation(eva, null);
                    if (abandonnode != null)
                    {
                        newnode = abandonnode;
                    }
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }
            EndBatchDataUpdate();

            if (constructed != null)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { constructed }, true);
            }

            RefleshSearchResult();
            CallUpdateTreeView();
        }

        private void TargetDeleted(IEnumerable<Evaluation> deletedTargetEvaluations, IEnumerable<Evaluation> deletedRelationEvaluations, IEnumerable<Evaluation> sampleToAbsoluteEvaluations)
        {
            IDataTreeNode constructed = null;

            BeginBatchDataUpdate();
            foreach (var tree in _dataTrees)
            {
                IDataTreeNode newnode = null;
                // Relation and absolute evaluations are paired by position with Zip, so both lists
                // must be in the same order; extra items in the longer list are ignored. Relations
                // are removed before the target nodes.
                foreach (var item in deletedRelationEvaluations.Zip(sampleToAbsoluteEvaluations, (r, s) => new { Relation = r, Absolute = s }))
                {
                    newnode = tree.DeleteRelation(item.Relation, item.Absolute);
                }

                foreach (Evaluation eva in deletedTargetEvaluations)
                {
                    newnode = tree.DeleteTarget(eva);
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }
            EndBatchDataUpdate();

            // The data list is rebuilt because deleted targets may have had entries. Searches are
            // not rerun here, because DeleteTargets reruns them itself.
            CreateDataSelectedList();
            // constructed can be null here, in which case the selection is not changed.
            if (constructed != null)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { constructed }, true);
            }
            CallUpdateTreeView();
        }

        private void RelationDeleted(IEnumerable<Evaluation> deletedRelationEvaluation, IEnumerable<Evaluation> sampleToAbsoluteEvaluation)
        {
            IDataTreeNode constructed = null;

            foreach (var tree in _dataTrees)
            {
                IDataTreeNode newnode = null;
                // Uses the same positional pairing as TargetDeleted, but without batch updates,
                // and searches are rerun afterwards.
                foreach (var item in deletedRelationEvaluation.Zip(sampleToAbsoluteEvaluation, (r, s) => new { Relation = r, Absolute = s }))
                {
                    newnode = tree.DeleteRelation(item.Relation, item.Absolute);
                }

                if (tree == CurrentTree)
                {
                    if (newnode != null)
                    {
                        constructed = newnode;
                    }
                }
            }

            if (constructed != null)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { constructed }, true);
            }
            RefleshSearchResult();
        }

        private void GroupingInfoChanged()
        {
            // Every condition is told, including restored ones that were never applied to a node.
            foreach (var condition in this._groupingConditions)
            {
                condition.GroupingInfoChanged();
            }
        }
        #endregion

        private string GetCopiedDataName(string originalName)
        {
            // Puts the localized copy tag and an underscore before the name and cuts the result to
            // 64 characters. For instance, with a four-character tag and a 70-character name, the
            // 75-character result loses the name's last 11 characters.
            string copiedTag = TheGlobalization.Default.T(IDString.T_COPY_ON_COPY_TAG) + "_";
            copiedTag = copiedTag + originalName;
            if (copiedTag.Length > 64)
            {
                copiedTag = copiedTag.Substring(0, 64);
            }
            return copiedTag;
        }

        /// <summary>
        /// 受けたTargetをグルーピングする対象の箇所に含んでいるかどうかを判定
        /// </summary>
        /// <param name="gNode"></param>
        /// <returns></returns>
        private bool IsAddGroupingPropertyToTarget(out GroupFolderNode gNode)
        {
            // Checks the selected node and then its parent, so selecting an item inside a group
            // behaves like selecting the group.
            if (IsGroupingFolderNodeForTarget(TheCurrentSelectedNode))
            {
                gNode = TheCurrentSelectedNode as GroupFolderNode;
                return true;
            }
            else if (IsGroupingFolderNodeForTarget(TheCurrentSelectedNode.Parent))
            {
                gNode = TheCurrentSelectedNode.Parent as GroupFolderNode;
                return true;
            }
            gNode = null;
            return false;
        }
        /// <summary>
        /// 渡されたノードがグルーピングするノード
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool IsGroupingFolderNodeForTarget(IDataTreeNode node)
        {
            // For targets, only group folders directly under the all-target or
            // target-classification folder count.
            if (node is GroupFolderNode)
            {
                if (node.Parent is AllTargetFolderNode || node.Parent is TargetClassificationFolderNode)
                {
                    return true;
                }
            }
            return false;
        }
        private bool IsAddGroupingPropertyToAbsoluteSample(out GroupFolderNode gNode)
        {
            if (IsGroupingFolderNodeForAbsoluteSample(TheCurrentSelectedNode))
            {
                gNode = TheCurrentSelectedNode as GroupFolderNode;
                return true;
            }
            else if (IsGroupingFolderNodeForAbsoluteSample(TheCurrentSelectedNode.Parent))
            {
                gNode = TheCurrentSelectedNode.Parent as GroupFolderNode;
                return true;
            }
            gNode = null;
            return false;
        }

        private bool IsGroupingFolderNodeForAbsoluteSample(IDataTreeNode node)
        {
            // For absolute samples, only group folders directly under the all-sample or absolute
            // folder count.
            if (node is GroupFolderNode)
            {
                if (node.Parent is AllSampleFolderNode || node.Parent is AbsoluteFolderNode)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsAddGroupingPropertyToRelationSample(out GroupFolderNode gNode)
        {
            if (IsGroupingFolderNodeForRelationSample(TheCurrentSelectedNode))
            {
                gNode = TheCurrentSelectedNode as GroupFolderNode;
                return true;
            }
            else if (IsGroupingFolderNodeForRelationSample(TheCurrentSelectedNode.Parent))
            {
                gNode = TheCurrentSelectedNode.Parent as GroupFolderNode;
                return true;
            }
            gNode = null;
            return false;
        }

        private bool IsGroupingFolderNodeForRelationSample(IDataTreeNode node)
        {
            // For related samples, only group folders directly under one of the three target node
            // kinds count.
            if (node is GroupFolderNode)
            {
                if (node.Parent is TargetEvaluationNode || node.Parent is WorkingTargetEvaluationNode || node.Parent is MasterTargetEvaluationNode)
                {
                    return true;
                }
            }
            return false;
        }
        private void AddGroupingProperty(IEnumerable<Sample> samples, IGroupingStrategy groupingCondition, bool isAddGroupingTag)
        {
            // Writes the group's data tag, or its user-defined information, into each sample so
            // the sample lands in that group. Other grouping strategies, or isAddGroupingTag
            // false, change nothing.
            if (groupingCondition is DataTagGroupingStrategy && isAddGroupingTag)
            {
                foreach (Sample sample in samples)
                {
                    sample.DataTags.AddDataTag((groupingCondition as DataTagGroupingStrategy).GroupingTag);
                }
            }
            else if (groupingCondition is UserDefinitionItemGroupingStrategy && isAddGroupingTag)
            {
                foreach (var sample in samples)
                {
                    sample.AdditionalInfomation.UserDefinedInformations.Add((groupingCondition as UserDefinitionItemGroupingStrategy).UserDefinedInformation);
                }
            }
        }

        private (DataGUID guid, int nodeType) GetCurrentOpenNodeGUIDAndNodeType()
        {
            // EvaluationNodeの場合、UI側の展開管理の関係上親ノードを取得
            if (TheCurrentSelectedNode is EvaluationNode && CurrentDisplayMode == DataTreeDisplayMode.TargetClassification)
            {
                return (TheCurrentSelectedNode.Parent.InternalDataGUID, TheCurrentSelectedNode.Parent.NodeType);
            }
            else
            {
                return (TheCurrentSelectedNode.InternalDataGUID, TheCurrentSelectedNode.NodeType);
            }
        }

        public IDataTreeDTO ToDTO()
        {
            // Always writes the version 3 layout, including conditions and search settings that
            // could not be shown. The selection is saved from the focused node and its parent, so
            // a node must be selected.
            List<INodeGroupingConditionDTO> conditionDTOs = new List<INodeGroupingConditionDTO>();

            foreach (NodeGroupingCondition condition in _groupingConditions)
            {
                conditionDTOs.Add(condition.ToDTO());
            }

            List<ISearchDataSettingDTO> searchDataSettingDTO = new List<ISearchDataSettingDTO>();

            foreach (SearchDataSetting searchDataSetting in _searchDataSettings)
            {
                searchDataSettingDTO.Add(searchDataSetting.ToDTO());
            }

            NodeSelectionInfo info = new NodeSelectionInfo(TheCurrentSelectedNode, CurrentParentNode);

            return new DataTreeDTO_V3(conditionDTOs, searchDataSettingDTO, CurrentDisplayMode, TargetRelationMode, info.ToDTO());
        }

        public IDataTreeDTO ToQCTemplateDTO()
        {
            // Templates use the same DTO as a saved document.
            return ToDTO();
        }

        public void CreateDataSelectedList()
        {
            // 新規ツリーリストの作成
            DataSelectedList = new ObservableCollection<WelrevelComboBoxItem<IDataTreeNode>>();

            // Examines the top-level folders of the current root. The target-classification folder
            // contributes every target node at any depth, including those inside groups. The
            // all-target, all-sample and absolute folders become entries themselves, and other
            // nodes are left out.
            for (int i = 0; CurrentTree.Children.Count > i; i++)
            {
                IDataTreeNode node = CurrentTree.Children[i];

                if (node is TargetClassificationFolderNode)
                {
                    SetDataSelectedListForChildren(node);
                }
                else if (IsAddDataSelectedList(node))
                {
                    DataSelectedList.Add(new WelrevelComboBoxItem<IDataTreeNode>(node, node.Name));
                }
            }
        }

        public void SetDataSelectedListSelectedIndex()
        {
            // データ選択リストの選択インデックス取得
            var index = DataSelectedListSelectedIndex;

            // A negative index means no entry and is ignored. The chosen entry is selected; if it
            // has children, the selection then moves on to its first child.
            if (index < 0)
            {
                return;
            }

            // 選択ノードの変更
            ChangeSelectedNodes(new List<IDataTreeNode>() { DataSelectedList[index].Value });

            if (CurrentSelectedNodes.First().Children.Count > 0)
            {
                ChangeSelectedNodes(new List<IDataTreeNode>() { CurrentSelectedNodes.First().Children.FirstOrDefault() });
            }
        }

        private static DataTree FromDTO_V1(IDataTreeDTO dto, DataCollection dataCollection, IDataTreeFeatureFilter featureFilter, SharedClipboard clipboard)
        {
            DataTreeDTO_V1 v1 = dto as DataTreeDTO_V1;

            if (v1 == null)
            {
                throw new InvalidCastException(nameof(dto));
            }

            // Builds a fresh tree from the collection, then reapplies the grouping and search
            // state on top of it.
            DataTree tree = new DataTree(dataCollection, featureFilter, clipboard);

            // 以前のQC時のデータツリーのグループ状態を復元
            foreach (INodeGroupingConditionDTO conditionDTO in v1.GroupingConditions)
            {
                NodeGroupingCondition groupingCondition = NodeGroupingCondition.FromDTO(conditionDTO);

                // The grouped node is looked up by node type, parent node type and target ID, in
                // the target-classification root first.
                IDataTreeNode targetNode = SearchTreeNodeForGrouping(tree, groupingCondition);

                // Conditions that use user-defined information are applied only when the filter
                // allows that feature; otherwise they are only kept in the list, so they are saved
                // again.
                if (featureFilter.CanSetUserDefinedInfomation() || !groupingCondition.GroupingConditions.Any(i => i is UserDefinitionItemGroupingStrategy))
                {
                    if (targetNode != null)
                    {
                        // Each restored grouping selects its node without notification, so
                        // AddGroupConditionToCurrentSelectedNode applies to that node.
                        groupingCondition.SetTargetNode(targetNode);
                        tree.ChangeSelectedNodesWithoutNotification(new List<IDataTreeNode>() { targetNode });
                    }

                    tree.AddGroupConditionToCurrentSelectedNode(groupingCondition); // 注意！カレントノードの操作がおかしくなる
                }
                else
                {
                    tree._groupingConditions.Add(groupingCondition);
                }
            }

            // サーチノードの再作成
            foreach (ISearchDataSettingDTO searchDataSettingDTO in v1.SearchSettings)
            {
                SearchDataSetting searchDataSetting = SearchDataSetting.FromDTO(searchDataSettingDTO);

                // Search settings with user-defined items are likewise kept without a result node
                // when the feature is off.
                if (!featureFilter.CanSetUserDefinedInfomation() && searchDataSetting.UserDefinedItems.Any())
                {
                    tree._searchDataSettings.Add(searchDataSetting);
                    continue;
                }

                IDataTreeNode result = tree.GetSearchNode(searchDataSetting);

                // A search that finds nothing still gets an empty result node under its saved
                // name, so it stays visible and is saved.
                if (result != null)
                {
                    tree.CreateAndAddSearchResultNode((SearchResultNode)result, searchDataSetting);
                }
                else
                {
                    SearchResultNode resultNode = new SearchResultNode(searchDataSetting.Name, searchDataSetting);

                    tree.CreateAndAddSearchResultNode(resultNode, searchDataSetting);
                }
            }

            // Version 1 keeps the default root and modes and tries to select all top-level
            // children of that root.
            tree.ChangeSelectedNodes(tree.CurrentTree.Children, false);

            return tree;
        }
        private static DataTree FromDTO_V2(IDataTreeDTO dto, DataCollection dataCollection, IDataTreeFeatureFilter featureFilter, SharedClipboard clipboard)
        {
            DataTreeDTO_V2 v2 = dto as DataTreeDTO_V2;

            if (v2 == null)
            {
                throw new InvalidCastException(nameof(dto));
            }

            DataTree tree = new DataTree(dataCollection, featureFilter, clipboard);

            // V2以前のQC時のデータツリーのグループ状態を復元
            foreach (INodeGroupingConditionDTO conditionDTO in v2.GroupingConditions)
            {
                // Grouping and search settings are restored exactly as in the version 1 reader.
                NodeGroupingCondition groupingCondition = NodeGroupingCondition.FromDTO(conditionDTO);

                IDataTreeNode targetNode = SearchTreeNodeForGrouping(tree, groupingCondition);

                if (featureFilter.CanSetUserDefinedInfomation() || !groupingCondition.GroupingConditions.Any(i => i is UserDefinitionItemGroupingStrategy))
                {
                    if (targetNode != null)
                    {
                        groupingCondition.SetTargetNode(targetNode);
                        tree.ChangeSelectedNodesWithoutNotification(new List<IDataTreeNode>() { targetNode });
                    }

                    tree.AddGroupConditionToCurrentSelectedNode(groupingCondition); // 注意！カレントノードの操作がおかしくなる
                }
                else
                {
                    tree._groupingConditions.Add(groupingCondition);
                }
            }

            foreach(ISearchDataSettingDTO searchDataSettingDTO in v2.SearchSettings)
            {
                SearchDataSetting searchDataSetting = SearchDataSetting.FromDTO(searchDataSettingDTO);

                if (!featureFilter.CanSetUserDefinedInfomation() && searchDataSetting.UserDefinedItems.Any())
                {
                    tree._searchDataSettings.Add(searchDataSetting);
                    continue;
                }

                IDataTreeNode result = tree.GetSearchNode(searchDataSetting);

                if (result != null)
                {
                    tree.CreateAndAddSearchResultNode((SearchResultNode)result, searchDataSetting);
                }
                else
                {
                    SearchResultNode resultNode = new SearchResultNode(searchDataSetting.Name, searchDataSetting);

                    tree.CreateAndAddSearchResultNode(resultNode, searchDataSetting);
                }
            }

            // The relation mode is set before the root is switched. ChangeCurrentTree then reruns
            // UpdateTargetRelationMode, which sets None when the restored root holds no master
            // target.
            tree.TargetRelationMode = v2.TargetRelationMode;

            if (v2.DisplayMode == DataTreeDisplayMode.TargetClassification)
            {
                tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is TargetClassificationRootNode).FirstOrDefault());
            }
            else
            {
                tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is AllDataRootNode).FirstOrDefault());
            }

            return tree;
        }

        private static DataTree FromDTO_V3(IDataTreeDTO dto, DataCollection dataCollection, IDataTreeFeatureFilter featureFilter, SharedClipboard clipboard)
        {
            DataTreeDTO_V3 v3 = dto as DataTreeDTO_V3;

            if (v3 == null)
            {
                throw new InvalidCastException(nameof(dto));
            }

            DataTree tree = new DataTree(dataCollection, featureFilter, clipboard);

            // リリース3以前のQC時のデータツリーのグループ状態を復元
            foreach (INodeGroupingConditionDTO conditionDTO in v3.GroupingConditions)
            {
                // Grouping and search settings are restored exactly as in the version 1 reader.
                NodeGroupingCondition groupingCondition = NodeGroupingCondition.FromDTO(conditionDTO);

                IDataTreeNode targetNode = SearchTreeNodeForGrouping(tree, groupingCondition);

                if (featureFilter.CanSetUserDefinedInfomation() || !groupingCondition.GroupingConditions.Any(i => i is UserDefinitionItemGroupingStrategy))
                {
                    if (targetNode != null)
                    {
                        groupingCondition.SetTargetNode(targetNode);
                        tree.ChangeSelectedNodesWithoutNotification(new List<IDataTreeNode>() { targetNode });
                    }

                    tree.AddGroupConditionToCurrentSelectedNode(groupingCondition); // 注意！カレントノードの操作がおかしくなる
                }
                else
                {
                    tree._groupingConditions.Add(groupingCondition);
                }
            }

            foreach (ISearchDataSettingDTO searchDataSettingDTO in v3.SearchSettings)
            {
                SearchDataSetting searchDataSetting = SearchDataSetting.FromDTO(searchDataSettingDTO);

                if (!featureFilter.CanSetUserDefinedInfomation() && searchDataSetting.UserDefinedItems.Any())
                {
                    tree._searchDataSettings.Add(searchDataSetting);
                    continue;
                }

                IDataTreeNode result = tree.GetSearchNode(searchDataSetting);

                if (result != null)
                {
                    tree.CreateAndAddSearchResultNode((SearchResultNode)result, searchDataSetting);
                }
                else
                {
                    SearchResultNode resultNode = new SearchResultNode(searchDataSetting.Name, searchDataSetting);

                    tree.CreateAndAddSearchResultNode(resultNode, searchDataSetting);
                }
            }

            tree.TargetRelationMode = v3.TargetRelationMode;

            if (v3.DisplayMode == DataTreeDisplayMode.TargetClassification)
            {
                tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is TargetClassificationRootNode).FirstOrDefault());
            }
            else
            {
                tree.ChangeCurrentTree(tree.DataTrees.Where(t => t is AllDataRootNode).FirstOrDefault());
            }

            // After the display mode is restored, the saved selection is looked up in the root for
            // that mode. If it is not found, the first child chosen by ChangeCurrentTree stays
            // selected.
            NodeSelectionInfo info = NodeSelectionInfo.FromDTO(v3.NodeSelectionInfo);

            IDataTreeNode selectionTarget = tree.SearchNodeForRestoreSelection(info, v3.DisplayMode);
            if (selectionTarget != null)
            {
                tree.ChangeSelectedNodes(new List<IDataTreeNode>(){ selectionTarget });
            }

            return tree;
        }

        private static IDataTreeNode SearchTreeNodeForGrouping(DataTree dataTree, NodeGroupingCondition condition)
        {
            // The target-classification root is tried before the all-data root, and no target ID
            // is passed as the last key.
            IDataTreeNode targetNode = dataTree.DataTrees[TARGET_CLASSIFICATION_TREE_INDEX]
                .SearchNode(condition.GroupingNodeType, condition.GroupingParentNodeType, condition.GroupingTargetID, null);

            if (targetNode == null)
            {
                targetNode = dataTree.DataTrees[ALL_DATA_TREE_INDEX]
                    .SearchNode(condition.GroupingNodeType, condition.GroupingParentNodeType, condition.GroupingTargetID, null);
            }

            return targetNode;
        }

        private void InitDataTree()
        {
            // Both roots are created with the target-classification root current. Children[0] is
            // read before any data is added, so each root must already hold a child when it is
            // constructed.
            _dataTrees = new ObservableCollection<IRootDataTreeNode>() { new AllDataRootNode(), new TargetClassificationRootNode() };
            DataTrees = new ReadOnlyObservableCollection<IRootDataTreeNode>(_dataTrees);

            // TargetClassification表示をデフォルトとする
            CurrentTree = _dataTrees[TARGET_CLASSIFICATION_TREE_INDEX];
            _currentSelectedNodes = new SuspendingObservableCollection<IDataTreeNode>(new List<IDataTreeNode>() { CurrentTree.Children[0] });
            CurrentSelectedNodes = new ReadOnlyObservableCollection<IDataTreeNode>(_currentSelectedNodes);
            TheCurrentSelectedNode = _currentSelectedNodes.LastOrDefault();

            _groupingConditions = new List<NodeGroupingCondition>();
            _searchDataSettings = new ObservableCollection<SearchDataSetting>();

            // IsSelected is set directly on the first selection, since there is no earlier
            // selection to clear.
            SetSelectedStateOn(CurrentSelectedNodes);
        }

        private void ConstructDataTreeFromDataCollection()
        {
            // Targets are added before samples so that relations can find their target nodes. With
            // master/working use disabled, every target, master or working, becomes a plain target
            // node.
            BeginBatchDataUpdate();
            var allTargetIDs = _dc.GetAllTargetID();
            var allSampleIDs = _dc.GetAllSampleID();

            foreach (var tree in DataTrees)
            {
                foreach (DataGUID targetGUID in allTargetIDs)
                {
                    Target target = _dc.GetTarget(targetGUID);
                    if (this._featureFilter.IsAvailableMasterWorkingTargetUse() == false)
                    {
                        tree.AddTarget(_dc.GetEvaluation(targetGUID, null));
                    }
                    else if (target is WorkingTarget)
                    {
                        tree.AddWorkingTarget(_dc.GetEvaluation(targetGUID, null));
                    }
                    else if (target is MasterTarget)
                    {
                        tree.AddMasterTarget(_dc.GetEvaluation(targetGUID, null), this.GetEvaluationsOfWorkingSamplesAndMasterTarget(targetGUID));
                    }
                    else if (target is Target)
                    {
                        tree.AddTarget(_dc.GetEvaluation(targetGUID, null));
                    }
                }

                foreach (var sampleGUID in allSampleIDs)
                {
                    tree.AddSample(_dc.GetEvaluation(sampleGUID, null));
                    // A related sample gets a relation node for each of its targets. When the
                    // feature is on and the target is a working target whose master still exists,
                    // the relation also carries the sample's evaluation against that master;
                    // otherwise a plain relation is added.
                    if (this._dc.IsAbsoluteSample(sampleGUID) == false)
                    {

                        var targetids = this._dc.GetRelationTargetIDs(sampleGUID);
                        bool addAbsolute = true;  // 1つのサンプルに対して同じサンプルのEvaluationが複数作成されないようにする制御
                        foreach (var targetGUID in targetids)
                        {
                            Evaluation _abs = null;
                            if (addAbsolute == true)
                            {
                                _abs = _dc.GetEvaluation(sampleGUID, null);
                            }
                            /* 相対サンプルの場合 */
                            Target target = this._dc.GetTarget(targetGUID);
                            if (this.IsRelatableWorkingTarget(target) && this._featureFilter.IsAvailableMasterWorkingTargetUse() == true)
                            {
                                tree.AddRelation(this._dc.GetEvaluation(sampleGUID, targetGUID), this._dc.GetEvaluation(sampleGUID, (target as WorkingTarget).MasterTargetID), _abs, false);
                            }
                            else
                            {
                                tree.AddRelation(this._dc.GetEvaluation(sampleGUID, targetGUID), _abs, false);
                            }

                            addAbsolute = false;
                        }
                    }
                }

            }

            // Nodes are sorted once inside the batch. The data list then starts at its first entry
            // and is enabled.
            SortNodes();
            EndBatchDataUpdate();

            CreateDataSelectedList();

            // 初期は先頭
            DataSelectedListSelectedIndex = 0;

            // データ選択リストを制御可能へ
            IsEnabledDataSelectedList = true;
        }

        private bool IsRelatableWorkingTarget(Target target)
        {
            // True only for a working target whose master target still exists in the collection.
            WorkingTarget w = target as WorkingTarget;
            if (w != null)
            {
                return this._dc.HasTarget(w.MasterTargetID);
            }
            return false;
        }

        public bool HasRelatedNode(IDataTreeNode node)
        {
            // True when a target node has related samples, or when a master target node has
            // working targets; non-target nodes return false.
            if (!IsTargetNode(node))
            {
                return false;
            }

            var targetNode = node as TargetEvaluationNode;
            if (targetNode != null)
            {
                if (this._dc.GetRelationSampleIDs(targetNode.InternalDataGUID).Count > 0)
                {
                    return true;
                }
            }
            else
            {
                var uiTargetNode = node as WorkingTargetEvaluationNode;
                if (uiTargetNode != null)
                {
                    if (this._dc.GetRelationSampleIDs(uiTargetNode.InternalDataGUID).Count > 0)
                    {
                        return true;
                    }
                }
                else
                {
                    var uiTargetMasterTarget = node as MasterTargetEvaluationNode;
                    if (uiTargetMasterTarget != null)
                    {
                        if (this._dc.GetRelationSampleIDs(uiTargetMasterTarget.InternalDataGUID).Count > 0)
                        {
                            return true;
                        }
                        // A master with no related samples still counts when it has working
                        // targets.
                        List<DataGUID> workingTargets = new List<DataGUID>();
                        this._dc.TryGetWorkingTargetIDs(uiTargetMasterTarget.InternalDataGUID, out workingTargets);
                        if (workingTargets.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private IDataTreeNode GetActualParent(IDataTreeNode node)
        {
            // ターゲットの場合は無視する
            if (node.Parent == null)
            {
                return null;
            }

            // 注意！以下のコードは「親がグループフォルダなればグループフォルダの親」を返すようにしている
            if (node.Parent is GroupFolderNode)
            {
                return node.Parent.Parent;
            }
            else
            {
                return node.Parent;
            }
        }

        private bool IsExistMasterTarget(IEnumerable<IDataTreeNode> targetList)
        {
            // Looks through group folders recursively but does not descend into target nodes.
            foreach (IDataTreeNode node in targetList)
            {
                if (node is MasterTargetEvaluationNode)
                {
                    return true;
                }
                if (node is GroupFolderNode && IsExistMasterTarget((node as GroupFolderNode).Children))
                {
                    return true;
                }
            }
            return false;
        }

        private CauseOfAddDocFailure PasteAdditionDataToDocument(Sample sample)
        {
            // Checks a sample against the document's user-defined items and user illuminants, and
            // for targets also user equations. For each kind it takes the entries not yet in the
            // document. A limit failure is flagged when existing plus new would pass the maximum,
            // and a name failure when a new entry shares a name with an existing one. Causes are
            // combined with OR, so several can be reported at once. New entries are added only
            // when no cause is set, so a refused sample adds nothing.
            var documentCondition = CauseOfAddDocFailure.None;

            var userIlluminantCollection = GetuserIllminantCollection();
            var userEquationCollection = GetUserEquationCollection();

            var userDefinedInformations = sample.AdditionalInfomation.UserDefinedInformations.Values;
            var userInfoListCollection = GetUserDefinedInfomationList();
            var additionInfos = userDefinedInformations.Where(i => !userInfoListCollection.Records.ContainsKey(i.Value.Item.GUID));
            if (additionInfos != null &&
                additionInfos.Count() + userInfoListCollection.Records.Count() > UserDefinedInformationList.USER_DEFINED_INFORMATION_LIST_MAX_COUNT)
            {
                documentCondition |= CauseOfAddDocFailure.UserInfoNumLimit;
            }
            if (additionInfos.Where(i => userInfoListCollection.Records.Any(j => j.Value.ItemName == i.Value.Item.ItemName)).Any())
            {
                documentCondition |= CauseOfAddDocFailure.UserInfoSameName;
            }

            // The illuminants come from GetUsedUserIlluminantInData, filtered by GUID against the
            // document's collection.
            var illuminants = GetUsedUserIlluminantInData(sample)?.Where(i => !userIlluminantCollection.Contains(i.GUID));
            if (illuminants != null &&
                userIlluminantCollection.UserIlluminantList.Count() + illuminants.Count() > UserIlluminantCollection.MAX_ILLUMINANT_NUM)
            {
                documentCondition |= CauseOfAddDocFailure.UserIlluminantNumLimit;
            }
            if (illuminants.Where(i => userIlluminantCollection.UserIlluminantList.Any(j => j.Name == i.Name)).Any())
            {
                documentCondition |= CauseOfAddDocFailure.UserIlluminantSameName;
            }

            IEnumerable<UserEquationListItem> equations = null;
            Target target = sample as Target;
            if (target != null)
            {
                // Only target tolerance judge items carry user equations, and an equation the
                // document already contains is not added again.
                equations = target.Tolerances.JudgeItems.Items?.OfType<UserEquationListItem>().Where(i => !userEquationCollection.ContainsItem(i.EquationData));
                if (equations != null &&
                    equations.Count() + userEquationCollection.Count > UserEquationCollection.MAX_EQUATION_NUM)
                {
                    documentCondition |= CauseOfAddDocFailure.UserEquationNumLimit;
                }
                var sameNameItem = equations.Where(i => userEquationCollection.ContainsSameNameItem(i.EquationData));
                if (sameNameItem.Any())
                {
                    equations = equations.Except(sameNameItem);
                    documentCondition |= CauseOfAddDocFailure.UserEquationSameName;
                }
            }

            if (documentCondition != CauseOfAddDocFailure.None)
            {
                return documentCondition;
            }

            // Registration runs only for an accepted sample: illuminants first, then equations,
            // then user-defined items.
            if (illuminants != null)
            {
                foreach (var illuminant in illuminants)
                {
                    userIlluminantCollection.Add(illuminant);
                }
            }
            if (equations != null)
            {
                foreach (var equation in equations)
                {
                    userEquationCollection.Add(equation.EquationData);
                }
            }
            foreach (var info in additionInfos)
            {
                userInfoListCollection.Add(info.Value.Item);
            }

            return documentCondition;
        }

        private IEnumerable<UserIlluminantDocumentData> GetUsedUserIlluminantInData(Sample sample)
        {
            // Collects the user illuminants a sample depends on. For targets these are the
            // illuminants of color, Ks and spectral judge items and of the color values in user
            // equations. For any sample they also include those used by its color data, looked up
            // by GUID on the clipboard. Other judge item kinds are skipped, and Distinct removes
            // duplicates.
            List<UserIlluminantDocumentData> ret = new List<UserIlluminantDocumentData>();

            Target target = sample as Target;
            if (target != null)
            {
                foreach (var item in target.Tolerances.JudgeItems.Items)
                {
                    switch (item)
                    {
                        case ColorListItem color:
                            if (!color.ObservationConditionItem.HasUserIlluminant())
                            {
                                continue;
                            }
                            ret.Add(color.ObservationConditionItem.UserIlluminant);
                            break;
                        case KsListItem ks:
                            if (!ks.ObservationConditionItem.HasUserIlluminant())
                            {
                                continue;
                            }
                            ret.Add(ks.ObservationConditionItem.UserIlluminant);
                            break;
                        case SpectralListItem sp:
                            if (!sp.ObservationConditionItem.HasUserIlluminant())
                            {
                                continue;
                            }
                            ret.Add(sp.ObservationConditionItem.UserIlluminant);
                            break;
                        case UserEquationListItem ue:
                            if (ue.EquationData.HasUserIlluminant())
                            {
                                foreach (var userIlluminant in ue.EquationData.ColorValueList.Values.Where(i => i.UserIlluminantData != null).Select(j => j.UserIlluminantData))
                                {
                                    ret.Add(userIlluminant);
                                }
                            }
                            break;
                        default:
                            continue;
                    }
                }
            }

            // Color data is checked for every sample, targets included.
            var color_banks = sample.Data.Colors.Where(i => i.UseUserIlluminant());
            if (color_banks != null && color_banks.Any())
            {
                foreach (var color_bank in color_banks)
                {
                    var guids = color_bank.GetUsedUserIlluminantGuid();
                    ret.AddRange(guids.Select(i => _clipboard.GetUserIlluminantDataByID(i)));
                }
            }

            return ret.Distinct();
        }

        private void BeginBatchDataUpdate()
        {
            // Begin and End must be paired around a node update. SampleDeleted, TargetDeleted and
            // the initial construction wrap all their changes in both roots.
            foreach (var tree in DataTrees)
            {
                tree.BeginBatchDataUpdate();
            }
        }

        private void EndBatchDataUpdate()
        {
            foreach (var tree in DataTrees)
            {
                tree.EndBatchDataUpdate();
            }
        }

        private string GetMasterWorkingEvaluationSwitchToolTip()
        {
            // Picks the master or working evaluation text from the current relation mode.
            if (this.TargetRelationMode == DataTreeTargetRelationMode.MasterTarget)
            {
                return TheGlobalization.Default.T(IDString.T_MASTER_TARGET_EVALUATE_RESULT);
            }
            else
            {
                return TheGlobalization.Default.T(IDString.T_WORKING_TARGET_EVALUATE_RESULT);
            }
        }

        private void CallUpdateTreeView()
        {
            // DataTrees keeps the same instance, so this explicit announcement is what makes views
            // reread the trees after deletions.
            RaisePropertyChanged(nameof(DataTrees));
        }

        private bool IsAddDataSelectedList(IDataTreeNode node)
        {
            // データ選択リストに表示するノードのプロパティを判別
            if (node is AllTargetFolderNode || node is AllSampleFolderNode || node is AbsoluteFolderNode)
            {
                return true;
            }

            return false;
        }

        private void SetDataSelectedListForChildren(IDataTreeNode node)
        {
            // Walks every descendant and adds each target node it meets, including targets nested
            // under other nodes.
            foreach (IDataTreeNode childnode in node.Children)
            {
                // データ選択リストに表示するノードのプロパティを判別
                if (IDataTreeNodeExtensions.IsTargetNode(childnode))
                {
                    DataSelectedList.Add(new WelrevelComboBoxItem<IDataTreeNode>(childnode, childnode.Name));
                }

                if (childnode.Children.Count > 0)
                {
                    SetDataSelectedListForChildren(childnode);
                }
            }
        }
    }
}
