namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// アプリケーションの名前などの値
    /// </summary>
    public static class AppAssemblyValues
    {
        /// <summary>
        /// 設定フォルダに使う名前
        /// </summary>
        public static class AppName
        {
            /// <summary>
            /// 会社名
            /// </summary>
            public const string Company = "DradeVio";

            /// <summary>
            /// アプリケーション名
            /// </summary>
            public const string QCApp = "CMSA2";
        }
    }
}
