/*
 * Represents one evaluation's sample as a leaf in a data tree, exposing its name, tooltip, warning
 * flag and a brush built from a pseudo-color result. The constructor reads the sample and
 * subscribes to its tag and user-information change events, which regroup the parent. It then
 * computes the brush once by asking the evaluation row by row. EndProcess removes those
 * subscriptions. Tree-editing calls return null, do nothing or throw, and SearchNode matches on
 * sample ID plus the target or parent type before recursing into children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class EvaluationNode : BindableBase, IDataTreeNode
    {
        private Sample _sample;
        private Evaluation _evaluation;
        /// <summary>
        /// Created empty; no code here adds children, so Children stays empty and recursion over it
        /// ends at once.
        /// </summary>
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;

        /// <summary>
        /// The handlers are kept in fields so the same delegate instances can be removed later; a
        /// fresh lambda would not match and would stay subscribed.
        /// </summary>
        private EventHandler _dataTagCollectionChanged;
        private EventHandler _userDefinedInformationChanged;
        private string _nameOnTreeView;

        /// <summary>
        /// Sets the search flag after the chained constructor has done all other setup;
        /// GetSearchResult uses this for its copies.
        /// </summary>
        public EvaluationNode(Evaluation e, IDataTreeNode parent, bool isUnderSearchNode) : this(e, parent)
        {
            _isUnderSearchNode = isUnderSearchNode;
        }

        /// <summary>
        /// サンプルの計測データ用の標準コンストラクタ
        /// </summary>
        /// <param name="e"></param>
        public EvaluationNode(Evaluation e, IDataTreeNode parentNode)
        {
            _sample = e.Sample;
            _evaluation = e;
            Parent = parentNode;

            _childrenCollection = new DataTreeNodeChildrenCollection();

            IsSelected = false;
            // Read once at construction, so later changes to the data's warning state are not
            // reflected.
            _isDataWarning = _sample.Data.HasWarning;
            RegisterEvaluationNodeEvent();
            // Must run after _evaluation is set, since it reads the evaluation's rows.
            SetPseudoColor();
        }

        public int NodeType => DataTreeNodeTypeID.EvaluationNodeID;

        public string Name => (string)_sample.Name;

        private IDataTreeNode _parent;
        public IDataTreeNode Parent
        {
            get => _parent;
            private set
            {
                _parent = value;
            }
        }

        public ReadOnlyObservableCollection<IDataTreeNode> Children => _childrenCollection.Children;

        public Evaluation Evaluation => _evaluation;
        public StatisticsEvaluation StatisticsEvaluation => null;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
            }
        }

        public Sample Sample => _sample;

        public bool HasParent => Parent != null;

        public bool HasEvaluation => Evaluation != null;

        /// <summary>
        /// Each read copies the sample's current name first, so a rename shows up; SetProperty
        /// raises a change only when the value differs.
        /// </summary>
        public string NameOnTreeView
        {
            get
            {
                UpdateNameOnTreeView();
                return _nameOnTreeView;
            }
            set
            {
                SetProperty(ref _nameOnTreeView, value, nameof(NameOnTreeView));
            }
        }

        public string ToolTipString
        {
            get
            {
                return GetToolTipString();
            }
        }

        public bool IsEnableToGroup => false;

        public bool IsGrouped => false;

        /// <summary>
        /// Throws because this node never groups, matching IsEnableToGroup and IsGrouped being
        /// false.
        /// </summary>
        public NodeGroupingCondition GroupingCondition => throw new InvalidOperationException();

        public DataGUID InternalDataGUID => Sample.DataID;

        private readonly bool _isUnderSearchNode;

        private SolidColorBrush _pseudoColor;

        private readonly bool _isDataWarning;

        public bool IsUnderSearchNode => _isUnderSearchNode;

        public SolidColorBrush PseudoColor { get => _pseudoColor; private set => _pseudoColor = value; }

        public bool IsDataWarning => _isDataWarning;

        /// <summary>
        /// Orders nodes by sample counter; counters 5 and 8 give -3, so the first sorts earlier. It
        /// throws unless both nodes carry an evaluation.
        /// </summary>
        public static int CompareBySampleCounter(IDataTreeNode d1, IDataTreeNode d2)
        {
            if (!d1.HasEvaluation || (!d2.HasEvaluation))
            {
                throw new InvalidOperationException("結果ノード同士以外の比較に用いました。");
            }
            return d1.Evaluation.Sample.SampleCounter - d2.Evaluation.Sample.SampleCounter;
        }

        public void ChangeParent(IDataTreeNode parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// This node takes no children, so each of these tree edits returns null and changes
        /// nothing.
        /// </summary>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            return null;
        }

        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            return null;
        }

        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
        }

        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            return null;
        }

        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            return null;
        }

        /// <summary>
        /// Grouping operations throw because this node cannot be grouped.
        /// </summary>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            throw new InvalidOperationException();
        }

        public IDataTreeNode RemoveGrouping()
        {
            throw new InvalidOperationException();
        }

        public void UpdateGrouping()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Visits this node before its children, depth first.
        /// </summary>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);
            if (recursive)
            {
                foreach (var child in Children)
                {
                    child.Accept(visitor, recursive);
                }
            }
        }

        public void EndProcess()
        {
            UnregisterEvaluationNodeEvent();
        }

        /// <summary>
        /// A match needs the same node type and sample ID. Then either the target IDs match, or the
        /// parent is not a data node and has the expected node type.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            if (dataTreeNodeTypeID == NodeType && Evaluation.Sample.DataID.Equals(sampleDataID))
            {
                // 検索したDataTreeNodeがBankの場合はsatelliteTargetの値も合わせて比較する必要がある
                if (Evaluation.Target != null && targetDataID != null && Evaluation.Target.DataID.Equals(targetDataID))
                {
                    return this;
                }

                // 検索したDataTreeNodeがBank配下でない場合は、_parent(satelliteTarget)の比較のみを行う
                if (!Parent.IsDataNode() && Parent.NodeType == parentTreeNodeID)
                {
                    return this;
                }
            }

            foreach (var child in Children)
            {
                IDataTreeNode node = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeID, sampleDataID, targetDataID);
                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Left empty: nothing is printed for this node.
        /// </summary>
        public void DebugPrint(int layerNum)
        {

        }

        private void TagCollectionChanged()
        {
            UpdateParentGrouping();
        }

        private void UserDefinedInformationChanged()
        {
            UpdateParentGrouping();
        }

        /// <summary>
        /// If the parent is grouped, it regroups. If the parent is a group folder whose own parent
        /// is grouped, that grandparent regroups instead.
        /// </summary>
        private void UpdateParentGrouping()
        {
            if (_parent.IsGrouped)
            {
                _parent.UpdateGrouping();
                return;
            }
            if (_parent is GroupFolderNode groupNode && _parent.Parent.IsGrouped)
            {
                _parent.Parent.UpdateGrouping();
            }
        }

        /// <summary>
        /// The handlers must be removed through EndProcess, or the sample's collections keep this
        /// node reachable.
        /// </summary>
        private void RegisterEvaluationNodeEvent()
        {
            // DataTagCollection
            _dataTagCollectionChanged = (s, e) => TagCollectionChanged();
            Evaluation.Sample.DataTags.TagCollectionChanged += _dataTagCollectionChanged;

            // UserDefinedInformationCollecrion
            _userDefinedInformationChanged = (s, e) => UserDefinedInformationChanged();
            Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged += _userDefinedInformationChanged;

        }

        private void UnregisterEvaluationNodeEvent()
        {
            Evaluation.Sample.DataTags.TagCollectionChanged -= _dataTagCollectionChanged;
            Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged -= _userDefinedInformationChanged;

        }

        /// <summary>
        /// Only the sample's name changes; NameOnTreeView picks it up on its next read.
        /// </summary>
        public void Rename(string name)
        {
            _sample.Name = new DataName(name);
        }

        /// <summary>
        /// Returns a new node marked as under search. That node subscribes to the same sample
        /// events, so it also needs EndProcess.
        /// </summary>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            if (setting.IsMatch(Evaluation))
            {
                return new EvaluationNode(Evaluation, Parent, true);
            }
            return null;
        }

        private void SetPseudoColor()
        {
            // The default item uses the 2-degree observer and D65 illuminant.
            ColorListItem defaultItem = Factory.ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D65);

            PseudoColorEvaluationResult result = null;

            // サンプルデータにSpectrumとColorの両方がからの場合は、色ができないと判断し、カラー・レーティングを不可に設定する
            if (Sample.Data.Spectrums.Count == 0 && Sample.Data.Colors.Count == 0)
            { 
                result = null;
            }
            else
            {
                // Takes the first row whose result is a pseudo-color result; not-available results
                // fail the cast and are skipped. Each call may evaluate the item and cache it
                // across all rows.
                for (int i = 0; i < _evaluation.Rows; i++)
                {
                    PseudoColorEvaluationResult colorEval = _evaluation.GetOrCalculateResult(i, defaultItem) as PseudoColorEvaluationResult;
                    if (colorEval != null)
                    {
                        result = colorEval;
                        break;
                    }
                }
            }

            if (result != null)
            {
                // Copies the A, R, G and B components into a WPF color for the brush.
                PseudoColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(result.Value.A, result.Value.R, result.Value.G, result.Value.B));
            }
            else
            {
                // The brush is null when the sample has no data or no row gives a pseudo color.
                PseudoColor = null;
            }
        }

        private void UpdateNameOnTreeView()
        {
            NameOnTreeView = Name;
        }

        /// <summary>
        /// Shows the data's warning message instead of the name when the sample has a warning.
        /// </summary>
        private string GetToolTipString()
        {
            if (IsDataWarning)
            {
                return _sample.Data.GetWarningMessage();
            }
            return NameOnTreeView;
        }

        /// <summary>
        /// This node has no target relations, children to sort or batch state, so these calls
        /// return at once.
        /// </summary>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            return;
        }

        public void SortNodes()
        {
            return;
        }

        public void BeginBatchDataUpdate()
        {
            return;
        }

        public void EndBatchDataUpdate()
        {
            return;
        }

        /// <summary>
        /// Asks the parent for the top node, so Parent must not be null.
        /// </summary>
        public IDataTreeNode TopParent() => Parent.TopParent();
    }
}
