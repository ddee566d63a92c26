/*
 * Keeps user illuminant records in one table of a SQLite QC database file, with insert, GUID
 * lookup, update, delete and full-load access. The constructor resolves the file path. When the
 * file is missing it creates the table and a new DBID; when a SELECT on the table fails it
 * recreates only the table. Each operation opens its own HtSqliteDatabase connection on
 * DatabaseFilepath and disposes it before returning, so calls share no connection. Inserted rows
 * carry the DBID read from sqliteDBID and a local timestamp.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class UserIlluminantMasterClient : IUserIlluminantMasterClient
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
        /// Identifier store tied to the illuminant master table name; its current value is written
        /// into the DBID column of each inserted row.
        /// </summary>
        private readonly HtSqliteDBID sqliteDBID;

        /// <summary>
        /// sqliteDBID is set first because InitalizeDB may call SaveNewDBID on it, and the path
        /// must be resolved before InitalizeDB tests for the file.
        /// </summary>
        public UserIlluminantMasterClient(string databaseFilename = "QC_Database.db")
        {
            this.sqliteDBID = new HtSqliteDBID(IlluminantMasterConfigUtil.TABLE_NAME);
            this.SetDBfilepath(databaseFilename);
            this.InitalizeDB();
        }

        private void SetDBfilepath(string databaseFilename)
        {
            this.DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(databaseFilename, false);
        }

        /// <summary>
        /// A new DBID is saved only when the file did not exist. If the file exists but the table
        /// test fails, the table is recreated and the stored DBID is kept.
        /// </summary>
        private void InitalizeDB()
        {
            if (!File.Exists(DatabaseFilepath))
            {
                this.InitializeMasterTables();
                sqliteDBID.SaveNewDBID();
            }
            else
            {
                if (!this.IsExistTable())
                {
                    this.InitializeMasterTables();
                }
            }
        }

        /// <summary>
        /// SQLiteファイルにテーブルを作る
        /// </summary>
        public void InitializeMasterTables()
        {
            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                var jsb = new StringBuilder();

                // The statement has no IF NOT EXISTS, so SQLite rejects it when the table is
                // already present; InitalizeDB calls it only after the file or table check fails.
                jsb.AppendLine("CREATE TABLE UserIlluminanMaster (");
                jsb.AppendLine("[Id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,");

                jsb.AppendLine("[GUID] TEXT NOT NULL,");

                jsb.AppendLine("[Name] TEXT,");
                jsb.AppendLine("[Comment] TEXT,");
                jsb.AppendLine("[USERILLUMINANT] TEXT,");

                jsb.AppendLine("[UpdateDate] TEXT,");
                jsb.AppendLine("[DBID] TEXT);");

                dbj.ExecuteNonQuery(jsb.ToString());
            }

            // Runs after the connection has been disposed, so permissions are set again each time
            // the table is created.
            this.SetFilePermission(this.DatabaseFilepath);
        }

        /// <summary>
        /// ファイルアクセス権限設定
        /// </summary>
        private void SetFilePermission(string filePath)
        {
            WelrevelFilePermission fp = new WelrevelFilePermission();
            fp.SetAllUserSystemFilePermission(filePath);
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
                    string selectsql = "SELECT * FROM UserIlluminanMaster";
                    List<Dictionary<string, string>> dictlist = dbj.ExecQueryResponceAsDictionary(selectsql) as List<Dictionary<string, string>>;

                    // Count is never negative, so any list result gives true. A failing query, or
                    // a null from the as cast whose Count then throws, ends in the catch and gives
                    // false.
                    if (dictlist.Count >= 0)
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
        /// 上限に達しているか判定する
        /// </summary>
        public bool IsOverRegistrationLimit()
        {
            try
            {
                using (var dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
                {
                    string selectsql = "SELECT * FROM UserIlluminanMaster";
                    List<Dictionary<string, string>> dictlist = dbj.ExecQueryResponceAsDictionary(selectsql) as List<Dictionary<string, string>>;

                    // All rows are read and counted: 999 rows gives false, 1000 or more gives
                    // true. Any exception also yields false, so errors count as under the limit.
                    if (dictlist.Count >= 1000)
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
        /// データを全取得する
        /// </summary>
        public object Load()
        {
            var sbr = new StringBuilder();

            sbr.AppendLine("SELECT * FROM UserIlluminanMaster");

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                // Returned as it comes from ExecQueryResponceAsDictionary, without the list cast
                // the other methods apply.
                var dictList = dbj.ExecQueryResponceAsDictionary(sbr.ToString());
                return dictList;
            }
        }

        /// <summary>
        /// ユーザ光源データの新規登録
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="comment">コメント</param>
        /// <param name="illuminantData">ユーザ光源データ</param>
        /// <returns>挿入したレコードの Id をセットする</returns>
        public int InsertRecord(string guid, string name, string comment, string illuminantData)
        {
            var sbr = new StringBuilder();
            sbr.AppendLine("INSERT INTO UserIlluminanMaster");
            sbr.AppendLine("(GUID,Name,Comment,UpdateDate,USERILLUMINANT,DBID) VALUES");
            sbr.AppendLine("(@guid,@name,@comment,@updatedate,@illuminantdata,@dbid)");

            // Each row stores the current DBID as text alongside its own GUID.
            var dbid = this.sqliteDBID.GetDBID().AsString();

            var nowdate = DateTime.Now;
            // Local time with seven fractional-second digits. The / in the format becomes the
            // current culture's date separator, and the zero-padded fields keep strings of one
            // culture in time order.
            var upddate = nowdate.ToString("yyyy/MM/dd HH:mm:ss.fffffff");

            // Holds one single-entry dictionary for each of the six placeholders in the statement.
            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "@name", name } },
                new Dictionary<string, object> { { "@updatedate", upddate } },
                new Dictionary<string, object> { { "@comment", comment } },
                new Dictionary<string, object> { { "@illuminantdata", illuminantData } },
                new Dictionary<string, object> { { "@guid", guid } },
                new Dictionary<string, object> { { "@dbid", dbid } }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                // Unlike the existence checks, this method has no try block, so database errors
                // reach the caller.
                return (int)dbj.ExecuteInsertQuery(sbr.ToString(), p);
            }
        }

        /// <summary>
        /// レコードの存在確認（GUIDで照合）
        /// </summary>
        /// <param name="guid">GUID</param>
        /// <returns>存在したらTrue</returns>
        public bool IsExistRecord(string guid)
        {
            // False covers both a GUID with no row and any query failure, since the catch also
            // returns false.
            try
            {
                var sbr = new StringBuilder();
                sbr.AppendLine("SELECT * FROM UserIlluminanMaster");
                sbr.AppendLine("WHERE GUID = @guid");

                var p = new List<Dictionary<string, object>>
                {
                    new Dictionary<string, object>
                    {
                        { "@guid", guid }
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
        /// レコードの削除（GUIDで照合）
        /// </summary>
        public void DeleteRecord(string guid)
        {
            // A GUID that matches no row deletes nothing and raises no error. Failures opening or
            // running the statement are not caught.
            var sbr = new StringBuilder();
            sbr.AppendLine("DELETE FROM UserIlluminanMaster");
            sbr.AppendLine("WHERE GUID = @guid");

            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object>
                {
                    { "@guid", guid }
                }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                dbj.ExecQuery(sbr.ToString(), p);
            }
        }


        /// <summary>
        /// コメントの更新
        /// </summary>
        public void UpdateRecordComment(string guid, string name, string comment)
        {
            // Only Name, Comment and UpdateDate change. USERILLUMINANT, DBID and GUID keep their
            // stored values, and rows with other GUIDs are untouched.
            var sbr = new StringBuilder();
            sbr.AppendLine("UPDATE UserIlluminanMaster");
            sbr.AppendLine("SET Name = @name, Comment = @comment, UpdateDate = @updatedate");
            sbr.AppendLine("WHERE GUID = @guid");

            var nowdate = DateTime.Now;
            var upddate = nowdate.ToString("yyyy/MM/dd HH:mm:ss.fffffff");

            var p = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "@name", name } },
                new Dictionary<string, object> { { "@comment", comment } },
                new Dictionary<string, object> { { "@updatedate", upddate } },
                new Dictionary<string, object> { { "@guid", guid } }
            };

            using (HtSqliteDatabase dbj = new HtSqliteDatabase(this.DatabaseFilepath, DATABASE_PASSWORD))
            {
                dbj.ExecQuery(sbr.ToString(), p);
            }
        }

        /// <summary>
        /// Exposes the resolved path for tests.
        /// </summary>
        public string UnitTest_GetUserIlluminantMasterDBFilepath()
        {
            return this.DatabaseFilepath;
        }
    }
}
