/*
 * Converts a double to and from a fixed-width ASCII integer field scaled by a power of ten.
 * Sending multiplies by Scale, rounds and zero-pads to Length characters, and receiving parses the
 * integer and divides by Scale.
 */
using System;
using System.Globalization;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// コマンドでやりとりする10のn乗倍された浮動小数点Parameter
    /// パケットの長さと10のべき乗回数は固定
    /// 送信時は整数となるように自動で操作
    /// </summary>
    public class PoweredFloatCommandParameter : SerialCommandParameter_t<double>
    {
        private readonly int _length;
        private readonly int _power10;
        private readonly double _scale;

        public PoweredFloatCommandParameter(int length, int power10, string name = "")
            : base(name)
        {
            _length = length;
            _power10 = power10;
            // Reads the Power10 property, so _power10 must be assigned first. A negative power10
            // gives a Scale below 1; for example, -1 gives 0.1.
            _scale = Math.Pow(10.0, Power10);
        }

        public int Length
        {
            get { return _length; }
        }

        public int Power10
        {
            get { return _power10; }
        }

        public double Scale
        {
            get { return _scale; }
        }

        /// <summary>
        /// Returns the position just past the field together with the decoded value; for example,
        /// the text "00150" with scale 100 gives 1.5. A non-integer field raises ArgumentException,
        /// which SerialCommandBase's range-error handler does not catch.
        /// </summary>
        public static Tuple<int, double> ParsePacket(byte[] buffer, int from, int length, double scale)
        {
            string dataString = Encoding.ASCII.GetString(buffer, from, length);
            int data = 0;
            if (!int.TryParse(dataString, out data))
            {
                throw new ArgumentException();
            }
            return new Tuple<int, double>(from + length, (double)data / scale);
        }

        public override byte[] ToPacket()
        {
            // Math.Round rounds midpoints to even, so 0.125 with Scale 100 becomes 12, not 13.
            int tmpPacket = (int) Math.Round(Value * Scale);

            // キャストする前に符号桁を加算する
            string stringPacket;
            // A negative number's minus sign uses one of the Length characters, so the digit width
            // drops by one. With Length 5, -150 becomes "-0150" and 150 becomes "00150".
            if (tmpPacket < 0) // 符号分桁追加
            {
                stringPacket = tmpPacket.ToString("D" + (Length - 1), CultureInfo.InvariantCulture);                
            }                
            else
            {
                stringPacket = tmpPacket.ToString("D" + Length, CultureInfo.InvariantCulture);                
            }            
            var packet = Encoding.ASCII.GetBytes(stringPacket);

            // A value with more digits than the width produces a longer string and fails this
            // assertion.
            WelrevelAssert.Assert(packet.Length == Length);

            return packet;
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            var tuple = ParsePacket(buffer, from, length, Scale);
            Value = tuple.Item2;
            return tuple.Item1;
        }
    }
}
