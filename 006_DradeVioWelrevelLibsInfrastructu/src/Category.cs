/*
 * Tags log entries with two enums: a kind in Category, and a weight from Low up to High in
 * Priority.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ログの分類
    /// </summary>
    public enum Category
    {
        Exception,
        Finish,
        Throws,
        NotThrows,
    }

    /// <summary>
    /// ログの優先度
    /// </summary>
    public enum Priority
    {
        Low,
        Normal,
        High,
    }
}
