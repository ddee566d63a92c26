/*
 * Combines per-item tolerance judgements, optional SCI judgements and a visual judgement into one
 * overall Judgement under a chosen TotalJudgementRule. Severity is ranked NG, then Warning, then
 * OK, then NotApplicable, and both helpers return the most severe value present. The class holds
 * no state, and all of the work happens in the static JudgeTotalJudgement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 総合判定を判定するクラス
    /// </summary>
    public class TotalJudgementJudge
    {
        public TotalJudgementJudge() { }

        /// <param name="rule">判定ルール</param>
        /// <param name="judgementsByTolerance">算出された各項目のトレランス判定</param>
        /// <param name="visualJudgement">算出された目視評価</param>
        /// <returns>合否判定</returns>
        public static Judgement JudgeTotalJudgement(TotalJudgementRule rule, IList<Judgement> judgementsByTolerance, VisualJudgement visualJudgement, IList<Judgement> judgementsBySCI = null)
        {
            if (judgementsBySCI != null)
            {
                // Copies the list before appending, so the caller's list is not changed; the SCI
                // results then count like any other tolerance judgement.
                judgementsByTolerance = new List<Judgement>(judgementsByTolerance);
                foreach (Judgement item in judgementsBySCI)
                {
                    judgementsByTolerance.Add(item);
                }
            }

            switch (rule)
            {
                case TotalJudgementRule.PrioritizeVisualJudgement:
                    // Tolerance results are ignored here. This rule and the combined rule read
                    // visualJudgement.Value, so visualJudgement must not be null for them; the
                    // tolerance-only rule never reads it.
                    return visualJudgement.Value;
                case TotalJudgementRule.PrioritizeToleranceJudgement:
                    return JudgeByTolerance(judgementsByTolerance);
                case TotalJudgementRule.JudgeByVisualJudgementAndTolerance:
                    return JudgeByVisualJudgementAndTolerance(JudgeByTolerance(judgementsByTolerance), visualJudgement.Value);
                default:
                    // Any value outside the three defined rules, such as a cast integer 3, ends up
                    // here.
                    throw new ArgumentException(Resources.Msg_JudgementRule_Undefined);
            }
        }

        private static Judgement JudgeByTolerance(IList<Judgement> judgementsByTolerance)
        {
            // For example, [OK, Warning, OK] gives Warning. An empty list, or one holding only
            // NotApplicable, gives NotApplicable.
            if (judgementsByTolerance.Contains(Judgement.NG))
            {
                return Judgement.NG;
            }
            if (judgementsByTolerance.Contains(Judgement.Warning))
            {
                return Judgement.Warning;
            }
            if (judgementsByTolerance.Contains(Judgement.OK))
            {
                return Judgement.OK;
            }

            return Judgement.NotApplicable;
        }

        private static Judgement JudgeByVisualJudgementAndTolerance(Judgement pattern1, Judgement pattern2)
        {
            // pattern1 is the tolerance result and pattern2 the visual one. For example, Warning
            // and OK give Warning, and NotApplicable and OK give OK.
            if (pattern1 == Judgement.NG || pattern2 == Judgement.NG)
            {
                return Judgement.NG;
            }
            if (pattern1 == Judgement.Warning || pattern2 == Judgement.Warning)
            {
                return Judgement.Warning;
            }
            if (pattern1 == Judgement.OK || pattern2 == Judgement.OK)
            {
                return Judgement.OK;
            }

            return Judgement.NotApplicable;
        }

        /// <summary>
        /// The numeric values are fixed explicitly, so reordering the members does not change them.
        /// </summary>
        public enum TotalJudgementRule
        {
            /// <summary>
            /// 目視評価優先
            /// </summary>
            PrioritizeVisualJudgement = 0,
            /// <summary>
            /// トレランス判定優先
            /// </summary>
            PrioritizeToleranceJudgement = 1,
            /// <summary>
            /// 目視判定、トレランスの判定併用
            /// </summary>
            JudgeByVisualJudgementAndTolerance = 2
        }
    }
}
