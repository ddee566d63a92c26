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
        /// An array, with one parameter for each calibration value.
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
