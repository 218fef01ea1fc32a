/*
 * Wraps one SQLite database file behind a shared Connection that Open2 builds and opens and Close2
 * tears down, so Open2 must succeed before any query or execute method runs on it. Queries fill a
 * DataTable through a data adapter. On failure most methods show a message box and pass the
 * exception to ErrorReporter.LogExceptionAndExit. ImportTable copies every row of one table from
 * another instance into LocalDatabase, and table names go through QuoteIdentifier before being
 * placed into SQL text.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Generic;

namespace App
{
    class SqliteAccess
    {
        internal SQLiteConnection Connection;

        /// <summary>
        /// Set only after Connection.Open succeeds and cleared by Close2; it lets Open2 return
        /// early instead of building a second connection.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Holds the adapter from the latest ExecuteCommand call made with nonQuery false, replaced
        /// on each such call.
        /// </summary>
        internal SQLiteDataAdapter DataAdapter;

        internal string DatabasePath = "";

        private string connectionString = "";
        private string password = "";


        internal SqliteAccess(string databasePath)
        {
            DatabasePath = databasePath;
        }

        /// <summary>
        /// Returns true when already connected or when opening succeeds, and false after showing a
        /// message if Open throws. A LocalDatabase key is added as Password, run through
        /// CryptoHelper.DecryptAes first when IsKeyEncrypted is set.
        /// </summary>
        internal bool Open2()
        {
            if (isConnected)
            {
                return true;
            }

            connectionString = "Data Source=" + DatabasePath + ";Version=3;New=False";

            // Null and empty both count as no key, so the connection string then has no Password
            // entry.
            if (LocalDatabase.EncryptionKey != "" && LocalDatabase.EncryptionKey != null)
            {
                if (LocalDatabase.IsKeyEncrypted)
                {
                    password = CryptoHelper.DecryptAes(LocalDatabase.EncryptionKey, "YOUR_DECRYPTION_KEY");
                }
                else
                {
                    password = LocalDatabase.EncryptionKey;
                }

                connectionString = connectionString + ";Password=" + password + ";";
            }


            Connection = new SQLiteConnection(connectionString);

            try
            {
                Connection.Open();
                isConnected = true;
            }
            catch (Exception)
            {
                // The unopened connection is released and isConnected stays false, so a later
                // Open2 tries again with a fresh connection.
                if (Connection != null)
                {
                    Connection.Dispose();
                }
                DialogResult result = MessageBox.Show("Cannot connect to Database!Please re-try");
                return false;
            }
            return true;
        }

        /// <summary>
        /// isConnected is reset in finally, so even after a failed close the next Open2 builds a
        /// new connection rather than returning early.
        /// </summary>
        internal void Close2()
        {
            try
            {
                if (Connection != null)
                {
                    Connection.Close();
                    GC.Collect();
                    Connection.Dispose();
                }
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                isConnected = false;
            }
        }

        /// <summary>
        /// Each dictionary entry becomes a named SQLiteParameter, with the key as name and the
        /// string as value; an empty dictionary runs the SQL with no parameters.
        /// </summary>
        internal DataTable QueryWithParameters(string sql, Dictionary<string, string> parameters)
        {
            DataTable table = new DataTable();
            SQLiteCommand command = null;

            try
            {
                command = new SQLiteCommand(sql, Connection);
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    int index = command.Parameters.Add(new SQLiteParameter(parameter.Key, parameter.Value));
                }

                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                adapter.Fill(table);
            }


            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Runs sql inside a transaction that is committed only if the work completes without
        /// throwing; otherwise the using block disposes the uncommitted transaction, which rolls it
        /// back. With nonQuery true the statement is executed for its affected-row count; with
        /// false it is run as a select through DataAdapter and the filled DataSet is discarded.
        /// </summary>
        internal void ExecuteCommand(string sql, bool nonQuery)
        {
            if (nonQuery)
            {
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;

                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        int affectedRows = command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(exception);
                    }
                    finally
                    {
                        command.Dispose();
                        GC.Collect();
                    }
                }
            }
            else
            {
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;

                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        DataAdapter = new SQLiteDataAdapter();
                        DataAdapter.SelectCommand = new SQLiteCommand(sql, Connection);
                        // The builder attaches itself to DataAdapter, so later Update calls on
                        // that adapter can derive insert, update and delete commands from this
                        // select.
                        SQLiteCommandBuilder commandBuilder = new SQLiteCommandBuilder(DataAdapter);
                        DataSet dataSet = new DataSet();
                        DataAdapter.Fill(dataSet);
                        transaction.Commit();
                    }

                    catch (Exception exception)
                    {
                        MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(exception);
                    }
                    finally
                    {
                        command.Dispose();
                        GC.Collect();
                    }
                }
            }
        }

        internal DataTable Query(string sql)
        {
            // Until AppState.IsLoaded is true, every caller, including GetColumnValues, gets an
            // empty table and the database is not touched.
            if (!AppState.IsLoaded)
            {
                return new DataTable();
            }
            DataTable table = new DataTable();
            SQLiteCommand command = null;

            try
            {
                command = new SQLiteCommand(sql, Connection);
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                adapter.Fill(table);
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// A failure here shows only "Process Failed" and is not reported or escalated, and no
        /// transaction wraps the statement.
        /// </summary>
        internal void ExecuteSql(string sql)
        {
            SQLiteCommand command = new SQLiteCommand(sql, Connection);

            try
            {
                int affectedRows = command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                DialogResult result = MessageBox.Show("Process Failed");
            }
            finally
            {
                command.Dispose();
            }
        }
        /// <summary>
        /// Reads through source but writes through LocalDatabase, so the destination is whichever
        /// database LocalDatabase targets. With clearFirst the destination table is emptied first,
        /// so copied rows replace its contents instead of joining them.
        /// </summary>
        internal static void ImportTable(SqliteAccess source, string tableName, bool clearFirst)
        {
            if (clearFirst)
            {
                LocalDatabase.ExecuteCommand("DELETE FROM " + QuoteIdentifier(tableName), null, true);
            }
            DataTable table = source.Query("SELECT * FROM " + QuoteIdentifier(tableName));
            foreach (DataRow row in table.Rows)
            {
                // Each row becomes a column-name-to-value map for SaveRow; a row with Id 3 and
                // Name "x" gives { Id: 3, Name: "x" }.
                Dictionary<string, object> values = new Dictionary<string, object> { };
                foreach (DataColumn column in table.Columns)
                {
                    values.Add(column.ToString(), row[column.ToString()]);
                }
                LocalDatabase.SaveRow(tableName, values);
            }
        }

        /// <summary>
        /// Returns the Name column of the given table as strings sorted ascending, so the table
        /// must have a Name column; before AppState.IsLoaded it returns an empty list.
        /// </summary>
        internal List<string> GetColumnValues(string tableName)
        {
            List<string> names = new List<string> { };
            string sql = "SELECT Name FROM " + QuoteIdentifier(tableName) + " ORDER BY Name ASC";
            foreach (DataRow row in Query(sql).Rows)
            {
                names.Add(row["Name"].ToString());
            }
            return names;
        }

        /// <summary>
        /// Brackets the name and doubles each closing bracket, so a]b becomes [a]]b] and null
        /// becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
    }
}
