namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Notification
    /// </summary>
    public class WelrevelNotification : IWelrevelRequest
    {
        /// <summary>
        /// Message
        /// </summary>
        private readonly string message;

        /// <summary>
        /// Notification
        /// </summary>
        /// <param name="message">message</param>
        public WelrevelNotification(string message)
        {
            // The text is fixed at construction; Message has no setter.
            this.message = message;
        }

        /// <summary>
        /// Gets Message
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }
    }

}
