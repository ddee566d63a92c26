/*
 * Compares two parameter collections by their display strings, returning 0 when the strings match
 * and 1 otherwise; it never returns a negative value, so it tests equality only.
 */
namespace DradeVio.Welrevel.Libs.Core;

using System.Collections.Generic;

internal class CalcColorParameterComparer : IComparer<CalcColorParameterCollection>
{
    public int Compare(CalcColorParameterCollection x, CalcColorParameterCollection y)
    {
        if (IsSameParameterEnum(x, y))
        {
            return 0;
        }
        return 1;
    }

    private bool IsSameParameterEnum(CalcColorParameterCollection x, CalcColorParameterCollection y)
    {
        return x.DispStringForSelectedItem() == y.DispStringForSelectedItem();
    }
}
