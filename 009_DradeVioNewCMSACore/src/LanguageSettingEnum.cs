namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 言語設定Enum
    /// </summary>
    public enum LanguageSettingEnum
    {
        /// <summary>
        /// 米国英語
        /// </summary>
        en_US,

        /// <summary>
        /// ⽇本語
        /// </summary>
        ja_JP,

        /// <summary>
        /// 中国語簡体字
        /// </summary>
        zh_CN,

        /// <summary>
        /// 中国語繁体字
        /// </summary>
        zh_TW,

        /// <summary>
        /// 韓国語
        /// </summary>
        ko_KR
    };
}
