using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// 画面名と文字列のIDで翻訳する拡張メソッド
    /// </summary>
    internal static class SectionTranslateExtension
    {
        /// <summary>
        /// 文字列のIDを翻訳する。IDは画面ごとに一意なので、画面名は翻訳に使わない。
        /// </summary>
        /// <param name="globalization">翻訳するインスタンス</param>
        /// <param name="section">画面名</param>
        /// <param name="id">文字列のID</param>
        /// <returns>翻訳された文字列</returns>
        internal static string T(this TheGlobalization globalization, string section, string id)
        {
            return globalization.T(id);
        }
    }
}
