/*
 * Defines a list item that supplies color calculation parameters per target, sample and sample
 * index, plus its decimal digits.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface ICalcColorListItem : IListItem
    {
        ObservationConditionItem ObservationConditionItem { get; }

        CalcParam GetCalcParam(Target target, Sample sample, Int32 sampleIndex);

        Int32 DecimalDigit { get; }
    }
}
