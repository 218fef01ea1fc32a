/*
 * Shuts down the app's database stores and loads query results into a DataTable according to
 * license state. RunAll can copy three database files through FileBackup and then closes six
 * connection holders. LoadTable sends offline queries only to Program.SecondaryFlags. Otherwise it
 * queries Program.PrimaryFlags when activated and, in trial, also Program.Connection, marking each
 * row with a column that tells its source before the two tables are combined.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace App
{
    internal static class TableQuery
    {
        internal static void RunAll()
        {
            FileBackup backup;
            backup = new FileBackup();
            bool backupEnabled;
            backupEnabled = backup.IsBackupEnabled();
            // Backups run only when FileBackup reports them enabled, and they are taken before any
            // connection below is closed.
            if (backupEnabled)
            {
                backup.BackupFile(SqliteStore2.DatabasePath);
                backup.BackupFile(LocalDatabase.DatabasePath);
                backup.BackupFile(SqliteDatabase2.databasePath);
            }
            // The close calls run in sequence, so an exception from one skips every call after it.
            DatabaseHelper.CloseConnection();
            SqliteStore2.CloseConnection();
            LocalDatabase.ReleaseConnections();
            SqliteDatabase3.Disconnect();
            SqliteDatabase2.CloseConnection();
            SqliteStore.CloseConnection();
        }
        internal static System.Data.DataTable LoadTable(string sql,
            string tableName, System.Collections.Generic.Dictionary<string, string> parameters = null)
        {
            DataTable result;
            result = null;
            // Offline takes priority over every other flag: the secondary result is returned as
            // is, without the marker column.
            if (LicenseManager.IsOffline)
            {
                result = Program.SecondaryFlags.Query(sql, parameters);
                return result;
            }
            if (LicenseManager.IsActivated)
            {
                result = Program.PrimaryFlags.Query(sql, parameters);
            }
            else
            {
                // When not activated the result stays null, so outside trial the method returns
                // null.
                result = null;
            }
            if (LicenseManager.IsTrial)
            {
                DataTable localTable;
                localTable = Program.Connection.Query(sql, parameters);
                // Any existing column with the marker name is dropped first, so adding the Int64
                // column later does not fail on a duplicate name.
                if (localTable.Columns.Contains(StringTable.Resolve(17027)))
                {
                    localTable.Columns.Remove(StringTable.Resolve(17027));
                }
                if (result != null)
                {
                    if (result.Columns.Contains(StringTable.Resolve(17027)))
                    {
                        result.Columns.Remove(StringTable.Resolve(17027));
                    }
                    DataColumn resultColumn;
                    resultColumn = result.Columns.Add(StringTable.Resolve(17027), typeof(Int64));
                }
                DataColumn localColumn;
                localColumn = localTable.Columns.Add(StringTable.Resolve(17027), typeof(Int64));
                System.Collections.IEnumerator e = localTable.
                    Rows.GetEnumerator();
                System.IDisposable g;
                try
                {
                    while (e.MoveNext())
                    {
                        DataRow row;
                        row = (DataRow)e.Current;
                        // Local rows get 1 in the marker column, and rows from the primary result
                        // get 0.
                        row[StringTable.Resolve(17027)] = 1;
                    }
                }
                finally
                {
                    g = e as System.IDisposable;
                    if (g != null)
                    {
                        g.Dispose();
                    }
                }
                if (result != null)
                {
                    e = result.Rows
                        .GetEnumerator();
                    try
                    {
                        while (e.MoveNext())
                        {
                            DataRow row;
                            row = (DataRow)e.Current;
                            row[StringTable.Resolve(17027)] = 0;
                        }
                    }
                    finally
                    {
                        g = e as System.IDisposable;
                        if (g != null)
                        {
                            g.Dispose();
                        }
                    }
                }
                // A null or empty primary result is replaced by the local table. Otherwise
                // non-empty local rows are merged in, so with no primary keys, 3 primary and 2
                // local rows give 5 rows marked 0,0,0,1,1.
                if (result == null || result.Rows.Count == 0)
                {
                    result = localTable;
                }
                else
                {
                    if (localTable.Rows.Count > 0)
                    {
                        result.Merge(localTable);
                    }
                }
            }
            return result;
        }
    }
}
