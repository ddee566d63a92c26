/*
 * Holds string constants, each equal to its own name, that label color-value components for use as
 * text keys.
 */
namespace Dradevio
{
    public class CommonDefine
    {
        // DataId 扱い
        public const string L = "L";
        /// <summary>
        /// Because C# names and ordinal string comparison are case-sensitive, lowercase x and y
        /// stay separate from uppercase X and Y, both as identifiers and as key values.
        /// </summary>
        public const string a = "a";
        public const string b = "b";
        public const string C = "C";
        public const string H = "H";
        public const string HL = "HL";
        public const string Ha = "Ha";
        public const string Hb = "Hb";
        public const string X = "X";
        public const string Y = "Y";
        public const string Z = "Z";
        public const string x = "x";
        public const string y = "y";
        public const string MslC = "MslC";
        public const string MslH = "MslH";
        public const string MslV = "MslV";
    }
}
