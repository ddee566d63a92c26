/*
 * List item that computes its own result from a target and sample, optionally at given rows.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface ISpecialListItem : IListItem
    {
        IEvaluationResult Evaluate(Target t, Sample s);
        /// <summary>
        /// Arguments put target before sample, but rows put sample row first.
        /// </summary>
        IEvaluationResult Evaluate(Target t, Sample s, Int32 sRow, Int32 tRow);
    }
}
