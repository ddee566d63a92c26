/*
 * Describes the MES serial command, whose reply is a response-code array followed by 39
 * fixed-float array fields, each sized for `count` entries. The command text, `count`, the
 * separator and a flag go to the base class. The `RecvParams` registration order is the field
 * order. Results are read back per entry through `Value`.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal class MES_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal MES_Command(int count)
            : base("MES", count, SEPARATOR, true)
        {
            RecvParams.Add(recv_ResponseCode = new ResponseArrayCommandParameter(4, count));
            // There are 39 field objects, one per reply column after the response code, and each
            // holds `count` values.
            recv_Ref = new FixedFloatArrayCommandParameter[39];
            for (var i = 0; i < recv_Ref.Length; i++)
            {
                RecvParams.Add(recv_Ref[i] = new FixedFloatArrayCommandParameter(8, 4, count));
            }
        }

        private readonly ResponseArrayCommandParameter recv_ResponseCode;
        private readonly FixedFloatArrayCommandParameter[] recv_Ref;

        internal string Id => "100";
        internal string Info => string.Empty;

        internal ResponseArrayCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal FixedFloatArrayCommandParameter[] Recv_Ref => recv_Ref;
        /// <summary>
        /// Reads entry i of column j. For example, `Value(2, 5)` gives the third entry of the sixth
        /// column, so i must stay below `count` and j below 39.
        /// </summary>
        internal double Value(int i, int j)
        {
            return recv_Ref[j].Value(i);
        }
    }
}
