

/*
 * Exception type that only forwards message and optional ID string to
 * WelrevelApplicationException.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class LimitMeasuredDataCountException : WelrevelApplicationException
	{
		public LimitMeasuredDataCountException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
