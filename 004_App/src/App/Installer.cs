/*
 * Keeps track of which data folder the application uses under the machine-wide common application
 * data folder, and keeps a table of install locations in the store behind SqliteStore. The static
 * RelativeAppPath is shared state: each Select method sets it from PathByKey, and GetBasePath and
 * ResolveInstallPath read it. Each registered row pairs an install folder
 * (Application.StartupPath) with a data folder. Those rows decide which data path is resolved,
 * which rows are pruned, where desktop shortcuts go and what uninstall removes.
 * PrepareTargetDirectory registers a new data folder, closes every store connection, then moves
 * the databases there.
 */
using SelvoNia.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// インストールの管理用クラス
    /// </summary>
    internal static class Installer
    {
        #region ------ public

        /// <summary>
        /// 種別ごとのデータフォルダの相対パス
        /// </summary>
        internal static Dictionary<StepKind, string> PathByKey = new Dictionary<StepKind, string>()
        {
            { StepKind.Step0, StringTable.Resolve(112070) },
            { StepKind.Step2, StringTable.Resolve(112101) },
            { StepKind.Step1, StringTable.Resolve(112124) },
            { StepKind.Step5, StringTable.Resolve(112145) },
            { StepKind.Step8, StringTable.Resolve(112162) },
            { StepKind.Step4, StringTable.Resolve(112179) },
            { StepKind.Step9, StringTable.Resolve(112202) },
            { StepKind.Step10, StringTable.Resolve(112223) },
            { StepKind.Step7, StringTable.Resolve(112242) },
            { StepKind.Step6, StringTable.Resolve(112070) },
            { StepKind.Step3, StringTable.Resolve(112261) }
        };

        /// <summary>
        /// 現在のデータフォルダの相対パス
        /// </summary>
        internal static string RelativeAppPath = PathByKey[StepKind.Step0];

        /// <summary>
        /// データフォルダのパスを取得
        /// </summary>
        /// <param name="withProtocol">相対パスを付加するか</param>
        /// <returns></returns>
        internal static string GetBasePath(bool withProtocol = true)
        {
            // 共通アプリケーションデータフォルダを取得
            string commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // RelativeAppPath is joined by plain string concatenation, not Path.Combine, so no
            // separator is added between the common folder and the relative part.
            if (withProtocol)
            {
                return commonFolder + RelativeAppPath;
            }
            else
            {
                return commonFolder;
            }
        }
        #endregion ------ public

        #region ------ internal

        /// <summary>
        /// 初期化
        /// </summary>
        internal static void Initialize()
        {
            // The database must exist before it is opened, and pruning sits between open and close
            // because RemoveMissingInstalls runs its query and delete on SqliteStore without
            // opening a connection itself.
            SqliteStore.CreateDatabaseIfMissing();
            SqliteStore.OpenConnection();
            RemoveMissingInstalls();
            SqliteStore.CloseConnection();
        }

        /// <summary>
        /// 現在のデータベースを別のデータフォルダにコピー
        /// </summary>
        internal static void CopyWorkspaceToAlternate()
        {
            // The source path has to be taken before RelativeAppPath changes, since both paths
            // come from the same shared field.
            string sourcePath = GetBasePath(true);
            // This switch stays in effect after the copy, so every later GetBasePath or
            // ResolveInstallPath call points at the Step1 folder until a Select method runs.
            RelativeAppPath = PathByKey[StepKind.Step1];
            string destinationPath = GetBasePath(true);
            LocalDatabase.CopyDatabaseFile(sourcePath, destinationPath);
        }

        /// <summary>
        /// Each Select method only reassigns RelativeAppPath, which changes the folder used by all
        /// later path lookups.
        /// </summary>
        internal static void SelectDefaultWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step0];
        }

        internal static void SelectBackupWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step2];
        }

        internal static void SelectDesktopWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step3];
        }

        internal static void SelectLegacyWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step10];
        }

        internal static void SelectTempWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step5];
        }

        internal static void SelectCacheWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step8];
        }

        internal static void SelectLogWorkspace()
        {
            // Step6 and Step0 resolve the same string id, so this picks the same relative path as
            // SelectDefaultWorkspace.
            RelativeAppPath = PathByKey[StepKind.Step6];
        }

        internal static void SelectUpdateWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step4];
        }

        internal static void SelectSetupWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step9];
        }

        internal static void SelectRuntimeWorkspace()
        {
            RelativeAppPath = PathByKey[StepKind.Step7];
        }

        /// <summary>
        /// インストール先のデータフォルダのパスを取得
        /// </summary>
        /// <param name="withProtocol">相対パスを付加するか</param>
        /// <returns></returns>
        internal static string ResolveInstallPath(bool withProtocol = true)
        {
            // デフォルトのデータフォルダを取得
            string commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // データベースがあれば登録済みのパスを確認
            if (File.Exists(commonFolder + RelativeAppPath + SqliteStore.DatabaseFileName))
            {
                // The store is opened only when a database file exists in the current data folder.
                // The lookup is keyed on this install's startup folder.
                SqliteStore.OpenConnection();
                string registeredPath = GetRegisteredPath();
                // A registered path replaces the whole result and forces withProtocol off, so the
                // relative part is never appended. For example, a registered "D:\Data" comes back
                // as "D:\Data" even when the caller passed true.
                if (registeredPath != "")
                {
                    commonFolder = registeredPath;
                    withProtocol = false;
                }
                SqliteStore.CloseConnection();
            }

            if (withProtocol)
            {
                return commonFolder + RelativeAppPath;
            }
            else
            {
                return commonFolder;
            }
        }

        /// <summary>
        /// 指定フォルダをデータフォルダとして登録し、データベースを移動する
        /// </summary>
        /// <param name="targetPath">移動先フォルダ</param>
        /// <returns>データフォルダのパス</returns>
        internal static string PrepareTargetDirectory(string targetPath)
        {
            // When the target folder is missing, nothing is registered or moved, and the caller
            // gets the currently resolved data folder with no relative part.
            if (!Directory.Exists(targetPath))
            {
                return ResolveInstallPath(false);
            }

            // The backup and pruning happen before RegisterInstallPath, so its delete and insert
            // run against a table already cleared of stale installs.
            SqliteStore.OpenConnection();
            SqliteStore.BackupDatabase();
            RemoveMissingInstalls();
            RegisterInstallPath(targetPath);

            // 全ての接続を閉じる
            SqliteStore.CloseConnection();
            // The connections are closed before any file is moved, since an open connection can
            // keep its database file in use.
            SqliteStore2.CloseConnection();
            LocalDatabase.ReleaseConnections();
            DatabaseHelper.CloseConnection();
            SqliteStore.CloseConnection();
            SqliteDatabase3.Disconnect();
            SqliteDatabase2.CloseConnection();
            Program.TertiaryFlags.CloseConnection();
            Program.PrimaryFlags.CloseConnection();
            Program.PrintFlags.CloseConnection();
            Program.SecondaryFlags.CloseConnection();

            // データベースを移動先へ
            SqliteStore2.BackupDatabaseTo(targetPath);
            // Each store moves or copies its own database into targetPath. The result is
            // targetPath exactly as passed in.
            LocalDatabase.MoveDatabaseTo(targetPath);
            DatabaseHelper.MoveDatabase(targetPath);
            SqliteDatabase3.MoveDatabaseTo(targetPath);
            SqliteDatabase2.BackupTo(targetPath);
            return targetPath;
        }

        /// <summary>
        /// インストール情報が登録されているか確認
        /// </summary>
        /// <returns></returns>
        internal static bool HasRegisteredInstalls()
        {
            // テーブルにデータがあれば
            if (SqliteStore.Query(StringTable.Resolve(111567)).Rows.Count > 0)
            {
                // Any row count of one or more counts as registered.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 登録されたインストール先のデスクトップショートカット配置
        /// </summary>
        internal static void CreateDesktopShortcuts()
        {
            // Both this call and the query below use SqliteStore, which opens on first use and stays
            // open.
            RemoveMissingInstalls();
            // This runs after pruning, so the only rows left are those whose executable and
            // data-folder file both still exist.
            DataTable dt = SqliteStore.Query(StringTable.Resolve(111567));
            foreach (DataRow dr in dt.Rows)
            {
                // インストール先のEXEを確認し、Desktopにショートカットを生成
                string newEXEPath = Path.Combine(dr[StringTable.Resolve(111451)].ToString(), Path.GetFileName(Assembly.GetEntryAssembly().Location));
                // The executable is looked for under the running entry assembly's file name,
                // inside each registered install folder.
                if (File.Exists(newEXEPath))
                {
                    string link = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    // The shortcut is named after the install folder, so an executable at
                    // C:\Apps\Tool\app.exe yields a link named "Tool".
                    string linkName = Path.GetFileName(Path.GetDirectoryName(newEXEPath));
                    string targetPath = newEXEPath;
                    string[] iconName = { StringTable.Resolve(111614), StringTable.Resolve(111631) };
                    string exIconFile = Path.Combine(Path.GetDirectoryName(newEXEPath), iconName[0]);
                    // The icon names are tried in order and the first that exists wins. If neither
                    // exists, the loop ends holding the second name's path, and that path is
                    // passed on anyway.
                    for (int i = 0; i < iconName.Length; i++)
                    {
                        exIconFile = Path.Combine(Path.GetDirectoryName(newEXEPath), iconName[i]);
                        if (File.Exists(exIconFile)) { break; }
                    }
                    Windows.CreateShortcut(linkName, link, targetPath, exIconFile);
                }
            }

            // The closing message is shown even when no shortcut was made.
            MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(111650), false), Localizer.LookupTranslation(StringTable.Resolve(111771), false));
        }

        /// <summary>
        /// 確認の上、データを削除してアンインストールを開始する
        /// </summary>
        /// <returns>実行したか</returns>
        internal static bool ConfirmAndUninstall()
        {
            // Answering No returns false before any connection, row or file is touched.
            if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(111871), false), Localizer.LookupTranslation(StringTable.Resolve(17055), false), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return false;
            }

            SqliteStore.OpenConnection();
            // The registered rows are read into an in-memory DataTable first, so the folder list
            // stays usable after every connection below is closed.
            DataTable dt = SqliteStore.Query(StringTable.Resolve(111567));

            // 全ての接続を閉じる
            SqliteStore.CloseConnection();
            SqliteStore2.CloseConnection();
            LocalDatabase.ReleaseConnections();
            DatabaseHelper.CloseConnection();
            SqliteStore.CloseConnection();
            SqliteDatabase3.Disconnect();
            SqliteDatabase2.CloseConnection();
            Program.PrintFlags.CloseConnection();
            Program.SecondaryFlags.CloseConnection();
            Program.PrimaryFlags.CloseConnection();

            // 各データフォルダを削除
            foreach (KeyValuePair<StepKind, string> pair in PathByKey)
            {
                // Each known relative path, with one resolved substring removed, is combined with
                // the common data folder. Step0 and Step6 share a path, so that folder is visited
                // twice. If the first pass deleted the marker file, the second pass skips it.
                DeleteDataFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), pair.Value.Replace(StringTable.Resolve(2180), "")));
            }

            // 登録されたデータフォルダを削除
            foreach (DataRow dr in dt.Rows)
            {
                // The data folders that were registered elsewhere are cleared next, with the same
                // confirmation rule.
                DeleteDataFolder(dr[StringTable.Resolve(16970)].ToString());
            }

            // 他のインストール先のアンインストーラを起動
            string ownUninstaller = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), StringTable.Resolve(111918));
            foreach (DataRow dr in dt.Rows)
            {
                string uninstaller = Path.Combine(dr[StringTable.Resolve(111451)].ToString(), StringTable.Resolve(111918));
                // Paths are compared as exact strings. Other installs' uninstallers start first,
                // and this install's own uninstaller starts last.
                if (ownUninstaller != uninstaller)
                {
                    if (File.Exists(uninstaller))
                    {
                        // Process.Start does not wait, so the uninstallers may run at the same
                        // time as this method.
                        System.Diagnostics.Process.Start(uninstaller);
                    }
                }
            }

            // 自身のアンインストーラを起動
            if (File.Exists(ownUninstaller))
            {
                System.Diagnostics.Process.Start(ownUninstaller);
            }
            return true;
        }

        #endregion ------ internal

        #region ------ private

        /// <summary>
        /// インストール先のパスを登録
        /// </summary>
        /// <param name="targetPath">データフォルダ</param>
        private static void RegisterInstallPath(string targetPath)
        {
            // The delete is bound to the startup folder, and the insert pairs that same folder
            // with targetPath.
            string deleteSql = StringTable.Resolve(111181);
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            paramDic.Add(StringTable.Resolve(111280), Application.StartupPath);
            SqliteStore.Execute(deleteSql, paramDic);

            string insertSql = StringTable.Resolve(111297);
            // The dictionary is cleared so the delete's parameter is not sent along with the
            // insert.
            paramDic.Clear();
            paramDic.Add(StringTable.Resolve(111451), Application.StartupPath);
            paramDic.Add(StringTable.Resolve(16970), targetPath);
            SqliteStore.Execute(insertSql, paramDic);
        }

        /// <summary>
        /// 登録済みのデータフォルダを取得
        /// </summary>
        /// <returns>データフォルダのパス</returns>
        private static string GetRegisteredPath()
        {
            string strSql = StringTable.Resolve(111474);
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            paramDic.Add(StringTable.Resolve(108136), Application.StartupPath);
            // The result depends on the startup folder of the running copy, so each install
            // resolves its own registration.
            DataTable dt = SqliteStore.Query(strSql, paramDic);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is used. With no match, the empty string tells
                // ResolveInstallPath to keep the default folder.
                return dt.Rows[0][StringTable.Resolve(16970)].ToString();
            }
            return "";
        }

        /// <summary>
        /// 存在しないインストール先の登録を削除
        /// </summary>
        private static void RemoveMissingInstalls()
        {
            DataTable dt = SqliteStore.Query(StringTable.Resolve(111567));
            foreach (DataRow dr in dt.Rows)
            {
                // A row survives only when the install folder still holds an executable named like
                // the running entry assembly.
                string exePath = Path.Combine(dr[StringTable.Resolve(111451)].ToString(), Path.GetFileName(Assembly.GetEntryAssembly().Location));
                if (File.Exists(exePath))
                {
                    // The row also needs a specific file inside its registered data folder; if
                    // either check fails, the row falls through to the delete.
                    if (File.Exists(Path.Combine(dr[StringTable.Resolve(16970)].ToString(), StringTable.Resolve(41753))))
                    {
                        continue;
                    }
                }

                string strSql = StringTable.Resolve(111786);
                Dictionary<string, string> paramDic = new Dictionary<string, string>();
                // The delete is keyed on the row's install folder value.
                paramDic.Add(StringTable.Resolve(10533), dr[StringTable.Resolve(111451)].ToString());
                SqliteStore.Execute(strSql, paramDic);
            }
        }

        /// <summary>
        /// 確認の上、データフォルダ内のファイルを削除
        /// </summary>
        /// <param name="folderPath">データフォルダ</param>
        private static void DeleteDataFolder(string folderPath)
        {
            if (Directory.Exists(folderPath))
            {
                // A folder is offered for deletion only when it contains the marker file, so
                // unrelated folders at the same path are left alone.
                if (File.Exists(Path.Combine(folderPath, StringTable.Resolve(43431))))
                {
                    // Directory.GetFiles returns top-level files only, so subfolders and the
                    // folder itself are kept.
                    string[] files = Directory.GetFiles(folderPath);
                    string fileList = "";
                    foreach (string file in files)
                    {
                        // Each path is followed by a resolved separator string to build the list
                        // shown in the prompt.
                        fileList = fileList + file + StringTable.Resolve(10539);
                    }
                    if (MessageBox.Show(StringTable.Resolve(111943) + fileList, StringTable.Resolve(17055), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        foreach (string file in files)
                        {
                            // A file that fails to delete is skipped, and the loop goes on with
                            // the rest.
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception)
                            {
                                Console.Write("");
                            }
                        }
                    }
                }
            }
        }

        #endregion ------ private
    }
}
