/*
 * Resolves the path of the user-defined information SQLite database file through
 * WelrevelConfigFilepath and reads its settings and choice tables. The abstract base sets
 * DatabaseFilepath to the default file in its constructor, and subclasses supply
 * InitializeMasterTables and Load. Because the base constructor runs first, the reader subclass
 * can check that path straight away. The reader checks whether the file exists and holds the
 * USER_DEFINED_INFO_ITEM_SETTING table, and keeps the answer in IsExistDB. Load and
 * LoadSelectionList each open a new HtSqliteDatabase, run one select and return the rows from
 * ExecQueryResponceAsDictionary, and the connection is disposed on the way out.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ユーザー定義情報マスタのデータベースファイルへアクセスするためのクラスです.
    /// </summary>
    public abstract class UserDefinedInformationMasterClient : IUserDefinedInformationMasterClient
    {
        /// <summary>
        /// デフォルトで利用するデータベースファイルのパスワードです.
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        public const string DATABASE_PASSWORD = "";

        /// <summary>
        /// ユーザー定義情報マスタのデータベースファイルのパスを返します.
        /// </summary>
        public string DatabaseFilepath { get; private set; }

        /// <summary>
        /// インスタンスを初期化します.
        /// </summary>
        public UserDefinedInformationMasterClient()
        {
            // Passes false as the second argument, while GetUserDefinedInformationMasterDBFilepath
            // passes true, which its summary says also builds the directory; so constructing a
            // client only computes the default path.
            DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath("QC_Database.db", false);
        }

        /// <summary>
        /// ユーザー定義情報マスタのデータベースファイルのパスを設定します.
        /// </summary>
        /// <param name="filename">データベースのファイル名.</param>
        protected void SetUserDefinedInformationMasterDBFilepath(string filename)
        {
            // Only DatabaseFilepath changes here; in the reader, IsExistDB was worked out once in
            // the constructor and is not recomputed for the new file.
            DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(filename, false);
        }
        /// <summary>
        /// ユーザー定義情報マスタのデータベースファイルのパスを取得します.
        /// 同時にディレクトリも構築されます.
        /// </summary>
        /// <param name="filename">データベースのファイル名.</param>
        protected string GetUserDefinedInformationMasterDBFilepath(string filename = "QC_Database.db")
        {
            // Stores the resolved path as well as returning it, so later Load and
            // LoadSelectionList calls go to this file.
            DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(filename, true);
            return DatabaseFilepath;
        }

        /// <summary>
        /// データベースファイルに対して操作する抽象メソッドです.
        /// データベースファイルを操作するメソッドを継承先のクラスで作成してください.
        /// </summary>
        public abstract void InitializeMasterTables();

        /// <summary>
        /// ユーザー定義情報マスタのレコードを返します.
        /// </summary>
        /// <returns>ユーザー定義情報マスタのレコードを返します.</returns>
        public abstract object Load();
    }

    /// <summary>
    /// ユーザー定義情報マスタを取得するクラスです.
    /// </summary>
    public class UserDefinedInformationMasterReaderClient : UserDefinedInformationMasterClient
    {
        /// <summary>
        /// Readonly, so it is assigned only in the constructor and reflects the file at that
        /// moment.
        /// </summary>
        private readonly bool _isExistDB;

        /// <summary>
        /// SQLファイルが存在しているか取得のプロパティです.
        /// </summary>
        public bool IsExistDB
        {
            get { return _isExistDB; }
        }

        /// <summary>
        /// インスタンスを初期化しします.
        /// </summary>
        public UserDefinedInformationMasterReaderClient()
        {
            var filePath = DatabaseFilepath;

            // The table query runs only when the file is present; a missing file gives false
            // without opening a connection.
            if (File.Exists(filePath))
            {
                //テーブルを確認
                if (IsExistMasterTable())
                {
                    //SQLファイルが存在
                    _isExistDB = true; ;
                }
                else
                {
                    //SQLファイルが存在していない
                    _isExistDB = false; ;
                }
            }
            else
            {
                //SQLファイルが存在していない
                _isExistDB = false;
            }
        }

        /// <summary>
        /// 読み取り専用のため何もしません.
        /// </summary>
        public override void InitializeMasterTables()
        {
        }

        /// <summary>
        /// ユーザー定義情報マスタを取得します.
        /// </summary>
        /// <returns>情報テーブルのDataSet</returns>
        public override object Load()
        {
            // Each column is aliased, so the returned row keys are Guid, Name, Required, ItemType,
            // DefaultString and DefaultStringItemGUID, and rows come back ordered by GUID.
            StringBuilder queryStatement = new StringBuilder();
            queryStatement.AppendLine("select USER_DEFINED_INFO_ITEM_SETTING.GUID AS Guid,");
            queryStatement.AppendLine("USER_DEFINED_INFO_ITEM_SETTING.Name AS Name,");
            queryStatement.AppendLine("USER_DEFINED_INFO_ITEM_SETTING.Required AS Required,");
            queryStatement.AppendLine("USER_DEFINED_INFO_ITEM_SETTING.ItemType AS ItemType,");
            queryStatement.AppendLine("USER_DEFINED_INFO_ITEM_SETTING.DefaultString AS DefaultString,");
            queryStatement.AppendLine("USER_DEFINED_INFO_ITEM_SETTING.DefaultStringItemGUID AS DefaultStringItemGUID");
            queryStatement.AppendLine("from USER_DEFINED_INFO_ITEM_SETTING order by USER_DEFINED_INFO_ITEM_SETTING.GUID");

            // The query result is produced inside the using block, so the connection is disposed
            // after the rows are read and before they reach the caller.
            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                return db.ExecQueryResponceAsDictionary(queryStatement.ToString());
            }
        }

        /// <summary>
        /// ユーザー定義情報マスタの選択肢リストを取得します.
        /// </summary>
        /// <returns>リストのDataSet</returns>
        public object LoadSelectionList()
        {
            StringBuilder queryStatement = new StringBuilder();
            // There is no order by clause, so row order is whatever SQLite returns.
            queryStatement.AppendLine("select GUID,Name as Selection from USER_DEFINED_INFO_ITEM_LIST");
            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                return db.ExecQueryResponceAsDictionary(queryStatement.ToString());
            }
        }

        /// <summary>
        /// ユーザー定義情報テーブルがデータベースに存在しているか.
        /// </summary>
        /// <returns>存在：true, 存在していない：false</returns>
        public bool IsExistMasterTable()
        {
            // Any exception from opening the file or running the query is turned into false, so
            // the reader constructor cannot fail through this check.
            try
            {
                using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
                {
                    string queryStatement = "SELECT name FROM sqlite_master WHERE type='table' AND name='USER_DEFINED_INFO_ITEM_SETTING'";
                    // The as cast gives null if the result is not a
                    // List<Dictionary<string,string>>; reading Count then throws, and the catch
                    // below returns false.
                    var result = db.ExecQueryResponceAsDictionary(queryStatement) as List<Dictionary<string, string>>;

                    // sqlite_master has one row per table, so any returned row means the settings
                    // table exists.
                    if (result.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

    }
}
