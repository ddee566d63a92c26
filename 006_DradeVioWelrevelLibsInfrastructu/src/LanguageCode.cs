namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 言語コード
    /// </summary>
    public class LanguageCode
    {
        /// <summary>
        /// 英語
        /// </summary>
        public const string EN_US = "en-US";

        /// <summary>
        /// 日本語
        /// </summary>
        public const string JA_JP = "ja-JP";

        /// <summary>
        /// ドイツ語
        /// </summary>
        public const string DE_DE = "de-DE";

        /// <summary>
        /// スペイン語
        /// </summary>
        public const string ES_ES = "es-ES";

        /// <summary>
        /// フランス語
        /// </summary>
        public const string FR_FR = "fr-FR";

        /// <summary>
        /// イタリア語
        /// </summary>
        public const string IT_IT = "it-IT";

        /// <summary>
        /// ポーランド語
        /// </summary>
        public const string PL_PL = "pl-PL";

        /// <summary>
        /// ポルトガル語
        /// </summary>
        public const string PT_PT = "pt-PT";

        /// <summary>
        /// ロシア語
        /// </summary>
        public const string RU_RU = "ru-RU";

        /// <summary>
        /// トルコ語
        /// </summary>
        public const string TR_TR = "tr-TR";

        /// <summary>
        /// 中国語 (簡体字)
        /// </summary>
        public const string ZH_CN = "zh-CN";

        /// <summary>
        /// 中国語 (繁体字)
        /// </summary>
        public const string ZH_TW = "zh-TW";

        /// <summary>
        /// 韓国語
        /// </summary>
        public const string KO_KR = "ko-KR";
    }
}
