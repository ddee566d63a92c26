/*
 * A runtime exception that carries a settable identifier string beside its message; the identifier
 * defaults to empty when none is passed.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class WelrevelApplicationException : WelrevelRuntimeException
    {
        private string _idString;
        public WelrevelApplicationException(string message, string idString = "")
            : base(message)
        {
            _idString = string.Empty;
            _idString = idString;
        }

        public string IDString
        {
            get { return _idString; }
            set { _idString = value; }
        }
    }
}
