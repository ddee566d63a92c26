/*
 * Holds the three settings that describe how a shape's outline is drawn: a line style, a color and
 * a size given as an HtNumericalValue. The properties read and write their fields directly, with
 * no change notification and no validation, so a null size is stored as given.
 */
using System.Drawing;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtShapeLine
    {
        HtLineStyle
            _style;

        Color
            _color;

        HtNumericalValue
            _size;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HtShapeLine(HtLineStyle style, Color color, HtNumericalValue size)
        {
            // The constructor assigns through the properties and is the only one, so every
            // instance must be given all three values.
            Style = style;
            Color = color;
            Size = size;
        }

        //
        // ----- Properties
        //

        /// <summary>
        /// The line style (see <see cref="HtLineStyle"/>).
        /// </summary>
        public HtLineStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// The line color.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// The line size.
        /// </summary>
        public HtNumericalValue Size
        {
            get { return _size; }
            set { _size = value; }
        }
    }
}
