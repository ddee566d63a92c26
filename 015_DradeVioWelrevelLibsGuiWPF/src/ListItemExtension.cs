/*
 * Gets the "selected" display text for any IListItem by choosing a per-type overload at run time.
 * The public extension casts the item to dynamic, so the ToDispName_ overload matching the item's
 * concrete type is picked when the call runs. Each overload just returns that type's own
 * DispString_Selected result, so all the formatting lives in the item classes.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    public static class ListItemExtension
    {
        public static string ToDispName(this IListItem i)
        {
            // The dynamic cast moves overload resolution to run time. An item whose type matches
            // none of the overloads below makes this call throw instead of failing at compile
            // time.
            return ToDispName_((dynamic)i);
        }

        /// <summary>
        /// The overloads share one body, but each needs its own static type to reach
        /// DispString_Selected. Any new IListItem type must get an overload here, or ToDispName
        /// cannot bind it.
        /// </summary>
        static string ToDispName_(SpectralListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(PropertyListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(ColorListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(MultiConditionColorListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(PhysicalListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(JudgeListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(GroupTraitListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(KsListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(UserEquationListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(UserDefInfoListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(DataTagListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(AutoAdjustListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(TargetNameListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(ColorObservationConditionListItem i)
        {
            return i.DispString_Selected();
        }
        static string ToDispName_(SignalColorListItem i)
        {
            return i.DispString_Selected();
        }
    }
}
