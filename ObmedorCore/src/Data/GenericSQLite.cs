/*
 * Runs SQL against a SQLite file in the app's personal folder, building CREATE, INSERT, UPDATE,
 * DELETE and DROP text by joining table names, column maps and where clauses. One shared instance
 * is kept for the most recently requested file name, and asking for a different name replaces it.
 * Every public execution method takes the static lock, opens a fresh pooled connection, runs its
 * work and closes the connection, so statements run one at a time across all instances. Non-query
 * failures are logged and rethrown wrapped as ObmedorException, except in the single-command
 * overload, which only logs. The select methods log errors and return whatever they had collected.
 */
using Obmedor.Core;
using System;
using Mono.Data.Sqlite;
using System.IO;
using System.Collections.Generic;
using System.Data;

namespace Obmedor.Core.Data
{
    public class GenericSQLite
    {
        /// <summary>
        /// Shared by GetInstance and every execution method on every instance, so only one
        /// statement runs at a time through this class. Because it is public, outside code can also
        /// lock on it and hold up these calls.
        /// </summary>
        public static Object lockObj = new Object();

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private GenericSQLite()
        { }

        /// <summary>
        /// Gets the instance of GenericSQLite
        /// </summary>
        public static GenericSQLite GetInstance(string dbFileName)
        {
            // Checked before taking the lock, so a null name never replaces the shared instance.
            if (dbFileName == null)
            {
                throw new ArgumentNullException("dbFileName");
            }
            lock (lockObj)
            {
                // Changing the name swaps the shared object. For example, GetInstance("a.db")
                // followed by GetInstance("b.db") returns a new object, and later callers get the
                // b.db one. A reference already held to the first object keeps its own name and
                // still targets a.db.
                if (instance == null || instance.DbFileName != dbFileName)
                {
                    instance = new GenericSQLite { DbFileName = dbFileName };
                }
                return instance;
            }
        }

        /// <summary>
        /// The most recently created instance; it is read and written only under lockObj.
        /// </summary>
        private static GenericSQLite instance { get; set; }

        private string DbFileName { get; set; }

        /// <summary>
        /// Returns an unopened connection, and callers must open and dispose it. An empty database
        /// file is created on first use, so the open does not fail on a missing file.
        /// </summary>
        private SqliteConnection GetSqlConnection()
        {
            var docsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string dbFile = Path.Combine(docsFolder, DbFileName);

            bool exists = File.Exists(dbFile);
            if (!exists)
            {
                SqliteConnection.CreateFile(dbFile);
            }

            // Pooling lets the open and close on every call reuse underlying connections, up to
            // 100 of them.
            return new SqliteConnection("Data Source=" + dbFile + ";Pooling=True;Max Pool Size=100;");
        }


        /// <summary>
        /// Runs one statement on a connection the caller has already opened. Errors are logged with
        /// the command text and rethrown unchanged, so each caller decides whether to wrap or
        /// swallow them.
        /// </summary>
        private static void SqlExecuteNonQuery(string cmd, SqliteConnection SqlConnection)
        {
            try
            {
                using (SqliteCommand sqlCommand = SqlConnection.CreateCommand())
                {
                    sqlCommand.CommandText = cmd;
                    sqlCommand.CommandType = CommandType.Text;
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Verbose("Command failed '" + cmd + "' with exception: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        /// <param name="columnsAndType">Columns and type.</param>
        /// <param name="queryType">Query type.</param>
        /// <param name="whereClause">Where clause.</param>
        public void ExecuteQuery(string tableName, Dictionary<string, string> columnsAndType, QueryType queryType, string whereClause)
        {
            lock (lockObj)
            {
                using (SqliteConnection mySqlConnection = GetSqlConnection())
                {
                    // If queryType matches none of the five branches, this empty text is what gets
                    // executed.
                    string sqlCommand = string.Empty;
                    if (queryType == QueryType.Create)
                    {
                        // For Create, the dictionary values are SQLite column types. For Insert
                        // and Update they are the values to store.
                        sqlCommand = FormCreateTableQuery(tableName, columnsAndType);
                    }
                    else if (queryType == QueryType.Insert)
                    {
                        sqlCommand = FormInsertQuery(tableName, columnsAndType);
                    }
                    else if (queryType == QueryType.Update)
                    {
                        sqlCommand = FormUpdateQuery(tableName, columnsAndType, whereClause);
                    }
                    else if (queryType == QueryType.Delete)
                    {
                        // A null whereClause turns this into a delete of every row in the table.
                        sqlCommand = FormDeleteQuery(tableName, whereClause);
                    }
                    else if (queryType == QueryType.Drop)
                    {
                        sqlCommand = DropQuery(tableName);
                    }
                    try
                    {
                        mySqlConnection.Open();

                        // Guards against a connection that did not reach the Open state, in which
                        // case nothing runs and no error is raised.
                        if (mySqlConnection.State == ConnectionState.Open)
                        {
                            SqlExecuteNonQuery(sqlCommand, mySqlConnection);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                        // Callers see the original error wrapped with its message; the full trace
                        // is only in the log.
                        throw new ObmedorException(ex, ex.Message);
                    }
                    finally
                    {
                        // Closing here and disposing through using returns the connection to the
                        // pool even when the command throws.
                        mySqlConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Executes a list of queries
        /// </summary>
        /// <param name="tableName">The table name you want to query;</param>
        /// <param name="commands">A list of String Queries</param>
        public void ExecuteQuery(string tableName, List<string> commands)
        {
            // All commands share one connection and one lock, but no transaction is opened. A
            // failure partway through leaves earlier commands applied and skips the rest.
            lock (lockObj)
            {
                using (SqliteConnection mySqlConnection = GetSqlConnection())
                {
                    try
                    {
                        mySqlConnection.Open();
                        foreach (string sqlCommand in commands)
                        {
                            SqlExecuteNonQuery(sqlCommand, mySqlConnection);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                        throw new ObmedorException(ex, ex.Message);
                    }
                    finally
                    {
                        mySqlConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="tableName">The table name you want to query;</param>
        /// <param name="command">A String Query</param>
        public void ExecuteQuery(string tableName, String command)
        {
            // Unlike the other overloads, a failure here is only logged and not rethrown, so the
            // caller gets no signal that the command failed.
            lock (lockObj)
            {
                using (SqliteConnection mySqlConnection = GetSqlConnection())
                {
                    try
                    {
                        mySqlConnection.Open();

                        SqlExecuteNonQuery(command, mySqlConnection);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                    finally
                    {
                        mySqlConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Separates columns with commas, skipping the comma after the last one. For example, {id:
        /// "integer", name: "text"} on table t gives "CREATE TABLE if not exists t(id integer,name
        /// text)". An empty map gives "t()".
        /// </summary>
        private string FormCreateTableQuery(string tableName, Dictionary<string, string> columnsAndType)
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
        /// Column names go in as given, and each value is escaped and single-quoted. A null value
        /// becomes the keyword NULL, not quoted text. For example, {a: "it's", b: null} on t gives
        /// "INSERT INTO t(a,b)VALUES('it''s',NULL)".
        /// </summary>
        public string FormInsertQuery(string tableName, Dictionary<string, string> columnsAndType)

        {
            string sqlCmd = "INSERT INTO " + tableName;

            var count = 0;
            String columns = string.Empty;
            String values = string.Empty;

            foreach (KeyValuePair<string, string> item in columnsAndType)
            {
                columns += item.Key;
                if (item.Value != null)
                {
                    values += "'" + EscapeCharacter(item.Value) + "'";
                }
                else
                {
                    values += "NULL";
                }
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
        /// Builds "key= value" pairs with the same quoting and NULL rules as FormInsertQuery. For
        /// example, {a: "x", b: null} with where "id=1" gives "UPDATE t SET a= 'x',b= NULL WHERE
        /// id=1". The WHERE part is always appended, so callers must supply a clause.
        /// </summary>
        public string FormUpdateQuery(string tableName, Dictionary<string, string> columnsAndType, string whereClause)
        {
            string sqlCmd = "UPDATE " + tableName + " SET ";

            var count = 0;

            String columnAssignment = string.Empty;

            foreach (KeyValuePair<string, string> item in columnsAndType)
            {
                columnAssignment += item.Key;
                columnAssignment += "= ";

                if (item.Value != null)
                {
                    columnAssignment += "'" + EscapeCharacter(item.Value) + "'";
                }
                else
                {
                    columnAssignment += "NULL";
                }
                count++;
                if (count != columnsAndType.Count)
                {
                    columnAssignment += ",";
                }
            }

            sqlCmd += columnAssignment + " WHERE " + whereClause;

            return sqlCmd;
        }

        /// <summary>
        /// Form update query for SQLITE DB
        /// </summary>
        public string FormUpdateQuery(string tableName, Dictionary<string, byte[]> columnsAndType, string whereClause)
        {
            // Writes each byte array as a SQLite hex blob literal. BitConverter gives "0A-FF", the
            // dashes are removed, and the result is X'0AFF'; a null array becomes NULL. Nothing in
            // this class runs the returned text, but it can be passed to the string ExecuteQuery
            // overload.
            string sqlCmd = "UPDATE " + tableName + " SET ";

            var count = 0;

            String columnAssignment = string.Empty;

            foreach (KeyValuePair<string, byte[]> item in columnsAndType)
            {
                columnAssignment += item.Key;
                columnAssignment += "= ";

                if (item.Value != null)
                {
                    columnAssignment += "X'" + BitConverter.ToString(item.Value).Replace("-", string.Empty) + "'";
                }
                else
                {
                    columnAssignment += "NULL";
                }
                count++;
                if (count != columnsAndType.Count)
                {
                    columnAssignment += ",";
                }
            }

            sqlCmd += columnAssignment + " WHERE " + whereClause;

            return sqlCmd;
        }

        private string FormDeleteQuery(string tableName, String whereClause)
        {
            string sqlCommand = String.Empty;
            // A null clause yields a DELETE with no filter, which removes every row.
            if (whereClause != null)
            {
                sqlCommand = "DELETE FROM " + tableName + " WHERE " + whereClause;
            }
            else
            {
                sqlCommand = "DELETE FROM " + tableName + " ";
            }
            return sqlCommand;
        }

        /// <summary>
        /// Executes the select query.
        /// </summary>
        /// <param name="queryToExecute">Query to execute.</param>
        public List<Dictionary<string, string>> ExecuteSelectQuery(string queryToExecute )
        {
            // Returns one dictionary per row, mapping column name to the value's ToString text. A
            // NULL column therefore becomes an empty string, and numbers arrive as text. Duplicate
            // column names in the result make Dictionary.Add throw, which the catch turns into a
            // return of the rows read so far.
            lock (lockObj)
            {
                using (SqliteConnection sqlConnection = GetSqlConnection())
                {
                    List<Dictionary<string, string>> results = new List<Dictionary<string, string>>();

                    try
                    {
                        using (SqliteCommand sqlCommand = sqlConnection.CreateCommand())
                        {
                            sqlCommand.CommandText = queryToExecute;
                            sqlConnection.Open();

                            using (SqliteCommand fmd = sqlConnection.CreateCommand())
                            {
                                fmd.CommandText = sqlCommand.CommandText;
                                fmd.CommandType = CommandType.Text;

                                Mono.Data.Sqlite.SqliteDataReader r = fmd.ExecuteReader();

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
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                        // Errors return the partial, possibly empty, list instead of throwing, so
                        // callers cannot tell a failed query from one with no rows.
                        return results;

                    }
                    finally
                    {
                        sqlConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when there are no rows or the
        /// query fails. For example, "SELECT COUNT(*) FROM t" on a table with 3 rows gives "3".
        /// </summary>
        public string ExecuteEnumSelectQuery(string queryToExecute)
        {
            lock (lockObj)
            {
                using (SqliteConnection sqlConnection = GetSqlConnection())
                {
                    string result = null;

                    try
                    {
                        using (SqliteCommand sqlCommand = sqlConnection.CreateCommand())
                        {
                            sqlCommand.CommandText = queryToExecute;
                            sqlConnection.Open();

                            using (SqliteCommand fmd = sqlConnection.CreateCommand())
                            {
                                fmd.CommandText = sqlCommand.CommandText;
                                fmd.CommandType = CommandType.Text;

                                Mono.Data.Sqlite.SqliteDataReader r = fmd.ExecuteReader();
                                if (r.Read())
                                {
                                    result = r[0].ToString();
                                }
                            }
                        }
                        return result;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                        return result;
                    }
                    finally
                    {
                        sqlConnection.Close();
                    }
                }
            }
        }

        private static string DropQuery(string tableName)
        {
            // IF EXISTS makes dropping a missing table a no-op instead of an error.
            return "DROP TABLE IF EXISTS " + tableName + " ";
        }

        /// <summary>
        /// Doubles single quotes, which is how SQLite puts a quote inside a '...' literal: it's
        /// becomes it''s. Only values pass through here; table names, column names and where
        /// clauses are inserted unescaped. A null argument would throw, so callers check for null
        /// first.
        /// </summary>
        private static string EscapeCharacter(string value)
        {
            if (value.Contains("'"))
            {
                value= value.Replace("'", "''");
            }
            return value;
        }
    }
}
