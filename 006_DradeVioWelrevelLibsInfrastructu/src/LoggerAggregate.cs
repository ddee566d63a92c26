using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 集約ロガークラス
    /// </summary>
    public class LoggerAggregate : ILogger
    {
        /// <summary>
        /// Loggers receive each message in the order they were appended.
        /// </summary>
        private List<ILogger> _loggers;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggerAggregate()
        {
            _loggers = new List<ILogger>();
        }

        /// <summary>
        /// 集約関係のある別ロガー(コンポジット)を追加する
        /// </summary>
        /// <param name="logger">追加対象のロガー</param>
        public void Append(ILogger logger)
        {
            if (logger == null)
            {
                // Null is rejected here, so forwarding never reaches a null entry.
                throw new ArgumentNullException();
            }
            // Duplicates are not checked; a logger appended twice writes every message twice.
            _loggers.Add(logger);
        }

        /// <summary>
        /// Debugログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Debug(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // Sends the message to every logger in order. With no loggers, nothing happens. If one
            // logger throws, the loggers after it miss this message and the exception reaches the
            // caller. Appending a logger while ForEach is still running throws
            // InvalidOperationException.
            _loggers.ForEach(l => l.Debug(message, method, path, lineNumber));
        }

        /// <summary>
        /// Errorログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Error(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _loggers.ForEach(l => l.Error(message, method, path, lineNumber));
        }

        /// <summary>
        /// Fatalログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Fatal(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _loggers.ForEach(l => l.Fatal(message, method, path, lineNumber));
        }

        /// <summary>
        /// Infoログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Info(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _loggers.ForEach(l => l.Info(message, method, path, lineNumber));
        }

        /// <summary>
        /// Traceログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Trace(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _loggers.ForEach(l => l.Trace(message, method, path, lineNumber));
        }

        /// <summary>
        /// Warningログ記録
        /// </summary>
        /// <param name="message">ログメッセージ</param>
        /// <param name="method">メソッド名</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="lineNumber">行番号</param>
        public void Warning(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _loggers.ForEach(l => l.Warning(message, method, path, lineNumber));
        }
    }
}
