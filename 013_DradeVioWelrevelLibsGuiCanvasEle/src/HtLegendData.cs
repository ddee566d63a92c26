/*
 * Holds one immutable legend entry: line style and colour, marker style and colour, and text, all
 * set once by a constructor. The two shorter constructors build a marker-only or a line-only
 * entry. They pass None for the unused style and repeat the given colour in the unused colour
 * slot, so that slot is never left as the default empty Color.
 */
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtLegendData
    {
        private readonly HtLineStyle _lineStyle;
        private readonly Color _lineColor;
        private readonly HtMarkerStyle _markerStyle;
        private readonly Color _markerColor;
        private readonly String _text;

        /// <summary>
        /// No argument is checked; a null text is stored as null.
        /// </summary>
        public HtLegendData(HtLineStyle lineStyle, Color lineColor, HtMarkerStyle markerStyle, Color markerColor, String text)
        {
            this._lineStyle = lineStyle;
            this._lineColor = lineColor;
            this._markerStyle = markerStyle;
            this._markerColor = markerColor;
            this._text = text;
        }

        /// <summary>
        /// A marker-only legend entry: no line, the marker in the given colour.
        /// </summary>
        public HtLegendData(HtMarkerStyle markerStyle, Color markerColor, String text)
            : this(HtLineStyle.None, markerColor, markerStyle, markerColor, text)
        {
        }

        /// <summary>
        /// A line-only legend entry: no marker, the line in the given colour.
        /// </summary>
        public HtLegendData(HtLineStyle lineStyle, Color lineColor, String text)
            : this(lineStyle, lineColor, HtMarkerStyle.None, lineColor, text)
        {
        }

        public HtLineStyle LineStyle
        {
            get
            {
                return _lineStyle;
            }
        }

        public Color LineColor
        {
            get
            {
                return _lineColor;
            }
        }

        public HtMarkerStyle MarkerStyle
        {
            get
            {
                return _markerStyle;
            }
        }

        public Color MarkerColor
        {
            get
            {
                return _markerColor;
            }
        }

        /// <summary>
        /// Read-only like the other properties; to change an entry, create a new HtLegendData.
        /// </summary>
        public String Text
        {
            get
            {
                return _text;
            }
        }
    }
}
