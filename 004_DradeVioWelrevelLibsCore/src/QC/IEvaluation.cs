/*
 * Exposes an evaluation's row count and its overall judgement.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IEvaluation
    {
        Int32 Rows { get; }
        Judgement TotalJudgement { get; }
    }
}
