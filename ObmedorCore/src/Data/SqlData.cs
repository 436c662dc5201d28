/*
 * Gives subclasses SQLite access through one long-lived connection per object, to a file in the
 * app's personal folder. The connection is opened lazily on first use and closed by Dispose.
 * Subclasses build statements from column maps with the protected Form methods and run them
 * through ExecuteNonQuery or ExecuteQuery, all of which pass through a per-object lock. Failures
 * are logged and rethrown as ObmedorException. Unlike GenericSQLite, the string insert and update
 * here quote every value, so a null becomes empty text rather than NULL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using System.Data;
using System.Dynamic;

namespace Obmedor.Core.Data
{
    public class SqlData : IDisposable
    {
        /// <summary>
        /// Type strings for the values of a create-table column map. AutoIncrementPrimary makes a
        /// column that SQLite numbers itself.
        /// </summary>
        protected static class SqliteDbType
        {
            public const string Text = "text";
            public const string Integer = "integer";
            public const string Blob = "blob";
            public const string Real = "real";
            public const string AutoIncrementPrimary = "integer primary key autoincrement";
        }

        /// <summary>
        /// Gets or sets the name of the DB file.
        /// </summary>
        /// <value>The name of the DB file.</value>
        protected string DBFileName { get; set; }

        /// <summary>
        /// Null until OpenConnection succeeds, and null again after Dispose or a failed open; every
        /// statement reuses it.
        /// </summary>
        private SqliteConnection connection;


        /// <summary>
        /// Leaves DBFileName null, so OpenConnection fails unless a subclass sets the name before
        /// the first query.
        /// </summary>
        public SqlData()
        {

        }

        public SqlData(string dbFileName)
        {
            this.DBFileName = dbFileName;
        }

        /// <summary>
        /// Guards opening and every statement. C# locks are reentrant, so SqlExecuteNonQuery can
        /// call OpenConnection while already holding the lock.
        /// </summary>
        private object lockObject = new object();

        public void OpenConnection()
        {
            // Returns as soon as a connection object exists, without checking whether it is still
            // open.
            if(this.connection != null)
            {
                return;
            }

            try
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string databaseFilePath = Path.Combine(folderPath, this.DBFileName);
                lock (this.lockObject)
                {
                    var isDBFileAvailable = File.Exists(databaseFilePath);

                    if (!isDBFileAvailable)
                    {
                        // Creates an empty database file first, so opening a new name does not
                        // fail on a missing file.
                        SqliteConnection.CreateFile(databaseFilePath);
                    }

                    this.connection = new SqliteConnection("Data Source=" + databaseFilePath);
                    this.connection.Open();
                }

            }
            catch (Exception ex)
            {
                // Clearing the field lets the next call retry the open instead of reusing a broken
                // connection.
                this.connection = null;
                Logger.Error("Error opening connection to : " + this.DBFileName);
                throw new ObmedorException(ex, "Error opening connection to : " + this.DBFileName);
            }
        }



        /// <summary>
        /// Opens the connection on demand and runs one statement. Any error is logged with the
        /// command and rethrown wrapped.
        /// </summary>
        private void SqlExecuteNonQuery(string cmd)
        {
            lock (this.lockObject)
            {
                try
                {
                    this.OpenConnection();
 
                    using (SqliteCommand sqlCommand = this.connection.CreateCommand())
                    {
                        sqlCommand.CommandText = cmd;
                        sqlCommand.CommandType = CommandType.Text;
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("In sqlExecuteNonQuery " + cmd);
                    throw new ObmedorException(ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Passes a null where clause, which makes an Update change every row and a Delete empty
        /// the table.
        /// </summary>
        protected void ExecuteNonQuery(string tableName, Dictionary<string, string> columnsAndType, QueryType queryType)
        {
            ExecuteNonQuery(tableName, columnsAndType, queryType, null);
        }

        protected void ExecuteNonQuery(string tableName, Dictionary<string, string> columnsAndType, QueryType queryType, String whereClause)
        {
            // Stays empty if queryType matches none of the five branches, and that empty text is
            // then executed.
            string sqlCommand = string.Empty;
            if (queryType == QueryType.Create)
            {
                sqlCommand = this.FormCreateTableQuery(tableName, columnsAndType);
            }
            else if (queryType == QueryType.Insert)
            {
                sqlCommand = this.FormInsertQuery(tableName, columnsAndType);
            }
            else if (queryType == QueryType.Update)
            {
                sqlCommand = this.FormUpdateQuery(tableName, columnsAndType, whereClause);
            }
            else if (queryType == QueryType.Delete)
            {
                sqlCommand = this.FormDeleteQuery(tableName, whereClause);
            }
            else if (queryType == QueryType.Drop)
            {
                sqlCommand = FormDropQuery(tableName);
            }
            lock (this.lockObject)
            {
                this.SqlExecuteNonQuery(sqlCommand);
            }
        }

        /// <summary>
        /// Executes a list of queries
        /// </summary>
        /// <param name="commands">A list of String Queries</param>
        protected void ExecuteNonQuery(List<string> commands)
        {

            // Each command runs separately with no transaction, so a failure stops the loop with
            // earlier commands already applied.
            foreach(string sqlCommand in commands)
            this.SqlExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="command">A String Query</param>
        protected void ExecuteNonQuery(string command)
        {
            this.SqlExecuteNonQuery(command);
        }


        /// <summary>
        /// Executes the select query.
        /// </summary>
        /// <param name="queryToExecute">Query to execute.</param>
        protected List<Dictionary<string, string>> ExecuteQuery(string queryToExecute )
        {
            // Returns one column-name-to-text dictionary per row, with NULL read as an empty
            // string. Unlike GenericSQLite.ExecuteSelectQuery, errors here are rethrown rather
            // than swallowed, including the one Dictionary.Add raises on duplicate column names.
            lock (this.lockObject)
            {
                List<Dictionary<string, string>> results = new List<Dictionary<string, string>>();

                    try
                    {
                        this.OpenConnection();
                        using (SqliteCommand sqlCommand = this.connection.CreateCommand())
                        {
                            sqlCommand.CommandText = queryToExecute;
                            sqlCommand.CommandType = CommandType.Text;
                            // The using disposes the reader once the loop finishes or throws.
                            using (Mono.Data.Sqlite.SqliteDataReader r = sqlCommand.ExecuteReader())
                            while (r.Read())
                            {
                                Dictionary<string, string> row = new Dictionary<string, string>();

                                for (var i = 0; i < r.FieldCount; i++)
                                {
                                    row.Add(r.GetName(i), r[i].ToString());
                                }

                                results.Add(row);

                            }
                        }
                        return results;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("ExecuteSelectQuery--->" + ex.ToString());
                        throw new ObmedorException(ex, ex.Message);
                    }
            }
        }

        /// <summary>
        /// Same output as GenericSQLite's builder: {id: "integer"} on t gives "CREATE TABLE if not
        /// exists t(id integer)".
        /// </summary>
        protected string FormCreateTableQuery(string tableName, Dictionary<string, string> columnsAndType)
        {
            string sqlCmd = "CREATE TABLE if not exists " + tableName + "(";

            var count = 0;

            foreach (KeyValuePair<string, string> item in columnsAndType)
            {
                sqlCmd += item.Key + " " + item.Value;
                count++;
                if (count != columnsAndType.Count)
                    sqlCmd += ",";
            }
            sqlCmd += ")";
            return sqlCmd;
        }

        /// <summary>
        /// Every value is quoted, so a null value becomes empty text rather than NULL. For example,
        /// {a: "it's", b: null} on t gives "INSERT INTO t(a,b)VALUES('it''s','')".
        /// </summary>
        protected string FormInsertQuery(string tableName, Dictionary<string, string> columnsAndType)

        {
            string sqlCmd = "INSERT INTO " + tableName;

            var count = 0;
            String columns = string.Empty;
            String values = string.Empty;

            foreach (KeyValuePair<string, string> item in columnsAndType)
            {
                columns += item.Key;
                values += "'";
                if (item.Value != null)
                {
                    values += EscapeCharacter(item.Value);
                }
                else
                {
                    values += item.Value;
                }
                values += "'";
                count++;
                if (count != columnsAndType.Count)
                {
                    columns += ",";
                    values += ",";
                }
            }

            sqlCmd += "(" + columns + ")" + "VALUES" + "(" + values + ")";
            return sqlCmd;
        }

        /// <summary>
        /// Uses the same quoting as insert, so null becomes ''. A null whereClause drops the WHERE
        /// part and updates every row: {a: "x"} with null gives "UPDATE t SET a= 'x'".
        /// </summary>
        protected string FormUpdateQuery(string tableName, Dictionary<string, string> columnsAndType, string whereClause)
        {
            string sqlCmd = "UPDATE " + tableName + " SET ";

            var count = 0;

            String columnAssignment = string.Empty;

            foreach (KeyValuePair<string, string> item in columnsAndType)
            {
                columnAssignment += item.Key;
                columnAssignment += "= '";

                if (item.Value != null)
                {
                    columnAssignment += EscapeCharacter(item.Value);
                }
                else
                {
                    columnAssignment += item.Value;
                }
                columnAssignment += "'";
                count++;
                if (count != columnsAndType.Count)
                {
                    columnAssignment += ",";
                }
            }

            sqlCmd += columnAssignment + (whereClause != null ? " WHERE " + whereClause : string.Empty);

            return sqlCmd;
        }

        protected string FormDeleteQuery(string tableName, String whereClause)
        {
            string sqlCommand = String.Empty;
            if (whereClause != null)
            {
                sqlCommand = "DELETE FROM " + tableName + " WHERE " + whereClause;
            }
            else
            {
                // With no clause, every row in the table is deleted.
                sqlCommand = "DELETE FROM " + tableName + " ";
            }
            return sqlCommand;
        }

        private static string FormDropQuery(string tableName)
        {
            return "DROP TABLE IF EXISTS " + tableName + " ";
        }

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal. It throws on null, which is why
        /// callers test for null before calling.
        /// </summary>
        private static string EscapeCharacter(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Closes an open connection and clears the field. A later query reopens a fresh one
        /// through OpenConnection, so the object stays usable after Dispose.
        /// </summary>
        public void Dispose()
        {
            if(this.connection != null && this.connection.State != ConnectionState.Closed)
            { 
                this.connection.Close();
            }

            this.connection = null;
        }
    }
}
