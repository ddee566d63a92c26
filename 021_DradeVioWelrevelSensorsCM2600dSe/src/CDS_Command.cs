/*
 * Describes the CDS serial exchange, which sends a measurement area, a specular-component choice,
 * a white calibration ID and 39 fixed-point white calibration values, and reads back only a
 * response code. The ID and the 39 values have the same layout as the ones CDR_Command receives.
 */
#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Reflectance:白計測要求（試験用）（SCEあり）
    ///   - 要求によりホワイトキャリブレーションを行う
    /// </summary>
    internal class CDS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal CDS_Command()
            : base("CDS")
        {
            SendParams.Add(_CDS_MeasCondArea = EnumCommandParameter<CDS_MeasCondAreaEnum>.Create());
            SendParams.Add(_CDS_SpecularComponent = EnumCommandParameter<CDS_SpecularComponentEnum>.Create());
            SendParams.Add(_WhiteCalId = IntCommandParameter.Create());
            // The 39 values are added to SendParams after the ID, in index order, so
            // Send_WhiteCalData[0] is the first value sent after the ID.
            _WhiteCalData = new FixedPointNumberCommandParameter[39];
            for (var i = 0; i < _WhiteCalData.Length; i++)
            {
                SendParams.Add(_WhiteCalData[i] = FixedPointNumberCommandParameter.Create(2));
            }
            // Added last, but it is the only receive parameter, so its place after the send
            // additions does not affect either list's order.
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
        }


        // request
        private readonly EnumCommandParameter<CDS_MeasCondAreaEnum> _CDS_MeasCondArea;

        private readonly EnumCommandParameter<CDS_SpecularComponentEnum> _CDS_SpecularComponent;

        private readonly IntCommandParameter _WhiteCalId;

        private readonly FixedPointNumberCommandParameter[] _WhiteCalData;

        // response
        private readonly ResponseCommandParameter _ResponseCode;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(CDS_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        internal EnumCommandParameter<CDS_MeasCondAreaEnum> Send_MeasCondArea
        {
            get { return _CDS_MeasCondArea; }
        }

        internal EnumCommandParameter<CDS_SpecularComponentEnum> Send_SpecularComponent
        {
            get { return _CDS_SpecularComponent; }
        }

        internal IntCommandParameter Send_WhiteCalId
        {
            get { return _WhiteCalId; }
        }

        /// <summary>
        /// Callers should set values on the existing elements. Assigning a new object into the
        /// array would leave the object already registered in SendParams unchanged.
        /// </summary>
        internal FixedPointNumberCommandParameter[] Send_WhiteCalData
        {
            get { return _WhiteCalData; }
        }

        #endregion

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }
    }
}
