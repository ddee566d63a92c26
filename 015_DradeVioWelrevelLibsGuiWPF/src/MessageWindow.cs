using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///     Message window: a message with the system icon of its kind and the requested buttons.
    ///     Further content goes into addMessagePanel.
    /// </summary>
    public class MessageWindow : MessageWindowWithImage
    {
        /// <summary>
        ///     Message window constructor
        /// </summary>
        /// <param name="message">Message string to be displayed</param>
        /// <param name="icon">Kind of the message, shown as its system icon</param>
        /// <param name="buttons">Buttons to show</param>
        /// <param name="defaultButton">Default button</param>
        /// <param name="level">Level of the message</param>
        public MessageWindow(string message,
                             SystemIconEnum icon,
                             WelrevelStandardButton buttons = WelrevelStandardButton.OK,
                             WelrevelStandardButton defaultButton = WelrevelStandardButton.None,
                             MessageWindowRequest.MessageLevel level = MessageWindowRequest.MessageLevel.Medium)
            : base(message, GetIconBitmap(icon), buttons, defaultButton)
        {
            Level = level;
        }

        /// <summary>
        ///     Gets the level of the message
        /// </summary>
        public MessageWindowRequest.MessageLevel Level { get; }

        private static Bitmap GetIconBitmap(SystemIconEnum icon)
        {
            switch (icon)
            {
                case SystemIconEnum.Info:
                    return SystemIcons.Information.ToBitmap();
                case SystemIconEnum.Question:
                    return SystemIcons.Question.ToBitmap();
                case SystemIconEnum.Warning:
                    return SystemIcons.Warning.ToBitmap();
                default:
                    return SystemIcons.Error.ToBitmap();
            }
        }
    }
}
