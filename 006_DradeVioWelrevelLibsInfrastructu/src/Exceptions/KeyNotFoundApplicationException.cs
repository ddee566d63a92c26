
/*
 * Exception type that only forwards message and optional ID string to
 * WelrevelApplicationException.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class KeyNotFoundApplicationException : WelrevelApplicationException
	{
		public KeyNotFoundApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
