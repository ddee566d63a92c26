
/*
 * Exception type whose constructor passes message and ID string to WelrevelApplicationException.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class LicenseInvalidException : WelrevelApplicationException
	{
		public LicenseInvalidException(string message, string idString = "") : base(message, idString)
		{
		}
	}
}
