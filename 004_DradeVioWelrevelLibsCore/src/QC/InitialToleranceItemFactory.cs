/*
 * Gives a new tolerance builder for a list item. The item's numeric Id becomes a ListItemCode key
 * into a static table of template builders, filled by Initialize when the static constructor runs.
 * Create copies the matched template's fields into a new builder of the same type, so changes to
 * the result leave the shared template untouched. Unknown codes and unhandled builder types both
 * give a NullToleranceBuilder.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DataBuilder;

namespace DradeVio.Welrevel.Libs.Core.QC;

public partial class InitialToleranceItemFactory
{
    /// <summary>
    /// Maps each item code to its template builder; every call to Create reads these same
    /// instances.
    /// </summary>
    private static IReadOnlyDictionary<ListItemCode, IToleranceBuilder> _initialToleranceForItem;

    private InitialToleranceItemFactory()
    {
    }

    static InitialToleranceItemFactory()
    {
        Initialize();
    }

    public static IToleranceBuilder Create(IListItem item)
    {
        // Enum.ToObject does not check that Id names a defined member, so an unmatched Id still
        // converts, misses the lookup and falls back to NullToleranceBuilder.
        var book = (ListItemCode)Enum.ToObject(typeof(ListItemCode), item.Id);

        if (!_initialToleranceForItem.ContainsKey(book))
        {
            return new NullToleranceBuilder();
        }

        var candidate = _initialToleranceForItem[book];

        switch (candidate)
        {
            case NormToleranceBuilder norm:
                // The nested initializers set values on the sub-objects the new builder already
                // holds instead of sharing the template's sub-objects.
                return new NormToleranceBuilder
                {
                    Distance = { Value = norm.Distance.Value, Enabled = norm.Distance.Enabled },
                    Warning = { Enabled = norm.Warning.Enabled, Value = norm.Warning.Value }
                };
            case UpperLowerToleranceBuilder upperLower:
                return new UpperLowerToleranceBuilder
                {
                    Upper = { Value = upperLower.Upper.Value, Enabled = upperLower.Upper.Enabled, CanEdit = upperLower.Upper.CanEdit },
                    Lower = { Value = upperLower.Lower.Value, Enabled = upperLower.Lower.Enabled, CanEdit = upperLower.Lower.CanEdit },
                    Warning = { Enabled = upperLower.Warning.Enabled, Value = upperLower.Warning.Value },
                    Target = { Enabled = upperLower.Target.Enabled, Value = upperLower.Target.Value }
                };
            case EllipseToleranceBuilder ellipse:
                return new EllipseToleranceBuilder
                {
                    AxisLength = { AxisL = ellipse.AxisLength.AxisL, AxisA = ellipse.AxisLength.AxisA, AxisB = ellipse.AxisLength.AxisB, CenterPositionL = ellipse.AxisLength.CenterPositionL, CenterPositionA = ellipse.AxisLength.CenterPositionA, CenterPositionB = ellipse.AxisLength.CenterPositionB, Enabled = ellipse.AxisLength.Enabled, CanEdit = ellipse.AxisLength.CanEdit },
                    Warning = { Enabled = ellipse.Warning.Enabled, Value = ellipse.Warning.Value }
                };
            // Reached when a template's type is none of the three handled above.
            default:
                return new NullToleranceBuilder();
        }
    }
}
