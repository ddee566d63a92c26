// Stands in for INotification, Notification, IConfirmation and Confirmation of Prism.Interactivity.InteractionRequest.
namespace Prism.Interactivity.InteractionRequest
{
    /// <summary>
    /// A notification with a title and content.
    /// </summary>
    public interface INotification
    {
        /// <summary>Gets or sets the title.</summary>
        string Title { get; set; }

        /// <summary>Gets or sets the content.</summary>
        object Content { get; set; }
    }

    /// <summary>
    /// A notification with a title and content.
    /// </summary>
    public class Notification : INotification
    {
        /// <inheritdoc/>
        public string Title { get; set; }

        /// <inheritdoc/>
        public object Content { get; set; }
    }

    /// <summary>
    /// A notification the user confirms or declines.
    /// </summary>
    public interface IConfirmation : INotification
    {
        /// <summary>Gets or sets whether the user confirmed.</summary>
        bool Confirmed { get; set; }
    }

    /// <summary>
    /// A notification the user confirms or declines.
    /// </summary>
    public class Confirmation : Notification, IConfirmation
    {
        /// <inheritdoc/>
        public bool Confirmed { get; set; }
    }
}
