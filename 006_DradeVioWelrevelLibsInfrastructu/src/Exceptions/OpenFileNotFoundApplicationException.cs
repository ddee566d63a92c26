/*
 * Exception type with no members of its own; the message and optional ID string go to
 * WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class OpenFileNotFoundApplicationException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public OpenFileNotFoundApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
