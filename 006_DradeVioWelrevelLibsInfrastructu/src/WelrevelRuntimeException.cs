/*
 * Defines an exception type for runtime errors, plus two static helpers that run a delegate and
 * decide by exception type whether a thrown exception is rethrown or logged as a warning and
 * returned. Throws swallows every exception except the listed types, and NotThrows swallows only
 * the listed types. Both return null when the delegate is null or finishes without throwing, and
 * both use Contains for the type test.
 */
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Hathor用ランタイム例外クラス
    /// </summary>
    public class WelrevelRuntimeException : Exception
    {
        /// <summary>
        /// WelrevelRuntimeExceptionクラス
        /// </summary>
        /// <param name="message">メッセージ本文</param>
        public WelrevelRuntimeException(string message) : base(message)
        {
        }

        /// <summary>
        /// 文中スロー処理を定義するデリゲート
        /// </summary>
        public delegate void ThrowsDelegate();

        /// <summary>
        /// 文中スロー処理
        /// </summary>
        /// <param name="code">記述処理</param>
        /// <returns>捕捉できた例外（通常発生しない＝null）</returns>
        public static Exception Throws(ThrowsDelegate code)
        {
            // With no types listed, Contains is always false, so every exception the code throws
            // is logged and returned and none is rethrown.
            return Throws(code, new Type[] { });
        }


        /// <summary>
        /// 文中スロー処理
        /// </summary>
        /// <param name="code">記述処理</param>
        /// <param name="exceptionTypes">無視する例外型のリスト</param>
        /// <returns>捕捉できた例外（無視されなかったもの）</returns>
        public static Exception Throws(ThrowsDelegate code, params Type[] exceptionTypes)
        {
            try
            {
                if (code != null)
                    code();
            }
            catch (Exception exception)
            {
                // A listed type, or any subclass of one, propagates. Example: with
                // typeof(ArgumentException) listed, an ArgumentNullException is rethrown, while an
                // InvalidOperationException is logged under Category.Throws and returned.
                if (Contains(exceptionTypes, exception))
                {
                    throw exception;
                }

                TheLogger.Warning(string.Format("丸めました:[{0}]", exception), Category.Throws, Priority.Normal);
                return exception;
            }
            return null;
        }


        /// <summary>
        /// 文中スロー処理を定義するデリゲート
        /// </summary>
        public delegate void NotThrowsDelegate();

        /// <summary>
        /// 文中スロー処理（想定外の場合スロー処理を行なう）
        /// </summary>
        /// <param name="code">記述処理</param>
        /// <returns>捕捉できた例外（通常発生しない＝null）</returns>
        public static Exception NotThrows(NotThrowsDelegate code)
        {
            // With no types listed, every exception is rethrown, so this overload either returns
            // null or throws.
            return NotThrows(code, new Type[] { });
        }

        /// <summary>
        /// 文中スロー処理（想定外の場合スロー処理を行なう）
        /// </summary>
        /// <param name="code">記述処理</param>
        /// <param name="exceptionTypes">無視する例外型のリスト</param>
        /// <returns>捕捉できた例外（無視されなかったもの）</returns>
        public static Exception NotThrows(NotThrowsDelegate code, params Type[] exceptionTypes)
        {
            try
            {
                if (code != null)
                    code();
            }
            catch (Exception exception)
            {
                // The reverse of Throws: only a listed type, or a subclass of one, is logged under
                // Category.NotThrows and returned.
                if (!Contains(exceptionTypes, exception))
                {
                    throw exception;
                }

                TheLogger.Warning(string.Format("丸めました:[{0}]", exception), Category.NotThrows, Priority.Normal);
                return exception;
            }
            return null;
        }

        /// <summary>
        /// 文中スロー処理（想定外の場合スロー処理を行なう）
        /// </summary>
        /// <param name="exceptionTypes">捕捉可能な例外型のリスト</param>
        /// <param name="exception">例外</param>
        /// <returns>処理結果</returns>
        private static bool Contains(Type[] exceptionTypes, Exception exception)
        {
            // A null or empty list matches nothing.
            if (exceptionTypes == null || exceptionTypes.Length == 0)
            {
                return false;
            }
            // Matches the exact runtime type, or any class derived from a listed type.
            return exceptionTypes.Any(x => x == exception.GetType() || exception.GetType().IsSubclassOf(x));
        }
    }
}
