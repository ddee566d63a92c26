// Stands in for the obfuscator's hidden-string class (encoded-text and key form); returns a placeholder naming the key, never the text.
namespace DradeVio.Welrevel.Libs.Core
{
    internal static class FDAqgawYipfmpcul1e
    {
        /// <summary>
        /// Returns a placeholder that names the key, such as "#3071322448"; the encoded text is not decoded.
        /// </summary>
        internal static string Lw1RZbsUJRdgxOxeq0(string encoded, long key)
        {
            return "#" + key;
        }
    }
}
