/*
 * Orders OpacityBacking properties by the integer value of Value, returning a negative, zero or
 * positive result as x's value is smaller than, equal to or larger than y's.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
    class OpacityComparer : IComparer<IProperty>
    {
        public int Compare(IProperty x, IProperty y)
        {
            return Compare(x as OpacityBacking, y as OpacityBacking);
        }

        public int Compare(OpacityBacking x, OpacityBacking y)
        {
            return (int)x.Value - (int)y.Value;
        }
    }
}
