/*
 * Exception type whose constructor only forwards message and optional ID string to
 * WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class WrongFileContentException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public WrongFileContentException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
