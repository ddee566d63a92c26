namespace DradeVio.Welrevel.Libs.Infrastructure
{

    /// <summary>
    /// WelrevelOverCapacityDataException
    /// </summary>
    public class WelrevelOverCapacityDataException : WelrevelRuntimeException
    {
        /// <summary>
        /// WelrevelOverCapacityDataException construct
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="idString"></param>
        public WelrevelOverCapacityDataException(string message, string idString = "") : base(message)
        {
        }

        /// <summary>
        /// Gets error id value
        /// </summary>
        public string IDString { get { return "overcapacitydata"; } }
        
    }
}
