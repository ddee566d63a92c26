// Stands in for the obfuscator's hidden-string class; returns a placeholder naming the id, never the text.
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    internal static class epgHVgpaKBF
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#14".
        /// </summary>
        internal static string Oiv2NbXEe(string id)
        {
            return "#" + id;
        }
    }
}
