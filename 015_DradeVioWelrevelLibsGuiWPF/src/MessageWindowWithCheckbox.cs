using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///     Message window with a check box under the message
    /// </summary>
    public class MessageWindowWithCheckbox : MessageWindow
    {
        private readonly WelrevelCheckBox _checkBox;

        /// <summary>
        ///     Message window with check box constructor
        /// </summary>
        /// <param name="message">Message string to be displayed</param>
        /// <param name="checkBoxMessage">Text of the check box</param>
        /// <param name="title">Translation key of the title</param>
        /// <param name="isChecked">Initial state of the check box</param>
        /// <param name="icon">Kind of the message</param>
        /// <param name="buttons">Buttons to show</param>
        /// <param name="defaultButton">Default button</param>
        /// <param name="level">Level of the message</param>
        public MessageWindowWithCheckbox(string message, string checkBoxMessage, string title, bool isChecked,
                                         SystemIconEnum icon, WelrevelStandardButton buttons,
                                         WelrevelStandardButton defaultButton, MessageWindowRequest.MessageLevel level)
            : base(message, icon, buttons, defaultButton, level)
        {
            Title = TheGlobalization.Default.T(title);
            _checkBox = new WelrevelCheckBox { Content = checkBoxMessage, IsChecked = isChecked };
            addMessagePanel.Children.Add(_checkBox);
        }

        /// <summary>
        ///     Gets whether the check box is checked
        /// </summary>
        public bool IsChecked
        {
            get { return _checkBox.IsChecked == true; }
        }
    }
}
