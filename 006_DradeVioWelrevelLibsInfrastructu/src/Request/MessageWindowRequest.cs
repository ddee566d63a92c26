namespace DradeVio.Welrevel.Libs.Infrastructure.Request
{
    /// <summary>
    /// Processing in anticipation of standoff.
    /// 1) System message screen (error, warning, confirmation message)
    /// 2) User choice: Collective input at the end, immediate notification after input.
    ///
    /// Use scenarios:
    /// - When there is a complicated problem I don't need to know.
    /// - When you know there are some problems with the operation and you are not sure if they are errors.
    /// - Display a guide for the next step in the process, as something needs to be resolved at this stage.
    /// - When you know that the operation will be processed, but you cannot stop it (e.g., communication with the opponent).
    /// </summary>
    public class MessageWindowRequest : IWelrevelRequest
    {
        /// <summary>
        /// A lower number means a higher severity: High is 0 and Low is 2, so comparisons on the
        /// numeric value run opposite to importance.
        /// </summary>
        public enum MessageLevel
        {
            /// <summary>Errors and warnings (the level of Error and Warning).</summary>
            High = 0,
            /// <summary>Confirmations and questions (the level of Confirmation and Question).</summary>
            Medium = 1,
            /// <summary>Information and progress notices.</summary>
            Low = 2,
        }

        /// <summary>
        /// Protected, so instances come only from the Confirmation, Question, Warning and Error
        /// factories or from a subclass such as SensorMessageWindowRequest. Each factory fixes the
        /// icon; callers choose only the text, buttons, default button and level.
        /// </summary>
        protected MessageWindowRequest(string message, SystemIconEnum icon, string title
                                        , WelrevelStandardButton buttons
                                        , WelrevelStandardButton defaultButton
                                        , MessageLevel messageLevel)
        {
            Message = message;
            WindowTitle = title;
            Icon = icon;
            Buttons = buttons;
            DefaultButton = defaultButton;
            Level = messageLevel;

            // ButtonResult always starts as None, so a reader sees None until something else sets
            // it.
            ButtonResult = WelrevelStandardButton.None;
        }

        public string WindowTitle { get; set; }

        public string Message { get; set; }

        public SystemIconEnum Icon { get; set; }

        public WelrevelStandardButton Buttons { get; set; }

        public WelrevelStandardButton DefaultButton { get; set; }

        public MessageLevel Level { get; set; }

        public WelrevelStandardButton ButtonResult { get; set; }

        /// <summary>
        /// Yes/No with No as the default button, so taking the default gives the negative answer.
        /// The level is Medium.
        /// </summary>
        public static MessageWindowRequest Confirmation(string message
                                                        , string title = "IDS_COMMON_CONFIRMATION"
                                                        , WelrevelStandardButton buttons = WelrevelStandardButton.YesNo
                                                        , WelrevelStandardButton defaultButton = WelrevelStandardButton.No
                                                        , MessageLevel messageLevel = MessageLevel.Medium)

        {
            return new MessageWindowRequest(message, SystemIconEnum.Question, title, buttons, defaultButton, messageLevel);
        }

        /// <summary>
        /// This has the same icon, title and level as Confirmation, but the default buttons are OK
        /// only.
        /// </summary>
        public static MessageWindowRequest Question(string message
                                                  , string title = "IDS_COMMON_CONFIRMATION"
                                                  , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                                  , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                                  , MessageLevel messageLevel = MessageLevel.Medium)
        {
            return new MessageWindowRequest(message, SystemIconEnum.Question, title, buttons, defaultButton, messageLevel);
        }

        /// <summary>
        /// Warning and Error both default to OK and MessageLevel.High; they differ only in icon and
        /// default title.
        /// </summary>
        public static MessageWindowRequest Warning(string message
                                                 , string title = "IDS_COMMON_WARNING"
                                                 , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                                 , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                                 , MessageLevel messageLevel = MessageLevel.High)
        {
            return new MessageWindowRequest(message, SystemIconEnum.Warning, title, buttons, defaultButton, messageLevel);
        }

        public static MessageWindowRequest Error(string message
                                               , string title = "IDS_COMMON_ERROR"
                                               , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                               , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                               , MessageLevel messageLevel = MessageLevel.High)
        {
            return new MessageWindowRequest(message, SystemIconEnum.Error, title, buttons, defaultButton, messageLevel);
        }
    }
}
