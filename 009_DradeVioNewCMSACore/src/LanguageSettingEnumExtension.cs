/*
 * Maps between language enum members and culture-style codes by swapping '-' and '_', because enum
 * member names can't contain hyphens.
 */
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 言語設定Enumの拡張
    /// </summary>
    public static class LanguageSettingEnumExtension
    {
        /// <summary>
        /// 言語コード（"ja-JP" または "ja_JP"）から言語設定を取得する。知らないコードは例外となる
        /// </summary>
        public static LanguageSettingEnum ConvertFromStringCode(string code)
        {
            // Trims first, so " ja-JP " parses; the parse is case-sensitive, so "JA-JP" throws.
            return (LanguageSettingEnum)Enum.Parse(typeof(LanguageSettingEnum), code.Trim().Replace('-', '_'));
        }

        /// <summary>
        /// 言語設定から言語コード（"ja-JP" など）を取得する
        /// </summary>
        public static string ToLanguageCode(this LanguageSettingEnum language)
        {
            return language.ToString().Replace('_', '-');
        }
    }
}
