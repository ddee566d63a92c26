namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelOverIllObsNumberException
    /// </summary>
    public class WelrevelOverIllObsNumberException : WelrevelRuntimeException
    {
        /// <summary>
        /// WelrevelOverIllObsNumberException construct
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="idString"></param>
        public WelrevelOverIllObsNumberException(string message, string idString = "") : base(message)
        {
        }

        /// <summary>
        /// Gets error id value
        /// </summary>
        public string IDString { get { return "overillobs"; } }
        

    }

}
