namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelInvalidUserEquationException
    /// </summary>
    public class WelrevelInvalidUserEquationException : WelrevelRuntimeException
    {
        /// <summary>
        /// WelrevelInvalidUserEquationException construct
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="idString">updated uservalue</param>
        public WelrevelInvalidUserEquationException(string message, string idString = "") : base(message)
        {
        }

        /// <summary>
        /// Gets error id value
        /// </summary>
        public string IDString { get { return "invalidinput"; } }
        
    }
}
