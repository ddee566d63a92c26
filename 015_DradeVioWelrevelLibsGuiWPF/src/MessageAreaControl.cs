using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///     Detail area of a sensor message: the instrument's error code and its own message
    /// </summary>
    public class MessageAreaControl : UserControl
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="errorCode">Error code of the instrument</param>
        /// <param name="sensorMessage">Message of the instrument</param>
        public MessageAreaControl(string errorCode, string sensorMessage)
        {
            var panel = new StackPanel();
            panel.Children.Add(new WelrevelTextBlock { WelrevelText = errorCode });
            panel.Children.Add(new WelrevelTextBlock { WelrevelText = sensorMessage });
            Content = panel;
        }
    }
}
