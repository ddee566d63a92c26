/*
 * Represents one statistic of a StatisticsEvaluation, such as maximum, average or pass rate, as a
 * leaf node in the data tree. Its name, tree-view name and tooltip all come from the localized
 * string that _idsDictionary assigns to its StatisticsItem. It holds no Evaluation, and its
 * children collection starts empty and is not filled by this class. The IDataTreeNode building and
 * editing members either return null, do nothing or throw NotSupportedException. Parent is set at
 * construction and afterwards changes only through ChangeParent, and selection raises change
 * notification through Prism's SetProperty.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class StatisticsEvaluationNode : Prism.Mvvm.BindableBase, IDataTreeNode, INotifyPropertyChanged
    {
        /// <summary>
        /// Maps each of the nine statistics to its resource ID; a StatisticsItem absent from this
        /// map makes Name throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<StatisticsItem, string> _idsDictionary = new Dictionary<StatisticsItem, string>()
        {
            { StatisticsItem.Max, "IDS_STATISTICS_NODE_MAX" },
            { StatisticsItem.Min, "IDS_STATISTICS_NODE_MIN" },
            { StatisticsItem.Average, "IDS_STATISTICS_NODE_AVERAGE" },
            { StatisticsItem.StandardDeviation, "IDS_STATISTICS_NODE_STANDARD_DEVIATION" },
            { StatisticsItem.Range, "IDS_STATISTICS_NODE_RANGE" },
            { StatisticsItem.PassRate, "IDS_STATISTICS_NODE_PASS_RATE" },
            { StatisticsItem.PassNumber, "IDS_STATISTICS_NODE_PASS_NUM" },
            { StatisticsItem.FailRate, "IDS_STATISTICS_NODE_FAIL_RATE" },
            { StatisticsItem.FailNumber, "IDS_STATISTICS_NODE_FAIL_NUM" }
        };
        private StatisticsEvaluation _evaluation;
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;
        private readonly StatisticsItem _statisticsItem;
        private IDataTreeNode _parentNode;
        /// <summary>
        /// Generated once per node in the constructor and exposed unchanged through
        /// InternalDataGUID.
        /// </summary>
        private readonly DataGUID _dataGUID;

        public StatisticsEvaluationNode(StatisticsEvaluation e, IDataTreeNode parentNode, StatisticsItem statisiticsItem)
        {
            this._evaluation = e;
            this.Parent = parentNode;
            this._statisticsItem = statisiticsItem;
            // Created empty, and no member of this class adds to it, so Children stays empty and
            // recursive visits stop here.
            this._childrenCollection = new DataTreeNodeChildrenCollection();
            this._dataGUID = DataGUID.Generate();
        }

        public int NodeType => DataTreeNodeTypeID.StatisticNodeID;

        /// <summary>
        /// Casts the resource ID string to IDString and translates it through the default
        /// globalization instance; it is looked up again on each read.
        /// </summary>
        public string Name => TheGlobalization.Default.T((IDString)_idsDictionary[this.StatisticsItem]);

        public StatisticsItem StatisticsItem => _statisticsItem;

        public IDataTreeNode Parent
        {
            get
            {
                return _parentNode;
            }
            private set
            {
                _parentNode = value;
            }
        }

        public ReadOnlyObservableCollection<IDataTreeNode> Children => _childrenCollection.Children;

        /// <summary>
        /// No single Evaluation backs this node, so HasEvaluation is always false; results are
        /// reached through StatisticsEvaluation instead.
        /// </summary>
        public Evaluation Evaluation => null;
        public StatisticsEvaluation StatisticsEvaluation
        {
            get
            {
                return _evaluation;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // SetProperty raises PropertyChanged for IsSelected only when the value actually
                // changes.
                SetProperty(ref _isSelected, value, "IsSelected");
            }
        }

        public bool HasParent => Parent != null;

        public bool HasEvaluation => Evaluation != null;

        public bool IsEnableToGroup => false;

        public bool IsGrouped => false;

        public bool IsUnderSearchNode => false;

        /// <summary>
        /// This node is never grouped (IsGrouped is false), and reading its grouping condition
        /// throws.
        /// </summary>
        public NodeGroupingCondition GroupingCondition => throw new System.NotSupportedException();

        public DataGUID InternalDataGUID => this._dataGUID;

        public string NameOnTreeView => Name;

        public string ToolTipString => NameOnTreeView;
        public SolidColorBrush PseudoColor => null;
        public bool IsDataWarning => false;

        /// <summary>
        /// Visits this node first, then each child depth-first when recursive is true; with no
        /// children only this node is visited.
        /// </summary>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);
            if (recursive)
            {
                foreach (IDataTreeNode node in Children)
                {
                    node.Accept(visitor, recursive);
                }
            }
        }

        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            // This and the other tree-editing operations below return null: this node creates,
            // changes or finds no node.
            return null;
        }

        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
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

        public void ChangeParent(IDataTreeNode parent)
        {
            // Only way to move the node after construction, since the Parent setter is private; no
            // property change is raised for it.
            Parent = parent;
        }

        public void DebugPrint(int layerNum)
        {
            // Printing, renaming and searching by setting are not supported on this node and throw
            // NotSupportedException.
            throw new System.NotSupportedException();
        }

        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            return null;
        }

        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            return null;
        }

        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// The lifecycle, mode, grouping, sorting and batch hooks below are empty, so calling them
        /// in any order leaves this node unchanged.
        /// </summary>
        public void EndProcess()
        {
        }

        public IDataTreeNode RemoveGrouping()
        {
            return null;
        }

        public void Rename(string name)
        {
            throw new System.NotSupportedException();
        }

        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            return null;
        }

        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            throw new System.NotSupportedException();
        }

        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
        }

        public void UpdateGrouping()
        {
        }

        public void SortNodes()
        {
        }

        public void BeginBatchDataUpdate()
        {
        }

        public void EndBatchDataUpdate()
        {
        }

        public IDataTreeNode TopParent()
        {
            // Delegates to the parent and never returns this node itself, so it needs a non-null
            // Parent; without one this throws NullReferenceException.
            return Parent.TopParent();
        }
    }
}
