/*
 * Serializes an enum-typed command parameter as the ASCII decimal digits of its integer value,
 * either unpadded or zero-padded to a fixed width, and parses such digits back. The private
 * constructors only choose the format string, and Create and CreateFixedLength are the entry
 * points. FromPacket stores the parsed value through the base Value setter, so the Min, Max and
 * list checks apply to received data.
 */
using System;
using System.Globalization;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    public class EnumCommandParameter<T> : SerialCommandParameter_t<T> where T : struct, IComparable
    {
        private readonly string _format;

        public static EnumCommandParameter<T> Create(string name = "")
        {
            return new EnumCommandParameter<T>(name);
        }

        public static EnumCommandParameter<T> CreateFixedLength(int length, string name = "")
        {
            return new EnumCommandParameter<T>(length, name);
        }

        private EnumCommandParameter(int length, string name = "") : base(name)
        {
            // Doubled braces survive string.Format, so length 3 yields {0:D3} and the value 7 is
            // sent as "007".
            _format = string.Format("{{0:D{0}}}", length);
        }

        private EnumCommandParameter(string name = "") : base(name)
        {
            _format = "{0}";
        }

        public override byte[] ToPacket()
        {
            // Unboxing to int only succeeds when T's underlying type is int; an enum with another
            // underlying type throws InvalidCastException here.
            var intValue = (int)(object)Value;
            var strValue = string.Format(CultureInfo.InvariantCulture, _format, intValue);

            return Encoding.ASCII.GetBytes(strValue);
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            var result = ParsePacket(buffer, from, length);
            Value = result.Item2;
            return result.Item1;
        }


        public static Tuple<int, T> ParsePacket(byte[] buffer, int from, int length)
        {
            var strValue = Encoding.ASCII.GetString(buffer, from, length);

            int intvalue = 0;
            if (!int.TryParse(strValue, out intvalue))
            {
                throw new ArgumentOutOfRangeException("IntCommandParameter Error:" + strValue);
            }

            // Returns the index just past the field as the next start position; the boxed int is
            // unboxed to T, and nothing checks that the number names a defined member.
            return new Tuple<int, T>(from + length, (T)(object)intvalue);
            
        }
    }
}
