/*
 * Works like the fixed-length string field, except that a received field may be empty. A
 * zero-length field sets an empty flag instead of copying, and AsString then returns an empty
 * string. SerialCommandBase relies on this to accept an empty final field at the very end of a
 * response.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 通信パラメータ可変長文字列の処理機能を提供する。
    /// </summary>
    public class VariableLengthStringCommandParameter : ISerialCommandParameter
    {
        /// <summary>
        /// Starts false and is changed only by packet parsing. It is true when the last received
        /// field had no bytes.
        /// </summary>
        private bool _isEmpty;
        private byte[] _buffer;
        private readonly int _length;

        public VariableLengthStringCommandParameter(int length)
        {
            _length = length;
            _buffer = new byte[length];
            _isEmpty = false;
        }

        public byte[] Value
        {
            get { return _buffer; }
            set
            {
                if (value.Length != Length)
                {
                    throw new ArgumentOutOfRangeException(value + " must be " + Length);
                }
                _buffer = value;
            }
        }

        /// <summary>
        /// A zero-length field returns from unchanged and leaves toBuffer untouched. Otherwise
        /// length bytes are copied to the start of toBuffer, which must be at least that long, and
        /// from + length is returned.
        /// </summary>
        public static int ParsePacket(byte[] buffer, int from, int length, ref byte[] toBuffer, ref bool isEmpty)
        {
            if (length == 0)
            {
                isEmpty = true;
                return from;
            }

            isEmpty = false;
            foreach (int i in Enumerable.Range(0, length))
            {
                toBuffer[i] = buffer[from + i];
            }
            return from + length;
        }

        /// <summary>
        /// Zero bytes pad the rest of the buffer up to Length; for example, "AB" in four bytes
        /// gives A, B, 0, 0.
        /// </summary>
        public void SetFromString(string s, SensorStringCharSet charset)
        {
            byte[] bytes = charset.GetBytes(s);
            if (bytes.Length > Length)
            {
                throw new ArgumentOutOfRangeException("String is too long: " + bytes.Length + " must be " + Length);
            }
            Array.Copy(bytes, _buffer, bytes.Length);
            Array.Clear(_buffer, bytes.Length, Length - bytes.Length);
        }

        public string AsString(SensorStringCharSet charset)
        {
            if (_isEmpty)
            {
                return string.Empty;
            }
            return charset.GetString(_buffer);
        }

        public string AsTrimmedString(SensorStringCharSet charset)
        {
            // An empty field reads as an empty string, as in AsString.
            return AsString(charset).TrimEnd();
        }

        public int Length
        {
            get { return _length; }
        }

        /// <summary>
        /// The whole buffer is copied regardless of the empty flag.
        /// </summary>
        public byte[] ToPacket()
        {
            // _bufferにEOLも入っている前提
            byte[] packet = new byte[Length];
            _buffer.CopyTo(packet, 0);
            WelrevelAssert.Assert(packet.Length == Length);
            return packet;
        }

        public virtual int FromPacket(byte[] buffer, int from, int length)
        {
            // Both fields are passed by ref so the shared static helper can update the buffer and
            // set _isEmpty directly.
            return ParsePacket(buffer, from, length, ref _buffer, ref _isEmpty);
        }
    }
}
