/*
 * Exception type that adds nothing beyond its base; its constructor forwards the message and
 * optional ID string to WelrevelApplicationException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	public class SaveDirectoryNotFoundApplicationException : WelrevelApplicationException
	{
		/// <param name="idString">Exception ID</param>
		public SaveDirectoryNotFoundApplicationException(string message, string idString = "") :
			base(message, idString)
		{

		}
	}
}
