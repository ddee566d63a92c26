using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// WorkingTargetにTargetIdが無い
    /// </summary>
    public class NoParentTargetForWorkingTargetException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public NoParentTargetForWorkingTargetException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
