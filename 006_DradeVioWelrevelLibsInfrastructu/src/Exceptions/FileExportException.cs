/*
 * Exception type for export failures, passing message and identifier text to its base.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
    public class FileExportException : WelrevelApplicationException
    {
        public FileExportException(string message, string idString="") : base(message, idString) { }
    }
}
