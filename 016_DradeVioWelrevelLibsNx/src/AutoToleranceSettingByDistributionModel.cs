/*
 * Coordinates a view model that sets tolerances automatically from a sample distribution and shows
 * the result on two colour-difference graphs. The constructor puts the target and samples into one
 * data collection, links each sample to the target, and wraps that collection in two data trees,
 * one for each graph. UpdateGraphs assigns the tolerances being edited to the target, redraws both
 * graphs, and then gives both the larger of their two auto-computed widths before drawing them
 * again, so the two graphs share one scale. Ellipsoid parameters and data comparisons come from a
 * new CalcFreeEllipsoid on each call. CancelTolerance restores the tolerances captured at
 * construction, and SaveTolerance only raises a flag.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Keeps a reference to the target's tolerances from construction time, so that edits made
    /// through UpdateGraphs can be rolled back by CancelTolerance.
    /// </summary>
    public class AutoToleranceSettingByDistributionModel : ViewModelBase
    {
        DataTree _dataTreeForDeltaba;
        DataTree _dataTreeForDeltaLa;
        Target _target;
        List<Sample> _samples;
        /// <summary>
        /// Holds the tolerance collection the target had when this model was built; CancelTolerance
        /// assigns this same reference back.
        /// </summary>
        BankToleranceCollection _originalTolerance;
        IEvaluationStrategy _strategy;
        IEvaluator _evaluator;
        /// <summary>
        /// One data collection holds the target, the samples and their relations; both data trees
        /// and every CalcFreeEllipsoid are built over it.
        /// </summary>
        DataCollection _dataCollection;
        SessionInfo _sessionInfo;
        ICanvasItemModel deltaLaGraphModel;

        public ICanvasItemModel DeltaLaGraphModel
        {
            get { return deltaLaGraphModel; }
            set { deltaLaGraphModel = value; }
        }
        ICanvasItemModel deltabaGraphModel;
        public ICanvasItemModel DeltabaGraphModel
        {
            get { return deltabaGraphModel; }
            set { deltabaGraphModel = value; }
        }
        /// <summary>
        /// Becomes true only through SaveTolerance; the constructor sets it false, and nothing in
        /// this class resets it after that.
        /// </summary>
        bool isSaved;
        public bool IsSaved
        {
            get { return isSaved; }
            set { isSaved = value; }
        }
        int warningLevel;
        UserIlluminantCollection userIlluminantCollection;
        EditingToleranceSet toleranceSet;
        private readonly ListItemHistory listItemHistory;

        public AutoToleranceSettingByDistributionModel(Target target, List<Sample> samples, int warningLevel, UserIlluminantCollection userIlluminantCollection, EditingToleranceSet toleranceSet, SessionInfo sessionInfo, ListItemHistory listItemHistory)
        {
            // The strategy and evaluator must exist before the data collection, because its
            // constructor takes both of them.
            _strategy = new RDEvaluationStrategy();
            _evaluator = new Evaluator();
            _dataCollection = new DataCollection(_strategy, _evaluator, null);
            Target = target;
            // Target has to be assigned first, because the original tolerances are read from it
            // here.
            _originalTolerance = Target.Tolerances;
            _samples = samples;
            _sessionInfo = sessionInfo;
            IsSaved = false;
            WarningLevel = warningLevel;
            UserIlluminantCollection = userIlluminantCollection;
            EditingToleranceSet = toleranceSet;
            // Marker styles are initialised before any graph exists, since SetGraphProperty later
            // reads marker styles from this settings class.
            AutoToleranceDeltaLabGraphModelSetting.InitialMarkerSetting();
            // Depends on Target and _samples being set already, so it must stay after those
            // assignments.
            CreateDataTreeForGraph();

            // Graph作成
            var canvasItemCode = CanvasItemCode.DeltaLab;
            // Both graphs are built from the same DeltaLab item code at the same 370 by 300 pixel
            // size; the plot type that tells them apart is set later by the SetData and
            // UpdateGraphs methods.
            DeltabaGraphModel = CanvasItemModelFactory.Create(canvasItemCode);
            DeltabaGraphModel.PositionX_Px = 0;
            DeltabaGraphModel.PositionY_Px = 0;
            DeltabaGraphModel.Height_Px = 300;
            DeltabaGraphModel.Width_Px = 370;
            DeltaLaGraphModel = CanvasItemModelFactory.Create(canvasItemCode);
            DeltaLaGraphModel.PositionX_Px = 0;
            DeltaLaGraphModel.PositionY_Px = 0;
            DeltaLaGraphModel.Height_Px = 300;
            DeltaLaGraphModel.Width_Px = 370;
            this.listItemHistory = listItemHistory;
        }

        /// <summary>
        /// DataTreeへの参照を取得します
        /// </summary>
        public DataTree DataTreeForDeltaba
        {
            get
            {
                return _dataTreeForDeltaba;
            }
        }

        public DataTree DataTreeForDeltaLa
        {
            get
            {
                return _dataTreeForDeltaLa;
            }
        }

        /// <summary>
        /// 基準値に設定されているターゲットを取得または設定します
        /// </summary>
        public Target Target
        {
            get
            {
                return _target;
            }

            set
            {
                _target = value;
            }
        }

        public int WarningLevel
        {
            get { return this.warningLevel; }
            set { this.warningLevel = value; }
        }

        /// <summary>
        /// 設定ファイルから読み込んだ任意光源を取得または設定します
        /// </summary>
        public UserIlluminantCollection UserIlluminantCollection
        {
            get { return this.userIlluminantCollection; }
            set { this.userIlluminantCollection = value; }
        }

        /// <summary>
        /// 編集中の許容差内セット（３種類）を取得または設定します
        /// </summary>
        public EditingToleranceSet EditingToleranceSet
        {
            get { return this.toleranceSet; }
            set { this.toleranceSet = value; }
        }

        public ListItemHistory ListItemHistory => this.listItemHistory;

        /// <summary>
        /// Set DataDeltabaGraph
        /// </summary>
        /// <param name="groupTrait"></param>
        public void SetDataDeltabaGraph(GroupTrait groupTrait)
        {
            // The group trait is used exactly as given, with none of the multi-angle or UV
            // substitutions that UpdateGraphs applies.
            var groupSetting = new Dictionary<GroupTrait, bool> { { groupTrait, true } };
            // The factory result is cast with as, so this method relies on the factory having
            // produced a DeltaLabGraphModel.
            DeltaLabGraphModel deltabaGraphModel = DeltabaGraphModel as DeltaLabGraphModel;
            deltabaGraphModel.LegendLabel.Label.Visible = false;

            // 最大値の計算が重たいため自動計算(基本的に間引きしたデータを描画していると思われる)
            deltabaGraphModel.MaxWidthData.Auto = true;
            deltabaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAB;
            deltabaGraphModel.GroupSetting = groupSetting;
            deltabaGraphModel.IsAutoToleranceSettingView = true;
            // Draws from the Δa/Δb data tree built in CreateDataTreeForGraph, so the constructor
            // must have run to completion first.
            deltabaGraphModel.UpdateData(_dataTreeForDeltaba, _sessionInfo);
        }

        /// <summary>
        /// DeltaGraphを更新
        /// </summary>
        /// <param name="bankTolerance"></param>
        /// <param name="observationConditionList"></param>
        /// <param name="groupTrait"></param>
        public void UpdateGraphs(BankToleranceCollection bankTolerance, IReadOnlyList<ObservationConditionItem> observationConditionList, GroupTrait groupTrait)
        {
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Chooses the single trait key for the graphs. A multi-angle 6-angle DP trait is
            // swapped for its converted left-side property, UV-cut and UV-adjust traits collapse
            // to the shared GroupTrait.UVCut or GroupTrait.UVAdjust key, and any other trait is
            // used as it is.
            if (!groupTrait.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(groupTrait.Property))
            {
                var property = GroupTraitSettingModel.ConvertMultiAngle6DpToLeft(groupTrait.Property);
                groupSetting = new Dictionary<GroupTrait, bool> { { new GroupTrait(property), true } };
            }
            else if (groupTrait.Properties != null && GroupTraitSettingModel.IsUvConditionCut(groupTrait.Property))
            {
                // The UV branches test Properties for null rather than IsNoTrait; SetGraphProperty
                // picks its style keys with matching UV tests.
                groupSetting = new Dictionary<GroupTrait, bool> { { GroupTrait.UVCut, true } };
            }
            else if (groupTrait.Properties != null && GroupTraitSettingModel.IsUvConditionAdjust(groupTrait.Property))
            {
                groupSetting = new Dictionary<GroupTrait, bool> { { GroupTrait.UVAdjust, true } };
            }
            else
            {
                groupSetting = new Dictionary<GroupTrait, bool> { { groupTrait, true } };
            }

            // Every condition in the input list appears in the output, in the same order, so the
            // index positions still match observationConditionList inside SetGraphProperty.
            var observationList = new List<MultiObservationConditionItem>();
            // 指定の観察条件以外を非表示
            foreach (var item in observationConditionList)
            {
                // An illuminant of NONE marks the entry as not a real observation condition; the
                // flag is captured before the illuminant is overwritten below.
                bool isObservationCondition = item.Illuminant != IlluminantEnum.NONE;
                if (!isObservationCondition)
                {
                    // 光源を設定しておかないとChart.NETが落ちる. 内部で落ちているので多分そういう処理はできないと思う
                    item.Illuminant = IlluminantEnum.D50;
                }
                // The substituted illuminant changes the caller's own item, but
                // IsObservationCondition stays false, so that entry is still not shown as an
                // observation condition.
                observationList.Add(new MultiObservationConditionItem() { ObservationConditionItem = item, IsObservationCondition = isObservationCondition });
            }

            // Both graphs get the same group setting and observation list; only the plot type
            // differs, Δa/Δb here and ΔL below.
            var deltabaGraphModel = DeltabaGraphModel as DeltaLabGraphModel;
            deltabaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAB;
            SetGraphProperty(deltabaGraphModel, groupSetting, observationList, observationConditionList);

            //DeltaLaグラフを最大値を知るために更新
            var deltaLaGraphModel = DeltaLaGraphModel as DeltaLabGraphModel;
            deltaLaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAL;
            SetGraphProperty(deltaLaGraphModel, groupSetting, observationList, observationConditionList);
            // The edited tolerances are assigned to the target before either UpdateData call, so
            // both redraws run with bankTolerance instead of the previous value.
            Target.Tolerances = bankTolerance;
            deltabaGraphModel.UpdateData(_dataTreeForDeltaba, _sessionInfo);
            deltaLaGraphModel.UpdateData(_dataTreeForDeltaLa, _sessionInfo);

            // The graph with the larger auto width wins, and the other switches to manual and
            // copies that width and the winner's X grid spacing. For example, a ΔL auto width of
            // 4.0 against a Δa/Δb width of 2.5 fixes the Δa/Δb graph at 4.0. On a tie the else
            // branch runs, and the ΔL graph copies the Δa/Δb values.
            if (deltaLaGraphModel.MaxWidthData.AutoValue > deltabaGraphModel.MaxWidthData.AutoValue)
            {
                deltabaGraphModel.MaxWidthData.Auto = false;
                // The winner's Value is read here, which is its auto value, because the winner
                // stays in auto mode.
                deltabaGraphModel.MaxWidthData.ManualValue = deltaLaGraphModel.MaxWidthData.Value;

                // CieabGraphにALGraphのデータを反映しないと計算に矛盾が生じるのでここで適用
                deltabaGraphModel.ScaleX.MainScale.GridSpacing.Auto = false;
                deltabaGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = deltaLaGraphModel.ScaleX.MainScale.GridSpacing.AutoValue;
            }
            else
            {
                // SetGraphProperty switched both graphs back to auto before the first redraw, so
                // each call compares fresh auto values and does not keep an earlier manual width.
                deltaLaGraphModel.MaxWidthData.Auto = false;
                deltaLaGraphModel.MaxWidthData.ManualValue = deltabaGraphModel.MaxWidthData.Value;

                // DeltaLabGraphにDeltabaGraphのデータを反映しないと計算に矛盾が生じるのでここで適用
                deltaLaGraphModel.ScaleX.MainScale.GridSpacing.Auto = false;
                deltaLaGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = deltabaGraphModel.ScaleX.MainScale.GridSpacing.AutoValue;
            }

            // 両方のグラフのMaxWidthが決定してから再描画
            deltabaGraphModel.UpdateData(_dataTreeForDeltaba, _sessionInfo);
            // The second pass is needed because the manual width and grid spacing only take effect
            // on the next UpdateData.
            deltaLaGraphModel.UpdateData(_dataTreeForDeltaLa, _sessionInfo);
        }

        /// <summary>
        /// SetDataDeltaLaGraph
        /// </summary>
        /// <param name="groupTrait"></param>
        public void SetDataDeltaLaGraph(GroupTrait groupTrait)
        {
            // Only the multi-angle 6-angle DP substitution applies here; UV traits keep their own
            // key, unlike in UpdateGraphs.
            var groupSetting = new Dictionary<GroupTrait, bool>();
            if (!groupTrait.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(groupTrait.Property))
            {
                var property = GroupTraitSettingModel.ConvertMultiAngle6DpToLeft(groupTrait.Property);
                groupSetting = new Dictionary<GroupTrait, bool> { { new GroupTrait(property), true } };
            }
            else
            {
                groupSetting = new Dictionary<GroupTrait, bool> { { groupTrait, true } };
            }
            DeltaLabGraphModel deltaLaGraphModel = DeltaLaGraphModel as DeltaLabGraphModel;
            // The legend is hidden on each path that prepares a graph here, including
            // SetGraphProperty.
            deltaLaGraphModel.LegendLabel.Label.Visible = false;

            // 最大値の計算が重たいため自動計算(基本的に間引きしたデータを描画していると思われる)
            deltaLaGraphModel.MaxWidthData.Auto = true;
            deltaLaGraphModel.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAL;
            deltaLaGraphModel.GroupSetting = groupSetting;
            deltaLaGraphModel.IsAutoToleranceSettingView = true;
            // Draws from the ΔL data tree, which is a separate DataTree built over the same data
            // collection as the Δa/Δb tree.
            deltaLaGraphModel.UpdateData(_dataTreeForDeltaLa, _sessionInfo);
        }

        /// <summary>
        /// ターゲットの許容差を元の内容に戻す
        /// </summary>
        public void CancelTolerance()
        {
            // Restores the reference taken in the constructor, undoing any tolerances assigned to
            // the target by UpdateGraphs.
            _target.Tolerances = _originalTolerance;
        }

        /// <summary>
        /// 面分布算出自動基準値モデルの内容で保存ボタンが押されたという事実を記録
        /// </summary>
        public void SaveTolerance()
        {
            // Only records that save was chosen; the tolerances already on the target stay as they
            // are, and CancelTolerance can still restore the original ones afterwards.
            IsSaved = true;
        }

        /// <summary>
        /// Builds the two data trees over the shared collection. When samples is null, the
        /// collection holds only the target, with no relations.
        /// </summary>
        void CreateDataTreeForGraph()
        {
            if (_samples == null)
            {
                // With no samples the trees are still created, so that the graph update methods
                // always have a tree to draw.
                _dataCollection.AddTarget(Target);
                _dataTreeForDeltaba = new DataTree(_dataCollection, null);
                _dataTreeForDeltaLa = new DataTree(_dataCollection, null);
                return;
            }
            // Samples go in before the target, and the relations are added only after both are in
            // the collection. An empty list adds the target with no relations, just like the null
            // case.
            _dataCollection.AddSamples(_samples);
            _dataCollection.AddTarget(Target);
            foreach (var sample in _samples)
            {
                // Links each sample to the target by DataID; a sample listed twice adds its
                // relation twice.
                _dataCollection.AddRelation(sample.DataID, Target.DataID);
            }
            // Two separate tree instances are created so each graph can be updated on its own tree
            // while both read the same data.
            _dataTreeForDeltaba = new DataTree(_dataCollection, null);
            _dataTreeForDeltaLa = new DataTree(_dataCollection, null);
        }

        /// <summary>
        /// 面分布算出自動基準値一覧で左クリックしたとき（値更新したとき）に楕円パラメータを再計算する
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <returns></returns>
        public FreeEllipsoidParameter CalEllipoid(GroupTrait groupTrait, ObservationConditionItem observationConditionItem)
        {
            // A fresh calculator is built on every call, from the current target, samples and
            // collection for the trait and observation condition chosen.
            CalcFreeEllipsoid calcFreeEllipsoid = new CalcFreeEllipsoid(Target, _samples, _dataCollection, groupTrait, observationConditionItem);
            if (calcFreeEllipsoid.IsCalculateble)
            {
                // When the calculator reports that the data cannot be calculated, the result is a
                // parameter of three zeros rather than null.
                return calcFreeEllipsoid.CalEllipsoid();
            }
            else
            {
                // 全補正値0
                return new FreeEllipsoidParameter(0, 0, 0);
            }
        }

        /// <summary>
        /// 面分布算出自動基準値一覧で左クリックしたとき（値更新したとき）にデータが一致しているかを判断する
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <returns></returns>
        public bool IsDataSame(GroupTrait groupTrait, ObservationConditionItem observationConditionItem)
        {
            // Builds a new calculator for the check, just as CalEllipoid does, so no calculator
            // state is carried between calls.
            CalcFreeEllipsoid calcFreeEllipsoid = new CalcFreeEllipsoid(Target, _samples, _dataCollection, groupTrait, observationConditionItem);
            return calcFreeEllipsoid.IsDataSame();
        }

        /// <summary>
        /// Returns true on every call, whatever samples the model holds.
        /// </summary>
        public bool IsEnoughNumOfSamples()
        {
            return true;
        }

        /// <summary>
        /// DeltaLabGraphModelにプロパティセットする
        /// </summary>
        /// <param name="deltaLabGraphModel"></param>
        /// <param name="groupSetting"></param>
        /// <param name="observationList"></param>
        /// <param name="observationConditionList"></param>
        void SetGraphProperty(DeltaLabGraphModel deltaLabGraphModel, Dictionary<GroupTrait, bool> groupSetting, List<MultiObservationConditionItem> observationList, IReadOnlyList<ObservationConditionItem> observationConditionList)
        {
            // The width and both grid spacings are reset to auto here, so that UpdateGraphs can
            // compare unforced auto values on each call.
            deltaLabGraphModel.LegendLabel.Label.Visible = false;
            deltaLabGraphModel.GroupSetting = groupSetting;
            deltaLabGraphModel.ObservationConditionList = observationList;
            deltaLabGraphModel.AllSampleVisible = true;
            deltaLabGraphModel.MaxWidthData.Auto = true;
            deltaLabGraphModel.ScaleX.MainScale.GridSpacing.Auto = true;
            deltaLabGraphModel.ScaleY.MainScale.GridSpacing.Auto = true;
            deltaLabGraphModel.IsAutoToleranceSettingView = true;
            // Sets the marker styles for each observation index. This relies on
            // ObservationConditionStyleInfoList holding at least as many entries as
            // observationConditionList, and on each style dictionary holding the key used.
            for (int observationIndex = 0; observationIndex < observationConditionList.Count; observationIndex++)
            {
                // The trait is the first key of the dictionary; callers in this class always put
                // exactly one key there, so every iteration sees the same trait.
                GroupTrait groupTrait = groupSetting.Keys.FirstOrDefault();
                if (groupTrait == null)
                {
                    // An empty group setting leaves all markers unstyled and ends the method
                    // early.
                    return;
                }

                // Haze traits with a black or white backing use the matching opacity style; any
                // other backing value leaves the markers as they were.
                if (IsHaze(groupTrait))
                {
                    var haze = groupTrait.Property as HazeBacking;
                    if (haze.Value == HazeBackingEnum.BlackBack)
                    {
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityBlackBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityBlackBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.OpacityBlackBack);
                    }
                    else if (haze.Value == HazeBackingEnum.WhiteBack)
                    {
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityWhiteBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.OpacityWhiteBack);
                        deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.OpacityWhiteBack);
                    }
                }
                else if (!groupTrait.IsNoTrait && GroupTraitSettingModel.IsUvConditionCut(groupTrait.Property))
                {
                    // The UV cases use the shared UVCut or UVAdjust key for both the lookup and
                    // the style, matching the key that UpdateGraphs placed in the group setting.
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].UnselectedSampleMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVCut);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].SampleMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVCut);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].TargetMarkerStyleInfo[GroupTrait.UVCut].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.UVCut);
                }
                else if (!groupTrait.IsNoTrait && GroupTraitSettingModel.IsUvConditionAdjust(groupTrait.Property))
                {
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].UnselectedSampleMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVAdjust);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].SampleMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(GroupTrait.UVAdjust);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].TargetMarkerStyleInfo[GroupTrait.UVAdjust].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(GroupTrait.UVAdjust);
                }
                else
                {
                    // Sample, unselected-sample and target markers all take the style of the trait
                    // itself; the target uses the target variant of that style.
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(groupTrait);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfo(groupTrait);
                    deltaLabGraphModel.ObservationConditionStyleInfoList[observationIndex].TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo = AutoToleranceDeltaLabGraphModelSetting.GetMarkerSeriesStyleInfoForTarget(groupTrait);
                }
            }
        }

        /// <summary>
        /// Returns false when there is no trait, and true only when the trait's property ID, cast
        /// to int, equals 9018.
        /// </summary>
        bool IsHaze(GroupTrait groupTrait)
        {
            if (groupTrait.IsNoTrait)
            {
                return false;
            }
            else
            {
                if ((int)groupTrait.Property.ID == 9018)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
