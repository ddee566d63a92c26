/*
 * Describes the WMS serial exchange, which sends one calibration write-mode value and reads back a
 * response code.
 */
#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 白補正データ書込
    ///   - CALでデータ受信完了し、キャリブレーションを再開する
    /// </summary>
    internal class WMS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal WMS_Command()
            : base("WMS")
        {
            // Each list holds one parameter, so the write mode is the only value sent and the
            // response code is the only value received.
            SendParams.Add(_CalWriteMode = EnumCommandParameter<WMS_CalWriteModeEnum>.Create());
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
        }

        // request
        private readonly EnumCommandParameter<WMS_CalWriteModeEnum> _CalWriteMode;

        // response
        private readonly ResponseCommandParameter _ResponseCode;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(WMS_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        internal EnumCommandParameter<WMS_CalWriteModeEnum> Send_CalWriteMode
        {
            get { return _CalWriteMode; }
        }

        #endregion

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }
    }
}
