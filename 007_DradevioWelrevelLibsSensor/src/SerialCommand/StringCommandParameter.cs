/*
 * Holds a fixed-length byte field for a serial command. The field is filled from a string, a whole
 * byte array or a received packet, and is sent as a copy of exactly Length bytes.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 通信パラメータ文字列の処理機能を提供する。
    /// </summary>
    public class StringCommandParameter : ISerialCommandParameter
    {
        private byte[] _buffer;
        private readonly int _length;

        public StringCommandParameter(int length)
        {
            _length = length;
            _buffer = new byte[length];
        }

        /// <summary>
        /// The setter keeps the caller's array itself and accepts only arrays of exactly Length
        /// bytes.
        /// </summary>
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
        /// Copies length bytes from buffer, starting at from, into the start of toBuffer and
        /// returns from + length. length must not exceed toBuffer's size, and bytes past the copied
        /// range keep their earlier contents.
        /// </summary>
        public static int ParsePacket(byte[] buffer, int from, int length, ref byte[] toBuffer)
        {
            foreach (int i in Enumerable.Range(0, length))
            {
                toBuffer[i] = buffer[from + i];
            }
            return from + length;
        }

        /// <summary>
        /// Shorter strings are padded with zero bytes; for example, "AB" in a four-byte field gives
        /// A, B, 0, 0.
        /// </summary>
        public void SetFromString(string s, SensorStringCharSet charset)
        {
            byte[] bytes = charset.GetBytes(s);
            if (bytes.Length > Length)
            {
                throw new ArgumentOutOfRangeException("(" + bytes.Length + ")" + " must be " + Length);
            }
            Array.Copy(bytes, _buffer, bytes.Length);
            Array.Clear(_buffer, bytes.Length, Length - bytes.Length);
        }

        public string AsString(SensorStringCharSet charset)
        {
            return charset.GetString(_buffer);
        }

        /// <summary>
        /// TrimEnd removes trailing whitespace but not the zero bytes that SetFromString pads with.
        /// </summary>
        public string AsTrimmedString(SensorStringCharSet charset)
        {
            return charset.GetString(_buffer).TrimEnd();
        }

        public int Length
        {
            get { return _length; }
        }

        public byte[] ToPacket()
        {
            // _bufferにEOLも入っている前提
            byte[] packet = new byte[Length];
            // Copying into a new array means later changes to the outgoing packet do not affect
            // the stored buffer.
            _buffer.CopyTo(packet, 0);
            WelrevelAssert.Assert(packet.Length == Length);
            return packet;
        }

        public virtual int FromPacket(byte[] buffer, int from, int length)
        {
            return ParsePacket(buffer, from, length, ref _buffer);
        }
    }
}
