using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Evaluates list items for one Sample and Target pair and aggregates the judgements per group
    /// and in total.
    /// </summary>
    public interface IEvaluator
    {
        /// <summary>
        /// 値取得元となるSample。このSampleと紐づくTarget・Targetに格納されるSampleを評価する結果が返却される。
        /// </summary>
        Sample Sample { get; }

        /// <summary>
        /// 値取得元となるTargetデータ。Targetと紐づくSample・Sampleに格納されるTargetを評価する結果が返却される。
        /// </summary>
        Target Target { get; }

        /// <summary>
        /// Judgement per group trait, kept apart from TotalJudge so each group can pass or fail on
        /// its own.
        /// </summary>
        Dictionary<GroupTrait, Judgement> BankJudge { get; }
        Judgement TotalJudge { get; }
        /// <summary>
        /// 行数判定
        /// </summary>
        Judgement TotalRowJudge { get; }

        /// <summary>
        /// Rule used to combine item judgements into TotalJudge; it is replaced through
        /// SetTotalJudgementRule.
        /// </summary>
        TotalJudgementJudge.TotalJudgementRule TotalJudgementRule { get; }

        /// <summary>
        /// Group traits that take part in evaluation; their order gives the positions looked up
        /// through EvaluationGroupTraitsIndex.
        /// </summary>
        List<GroupTrait> EvaluationGroupTraits { get; }

        /// <summary>
        /// Maps a pair of integers to a position in EvaluationGroupTraits, so a lookup must use the
        /// same key pair the index was built with.
        /// </summary>
        Dictionary<(Int32, Int32), Int32> EvaluationGroupTraitsIndex { get; }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="strategy">評価戦略</param>
        /// <param name="sample">Sample - Targetから渡される、Evaluatorのプロパティセットは行われない</param>
        /// <param name="target">Target - Sampleから渡される、Evaluatorのプロパティセットは行われない</param>
        /// <param name="judgementSettings">判定設定(SampleDatasetと共に設定される）</param>
        void Initialize(IEvaluationStrategy strategy, Sample sample, Target target, JudgementSettings judgementSettings = null);


        /// <summary>
        /// Produces the Evaluation for the Sample and Target set by Initialize, so Initialize must
        /// run first.
        /// </summary>
        Evaluation Evaluate();


        /// <summary>
        /// Feature codes are plain integers; item evaluations that depend on a feature are expected
        /// to check availability here.
        /// </summary>
        Boolean IsFeatureAvailable(Int32 featureCode);

        /// <summary>
        /// リストアイテムコレクションの結果を一括取得する
        /// （グループ化対応版）
        /// </summary>
        /// <param name="collection">リストアイテムのコレクション</param>
        /// <param name="totalResults">TotalJudge判定のリストアイテムの結果</param>
        /// <param name="bankResults">BankJudgeごとのリストアイテムの結果(BankJudgenの0=無しの値を見ればTotalResultsと同じになる)</param>
        void EvaluateListItems(ListItemCollection collection, out Dictionary<IListItem, IEvaluationResult> totalResults, out Dictionary<IListItem, IEvaluationResult>[] bankResults);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】色差評価用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(ICalcColorListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】色差評価用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(ICalcColorListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】色差評価用（多条件）
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(IMultiConditionColorListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】色差評価用（多条件）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(IMultiConditionColorListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】数式評価(Double)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】数式評価(Double)[用行数指定]
        /// </summary>
        /// <param name="item"></param>
        /// <param name="expression"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】物性
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(PropertyListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】物性
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(PropertyListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】目視判定
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(JudgeListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】目視判定[用行数指定]
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(JudgeListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】グルーピング
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(GroupTraitListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】グルーピング
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow"></param>
        /// <param name="tRow"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(GroupTraitListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】自動補正
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow"></param>
        /// <param name="tRow"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(AutoAdjustListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】評価データ(特殊色等）
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(ISpecialListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】評価データ(特殊色等）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(ISpecialListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】トータル判定
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult Evaluate(SignalColorListItem item);

        /// <summary>
        /// 【Dispatch動的ディスパッチ用】トータル判定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sRow">評価対象Samples行</param>
        /// <param name="tRow">評価対象Targets行</param>
        /// <returns></returns>
        IEvaluationResult Evaluate(SignalColorListItem item, Int32 sRow, Int32 tRow);

        /// <summary>
        /// トータル判定ルールを　設定する
        /// </summary>
        /// <param name="rule"></param>
        void SetTotalJudgementRule(TotalJudgementJudge.TotalJudgementRule rule);

        /// <summary>
        /// 信号色判定ルールを設定する
        /// </summary>
        /// <param name="rule"></param>
        void SetSignalColorJudgementRule(SignalColorIndexRule rule);

        
        /// <summary>
        /// Recomputes BankJudge from per-group results, with the array laid out as in
        /// EvaluateListItems.
        /// </summary>
        void RefreshBankJudgement(Dictionary<IListItem, IEvaluationResult>[] bankResults);
    }
}
