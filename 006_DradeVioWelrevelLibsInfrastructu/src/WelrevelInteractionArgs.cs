/*
 * Event data pairing an IWelrevelRequest with an Action callback. Both are plain settable
 * properties that stay null until assigned, and the Obsolete attribute flags every use of the
 * class.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using System;

    [Obsolete("Prism.Unityに移行するのでこのクラスは利用できなくなります")]
    public class WelrevelInteractionArgs : EventArgs
    {
        private IWelrevelRequest request;

        private Action callback;

        public IWelrevelRequest Request
        {
            get
            {
                return request;
            }
            set
            {
                request = value;
            }
        }

        public Action Callback
        {
            get
            {
                return callback;
            }
            set
            {
                callback = value;
            }
        }
    }
}
