using System;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Infrastructure.Request
{
    /// <summary>
    /// There was a problem with the operation and it will take effect after a certain period of time.
    /// Use when there is a certain standoff.
    /// 1) Operation Lock
    /// 2) Queue to prohibit operations
    /// 3) Notification that something is being processed (such as a modal dialog that has reached its set waiting time)
    ///
    /// Use scenarios.
    /// - When there is an action processing problem that is costly to redo due to a DB read-write conflict.
    /// - When there is a step wait time.
    /// - When it is decided not to generate a new message window (MessageWindowRequest) even after the wait time has passed after a certain processing is done.
    /// </summary>
    public class WelrevelProcessingRequest : IWelrevelRequest
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public ICommand Command { get; set; }

        /// <summary>
        /// Null until SetResponse is called, so GetResponse returns null before then.
        /// </summary>
        private Response _response;

        public void SetResponse(Response response)
        {
            _response = response;
        }

        public Response GetResponse()
        {
            return _response;
        }

        public class Response
        {
            private readonly Exception _exception;

            public Response() : this(null)
            {
            }

            public Response(Exception exception)
            {
                _exception = exception;
            }

            public Exception Exception { get { return _exception; } }
            /// <summary>
            /// Success means only that no exception was given; the parameterless Response is
            /// therefore a success.
            /// </summary>
            public bool IsSuccess { get { return (Exception == null); } }
        }
    }
}
