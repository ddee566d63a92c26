/*
 * Pairs a System.Drawing.Color with two flags, ShowNoColorButton and ShowAlphaChannel, and
 * converts implicitly to and from Color.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class WelrevelColor
    {
        private System.Drawing.Color _value;
        /// <summary>
        /// Backs ShowNoColorButton.
        /// </summary>
        private bool _noColorButton;
        private bool _showAlphaChannel;

        public WelrevelColor(System.Drawing.Color value, bool showNoColorButton = false, bool showAlphaChannel = true)
        {
            Value = value;
            ShowNoColorButton = showNoColorButton;
            ShowAlphaChannel = showAlphaChannel;
        }

        public System.Drawing.Color Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool ShowNoColorButton
        {
            get { return _noColorButton; }
            set { _noColorButton = value; }
        }

        public bool ShowAlphaChannel
        {
            get { return _showAlphaChannel; }
            set { _showAlphaChannel = value; }
        }

        public static implicit operator WelrevelColor(Color value)
        {
            // A plain Color converts with the defaults: ShowNoColorButton false and
            // ShowAlphaChannel true.
            return new WelrevelColor(value);
        }

        public static implicit operator Color(WelrevelColor color)
        {
            // Converting back keeps only the color and drops both flags; Color is a struct, so the
            // caller gets a copy.
            return color.Value;
        }
    }
}
