/*
 * Prepares the stored settings connection and two default profile records at startup. Initialize
 * ensures the profiles and then imports prices; EnsureDefaults proceeds only when TryLoadSettings
 * finds the settings file under the common application data folder and connects. The settings path
 * check writes the file path into the shared Program.ExportFlags, which every profile record is
 * built on.
 */
using System;
using System.IO;

namespace App
{

    class DefaultProfiles
    {
        /// <summary>
        /// 调用方法
        /// </summary>
        internal static void EnsureDefaults()
        {
            // Reconnects on each call; when the settings file is missing or the connection fails,
            // no profile is looked up or created.
            if (SettingsLoader.TryLoadSettings())
            {
                if (DefaultProfiles.FindPrimaryProfile() == null)
                {
                    // The title must match the one FindPrimaryProfile searches for, or each run
                    // inserts another record.
                    new PageRecord3(Program.ExportFlags) { Title = StringTable.Resolve(227204), Rank = 1, Weight = 1 }.Insert();
                }
                if (DefaultProfiles.FindSecondaryProfile() == null)
                {
                    int dbc1 = new PageRecord3(Program.ExportFlags) { Title = StringTable.Resolve(227215), Rank = 1, Weight = 1 }.Insert();
                }
            }
        }
        /// <summary>
        /// Returns a record whose field named by 3104 equals the primary title, or null when
        /// LoadWhere finds none.
        /// </summary>
        internal static PageRecord3 FindPrimaryProfile()
        {
            PageRecord3 dbcNew = new PageRecord3(Program.ExportFlags);
            if (dbcNew.LoadWhere(StringTable.Resolve(3104), StringTable.Resolve(227204)))
            {
                return dbcNew;
            }
            return null;
        }
        internal static PageRecord3 FindSecondaryProfile()
        {
            PageRecord3 dbcNew = new PageRecord3(Program.ExportFlags);
            if (dbcNew.LoadWhere(StringTable.Resolve(3104), StringTable.Resolve(227215)))
            {
                return dbcNew;
            }
            return null;
        }
    }

    class SettingsLoader
    {
        internal static bool SettingsFileExists()
        {
            // Sets ExportFlags.FileName as a side effect, whether or not the file exists.
            string memFile = Path.Combine(EnvironmentPaths.GetCommonAppDataFolder(), StringTable.Resolve(170701), StringTable.Resolve(227240));
            Program.ExportFlags.FileName = memFile;
            return File.Exists(memFile);
        }

        internal static string GetDataDirectory()
        {
            if (SettingsFileExists())
            {
                // Null when the settings file or this subfolder is missing.
                string memFile = Path.Combine(EnvironmentPaths.GetCommonAppDataFolder(), StringTable.Resolve(170701), StringTable.Resolve(36076));
                if (Directory.Exists(memFile))
                {
                    return memFile;
                }
            }
            return null;
        }

        internal static bool TryLoadSettings()
        {
            if (SettingsFileExists())
            {
                // Any open connection is closed first; errors while closing are ignored so they do
                // not block the new connection attempt.
                try
                {
                    if ((object)Program.ExportFlags.Connection != null)
                    {
                        Program.ExportFlags.CloseConnection();
                    }
                }
                catch (Exception)
                {
                }
                Program.ExportFlags.Password = StringTable.Resolve(227251);
                return Program.ExportFlags.TryConnect(false, false);
            }
            return false;
        }
        internal static void Initialize()
        {
            //调用方法
            DefaultProfiles.EnsureDefaults();
            // Runs only after the default profiles have been ensured.
            PriceSync.ImportPrices();
        }
    }
}
