using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace App
{
    /// <summary>
    /// Register of the install folders on this machine and the data folder each one uses. Its file
    /// stays in the default data folder (common application data plus Installer.RelativeAppPath)
    /// when a data folder is moved, so Installer.ResolveInstallPath can read it before
    /// LicenseManager.BasePath is known. The columns carry the names Installer reads: the install
    /// folder (StringTable 111451) and its data folder (StringTable 16970).
    /// </summary>
    internal static class SqliteStore
    {
        private static readonly SqliteDatabase Database = new SqliteDatabase();

        /// <summary>
        /// Appended to the default data folder, which ends without a separator.
        /// </summary>
        internal static string DatabaseFileName = Path.DirectorySeparatorChar + "installs.db";

        private const string TableName = "installs";

        internal static string DatabasePath
        {
            get { return Installer.GetBasePath(true) + DatabaseFileName; }
        }

        /// <summary>
        /// Creates the folder, the file and the table when any of them is missing, so the queries
        /// that follow always find the table.
        /// </summary>
        internal static void CreateDatabaseIfMissing()
        {
            Directory.CreateDirectory(Installer.GetBasePath(true));
            if (!File.Exists(DatabasePath))
            {
                SQLiteConnection.CreateFile(DatabasePath);
            }
            Execute("CREATE TABLE IF NOT EXISTS [" + TableName + "] ([" + StringTable.Resolve(111451) + "] TEXT, [" + StringTable.Resolve(16970) + "] TEXT)", null);
            CloseConnection();
        }

        /// <summary>
        /// Does nothing while the connection is open, as the callers open it again before each
        /// query.
        /// </summary>
        internal static void OpenConnection()
        {
            if (Database.Connection != null && Database.Connection.State == ConnectionState.Open)
            {
                return;
            }
            Database.Connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = DatabasePath }.ToString());
            Database.Connection.Open();
        }

        /// <summary>
        /// Safe to call when nothing is open, and more than once.
        /// </summary>
        internal static void CloseConnection()
        {
            if (Database.Connection != null)
            {
                Database.Connection.Close();
                Database.Connection.Dispose();
                Database.Connection = null;
            }
        }

        /// <summary>
        /// Copies the register beside itself with a ".bak" suffix, replacing an older copy, before
        /// the register is changed.
        /// </summary>
        internal static void BackupDatabase()
        {
            if (File.Exists(DatabasePath))
            {
                File.Copy(DatabasePath, DatabasePath + ".bak", true);
            }
        }

        /// <summary>
        /// Parameters may be null; every value is bound as text. The register is opened first, as
        /// the settings window's install section queries it without opening it
        /// (Installer.HasRegisteredInstalls, CreateDesktopShortcuts); TableQuery.RunAll closes it.
        /// </summary>
        internal static DataTable Query(string sql, Dictionary<string, string> parameters = null)
        {
            OpenConnection();
            return Database.ExecuteQuery(sql, parameters);
        }

        internal static void Execute(string sql, Dictionary<string, string> parameters)
        {
            OpenConnection();
            Database.ExecuteNonQuery2(sql, parameters);
        }
    }
}
