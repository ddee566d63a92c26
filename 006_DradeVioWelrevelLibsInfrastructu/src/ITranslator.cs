using System.Globalization;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 翻訳インタフェース
    /// </summary>
    public interface ITranslator
    {
        /// <summary>
        /// 現在のカルチャ
        /// </summary>
        CultureInfo CurrentCulture { get; }

        /// <summary>
        /// 言語選択
        /// </summary>
        /// <param name="name">言語名</param>
        void Select(string name);

        /// <summary>
        /// 文字列を翻訳する
        /// </summary>
        /// <param name="id">文字列</param>
        /// <returns>翻訳された文字列</returns>
        string Translate(IDString id);
    }
}
