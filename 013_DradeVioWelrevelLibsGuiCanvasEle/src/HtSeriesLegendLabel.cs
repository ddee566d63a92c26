using System.Drawing;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Display settings for one series entry in a legend. The setters assign the fields directly
    /// and raise no property-change notification, so bound views are not told about later edits.
    /// </summary>
    public class HtSeriesLegendLabel : BindableBase
    {
        bool
            _visible;

        string
            _text;

        Color
            _textColor;

        /// <summary>
        /// A hidden label with empty text.
        /// </summary>
        public HtSeriesLegendLabel()
            : this(false, string.Empty)
        {
        }

        /// <summary>
        /// The text color defaults to black when no color is given.
        /// </summary>
        public HtSeriesLegendLabel(bool visible, string text)
        {
            Visible = visible;
            Text = text;
            TextColor = Color.Black;
        }

        /// <summary>
        /// Text is stored as given, including null.
        /// </summary>
        public HtSeriesLegendLabel(bool visible, string text, Color textColor)
        {
            Visible = visible;
            Text = text;
            TextColor = textColor;
        }

        /// <summary>
        /// The visibility of the label.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// The text of the label.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// The color of the label text.
        /// </summary>
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }
    }
}
