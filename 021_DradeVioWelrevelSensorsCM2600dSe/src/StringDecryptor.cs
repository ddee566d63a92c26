// Stands in for the obfuscator's hidden-string class (StringDecryptor.Get form); returns a placeholder naming the id, never the text.
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal static class StringDecryptor
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#15536".
        /// </summary>
        internal static string Get(int id)
        {
            return "#" + id;
        }
    }
}
