#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 白補正データ転送要求
    ///   - 要求により白補正データを転送する
    ///   - 転送で送る・受け取るデータは、DATA項目、CHK項目を含む 
    /// </summary>
    internal class CAL_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal CAL_Command()
            : base("CAL")
        {
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
        }

        //response
        private readonly ResponseCommandParameter _ResponseCode;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(CAL_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        #endregion

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }
    }
}
