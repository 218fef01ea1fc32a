/*
 * Keeps one shared static SQLite connection and runs queries, commands and adapter updates through
 * it. EnsureDatabaseFile builds the database path under LicenseManager.BasePath. OpenConnection
 * calls it, builds a connection string that may carry a password decrypted through CryptoHelper,
 * and sets the isConnected flag. That flag turns later opens into no-ops until CloseConnection
 * clears it. The query and update methods assume Connection is already open and share the static
 * DataAdapter, so UpdateTable(DataTable) writes back through whichever adapter the last QueryTable
 * or ExecuteCommand(sql, false) call left there. Most failures show DatabaseHelper.ErrorMessage
 * and pass the exception to ErrorReporter.LogExceptionAndExit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace App
{
    internal static class SqliteStore2
    {
        /// <summary>
        /// Used by every query method here. Each real OpenConnection replaces it and
        /// CloseConnection disposes it, so references held elsewhere go stale after a reconnect.
        /// </summary>
        internal static SQLiteConnection Connection;
        /// <summary>
        /// Empty until EnsureDatabaseFile sets it to the full file path. BackupDatabaseTo also
        /// rewrites it and leaves the rewritten value in place.
        /// </summary>
        internal static string DatabasePath = "";
        internal static string FileNamePrefix = StringTable.Resolve(38318);
        internal static string FileExtension = StringTable.Resolve(38327);
        /// <summary>
        /// Password source read by OpenConnection. An empty or null value leaves the connection
        /// string without a password; otherwise it is decrypted or used as is, depending on
        /// IsPasswordEncrypted.
        /// </summary>
        internal static string EncryptedPassword = StringTable.Resolve(38336);
        /// <summary>
        /// Filled by OpenConnection with the plain password that it appends to the connection
        /// string.
        /// </summary>
        internal static string Password = "";
        internal static bool IsPasswordEncrypted = true;
        private static string connectionString = "";
        /// <summary>
        /// Makes OpenConnection return early. It is set only after Open succeeds, and
        /// CloseConnection clears it even when closing throws.
        /// </summary>
        private static bool isConnected = false;
        /// <summary>
        /// Holds the last adapter created by QueryTable or ExecuteCommand(sql, false).
        /// UpdateTable(DataTable) reuses it, so that adapter's SELECT decides which table and
        /// columns an update writes to.
        /// </summary>
        internal static SQLiteDataAdapter DataAdapter = null;

        /// <summary>
        /// Points DatabasePath at the database file under LicenseManager.BasePath, creating the
        /// folder first unless the base path passes the absolute-URI check.
        /// </summary>
        internal static void EnsureDatabaseFile()
        {
            DatabasePath = LicenseManager.BasePath;
            if (!Uri.IsWellFormedUriString(DatabasePath, UriKind.Absolute))
            {
                Directory.CreateDirectory(DatabasePath);
            }
            DatabasePath = Path.Combine(DatabasePath, FileNamePrefix + FileExtension);
            // When no file exists at DatabasePath, a file found at oldPath is moved there. The
            // connection is closed for the move and reopened afterwards.
            if (!File.Exists(DatabasePath))
            {
                string oldPath = Path.Combine(LicenseManager.BasePath, FileNamePrefix + FileExtension);
                if (File.Exists(oldPath))
                {
                    CloseConnection();
                    File.Move(oldPath, DatabasePath);
                    OpenConnection();
                }
            }
        }

        /// <summary>
        /// Calls EnsureDatabaseFile first so DatabasePath is current. Returns false when the target
        /// folder is missing or no database file exists, and true otherwise.
        /// </summary>
        internal static bool BackupDatabaseTo(string targetFolder)
        {
            EnsureDatabaseFile();
            if (!Directory.Exists(targetFolder))
            {
                return false;
            }
            if (File.Exists(DatabasePath))
            {
                string targetPath = Path.Combine(targetFolder, Path.GetFileName(DatabasePath));
                // Substitutes one resolved text for another in DatabasePath before the path is
                // compared with the target.
                DatabasePath = DatabasePath.Replace(StringTable.Resolve(37306), StringTable.Resolve(2180));
                // Source and target being the same path counts as success, and nothing is moved.
                if (DatabasePath == targetPath)
                {
                    return true;
                }
                // An existing file at the target is deleted first because File.Move throws when
                // the destination already exists.
                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }
                // The database file is moved rather than copied, so it ends up only in
                // targetFolder.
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
        /// Returns true at once when already connected. Otherwise it opens a fresh connection, or
        /// shows a message and returns false if Open throws.
        /// </summary>
        internal static bool OpenConnection()
        {
            if (isConnected)
            {
                return true;
            }
            EnsureDatabaseFile();
            // The connection string is a resolved prefix, the database path and a resolved suffix;
            // password settings are appended below when a password is present.
            connectionString = StringTable.Resolve(37311) + DatabasePath + StringTable.Resolve(37336);
            // Both the empty check and the null check must pass before any password is added.
            if (EncryptedPassword != "")
            {
                if (EncryptedPassword != null)
                {
                    if (IsPasswordEncrypted)
                    {
                        Password = CryptoHelper.DecryptAes(EncryptedPassword, StringTable.Resolve(37387));
                    }
                    else
                    {
                        Password = EncryptedPassword;
                    }
                    // Two resolved fragments are appended here, and the second one wraps the plain
                    // Password.
                    connectionString += StringTable.Resolve(37428);
                    connectionString = connectionString + StringTable.Resolve(37670) + Password + StringTable.Resolve(37693);
                }
            }
            Connection = new SQLiteConnection(connectionString);
            try
            {
                Connection.Open();
                isConnected = true;
            }
            catch (Exception)
            {
                if (Connection != null)
                {
                    Connection.Dispose();
                }
                // isConnected stays false on this path, so the next OpenConnection call tries
                // again with a new connection object.
                MessageBox.Show(StringTable.Resolve(37696));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes and disposes the shared connection and treats any failure as fatal. The finally
        /// block clears isConnected in every case, so the next OpenConnection builds a new
        /// connection.
        /// </summary>
        internal static void CloseConnection()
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
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                isConnected = false;
            }
        }

        /// <summary>
        /// Fills a DataTable from raw SQL text on the shared connection and keeps the adapter in
        /// DataAdapter for a later UpdateTable(DataTable). Any exception goes to the fatal error
        /// path.
        /// </summary>
        internal static DataTable QueryTable(string sql)
        {
            DataTable table = new DataTable();
            try
            {
                DataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sql, Connection) { CommandType = CommandType.Text });
                DataAdapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            return table;
        }

        /// <summary>
        /// Works like QueryTable(string) but binds each dictionary entry as a named parameter,
        /// passing every value as a string. A null dictionary means no parameters.
        /// </summary>
        internal static DataTable QueryTable(string sql, Dictionary<string, string> parameters)
        {
            DataTable table = new DataTable();
            try
            {
                SQLiteCommand command = Connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, string> parameter in parameters)
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                }
                DataAdapter = new SQLiteDataAdapter(command);
                DataAdapter.Fill(table);
                command.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Runs a statement that returns no rows, with optional string parameters bound by name as
        /// in QueryTable.
        /// </summary>
        internal static void ExecuteCommand(string sql, Dictionary<string, string> parameters = null)
        {
            try
            {
                SQLiteCommand command = Connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, string> parameter in parameters)
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                }
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// With nonQuery true, runs sql inside a transaction that commits only if execution
        /// succeeds. With false, it fills a throwaway DataSet through a new DataAdapter, which
        /// leaves the shared adapter holding sql as its SELECT for later UpdateTable calls.
        /// </summary>
        internal static void ExecuteCommand(string sql, bool nonQuery)
        {
            if (nonQuery)
            {
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand command = null;
                    try
                    {
                        command = new SQLiteCommand(sql, Connection);
                        command.ExecuteNonQuery();
                        transaction.Commit();
                        // Returning here skips the adapter branch below. The using block still
                        // disposes the transaction, and disposing an uncommitted transaction rolls
                        // it back.
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(ex);
                        return;
                    }
                    finally
                    {
                        command.Dispose();
                        GC.Collect();
                    }
                }
            }
            using (SQLiteTransaction transaction = Connection.BeginTransaction())
            {
                SQLiteCommand command = null;
                try
                {
                    command = new SQLiteCommand(sql, Connection);
                    DataAdapter = new SQLiteDataAdapter();
                    DataAdapter.SelectCommand = new SQLiteCommand(sql, Connection);
                    // The command builder attaches itself to DataAdapter so insert, update and
                    // delete commands can be generated from the SELECT.
                    new SQLiteCommandBuilder(DataAdapter);
                    DataSet dataSet = new DataSet();
                    DataAdapter.Fill(dataSet);
                    transaction.Commit();
                }
                catch (Exception ex)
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

        /// <summary>
        /// Runs sql through ExecuteCommand(sql, false), then executes a fixed resolved query on the
        /// same connection and returns its single value as text. A null scalar makes ToString throw
        /// and sends control to the error path.
        /// </summary>
        internal static string QueryScalar(string sql)
        {
            ExecuteCommand(sql, false);
            SQLiteCommand command = null;
            string result = "";
            try
            {
                command = new SQLiteCommand(StringTable.Resolve(37753), Connection);
                result = command.ExecuteScalar().ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Loads a DataTable through a data reader instead of an adapter, so DataAdapter is left
        /// untouched by this call.
        /// </summary>
        internal static DataTable ReadTable(string sql)
        {
            SQLiteCommand command = null;
            DataTable table = new DataTable();
            try
            {
                command = Connection.CreateCommand();
                command.CommandText = sql;
                SQLiteDataReader reader = command.ExecuteReader();
                table.Load(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                command.Dispose();
            }
            return table;
        }

        /// <summary>
        /// Opens the connection if needed, lists the table's columns with a resolved query built
        /// around tableName, and adds columnName with columnType when no row's name field matches
        /// it.
        /// </summary>
        internal static void EnsureColumn(string tableName, string columnName, string columnType)
        {
            OpenConnection();
            DataTable columns = QueryTable(StringTable.Resolve(37806) + tableName + StringTable.Resolve(37845));
            bool found = false;
            int i = 0;
            while (i < columns.Rows.Count)
            {
                // The string comparison is ordinal and case-sensitive. For example, with existing
                // columns Id and Name, a columnName of Name stops the scan at the second row,
                // while name finds no match and gets added.
                if (columns.Rows[i][StringTable.Resolve(2140)].ToString() == columnName)
                {
                    found = true;
                    break;
                }
                i++;
            }
            if (!found)
            {
                // tableName, columnName and columnType are concatenated into the statement text;
                // none of them is bound as a parameter.
                ExecuteCommand(StringTable.Resolve(37850) + tableName + StringTable.Resolve(37877) + columnName + StringTable.Resolve(2149) + columnType + StringTable.Resolve(37693), (Dictionary<string, string>)null);
            }
        }

        /// <summary>
        /// Works like EnsureColumn for several names that share one type. Both the column listing
        /// and the add statement go through LocalDatabase instead of this class's connection.
        /// </summary>
        internal static void EnsureColumns(string tableName, string[] columnNames, string columnType)
        {
            // The listing is read once and never refreshed, so a name that appears twice in
            // columnNames has the add statement run twice.
            DataTable columns = LocalDatabase.ExecuteQuery(StringTable.Resolve(37806) + tableName + StringTable.Resolve(37845));
            for (int i = 0; i < columnNames.Length; i++)
            {
                string columnName = columnNames[i];
                bool found = false;
                int row = 0;
                while (row < columns.Rows.Count)
                {
                    if (columns.Rows[row][StringTable.Resolve(2140)].ToString() == columnName)
                    {
                        found = true;
                        break;
                    }
                    row++;
                }
                if (!found)
                {
                    LocalDatabase.ExecuteCommand(StringTable.Resolve(37850) + tableName + StringTable.Resolve(37877) + columnName + StringTable.Resolve(2149) + columnType + StringTable.Resolve(37693), null, true);
                }
            }
        }

        /// <summary>
        /// Generates update, delete and insert commands from the given adapter's SELECT and writes
        /// the table's pending row changes back. The builder is disposed afterwards.
        /// </summary>
        internal static void UpdateTable(DataTable table, SQLiteDataAdapter adapter)
        {
            SQLiteCommandBuilder builder = null;
            try
            {
                builder = new SQLiteCommandBuilder(adapter);
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand = builder.GetInsertCommand();
                adapter.Update(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// Same as the overload above but uses the shared DataAdapter, so table must match the
        /// SELECT of the last QueryTable or ExecuteCommand(sql, false) call.
        /// </summary>
        internal static void UpdateTable(DataTable table)
        {
            SQLiteCommandBuilder builder = null;
            try
            {
                builder = new SQLiteCommandBuilder(DataAdapter);
                DataAdapter.UpdateCommand = builder.GetUpdateCommand();
                DataAdapter.DeleteCommand = builder.GetDeleteCommand();
                DataAdapter.InsertCommand = builder.GetInsertCommand();
                DataAdapter.Update(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// Delegates to DatabaseHelper.GetScalarValue with the same resolved query that QueryScalar
        /// runs after its own statement.
        /// </summary>
        internal static string GetVersion()
        {
            return DatabaseHelper.GetScalarValue(StringTable.Resolve(37753));
        }

        /// <summary>
        /// Builds a fresh adapter whose SELECT is a resolved prefix followed by tableName. The
        /// command builder supplies the write commands, and table's changes are saved through that
        /// adapter.
        /// </summary>
        internal static void UpdateTableByName(DataTable table, string tableName)
        {
            SQLiteCommandBuilder builder = null;
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(StringTable.Resolve(37904) + tableName, Connection);
                builder = new SQLiteCommandBuilder(adapter);
                adapter.Update(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// Runs one resolved statement inside a transaction, then three commands on the shared
        /// connection. The first of the three embeds DatabaseHelper.DatabasePath and
        /// DatabaseHelper.CurrentPassword in its text.
        /// </summary>
        internal static void CreateSchema()
        {
            ExecuteCommand(StringTable.Resolve(37933), true);
            SQLiteCommand command = new SQLiteCommand(StringTable.Resolve(37996) + DatabaseHelper.DatabasePath + StringTable.Resolve(38013) + DatabaseHelper.CurrentPassword + StringTable.Resolve(38050), Connection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                command.Dispose();
            }
            // A failure in any of the three commands only shows a message, and the method goes on
            // to the next command.
            command = new SQLiteCommand(StringTable.Resolve(38152), Connection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                command.Dispose();
            }
            command = new SQLiteCommand(StringTable.Resolve(38271), Connection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                command.Dispose();
            }
        }
    }
}
