using System;
using System.Windows.Forms;

namespace App
{
    class FileBackup
    {
        internal FileBackup()
        {
        }
        internal bool IsBackupEnabled()
        {
            // Compares directly to the "on" string instead of using IsTrueValue, so only that
            // exact text enables backups.
            if (StartupConfig.GetSetting(StringTable.Resolve(109761)) == StringTable.Resolve(17040))
            {
                return true;
            }
            return false;
        }

        internal void SetBackupEnabled(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109761), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109761), StringTable.Resolve(3018));
            }

        }

        internal void BackupFile(string filePath)
        {

            try
            {
                // An empty path returns before any directory work; a null path reaches
                // GetDirectoryName and is swallowed by the catch.
                if (filePath == "")
                {
                    return;
                }
                // Backups go in a subfolder beside the source file, created on first use.
                string backupDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), StringTable.Resolve(109812));

                if (!System.IO.Directory.Exists(backupDirectory)) { System.IO.Directory.CreateDirectory(backupDirectory); }
                // The Unix-seconds stamp is appended after the extension, e.g. "mix.db" at
                // 1700000000 becomes "mix.db1700000000".
                string backupPath = System.IO.Path.Combine(backupDirectory, System.IO.Path.GetFileName(filePath)) +
                    ((int)(System.DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds)).ToString();
                // File.Copy does not overwrite, so a second backup within the same second throws
                // and is dropped by the catch.
                System.IO.File.Copy(filePath, backupPath);
            }
            catch (Exception)
            {
                // Every failure, including a missing source or access denial, is swallowed, so
                // callers never learn a backup was skipped.
                Console.Write("");
            }


        }
    }


}
