using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＴＩＳ-遠隔計測条件設定（ターゲット番号モード）
    /// </summary>
    internal class TIS_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter defaultArea;
        private readonly IntCommandParameter defaultLimitName;

        /// <summary>
        /// Sets the conditions for one target number in target-number mode. It is the setting
        /// counterpart of TIR.
        /// </summary>
        public string Id => "TIS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        public IntCommandParameter Send_DefaultArea => this.defaultArea;
        /// <summary>
        /// Sent as an integer, unlike the string that TIR returns for the same name.
        /// </summary>
        public IntCommandParameter Send_DefaultLimitName => this.defaultLimitName;
    }
}
