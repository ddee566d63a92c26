using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelLogicException
    /// </summary>
    public class WelrevelLogicException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WelrevelLogicException" /> class.
        /// </summary>
        /// <param name="message">The message related to the error.</param>
        public WelrevelLogicException(string message) : base(message)
        {
        }
    }
}
