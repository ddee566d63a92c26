/*
 * Defines the shared base for typed serial command parameters: a name, a validated value, and
 * abstract ToPacket and FromPacket members that subclasses implement as a text codec. The Value
 * setter is the one gate for assignments. It checks the optional Min, Max and AvailableValueList
 * before storing. The subclasses' FromPacket methods write through it, so parsed packet data is
 * checked the same way as values set by callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// シリアルコマンドパラメータの型定義。パケットとのシリアライゼーションも実装する。
    /// </summary>
    public abstract class SerialCommandParameter_t<T> : ISerialCommandParameter where T : struct,IComparable
    {
        /// <summary>
        /// パケットへ変換(カレントの値を)
        /// </summary>
        /// <returns>バイト配列</returns>
        public abstract byte[] ToPacket();
        /// <summary>
        /// 指定のパケットから値を更新。
        /// </summary>
        /// <param name="buffer">バイト配列</param>
        /// <param name="from">開始位置</param>
        /// <param name="length">長さ</param>
        /// <returns>次の開始位置</returns>
        public abstract int FromPacket(byte[] buffer, int from, int length);

        /// <summary>
        /// Name defaults to an empty string, and the value starts as default(T) without passing
        /// through the setter's checks.
        /// </summary>
        protected SerialCommandParameter_t(string name = "")
        {
            _name = name;
        }

        /// <summary>
        /// オペレーションへ渡す時の識別名（省略可）
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// 値
        /// </summary>
        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Checks run Min, then Max, then the list, and the first failure throws
                // ArgumentOutOfRangeException and leaves the stored value unchanged; Min and Max
                // are not compared with each other, so a Min above Max rejects every value.
                if (Min.HasValue)
                {
                    if(value.CompareTo(Min.Value) < 0){ throw new ArgumentOutOfRangeException("Minが設定されているので、指定の値が範囲外です。範囲外の指定値：" + value + " Min：" + Min.Value); }
                }

                if (Max.HasValue)
                {
                    if (value.CompareTo(Max.Value) > 0) { throw new ArgumentOutOfRangeException("Maxが設定されているので、指定の値が範囲外です。範囲外の指定値：" + value + " Max：" + Max.Value); }
                }

                // A null or empty list means no restriction; otherwise Contains with default
                // equality decides, and listed values must still meet Min and Max.
                if (AvailableValueList != null && AvailableValueList.Any())
                {
                    if (!AvailableValueList.Contains(value))
                    {
                        throw new ArgumentOutOfRangeException("AvailableValueListが設定されているので、指定の値が範囲外です。設定禁止値：" + value);
                    }
                }
                _value = value;                 
            }
        }
        /// <summary>
        /// 最小値(省略可)
        /// </summary>
        public T? Min { get; set; }
        /// <summary>
        /// 最大値(省略可)
        /// </summary>
        public T? Max { get; set; }
        /// <summary>
        /// 列挙可能な値とその内容
        /// </summary>
        public IEnumerable<T> AvailableValueList { get; set; }

        /// <summary>
        /// コマンドパラメータ値
        /// </summary>
        private T _value;
        /// <summary>
        /// コマンドパラメータに設定する名前
        /// </summary>
        private readonly string _name;
    }
}
