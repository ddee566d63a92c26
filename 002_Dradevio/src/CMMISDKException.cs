/*
 * Defines an exception that carries an ExceptionCode value; neither constructor passes a message
 * to the base exception.
 */
using System;

namespace Dradevio
{
    public class CMMISDKException : System.Exception
    {
        public ExceptionCode Code { get; set; }

        public CMMISDKException() : base()
        {
        }

        public CMMISDKException(ExceptionCode code) : base()
        {
            this.Code = code;
        }
    }
}
