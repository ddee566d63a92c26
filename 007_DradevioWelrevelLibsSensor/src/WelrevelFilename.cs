namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 設定ファイル名
    /// </summary>
    public static class WelrevelFilename
    {
        /// <summary>
        /// 測色機の通信設定ファイル
        /// </summary>
        public const string InstrumentSettingFilename = "InstrumentCommunicationSetting.json";
    }
}
