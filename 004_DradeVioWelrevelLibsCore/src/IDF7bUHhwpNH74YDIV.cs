// Stands in for the obfuscator's hidden-string class (namespace form), for Core and the parts above it; returns a placeholder naming the id, never the text.
namespace IDF7bUHhwpNH74YDIV
{
    public static class svIUPp2oSmEbJoULQV
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#14304".
        /// </summary>
        public static string C0g6cNfKm(int id)
        {
            return "#" + id;
        }
    }
}
