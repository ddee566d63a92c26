using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Text block whose text is set through WelrevelText.
    /// </summary>
    public class WelrevelTextBlock : TextBlock
    {
        /// <summary>
        /// Text shown, as given (already translated by the caller).
        /// </summary>
        public string WelrevelText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
