using System;

namespace Selretec.ColorCore
{
    /// <summary>
    /// 色彩計算クラス用Exceptin
    /// </summary>
    public class CalcColorException:Exception
    {
        /// <summary>
        /// Set only in the constructor, so the code reported for an exception never changes after
        /// it is thrown.
        /// </summary>
        private readonly CalcErrorCode errorCode;

        /// <summary>
        /// 色彩計算クラス用Exceptin
        /// </summary>
        /// <param name="e">エラーコード</param>
        /// <param name="message">エラーメッセージ</param>
        public CalcColorException(CalcErrorCode e, string message) : base(message) { this.errorCode = e; }

        /// <summary>
        /// 色彩計算クラス用Exceptin (the message is the code's name)
        /// </summary>
        /// <param name="e">エラーコード</param>
        public CalcColorException(CalcErrorCode e) : this(e, e.ToString()) { }

        /// <summary>
        /// エラーコードのEnum型
        /// </summary>
        public CalcErrorCode ErrorCode { get { return errorCode; } }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>エラー処理文字列</returns>
        public override string ToString()
        {
            // Returns only the enum name; the message and stack trace are left out of this string,
            // so log Message separately if it is needed.
            return this.ErrorCode.ToString();
        }
    }
}
