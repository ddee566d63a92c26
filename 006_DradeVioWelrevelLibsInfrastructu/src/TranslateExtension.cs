namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 文字列のIDを翻訳する拡張メソッド
    /// </summary>
    public static class TranslateExtension
    {
        /// <summary>
        /// TheGlobalization.Defaultで翻訳する
        /// </summary>
        /// <param name="id">文字列のID</param>
        /// <returns>翻訳された文字列</returns>
        public static string T(this string id)
        {
            return TheGlobalization.Default.T(id);
        }
    }
}
