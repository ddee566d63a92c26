/*
 * Gives the whole application static logging methods that forward to one ILogger chosen by
 * Register. A DebugOutputLogger is used until another logger is registered. The overloads taking
 * Category and Priority reuse the method and path parameters to carry those two values as text.
 * The AnalyseDebug family sends everything at Debug level.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// アプリケーション全体のロガー。Registerされたロガーへ記録を渡す。
    /// </summary>
    public static class TheLogger
    {
        private static ILogger _logger = new DebugOutputLogger();

        /// <summary>
        /// エラーの種別
        /// </summary>
        public const string ERR = "ERR";

        /// <summary>
        /// インポート処理のエラー領域
        /// </summary>
        public const string ERR_DOMAIN_IMPORT = "IMPORT";

        /// <summary>
        /// ファイルサイズエラーの分類
        /// </summary>
        public const string CATEGORY_NX_FILESIZE_ERROR = "NX_FILESIZE_ERROR";

        /// <summary>
        /// ログに書くクラス名
        /// </summary>
        /// <param name="obj">記録するオブジェクト</param>
        /// <returns>クラス名と区切り</returns>
        public static string ClassName(object obj)
        {
            // An object of class Foo gives "Foo.", and a List<int> gives "List`1.". A null obj
            // throws NullReferenceException from GetType.
            return obj.GetType().Name + ".";
        }

        /// <summary>
        /// 記録先のロガーを登録する
        /// </summary>
        /// <param name="logger">記録先のロガー</param>
        public static void Register(ILogger logger)
        {
            // A null argument falls back to a new DebugOutputLogger, so _logger is never null and
            // the forwarding methods need no null check.
            _logger = logger ?? new DebugOutputLogger();
        }

        /// <summary>
        /// Fatalログ記録
        /// </summary>
        public static void Fatal(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _logger.Fatal(message, method, path, lineNumber);
        }

        /// <summary>
        /// Fatalログ記録(分類・優先度付き)
        /// </summary>
        public static void Fatal(string message, Category category, Priority priority)
        {
            Fatal(message, category.ToString(), priority.ToString());
        }

        /// <summary>
        /// Errorログ記録
        /// </summary>
        public static void Error(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _logger.Error(message, method, path, lineNumber);
        }

        /// <summary>
        /// Errorログ記録(分類・優先度付き)
        /// </summary>
        public static void Error(string message, Category category, Priority priority)
        {
            Error(message, category.ToString(), priority.ToString());
        }

        /// <summary>
        /// Warningログ記録
        /// </summary>
        public static void Warning(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _logger.Warning(message, method, path, lineNumber);
        }

        /// <summary>
        /// Warningログ記録(分類・優先度付き)
        /// </summary>
        public static void Warning(string message, Category category, Priority priority)
        {
            Warning(message, category.ToString(), priority.ToString());
        }

        /// <summary>
        /// Infoログ記録
        /// </summary>
        public static void Info(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _logger.Info(message, method, path, lineNumber);
        }

        /// <summary>
        /// Infoログ記録(分類・優先度付き)
        /// </summary>
        public static void Info(string message, Category category, Priority priority)
        {
            Info(message, category.ToString(), priority.ToString());
        }

        /// <summary>
        /// 解析用Debugログ記録
        /// </summary>
        public static void AnalyseDebug(string message, string method = "", string path = "", int lineNumber = 0)
        {
            _logger.Debug(message, method, path, lineNumber);
        }

        /// <summary>
        /// 解析用Debugログ記録(呼び出し元のメソッド名のみ)
        /// </summary>
        public static void AnalyseDebug()
        {
            // StackFrame(1) is the frame of whoever called this overload, so that caller's method
            // name becomes the message, with empty method and path. The message is empty when no
            // method is found.
            AnalyseDebug(new System.Diagnostics.StackFrame(1).GetMethod()?.Name ?? string.Empty);
        }

        /// <summary>
        /// 解析用Debugログ記録(アセンブリ名・クラス名・メソッド名付き)
        /// </summary>
        public static void AnalyseDebug(string message, string assemblyName, string className, string methodName)
        {
            _logger.Debug(message, className + "." + methodName, assemblyName);
        }
    }
}
