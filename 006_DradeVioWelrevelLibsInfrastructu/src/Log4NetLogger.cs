/*
 * Sends every ILogger call to a log4net logger named CMSA, after loading log4net's XML
 * configuration from a file into this assembly's repository. Each message has the caller's method,
 * path and line appended by Format before it reaches log4net.
 */
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;
using log4net;
using log4net.Config;
using Level = log4net.Core.Level;

namespace Log4NetLogger
{
    /// <summary>
    /// log4netへ記録するロガー
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        private readonly ILog _log;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="configPath">log4net設定ファイルのパス</param>
        /// <param name="watch">設定ファイルの変更を監視する場合はtrue</param>
        public Log4NetLogger(string configPath, bool watch)
        {
            var repository = LogManager.GetRepository(Assembly.GetExecutingAssembly());
            var configFile = new FileInfo(configPath);
            if (watch)
            {
                // With watch set, log4net reloads the file whenever it changes, so levels and
                // appenders can be altered while the program runs.
                XmlConfigurator.ConfigureAndWatch(repository, configFile);
            }
            else
            {
                XmlConfigurator.Configure(repository, configFile);
            }
            // The logger is taken from the repository that was just configured. Because CMSA has
            // no dot, its only ancestor is root, so the XML must configure either root or CMSA for
            // output to appear.
            _log = LogManager.GetLogger(Assembly.GetExecutingAssembly(), "CMSA");
        }

        public void Fatal(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _log.Fatal(Format(message, method, path, lineNumber));
        }

        public void Error(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _log.Error(Format(message, method, path, lineNumber));
        }

        public void Warning(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _log.Warn(Format(message, method, path, lineNumber));
        }

        public void Info(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _log.Info(Format(message, method, path, lineNumber));
        }

        public void Debug(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _log.Debug(Format(message, method, path, lineNumber));
        }

        public void Trace(string message, string method = "", string path = "", int lineNumber = 0)
        {
            // ILog has no Trace method, so the call goes to the underlying logger with
            // Level.Trace. Passing this type as the stack boundary makes log4net report the
            // caller, not this class, as the location.
            _log.Logger.Log(typeof(Log4NetLogger), Level.Trace, Format(message, method, path, lineNumber), null);
        }

        /// <summary>
        /// メッセージに呼び出し元の情報を付ける
        /// </summary>
        private static string Format(string message, string method, string path, int lineNumber)
        {
            return string.Format("{0} [{1}] {2}({3})", message, method, path, lineNumber);
        }
    }
}
