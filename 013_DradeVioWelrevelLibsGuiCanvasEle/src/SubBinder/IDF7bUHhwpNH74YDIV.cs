// Stands in for the obfuscator's hidden-string class (class form); returns a placeholder naming the id, never the text.
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    internal static class IDF7bUHhwpNH74YDIV
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#17891".
        /// </summary>
        internal static string svIUPp2oSmEbJoULQV(int id)
        {
            return "#" + id;
        }
    }
}
