/*
 * A class that wraps a mutable path string and converts implicitly to and from string; every
 * conversion from string allocates a new instance.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class FolderPath
    {
        private string _value;

        public FolderPath(string path)
        {
            Value = path;
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public static implicit operator FolderPath(string path)
        {
            return new FolderPath(path);
        }

        public static implicit operator string(FolderPath p)
        {
            return p.Value;
        }
    }
}
