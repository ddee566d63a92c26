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
