/*
 * Presents and edits the properties of whichever node is selected in a DataTree. Update sorts the
 * node into a sample, a target or nothing using the nested visitor. It then resets every displayed
 * value, rebuilds the condition, evaluation and additional child view models for that sample, and
 * fills in the name, dates, users, ID and a pseudo color taken from an evaluation. Name and tag
 * edits are held in applicable properties until ApplyEdit writes them, with the child views'
 * edits, into the sample, appends one revision history entry when anything changed and raises
 * DataPropertyUpdated. A PropertyChanged handler on the instance itself narrows tag and name
 * editability by session feature checks whenever those properties change.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataPropertyViewModel : ViewModelBase
    {
        /// <summary>
        /// Kind of data shown: None after a reset or for folders, roots, statistics and search
        /// results, otherwise Sample or Target as decided by DataPropertyVisitor.
        /// </summary>
        public enum DataPropertyViewType
        {
            None,
            Sample,
            Target
        }

        /// <summary>
        /// Identifies a child tab; SetSelectTab matches on it to reopen the same kind of tab after
        /// the views are rebuilt, starting from Condition.
        /// </summary>
        public enum DataPropertyChildViewType
        {
            None,
            Evaluation,
            Condition,
            Additional,
            Image
        }

        // current selected TargetPseudoColor Type
        static IListItem _pseudoColorListItem = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D50);

        // Data property
        public event EventHandler CallOnUpdated;
        /// <summary>
        /// Raised at the end of ApplyEdit with a null sender, carrying the node selected at the
        /// last Update rather than the tree's current selection.
        /// </summary>
        public event EventHandler<DataPropertyUpdatedEventArgs> DataPropertyUpdated;

        public Action ClearClipboardAction { get; set; }

        /// <summary>
        /// Passed unchanged, with _isEnableToDeleteFromuserDefList, _onOtherLoad and _otherLoad, to
        /// each DataPropertyAddtionalControlViewModel built by CreateDataPropertyViews.
        /// </summary>
        private readonly UserDefinedInformationList userDefinedInformationList;
        private Dictionary<DataGUID, bool> _isEnableToDeleteFromuserDefList;
        /// <summary>
        /// Created once and handed to the data collection's evaluator by SetPseudoColor for every
        /// sample shown.
        /// </summary>
        private RDEvaluationStrategy _strategy;

        private DataTagControlViewModel _dataTagCotnrolViewModel;
        /// <summary>
        /// Tag editor; UpdateTagInfo passes it each newly copied tag collection through Update once
        /// it exists.
        /// </summary>
        public DataTagControlViewModel DataTagControlViewModelData
        {
            get { return _dataTagCotnrolViewModel; }
            set
            {
                SetProperty(ref _dataTagCotnrolViewModel, value, nameof(DataTagControlViewModelData));
                RaisePropertyChanged(nameof(DataTagControlViewModelData));
            }
        }

        /// <summary>
        /// Editable copy of the sample's tags; ApplyEdit writes it back through ApplyDataTags only
        /// when it is Modified.
        /// </summary>
        private ApplicableDataTagCollectionProperty _dataTags;

        private DataPropertyViewType _dataType;

        private string _createdTimeStamp;
        private string _createdUserId;

        private string _updatedTimeStamp;
        private string _updatedUserId;

        private Sample _sample;
        private string _id;

        private IDataPropertyViewModel _selectDataPropertyView;

        /// <summary>
        /// Tab type to reselect after the views are rebuilt; refreshed from SelectDataPropertyView
        /// at the start of each UpdateProperty that shows data.
        /// </summary>
        private DataPropertyChildViewType _selectDataPropertyViewType;

        private Color _targetPseudoColor;
        private bool _hasNoTargetPseudoColor;

        /// <summary>
        /// Node selected at the most recent Update, stored even when null; ApplyEdit reports it
        /// through DataPropertyUpdated.
        /// </summary>
        private IDataTreeNode _currentNode;

        private bool _canEditDatatag;

        private SessionInfo _sessionInfo;
        private bool _onOtherLoad;
        private string _otherLoad;

        private bool _isHistoryEnabled;

        private bool _canDataNameChange;
        /// <summary>
        /// True when no sample is shown; once the constructor has attached PropertyChanged_This, it
        /// is also forced true whenever QC_EditDataProperty is unavailable.
        /// </summary>
        public bool IsDataNameReadOnly {
            get { return _canDataNameChange; }
            set { SetProperty(ref _canDataNameChange, value, nameof(IsDataNameReadOnly)); }
        }
        private SensorPluginCollection _sensorPluginCollection;
        /// <summary>
        /// Read only when the child views are built, so a new value takes effect at the next
        /// rebuild.
        /// </summary>
        public SensorPluginCollection SensorPluginCollection
        {
            get { return _sensorPluginCollection; }
            set { _sensorPluginCollection = value; }
        }

        /// <summary>
        /// _sessionInfo is set before InitProperty because the DataType setter queries it. At that
        /// point the tag editor does not exist yet, so UpdateTagInfo skips it, and the editor is
        /// then built on the empty _dataTags.Value. The collections given to the child views are
        /// stored before the closing Update builds those views. The self handler is attached just
        /// before that Update, so the feature narrowing first applies there.
        /// </summary>
        public DataPropertyViewModel(DataTree dataTree,
                                     UserDefinedInformationList userDefInfoList,
                                     ObservableCollection<string> tagCandidates,
                                     SensorPluginCollection sensorPluginCollection,
                                     UserIlluminantCollection userIlluminant,
                                     Dictionary<DataGUID, bool> isEnableToDeleteFromUserDefList,
                                     SessionInfo sessionInfo,
                                     bool onOtherLoad,
                                     string otherLoad)
        {
            _strategy = new RDEvaluationStrategy();
            _selectDataPropertyViewType = DataPropertyChildViewType.Condition;

            _sessionInfo = sessionInfo;
            InitProperty(dataTree);
            _selectDataPropertyViewType = DataPropertyChildViewType.Condition;

            SensorPluginCollection = sensorPluginCollection;

            userDefinedInformationList = userDefInfoList;
            UserIlluminantCollection = userIlluminant;
            _isEnableToDeleteFromuserDefList = isEnableToDeleteFromUserDefList;

            _onOtherLoad = onOtherLoad;
            _otherLoad = otherLoad;

            DataTagControlViewModelData = new DataTagControlViewModel(_dataTags.Value, new List<object>(), tagCandidates);

            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChanged_This);

            Update(dataTree);
        }

        /// <summary>
        /// True for Sample or Target, false for None.
        /// </summary>
        public bool IsSelecteddata
        {
            get { return (int)_dataType != (int)DataPropertyViewType.None; }
        }

        /// <summary>
        /// Each assignment recomputes DataTagEditable: true only for Sample or Target with
        /// QC_AddDataTag available. PropertyChanged_This then also requires QC_EditDataProperty.
        /// </summary>
        public DataPropertyViewType DataType
        {
            get { return _dataType; }
            set
            {
                SetProperty(ref _dataType, value, nameof(DataType));
                RaisePropertyChanged(nameof(IsSelecteddata));
                DataTagEditable = ((int)_dataType != (int)DataPropertyViewType.None) && _sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_AddDataTag);
            }
        }
        public bool DataTagEditable
        {
            get { return _canEditDatatag; }
            set
            {
                SetProperty(ref _canEditDatatag, value, nameof(DataTagEditable));
            }
        }

        public int DataNameMaxLength => Core.Property.DataName.MAX_LENGTH;

        private ApplicableProperty<string> _dataName;
        /// <summary>
        /// Name edits stay in this property until ApplyEdit calls Apply, which runs ApplyDataName.
        /// It is replaced on every reset and whenever SetDisplayItem loads a sample.
        /// </summary>
        public ApplicableProperty<string> DataName
        {
            get { return _dataName; }
            private set { SetProperty(ref _dataName, value, nameof(DataName)); }
        }

        public string CreatedTimeStamp
        {
            get { return _createdTimeStamp; }
            set { SetProperty(ref _createdTimeStamp, value, nameof(CreatedTimeStamp)); }
        }
        public string CreatedUserId
        {
            get { return _createdUserId; }
            set { SetProperty(ref _createdUserId, value, nameof(CreatedUserId)); }
        }
        public string UpdatedTimeStamp
        {
            get { return _updatedTimeStamp; }
            set { SetProperty(ref _updatedTimeStamp, value, nameof(UpdatedTimeStamp)); }
        }
        public string UpdatedUserId
        {
            get { return _updatedUserId; }
            set { SetProperty(ref _updatedUserId, value, nameof(UpdatedUserId)); }
        }

        /// <summary>
        /// Filled from the sample's DataID in UpdateProperty; empty after a reset.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { SetProperty(ref _id, value, nameof(ID)); }
        }

        public IDataPropertyViewModel SelectDataPropertyView
        {
            get { return _selectDataPropertyView; }
            set { SetProperty(ref _selectDataPropertyView, value, nameof(SelectDataPropertyView)); }
        }

        /// <summary>
        /// White, with HasNoTargetPseudoColor true, when the evaluation yields no pseudo color
        /// result.
        /// </summary>
        public Color TargetPseudoColor
        {
            get { return _targetPseudoColor; }
            private set { SetProperty(ref _targetPseudoColor, value, nameof(TargetPseudoColor)); }
        }
        public bool HasNoTargetPseudoColor
        {
            get { return _hasNoTargetPseudoColor; }
            private set { SetProperty(ref _hasNoTargetPseudoColor, value, nameof(HasNoTargetPseudoColor)); }
        }

        public bool IsHistoryEnabled
        {
            get { return _isHistoryEnabled; }
            private set { SetProperty(ref _isHistoryEnabled, value, nameof(IsHistoryEnabled)); }
        }

        /// <summary>
        /// True only while ApplyEdit runs; as a plain auto-property it raises no change
        /// notification.
        /// </summary>
        public bool ApplyEditing { get; private set; }

        public DataTree DataTree { get; private set; }

        /// <summary>
        /// Needs a shown sample; _sample is null whenever the visitor or Update has set DataType to
        /// None.
        /// </summary>
        public DataHistoryCollection GetDataHistoryCollection()
        {
            return _sample.History;
        }
        public UserIlluminantCollection UserIlluminantCollection { get; set; }
        /// <summary>
        /// Empty after each reset; once a sample or target is shown it holds the condition,
        /// evaluation and additional views, in that order.
        /// </summary>
        public ReadOnlyObservableCollection<IDataPropertyViewModel> DataPropertyViews { get; private set; }

        /// <summary>
        /// Expects the additional and evaluation views to be present, as Modified checks, and a
        /// shown sample. Each edit that applies adds a flag. For example, a changed name plus new
        /// tags gives DataTag | SampleMeasurementCondition and one history entry with both flags.
        /// With no changes, no history is written, but DataPropertyUpdated is still raised.
        /// </summary>
        public void ApplyEdit()
        {
            ApplyEditing = true;
            IDataTreeNode lastSelectNode = _currentNode;        // 変更前の選択ノード(全データ上でタグ編集を行ういため、全データに戻る時に必要)
            IDataTreeNode nowSelectNode = DataTree.TheCurrentSelectedNode;  // 変更後の選択ノード(全データ上でタグ編集を行ういため、全データに戻る時に必要)
            // Flag set of applied changes; zero means nothing was applied.
            RevisionContents content = 0;
            if (DataPropertyViews.OfType<DataPropertyAddtionalControlViewModel>().FirstOrDefault().ApplyEdit())
            {
                content |= RevisionContents.AdditionalInfo;
            }
            // DataTreeのデフォルトの選択が2週目カウントするためタグモディファイ前に解除
            DataTree.ChangeSelectedNodesWithoutNotification(new List<IDataTreeNode>() { nowSelectNode });
            if (DataPropertyViews.OfType<DataPropertyEvaluationControlViewModel>().FirstOrDefault().ApplyEdit())
            {
                content |= RevisionContents.Tolerance;
            }
            // Pending tag entries are settled before the Modified check below, so the applied
            // collection is final.
            if(ExistEditingDataTag() == true)
            {
                _dataTagCotnrolViewModel.FixEditingDataTags();
            }
            if (_dataTags.Modified)
            {
                // Apply hands the edited collection to ApplyDataTags, which passes it to the
                // sample's own tag collection through CopyDataTag.
                _dataTags.Apply();
                content |= RevisionContents.DataTag;
                // DataTreeの選択解除したので再選択
                DataTree.ChangeSelectedNodesWithoutNotification(new List<IDataTreeNode>() { nowSelectNode });
            }
            if (_dataName.Modified)
            {
                // Runs ApplyDataName, which stores a new DataName on the sample and asks the tree
                // to refresh displayed names.
                _dataName.Apply();
                content |= RevisionContents.SampleMeasurementCondition;
            }
            if (content != 0)
            {
                // The entry carries the current time, the login user name and the flags; history
                // is now non-empty, so IsHistoryEnabled is set.
                _sample.History.AppendHistory(new RevisionHistory(DateTimeOffset.Now, LoginUser.LoginUserName, content));
                IsHistoryEnabled = true;
            }
            // Handlers get the node selected at the last Update, not nowSelectNode.
            DataPropertyUpdated?.Invoke(null, new DataPropertyUpdatedEventArgs(lastSelectNode));

            ApplyEditing = false;
        }

        private void ApplyDataName(string value)
        {
            _sample.Name = new DataName(value);
            DataTree?.NotifyChangeDataName();
        }

        private void ApplyDataTags(DataTagCollection value)
        {
            _sample.DataTags.CopyDataTag(value);
        }

        /// <summary>
        /// A null selection only records _currentNode and leaves the display as it was. Sample and
        /// target nodes are reset, then reloaded. Other nodes clear _sample first, so the reset
        /// also empties the tag copy. In both branches CallOnUpdated fires before SetSelectTab
        /// picks a tab.
        /// </summary>
        public void Update(DataTree dataTree)
        {
            _currentNode = dataTree.TheCurrentSelectedNode;
            if (dataTree.TheCurrentSelectedNode != null)
            {
                if (IsActualNode(dataTree.TheCurrentSelectedNode))
                {
                    // InitProperty still sees the previous _sample here; UpdateProperty replaces
                    // it and rebuilds the tag copy.
                    InitProperty(dataTree);
                    UpdateProperty(dataTree.TheCurrentSelectedNode);
                }
                else
                {
                    _sample = null;
                    InitProperty(dataTree);
                }

                CallOnUpdated?.Invoke(null, new EventArgs());
                SetSelectTab();
            }
        }

        /// <summary>
        /// False whenever either child view is missing, as after a reset, so ModifiedImpl only runs
        /// when both views exist.
        /// </summary>
        public bool Modified
        {
            get { return DataPropertyViews.OfType<DataPropertyAddtionalControlViewModel>().Count() != 0 && DataPropertyViews.OfType<DataPropertyEvaluationControlViewModel>().Count() != 0 && ModifiedImpl(); }
        }
        /// <summary>
        /// Checks in order and stops at the first change: name, tags, pending tag entries,
        /// additional view, evaluation view.
        /// </summary>
        private bool ModifiedImpl()
        {
            if (_dataName.Modified)
            {
                return true;
            }
            if (_dataTags.Modified)
            {
                return true;
            }
            if(ExistEditingDataTag())
            {
                return true;
            }
            if (DataPropertyViews.OfType<DataPropertyAddtionalControlViewModel>().FirstOrDefault().Modified)
            {
                return true;
            }
            if (DataPropertyViews.OfType<DataPropertyEvaluationControlViewModel>().FirstOrDefault().Modified)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pending means the editor owns a tag whose name is absent from _dataTags.Value. For
        /// example, owned A and B against stored A gives true, and owned A alone gives false.
        /// </summary>
        private bool ExistEditingDataTag()
        {
            if(_dataTagCotnrolViewModel.OwnedTags == null)
            {
                return false;
            }
            return _dataTagCotnrolViewModel.OwnedTags.Any() == true && _dataTagCotnrolViewModel.OwnedTags.Any(i => _dataTags.Value.DataTags.Any(j => j.Name == i as string) == false);
        }

        /// <summary>
        /// With no sample, the name becomes read only and history is disabled; history is enabled
        /// only when the sample has at least one entry.
        /// </summary>
        private void SetDataSource(DataPropertyVisitor dataPropertyVisitor)
        {
            DataType = dataPropertyVisitor.GetDataType();
            _sample = dataPropertyVisitor.GetSample();
            IsDataNameReadOnly = _sample == null;
            IsHistoryEnabled = _sample != null && _sample.History.Count != 0;
        }

        /// <summary>
        /// Records the data type and sample for a visited node; one instance is used per
        /// UpdateProperty call, and each Visit overwrites both fields.
        /// </summary>
        private class DataPropertyVisitor : IEvaluationNodeVisitor
        {
            private DataPropertyViewType _dataType;
            private Sample _sample;

            public DataPropertyViewType GetDataType()
            {
                return _dataType;
            }
            public Sample GetSample()
            {
                return _sample;
            }

            public void Visit(EvaluationNode node)
            {
                // An evaluation node directly under the all-targets folder is shown as a target;
                // under any other parent it is a sample.
                if (node.Parent is AllTargetFolderNode)
                {
                    _dataType = DataPropertyViewType.Target;
                }
                else
                {
                    _dataType = DataPropertyViewType.Sample;
                }
                _sample = node.Sample;
            }
            public void Visit(TargetEvaluationNode node)
            {
                _dataType = DataPropertyViewType.Target;
                _sample = node.Target;
            }
            /// <summary>
            /// Folders, roots, statistics and search result nodes carry no single sample, so they
            /// map to None with no sample.
            /// </summary>
            public void Visit(AllSampleFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(AllTargetFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(AllDataRootNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(TargetClassificationRootNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(TargetClassificationFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(AbsoluteFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(SearchResultFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(GroupFolderNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
            public void Visit(MasterTargetEvaluationNode node)
            {
                _dataType = DataPropertyViewType.Target;
                _sample = node.Target;
            }
            public void Visit(WorkingTargetEvaluationNode node)
            {
                _dataType = DataPropertyViewType.Target;
                _sample = node.Target;
            }

            public void Visit(StatisticsEvaluationNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }

            public void Visit(SearchResultNode node)
            {
                _dataType = DataPropertyViewType.None;
                _sample = null;
            }
        }

        /// <summary>
        /// Built on the current _sample and stored settings; the order decides which tab
        /// SetSelectTab falls back to when the remembered one is disabled.
        /// </summary>
        private ObservableCollection<IDataPropertyViewModel> CreateDataPropertyViews()
        {
            return new ObservableCollection<IDataPropertyViewModel>()
            {
                new DataPropertyConditionControlViewModel(_sample),
                new DataPropertyEvaluationControlViewModel(_sample, DataTree, DataType, SensorPluginCollection, UserIlluminantCollection, _sessionInfo),
                new DataPropertyAddtionalControlViewModel(_sample, DataTree, userDefinedInformationList, _isEnableToDeleteFromuserDefList, _sessionInfo, _onOtherLoad, _otherLoad)
            };
        }
        
        /// <summary>
        /// Resets every displayed value to its empty state and replaces DataPropertyViews with an
        /// empty collection; the tag copy is rebuilt from whatever _sample holds at this moment.
        /// </summary>
        private void InitProperty(DataTree dataTree)
        {
            DataTree = dataTree;
            DataType = DataPropertyViewType.None;
            DataName = CreateDataNameProperty(string.Empty);
            CreatedTimeStamp = string.Empty;
            CreatedUserId = string.Empty;
            UpdatedTimeStamp = string.Empty;
            UpdatedUserId = string.Empty;
            ID = string.Empty;

            DataPropertyViews = new ReadOnlyObservableCollection<IDataPropertyViewModel>(new ObservableCollection<IDataPropertyViewModel>());
            TargetPseudoColor = Color.White;
            HasNoTargetPseudoColor = true;
            IsDataNameReadOnly = true;
            UpdateTagInfo();
            IsHistoryEnabled = false;
        }

        private void UpdateProperty(IDataTreeNode evaluationNode)
        {
            DataPropertyVisitor visitor = new DataPropertyVisitor();
            evaluationNode.Accept(visitor, false);
            SetDataSource(visitor);
            // Nothing more to show for None; the views stay empty from the preceding reset.
            if ((int)DataType == (int)DataPropertyViewType.None)
            {
                return;
            }
            // The open tab is remembered before the views are replaced, so SetSelectTab can reopen
            // the same kind.
            if (SelectDataPropertyView != null) {
                _selectDataPropertyViewType = SelectDataPropertyView.DataPropertyChildViewType;
            }
            UpdateTagInfo();
            DataPropertyViews = new ReadOnlyObservableCollection<IDataPropertyViewModel>(CreateDataPropertyViews());

            // Color gloss is the last fallback after spectrum and color bank data; if none of the
            // three exists, the name, dates and pseudo color keep their reset values.
            IEnumerable<ColorGloss> colorGloss = _sample.Data.PhysicalProperties.TryGet<ColorGloss>();

            ID = _sample.DataID.AsString();
            //レベル高い順に
            if (_sample.Data.HasSpectrumData())
            {
                SetDisplayItem(_sample.Data.Spectrums[0].Properties);
            }
            else if (_sample.Data.HasColorBankData())
            {
                SetDisplayItem(_sample.Data.Colors[0][0].Properties);
            }
            else if (colorGloss.Any())
            {
                SetDisplayItem(colorGloss.First().Properties);
            }

        }

        /// <summary>
        /// The copy keeps edits away from the sample until ApplyEdit; with no sample it is an empty
        /// collection.
        /// </summary>
        private void UpdateTagInfo()
        {
            _dataTags = new ApplicableDataTagCollectionProperty(CopyDataTagCollection(_sample?.DataTags), ApplyDataTags);
            DataTagControlViewModelData?.Update(_dataTags.Value);
        }

        /// <summary>
        /// Returns an empty collection for null, so _dataTags always has a value.
        /// </summary>
        private DataTagCollection CopyDataTagCollection(DataTagCollection original)
        {
            if (original != null)
            {
                return new DataTagCollection(original.DataTags);
            }
            else
            {
                return new DataTagCollection();
            }
        }

        /// <summary>
        /// Dates use the short date pattern "d" of TheGlobalization.Default. The last history entry
        /// supplies the update date and user; for example, with three entries, index 2 is used.
        /// Without history, the update fields mirror the creation ones.
        /// </summary>
        private void SetDisplayItem(IReadOnlyDictionary<PropertyCode, IProperty> properties)
        {
            DataName = CreateDataNameProperty(_sample.Name);
            CreatedTimeStamp = TheGlobalization.Default.Format(_sample.CreatedDate.Value.Value, "d");
            CreatedUserId = _sample.CreateUserID;
            if (_sample.History.Count() != 0)
            {
                UpdatedTimeStamp = TheGlobalization.Default.Format(_sample.History[_sample.History.Count - 1].UpdatedDate, "d");
                UpdatedUserId = _sample.History[_sample.History.Count - 1].UpdatedBy.ToString();

                IsHistoryEnabled = true;
            }
            else
            {
                UpdatedTimeStamp = CreatedTimeStamp;
                UpdatedUserId = CreatedUserId;

                IsHistoryEnabled = false;
            }

            SetPseudoColor();
        }

        /// <summary>
        /// Prefers an enabled tab of the remembered type, then the first enabled tab, else none.
        /// For example, if Evaluation is remembered but disabled, the condition view is chosen when
        /// it is enabled.
        /// </summary>
        private void SetSelectTab()
        {
            if ((int)_dataType == (int)DataPropertyViewType.None)
            {
                SelectDataPropertyView = null;
            }

            var enableItem = DataPropertyViews.Where(item => item.IsTabEnable);
            var selectItem = enableItem.Where(item => item.DataPropertyChildViewType == _selectDataPropertyViewType);
            if (selectItem.Any())
            {
                SelectDataPropertyView = selectItem.First();
            }
            else if (enableItem.Any())
            {
                SelectDataPropertyView = enableItem.First();
            }
            else
            {
                SelectDataPropertyView = null;
            }
        }

        /// <summary>
        /// Re-initializes the data collection's evaluator for this sample with _strategy. It then
        /// reads the result for group trait 0 with the static pseudo color item built for observer
        /// Deg2 and illuminant D50.
        /// </summary>
        private void SetPseudoColor()
        {
            IEvaluator evaluator = DataTree.DataCollection.Evaluator;
            evaluator.Initialize(_strategy, _sample, null, null);
            Evaluation evaluation = evaluator.Evaluate();

            var pseudoColorEvalutationResult = evaluation.GetOrCalculateResult(evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
            // A missing result, or one of another type, counts as no pseudo color.
            if (pseudoColorEvalutationResult != null)
            {
                TargetPseudoColor = Color.FromArgb(pseudoColorEvalutationResult.Value.A, pseudoColorEvalutationResult.Value.R, pseudoColorEvalutationResult.Value.G, pseudoColorEvalutationResult.Value.B);
                HasNoTargetPseudoColor = false;
            }
            else
            {
                TargetPseudoColor = Color.White;
                HasNoTargetPseudoColor = true;
            }
        }

        private ApplicableProperty<string> CreateDataNameProperty(string value)
        {
            return new ApplicableProperty<string>(value, ApplyDataName);
        }

        /// <summary>
        /// Only sample and target evaluation nodes count; the listed folders and nodes, and any
        /// other type such as search result nodes, give false.
        /// </summary>
        private bool IsActualNode(IDataTreeNode node)
        {
            if (node is TargetClassificationRootNode ||
                node is AllDataRootNode ||
                node is AbsoluteFolderNode ||
                node is TargetClassificationFolderNode ||
                node is AllSampleFolderNode ||
                node is AllTargetFolderNode ||
                node is StatisticsEvaluationNode ||
                node is GroupFolderNode)
            {
                return false;
            }
            else if(node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode || node is EvaluationNode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs after each change of the named property: it ANDs in QC_EditDataProperty for tag
        /// editing and ORs its absence into the read-only name. The reassignment changes the value
        /// at most once, and an unchanged value raises nothing, so the handler stops there.
        /// </summary>
        private void PropertyChanged_This(object sender, System.ComponentModel.PropertyChangedEventArgs arg)
        {
            switch (arg.PropertyName)
            {
                case nameof(DataTagEditable):
                    DataTagEditable = DataTagEditable && _sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_EditDataProperty);
                    break;
                case nameof(IsDataNameReadOnly):
                    IsDataNameReadOnly = IsDataNameReadOnly || !_sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_EditDataProperty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The additional view takes these values only when it is constructed, so the views are
        /// rebuilt when a sample or target is shown; otherwise the values wait for the next
        /// rebuild.
        /// </summary>
        public void FilePathUpdate(bool onOtherLoad, string otherLoad)
        {
            _onOtherLoad = onOtherLoad;
            _otherLoad = otherLoad;

            if ((int)DataType != (int)DataPropertyViewType.None)
            {
                DataPropertyViews = new ReadOnlyObservableCollection<IDataPropertyViewModel>(CreateDataPropertyViews());
                CallOnUpdated?.Invoke(null, new EventArgs());
                SetSelectTab();
            }
        }


    }
}
