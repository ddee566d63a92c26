/*
 * An ILogger whose six level methods all return without doing anything, so every message passed to
 * it is discarded.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class DebugOutputLogger : ILogger
    {
        public void Fatal(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        public void Error(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        public void Warning(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        public void Info(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        public void Debug(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        public void Trace(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // 何もしない！！
        }

        /// <summary>
        /// 本番環境では使わないロガーを捨てるイベント。
        /// </summary>
        [Conditional("DEBUG")]
        private void Log(LogLevel level, string message, string method, string path, int lineNumber)
        {
            // Log is marked Conditional("DEBUG"), so calls to it compile away outside DEBUG
            // builds; in DEBUG it formats the time and reads the managed thread ID but outputs
            // nothing.
            var now = DateTime.Now.ToString("HH:mm:ss.fff");
            var processID = Thread.CurrentThread.ManagedThreadId;
        }
    }
}
