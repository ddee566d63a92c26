/*
 * Keeps a SQLite file holding the table m_roles. The constructor resolves the file path and makes
 * sure the table exists, seeding admin, user and service rows whenever it has to create it. Each
 * method opens its own HtSqliteDatabase in a using block and disposes of it when done. Inserts and
 * updates pass values as named parameters and stamp the row with CURRENT_TIMESTAMP.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class RoleDBClient
    { 
        public const string DATABASE_PASSWORD = "";

        public string DatabaseFilepath { get; private set; }

        /// <summary>
        /// The path is set before InitalizeDB, because the initializer and every query read
        /// DatabaseFilepath.
        /// </summary>
        public RoleDBClient(string databaseFilename = "Users.db")
        {
            SetDBfilepath(databaseFilename);
            InitalizeDB();
        }

        private void SetDBfilepath(string databaseFilename)
        {
            // Resolves the file name to the path that every query in this class opens.
            DatabaseFilepath = WelrevelConfigFilepath.GetQcDatabaseFilepath(databaseFilename, false);
        }

        private void InitalizeDB()
        {
            // A new file gets the table, the seed rows and then file permissions for all users. An
            // existing file keeps its permissions and is only given the table and seed rows when
            // the table check fails.
            if (File.Exists(DatabaseFilepath) == false)
            {
                InitializeMasterTables();

                DefaultData();

                var filePermission = new WelrevelFilePermission();
                filePermission.SetAllUserSystemFilePermission(DatabaseFilepath);
            }
            else
            {
                if (IsExistTable() == false)
                {
                    InitializeMasterTables();

                    DefaultData();
                }
            }
        }

        private void DefaultData()
        {
            // The nested client receives DatabaseFilepath as its file-name argument. Its
            // constructor therefore resolves that value and runs InitalizeDB again before the
            // inserts below.
            var db = new RoleDBClient(DatabaseFilepath);

            // Each row gets an AUTOINCREMENT id, so admin, user and service receive increasing ids
            // in this order, each with empty permission and description.
            db.InsertRecord("admin", "", "");
            db.InsertRecord("user", "", "");
            db.InsertRecord("service", "", "");
        }

        public void InitializeMasterTables()
        {
            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                var table = new StringBuilder();
                // IF NOT EXISTS makes a repeat call leave an existing table and its rows as they
                // are.
                table.AppendLine("CREATE TABLE IF NOT EXISTS m_roles(");
                table.AppendLine("id INTEGER PRIMARY KEY AUTOINCREMENT, ");
                table.AppendLine("rolename TEXT NOT NULL, ");
                table.AppendLine("permission TEXT NOT NULL, ");
                // create_date is stamped by InsertRecord; update_date stays null until
                // UpdateRecord sets it.
                table.AppendLine("create_date DATETIME, ");
                table.AppendLine("update_date DATETIME, ");
                table.AppendLine("description TEXT)");

                db.ExecuteNonQuery(table.ToString());
            }
        }

        public bool IsExistTable()
        {
            try
            {
                using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
                {
                    var sql = "SELECT * FROM m_roles";
                    List<Dictionary<string, string>> result = db.ExecQueryResponceAsDictionary(sql) as List<Dictionary<string, string>>;
                    // A list Count is never negative, so any non-null list result counts as the
                    // table existing. A null from the as cast makes Count throw, which the catch
                    // turns into false.
                    if (result.Count >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                // Any failure opening or querying the database is reported as the table being
                // absent.
                return false;
            }
        }

        public object Load()
        {
            var sql = new StringBuilder();

            sql.AppendLine("SELECT * FROM m_roles");

            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                // Returns the raw result typed as object; IsExistTable reads the same call's
                // result as a List<Dictionary<string, string>>.
                return db.ExecQueryResponceAsDictionary(sql.ToString());
            }
        }

        public int InsertRecord(string rolename, string permission, string description)
        {
            var sql = new StringBuilder();
            sql.AppendLine("INSERT INTO m_roles ");
            sql.AppendLine("(rolename, permission, create_date, description)");
            sql.AppendLine("VALUES(@rolename, @permission, CURRENT_TIMESTAMP, @description)");

            // Each named parameter goes in its own single-entry dictionary.
            List<Dictionary<string, object>> parameters = new List<Dictionary<string, object>>
            {
            new Dictionary<string, object>() { { "@rolename", rolename } },
            new Dictionary<string, object>() { { "@permission", permission } },
            new Dictionary<string, object>() { { "@description", description } },
            };

            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                // Returns the value from ExecuteInsertQuery, cast to int.
                return (int)db.ExecuteInsertQuery(sql.ToString(), parameters);
            }
        }

        public void UpdateRecord(int id, string rolename, string permission, string description)
        {
            var sql = new StringBuilder();

            sql.AppendLine("UPDATE m_roles SET ");
            sql.AppendLine("rolename = @rolename, ");
            sql.AppendLine("permission = @permission, ");
            sql.AppendLine("update_date = CURRENT_TIMESTAMP, ");
            sql.AppendLine("description = @description ");
            // If no row has this id, the UPDATE changes nothing.
            sql.AppendLine("WHERE id = @id");

            List<Dictionary<string, object>> parameters = new List<Dictionary<string, object>>
            {
            new Dictionary<string, object>() { { "@rolename", rolename } },
            new Dictionary<string, object>() { { "@permission", permission } },
            new Dictionary<string, object>() { { "@description", description } },
            new Dictionary<string, object>() { { "@id", id } },
            };

            using (var db = new HtSqliteDatabase(DatabaseFilepath, DATABASE_PASSWORD))
            {
                db.ExecQuery(sql.ToString(), parameters);
            }
        }
    }
}
