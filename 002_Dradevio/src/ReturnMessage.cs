/*
 * Holds an integer error code and a list of error messages.
 */
using System.Collections.Generic;

namespace Dradevio
{
    public class ReturnMessage
    {
        public int errorCode { get; set; }

        public List<string> errorMessage { get; set; }

        public ReturnMessage()
        {
            // Starts empty rather than null, so messages can be added at once.
            errorMessage = new List<string>();
        }
    }
}
