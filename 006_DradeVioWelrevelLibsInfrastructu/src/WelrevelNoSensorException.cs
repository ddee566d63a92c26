namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelNoSensorException
    /// </summary>
    public class WelrevelNoSensorException : WelrevelApplicationException
    {
        /// <summary>
        /// WelrevelNoSensorException construct
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="idString">modal id string</param>
        public WelrevelNoSensorException(string message, string idString = "") : base(message, idString)
        {
            // The idString argument goes to the base class; this private field is always set to an
            // empty string and is not read in this class.
            _idString = string.Empty;
        }

        /// <summary>
        /// Error Id string
        /// </summary>
        private string _idString;
    }
}
