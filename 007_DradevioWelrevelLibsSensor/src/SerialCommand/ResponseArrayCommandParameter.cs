/*
 * Holds, for each element of an array response, a raw byte field of fixed Length and a flag that
 * marks fields beginning with "E". Only the per-index FromPacket is supported, and
 * SerialCommandBase's array path calls it to fill element i.
 */
using System;
using System.Text;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 可変長デコードデータとエラーフラグを保持する機能を提供する。
    /// </summary>
    public class ResponseArrayCommandParameter : ISerialCommandArrayParameter
    {
        private byte[][] _values;
        private bool[] _isError;
        private readonly int _length;

        public ResponseArrayCommandParameter(int length, int size = 1, string name = "")
        {
            _length = length;
            Resize(size);
        }

        public int Length
        {
            get { return _length; }
        }

        public int Size
        {
            get { return _values.Length; }
        }

        public byte[] GetValue(int i)
        {
            return _values[i];
        }

        public bool IsError(int i)
        {
            return _isError[i];
        }

        public string GetValueAsString(int i)
        {
            return Encoding.ASCII.GetString(_values[i]);
        }

        /// <summary>
        /// Replaces both arrays, so earlier values and flags are discarded. Every element gets a
        /// fresh zeroed buffer of Length bytes.
        /// </summary>
        public void Resize(int n)
        {
            _values = new byte[n][];
            _isError = new bool[n];
            for (int i = 0; i < n; i++)
            {
                _values[i] = new byte[Length];
            }
        }

        public int FromPacket(byte[] buffer, int i, int from, int length)
        {
            // tmp is the element's own array, so the copy writes straight into _values[i]. Bytes
            // past the received field keep their previous contents, and GetValueAsString still
            // decodes them.
            var tmp = _values[i];
            int idx = StringCommandParameter.ParsePacket(buffer, from, length, ref tmp);
            _isError[i] = GetValueAsString(i).StartsWith("E");
            return idx;
        }

        public int FromPacket(byte[] buffer, int from, int length)
        {
            throw new InvalidOperationException();
        }

        public byte[] ToPacket()
        {
            throw new InvalidOperationException();
        }
    }
}
