/*
 * Exception type with no members of its own; it passes the message and optional ID string to
 * WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class FileLockApplicationException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public FileLockApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
