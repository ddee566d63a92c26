/*
 * Base for array parameters that hold one value per element of a multi-part response. Subclasses
 * parse a field into element i through SetValue, which enforces the optional Min and Max bounds.
 * The single-value FromPacket and ToPacket throw, so these parameters can only be received per
 * index.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 通信コマンド用の配列パラメータ
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SerialCommandArrayParameter<T> : ISerialCommandArrayParameter where T : struct, IComparable
    {
        private T[] _values;

        private readonly string _name;
        private readonly int _length;
        /// <summary>
        /// A null bound means there is no limit on that side.
        /// </summary>
        private T? _min;
        private T? _max;

        public abstract int FromPacket(byte[] buffer, int i, int from, int length);

        protected SerialCommandArrayParameter(int length, int size = 1, string name = "")
        {
            _name = name;
            _length = length;
            Resize(size);
        }

        public int Size
        {
            get { return _values.Length; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int Length
        {
            get { return _length; }
        }

        public T? Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public T? Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public T Value(int i)
        {
            return _values[i];
        }

        /// <summary>
        /// With Min = 0, SetValue(0, -1) throws before storing anything. The text passed to
        /// ArgumentOutOfRangeException becomes its ParamName, and SerialCommandBase appends that to
        /// its log as the shortage data.
        /// </summary>
        public void SetValue(int i, T v)
        {
            if (Min.HasValue)
			{
				if (v.CompareTo(Min.Value) < 0)
				{
					throw new ArgumentOutOfRangeException(v + " is less than " + Min.Value);
				}
			}

			if (Max.HasValue)
			{
				if (v.CompareTo(Max.Value) > 0)
				{
					throw new ArgumentOutOfRangeException(v + " is greater than " + Max.Value);
				}
			}
            _values[i] = v;
        }

        /// <summary>
        /// Allocates a new array of n default values, so earlier contents are lost.
        /// </summary>
        public void Resize(int n)
        {
            _values = new T[n];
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
