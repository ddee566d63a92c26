namespace DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner
{
    /// <summary>
    /// 応答行の共通定義
    /// </summary>
    public static class ASCommonDefine
    {
        /// <summary>
        /// 測色機が安定待ちであることを示す応答行の先頭
        /// </summary>
        public const string SENSOR_STATUS_STABILIZING = "ST";

        /// <summary>
        /// CR-400のエラー応答行
        /// </summary>
        public const string CR400_ERROR_RESPONSE = "ER";
    }
}
