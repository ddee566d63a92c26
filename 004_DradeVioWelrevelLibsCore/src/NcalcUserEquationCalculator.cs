/*
 * Turns a user-written formula into NCalc syntax and evaluates it as a double. SetEquation strips
 * whitespace, renames functions, rewrites Log2 calls and caret powers, and then builds the NCalc
 * Expression. SetEquation must come before SetParamterValue and Evaluate, which throw without an
 * expression. Parameter values live on that expression, so calling SetEquation again drops them.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Core
{

    /// <summary>
    /// NCalcData 計算処理クラス
    /// </summary>
    public class NcalcUserEquationCalculator : IUserEquationCalculator
    {
        /// <summary>数式</summary>
        private String _originalEquation;
        /// <summary>NCalcのExpression</summary>
        private NCalc.Expression _expression;

        /// <summary>
        /// 計算用式の登録
        /// </summary>
        /// <param name="equation">計算式</param>
        public void SetEquation(string equation)
        {
            // 数式をセットする
            _originalEquation = ConvertMathFunction(equation);

            // 変数や関数を含む計算式の評価に使用する
            _expression = new NCalc.Expression(_originalEquation);
        }

        /// <summary>
        /// 数式の取得
        /// </summary>
        /// <returns>数式文字列</returns>
        public String GetOriginalEquation()
        {
            // Returns the converted text, not the text the caller passed in, and null before
            // SetEquation.
            return _originalEquation;
        }

        /// <summary>
        /// 計算結果取得
        /// </summary>
        /// <returns>計算結果文字列</returns>
        public double Evaluate()
        {
            if (_expression == null)
            {
                throw new WelrevelInvalidUserEquationException("The calculation formula is not registered");
            }
            return Convert.ToDouble(_expression.Evaluate());
        }

        /// <summary>
        /// 変数値設定処理
        /// </summary>
        /// <param name="key">変数名</param>
        /// <param name="value">値</param>
        public void SetParamterValue(string key, double value)
        {
            if (_expression != null)
            {
                // A value stays set across later Evaluate calls until it is overwritten or
                // SetEquation replaces the expression.
                _expression.Parameters[key] = value;
                return;
            }

            throw new WelrevelInvalidUserEquationException("Invalid the calculation formula data");
        }

        /// <summary>
        /// 関数名を独自関数からNCalc関数に変更する
        /// </summary>
        /// <param name="evaluationEquation"></param>
        /// <returns>数式文字列</returns>
        private String ConvertMathFunction(String evaluationEquation)
        {
            // String型スペースは置換で削除する
            evaluationEquation = System.Text.RegularExpressions.Regex.Replace(evaluationEquation, @"\s", "");

            // Asinで始まる文字列をAsinhに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Asin", "Asin");

            // Acosで始まる文字列をAcoshに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Acos", "Acos");

            // Atanで始まる文字列をAtanhに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Atan", "Atan");

            // EEで始まる文字列をExpに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "EE", "Exp");

            // Log10で始まる文字列をLogに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Log10", "Log10");

            // Log2で始まる文字列をLogに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Log2", "Log");

            // Signで始まる文字列をSignに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Sign", "Sign");

            // Asinで始まる文字列をAsinhに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Asin", "Asin");

            // Acosで始まる文字列をAcoshに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Acos", "Acos");

            // Atanで始まる文字列をAtanhに置換する
            evaluationEquation = ReplaceFuction(evaluationEquation, "Atan", "Atan");

            // 関数式用の括弧、数式用の括弧を判り易くするように
            while (evaluationEquation.Contains("^"))
            {
                // Mat.Pow or Math.Sqrtで始まる文字列を下記の変変に変換する
                // "Math.Pow(x^x.x)" -> "Pow(x,x.x)"
                // "Math.Sqrt(x^x.x)" -> "Sqrt(Pow(x,x.x))" (NCalc reads "^" as exclusive or)
                if (System.Text.RegularExpressions.Regex.IsMatch(evaluationEquation, @"Math.Pow\([0-9]+\.?[0-9]?\^[0-9]+\.?[0-9]?\)"))
                {
                    // The loop rewrites one caret form per pass until no caret is left. Each side
                    // of the caret must be digits with an optional dot and at most one digit after
                    // it, so "Math.Pow(2.5^2)" matches but "Math.Pow(2.25^2)" does not.
                    var m = System.Text.RegularExpressions.Regex.Match(evaluationEquation, @"Math.Pow\([0-9]+\.?[0-9]?\^[0-9]+\.?[0-9]?\)");
                    // The base before the caret becomes Pow's first argument, so "Math.Pow(2^3)"
                    // becomes "Pow(2,3)".
                    string replaceString = System.Text.RegularExpressions.Regex.Replace(m.Value, @"Math.Pow\((.+)\^", "Pow($1,");
                    // string.Replace swaps every copy of the same matched text in one pass.
                    evaluationEquation = evaluationEquation.Replace(m.Value, replaceString);
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(evaluationEquation, @"Math.Sqrt\([0-9]+\.?[0-9]?\^[0-9]+\.?[0-9]?\)"))
                {
                    var m = System.Text.RegularExpressions.Regex.Match(evaluationEquation, @"Math.Sqrt\([0-9]+\.?[0-9]?\^[0-9]+\.?[0-9]?\)");
                    // Escaped dots and [0-9.]+ on both sides consume the whole match, for example
                    // "Math.Sqrt(16^0.5)" becomes "Sqrt(Pow(16,0.5))".
                    string replaceString = System.Text.RegularExpressions.Regex.Replace(m.Value, @"Math\.Sqrt\(([0-9.]+)\^([0-9.]+)\)", "Sqrt(Pow($1,$2))");
                    evaluationEquation = evaluationEquation.Replace(m.Value, replaceString);
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(evaluationEquation, @"Math.Sqrt\([_a-zA-Z][_a-zA-Z0-9]*\^[0-9]+\.?[0-9]?\)"))
                {
                    // The base here is a name that starts with a letter or an underscore, and the
                    // exponent is a number.
                    var m = System.Text.RegularExpressions.Regex.Match(evaluationEquation, @"Math.Sqrt\([_a-zA-Z][_a-zA-Z0-9]*\^[0-9]+\.?[0-9]?\)");

                    // The whole match is replaced: "Math.Sqrt(x^2)" -> "Sqrt(x)".
                    var replaceString = System.Text.RegularExpressions.Regex.Replace(m.Value, @"Math.Sqrt\(([_a-zA-Z][_a-zA-Z0-9]*)\^[0-9]+\.?[0-9]?", "Sqrt($1");
                    // The exponent is dropped whatever its value, so "Math.Sqrt(a1^3)" also
                    // becomes "Sqrt(a1)".
                    evaluationEquation = evaluationEquation.Replace(m.Value, replaceString);
                }
                else
                {
                    // Any other caret, for example a bare "x^2" or "Math.Pow(a^2)", ends here.
                    // This throw is the only way out of the loop while a caret remains.
                    throw new WelrevelInvalidUserEquationException("Invalid the calculation formula data");
                }
            }

            // The result has no whitespace and no caret.
            return evaluationEquation;
        }

        /// <summary>
        /// 評価式の投げ換えを行う
        /// </summary>
        /// <param name="evaluationEquation">評価式</param>
        /// <param name="userEquationName">置換えする独自の関数名</param>
        /// <param name="libraryName">置換え先のNCalcの関数名</param>
        /// <returns></returns>
        private string ReplaceFuction(string evaluationEquation, string userEquationName, string libraryName)
        {
            // Only Log2 changes its arguments. The other names are a plain rename.
            if (userEquationName == "Log2")
            {
                // NCalc's Log takes the base as its second argument: "Log2(x)" becomes "Log(x,2)".
                var m = System.Text.RegularExpressions.Regex.Match(evaluationEquation, userEquationName + @"\(");
                // The pattern is matched again after each rewrite. A rewritten call no longer
                // contains "Log2(", so the loop ends when none are left.
                while (m.Success)
                {
                    // The name length is added so the scan starts on the bracket after "Log2".
                    var calculationEquationStr = GetStringBetweenBrackets(evaluationEquation, m.Index + userEquationName.Length);
                    var trangefromStateMent = userEquationName + calculationEquationStr;
                    // Drops the closing bracket and appends the base. For example, "Log2(8)+1"
                    // gives the from-text "Log2(8)" and the to-text "Log(8,2)".
                    var trangetoStateMent = libraryName + calculationEquationStr.Substring(0, calculationEquationStr.Length - 1) + ",2)";
                    // Every identical Log2 call in the formula is rewritten at once.
                    evaluationEquation = evaluationEquation.Replace(trangefromStateMent, trangetoStateMent);
                    m = System.Text.RegularExpressions.Regex.Match(evaluationEquation, userEquationName + @"\(");
                }
            }
            else
            {
                // Whitespace was stripped before these calls, so "EE (2)" has already become
                // "EE(2)" and matches the name followed by an opening bracket.
                evaluationEquation = evaluationEquation.Replace(userEquationName + "(", libraryName + "(");
            }

            return evaluationEquation;
        }

        /// <summary>
        /// 指定位置の囲み文字中の文字取得
        /// </summary>
        /// <param name="evaluationEquation">評価式</param>
        /// <param name="bracketIndex">閉じ括弧の位置</param>
        /// <returns>取得した文字列</returns>
        private string GetStringBetweenBrackets(string evaluationEquation, int bracketIndex)
        {
            // Holds the bracket depth. Its only caller passes the index of the bracket just after
            // "Log2", so the forward branch is the one taken.
            var bracketCount = 0;
            //openBracket startSearchIndexからopenとclose 対象の取得
            if (evaluationEquation[bracketIndex] == '(')
            {
                var openBracketIndex = bracketIndex;
                var closeBracketIndex = bracketIndex;
                // Depth counts the first bracket too, and the scan stops where depth returns to
                // zero. From index 0 of "(a+(b))*2", depth goes 1, 2, 1, 0 and stops at index 6.
                for (; evaluationEquation.Length > closeBracketIndex; closeBracketIndex++)
                {
                    if (evaluationEquation[closeBracketIndex] == '(')
                    {
                        bracketCount++;
                    }
                    else if (evaluationEquation[closeBracketIndex] == ')' && bracketCount > 0)
                    {
                        bracketCount--;
                        if (bracketCount == 0)
                        {
                            break;
                        }
                    }
                }
                // Gives "(a+(b))" in that example. If the brackets never close, the index ends at
                // Length and Substring throws ArgumentOutOfRangeException.
                return evaluationEquation.Substring(openBracketIndex, closeBracketIndex - openBracketIndex + 1);
            }

            //closeBracket startSearchIndexからcloseとclose 対象の取得
            else if (evaluationEquation[bracketIndex] == ')')
            {
                // Walks left from a closing bracket to its match, then extends over the letters
                // before it. For "2*Sqrt(x)" at index 8 it stops after S and returns "Sqrt(x)".
                var openBracketIndex = bracketIndex;
                var closeBracketIndex = bracketIndex;
                //この間に式が入る
                for (; openBracketIndex > 0; openBracketIndex--)
                {
                    if (evaluationEquation[openBracketIndex] == ')')
                    {
                        bracketCount++;
                    }
                    else if (evaluationEquation[openBracketIndex] == '(' && bracketCount > 0)
                    {
                        bracketCount--;
                        if (bracketCount == 0)
                        {
                            while (openBracketIndex > 0)
                            {
                                //一文字外括弧から下がった文字が記号以外の場合
                                openBracketIndex--;
                                // Only letters extend the start, so in "Log10(x)" the walk stops
                                // at the digit and returns "(x)".
                                if (!char.IsLetter(evaluationEquation[openBracketIndex]))
                                {
                                    openBracketIndex++;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                return evaluationEquation.Substring(openBracketIndex, closeBracketIndex - openBracketIndex + 1);
            }

            // Any other character at the index gives an empty string.
            return "";
        }

    }
}
