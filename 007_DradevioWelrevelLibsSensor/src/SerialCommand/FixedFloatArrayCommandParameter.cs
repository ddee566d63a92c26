/*
 * Stores a fixed-size array of double values taken from fixed-point fields of a multi-part serial
 * response, with one element per response index. Parsing is handed to
 * FixedPointNumberCommandParameter.ParsePacket, and each result passes the base class Min/Max
 * check.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 配列要素がdouble型で固定小数点数となる通信パラメータの機能を提供する。
    /// </summary>
    public class FixedFloatArrayCommandParameter : SerialCommandArrayParameter<double>
    {
        private readonly double _decimalPlace;

        public FixedFloatArrayCommandParameter(int length, int decimalPlace, int size = 1, string name = "") :
            base(length, size, name)
        {
            _decimalPlace = decimalPlace;
        }

        public double DecimalPlace
        {
            get { return _decimalPlace; }
        }

        public override int FromPacket(byte[] buffer, int i, int from, int length)
        {
            var tuple = FixedPointNumberCommandParameter.ParsePacket(buffer, from, length);
            SetValue(i, tuple.Item2);
            // The tuple's first item is returned as the cursor that SerialCommandBase continues
            // reading from.
            return tuple.Item1;
        }
    }
}
