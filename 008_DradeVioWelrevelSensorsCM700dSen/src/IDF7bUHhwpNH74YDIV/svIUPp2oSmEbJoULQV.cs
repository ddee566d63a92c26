// Stands in for the obfuscator's hidden-string class (namespace form); returns a placeholder naming the id, never the text.
namespace IDF7bUHhwpNH74YDIV
{
    internal static class svIUPp2oSmEbJoULQV
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#17891".
        /// </summary>
        internal static string C0g6cNfKm(int id)
        {
            return "#" + id;
        }
    }
}
