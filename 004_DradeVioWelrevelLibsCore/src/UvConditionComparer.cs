/*
 * Orders properties that are UvCondition instances by their Value, ascending, so a smaller Value
 * gives a negative result.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
    internal class UvConditionComparer : IComparer<IProperty>
    {
        public int Compare(IProperty x, IProperty y)
        {
            return Compare(x as UvCondition, y as UvCondition);
        }

        public int Compare(UvCondition x, UvCondition y)
        {
            return x.Value - y.Value;
        }
    }
}
