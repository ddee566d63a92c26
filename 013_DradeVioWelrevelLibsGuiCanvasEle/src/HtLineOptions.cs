/*
 * Stores a line's style, colour and size as plain mutable values, with no change notification and
 * no check on the size.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtLineOptions
    {
        private HtLineStyle _style;
        private Color _color;
        private double _size;

        /// <summary>
        /// HtConstantLineSeries copies these three values into its own instance, so later changes
        /// to this object are not seen by the series.
        /// </summary>
        public HtLineOptions(HtLineStyle style, Color color, double size)
        {
            this.Style = style;
            this.Color = color;
            this.Size = size;
        }

        public HtLineStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public double Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
    }
}
