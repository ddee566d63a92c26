/*
 * Orders specular-component properties by the integer value of each component.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    internal class SpecularComponentComparer : IComparer<DradeVio.Welrevel.Libs.Core.Property.IProperty>
    {
        public int Compare(Property.IProperty x, Property.IProperty y)
        {
            // Arguments that are not SpecularComponent become null through the 'as' cast.
            return Compare( x as Property.SpecularComponent, y as Property.SpecularComponent);
        }

        public int Compare(Property.SpecularComponent x, Property.SpecularComponent y)
        {
            // The result is negative when x's value is smaller; for example, 1 and 3 give -2.
            return (int)x.Value - (int)y.Value;
        }
    }
}
