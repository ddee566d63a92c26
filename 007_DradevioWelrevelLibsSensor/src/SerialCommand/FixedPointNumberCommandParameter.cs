/*
 * Serializes a double command parameter as ASCII decimal text with a set number of fraction
 * digits, either as an F format or as a zero-padded fixed-width pattern, and parses such text back
 * with the invariant culture. The factory methods pick the constructor. ToPacket rounds before
 * formatting, and FromPacket writes through the base Value setter, so its Min, Max and list checks
 * run on received data.
 */
using System;
using System.Globalization;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 6.6キャストオフした浮動小数点
    /// </summary>
    public class FixedPointNumberCommandParameter : SerialCommandParameter_t<double>
    {
        private readonly string _format;
        private readonly int _decimal;
        /// <summary>
        /// 指定子を作成
        /// </summary>
        public static FixedPointNumberCommandParameter CreateFixedLength(int length, int decimalPlace, string name = "")
        {
            return new FixedPointNumberCommandParameter(length, decimalPlace, name);
        }

        /// <summary>
        /// 指定子を作成(decimal)
        /// </summary>
        public static FixedPointNumberCommandParameter Create(int decimalPlace, string name = "")
        {
            return new FixedPointNumberCommandParameter(decimalPlace, name);
        }

        private FixedPointNumberCommandParameter(int length, int decimalPlace, string name = "") :base(name)
        {
            _decimal = decimalPlace;
            // Length counts the integer digits, the period and the decimals, so length 6 with 2
            // decimals leaves 3 integer digits and gives {0:000.00}, and 1.5 prints as "001.50";
            // the assertion requires at least one integer digit.
            var intLength = length - decimalPlace - 1;
            WelrevelAssert.Assert(intLength > 0);

            var leadingZero = new string('0', intLength);
            var trailingZero = new string('0', decimalPlace);
            _format = "{0:" + leadingZero + "." + trailingZero + "}";
        }

        private FixedPointNumberCommandParameter(int decimalPlace, string name = "") : base(name)
        {
            _decimal = decimalPlace;
            // Builds a format such as {0:F2}, carrying the configured number of decimals.
            _format = "{0:F" + decimalPlace.ToString(CultureInfo.InvariantCulture) + "}";
        }

        public static Tuple<int, double> ParsePacket(byte[] buffer, int from, int length)
        {
            var strValue = Encoding.ASCII.GetString(buffer, from, length);
            var value = 0.0;
            // NumberStyles.Number allows surrounding spaces, a sign, one period and thousands
            // separators, but no exponent.
            if(!double.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                throw new ArgumentOutOfRangeException("FixedPointNumberCommandParameter Error:" + strValue);
            }
            // Returns the index just past the field as the next start position.
            return new Tuple<int, double>(from + length, value);
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            var result = ParsePacket(buffer, from, length);
            Value = result.Item2;
            return result.Item1;
        }

        public override byte[] ToPacket()
        {
            // Rounds to the configured decimals before formatting; like the parser, the format uses
            // the invariant culture, so a period is always the decimal separator.
            var strValue = string.Format(CultureInfo.InvariantCulture, _format, Math.Round(Value, _decimal));
            strValue = strValue.Replace("\\", "");

            return Encoding.ASCII.GetBytes(strValue);
        }
    }
}
