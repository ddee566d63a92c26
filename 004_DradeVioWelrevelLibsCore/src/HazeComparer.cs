/*
 * Sorts IProperty items that are HazeBacking in ascending order of Value: the IProperty overload
 * casts both items and returns the sign of x.Value - y.Value.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    internal class HazeComparer : IComparer<IProperty>
    {
        public int Compare(IProperty x, IProperty y)
        {
            return Compare( x as  HazeBacking, y as HazeBacking);
        }

        public int Compare(HazeBacking x, HazeBacking y)
        {
            return x.Value - y.Value;
        }
    }
 }
