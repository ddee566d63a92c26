/*
 * Holds the state behind a tolerance-setting screen that derives tolerances from how samples
 * spread around a target, and drives two DeltaLab graphs of that spread. The constructor must keep
 * its order: it builds the shared DataCollection, stores target and samples, fills the collection
 * and two DataTree views from them, then creates two equally sized graph models. UpdateGraphs
 * later sets each graph's DeltaAB or DeltaAL plot type, styles and data, and pins both graphs to
 * one horizontal scale. The Calculate methods hand the current Samples and Target to one
 * calculator, and SaveEdittedTolerance commits edited tolerances to the Target.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class AutoToleranceSettingBySampleDispersionModel
    {
        /// <summary>
        /// Two trees over the same _dataCollection, one per graph; both are built in
        /// CreateDataTreeForGraph and passed to UpdateData in UpdateGraphs.
        /// </summary>
        private DataTree _dataTreeForDeltaba;
        private DataTree _dataTreeForDeltaLa;

        private Target _target;

        private List<Sample> _samples;
        private IEvaluationStrategy _strategy;
        private IEvaluator _evaluator;

        /// <summary>
        /// Built from the RD strategy and evaluator in the constructor, filled once by
        /// CreateDataTreeForGraph, and also handed to the delta00 calculation.
        /// </summary>
        private DataCollection _dataCollection;

        private AutoToleranceSettingBySampleDispersionCalculation _calculator;
        private ListItemHistory _ListItemHistory;

        /// <summary>
        /// Set only in the constructor and exposed through EditingToleranceSet; nothing else in
        /// this class reads it.
        /// </summary>
        private readonly EditingToleranceSet _editingToleranceSet;

        private ICanvasItemModel _deltaLaGraphModel;

        private ICanvasItemModel _deltabaGraphModel;

        /// <summary>
        /// Starts as the constructor argument and is replaced by the saved collection's
        /// WarningLevel in SaveEdittedTolerance.
        /// </summary>
        private int _warningLevel;

        private UserIlluminantCollection _userIlluminantCollection;

        /// <summary>
        /// False after construction and set true only by SaveEdittedTolerance; UpdateGraphs also
        /// replaces Target.Tolerances but leaves this flag alone.
        /// </summary>
        private bool _isSaved;

        public AutoToleranceSettingBySampleDispersionModel(
            Target target,
            List<Sample> samples,
            int warningLebel,
            UserIlluminantCollection userIlluminantCollection,
            EditingToleranceSet editingToleranceSet,
            ListItemHistory listItemHistory)
        {
            // The evaluator and strategy must exist before the DataCollection, which takes both as
            // constructor arguments.
            _evaluator = new Evaluator();
            _strategy = new RDEvaluationStrategy();
            _dataCollection = new DataCollection(
                _strategy,
                _evaluator
            );

            _target = target;
            _editingToleranceSet = editingToleranceSet;
            _samples = samples;

            WarningLevel = warningLebel;

            UserIlluminantCollection = userIlluminantCollection;

            AutoToleranceDeltaLabGraphModelSetting.InitialMarkerSetting();

            // Reads _dataCollection, _target and _samples, so it must stay after the assignments
            // above.
            CreateDataTreeForGraph();

            // Both graphs are created from the same DeltaLab code at the same 360×280 px size at
            // the origin; they only differ once UpdateGraphs sets their PlotType.
            DeltabaGraphModel = CanvasItemModelFactory.Create(CanvasItemCode.DeltaLab);
            DeltabaGraphModel.PositionX_Px = 0;
            DeltabaGraphModel.PositionY_Px = 0;
            DeltabaGraphModel.Height_Px = 280;
            DeltabaGraphModel.Width_Px = 360;

            DeltaLaGraphModel = CanvasItemModelFactory.Create(CanvasItemCode.DeltaLab);
            DeltaLaGraphModel.PositionX_Px = 0;
            DeltaLaGraphModel.PositionY_Px = 0;
            DeltaLaGraphModel.Height_Px = 280;
            DeltaLaGraphModel.Width_Px = 360;

            _calculator = new AutoToleranceSettingBySampleDispersionCalculation();

            ListItemHistory = listItemHistory;

            IsSaved = false;
        }

        public ListItemHistory ListItemHistory
        {
            get => _ListItemHistory;
            set => _ListItemHistory = value;
        }

        public EditingToleranceSet EditingToleranceSet { get => _editingToleranceSet; }

        public ICanvasItemModel DeltaLaGraphModel
        {
            get => _deltaLaGraphModel;
            set => _deltaLaGraphModel = value;
        }

        public ICanvasItemModel DeltabaGraphModel
        {
            get => _deltabaGraphModel;
            set => _deltabaGraphModel = value;
        }

        public int WarningLevel
        {
            get => _warningLevel;
            set => _warningLevel = value;
        }

        public Target Target
        {
            get => _target;
            set => _target = value;
        }

        public List<Sample> Samples { get => _samples; }

        public UserIlluminantCollection UserIlluminantCollection
        {
            get => _userIlluminantCollection;
            set => _userIlluminantCollection = value;
        }

        public DataTree DataTreeForDeltaba { get => _dataTreeForDeltaba;}

        public DataTree DataTreeForDeltaLa { get => _dataTreeForDeltaLa; }

        public bool IsSaved
        {
            get => _isSaved;
            set => _isSaved = value;
        }
        #region Draw Function

        /// <summary>
        /// Replaces the Target's whole tolerance collection, then copies that collection's
        /// WarningLevel into this model, so the warningLebel given to the constructor no longer
        /// applies after a save.
        /// </summary>
        public void SaveEdittedTolerance(BankToleranceCollection edittedTolerances)
        {
            this.Target.Tolerances = edittedTolerances;

            WarningLevel = _target.Tolerances.WarningLevel;

            IsSaved = true;
        }

        /// <summary>
        /// グラフエリア表示
        /// </summary>
        public void UpdateGraphs(BankToleranceCollection bankTolerance,
                                 IReadOnlyList<ObservationConditionItem> observationConditionList,
                                 GroupTrait groupTrait,
                                 SessionInfo sessionInfo)
        {

            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();

            // Reduces the incoming trait to a single-entry dictionary: a 6-angle multi-angle DP
            // trait becomes a new trait built from its left value, UV cut and UV adjust traits
            // become the shared GroupTrait.UVCut and GroupTrait.UVAdjust instances, and any other
            // trait, including one whose Properties is null, is used as given.
            if (groupTrait.Properties != null
                && GroupTraitSettingModel.IsMultiAngle6AnglesDP(groupTrait.Property))
            {
                // トレイトの異なる3つのプロパティの左値
                IProperty leftValue = GroupTraitSettingModel.ConvertMultiAngle6DpToLeft(groupTrait.Property);

                groupSetting = new Dictionary<GroupTrait, bool>()
                {
                    { new GroupTrait(leftValue) , true }
                };
            }
            else if (groupTrait.Properties != null
                && GroupTraitSettingModel.IsUvConditionCut(groupTrait.Property))
            {
                // UVカット用のgroupTrait
                groupSetting = new Dictionary<GroupTrait, bool>()
                {
                    { GroupTrait.UVCut, true }
                };
            }
            else if (groupTrait.Properties != null
                && GroupTraitSettingModel.IsUvConditionAdjust(groupTrait.Property))
            {
                // UV補正用のgroupTrait
                groupSetting = new Dictionary<GroupTrait, bool>()
                {
                    { GroupTrait.UVAdjust, true }
                };
            }
            else
            {
                groupSetting = new Dictionary<GroupTrait, bool>()
                {
                    { groupTrait, true }
                };
            }

            // 照明条件リスト
            List<MultiObservationConditionItem> MultiObservationList = new List<MultiObservationConditionItem>();
            foreach (var observation in observationConditionList)
            {
                // An item whose Illuminant is NONE is flagged IsObservationCondition = false and
                // then has its Illuminant overwritten with A, so the flag is the only record of
                // the original NONE.
                bool isObservationCondition = (observation.Illuminant != IlluminantEnum.NONE);
                if (!isObservationCondition)
                {
                    observation.Illuminant = IlluminantEnum.A;
                }

                MultiObservationList.Add(
                    new MultiObservationConditionItem() { ObservationConditionItem = observation, IsObservationCondition = isObservationCondition }
                );
            }

            // Both graph models must be DeltaLabGraphModel instances; the as cast yields null for
            // any other type, and the PlotType assignment then throws NullReferenceException.
            DeltaLabGraphModel deltabaGraphModel = DeltabaGraphModel as DeltaLabGraphModel;

            deltabaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAB;

            // SetGraphProperty resets width and grid spacing to auto on each call, which undoes
            // the pinning from an earlier UpdateGraphs before new data is loaded.
            SetGraphProperty(deltabaGraphModel, groupSetting, MultiObservationList, observationConditionList);

            DeltaLabGraphModel deltaLaGraphModel = DeltaLaGraphModel as DeltaLabGraphModel;

            deltaLaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAL;

            SetGraphProperty(deltaLaGraphModel, groupSetting, MultiObservationList, observationConditionList);


            // Unlike SaveEdittedTolerance, this assignment neither updates WarningLevel nor sets
            // IsSaved.
            Target.Tolerances = bankTolerance;
            // グラフに表示するデータはAutoに対して計算を行ったコレクション
            deltabaGraphModel.UpdateData(_dataTreeForDeltaba, sessionInfo);

            // This first data pass comes before the comparison below, which reads the AutoValue
            // fields of both graphs.
            deltaLaGraphModel.UpdateData(_dataTreeForDeltaLa, sessionInfo);

            // 横軸のスケールを合わせる
            if (deltaLaGraphModel.MaxWidthData.AutoValue > deltabaGraphModel.MaxWidthData.AutoValue)
            {
                // The graph with the smaller auto width is pinned to the other's width and grid
                // spacing. Example: with a DeltaAL auto max width of 4 and a DeltaAB one of 2.5,
                // the DeltaAB graph gets manual width 4 and takes the DeltaAL graph's auto grid
                // spacing.
                deltabaGraphModel.MaxWidthData.Auto = false;
                deltabaGraphModel.MaxWidthData.ManualValue = deltaLaGraphModel.MaxWidthData.Value;

                deltabaGraphModel.ScaleX.MainScale.GridSpacing.Auto = false;
                deltabaGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = deltaLaGraphModel.ScaleX.MainScale.GridSpacing.AutoValue;
            }
            else
            {
                // Ties land here too: with equal auto widths the DeltaAL graph is pinned to the
                // DeltaAB graph's values.
                deltaLaGraphModel.MaxWidthData.Auto = false;
                deltaLaGraphModel.MaxWidthData.ManualValue = deltabaGraphModel.MaxWidthData.Value;

                deltaLaGraphModel.ScaleX.MainScale.GridSpacing.Auto = false;
                deltaLaGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = deltabaGraphModel.ScaleX.MainScale.GridSpacing.AutoValue;
            }

            // The view flag is cleared on both graphs and data is loaded a second time, so both
            // redraw with the pinned horizontal scale.
            deltabaGraphModel.IsAutoToleranceSettingView = false;
            deltaLaGraphModel.IsAutoToleranceSettingView = false;

            deltabaGraphModel.UpdateData(_dataTreeForDeltaba, sessionInfo);
            deltaLaGraphModel.UpdateData(_dataTreeForDeltaLa, sessionInfo);
        }

        /// <summary>
        /// Passes the item and trait together with the model's current Samples and Target, and
        /// returns the calculator's result unchanged.
        /// </summary>
        public DataGUID CalMaxDistanceFromTarget(IListItem listItem, GroupTrait groupTrait)
        {
            DataGUID result = _calculator.CalMaxDistanceFromTarget(listItem, groupTrait, Samples, Target);
            return result;
        }

        /// <summary>
        /// Uses CellType.Norm when no cell type is given; the Samples and Target passed are the
        /// ones held at call time.
        /// </summary>
        public double CalculateTolerance(
            IListItem listItem,
            GroupTrait groupTrait,
            AutoToleranceSettingBySampleDispersionDefinision.CellType cellType = AutoToleranceSettingBySampleDispersionDefinision.CellType.Norm
        )
        {
            return _calculator.CalculateTolerance(listItem, groupTrait, Samples, Target, cellType);
        }
        #endregion
        /// <summary>
        /// The three parametric conversions share one shape: trait, observation condition and one
        /// tolerance value in, ParametricValues out, each given the current Samples and Target.
        /// </summary>
        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateDelta94ParametoricFromTolerance(
            GroupTrait groupTrait,
            ObservationConditionItem observationConditionItem,
            double delta94Value
        )
        {
            return _calculator.CalculateDelta94ParametoricFromTolerance(groupTrait, observationConditionItem, delta94Value, Samples, Target);
        }

        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateDelta00ParametoricFromTolerance(
            GroupTrait groupTrait,
            ObservationConditionItem observationConditionItem,
            double delta00Value
        )
        {
            // Only the delta00 conversion also receives the shared _dataCollection filled by
            // CreateDataTreeForGraph.
            return _calculator.CalculateDelta00ParametoricFromTolerance(groupTrait, observationConditionItem, delta00Value, Samples, Target, _dataCollection);
        }

        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateCMCParametoricFromTolerance(
            GroupTrait groupTrait,
            ObservationConditionItem observationConditionItem,
            double cmcValue
        )
        {
            return _calculator.CalculateCMCParametoricFromTolerance(groupTrait, observationConditionItem, cmcValue, Samples, Target);
        }

        #region privateMethod

        /// <summary>
        /// Applies common display settings to one graph, then assigns marker styles per observation
        /// condition. Width and both grid spacings are reset to auto here, which UpdateGraphs
        /// relies on before it pins one graph's horizontal scale again.
        /// </summary>
        public void SetGraphProperty(
            DeltaLabGraphModel deltaLabGraphModel,
            Dictionary<GroupTrait, bool> groupSetting,
            List<MultiObservationConditionItem> observationList,
            IReadOnlyList<ObservationConditionItem> observationConditionList
        )
        {
            deltaLabGraphModel.LegendLabel.Label.Visible = false;
            deltaLabGraphModel.GroupSetting = groupSetting;
            deltaLabGraphModel.ObservationConditionList = observationList;

            deltaLabGraphModel.AllSampleVisible = true;

            deltaLabGraphModel.MaxWidthData.Auto = true;

            deltaLabGraphModel.ScaleX.MainScale.GridSpacing.Auto = true;
            deltaLabGraphModel.ScaleY.MainScale.GridSpacing.Auto = true;

            // Runs once per entry of observationConditionList and writes
            // ObservationConditionStyleInfoList[i], so the graph's style list needs at least that
            // many entries. The same first key of groupSetting is used on every pass; an empty
            // groupSetting ends the method before any style is set.
            for (int i = 0; i < observationConditionList.Count; i++)
            {
                GroupTrait SelectedGroupTrait = groupSetting.Keys.FirstOrDefault();
                if ((SelectedGroupTrait == null))
                {
                    return;
                }
                // Haze traits keep the selected trait as the dictionary key but take their styles
                // from OpacityBlackBack or OpacityWhiteBack according to the backing value; a
                // backing that is neither leaves the styles unchanged.
                if (IsHaze(SelectedGroupTrait))
                {
                    HazeBacking hb1 = SelectedGroupTrait.Property as HazeBacking;
                    if (hb1.Value == HazeBackingEnum.BlackBack)
                    {
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].UnselectedSampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityBlackBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].SampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityBlackBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].TargetMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.OpacityBlackBack);
                        
                    }
                    else if (hb1.Value == HazeBackingEnum.WhiteBack)
                    {
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].UnselectedSampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityWhiteBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].SampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityWhiteBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[i].TargetMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.OpacityWhiteBack);
                    }
                }
                else if (!SelectedGroupTrait.IsNoTrait && GroupTraitSettingModel.IsUvConditionCut(SelectedGroupTrait.Property))
                {
                    // UV cut and UV adjust traits are keyed and styled by the shared
                    // GroupTrait.UVCut or UVAdjust instance, matching the keys UpdateGraphs puts
                    // into groupSetting.
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].UnselectedSampleMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVCut);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].SampleMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVCut);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].TargetMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.UVCut);
                }
                else if (!SelectedGroupTrait.IsNoTrait && GroupTraitSettingModel.IsUvConditionAdjust(SelectedGroupTrait.Property))
                {
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].UnselectedSampleMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVAdjust);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].SampleMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVAdjust);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].TargetMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.UVAdjust);
                }
                else
                {
                    // Any other trait, including a no-trait one, serves both as the key and as the
                    // style source.
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].UnselectedSampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(SelectedGroupTrait);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].SampleMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(SelectedGroupTrait);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[i].TargetMarkerStyleInfo[SelectedGroupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(SelectedGroupTrait);
                }
            }
        }

        /// <summary>
        /// Fills the shared collection and builds both graph trees from it. With null samples only
        /// the target is added and no relations are made, but both trees are still created, so
        /// UpdateGraphs always has trees to pass.
        /// </summary>
        private void CreateDataTreeForGraph()
        {
            if(_samples == null)
            {
                _dataCollection.AddTarget(_target);
                _dataTreeForDeltaba = new DataTree(_dataCollection, null);
                _dataTreeForDeltaLa = new DataTree(_dataCollection, null);
                return;
            }

            _dataCollection.AddSamples(_samples);
            _dataCollection.AddTarget(_target);

            // Each sample is related to the target by DataID, after both samples and target are
            // already in the collection.
            foreach(var sample in _samples)
            {
                _dataCollection.AddRelation(sample.DataID, _target.DataID);
            }
            _dataTreeForDeltaba = new DataTree(_dataCollection, null);
            _dataTreeForDeltaLa = new DataTree(_dataCollection, null);
        }

        /// <summary>
        /// A no-trait group is never haze and is rejected before its Property is read; otherwise
        /// the property's ID is compared as an int with PropertyCode.HazeBacking.
        /// </summary>
        private bool IsHaze(GroupTrait groupTrait)
        {
            if (groupTrait.IsNoTrait)
            {
                return false;
            }
            if ((int)groupTrait.Property.ID == (int)PropertyCode.HazeBacking)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
