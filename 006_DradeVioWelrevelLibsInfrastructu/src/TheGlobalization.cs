/*
 * Central access point for translated text and culture-aware formatting. A process-wide instance
 * is created by the static constructor and exposed through Default, which callers can replace.
 * Each instance holds one ITranslator that every Translate, T, ResStr, D and Format call goes
 * through, and its CurrentCulture drives all number and date output. Until SetTranaslator is
 * called, or after ClearTransrator, an EchoTranslator answers with a placeholder built from the
 * key and uses the invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 多国語対応を行うクラス
    /// </summary>
    public class TheGlobalization
    {
        //static TheGlobalizationのインスタンスはApplicationScopeで持つ。(ApplicationがGenericsオブジェクトを生成する場合はシングルトン)
        private static TheGlobalization _theInstance;                                   // インスタンス

        /// <summary>
        /// インスタンス(Application用デフォルトインスタンス参照
        /// </summary>
        public static TheGlobalization Default
        {
            get { return _theInstance; }
            // Replacing Default affects every caller that reads Default afterwards; references
            // taken earlier still point at the old instance.
            set { _theInstance = value; }
        }

        private ITranslator _translator;                                                     // 多国語訳を行うオブジェクト

        /// <summary>
        /// static コンストラクタ
        /// </summary>
        static TheGlobalization()
        {
            // Applicationのコンストラクタに定義しておく（ApplicationがGenericsオブジェクトを生成する場合はシングルトン）
            Default = new TheGlobalization();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private TheGlobalization()
        {
            // Each new instance starts with the echo translator, so Translate has a translator to
            // call before any SetTranaslator call.
            _translator = new EchoTranslator();                                     // インスタンスをセットする
        }

        /// <summary>
        /// 翻訳インタフェースを指定する
        /// </summary>
        /// <param name="instance">翻訳インタフェースを実現する</param>
        public void SetTranaslator(ITranslator instance)
        {
            _translator = instance;
        }

        /// <summary>
        /// 翻訳インタフェースを解除する
        /// </summary>
        public void ClearTransrator()
        {
            _translator = new EchoTranslator();             // インスタンスをセットする
        }

        /// <summary>
        /// 文字列を翻訳する
        /// </summary>
        /// <param name="id">そのまま表示する場合は[none]を指定</param>
        /// <returns>翻訳された文字列</returns>
        public string Translate(IDString id)
        {
            return _translator.Translate(id);
        }

        /// <summary>
        /// 文字列を翻訳する
        /// </summary>
        /// <param name="id">そのまま表示する場合は[none]を指定</param>
        /// <returns>翻訳された文字列</returns>
        public string T(IDString id)
        {
            return Translate(id);
        }

        /// <summary>
        /// 画面などの区分ごとに書かれた文字列を翻訳する。翻訳のKeyはidだけで、区分は呼び出し側の整理用。
        /// </summary>
        /// <param name="section">区分</param>
        /// <param name="id">文字列のID</param>
        /// <returns>翻訳された文字列</returns>
        public string T(string section, IDString id)
        {
            // The section argument is not used, so two sections with the same id get the same
            // text.
            return Translate(id);
        }

        /// <summary>
        /// 現在の言語のID(カルチャ名)
        /// </summary>
        public string LanguageId
        {
            get { return _translator.CurrentCulture.Name; }
        }

        /// <summary>
        /// 基本文字列のID
        /// </summary>
        public BaseStringIds BaseString { get; } = new BaseStringIds();

        /// <summary>
        /// 番号で指定された文字列リソースを翻訳する
        /// </summary>
        /// <param name="id">文字列リソースの番号</param>
        /// <returns>翻訳された文字列</returns>
        public string ResStr(int id)
        {
            // The IDString built here keeps only the number, formatted with the invariant culture,
            // as its key, so ResStr(92) looks up the key "92".
            return Translate(new IDString(LanguageId, id));
        }

        /// <summary>
        /// ダイアログボックス用の文字列を翻訳する
        /// </summary>
        /// <param name="id">そのまま表示する場合は[none]を指定</param>
        /// <returns>翻訳された文字列</returns>
        public string DialogText(IDString id)
        {
            // Adds a period after the translated text; with the echo translator D("X") gives
            // "noneresource(X) ." because that placeholder ends in a space.
            return Translate(id) + ".";
        }

        /// <summary>
        /// ダイアログボックス用の文字列を翻訳する
        /// </summary>
        /// <param name="id">そのまま表示する場合は[none]を指定</param>
        /// <returns>翻訳された文字列</returns>
        public string D(IDString id)
        {
            return DialogText(id);
        }

        /// <summary>
        /// DateTimeOffset型の時刻を表示する
        /// </summary>
        /// <param name="datetime">表示したい時刻</param>
        /// <param name="format">フォーマット文字列</param>
        /// <returns>表示する文字列</returns>
        public string Format(DateTimeOffset datetime, string format = "G")
        {
            string output = null;
            // Only a single standard format letter is passed through; null, custom patterns like
            // "yyyy/MM/dd" or any multi-letter string fall back to the culture's default
            // rendering.
            if (format == null || !Regex.IsMatch(format, @"^[tTdDfFgGMmoOrRsyY]$"))
            {
                output = datetime.ToString(_translator.CurrentCulture);
            }
            else
            {
                output = datetime.ToString(format, this._translator.CurrentCulture);
            }
            return output;
        }

        /// <summary>
        /// DateTimeOffset型の時刻を表示する
        /// </summary>
        /// <param name="datetime">表示したい時刻</param>
        /// <returns>表示する文字列</returns>
        public string FormatWithOffset(DateTimeOffset datetime)
        {
            var offset = datetime.Offset.ToString();
            if (!offset.Contains("+"))
            {
                // TimeSpan text for a non-negative offset has no sign, so a +9 hour offset is
                // written as "+09:00:00".
                offset = "+" + offset;
            }
            return datetime.ToString("G", this._translator.CurrentCulture) + " (UTC" + offset;
        }

        /// <summary>
        /// DateTimeOffset型の時刻(最小値)を表示する
        /// </summary>
        /// <param name="format">フォーマット文字列</param>
        /// <returns>表示する文字列</returns>
        public string FormatForInvalidTimeOffSet(string format = "G")
        {
            var datetime = DateTimeOffset.MinValue;
            // Every non-digit character becomes "0"; with the invariant culture the date part
            // "01/01/0001" turns into "0100100001", giving an all-digit placeholder as long as the
            // formatted date.
            var output = Regex.Replace(datetime.ToString(format, this._translator.CurrentCulture), @"[^\d]", "0");

            return output;
        }

        /// <summary>
        /// int型の数値を表示する
        /// </summary>
        /// <param name="value">表示したい数値</param>
        /// <returns>表示する文字列</returns>
        public string Format(int value)
        {
            return value.ToString(this._translator.CurrentCulture);
        }

        /// <summary>
        /// 基本文字列のID
        /// </summary>
        public class BaseStringIds
        {
            /// <summary>
            /// The property returns its own name, so the id string equals the key handed to the
            /// translator.
            /// </summary>
            public string ID_Analyze_092 => "ID_Analyze_092";
        }

        /// <summary>
        /// 翻訳インタフェースのデフォルト実装クラス
        /// </summary>
        private class EchoTranslator : ITranslator
        {
            public CultureInfo CurrentCulture { get { return CultureInfo.InvariantCulture; } }

            /// <summary>
            /// 言語選択
            /// </summary>
            /// <param name="name">言語名</param>
            public void Select(string name) { }

            /// <summary>
            /// 文字列を翻訳する
            /// </summary>
            /// <param name="id">文字列</param>
            /// <returns>翻訳された文字列</returns>
            public string Translate(IDString id)
            {
                // The placeholder wraps the key and ends with a space, so untranslated keys stay
                // visible in the UI.
                return String.Format("noneresource({0}) ", id.Value);
            }
        }
    }
}
