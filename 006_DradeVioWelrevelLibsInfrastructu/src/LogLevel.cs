/*
 * Six severities, from most severe (Fatal, value 0) to least (Trace, value 5).
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ログレベル
    /// </summary>
    public enum LogLevel
    {
        Fatal,
        Error,
        Warning,
        Info,
        Debug,
        Trace,
    }
}
