/*
 * Stores a frequency, an HtPoint built from x and y, and a label alignment, all set once in the
 * constructor and exposed through read-only properties.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class BoundData
    {
        public enum LabelAlignment
        {
            None,
            LeftBottom,
            LeftTop,
            LeftBaseline,
            RightTop
        }

        private readonly int _frequency;
        private readonly HtPoint _htPoint;
        private readonly LabelAlignment _alignment;

        public int Frequency => _frequency;

        public HtPoint Point => _htPoint;

        public LabelAlignment Alignment => _alignment;

        /// <summary>
        /// Alignment falls back to None when omitted, and x and y are wrapped into a new HtPoint
        /// here.
        /// </summary>
        public BoundData(int frequency, double x, double y, LabelAlignment alignment = LabelAlignment.None)
        {
            _frequency = frequency;
            _alignment = alignment;
            _htPoint = new HtPoint(x, y);
        }
    }
}
