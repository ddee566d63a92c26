/*
 * Describes one chart marker: its position, style, size, main and outer colour, and optional label
 * text. All are held in plain read/write properties with no validation or change notification.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using System.Drawing;

    public class HtMarkerPoint
    {
        #region Private member variables
        private HtPoint point;
        private HtMarkerStyle markerStyle;
        private double size;
        private Color color;
        private Color outerColor;
        private string labelText;
        #endregion Private member variables

        #region Public Properties

        /// <summary>
        /// Values are stored exactly as given; a negative or NaN size and a null label text are all
        /// accepted.
        /// </summary>
        public HtMarkerPoint(HtPoint point, HtMarkerStyle markerStyle, double size, Color color, Color outerColor, string labelText)
        {
            Point = point;
            MarkerStyle = markerStyle;
            Size = size;
            Color = color;
            OuterColor = outerColor;
            LabelText = labelText;
        }

        /// <summary>
        /// A marker without label text.
        /// </summary>
        public HtMarkerPoint(HtPoint point, HtMarkerStyle markerStyle, double size, Color color, Color outerColor)
            : this(point, markerStyle, size, color, outerColor, string.Empty)
        {
        }

        /// <summary>
        /// HtPoint is a struct, so this getter returns a copy. Writing marker.Point.X = 2.0 does
        /// not compile. Moving a marker means assigning a whole new value, e.g. marker.Point = new
        /// HtPoint(2.0, 5.0).
        /// </summary>
        public HtPoint Point
        {
            get
            {
                return point; 
            }
            set
            {
                point = value;
            }
        }
        public HtMarkerStyle MarkerStyle
        {
            get
            {
                return markerStyle;
            }
            set
            {
                markerStyle = value;
            }
        }
        public double Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
        /// <summary>
        /// System.Drawing.Color is a struct, so the marker keeps its own copy of the value it was
        /// given.
        /// </summary>
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        public Color OuterColor
        {
            get
            {
                return outerColor;
            }
            set
            {
                outerColor = value;
            }
        }
        public string LabelText
        {
            get
            {
                return labelText;
            }
            set
            {
                labelText = value;
            }
        }

        #endregion Public Properties

    }
}
