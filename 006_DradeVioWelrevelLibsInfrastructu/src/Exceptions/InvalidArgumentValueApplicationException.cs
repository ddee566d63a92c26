/*
 * Exception type with no members of its own; its constructor forwards the message and optional ID
 * string to WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class InvalidArgumentValueApplicationException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public InvalidArgumentValueApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
