using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
    /// <summary>
    /// Something wrong with the file.
    /// </summary>
    public class DocumentNotFoundException : WelrevelApplicationException
    {
        /// <summary>
        /// idString defaults to empty; both arguments go unchanged to WelrevelApplicationException.
        /// </summary>
        public DocumentNotFoundException(String message, String idString = "") : base(message, idString) { }
    }
}
