/*
 * Keeps a local SQLite user table for sign-in: it creates the table on first use, seeds a default
 * account, and adds, reads, updates and deletes user rows. The constructor first resolves the
 * database path and then creates the tables whenever the file or its tables are found missing, so
 * later methods run against that prepared file. All SQL text and parameter names come from
 * ResourceManager. Each method joins resource fragments with line breaks, binds values as
 * one-entry dictionaries, and opens and disposes its own HtSqliteDatabase connection. The bool
 * lookups swallow every exception and return false, while loading, inserting, updating and
 * deleting let exceptions propagate.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;
using DradeVio.Welrevel.Libs.Nx.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ユーザー認証用のクライアント
    /// </summary>
    public class AuthDBClient
    {
        /// <summary> パスワードで明示的な指定が必要 </summary>
        public const string DATABASE_PASSWORD = "";

        /// <summary>
        /// Filepath for local database.
        /// </summary>
        public string DatabaseFilepath { get; private set; }

        /// <summary>
        /// Creates the client and initializes the database when needed.
        /// </summary>
        /// <param name="databaseFilename">database file name</param>
        public AuthDBClient(string databaseFilename = "Users.db")
        {
            // データベースファイルパスの指定
            this.SetDBfilepath(databaseFilename);
            // データベースが存在しない場合には作る
            this.InitalizeDB();
        }

        /// <summary>
        /// Stores the full path that WelrevelConfigFilepath returns for the given name; every later
        /// connection opens this path, so it must be set before InitalizeDB runs.
        /// </summary>
        private void SetDBfilepath(string databaseFilename)
        {
            this.DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(databaseFilename, false);
        }

        /// <summary>
        /// Three cases: with no file, it creates the tables, seeds the default account and sets
        /// file permissions; with a file where IsExistTable is false, it creates and seeds only;
        /// otherwise it does nothing.
        /// </summary>
        private void InitalizeDB()
        {
            // データベースファイルの存在確認
            if (!File.Exists(this.DatabaseFilepath))
            {
                // データベースを作っていなかったら、テーブルを作る
                this.InitializeMasterTables();
                // Seeding must come after table creation because DefaultData queries and inserts
                // into the users table.
                this.DefaultData();

                // Permissions are applied only in the missing-file branch, right after the file
                // has been created by the steps above.
                var permission = new WelrevelFilePermission();
                permission.SetAllUserSystemFilePermission(this.DatabaseFilepath);
            }
            else
            {
                // ファイルは存在しているが、テーブルが作られていないとかの可能性がある
                if(!this.IsExistTable())
                {
                    // テーブルが存在しないのでそれを作る
                    this.InitializeMasterTables();
                    // 初期管理データを作る
                    this.DefaultData();
                }
            }
            return;
        }

        /// <summary>
        /// Adds the default account only when no row with that user name exists, so running
        /// initialization again does not insert it twice.
        /// </summary>
        private void DefaultData()
        {
            // Works through a second AuthDBClient, passing the already resolved path in as its
            // file name; that constructor resolves the path again and runs InitalizeDB for it
            // before the lookup below.
            var authDB = new AuthDBClient(databaseFilename: this.DatabaseFilepath);
            //初期アカウントの設定
            if (authDB.IsExistUserNameAuthRecord(ResourceManager.DefaultAccount) == false)
            {
                // The password column gets the SHA-256 hex of the account name itself, with adauth
                // 0, so a password check for this account must supply that same hex string.
                authDB.InsertRecord(ResourceManager.DefaultAccount, GetSHA256HashedString(ResourceManager.DefaultAccount), 0);
            }
        }

        private string GetSHA256HashedString(string value)
        {
            SHA256CryptoServiceProvider csp = new SHA256CryptoServiceProvider();
            // The input is encoded as UTF-8, then each hash byte becomes two lowercase hex digits
            // with a leading zero, e.g. byte 10 gives "0a" and 255 gives "ff"; 32 bytes yield a
            // 64-character string.
            return string.Join("", csp.ComputeHash(Encoding.UTF8.GetBytes(value)).Select(x => string.Format("{0:x02}", x)));
        }

        /// <summary>
        /// ユーザー認証データベースを作成
        /// </summary>
        public void InitializeMasterTables()
        {
            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                var sb = new StringBuilder();
                // The eight creation fragments are joined in order and sent in one ExecuteNonQuery
                // call, so their order here is the order the statements run.
                sb.AppendLine(ResourceManager.CreateUsersTableSQL);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_2);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_3);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_4);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_5);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_6);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_7);
                sb.AppendLine(ResourceManager.CreateUsersTableSQL_8);
                db.ExecuteNonQuery(sb.ToString());
            }
        }
        /// <summary>
        /// A list's Count is never negative, so once the users select completes and casts to a
        /// list, this returns true even for an empty table; false comes only from a caught
        /// exception such as a failed open, a failing query or a bad cast.
        /// </summary>
        public bool IsExistTable()
        {
            try
            {
                using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
                {
                    // sqliteのテーブルは正常に判定できない。。
                    string sqlSelect = ResourceManager.SelectUsersSQL;
                    var dicList = (List<Dictionary<string, string>>)db.ExecQueryResponceAsDictionary(sqlSelect);
                    if (0 <= dicList.Count)
                    {
                        // 存在している
                        return true;
                    }
                }
                return false;
            }
            catch(Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns every row from SelectUsersSQL as the raw object from
        /// ExecQueryResponceAsDictionary; the other methods cast that result to
        /// List&lt;Dictionary&lt;string,string&gt;&gt;, with one dictionary per row. Exceptions
        /// propagate to the caller.
        /// </summary>
        public object Load()
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.SelectUsersSQL);

            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                return (object)db.ExecQueryResponceAsDictionary(sb.ToString());
            }
        }

        /// <summary>
        /// usernameに該当する項目を返す
        /// </summary>
        /// <param name="username">検索対象のユーザー名</param>
        /// <returns>usernameに該当するユーザーの全項目（username, password, adauth, modify_at)
        /// </returns>
        public object LoadUserData(string username)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.SelectUsersSQL);
            // The find-by-id fragment follows the full select, and the username is bound under
            // SqlName_Username, the same name the existence checks and DeleteRecord use.
            sb.AppendLine(ResourceManager.FindUsersByIdSQL);

            var parameter = new List<Dictionary<string, object>>()
            {
                new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} }
            };


            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                return db.ExecQueryResponceAsDictionary(sb.ToString(), parameter);
            }
        }

        /// <summary>
        /// Stores the password exactly as given, with no hashing here, so callers pass the already
        /// hashed form as DefaultData does; the value from ExecuteInsertQuery is cast to Int32 and
        /// returned.
        /// </summary>
        public Int32 InsertRecord(string username, string password, Int32 adauth)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.InsertUsersHeaderSQL);
            sb.AppendLine(ResourceManager.InsertUsersSQL);
            sb.AppendLine(ResourceManager.InsertUsersSQL_2);
            sb.AppendLine(ResourceManager.InsertUsersSQL_3);

            //登録日と修正日にはC#時刻を使用する.コンピュータ台数を増やすときは，すべての台数で時刻設定を統一しておくこと.
            DateTime currentDateTime = DateTime.Now;
            // One clock read, formatted with SqlFormat_Time, fills the modified, created and logon
            // timestamps, so all three are equal for a new row and follow this machine's local
            // time.
            string currentTimeString = currentDateTime.ToString(ResourceManager.SqlFormat_Time);
            var parameters = new List<Dictionary<string, object>>()
            {
                new Dictionary<string, object>(){ {ResourceManager.SqlName_InsertUsername, username} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_InsertPassword, password} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_AdAuth, adauth} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_ModifiedAt, currentTimeString} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_CreatedAt, currentTimeString} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_LogonAt, currentTimeString} },
            };
            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                return (Int32)db.ExecuteInsertQuery(sb.ToString(), parameters);
            }
        }

        /// <summary>
        /// 指定されたユーザー名とパスワードのユーザーが存在するかを調べる
        /// POINT:: この関数を実行する前にusernameの存在は確認しておくべき
        /// </summary>
        /// <param name="username">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public bool IsExistUserAuthRecord(string username, string password)
        {
            // Returns true only when at least one row matches both name and password. An unknown
            // name, a wrong password and any exception all return false, so the result alone
            // cannot tell them apart; this is why the summary asks for the name to be checked
            // first.
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine(ResourceManager.FindUsersHeaderSQL);
                sb.AppendLine(ResourceManager.FindUsersByIdAndPasswordSQL);

                var parameter = new List<Dictionary<string, object>>()
                {
                    new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} },
                    new Dictionary<string, object>(){ {ResourceManager.SqlName_Password, password} }
                };

                using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
                {
                    var dicList = (List<Dictionary<string, string>>)db.ExecQueryResponceAsDictionary(sb.ToString(), parameter);
                    // A count of 0 means no match, and 1 or more counts as found.
                    if (0 < dicList.Count)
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
        /// 指定されたユーザー名を持つユーザーのデータが存在するかを調べる
        /// </summary>
        /// <param name="username">ユーザー名</param>
        public bool IsExistUserNameAuthRecord(string username)
        {
            // Same query and catch-all shape as the credentials check, but without the password
            // parameter, so any row with the name counts.
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine(ResourceManager.FindUsersHeaderSQL);
                sb.AppendLine(ResourceManager.FindUsersByIdSQL);

                var parameter = new List<Dictionary<string, object>>()
                {
                    new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} }
                };

                using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
                {
                    var dicList = (List<Dictionary<string, string>>)db.ExecQueryResponceAsDictionary(sb.ToString(), parameter);
                    if (0 < dicList.Count)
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
        /// 指定されたユーザー名のユーザーがActiveDirectory認証を行うかどうかを返す
        /// </summary>
        /// <param name="username"></param>
        public bool GetUseADAuthAuthRecord(string username)
        {
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine(ResourceManager.FindUsersHeaderSQL);
                sb.AppendLine(ResourceManager.FindUsersByIdSQL);

                var parameter = new List<Dictionary<string, object>>()
                {
                    new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} }
                };

                using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
                {
                    var dicList = (List<Dictionary<string, string>>)db.ExecQueryResponceAsDictionary(sb.ToString(), parameter);

                    //==0だった場合はそのユーザー名が存在しなかったということ
                    if (0 < dicList.Count)
                    {
                        // Takes the first matching row and compares its adauth text to
                        // enABUseAdAuthFlg by string equality; if the row lacks that key, the
                        // indexer throws and the catch returns false, as it does for an unknown
                        // user.
                        return dicList.FirstOrDefault()[ResourceManager.SqlName_AdAuth] == ResourceManager.enABUseAdAuthFlg;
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
        /// Removes rows for the username without first checking that any exist; exceptions
        /// propagate to the caller.
        /// </summary>
        public void DeleteRecord(string username)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.DeleteUsersHeaderSQL);
            sb.AppendLine(ResourceManager.DeleteUsersSQL);

            var parameter = new List<Dictionary<string, object>>()
            {
                new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} }
            };
            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                db.ExecQuery(sb.ToString(), parameter);
            }
        }

        /// <summary>
        /// Writes the password as given, the new adauth and a fresh modified time; the created and
        /// logon times are not in the parameter list, so this statement does not set them.
        /// </summary>
        public void UpdateRecord(string username, string password, Int32 adauth)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.UpdateUsersHeaderSQL);
            sb.AppendLine(ResourceManager.UpdateUsersSQL_with_password);
            // The DeleteUsersSQL fragment, which DeleteRecord appends after its own header,
            // follows the update statement here, and all parameters, including the username, are
            // bound to the combined text.
            sb.AppendLine(ResourceManager.DeleteUsersSQL);

            //登録日と修正日にはC#時刻を使用する.コンピュータ台数を増やすときは，すべての台数で時刻設定を統一しておくこと.
            DateTime currentDateTime = DateTime.Now;
            string currentTimeString = currentDateTime.ToString(ResourceManager.SqlFormat_Time);
            var parameter = new List<Dictionary<string, object>>()
            {
                new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_Password, password} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_UpdateModifiedAt, currentTimeString} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_UpdateAdAuth, adauth} }
            };

            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                db.ExecQuery(sb.ToString(), parameter);
            }
        }


        /// <summary>
        /// Leaves the stored password as it is by using the without_password fragment and binding
        /// no password value; the username, modified time and adauth are bound as in the other
        /// overload.
        /// </summary>
        public void UpdateRecord(string username, Int32 adauth)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ResourceManager.UpdateUsersHeaderSQL);
            sb.AppendLine(ResourceManager.UpdateUsersSQL_without_password);
            sb.AppendLine(ResourceManager.DeleteUsersSQL);

            //登録日と修正日にはC#時刻を使用する.コンピュータ台数を増やすときは，すべての台数で時刻設定を統一しておくこと.
            DateTime currentDateTime = DateTime.Now;
            string currentTimeString = currentDateTime.ToString(ResourceManager.SqlFormat_Time);
            var parameter = new List<Dictionary<string, object>>()
            {
                new Dictionary<string, object>(){ {ResourceManager.SqlName_Username, username} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_UpdateModifiedAt, currentTimeString} },
                new Dictionary<string, object>(){ {ResourceManager.SqlName_UpdateAdAuth, adauth} }
            };

            using (var db = new HtSqliteDatabase(filepath: this.DatabaseFilepath, password: ""))
            {
                db.ExecQuery(sb.ToString(), parameter);
            }
        }
    }
}
