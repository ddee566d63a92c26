/*
 * Wraps one Microsoft.Data.Sqlite connection, which the constructor opens and a single field holds
 * until Close or Dispose releases it. Every query method builds a fresh command on that shared
 * connection, so none of them works once Close has set the field to null. Read queries return
 * either a compact JSON string or a list of string dictionaries. The JSON comes from loading the
 * rows into a DataTable, reshaping them and passing them to HtSqliteMisc.JsonStringify.
 * Parameterised variants take a list of one-pair dictionaries, and inserts run together with a
 * last_insert_rowid lookup inside one transaction. Every method logs and rethrows its errors.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Data.Sqlite;


///////////////////////////////////////////////////////////////////////////////
//---------[ this file is for WELREVEL & photometer controler library ]--------//
/////////////////////////////////////////////////////////////////////////////// 
namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    public class HtSqliteDatabase : IHtSqliteDatabase, IDisposable
    {
        /// <summary>
        /// The one open connection. It is null until Open succeeds and again after Close.
        /// </summary>
        private SqliteConnection _connection;

        /// <summary>
        /// Opens the file at once, so a failed open is logged and then thrown out of the
        /// constructor. An empty password is the default.
        /// </summary>
        public HtSqliteDatabase(string filepath, string password = "")
        {
            if (_connection == null)
            {
                Open(filepath, password);
            }
        }

        ///////////////////////////////////////////////////////////////////////////////
        //-------------------------------[ basic functions ]-------------------------//
        ///////////////////////////////////////////////////////////////////////////////
        #region sqlite - database : basic functions

        public void Dispose()
        {
            // Close sets the field to null, so a second Dispose does nothing.
            if (_connection != null)
            {
                Close();
            }
        }

        /// <summary>
        /// open database with filepath where it locates
        /// </summary>
        public void Open(string databaseFilepath, string password = "") 
        {
            try
            {
                // ReadWriteCreate makes SQLite create the database file when it does not exist,
                // instead of failing.
                var builder = new SqliteConnectionStringBuilder { DataSource = databaseFilepath, Mode = SqliteOpenMode.ReadWriteCreate, Password = password};
                string connectionString = builder.ToString();
                _connection = new SqliteConnection(connectionString);
                _connection.Open();
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                // Rethrowing after logging passes the original exception on to the caller.
                throw;
            }
        }
        /// <summary>
        /// close database
        /// </summary>
        public void Close()
        {
            try
            {
                // Closing twice is harmless, because once the field is null the method returns
                // early.
                if (_connection == null)
                {
                    return;
                }
                _connection.Close();
                _connection.Dispose();
                // Setting the field to null is what lets Dispose and a later Open treat the
                // connection as gone.
                _connection = null;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }
        #endregion sqlite - database : basic functions


        /// <summary>
        /// execute other query 
        /// add, update, delete, empty
        /// </summary>
        public void ExecuteNonQuery(string query)
        {
            try
            {
                // Uses the shared connection, so calling this after Close raises an exception,
                // which is logged and rethrown.
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        /// <summary>
        /// The shape returned depends on the row count, so the JSON built from it differs too. No
        /// rows gives an empty object "{}", one row gives a single object such as
        /// {"id":"1","name":"a"}, and two or more rows give an array of such objects. Every value
        /// is turned into text with ToString, so numbers appear as strings and a database NULL
        /// (DBNull) appears as an empty string.
        /// </summary>
        private Object DataTableToDictionary(DataTable table)
        {
            if (table.Rows.Count <= 0)
            {
                Dictionary<string, string> ret = new Dictionary<string, string>();
                return ret;
            }
            else if (table.Rows.Count == 1)
            {
                var row = table.Rows[0];
                var dic = new Dictionary<string, string>();
                foreach (DataColumn col in table.Columns)
                {
                    dic[col.ColumnName] = row[col].ToString();
                }
                return dic as Object;
            }
            else
            {
                List<Dictionary<string, string>> tableDictionaryList = new List<Dictionary<string, string>>();
                foreach (DataRow row in table.Rows)
                {
                    var dic = new Dictionary<string, string>();
                    foreach (DataColumn col in table.Columns)
                    {
                        dic[col.ColumnName] = row[col].ToString();
                    }
                    tableDictionaryList.Add(dic);
                }
                return tableDictionaryList as Object;
            }

        }
        private string ResultStringify(DataTable tabledata)
        {
            var data = DataTableToDictionary(tabledata);
            HtSqliteMisc misc = new HtSqliteMisc();
            return misc.JsonStringify(data);
        }

        /// <summary>
        /// execute query returns json string
        /// </summary>
        public string ExecQuery(string query) 
        {
            string jsonStr = string.Empty;
            try
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = query;

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        DataTable dtQuery = new DataTable();
                        // DataTable.Load reads the whole result set before the reader is disposed,
                        // so all rows are held in memory at once.
                        dtQuery.Load(reader);
                        jsonStr = ResultStringify(dtQuery);
                    }
                }
                return jsonStr;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }
        public string ExecQuery(string query, List<Dictionary<string, object>> paramsList)
        {
            string jsonStr = string.Empty;
            try
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    // Each dictionary is meant to hold one parameter: only its first key and value
                    // are used, and an empty dictionary makes First throw. For example, [{"@id":
                    // 5}] binds @id to 5.
                    foreach (Dictionary<string, object> dic in paramsList)
                    {
                        cmd.Parameters.AddWithValue(dic.Keys.First().ToString(), dic.Values.First());
                    }
                    // Prepare compiles the statement with its bound parameters before the reader
                    // runs.
                    cmd.Prepare();

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        DataTable dtQuery = new DataTable();
                        dtQuery.Load(reader);
                        jsonStr = ResultStringify(dtQuery);
                    }
                }
                return jsonStr;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        /// <summary>
        /// execute query returns list of dictionaries
        /// </summary>
        public Object ExecQueryResponceAsDictionary(string query)
        {
            try
            {
                // Unlike ExecQuery, this always returns a list with one dictionary per row, keyed
                // by column name, even for zero or one row. The values are ToString text, as in
                // DataTableToDictionary.
                List<Dictionary<string, string>> dictionaryList = new List<Dictionary<string, string>>();
                using (SqliteCommand command = _connection.CreateCommand())
                {
                    command.CommandText = query;
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        int cnt = 0;
                        while (reader.Read())
                        {
                            Dictionary<string, string> tempDict = new Dictionary<string, string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // If a column name repeats, the later column overwrites the
                                // earlier value in that row's dictionary.
                                tempDict[reader.GetName(i)] = reader[i].ToString();
                            }
                            dictionaryList.Add(tempDict);
                            cnt++;
                        }
                    }
                }
                return dictionaryList;
            }
            catch (Exception e) 
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }
        public Object ExecQueryResponceAsDictionary(string query, List<Dictionary<string, object>> paramsList)
        {
            try
            {
                List<Dictionary<string, string>> dictionaryList = new List<Dictionary<string, string>>();
                using (SqliteCommand command = _connection.CreateCommand())
                {
                    command.CommandText = query;
                    foreach (Dictionary<string, object> dic in paramsList)
                    {
                        // Uses the same one-pair parameter convention as ExecQuery.
                        command.Parameters.AddWithValue(dic.Keys.First().ToString(), dic.Values.First());
                    }
                    command.Prepare();
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        int cnt = 0;
                        while (reader.Read())
                        {
                            Dictionary<string, string> tempDict = new Dictionary<string, string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                tempDict[reader.GetName(i)] = reader[i].ToString();
                            }
                            dictionaryList.Add(tempDict);
                            cnt++;
                        }
                    }
                }
                return dictionaryList;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        /// <summary>
        /// execute insert query and returns last instert row id
        /// </summary>
        public Int64 ExecuteInsertQuery(string query, List<Dictionary<string, object>> paramsList)
        {
            try
            {
                long lastInsertRowId = -1;
                // The insert and the rowid lookup run on the same connection, so last_insert_rowid
                // reports this insert. If anything throws before Commit, disposing the transaction
                // rolls the insert back.
                using (var transaction = _connection.BeginTransaction())
                {
                    using (SqliteCommand cmd = _connection.CreateCommand())
                    {
                        //1. Insert command
                        cmd.CommandText = query;
                        foreach (Dictionary<string, object> dic in paramsList)
                        {
                            cmd.Parameters.AddWithValue(dic.Keys.First().ToString(), dic.Values.First());
                        }
                        cmd.Prepare();
                        cmd.ExecuteNonQuery();
                    }

                    //2. select last_insert_rowid()
                    using (SqliteCommand cmd = _connection.CreateCommand())
                    {
                        cmd.CommandText = $"select last_insert_rowid()";
                        // SQLite returns the rowid as a 64-bit integer, hence the cast to Int64.
                        // If the statement inserted nothing, SQLite returns the rowid of the
                        // previous insert on this connection, or 0 if there was none.
                        lastInsertRowId = (Int64)cmd.ExecuteScalar();
                    }
                    transaction.Commit();
                }
                return lastInsertRowId;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }
    } // end of HtSqliteDatabase

}
