// Stands in for the obfuscator's other hidden-string call forms in this part; each returns a placeholder naming the id, never the text.
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal static class StringDecryptor
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#5220".
        /// </summary>
        internal static string Decrypt(int id)
        {
            return "#" + id;
        }
    }

    internal static class EncryptedStrings
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#6224".
        /// </summary>
        internal static string Get(int id)
        {
            return "#" + id;
        }
    }

    internal static class StringDecoder
    {
        /// <summary>
        /// Returns a placeholder that names the string id, such as "#5948".
        /// </summary>
        internal static string Decode(int id)
        {
            return "#" + id;
        }
    }
}
