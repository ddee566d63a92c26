/*
 * Stores an array of int values from a multi-part serial response, one element per response index,
 * and parses each field with IntCommandParameter.ParsePacket.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 配列要素がint32となる通信パラメータの機能を提供する。
    /// </summary>
    public class IntArrayCommandParameter : SerialCommandArrayParameter<int>
    {
        public IntArrayCommandParameter(int length, int size = 1, string name = "") :
            base(length, size, name)
        {
        }

        public override int FromPacket(byte[] buffer, int i, int from, int length)
        {
            var tuple = IntCommandParameter.ParsePacket(buffer, from, length);
            // SetValue applies the Min/Max range check before it stores the value.
            SetValue(i, tuple.Item2);
            return tuple.Item1;
        }
    }
}
