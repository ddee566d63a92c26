/*
 * Serializes an int command parameter as ASCII decimal text, unpadded, zero-padded or space-padded
 * to a fixed width, and parses it back. The factories choose the format. The includeMinus option
 * lets a negative zero-padded value keep its field width by having the sign take the place of one
 * digit. FromPacket stores the parsed number through the base Value setter, so range checks apply.
 */
using System;
using System.Globalization;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    public class IntCommandParameter : SerialCommandParameter_t<int>
    {
        private readonly string _format;

        private readonly bool _includeMinus;

        public static IntCommandParameter Create(string name = "")
        {
            return new IntCommandParameter(name);
        }

        public static IntCommandParameter CreateFixedLength(int length, bool includeMinus = false, string name = "")
        {
            return new IntCommandParameter(length, name, false, includeMinus);
        }
        public static IntCommandParameter CreateSpaceFixedLength(int length, bool includeMinus = false, string name = "")
        {
            return new IntCommandParameter(length, name, true, includeMinus);
        }

        private IntCommandParameter(int length, string name = "", bool padSpace = false, bool includeMinus = false) : base(name)
        {
            if (padSpace)
            {
                // Produces an alignment format such as {0, 4}, which right-aligns with spaces, so
                // 5 becomes "   5".
                _format = string.Format("{{0, {0}}}", length);
            }
            else
            {
                // Produces a format such as {0:D4}, which zero-pads the digits and puts any minus
                // sign in front, so -5 becomes "-0005".
                _format = string.Format("{{0:D{0}}}", length);
            }
            
            _includeMinus = includeMinus;

        }

        private IntCommandParameter(string name = "") : base(name)
        {
            _format = "{0}";
        }

        public static Tuple<int, int> ParsePacket(byte[] buffer, int from, int length)
        {
            var strValue = Encoding.ASCII.GetString(buffer, from, length);

            int intvalue = 0;
            // The default integer style accepts leading and trailing spaces and a leading sign, so
            // space-padded fields parse; the current culture is used.
            if (!int.TryParse(strValue, out intvalue))
            {
                throw new ArgumentOutOfRangeException("IntCommandParameter Error:" + strValue);
            }

            return new Tuple<int, int>(from + length, intvalue);
            
        }

        public override byte[] ToPacket()
        {
            var strValue = string.Format(CultureInfo.InvariantCulture, _format, Value);
            // With includeMinus, "-0005" for length 4 becomes "-005", because the sign and the
            // first padding digit are replaced by a single sign; space-padded text like "  -5"
            // does not start with '-' and is left alone.
            if (_includeMinus && Value < 0 && strValue.StartsWith("-", StringComparison.Ordinal))
            {
                strValue = "-" + strValue.Substring(2);
            }

            return Encoding.ASCII.GetBytes(strValue);
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            var result = ParsePacket(buffer, from, length);
            Value = result.Item2;
            return result.Item1;
        }
    }
}
