/*
 * Keeps one shared static SQLite connection and wraps it with helpers that read tables, run
 * statements and write rows. Connect builds its connection string from DatabasePath and the
 * Password passed through CryptoHelper.DecryptAes, so SetFolder has to set DatabasePath before the
 * first Connect. Disconnect closes the connection and clears isConnected so that a later Connect
 * builds a new one. Reads return DataTables or strings, and writes build statement text by joining
 * table, column and value strings and hand it to Execute. The Save helpers look up a row by its
 * key, then insert or update it, while SaveTable reuses the Adapter that Execute's default branch
 * leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace App
{
    static class SqliteDatabase3
    {
        /// <summary>
        /// Shared by every query and write helper here; it is replaced on each successful Connect
        /// after a Disconnect.
        /// </summary>
        internal static SQLiteConnection Connection;
        /// <summary>
        /// Goes up by one on each Connect that opens a connection, and is never decreased in this
        /// class.
        /// </summary>
        static int connectionCount = 0;
        internal static string FileBaseName = StringTable.Resolve(43639);
        internal static string FileExtension = StringTable.Resolve(43664);
        /// <summary>
        /// Empty until SetFolder runs; after that it holds the full file path that Connect puts
        /// into the connection string.
        /// </summary>
        internal static string DatabasePath = "";
        /// <summary>
        /// Stored in encrypted form; Connect decrypts it each time it builds a connection string.
        /// </summary>
        internal static string Password = StringTable.Resolve(43673);
        static string connectionString = "";
        /// <summary>
        /// Makes Connect return early, so a second call will not replace Connection until
        /// Disconnect has reset this flag in its finally block.
        /// </summary>
        static bool isConnected = false;
        /// <summary>
        /// Set by Execute's default branch and read by SaveTable, so an Execute with inTransaction
        /// false has to come before SaveTable.
        /// </summary>
        internal static SQLiteDataAdapter Adapter = null;

        /// <summary>
        /// Runs one resolved listing query and keeps the name column of each row, leaving out one
        /// resolved name, which is compared after lower-casing. It goes through Query, so the list
        /// is empty while AppState.IsLoaded is false.
        /// </summary>
        public static System.Collections.Generic.List<string> GetTableNames()
        {
            List<string> res = new List<string>();
            foreach (DataRow dr in SqliteDatabase3.Query(StringTable.Resolve(43507)).Rows)
            {
                if (dr[StringTable.Resolve(2140)].ToString().ToLower() != StringTable.Resolve(43608))
                {
                    res.Add(dr[StringTable.Resolve(2140)].ToString());
                }
            }
            return res;
        }

        /// <summary>
        /// The match is exact and case-sensitive, because List.Contains compares the names as
        /// ordinal strings.
        /// </summary>
        internal static bool TableExists(string tableName)
        {
            if (SqliteDatabase3.GetTableNames().Contains(tableName))
            {
                return true;
            }
            return false;
        }

        internal static void SetFolder(string folder)
        {
            DatabasePath = LicenseManager.BasePath + folder;
            // Creates the directory unless the combined path parses as an absolute well-formed
            // URI.
            if (!Uri.IsWellFormedUriString(DatabasePath, UriKind.Absolute))
            {
                Directory.CreateDirectory(DatabasePath);
            }
            // From here on DatabasePath names the file, not the folder.
            DatabasePath = DatabasePath + StringTable.Resolve(2180) + FileBaseName + FileExtension;
            if (!File.Exists(DatabasePath))
            {
                // An empty folder means the database sits directly under BasePath, so there is no
                // older file to carry over.
                if (folder != "")
                {
                    // The file in the BasePath root is the source. It is moved into the subfolder
                    // only when the new path has no file yet.
                    string oldPath = LicenseManager.BasePath + FileBaseName + FileExtension;
                    if (File.Exists(oldPath))
                    {
                        // The connection is closed so the file is not held open during the move,
                        // then reopened on the new DatabasePath.
                        SqliteDatabase3.Disconnect();
                        File.Move(oldPath, DatabasePath);
                        SqliteDatabase3.Connect(ref Program.TertiaryFlags);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the target folder or the current file does not exist. Returns true
        /// when the file is already at the target or has been moved there. An existing file at the
        /// target is deleted first, so the move replaces it.
        /// </summary>
        internal static bool MoveDatabaseTo(string targetFolder)
        {
            if (!Directory.Exists(targetFolder))
            {
                return false;
            }
            if (File.Exists(DatabasePath))
            {
                string targetPath = Path.Combine(targetFolder, Path.GetFileName(DatabasePath));
                // Swaps one resolved separator string for another in the stored path before the
                // comparison. This also changes DatabasePath itself.
                DatabasePath = DatabasePath.Replace(StringTable.Resolve(37306), StringTable.Resolve(2180));
                if (targetPath == DatabasePath)
                {
                    return true;
                }
                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }
                File.Move(DatabasePath, targetPath);
                // Removes any file still left at the old path after the move.
                if (File.Exists(DatabasePath))
                {
                    File.Delete(DatabasePath);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The database argument gets the same key and file name that go into the connection
        /// string, and its TryConnect runs before Connection.Open. If either call throws, the
        /// method disposes Connection, shows a message and returns false, and isConnected stays
        /// false.
        /// </summary>
        internal static bool Connect(ref SqliteDatabase database)
        {
            if (isConnected)
            {
                return true;
            }
            // The connection string is assembled from resolved fragments around the path and the
            // decrypted password.
            connectionString = StringTable.Resolve(37311) + DatabasePath + StringTable.Resolve(37336);
            string password = CryptoHelper.DecryptAes(Password, StringTable.Resolve(43446));
            connectionString += StringTable.Resolve(37428);
            connectionString += StringTable.Resolve(37670) + password + StringTable.Resolve(37693);
            database.EncryptionKey = password;
            database.DatabaseFileName = DatabasePath;
            Connection = new SQLiteConnection(connectionString);
            try
            {
                bool connected = database.TryConnect(false, true);
                Connection.Open();
            }
            catch (System.Exception)
            {
                if (Connection != null)
                {
                    Connection.Dispose();
                }
                DialogResult result = MessageBox.Show(StringTable.Resolve(37696));
                return false;
            }
            connectionCount++;
            isConnected = true;
            return true;
        }

        /// <summary>
        /// The finally block clears isConnected even if closing throws, so Connect can rebuild the
        /// connection afterwards. The Connection field keeps its disposed object until the next
        /// Connect replaces it.
        /// </summary>
        internal static void Disconnect()
        {
            try
            {
                if (Connection != null)
                {
                    Connection.Close();
                    Connection.Dispose();
                }
                // Collects garbage right after disposal; the other helpers here do the same after
                // each command.
                GC.Collect();
                if (Adapter != null)
                {
                    Adapter.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                isConnected = false;
            }
        }

        /// <summary>
        /// Returns an empty DataTable without touching the connection while AppState.IsLoaded is
        /// false. Otherwise it fills a new table from the statement's result set. On an exception
        /// the table is left as far as it was filled, after the error message and the ErrorReporter
        /// call.
        /// </summary>
        internal static DataTable Query(string sql)
        {
            if (!AppState.IsLoaded) return new DataTable();
            DataTable table = new DataTable();
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                int rowCount = adapter.Fill(table);
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// With an empty dictionary it delegates to the plain overload. Otherwise each key is used
        /// as a parameter name and each value as a string parameter value, so the keys have to
        /// match the placeholders in sql.
        /// </summary>
        internal static DataTable Query(string sql, Dictionary<string, string> parameters)
        {
            if (!AppState.IsLoaded) return new DataTable();
            if (parameters.Count == 0) return SqliteDatabase3.Query(sql);
            DataTable table = new DataTable();
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    command.Parameters.Add(new SQLiteParameter(parameter.Key, (object)parameter.Value));
                }
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                int rowCount = adapter.Fill(table);
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Reads columnName from the first row only. It returns an empty string when there are no
        /// rows, which includes the case where AppState.IsLoaded is false.
        /// </summary>
        internal static string QueryValue(string sql, string columnName)
        {
            DataTable table = SqliteDatabase3.Query(sql);
            if (table.Rows.Count > 0)
            {
                // Throws if columnName is not a column of the result.
                return table.Rows[0][columnName].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Both branches run the statement inside a transaction. The using block disposes that
        /// transaction, which rolls it back if Commit was not reached.
        /// </summary>
        internal static void Execute(string sql, bool inTransaction = false)
        {
            // inTransaction true runs sql with ExecuteNonQuery and commits.
            if (inTransaction)
            {
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;
                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        int affected = command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(ex);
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
                // The default branch runs sql as the SelectCommand of a new static Adapter and
                // fills a throwaway DataSet. SaveTable later relies on that Adapter. The command
                // built first is only disposed.
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;
                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        Adapter = new SQLiteDataAdapter();
                        Adapter.SelectCommand = new SQLiteCommand(sql, Connection);
                        // Attaching the builder lets the Adapter derive insert, update and delete
                        // commands from the select statement.
                        SQLiteCommandBuilder builder = new SQLiteCommandBuilder(Adapter);
                        DataSet dataSet = new DataSet();
                        int rowCount = Adapter.Fill(dataSet);
                        transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(ex);
                    }
                    finally
                    {
                        command.Dispose();
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the affected-row count as text, for example "3" after three rows change. It
        /// starts as an empty string. Unlike Query, it does not check AppState.IsLoaded.
        /// </summary>
        internal static string ExecuteUpdate(string sql)
        {
            SQLiteCommand command = new SQLiteCommand(sql, Connection);
            string value = "";
            try
            {
                value = command.ExecuteNonQuery().ToString();
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return value;
        }

        /// <summary>
        /// Same steps as the plain Query, but without the AppState.IsLoaded guard, so it runs the
        /// statement even before loading is finished.
        /// </summary>
        internal static DataTable Fetch(string sql)
        {
            DataTable table = new DataTable();
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                int rowCount = adapter.Fill(table);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Convert.ToString turns a null or DBNull scalar into an empty string. An empty string is
        /// also returned while AppState.IsLoaded is false.
        /// </summary>
        internal static string QueryScalar(string sql)
        {
            if (!AppState.IsLoaded) return "";
            SQLiteCommand command = new SQLiteCommand(sql, Connection);
            string value = "";
            try
            {
                value = Convert.ToString(command.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
                GC.Collect();
            }
            return value;
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of dataTable through the static Adapter. The
        /// commands are generated from the Adapter's current select statement, so an Execute with
        /// inTransaction false must first have set Adapter to a select over the matching table.
        /// </summary>
        internal static void SaveTable(DataTable dataTable)
        {
            if (!AppState.IsLoaded) return;
            SQLiteCommandBuilder builder = null;
            try
            {
                builder = new SQLiteCommandBuilder(Adapter);
                Adapter.UpdateCommand = builder.GetUpdateCommand();
                Adapter.DeleteCommand = builder.GetDeleteCommand();
                Adapter.InsertCommand = builder.GetInsertCommand();
                int rowCount = Adapter.Update(dataTable);
            }
            catch (System.Exception ex)
            {
                DialogResult result = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                builder.Dispose();
                GC.Collect();
            }
        }

        internal static string GetNewId()
        {
            return DatabaseHelper.GetScalarValue(StringTable.Resolve(37753));
        }

        /// <summary>
        /// Builds the delete statement by joining tableName, columnName and value with resolved
        /// fragments. It runs through Execute's default branch, which also replaces the static
        /// Adapter.
        /// </summary>
        internal static void DeleteRow(string tableName, string value, string columnName = "id")
        {
            SqliteDatabase3.Execute(StringTable.Resolve(42233) + tableName + StringTable.Resolve(42260) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(38050), false);
        }

        /// <summary>
        /// Runs a resolved scalar statement on the shared connection. The result depends on the
        /// last insert made through that same connection.
        /// </summary>
        internal static string GetLastInsertRowId()
        {
            SQLiteCommand command = new SQLiteCommand(StringTable.Resolve(42279), Connection);
            return command.ExecuteScalar().ToString();
        }

        /// <summary>
        /// With no key entry, or a blank one, it inserts through BuildInsertSql and returns
        /// GetLastInsertRowId. The scalar returned by BuildInsertSql is overwritten. With a
        /// non-blank key it copies values into a detached row of dataTable and saves it through
        /// SaveRow, then returns the key value.
        /// </summary>
        internal static string SaveRowAndGetId(string tableName, Dictionary<string, object> values, DataTable dataTable)
        {
            string id = StringTable.Resolve(31318);
            // NewRow gives the row every column of dataTable. Columns that are missing from values
            // stay DBNull, and SaveRow writes them as empty strings. Every key in values must be a
            // column of dataTable, or the assignment throws.
            DataRow row = dataTable.NewRow();
            if (!values.ContainsKey(StringTable.Resolve(2175)))
            {
                id = SqliteDatabase3.BuildInsertSql(tableName, values);
                id = SqliteDatabase3.GetLastInsertRowId();
            }
            else
            {
                if (values[StringTable.Resolve(2175)].ToString().Trim() != "")
                {
                    foreach (var pair in values)
                    {
                        row[pair.Key] = pair.Value;
                    }
                    SqliteDatabase3.SaveRow(tableName, row);
                    id = values[StringTable.Resolve(2175)].ToString();
                }
                else
                {
                    id = SqliteDatabase3.BuildInsertSql(tableName, values);
                    id = SqliteDatabase3.GetLastInsertRowId();
                }
            }
            return id;
        }

        /// <summary>
        /// Each new row copies only the named columns as text. SaveRow still sends every column of
        /// the table, with the others as empty strings.
        /// </summary>
        internal static void SaveColumns(string tableName, string[] columns, DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                foreach (string column in columns)
                {
                    row[column] = dataTable.Rows[i][column].ToString();
                }
                SqliteDatabase3.SaveRow(tableName, row);
            }
        }

        /// <summary>
        /// The columns argument is not read. Each grid row is saved whole by SaveGridRow, which
        /// skips the grid's new-row placeholder.
        /// </summary>
        internal static void SaveGridColumns(string tableName, string[] columns, DataGridView grid)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                DataGridViewRow gridRow = grid.Rows[i];
                SqliteDatabase3.SaveGridRow(tableName, gridRow);
            }
        }

        internal static void SaveRowsByColumns(string tableName, List<string> columns, DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                foreach (string column in columns)
                {
                    row[column] = dataTable.Rows[i][column].ToString();
                }
                SqliteDatabase3.SaveRow(tableName, row);
            }
        }

        /// <summary>
        /// columnMap maps a source column in dataTable (key) to a target column name (value). For
        /// example, {"a":"b"} copies Rows[i]["a"] into entry "b" before Save.
        /// </summary>
        internal static void SaveRowsByMap(string tableName, Dictionary<string, string> columnMap, DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                foreach (var pair in columnMap)
                {
                    row.Add(pair.Value, dataTable.Rows[i][pair.Key].ToString());
                }
                SqliteDatabase3.Save(tableName, row);
            }
        }

        /// <summary>
        /// Names come from every column of the row's table, not only from set values. A separator
        /// goes between entries but not after the last one: with three columns, separators follow
        /// positions 0 and 1.
        /// </summary>
        internal static void InsertRow(string tableName, DataRow row)
        {
            string sql = "";
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
            int index = 0;
            while (index < row.Table.Columns.Count)
            {
                string columnName = row.Table.Columns[index].ColumnName;
                sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                if (index < row.Table.Columns.Count - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql += StringTable.Resolve(38869);
            for (int valueIndex = 0; valueIndex < row.Table.Columns.Count; valueIndex++)
            {
                string columnName = row.Table.Columns[valueIndex].ColumnName;
                sql += StringTable.Resolve(38050) + row[columnName].ToString() + StringTable.Resolve(38050);
                if (valueIndex < row.Table.Columns.Count - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
            }
            sql += StringTable.Resolve(38895);
            SqliteDatabase3.Execute(sql, false);
        }

        /// <summary>
        /// Entries under the key with a blank value are left out of both the column list and the
        /// value list. The finished statement has one resolved fragment replaced by another before
        /// it runs through QueryScalar, and its scalar result is returned.
        /// </summary>
        internal static string BuildInsertSql(string tableName, Dictionary<string, object> row)
        {
            string sql = "";
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
            int index = 0;
            foreach (var pair in row)
            {
                if (pair.Key == StringTable.Resolve(2175))
                {
                    if (pair.Value.ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string columnName = pair.Key;
                        sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                        // The separator test compares index with the full dictionary size, and
                        // index still counts skipped entries only when they come after the key.
                        if (index < row.Count - 1)
                        {
                            sql += StringTable.Resolve(33051);
                        }
                    }
                }
                else
                {
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                    if (index < row.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                }
                index++;
            }
            sql += StringTable.Resolve(38869);
            index = 0;
            foreach (var pair in row)
            {
                if (pair.Key == StringTable.Resolve(2175))
                {
                    if (pair.Value.ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string columnName = pair.Key;
                        sql += StringTable.Resolve(38050) + row[columnName].ToString() + StringTable.Resolve(38050);
                        if (index < row.Count - 1)
                        {
                            sql += StringTable.Resolve(33051);
                        }
                    }
                }
                else
                {
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38050) + row[columnName].ToString() + StringTable.Resolve(38050);
                    if (index < row.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                }
                index++;
            }
            sql += StringTable.Resolve(38895);
            StringBuilder sb = new StringBuilder(sql);
            StringBuilder sb1 = sb.Replace(StringTable.Resolve(38966), StringTable.Resolve(38755));
            return SqliteDatabase3.QueryScalar(sb.ToString());
        }

        /// <summary>
        /// Saves each row through SaveRow, which inserts or updates it depending on whether its key
        /// already exists.
        /// </summary>
        internal static void SaveRows(string tableName, DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                SqliteDatabase3.SaveRow(tableName, dataTable.Rows[i]);
            }
        }

        internal static void SaveGrid(string tableName, DataGridView grid)
        {
            // The grid has to be bound directly to a DataTable, or the cast throws
            // InvalidCastException. Every row of that table is saved, not only the rows the grid
            // shows.
            DataTable dataTable = (DataTable)grid.DataSource;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                SqliteDatabase3.SaveRow(tableName, dataTable.Rows[i]);
            }
        }

        /// <summary>
        /// With conditions null or empty it queries the whole table. Otherwise it joins one
        /// comparison per pair with a resolved connector. For example, {a:1, b:2} gives the first
        /// condition bare and the second one prefixed by the connector. A null value becomes an
        /// empty string.
        /// </summary>
        internal static DataTable Select(string tableName, Dictionary<string, object> conditions = null)
        {
            string sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(42345);
            if (conditions != null)
            {
                if (conditions.Count > 0)
                {
                    sql += StringTable.Resolve(42352);
                    bool isFirst = true;
                    foreach (var pair in conditions)
                    {
                        if (!isFirst)
                        {
                            sql += StringTable.Resolve(42367);
                        }
                        sql += StringTable.Resolve(42378) + pair.Key + StringTable.Resolve(38931) + (pair.Value?.ToString()) + StringTable.Resolve(42383);
                        isFirst = false;
                    }
                }
            }
            return SqliteDatabase3.Query(sql);
        }

        /// <summary>
        /// Matches one column against one value, both joined straight into the statement text.
        /// </summary>
        internal static DataTable SelectWhere(string tableName, string columnName, string value)
        {
            return SqliteDatabase3.Query(StringTable.Resolve(38758) + tableName + StringTable.Resolve(42260) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(42383));
        }

        /// <summary>
        /// Treats the row as existing only when the key entry is non-empty and SelectWhere finds a
        /// row with that key. Otherwise it builds an insert that leaves out an empty key. Both
        /// cases run through Execute with inTransaction true, so the static Adapter is left
        /// unchanged.
        /// </summary>
        internal static void Upsert(string tableName, Dictionary<string, object> values)
        {
            string sql = "";
            bool isNew = true;
            if (values.ContainsKey(StringTable.Resolve(2175)))
            {
                if (values[StringTable.Resolve(2175)].ToString() != "")
                {
                    // This select text is replaced in both branches below before anything runs.
                    sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + values[StringTable.Resolve(2175)].ToString() + StringTable.Resolve(38050);
                    if (SqliteDatabase3.SelectWhere(tableName, StringTable.Resolve(2175), values[StringTable.Resolve(2175)].ToString()).Rows.Count > 0)
                    {
                        isNew = false;
                    }
                }
            }
            if (isNew)
            {
                sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
                int index = 0;
                bool skipped = false;
                foreach (var pair in values)
                {
                    if (pair.Key == StringTable.Resolve(2175))
                    {
                        if (pair.Value.ToString() == "")
                        {
                            index++;
                            skipped = true;
                            continue;
                        }
                    }
                    // index also counts the skipped key entry, so this decides the separators.
                    // Take {key:"", a, b}: key sets index 1 and skipped; a sees index 1 with
                    // skipped set and gets no separator; b sees index 2 and gets one.
                    if (index > 1 || (index > 0 && !skipped))
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    skipped = false;
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                    index++;
                }
                sql += StringTable.Resolve(38869);
                index = 0;
                skipped = false;
                foreach (var pair in values)
                {
                    if (pair.Key == StringTable.Resolve(2175))
                    {
                        if (pair.Value.ToString() == "")
                        {
                            index++;
                            skipped = true;
                            continue;
                        }
                    }
                    if (index > 1 || (index > 0 && !skipped))
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    skipped = false;
                    sql += StringTable.Resolve(38050) + pair.Value?.ToString() + StringTable.Resolve(38050);
                    index++;
                }
                sql += StringTable.Resolve(38895);
            }
            else
            {
                // On update the key is never written into the SET list and is used only in the
                // final WHERE. The skipped flag keeps the next column from getting a leading
                // separator.
                sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388);
                int index = 0;
                bool skipped = false;
                foreach (var pair in values)
                {
                    if (pair.Key == StringTable.Resolve(2175))
                    {
                        index++;
                        skipped = true;
                        continue;
                    }
                    if (index > 1 || (index > 0 && !skipped))
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    skipped = false;
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38931) + pair.Value?.ToString() + StringTable.Resolve(38050);
                    index++;
                }
                sql += StringTable.Resolve(38938) + values[StringTable.Resolve(2175)].ToString() + StringTable.Resolve(38050);
            }
            SqliteDatabase3.Execute(sql, true);
        }

        /// <summary>
        /// Turns each column value into text and replaces one resolved value, matched after
        /// lower-casing, with another. DBNull becomes an empty string. The result then goes to the
        /// dictionary Save.
        /// </summary>
        internal static void SaveRow(string tableName, DataRow row)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (DataColumn column in row.Table.Columns)
            {
                string value = row[column].ToString();
                if (value.ToLower() == StringTable.Resolve(18690))
                {
                    value = StringTable.Resolve(17040);
                }
                values.Add(column.ColumnName, value);
            }
            SqliteDatabase3.Save(tableName, values);
        }

        /// <summary>
        /// Only widens the value type so the string dictionary can use the object-based Save.
        /// </summary>
        internal static void Save(string tableName, Dictionary<string, string> stringValues)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (var pair in stringValues)
            {
                values.Add(pair.Key, pair.Value);
            }
            SqliteDatabase3.Save(tableName, values);
        }

        /// <summary>
        /// The key entry is required, since the indexer throws KeyNotFoundException without it. If
        /// no row has that key, every entry, including the key, is inserted; otherwise every entry,
        /// including the key, goes into the update. While AppState.IsLoaded is false, Query returns
        /// no rows, so the insert branch is chosen.
        /// </summary>
        internal static void Save(string tableName, Dictionary<string, object> row)
        {
            string id = row[StringTable.Resolve(2175)].ToString();
            string sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + id + StringTable.Resolve(38050);
            if (SqliteDatabase3.Query(sql).Rows.Count == 0)
            {
                // insert
                sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
                int index = 0;
                foreach (var pair in row)
                {
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                    if (index < row.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }
                sql += StringTable.Resolve(38869);
                index = 0;
                foreach (var pair in row)
                {
                    string columnName = pair.Key;
                    sql += StringTable.Resolve(38050) + row[columnName].ToString() + StringTable.Resolve(38050);
                    if (index < row.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }
                sql += StringTable.Resolve(38895);
            }
            else
            {
                // update
                sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
                sql += StringTable.Resolve(38922);
                int index = 0;
                foreach (var pair in row)
                {
                    string columnName = pair.Key;
                    string value = row[columnName].ToString();
                    // Only a value that matches the resolved string exactly is replaced. Unlike
                    // SaveRow, this test is case-sensitive.
                    if (value == StringTable.Resolve(42401))
                        value = value.Replace(StringTable.Resolve(42401), StringTable.Resolve(17040));
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(38050);
                    if (index < row.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }
                sql = sql + StringTable.Resolve(38938) + id + StringTable.Resolve(38961);
            }
            SqliteDatabase3.Execute(sql, false);
        }

        /// <summary>
        /// Only ever builds an update, so a grid row whose key is not yet in the table changes
        /// nothing. The select text built here is not run.
        /// </summary>
        internal static void SaveGridRow(string tableName, DataGridViewRow row)
        {
            if (row.IsNewRow) return;
            string id = Convert.ToString(row.Cells[StringTable.Resolve(2175)].Value);
            string select = StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + id + StringTable.Resolve(38050);
            string update = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
            update += StringTable.Resolve(38922);
            int index = 0;
            while (index < row.Cells.Count)
            {
                // Column names come from the grid's columns by position, so each grid column name
                // must match a table column.
                string columnName = row.DataGridView.Columns[index].Name;
                string val = Convert.ToString(row.Cells[columnName].Value);
                // Applies the same exact-match replacement as the dictionary Save before the value
                // goes into the SET list.
                if (val == StringTable.Resolve(42401))
                    val = StringTable.Resolve(17040);
                update += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38931) + val + StringTable.Resolve(38050);
                if (index < row.Cells.Count - 1)
                {
                    update += StringTable.Resolve(33051);
                }
                index++;
            }
            update = update + StringTable.Resolve(38938) + id + StringTable.Resolve(38961);
            SqliteDatabase3.Execute(update, false);
        }
    }
}
