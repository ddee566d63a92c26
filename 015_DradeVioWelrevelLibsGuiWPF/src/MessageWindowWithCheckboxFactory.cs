using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///  Provides a function that creates a MessageWindow object with Checkbox
    /// </summary>
    public static class MessageWindowWithCheckboxFactory
    {
        /// <summary>
        /// Constructs a MessageWindowWithCheckbox object based on the given request parameter
        /// </summary>
        /// <param name="request">interaction arguments</param>
        /// <returns>MessageWindowWithCheckbox object corresponding the the interaction args</returns>
        public static MessageWindowWithCheckbox CreateMessageWindowWithCheckbox(MessageWindowWithCheckboxRequest request)
        {
            // Needs Application.Current.MainWindow as owner, so call it where that window exists.
            // request.IsChecked sets the initial checkbox state. The title key is fixed, and Ok is
            // the only button.
            return new MessageWindowWithCheckbox(request.Message, request.CheckBoxMessage, "IDS_MESSAGEWINDOW_WITHCHECKBOX_TITLE_DEFAULT", request.IsChecked, SystemIconEnum.Question, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.Medium)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
        }

        /// <summary>
        /// Creates a window with check box, shows it and returns the check box state
        /// </summary>
        /// <param name="req"> interaction request params</param>
        /// <returns>checkbox checked true/false. Returns only checkbox IsChecked</returns>
        public static bool ShowMessageWithCheckbox(MessageWindowWithCheckboxRequest req)
        {
            MessageWindowWithCheckbox mesgWindow = CreateMessageWindowWithCheckbox(req);
            mesgWindow.ShowDialog();
            // The state is written back to the request whatever way the dialog was closed, so the
            // caller's request holds the final choice.
            req.IsChecked = mesgWindow.IsChecked;
            return req.IsChecked;
        }
    }
}
