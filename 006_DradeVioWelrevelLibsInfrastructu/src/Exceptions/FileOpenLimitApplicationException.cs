/*
 * Exception type that adds nothing beyond its base; the message and optional ID string go straight
 * to WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class FileOpenLimitApplicationException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public FileOpenLimitApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
