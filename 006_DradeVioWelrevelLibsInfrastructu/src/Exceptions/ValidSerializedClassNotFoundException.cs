/*
 * Exception type with no members of its own; it passes the message and optional ID string to
 * WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class ValidSerializedClassNotFoundException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public ValidSerializedClassNotFoundException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
