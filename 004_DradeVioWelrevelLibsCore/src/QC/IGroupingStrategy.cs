/*
 * Names a grouping rule and tests whether a sample belongs to it.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IGroupingStrategy
    {
        String Name { get; }


        Boolean IsGroupingTarget(Sample sample);
    }
}
