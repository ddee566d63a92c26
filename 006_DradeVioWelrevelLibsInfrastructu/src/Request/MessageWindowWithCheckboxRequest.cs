namespace DradeVio.Welrevel.Libs.Infrastructure.Request
{
    /// <summary>
    /// Presentation class for asking questions with a message body and message box
    /// </summary>
    public class MessageWindowWithCheckboxRequest : IWelrevelRequest
    {
        private readonly string _message;
        private readonly string _checkboxMessage;
        private bool _isChecked;

        /// <summary>
        /// Message and CheckBoxMessage are fixed at construction. Only IsChecked can change
        /// afterwards, and it starts from initialCheck.
        /// </summary>
        public MessageWindowWithCheckboxRequest(string message, string checkBoxMessage, bool initialCheck)
        {
            _message = message;
            _checkboxMessage = checkBoxMessage;
            IsChecked = initialCheck;
        }

        /// <summary>
        /// Message to be displayed in the body
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Message to be displayed in the message box
        /// </summary>
        public string CheckBoxMessage
        {
            get { return _checkboxMessage; }
        }

        /// <summary>
        /// Indicates whether the message frame is checked or not.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
    }
}
