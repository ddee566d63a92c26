using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Requests a new interaction. When the raised event has been handled by Prism.Interactivity this implementation calls the callback. 
    /// </summary>
    /// <typeparam name="T">The type of the request.</typeparam>
    public class WelrevelInteractionRequest<T> : IWelrevelInteractionRequest
        where T : IWelrevelRequest
    {
        /// <summary>
        /// Raised when the request is raised.
        /// </summary>
        public event EventHandler<WelrevelInteractionArgs> Raised;

        /// <summary>
        /// Raises the Request event with an empty callback.
        /// </summary>
        /// <param name="request">The request that should be displayed.</param>
        public void Raise(T request)
        {
            // Passes a no-op callback so the handler's Callback invocation always has a delegate
            // to call.
            Raise(request, n => { });
        }

        /// <summary>
        /// Raises the request notification.
        /// </summary>
        /// <param name="request">The request that should be displayed.</param>
        /// <param name="callback">A callback that will be call after the interaction is completed.</param>
        public void Raise(T request, Action<T> callback)
        {
            // With no subscriber the request is dropped and the callback never runs.
            if (Raised != null)
            {
                // The callback is wrapped so the handler calls it without arguments; the request
                // passed to Raise is handed back to it, and a null callback is skipped.
                WelrevelInteractionArgs args = new WelrevelInteractionArgs { Request = request, Callback = () => callback?.Invoke(request) };
                Raised(this, args);
            }
        }
    }
}
