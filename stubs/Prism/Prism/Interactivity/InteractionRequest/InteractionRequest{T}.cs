// Stands in for InteractionRequest<T>, IInteractionRequest and InteractionRequestedEventArgs of Prism.Interactivity.InteractionRequest.
using System;

namespace Prism.Interactivity.InteractionRequest
{
    /// <summary>
    /// A request for an interaction, raised by view models and handled by views.
    /// </summary>
    public interface IInteractionRequest
    {
        /// <summary>Raised when an interaction is requested.</summary>
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    /// <summary>
    /// The arguments of <see cref="IInteractionRequest.Raised"/>.
    /// </summary>
    public class InteractionRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments with the context and the callback to call when the interaction ends.
        /// </summary>
        public InteractionRequestedEventArgs(INotification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        /// <summary>Gets the context of the interaction.</summary>
        public INotification Context { get; private set; }

        /// <summary>Gets the callback to call when the interaction ends.</summary>
        public Action Callback { get; private set; }
    }

    /// <summary>
    /// Requests an interaction; the handler of <see cref="Raised"/> calls the callback when it is done.
    /// </summary>
    public class InteractionRequest<T> : IInteractionRequest
        where T : INotification
    {
        /// <inheritdoc/>
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        /// <summary>
        /// Raises the request with an empty callback.
        /// </summary>
        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        /// <summary>
        /// Raises the request; <paramref name="callback"/> gets the context when the interaction ends.
        /// </summary>
        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback?.Invoke(context)));
        }
    }
}
