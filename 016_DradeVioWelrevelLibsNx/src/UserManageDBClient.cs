/*
 * Manages a single-table SQLite user list of unique user names with role names, addressed by
 * auto-numbered User_ID or by name. The constructor resolves the file path. When the file is
 * missing or the UserInfo SELECT test fails, it creates the table and inserts a default
 * Administrator user; file permissions are set only in the missing-file case. Every method opens
 * and disposes its own HtSqliteDatabase connection. Lookups catch exceptions and report false or
 * an empty list, while insert, update and delete let errors reach the caller.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class UserManageDBClient : IUserManageDBClient
    {
        /// <summary>
        /// Passed with the file path to every connection this class opens.
        /// </summary>
        public const string DATABASE_PASSWORD = "";

        private string _databaseFilepath;
        public string DatabaseFilepath
        {
            get => _databaseFilepath;
            private set => _databaseFilepath = value;
        }

        /// <summary>
        /// The path must be set before InitalizeDB, which checks for that file and writes to it.
        /// </summary>
        public UserManageDBClient(string databaseFilename = "Users.db")
        {
            this.SetDBfilepath(databaseFilename);
            InitalizeDB();
        }

        private void SetDBfilepath(string databaseFilename)
        {
            this.DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(databaseFilename, false);
        }

        private void InitalizeDB()
        {
            if (!File.Exists(DatabaseFilepath))
            {
                this.InitializeMasterTables();
                // ファイルを作ったなら、初回起動時のデフォルトデータを挿入する
                this.DefaultData();
                // Permissions are set after the default row is written. The branch that recreates
                // the table in an existing file leaves permissions as they are.
                WelrevelFilePermission fp = new WelrevelFilePermission();
                fp.SetAllUserSystemFilePermission(DatabaseFilepath);
            }
            else
            {
                if (!this.IsExistTable())
                {
                    this.InitializeMasterTables();
                    // ファイルを作ったなら、初回起動時のデフォルトデータを挿入する
                    this.DefaultData();
                }
            }
        }

        /// <summary>
        /// デフォルトデータ
        /// 初回起動のみ
        /// </summary>
        private void DefaultData()
        {
            // The insert goes through a second client built from the full file path, and that
            // client's constructor runs InitalizeDB again. When it reaches the same file, the
            // table already answers the SELECT, so no second default row is added.
            UserManageDBClient db = new UserManageDBClient(DatabaseFilepath);
            // User name and role are both Administrator. UserName is UNIQUE, so a second insert of
            // this name fails.
            db.InsertRecord("Administrator", "Administrator");
        }

        /// <summary>
        /// SQLiteファイルにテーブルを作る
        /// </summary>
        public void InitializeMasterTables()
        {
            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                var jsb = new StringBuilder();

                // UserName UNIQUE makes the database reject duplicate names on insert and on
                // rename. There is no IF NOT EXISTS, so running this on an existing table fails.
                jsb.AppendLine("CREATE TABLE UserInfo (");
                jsb.AppendLine("[User_ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                jsb.AppendLine("[UserName] TEXT NOT NULL UNIQUE, ");
                jsb.AppendLine("[RoleName] TEXT NOT NULL);");

                dbj.ExecuteNonQuery(jsb.ToString());
            }
        }

        /// <summary>
        /// 内部メソッド
        /// テーブルが壊れていないかをSELECTテストで確認する
        /// </summary>
        public bool IsExistTable()
        {
            try
            {
                using (var dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
                {
                    string selectsql = "SELECT * FROM UserInfo";
                    List<Dictionary<string, string>> dictlist = dbj.ExecQueryResponceAsDictionary(selectsql) as List<Dictionary<string, string>>;

                    // Count cannot be below zero, so any list result returns true. A failing
                    // query, or a null from the as cast whose Count then throws, ends in the catch
                    // and returns false.
                    if (dictlist.Count >= 0)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// ユーザデータを全取得する
        /// </summary>
        public object Load()
        {
            var sbr = new StringBuilder();

            sbr.AppendLine("SELECT * FROM UserInfo");

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                // Hands back the raw result object; callers cast it themselves.
                var dictList = dbj.ExecQueryResponceAsDictionary(sbr.ToString());
                return dictList;
            }
        }

        /// <summary>
        /// ユーザの新規登録
        /// </summary>
        /// <param name="username">ユーザ名</param>
        /// <param name="rolename">権限</param>
        /// <returns>挿入したレコードの Id をセットする</returns>
        public int InsertRecord(string username, string rolename)
        {
            var sbr = new StringBuilder();
            sbr.AppendLine("INSERT INTO UserInfo");
            sbr.AppendLine("(UserName,RoleName) VALUES");
            sbr.AppendLine("(@username,@rolename)");

            // One single-entry dictionary for each placeholder in the INSERT.
            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "@username", username } },
                new Dictionary<string, object> { { "@rolename", rolename } }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                // There is no try block. A duplicate UserName makes SQLite raise a UNIQUE
                // constraint error that reaches the caller, so IsExistName can be checked first.
                return (int)dbj.ExecuteInsertQuery(sbr.ToString(), p);
            }
        }

        /// <summary>
        /// レコードの存在確認（IDで照合）
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>存在したらTrue</returns>
        public bool IsExistRecord(int id)
        {
            try
            {
                var sbr = new StringBuilder();
                sbr.AppendLine("SELECT * FROM UserInfo");
                sbr.AppendLine("WHERE User_ID = @id");

                // The id is bound as an int, matching the INTEGER User_ID column directly. False
                // means either no row with this User_ID or a failed query.
                var p = new List<Dictionary<string, object>>
                {
                    new Dictionary<string, object>
                    {
                        { "@id", id }
                    }
                };

                using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
                {
                    var dictlist = dbj.ExecQueryResponceAsDictionary(sbr.ToString(), p) as List<Dictionary<string, string>>;

                    if (dictlist.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// レコードの存在確認（Nameで照合）
        /// </summary>
        /// <param name="username">ユーザ名</param>
        /// <returns>存在したらTrue</returns>
        public bool IsExistName(string username)
        {
            try
            {
                var sbr = new StringBuilder();
                sbr.AppendLine("SELECT * FROM UserInfo");
                // The = comparison uses SQLite's default binary collation, which is
                // case-sensitive, so 'admin' does not match 'Administrator'. Errors also give
                // false.
                sbr.AppendLine("WHERE UserName = @username");

                var p = new List<Dictionary<string, object>>
                {
                    new Dictionary<string, object>
                    {
                        { "@username", username }
                    }
                };

                using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
                {
                    var dictlist = dbj.ExecQueryResponceAsDictionary(sbr.ToString(), p) as List<Dictionary<string, string>>;

                    if (dictlist.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// レコードのロード（Nameで照合）
        /// </summary>
        /// <param name="username">ユーザ名</param>
        /// <returns>該当するレコード</returns>
        public object LoadFromUser(string username)
        {
            try
            {
                var sbr = new StringBuilder();
                sbr.AppendLine("SELECT * FROM UserInfo");
                // UNIQUE on UserName means the list holds zero or one row. An error returns a new
                // empty list, which callers cannot tell apart from an unknown name.
                sbr.AppendLine("WHERE UserName = @username");

                var p = new List<Dictionary<string, object>>
                {
                    new Dictionary<string, object>
                    {
                        { "@username", username }
                    }
                };

                using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
                {
                    var dictlist = dbj.ExecQueryResponceAsDictionary(sbr.ToString(), p) as List<Dictionary<string, string>>;

                    return dictlist;
                }
            }
            catch (Exception)
            {
                return new List<Dictionary<string, string>>();
            }
        }

        /// <summary>
        /// レコードの削除（IDで照合）
        /// </summary>
        /// <param name="id">Id</param>
        public void DeleteRecord(int id)
        {
            var sbr = new StringBuilder();
            sbr.AppendLine("DELETE FROM UserInfo");
            // An unknown id deletes nothing and raises no error. Failures opening or running the
            // statement are not caught and reach the caller.
            sbr.AppendLine("WHERE User_ID = @id");

            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object>
                {
                    { "@id", id }
                }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                dbj.ExecQuery(sbr.ToString(), p);
            }
        }

        /// <summary>
        /// レコードの登録内容の変更 （IDで照合）
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="username">ユーザ名</param>
        /// <param name="rolename">権限</param>
        /// <returns>なし</returns>
        public void UpdateRecord(string id, string username, string rolename)
        {
            var sbr = new StringBuilder();
            sbr.AppendLine("UPDATE UserInfo");
            sbr.AppendLine("SET UserName = @username, RoleName = @rolename");
            // id arrives as a string but is compared with the INTEGER User_ID. SQLite applies
            // numeric affinity to a text parameter here, so "5" matches row 5. Renaming to a name
            // another row already has fails on the UNIQUE constraint.
            sbr.AppendLine("WHERE User_ID = @id");

            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "@username", username } },
                new Dictionary<string, object> { { "@rolename", rolename } },
                new Dictionary<string, object> { { "@id", id } }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                dbj.ExecQuery(sbr.ToString(), p);
            }
        }
    }
}
