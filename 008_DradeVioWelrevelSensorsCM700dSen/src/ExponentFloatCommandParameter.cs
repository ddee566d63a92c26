using System;
using System.Globalization;
using System.Text;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// A value sent and read in the instrument's exponent form, such as "+1.23456E-1", for the
    /// calibration data coefficients (±xxxxxE±X).
    /// </summary>
    internal class ExponentFloatCommandParameter : SerialCommandParameter_t<double>
    {
        /// <summary>
        /// Position of the field in the command; the parameter lists follow declaration order.
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// Format of the sent value, for example "{0:+0.00000E+0}".
        /// </summary>
        public string ValueFormat { get; set; } = "{0:+0.00000E+0}";

        public override byte[] ToPacket()
        {
            return Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, ValueFormat, Value));
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            var text = Encoding.ASCII.GetString(buffer, from, length);
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                throw new ArgumentOutOfRangeException("ExponentFloatCommandParameter Error:" + text);
            }
            Value = value;
            return from + length;
        }
    }
}
