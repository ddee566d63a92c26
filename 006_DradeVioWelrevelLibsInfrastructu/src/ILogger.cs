namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ロガーインタフェース
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Fatalログ記録
        /// </summary>
        void Fatal(string message, string method = "", string path = "", int lineNumber = 0);

        /// <summary>
        /// Errorログ記録
        /// </summary>
        void Error(string message, string method = "", string path = "", int lineNumber = 0);

        /// <summary>
        /// Warningログ記録
        /// </summary>
        void Warning(string message, string method = "", string path = "", int lineNumber = 0);

        /// <summary>
        /// Infoログ記録
        /// </summary>
        void Info(string message, string method = "", string path = "", int lineNumber = 0);

        /// <summary>
        /// Debugログ記録
        /// </summary>
        void Debug(string message, string method = "", string path = "", int lineNumber = 0);

        /// <summary>
        /// Traceログ記録
        /// </summary>
        void Trace(string message, string method = "", string path = "", int lineNumber = 0);
    }
}
