namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    /// <summary>
    /// SQLiteデータベースのインタフェース
    /// </summary>
    public interface IHtSqliteDatabase
    {
    }
}
