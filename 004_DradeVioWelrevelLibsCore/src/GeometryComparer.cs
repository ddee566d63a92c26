/*
 * Sorts geometry properties ascending by their Value cast to int, returning the difference; the
 * IProperty overload first casts both arguments to Geometry.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    class GeometryComparer : IComparer<IProperty>
    {
        public int Compare(IProperty x, IProperty y)
        {
            return Compare(x as Geometry, y as Geometry);
        }
        public int Compare(Geometry x, Geometry y)
        {
            return (int)x.Value - (int)y.Value;
        }
    }
}
