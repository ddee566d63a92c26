using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Tab item of the application's setting windows; its header is set through WelrevelText.
    /// </summary>
    public class WelrevelTabItem1 : TabItem
    {
        /// <summary>
        /// Header text, as given (already translated by the caller).
        /// </summary>
        public string WelrevelText
        {
            get { return Header as string; }
            set { Header = value; }
        }
    }
}
