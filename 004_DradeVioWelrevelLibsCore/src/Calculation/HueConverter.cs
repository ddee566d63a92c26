/*
 * Turns a hue notation such as "5YR" into one number on a 0–100 scale. The first run of digits
 * gives a position from 0 to 10, and the first recognised letter code gives a band start in steps
 * of 10, from PB at 0 up to B at 90. So "5YR" becomes 40 + 5 = 45. Parsing uses the shared static
 * OsCultureInfo, and unknown codes or out-of-range numbers raise ConvertHueException.
 */
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    public class HueConverter
    {
        /// <summary>
        /// Culture used to parse the number; while it is null, double.TryParse falls back to the
        /// current culture.
        /// </summary>
        public static CultureInfo OsCultureInfo;

        public static double ConvertStringToNumber(string hue)
        {
            if (hue == "-" || hue == "ﾏｰｸ付きｼﾞｬｯｸ")
            {
                throw new ConvertHueException("受け入れられない色相記号です。");
            }

            double doubleNumber = GetDoublePart(hue);
            double colorNumber = GetConvertedNumber(GetAlphabetPart(hue), doubleNumber);
            return Math.Round(colorNumber, 3);
        }

        /// <summary>
        /// Rebuilds the notation from its parsed parts, so "05.50YR" comes back as "5.5YR"; the
        /// number is printed with the current culture, not OsCultureInfo.
        /// </summary>
        public static string GetAppliedLanguage(string hue)
        {
            return GetDoublePart(hue).ToString() + GetAlphabetPart(hue);
        }

        // 【数値部分（小数点第3位に丸め）】抜き出し

        private static double GetDoublePart(string hue)
        {
            Regex pattern = new Regex(@"\d+\.?\d*");
            double value = 0;
            // Only the first digit run is read, and no sign is captured; with no digits or a
            // failed parse, TryParse leaves 0, so "YR" alone counts as position 0.
            double.TryParse(pattern.Match(hue).Value, NumberStyles.Float, OsCultureInfo, out value);

            // The range 0–10 is inclusive: "10B" passes and gives 100, while "12R" throws.
            if (value < 0 || value > 10)
            {
                // 色相のスケールとしてのx値の許容範囲外
                throw new ConvertHueException("色相記号のスケールとしてのx値の範囲外です。");
            }

            return Math.Round(value, 3);
        }

        // 【頭文字】抜き出し

        private static string GetAlphabetPart(string hue)
        {
            // Alternatives are tried left to right at each position, so the two-letter hues come
            // first: in "5YR" the match is "YR", not "Y".
            Regex pattern = new Regex(@"RP|YR|GY|BG|PB|R|Y|G|B|P");
            return pattern.Match(hue).Value;
        }

        // 数値変換

        private static double GetConvertedNumber(string colorName, double doubleNumber)
        {
            return GetStartingNumber(colorName) + doubleNumber;
        }

        // 【頭文字】から【開始数値】取得

        private static double GetStartingNumber(string colorName)
        {
            switch (colorName)
            {
                case "PB":   // 0-10
                    return 0;
                case "P":   // 10-20
                    return 10;
                case "RP":   // 20-30
                    return 20;
                case "R":   // 30-40
                    return 30;
                case "YR":   // 40-50
                    return 40;
                case "Y":   // 50-60
                    return 50;
                case "GY":   // 60-70
                    return 60;
                case "G":   // 70-80
                    return 70;
                case "BG":   // 80-90
                    return 80;
                case "B":  // 90-100
                    return 90;
            }

            throw new ConvertHueException("受け入れられない色相記号です。");
        }
    }
}
