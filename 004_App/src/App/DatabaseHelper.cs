/*
 * Holds one shared SQLite connection for the application and sends every query and write through
 * it. ResolveDatabasePath settles where the file lives, OpenConnection tries each stored password
 * until one opens it, and CloseConnection releases the connection and the shared adapter. Reads
 * return DataTables or strings. Writes build SQL text from StringTable fragments and column
 * dictionaries, then pass it to ExecuteInTransaction. Because Connection, Adapter, isOpen and
 * DatabasePath are static and shared, OpenConnection must succeed before any query, and
 * UpdateTable depends on the Adapter left by the last non-direct ExecuteInTransaction. Most
 * failures show ErrorMessage and pass the exception to ErrorReporter.LogExceptionAndExit.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Every member is static, so all callers share one connection, one adapter and one open flag
    /// for the whole process.
    /// </summary>
    static class DatabaseHelper
    {
        /// <summary>
        /// Replaced on every OpenConnection attempt and null before the first one; the query
        /// helpers use it directly without checking it.
        /// </summary>
        internal static SQLiteConnection Connection = null;
        /// <summary>
        /// Turns off journaling and synchronous writes, sets cache and page sizes, and disables
        /// automatic indexes; nothing in this class references it.
        /// </summary>
        internal const string PragmaSettings = "PRAGMA journal_mode=off;PRAGMA synchronous = OFF;PRAGMA Count Changes=off;PRAGMA Cache Size=50000;PRAGMA Page Size=8192;PRAGMA automatic_index=OFF;";
        /// <summary>
        /// Incremented after each successful open; CloseConnection does not reset it, so it keeps
        /// counting across close and reopen cycles.
        /// </summary>
        private static int openCount = 0; // number of times the database was opened successfully
        /// <summary>
        /// Joined with DatabaseExtension in ResolveDatabasePath to form the file name; also used to
        /// find the file in the base folder before a move.
        /// </summary>
        internal static string DatabaseName = StringTable.Resolve(42410);
        internal static string DatabaseExtension = StringTable.Resolve(42429);
        /// <summary>
        /// Empty until ResolveDatabasePath runs; OpenConnection, MoveDatabase and BackupDatabase
        /// all read this shared value.
        /// </summary>
        internal static string DatabasePath = "";
        /// <summary>
        /// Parallel to passwordKeys: the entry at index i is decrypted with the key at the same
        /// index, so both arrays must have the same length.
        /// </summary>
        private static string[] encryptedPasswords = new string[] { StringTable.Resolve(42438) };
        private static string[] passwordKeys = new string[] { StringTable.Resolve(42696) };
        /// <summary>
        /// Reset to 0 by each open attempt; after a successful open it sits one past the entry that
        /// worked.
        /// </summary>
        private static int passwordIndex = 0;
        /// <summary>
        /// Keeps the last password produced; an empty array entry leaves it unchanged, and
        /// SetPassword still receives it.
        /// </summary>
        internal static string CurrentPassword = "";
        /// <summary>
        /// When true, entries go through CryptoHelper.DecryptAes with the matching key; when false
        /// they are used exactly as stored.
        /// </summary>
        private static bool passwordsEncrypted = true;
        private static string connectionString = "";
        /// <summary>
        /// While set, OpenConnection returns at once; only CloseConnection clears it, in its
        /// finally block, so it is cleared even when closing throws.
        /// </summary>
        private static bool isOpen = false;
        /// <summary>
        /// Assigned only by the non-direct branch of ExecuteInTransaction and read by UpdateTable;
        /// CloseConnection disposes it but leaves the reference in place.
        /// </summary>
        internal static SQLiteDataAdapter Adapter = null;

        internal static string ErrorMessage = StringTable.Resolve(42817);

        /// <summary>
        /// Points DatabasePath at the file under BasePath plus folderName. If the file is missing
        /// there but exists directly under BasePath, it moves it and reopens the connection.
        /// </summary>
        internal static void ResolveDatabasePath(string folderName)
        {
            // Plain string concatenation with no separator is added, so any separator must already
            // be part of BasePath or folderName.
            DatabasePath = LicenseManager.BasePath + folderName;
            // The directory is created only when the combined path is not a well-formed absolute
            // URI string; CreateDirectory does nothing if the directory exists.
            if (!Uri.IsWellFormedUriString(DatabasePath, UriKind.Absolute))
            {
                DirectoryInfo directory = Directory.CreateDirectory(DatabasePath);
            }
            DatabasePath = Path.Combine(DatabasePath, DatabaseName + DatabaseExtension);
            if (!File.Exists(DatabasePath))
            {
                // With an empty folderName the old location and the new location are the same
                // file, so there is nothing to move.
                if (folderName != "")
                {
                    String oldPath = LicenseManager.BasePath + DatabaseName + DatabaseExtension;
                    if (File.Exists(oldPath))
                    {
                        // The connection is closed before the move so it does not hold the file.
                        // The reopen happens only on this path, for example when BasePath holds
                        // the file and folderName "Data" names a folder that does not contain it
                        // yet.
                        CloseConnection();
                        File.Move(oldPath, DatabasePath); //moving file to new location
                        OpenConnection(ref Program.PrimaryFlags);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the target directory or the current file is missing. Returns true
        /// when the file is already in place or has been moved.
        /// </summary>
        internal static bool MoveDatabase(String targetDirectory)
        {
            if (!Directory.Exists(targetDirectory))
            {
                return false;
            }

            if (File.Exists(DatabasePath))
            {
                String targetPath = Path.Combine(targetDirectory, Path.GetFileName(DatabasePath));
                // Rewrites the shared DatabasePath by replacing one StringTable fragment with
                // another before the comparison; the change persists even on the early return.
                DatabasePath = DatabasePath.Replace(StringTable.Resolve(37306), StringTable.Resolve(2180));
                if (targetPath == DatabasePath)
                {
                    return true;
                }
                // File.Move does not overwrite, so any existing file at the target is deleted
                // first.
                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }
                // DatabasePath is left pointing at the source location; this method does not
                // update it to targetPath.
                File.Move(DatabasePath, targetPath);
                if (File.Exists(DatabasePath))
                {
                    File.Delete(DatabasePath);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the connection, keeps a side copy of the current file, overwrites the file with
        /// one from the temp folder, then removes the side copy. On failure it restores from the
        /// side copy and tries to reopen.
        /// </summary>
        internal static bool BackupDatabase()
        {
            bool success = true;
            try
            {
                CloseConnection();
                String tempPath = Path.Combine(Path.GetTempPath(), StringTable.Resolve(41753));
                // The side copy is the current file's path plus a suffix, written with overwrite
                // so a leftover copy from an earlier run does not block it.
                File.Copy(DatabasePath, DatabasePath + StringTable.Resolve(17040), true);
                File.Copy(tempPath, DatabasePath, true); // Overwrites the existing file

                // The side copy is removed only after the overwrite has succeeded; a failure
                // before this point leaves it in place for the restore below.
                if (File.Exists(DatabasePath + StringTable.Resolve(17040))) { File.Delete(DatabasePath + StringTable.Resolve(17040)); }
            }
            catch (Exception exception)
            {
                ErrorReporter.LogExceptionAndExit(exception);
                success = false;
            }
            // The restore reads the side copy, so it depends on the first File.Copy having
            // succeeded.
            if (!success)
            {
                File.Copy(DatabasePath + StringTable.Resolve(17040), DatabasePath, true); // Overwrites the existing file
                DialogResult result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(41780), false), Localizer.LookupTranslation(StringTable.Resolve(41855), false));
                // The connection is reopened only on the failure path; after a successful
                // replacement it stays closed until a caller opens it.
                if (!OpenConnection(ref Program.PrimaryFlags))
                {
                    DialogResult openResult = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(41878), false), Localizer.LookupTranslation(StringTable.Resolve(41855), false));
                }
            }

            return success;
        }


        /// <summary>
        /// Tries each password entry in turn and keeps the first connection that opens. On success
        /// it also hands that connection, and for a non-empty entry its key and file name, to the
        /// caller's database object.
        /// </summary>
        internal static bool OpenConnection(ref SqliteDatabase database)
        {
            // This early return leaves the database argument untouched, so a caller gets no
            // Connection assigned when the helper is already open.
            if (isOpen) // Database already open so return true
                return true;

            passwordIndex = 0;
            while (passwordIndex < encryptedPasswords.Length)
            {
                bool opened = true;

                // Rebuilt on each attempt as a prefix fragment, the current DatabasePath and a
                // suffix fragment, with one more fragment appended before the connection is
                // created.
                connectionString = StringTable.Resolve(37311) + DatabasePath + StringTable.Resolve(37336);

                // An empty entry skips decryption, so CurrentPassword keeps its previous value and
                // the database object gets no key or file name on this attempt.
                if (encryptedPasswords[passwordIndex] != "" && encryptedPasswords != null)
                {
                    if (passwordsEncrypted)
                    {
                        CurrentPassword = CryptoHelper.DecryptAes(encryptedPasswords[passwordIndex], passwordKeys[passwordIndex]);
                    }
                    else
                    {
                        CurrentPassword = encryptedPasswords[passwordIndex];
                    }
                    database.EncryptionKey = CurrentPassword;
                    database.DatabaseFileName = DatabasePath;
                }

                connectionString += StringTable.Resolve(41937);

                Connection = new SQLiteConnection(connectionString);
                // The password is set on the connection before Open, so a wrong password surfaces
                // as an exception from Open and sends the loop to the next entry.
                Connection.SetPassword(CurrentPassword);
                try
                {
                    opened = true;
                    Connection.Open();
                    database.Connection = Connection;
                }
                catch (Exception)
                {
                    if (Connection != null)
                    {
                        Connection.Dispose();
                    }
                    opened = false;
                }

                // Incremented before the checks, so a failure on the last entry makes it equal to
                // the array length. With one entry, a failed open gives 1 == 1, which shows the
                // message and returns false.
                passwordIndex++;

                if (opened)
                {
                    break;
                }
                if (passwordIndex == encryptedPasswords.Length)
                {
                    MessageBox.Show(StringTable.Resolve(37696));
                    // isOpen stays false here, so a later call starts again from the first entry.
                    return false;
                }
            }

            openCount++;
            isOpen = true;
            return true;
        }


        /// <summary>
        /// Closes and disposes the connection, forces a garbage collection, then disposes the
        /// shared adapter. Any exception shows ErrorMessage and goes to the error reporter.
        /// </summary>
        internal static void CloseConnection()
        {
            try
            {
                if (Connection != null)
                {
                    Connection.Close();
                    Connection.Dispose();
                }
                System.GC.Collect();
                if (Adapter != null)
                {
                    Adapter.Dispose();
                }
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                isOpen = false;
            }
        }


        /// <summary>
        /// Returns the result of a SQL select command. May return 0 rows.
        /// </summary>
        /// <param name="sql">SQL select command</param>
        internal static DataTable ExecuteQuery(String sql)
        {
            // When the application is not loaded it returns an empty table without touching the
            // connection, so callers cannot tell this apart from a query with no rows.
            if (!AppState.IsLoaded)
            {
                return new DataTable();
            }

            DataTable table = new DataTable();
            try
            {
                SQLiteCommand command = new SQLiteCommand(sql, Connection);
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, Connection);
                // Fill adds the result rows to the table; if it throws, the table returned after
                // the catch holds whatever Fill had already added, possibly nothing.
                int count = adapter.Fill(table);
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                // The forced garbage collection runs after every call, whether it succeeded or
                // failed.
                System.GC.Collect();
            }
            return table;
        }


        /// <summary>
        /// Forwards to ExecuteQueryWithParameters; the default null means the query runs with no
        /// parameters bound.
        /// </summary>
        internal static DataTable ExecuteQueryOrDefault(String sql, Dictionary<String, String> parameters = null)
        {
            return ExecuteQueryWithParameters(sql, parameters);
        }

        /// <summary>
        /// Same path as ExecuteQuery, but the values are bound as command parameters instead of
        /// being part of the SQL text.
        /// </summary>
        internal static DataTable ExecuteQueryWithParameters(String sql, Dictionary<String, String> parameters)
        {
            if (!AppState.IsLoaded)
            {
                return new DataTable();
            }

            DataTable table = new DataTable();
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                if (parameters != null)
                {
                    foreach (KeyValuePair<String, String> parameter in parameters)
                    {
                        // Each key must match a placeholder in sql. For example, with sql "select
                        // * from t where a = @a", the dictionary {"@a": "5"} binds the string "5".
                        int index = command.Parameters.Add(new SQLiteParameter(parameter.Key, parameter.Value));
                    }
                }
                command.CommandType = CommandType.Text;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                int count = adapter.Fill(table);
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                System.GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns the named column of the first row as text, or "" when no row comes back, which
        /// includes the not-loaded case.
        /// </summary>
        internal static String GetFirstValue(String sql, String columnName)
        {
            DataTable table = ExecuteQuery(sql);
            if (table.Rows.Count > 0)
            {
                // A column name missing from the result makes the DataRow indexer throw
                // ArgumentException to the caller; a database NULL becomes "" through
                // DBNull.ToString.
                return table.Rows[0][columnName].ToString();
            }
            return "";
        }

        /// <summary>
        /// Executes a command with the parameters given in the Dictionary
        /// </summary>
        internal static void ExecuteNonQueryWithParameters(String sql, Dictionary<String, String> parameters)
        {
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                foreach (KeyValuePair<String, String> parameter in parameters)
                {
                    command.Parameters.Add(new SQLiteParameter(parameter.Key, parameter.Value));
                }
                command.CommandType = CommandType.Text;

                int affected = command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Executes the command within a transaction; without direct execution the command is run through the shared adapter
        /// </summary>
        internal static void ExecuteInTransaction(String sql, bool executeDirectly = false)
        {
            if (executeDirectly)
            {
                // The commit comes only after the statement succeeds; leaving the using block
                // without a commit disposes the transaction and rolls it back.
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;
                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        int affected = command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        DialogResult result = MessageBox.Show(ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(exception);
                    }
                    finally
                    {
                        command.Dispose();
                        System.GC.Collect();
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
                        // A new adapter replaces the shared one on every non-direct call, so
                        // UpdateTable always works against the SELECT of the most recent such
                        // call.
                        Adapter = new SQLiteDataAdapter();
                        Adapter.SelectCommand = new SQLiteCommand(sql, Connection);

                        // The builder is attached to Adapter here; UpdateTable creates its own
                        // builder to produce the update, delete and insert commands.
                        SQLiteCommandBuilder builder = new SQLiteCommandBuilder(Adapter);
                        DataSet dataSet = new DataSet();
                        // Filling a throwaway DataSet is what executes sql on this branch; any
                        // rows it returns are discarded.
                        int count = Adapter.Fill(dataSet);
                        transaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        DialogResult result = MessageBox.Show(ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(exception);
                    }
                    finally
                    {
                        command.Dispose();
                        System.GC.Collect();
                    }
                }
            }
        }


        /// <summary>
        /// Returns the affected-row count as text; for example, a statement that changes three rows
        /// gives "3". It returns "" if execution fails, and it does no AppState.IsLoaded check.
        /// </summary>
        internal static String ExecuteCommandCount(String sql)
        {
            SQLiteCommand command = new SQLiteCommand(sql, Connection);
            String result = "";
            try
            {
                result = command.ExecuteNonQuery().ToString();
            }
            catch (Exception exception)
            {
                DialogResult dialogResult = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                System.GC.Collect();
            }
            return result;
        }


        /// <summary>
        /// Same as ExecuteQueryWithParameters without parameters, except there is no
        /// AppState.IsLoaded check, so it also runs before the application is loaded.
        /// </summary>
        internal static DataTable QueryTable(String sql)
        {
            DataTable table = new DataTable();
            SQLiteCommand command = null;
            try
            {
                command = new SQLiteCommand(sql, Connection);
                command.CommandType = CommandType.Text;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                int count = adapter.Fill(table);
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                System.GC.Collect();
            }
            return table;
        }


        /// <summary>
        /// Returns the Result of SQL Scalar command executed on Database 
        /// </summary>
        internal static String GetScalarValue(String sql)
        {
            if (!AppState.IsLoaded)
            {
                return "";
            }
            SQLiteCommand command = new SQLiteCommand(sql, Connection);
            String result = "";
            try
            {
                // Convert.ToString turns both a null result and a database NULL into "", so a
                // missing value and an empty string look the same to callers.
                result = Convert.ToString(command.ExecuteScalar());
            }
            catch (Exception exception)
            {
                DialogResult dialogResult = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                command.Dispose();
                System.GC.Collect();
            }
            return result;
        }


        /// <summary>
        /// Saves the changes of the DataTable through the shared adapter
        /// </summary>
        internal static void UpdateTable(DataTable table)
        {
            if (!AppState.IsLoaded)
            {
                return;
            }

            SQLiteCommandBuilder builder = null;
            try
            {
                // The builder derives the write commands from Adapter.SelectCommand, so their
                // table and key columns come from that last statement.
                builder = new SQLiteCommandBuilder(Adapter);
                Adapter.UpdateCommand = builder.GetUpdateCommand();
                Adapter.DeleteCommand = builder.GetDeleteCommand();
                Adapter.InsertCommand = builder.GetInsertCommand();

                int updated = Adapter.Update(table);
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(ErrorMessage);
                ErrorReporter.LogExceptionAndExit(exception);
            }
            finally
            {
                builder.Dispose();
                System.GC.Collect();
            }
        }


        /// <summary>
        /// Runs a fixed statement from StringTable through GetScalarValue, so it yields "" before
        /// the application is loaded or on failure.
        /// </summary>
        internal static string GetVersion()
        {
            return GetScalarValue(StringTable.Resolve(37753));
        }


        /// <summary>
        /// Concatenates StringTable fragments with tableName, columnName and value, then runs the
        /// text through the non-direct transaction path; value goes into the text exactly as given.
        /// </summary>
        internal static void UpdateFieldById(String tableName, String value, String columnName = "id")
        {
            ExecuteInTransaction(StringTable.Resolve(42233) + tableName + StringTable.Resolve(42260) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(38050), false);
        }


        /// <summary>
        /// Returns the id of the last inserted row
        /// </summary>
        internal static string GetLastInsertRowId()
        {
            return new SQLiteCommand(StringTable.Resolve(42279), Connection).ExecuteScalar().ToString();
        }

        /// <summary>
        /// Inserts Datarow into a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="values">Dictionary of Column names And Column values to insert</param>
        /// <param name="table">DataTable whose structure specifies the Column names and types</param>
        /// <returns>id of the row</returns>
        internal static String InsertRecord(String tableName, Dictionary<String, Object> values, DataTable table)
        {
            // Every branch below overwrites this initial value before it is returned.
            String insertedId = StringTable.Resolve(31318);
            // The row is created from table's schema but is never added to table. Every key in
            // values must be a column of table, or the indexer throws.
            DataRow row = table.NewRow();

            if (!values.ContainsKey(StringTable.Resolve(2175))) // If there is no ID passed from the Dictionary
            {
                // BuildInsertSql's return value is overwritten at once; the id returned comes from
                // GetLastInsertRowId on the same connection.
                insertedId = BuildInsertSql(tableName, values);
                insertedId = GetLastInsertRowId();
            }
            else if (values[StringTable.Resolve(2175)].ToString().Trim() == "") // If there is ID but contains Empty string
            {
                insertedId = BuildInsertSql(tableName, values);
                insertedId = GetLastInsertRowId();
            }
            else // Update the existing id Datarow if passed in the DICTIONARY
            {
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    row[pair.Key] = pair.Value;
                }
                // SaveDataRow reads every column of the table, so columns not present in values
                // are sent as "" from their null cells.
                SaveDataRow(tableName, row);
                insertedId = values[StringTable.Resolve(2175)].ToString();
            }
            return insertedId;
        }


        /// <summary>
        /// Saves every row of the DataTable with the given columns
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="columns">String array of Column names to insert</param>
        /// <param name="table">DataTable whose structure specifies the Column names and types</param>
        internal static void InsertRows(String tableName, String[] columns, DataTable table)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                DataRow row = table.NewRow();
                foreach (String column in columns)
                {
                    row[column] = table.Rows[index][column].ToString(); // Populates the datarow with the values from Columns which are passed
                }

                SaveDataRow(tableName, row);
            }
        }

        /// <summary>
        /// Updates every row of the grid in the table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="columns">String array of Column names</param>
        /// <param name="grid">Gridview whose rows are saved</param>
        internal static void InsertGridRows(String tableName, String[] columns, DataGridView grid)
        {
            for (int index = 0; index < grid.Rows.Count; index++)
            {
                DataGridViewRow row = grid.Rows[index];

                InsertGridRow(tableName, row);
            }
        }

        /// <summary>
        /// Saves every row of the DataTable with the given columns
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="columns">List of Column names to insert</param>
        /// <param name="table">DataTable whose structure specifies the Column names and types</param>
        internal static void InsertRowsByColumns(String tableName, List<String> columns, DataTable table)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                DataRow row = table.NewRow();
                foreach (String column in columns)
                {
                    row[column] = table.Rows[index][column].ToString();
                }

                SaveDataRow(tableName, row);
            }
        }

        /// <summary>
        /// Saves every row of the DataTable using a mapping of source columns to destination columns
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="columnMap">Key value pair of source Column names w.r.t SQLite database columns</param>
        /// <param name="table">DataTable whose structure specifies the Column names and types</param>
        internal static void InsertRowsByMap(String tableName, Dictionary<String, String> columnMap, DataTable table)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                Dictionary<String, Object> values = new Dictionary<String, Object>();
                foreach (KeyValuePair<String, String> mapping in columnMap)
                {
                    // Two mappings with the same target name make Dictionary.Add throw
                    // ArgumentException. The targets must include the key column, or
                    // InsertOrUpdateRecord throws KeyNotFoundException.
                    values.Add(mapping.Value, table.Rows[index][mapping.Key].ToString());
                }
                InsertOrUpdateRecord(tableName, values);
            }
        }

        /// <summary>
        /// Inserts Datarow into a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="row">Datarow containing columns and values</param>
        internal static void InsertDataRow(String tableName, DataRow row)
        {
            String sql = "";
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
            Int32 index = 0;
            while (index < row.Table.Columns.Count)
            {
                String columnName = row.Table.Columns[index].ColumnName;
                sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                // With two columns, the separator follows only the first, so the list ends without
                // one; a table with no columns produces empty lists.
                if (index < row.Table.Columns.Count - 1) // dont add comma at the end
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql += StringTable.Resolve(38869);

            index = 0;
            while (index < row.Table.Columns.Count)
            {
                String columnName = row.Table.Columns[index].ColumnName;
                // Each value is turned into text and placed in the statement as is; a null cell
                // becomes "".
                sql += StringTable.Resolve(38050) + row[columnName].ToString() + StringTable.Resolve(38050);
                if (index < row.Table.Columns.Count - 1) // dont add comma at the end
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql += StringTable.Resolve(38895);
            ExecuteInTransaction(sql, false);
        }

        /// <summary>
        /// Inserts the values into a specific table, leaving out an empty id
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="values">Dictionary containing Column value pair</param>
        internal static string BuildInsertSql(String tableName, Dictionary<String, Object> values)
        {
            String sql = "";
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
            Int32 columnCount = values.Count;
            // The count is reduced when the blank key is skipped, so the separator test still
            // stops after the real last column. For example, {key:"", x:"1", y:"2"} gives a count
            // of 2: x gets a separator and y does not.
            if (values.ContainsKey(StringTable.Resolve(2175)) && values[StringTable.Resolve(2175)].ToString().Trim() == "")
            {
                columnCount--;
            }
            Int32 index = 0;
            foreach (KeyValuePair<String, Object> pair in values)
            {
                // The same blank-key test in both loops keeps the column list and the value list
                // the same length and in the same order.
                if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString().Trim() == "")
                {
                    continue;
                }
                sql += StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38866);
                if (index < columnCount - 1) // dont add comma at the end
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql += StringTable.Resolve(38869);

            index = 0;
            foreach (KeyValuePair<String, Object> pair in values)
            {
                if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString().Trim() == "")
                {
                    continue;
                }
                sql += StringTable.Resolve(38050) + values[pair.Key].ToString() + StringTable.Resolve(38050);
                if (index < columnCount - 1) // dont add comma at the end
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql += StringTable.Resolve(38895);
            System.Text.StringBuilder builder = new System.Text.StringBuilder(sql);
            // The replacement covers the whole statement, names and values alike, and changes
            // builder in place, which is why builder.ToString() below already contains it.
            System.Text.StringBuilder replaced = builder.Replace(StringTable.Resolve(38966), StringTable.Resolve(38755));
            return GetScalarValue(builder.ToString());
        }

        /// <summary>
        /// Saves every row through SaveDataRow, whatever its row state; a row marked Deleted throws
        /// when its fields are read.
        /// </summary>
        internal static void UpdateRows(String tableName, DataTable table)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                SaveDataRow(tableName, table.Rows[index]);
            }
        }

        /// <summary>
        /// The grid's DataSource must be a DataTable, or the cast throws InvalidCastException
        /// before any row is saved.
        /// </summary>
        internal static void UpdateGridRows(String tableName, DataGridView grid)
        {
            DataTable table = (DataTable)grid.DataSource;
            for (int index = 0; index < table.Rows.Count; index++)
            {
                SaveDataRow(tableName, table.Rows[index]);
            }
        }

        /// <summary>
        /// Selects the Records Based on wether there is a Value Present as a Key Value Pair
        /// Key: Column Name at exact case
        /// Value:Column Value at exact case
        /// </summary>
        internal static DataTable SelectRecords(String tableName, Dictionary<String, Object> conditions = null)
        {
            String sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(42345);
            if (conditions != null)
            {
                if (conditions.Count > 0)
                {
                    sql += StringTable.Resolve(42352);
                    Boolean first = true;
                    foreach (KeyValuePair<String, Object> pair in conditions)
                    {
                        if (!first)
                        {
                            // The joining fragment goes before every condition except the first;
                            // two conditions get one joiner.
                            sql += StringTable.Resolve(42367);
                        }
                        // A null value becomes empty text through the null-conditional call; the
                        // value is placed into the statement as is.
                        sql += StringTable.Resolve(42378) + pair.Key + StringTable.Resolve(38931) + pair.Value?.ToString() + StringTable.Resolve(42383);
                        first = false;
                    }
                }
            }
            return ExecuteQuery(sql);
        }


        /// <summary>
        /// Selects the Records Based on wether there is a Value Present as a  single string Key Value Pair
        /// Key: Column Name at exact case
        /// Value:Column Value at exact case
        /// </summary>
        internal static DataTable SelectByColumn(String tableName, String columnName, String value)
        {
            return ExecuteQuery(StringTable.Resolve(38758) + tableName + StringTable.Resolve(42260) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(42383));
        }

        /// <summary>
        /// Inserts or updates a record in a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="values">Dictionary of Column names And Column values to insert</param>        
        internal static void UpdateRecord(String tableName, Dictionary<String, Object> values)
        {
            String sql = "";
            Boolean insert = true;
            if (values.ContainsKey(StringTable.Resolve(2175))) // If there is Primarykey
            {
                // Only an exactly empty value counts as blank here; unlike InsertRecord,
                // whitespace is not trimmed, so "  " is looked up as a key.
                if (values[StringTable.Resolve(2175)].ToString() != "") // Determines wether there is a row in the table with this key
                {
                    DataTable existing = SelectByColumn(tableName, StringTable.Resolve(2175), values[StringTable.Resolve(2175)].ToString());
                    if (existing.Rows.Count > 0)
                    {
                        insert = false;
                    }
                }
            }


            if (insert) // If there is no primary key record present then insert
            {
                sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
                Int32 index = 0;
                Boolean skipped = false;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString() == "")
                    {
                        index++;
                        skipped = true;
                        continue;
                    }
                    // index counts every pair, skipped ones included, and skipped marks that the
                    // previous pair was the blank key. For x, blank key, y: x gets no separator,
                    // the key is skipped, and y at index 2 gets one. For a blank key first, x at
                    // index 1 gets none.
                    if (index > 1 || (index > 0 && !skipped))
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    skipped = false;
                    sql += StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38866);
                    index++;
                }
                sql += StringTable.Resolve(38869);

                index = 0;
                skipped = false;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString() == "")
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
                    sql += StringTable.Resolve(38050) + pair.Value?.ToString() + StringTable.Resolve(38050);
                    index++;
                }
                sql += StringTable.Resolve(38895);
            }
            else // else update the database with the key value pairs
            {
                sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388);
                Int32 index = 0;
                Boolean skipped = false;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    // On the update branch the key column is always left out of the assignments,
                    // whatever its value, and only used in the closing condition.
                    if (pair.Key == StringTable.Resolve(2175)) // Dont update primary key column
                    {
                        index++;
                        skipped = true;
                    }
                    else
                    {
                        if (index > 1 || (index > 0 && !skipped))
                        {
                            sql += StringTable.Resolve(33051);
                        }
                        skipped = false;
                        sql += StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38931) + pair.Value?.ToString() + StringTable.Resolve(38050);
                        index++;
                    }
                }
                // This branch is reached only when the key was found, so the lookup cannot throw.
                sql = sql + StringTable.Resolve(38938) + values[StringTable.Resolve(2175)].ToString() + StringTable.Resolve(38050);
            }
            ExecuteInTransaction(sql, true);
        }


        /// <summary>
        /// Inserts or updates a Datarow in a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="row">Datarow containing columns and values</param>
        internal static void SaveDataRow(String tableName, DataRow row)
        {
            Dictionary<String, Object> values = new Dictionary<String, Object>();
            foreach (DataColumn column in row.Table.Columns)
            {
                String value = row[column].ToString();
                // The comparison lowercases the cell text, so any casing of that value is
                // replaced.
                if (value.ToLower() == StringTable.Resolve(18690))
                {
                    value = StringTable.Resolve(17040);
                }
                // The row's table must contain the key column, because InsertOrUpdateRecord reads
                // it directly.
                values.Add(column.ColumnName, value);
            }
            InsertOrUpdateRecord(tableName, values);
        }


        /// <summary>
        /// Inserts or updates a record in a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="values">Dictionary containing Column value pair w.c.f Column => value</param>
        internal static void InsertOrUpdateRecord(String tableName, Dictionary<String, String> values)
        {
            Dictionary<String, Object> record = new Dictionary<String, Object>();
            foreach (KeyValuePair<String, String> pair in values)
            {
                record.Add(pair.Key, pair.Value);
            }
            InsertOrUpdateRecord(tableName, record);
        }


        /// <summary>
        /// Inserts or updates a record in a specific table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="values">Dictionary containing Column value pair w.c.f Column => value.value will be inserted direcltly </param>
        internal static void InsertOrUpdateRecord(String tableName, Dictionary<String, Object> values)
        {
            String id = values[StringTable.Resolve(2175)].ToString();// Throws an exception if there is no 'id' as key
            String sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + id + StringTable.Resolve(38050);
            // Before the application is loaded ExecuteQuery returns an empty table, so this always
            // takes the insert branch, and ExecuteInTransaction does not check that flag.
            if (ExecuteQuery(sql).Rows.Count == 0)
            {
                sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);
                Int32 index = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    String columnName = pair.Key;
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38866);
                    // With three pairs, separators follow the first two only; this relies on
                    // values.Count matching the number of pairs the loop visits.
                    if (index < values.Count - 1) // dont add comma at the end
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }

                sql += StringTable.Resolve(38869);

                index = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    String columnName = pair.Key;
                    sql += StringTable.Resolve(38050) + values[columnName].ToString() + StringTable.Resolve(38050);
                    if (index < values.Count - 1) // dont add comma at the end
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }
                sql += StringTable.Resolve(38895);
            }
            else
            {
                sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
                sql += StringTable.Resolve(38922);
                Int32 index = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    String columnName = pair.Key;
                    String value = values[columnName].ToString();
                    // Only a value exactly equal to the fragment is replaced, so the Replace call
                    // turns the whole value into the replacement fragment.
                    if (value == StringTable.Resolve(42401))
                    {
                        value = value.Replace(StringTable.Resolve(42401), StringTable.Resolve(17040));
                    }
                    sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(38050);
                    if (index < values.Count - 1) // dont add comma at the end
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    index++;
                }
                sql = sql + StringTable.Resolve(38938) + id + StringTable.Resolve(38961);
            }
            ExecuteInTransaction(sql, false);
        }

        /// <summary>
        /// Updates the row of a specific table from a grid row
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="row">GridViewRow containing columns and values</param>
        internal static void InsertGridRow(String tableName, DataGridViewRow row)
        {
            // The grid must have a column named as the key column, or the Cells indexer throws; a
            // null cell becomes "" through Convert.ToString.
            String id = Convert.ToString(row.Cells[StringTable.Resolve(2175)].Value);
            String sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
            sql += StringTable.Resolve(38922);
            Int32 index = 0;
            while (index < row.Cells.Count)
            {
                // Columns are taken by position from the grid, and each cell is read back by that
                // column's name, so every grid column, hidden ones included, ends up in the
                // statement.
                String columnName = row.DataGridView.Columns[index].Name;
                String value = Convert.ToString(row.Cells[columnName].Value);
                if (value == StringTable.Resolve(42401))
                {
                    value = StringTable.Resolve(17040);
                }
                sql += StringTable.Resolve(38866) + columnName + StringTable.Resolve(38931) + value + StringTable.Resolve(38050);
                if (index < row.Cells.Count - 1) // dont add comma at the end
                {
                    sql += StringTable.Resolve(33051);
                }
                index++;
            }
            sql = sql + StringTable.Resolve(38938) + id + StringTable.Resolve(38961);
            ExecuteInTransaction(sql, false);
        }

        /// <summary>
        /// Checks whether the Column value exists in a Table
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="columnName">column Name</param>
        internal static Boolean ColumnValueExists(String tableName, String columnName)
        {
            DataTable table = ExecuteQuery(StringTable.Resolve(37806) + tableName + StringTable.Resolve(37845));
            columnName = columnName.Trim().ToLower();
            // An empty result, including the not-loaded case where ExecuteQuery returns an empty
            // table, returns false.
            if (table.Rows.Count > 0)
            {
                foreach (Object row in table.Rows)
                {
                    if (((DataRow)row)[StringTable.Resolve(2140)].ToString().Trim().ToLower() == columnName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
