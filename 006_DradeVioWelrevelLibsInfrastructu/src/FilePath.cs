/*
 * A value type that wraps a path string together with an extension hint and a list of filter
 * hints, and converts implicitly to and from string.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public struct FilePath
    {
        private string _value;
        private string _extensionHint;
        private readonly List<string> _filtersHint;

        public FilePath(string path)
        {
            // A struct constructor must assign every field before it calls property setters, so
            // the fields are set to null first.
            _value = null;
            _extensionHint = null;
            _filtersHint = null;
            Value = path;
            ExtensionHint = string.Empty;
            // Copies of the struct share this list, so adding to FiltersHint on one copy shows in
            // all of them; default(FilePath) leaves it null.
            _filtersHint = new List<string>();
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ExtensionHint
        {
            get { return _extensionHint; }
            set { _extensionHint = value; }
        }

        public List<string> FiltersHint
        {
            get { return _filtersHint; }
        }

        public static implicit operator FilePath(string path)
        {
            return new FilePath(path);
        }

        public static implicit operator string(FilePath p)
        {
            return p.Value;
        }
    }
}
