/*
 * Maps each SpectralListItem.Type_t value to the matching set of plot items and resource titles,
 * so a caller picks a graph kind with one enum value and never touches the per-kind classes.
 * GetPlotItem and GetDiffPlotItem forward to the static getter of SpectralGraphPlotItemRef,
 * SpectralGraphPlotItemAbs or SpectralGraphPlotItemKbyS. The two title methods return the matching
 * resource, plain or difference. No state is kept here, and any value outside the three handled
 * cases throws ArgumentException carrying that value.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public static class SpectralGraphPlotItem
    {
        /// <summary>
        /// Returns the dictionary the per-kind class holds, not a new one, so for Absorbance every
        /// call yields the same instance and any change made through it reaches all callers.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem(SpectralListItem.Type_t selectPlotItem)
        {
            switch(selectPlotItem)
            {
                case SpectralListItem.Type_t.Spectral:
                    return SpectralGraphPlotItemRef.GetPlotItem();
                case SpectralListItem.Type_t.Absorbance:
                    return SpectralGraphPlotItemAbs.GetPlotItem();
                case SpectralListItem.Type_t.KbyS:
                    return SpectralGraphPlotItemKbyS.GetPlotItem();
                default:
                    throw new ArgumentException(string.Format("SpectralGraphPlotItem.GetPlotItem argument error.[{0}]", selectPlotItem));
            }
        }

        /// <summary>目標値差で使用する 折れ線グラフのデータ</summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem(SpectralListItem.Type_t selectPlotItem)
        {
            // Same dispatch as GetPlotItem but to the difference getters; for Absorbance the
            // result has the same keys as the plain set, so one key finds both the value item and
            // its difference item.
            switch(selectPlotItem)
            {
                case SpectralListItem.Type_t.Spectral:
                    return SpectralGraphPlotItemRef.GetDiffPlotItem();
                case SpectralListItem.Type_t.Absorbance:
                    return SpectralGraphPlotItemAbs.GetDiffPlotItem();
                case SpectralListItem.Type_t.KbyS:
                    return SpectralGraphPlotItemKbyS.GetDiffPlotItem();
                default:
                    throw new ArgumentException(string.Format("SpectralGraphPlotItem.GetPlotItem argument error.[{0}]", selectPlotItem));
            }
        }
        
        /// <summary>
        /// Pairs with GetPlotItem: pass the same Type_t to both so the title matches the plotted
        /// set.
        /// </summary>
        public static IDString GetPlotItemTite(SpectralListItem.Type_t selectPlotItem)
        {
            switch(selectPlotItem)
            {
                case SpectralListItem.Type_t.Spectral:
                    return Properties.Resources.PlotSpectralRef;
                case SpectralListItem.Type_t.Absorbance:
                    return Properties.Resources.PlotSpectralAbs;
                case SpectralListItem.Type_t.KbyS:
                    return Properties.Resources.PlotSpectralKbyS;
                default:
                    throw new ArgumentException(string.Format("SpectralGraphPlotItem.GetPlotItem argument error.[{0}]", selectPlotItem));
            }
        }
        
        /// <summary>
        /// Pairs with GetDiffPlotItem the same way, returning the difference title for the chosen
        /// kind.
        /// </summary>
        public static IDString GetDiffPlotItemTite(SpectralListItem.Type_t selectPlotItem)
        {
            switch(selectPlotItem)
            {
                case SpectralListItem.Type_t.Spectral:
                    return Properties.Resources.PlotSpectralRefDiff;
                
                case SpectralListItem.Type_t.Absorbance:
                    return Properties.Resources.PlotSpectralAbsDiff;
                
                case SpectralListItem.Type_t.KbyS:
                    return Properties.Resources.PlotSpectralKbySDiff;

                default:
                    throw new ArgumentException(string.Format("SpectralGraphPlotItem.GetPlotItem argument error.[{0}]", selectPlotItem));
            }
        }
    }
}
