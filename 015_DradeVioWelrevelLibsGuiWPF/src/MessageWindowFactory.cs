using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///     Provides a function that creates a MessageWindow object
    /// </summary>
    public static class MessageWindowFactory
    {
        /// <summary>
        ///     Constructs a MessageWindow object based on the class of the given interaction args request parameter
        /// </summary>
        /// <param name="args">interaction arguments</param>
        /// <returns>MessageWindow object corresponding the the interaction args</returns>
        public static MessageWindow CreateMessageWindow(WelrevelInteractionArgs args)
        {
            // Checked before MessageWindowRequest so a request matching both types still gets the
            // sensor detail panel. A null Request fails both "is" tests and falls through to the
            // assertion below.
            if (args.Request is SensorMessageWindowRequest)
            {
                SensorMessageWindowRequest request = args.Request as SensorMessageWindowRequest;
                // ReSharper disable once PossibleNullReferenceException
                WelrevelAssert.Assert(
                    request != null,
                        "interaction request must not be null" /* DEBUG_ONLY */,
                            "MessageWindowFactory::CreateMessageWindow");
                // The nested initializer runs after the constructor and adds to the panel's
                // existing Children collection rather than replacing it.
                return new MessageWindow(request.Message, request.Icon, request.Buttons, request.DefaultButton, request.Level)
                {
                    addMessagePanel =
                    {
                        Children =
                        {
                            new MessageAreaControl(request.ErrorCode, request.SensorMessage),
                        },
                    },
                };
            }
            else if (args.Request is MessageWindowRequest)
            {
                MessageWindowRequest request = args.Request as MessageWindowRequest;
                // ReSharper disable once PossibleNullReferenceException
                WelrevelAssert.Assert(
                    request != null,
                        "interaction request must not be null" /* DEBUG_ONLY */,
                            "MessageWindowFactory::CreateMessageWindow");
                return new MessageWindow(request.Message, request.Icon, request.Buttons, request.DefaultButton, request.Level);
            }

            // Any other request type reaches here. If the assertion does not stop execution, the
            // method returns null, so callers must handle a null window.
            WelrevelAssert.Assert(
                false,
                    "MessageWindowFactory::CreateMessageWindow. Not supported interactionrequest type." /* DEBUG_ONLY */,
                        "MessageWindowFactory::CreateMessageWindow");
            return null;
        }

        /// <summary>
        ///     Shows error box
        /// </summary>
        /// <param name="message">Message of Message window</param>
        /// <param name="owner">Owner of Message window</param>
        /// <param name="title">title of Message window. Message window doesn't have title if string is null</param>
        public static void ShowErrorMessage(string message, Window owner, string title = "IDS_COMMON_ERROR")
        {
            // Ok is both the only button and the default. The title goes through TheGlobalization,
            // so the default value is a resource key, not display text.
            var window = new MessageWindow(
                message,
                    SystemIconEnum.Error,
                        WelrevelStandardButton.OK,
                            WelrevelStandardButton.OK,
                                MessageWindowRequest.MessageLevel.Medium)
                            {
                Title = TheGlobalization.Default.T(title),
                Owner = owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            // Blocks until the box closes. The result is not needed because Ok is the only choice.
            window.ShowDialog();
        }

        /// <summary>
        ///     Shows information box
        /// </summary>
        /// <param name="message">Message of Message window</param>
        /// <param name="owner">Owner of Message window</param>
        /// <param name="title">title of Message window. Message window doesn't have title if string is null</param>
        public static void ShowInfoMessage(string message, Window owner, string title = "IDS_MESSAGEWINDOW_INFO_TITLE_DEFAULT")
        {
            // Same setup as ShowErrorMessage; only the icon and the default title key differ.
            var window = new MessageWindow(
                message,
                    SystemIconEnum.Info,
                        WelrevelStandardButton.OK,
                            WelrevelStandardButton.OK,
                                MessageWindowRequest.MessageLevel.Medium)
                            {
                Title = TheGlobalization.Default.T(title),
                Owner = owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            window.ShowDialog();
        }
    }
}
