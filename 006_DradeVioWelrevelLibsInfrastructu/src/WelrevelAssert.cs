/*
 * Static assertion helpers. A failed Assert or Assert2 hands a message with the caller's member,
 * file and line to one shared, replaceable failure action. The generic forms throw an exception
 * built by the caller's factory instead. The compiler drops DebugAssert calls unless DEBUG is
 * defined.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// アサート処理をまとめた。
    /// </summary>
    public class WelrevelAssert
    {
        /// <summary>
        /// Shared by every caller in the process; by default it throws WelrevelLogicException.
        /// </summary>
        private static Action<string> _asserAction;

        static WelrevelAssert()
        {
            _asserAction = (m) =>
            {
                throw new WelrevelLogicException(m);
            };
        }

        public static void SetAsserAction(Action<string> asserAction)
        {
            _asserAction = asserAction;
        }

        public static void Assert(bool b, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0)
        {
            // Passes on the caller info it received, so Assert2 reports the original call site
            // rather than this method.
            Assert2(b, string.Empty, name, path, line);
        }

        public static void Assert<T>(bool b, Func<string, T> creator, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0) where T : Exception
        {
            Assert2<T>(b, string.Empty, creator, name, path, line);
        }

        public static void Assert2(bool b, string message, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0)
        {
            string mes = string.Format("[{0}] {1} : {2} : {3}", message, name, path, line);
            if (b == false)
            {
                _asserAction(mes);
            }
        }

        public static void Assert2<T>(bool b, string message, Func<string, T> creator, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0) where T : Exception
        {
            string mes = string.Format("[{0}] {1} : {2} : {3}", message, name, path, line);
            if (b == false)
            {
                // The factory receives only the bare message, without the member, file and line.
                throw creator(message);
            }
        }

        [Conditional("DEBUG")]
        public static void DebugAssert(bool b, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0)
        {
        }

        [Conditional("DEBUG")]
        public static void DebugAssert2(bool b, string message, [CallerMemberName]string name = "", [CallerFilePath]string path = "", [CallerLineNumber]int line = 0)
        {
            string mes = string.Format("[{0}] {1} : {2} : {3}", message, name, path, line);
        }
    }
}
