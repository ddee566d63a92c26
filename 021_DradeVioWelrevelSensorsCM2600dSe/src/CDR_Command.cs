/*
 * Describes the CDR serial exchange as two ordered parameter lists. It sends a measurement area
 * and a specular-component choice, and reads back a response code, a white calibration ID and 39
 * fixed-point white calibration values. Each parameter object is created once here and kept in a
 * field. Callers fill the send values and read the reply values through the same instances that
 * the base class holds in its lists.
 */
#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Reflectance:白計測要求（試験用）
    ///   - 要求によりホワイトキャリブレーションを行う。
    /// </summary>
    internal class CDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal CDR_Command()
            : base("CDR")
        {
            SendParams.Add(_MeasCondArea = EnumCommandParameter<CDR_MeasCondAreaEnum>.Create());
            SendParams.Add(_MeasTypeRef = EnumCommandParameter<CDR_SpecularComponentEnum>.Create());
            // Receive order is response code, then the ID, then the 39 values.
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(_WhiteCalId = IntCommandParameter.Create());
            // Exactly 39 entries. The loop below registers them in index order right after the ID,
            // so Recv_WhiteCalData[i] is the i-th value following the ID in the reply.
            _WhiteCalData = new FixedPointNumberCommandParameter[39];
            for (var i = 0; i < _WhiteCalData.Length; i++)
            {
                RecvParams.Add(_WhiteCalData[i] = FixedPointNumberCommandParameter.Create(2));
            }
        }


        // request
        private readonly EnumCommandParameter<CDR_MeasCondAreaEnum> _MeasCondArea;

        private readonly EnumCommandParameter<CDR_SpecularComponentEnum> _MeasTypeRef;

        // response
        private readonly ResponseCommandParameter _ResponseCode;

        private readonly IntCommandParameter _WhiteCalId;

        private readonly FixedPointNumberCommandParameter[] _WhiteCalData;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(CDR_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        internal EnumCommandParameter<CDR_MeasCondAreaEnum> Send_MeasCondArea
        {
            get { return _MeasCondArea; }
        }

        internal EnumCommandParameter<CDR_SpecularComponentEnum> Send_MeasTypeRef
        {
            get { return _MeasTypeRef; }
        }

        #endregion

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }

        internal IntCommandParameter Recv_WhiteCalId
        {
            get { return _WhiteCalId; }
        }

        /// <summary>
        /// Returns the registered array itself. Setting an element's value works on the reply data,
        /// but putting a new object into a slot would not replace the one already held in
        /// RecvParams.
        /// </summary>
        internal FixedPointNumberCommandParameter[] Recv_WhiteCalData
        {
            get { return _WhiteCalData; }
        }
    }
}
