/*
 * Converts strings to and from bytes for colorimeter communication with one fixed encoding per
 * instance, under a display name. Only the two static instances can exist because the constructor
 * is private. Each instance builds its Encoding on first use, so a failing GetEncoding(932)
 * surfaces at the first conversion, not when the type loads.
 */
using System;
using System.Text;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 測色機との通信で文字列に使う文字コード
    /// </summary>
    public sealed class SensorStringCharSet
    {
        /// <summary>
        /// ASCII
        /// </summary>
        public static readonly SensorStringCharSet ASCII = new SensorStringCharSet("ASCII", () => Encoding.ASCII);

        /// <summary>
        /// Shift_JIS (コードページ932)
        /// </summary>
        public static readonly SensorStringCharSet CP932 = new SensorStringCharSet("CP932", () => Encoding.GetEncoding(932));

        private readonly string _name;

        /// <summary>
        /// Lazy's default mode runs the factory once across threads and rethrows a cached factory
        /// exception on every later access.
        /// </summary>
        private readonly Lazy<Encoding> _encoding;

        private SensorStringCharSet(string name, Func<Encoding> encoding)
        {
            _name = name;
            _encoding = new Lazy<Encoding>(encoding);
        }

        /// <summary>
        /// 文字列をバイト配列へ変換します
        /// </summary>
        /// <param name="s">文字列</param>
        /// <returns>バイト配列</returns>
        public byte[] GetBytes(string s)
        {
            // Unmappable characters go through the encoding's fallback; for example, ASCII turns
            // "é" into "?".
            return _encoding.Value.GetBytes(s);
        }

        /// <summary>
        /// バイト配列を文字列へ変換します
        /// </summary>
        /// <param name="bytes">バイト配列</param>
        /// <returns>文字列</returns>
        public string GetString(byte[] bytes)
        {
            // Decodes the whole array; ASCII maps bytes above 0x7F to "?".
            return _encoding.Value.GetString(bytes);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Returns the given name, such as "CP932", not the encoding's web name.
            return _name;
        }
    }
}
