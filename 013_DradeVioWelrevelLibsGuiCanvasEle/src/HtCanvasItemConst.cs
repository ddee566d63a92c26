/*
 * Supplies a fixed list of the 19 canvas item codes, in the order they are listed here.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtCanvasItemConst
    {
        /// <summary>
        /// Returns the same list instance on every call, so a caller that adds or removes codes
        /// changes what all later callers see.
        /// </summary>
        static public List<CanvasItemCode> GetCanvasItemCodeList()
        {
            return _canvasItemCodeList;
        }

        /// <summary>
        /// Built once by the static initializer before first access; the order of entries is the
        /// order callers get.
        /// </summary>
        private static List<CanvasItemCode> _canvasItemCodeList = new List<CanvasItemCode>()
        {
            CanvasItemCode.DeltaLab,
            CanvasItemCode.Spectrum,
            CanvasItemCode.Lab,
            CanvasItemCode.TwoAxis,
            CanvasItemCode.Trend,
            CanvasItemCode.Histogram,
            CanvasItemCode.MultiChannel,
            CanvasItemCode.Xy,
            CanvasItemCode.DeltaHunterLab,
            CanvasItemCode.HunterLab,
            CanvasItemCode.StringLabel,
            CanvasItemCode.NumericLabel,
            CanvasItemCode.StatisticLabel,
            CanvasItemCode.Image,
            CanvasItemCode.PseudoColor,
            CanvasItemCode.DataList,
            CanvasItemCode.InformationLabel,
            CanvasItemCode.Line,
            CanvasItemCode.Rectangle
        };

    }
}
