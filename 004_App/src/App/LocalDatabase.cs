/*
 * Manages one SQLite database file whose path is held in the static DatabasePath. The class
 * locates or creates that file under LicenseManager.BasePath, and moves, copies, exports, backs up
 * and restores it. VerifyDatabase gives the shared Program.Connection the file name and key, and
 * ends the process if the file is missing or empty. Every later query and command goes through
 * thin wrappers over that same connection. Schema helpers read a table's column list and add
 * missing columns, SaveRow turns a dictionary into an INSERT or UPDATE statement, and SaveTable
 * writes DataTable changes through a command builder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// 數據庫操作
    /// </summary>
    static class LocalDatabase
    {
        //數據庫文件
        static internal string DatabasePath = "";//數據來源路徑

        //數據庫標志和加密串
        static internal string DatabaseFolder = StringTable.Resolve(41631);
        /// <summary>
        /// Joined to DatabaseFolder by plain string concatenation, so no path separator is inserted
        /// between the two values.
        /// </summary>
        static internal string DatabaseFile = StringTable.Resolve(38327);
        /// <summary>
        /// VerifyDatabase reads this value; it is decrypted first when IsKeyEncrypted is true and
        /// used as it is otherwise.
        /// </summary>
        static internal string EncryptionKey = StringTable.Resolve(41664);
        /// <summary>
        /// Stays empty until VerifyDatabase runs with a non-empty EncryptionKey, and then holds the
        /// key actually given to the connection.
        /// </summary>
        static internal string ActiveKey = "";

        //加密開關
        static internal bool IsKeyEncrypted = true;
        static private string connectionInfo = "";
        /// <summary>
        /// When true, VerifyDatabase skips every check and returns true at once.
        /// </summary>
        static private bool isVerified = false;//檔案鋻測是否已經通過

        //建立更新訪問器
        static internal SQLiteDataAdapter DataAdapter = null;

        //-------檔案未找到或鋻測失敗的消息
        static internal string DatabaseErrorMessage = DatabaseHelper.ErrorMessage;

        /// <summary>
        /// 把數據庫資料檔移到指定目錄
        /// </summary>
        /// <param name="folder">存放路徑</param>
        /// <returns></returns>
        static internal bool MoveDatabaseTo(string folder)
        {
            // A missing target folder returns false before anything is touched.
            if (!Directory.Exists(folder))
            {
                return false;
            }
            if (File.Exists(DatabasePath))
            {
                // The destination keeps the current file name and changes only the folder.
                string fileName = Path.Combine(folder, Path.GetFileName(DatabasePath));
                // One resolved substring of DatabasePath is replaced with another before the
                // comparison, and the field keeps the rewritten value even on the early return
                // below.
                DatabasePath = DatabasePath.Replace(StringTable.Resolve(37306), StringTable.Resolve(2180));
                // Source and destination are the same path, so there is nothing to move and the
                // call counts as a success.
                if (fileName == DatabasePath)
                {
                    return true;
                }
                // Any file already at the destination is deleted first, because File.Move throws
                // when the target exists.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.Move(DatabasePath, fileName);
                // Deletes any file still present at the source path after the move.
                if (File.Exists(DatabasePath))
                {
                    File.Delete(DatabasePath);
                }
                return true;
            }
            else
            {
                // Returns false when there is no database file at DatabasePath.
                return false;
            }
        }

        /// <summary>
        /// 確認資料表中有這個欄位，沒有就加上
        /// </summary>
        /// <param name="table">資料表名稱</param>
        /// <param name="column">欄位名</param>
        /// <param name="definition">遺漏處理</param>
        static internal void EnsureColumn(string table, string column, string definition)
        {
            // Runs a query built from a resolved prefix plus the table name, then inspects the
            // schema of the returned DataTable (its Columns) rather than its rows.
            DataTable dtTemp = ExecuteQuery(StringTable.Resolve(37904) + table);
            bool bExist = false;
            for (int i = 0; i < dtTemp.Columns.Count; i++)
            {
                // The comparison ignores case, so a requested "Name" matches an existing "name".
                if (dtTemp.Columns[i].ToString().ToLower() == column.ToLower())
                {
                    bExist = true;
                    break;
                }
            }
            if (!bExist)
            {
                // Runs only when the column is missing; definition is inserted into the command
                // text exactly as given.
                ExecuteCommand(StringTable.Resolve(37850) + table + StringTable.Resolve(37877) + column + StringTable.Resolve(2149) + definition + StringTable.Resolve(37693));
            }
        }

        /// <summary>
        /// 資料檔從原目錄複製到新目錄
        /// </summary>
        /// <param name="sourceFolder">原目錄</param>
        /// <param name="targetFolder">存放目錄</param>
        static internal void CopyDatabaseFile(string sourceFolder, string targetFolder)
        {
            // Paths are built by concatenating folder, DatabaseFolder and DatabaseFile with no
            // separator added, so each argument must already end in the form that concatenation
            // needs.
            if (File.Exists(sourceFolder + DatabaseFolder + DatabaseFile))
            {
                // Never overwrites: the call does nothing if the source is missing or the target
                // file already exists.
                if (!File.Exists(targetFolder + DatabaseFolder + DatabaseFile))
                {
                    // The subfolder is created first because File.Copy does not create
                    // directories.
                    if (!Directory.Exists(targetFolder + DatabaseFolder))
                    {
                        DirectoryInfo di = Directory.CreateDirectory(targetFolder + DatabaseFolder);
                    }
                    File.Copy(sourceFolder + DatabaseFolder + DatabaseFile, targetFolder + DatabaseFolder + DatabaseFile);
                }
            }
        }

        /// <summary>
        /// 備份數據檔
        /// </summary>
        static internal void BackupDatabase()
        {
            // The backup folder under BasePath is created when it does not yet exist.
            if (!Directory.Exists(LicenseManager.BasePath + StringTable.Resolve(38425)))
            {
                DirectoryInfo di = Directory.CreateDirectory(LicenseManager.BasePath + StringTable.Resolve(38425));
            }
            // The backup name is the original name without its extension, a resolved separator,
            // the current time in a resolved format, and the original extension. File.Copy is
            // called without overwrite, so it throws if that name already exists, for example when
            // two backups fall within the same formatted time.
            File.Copy(DatabasePath, LicenseManager.BasePath + StringTable.Resolve(38425) + Path.GetFileNameWithoutExtension(DatabasePath) + StringTable.Resolve(14780) + DateTime.Now.ToString(StringTable.Resolve(38440)) + Path.GetExtension(DatabasePath));
        }

        /// <summary>
        /// 數據庫初始化
        /// </summary>
        /// <param name="subFolder">檔案路徑</param>
        static internal void LoadDatabaseFile(string subFolder)
        {
            // An empty subFolder puts the database directly under BasePath.
            DatabasePath = LicenseManager.BasePath + subFolder;
            // The folder is created only when the combined path is not a well-formed absolute URI;
            // CreateDirectory does nothing if the folder already exists.
            if (!Uri.IsWellFormedUriString(DatabasePath, UriKind.Absolute))
            {
                DirectoryInfo di = Directory.CreateDirectory(DatabasePath);
            }
            // From here on DatabasePath holds the full file path, not the folder.
            DatabasePath = DatabasePath + StringTable.Resolve(2180) + DatabaseFolder + DatabaseFile;
            // The migration below runs only when no file exists yet at the new location.
            if (!File.Exists(DatabasePath))
            {
                // With a non-empty subFolder, a file found at the base-level location is moved
                // into the subfolder. Connections are released first so the file is not held open
                // during the move, and VerifyDatabase runs afterwards against the new path.
                if (subFolder != "")
                {
                    string strOldFile = LicenseManager.BasePath + DatabaseFolder + DatabaseFile;
                    if (File.Exists(strOldFile))
                    {
                        ReleaseConnections();
                        File.Move(strOldFile, DatabasePath);
                        VerifyDatabase();
                    }
                }
            }
        }
        #region 鋻測通過才能操作數據庫必備
        /// <summary>
        /// 把數據檔複製到指定目錄
        /// </summary>
        static internal void ExportDatabase(string folder)
        {
            // Overwrites any copy already in folder; the call does nothing when the folder or the
            // database file is missing.
            if (Directory.Exists(folder))
            {
                if (File.Exists(DatabasePath))
                {
                    File.Copy(DatabasePath, Path.Combine(folder, Path.GetFileName(DatabasePath)), true);
                }
            }
        }

        /// <summary>
        /// 更新數據檔
        /// </summary>
        /// <param name="sourceFile">文件地址</param>
        static internal void RestoreDatabase(string sourceFile)
        {
            // Runs only when both the source file and the current database exist.
            if (File.Exists(sourceFile))
            {
                if (File.Exists(DatabasePath))
                {
                    //先備份原有檔
                    BackupDatabase();
                    // Copies over the live file without closing connections here, so callers must
                    // release them when the connection holds the file open.
                    File.Copy(sourceFile, DatabasePath, true);
                }
            }
        }

        /// <summary>
        /// 數據檔鋻測
        /// </summary>
        static internal bool VerifyDatabase()
        {
            // This method never sets isVerified, so unless other code sets it, every call repeats
            // the full check.
            if (isVerified)
            {
                return true;
            }
            // The file name is given to the connection before the file checks run.
            Program.Connection.DatabaseFileName = DatabasePath;
            connectionInfo = StringTable.Resolve(37311) + DatabasePath + StringTable.Resolve(37336);
            bool bNoFile = false;
            if (!File.Exists(DatabasePath))
            {
                bNoFile = true;
            }
            else
            {
                FileInfo fi = new FileInfo(DatabasePath);
                // A zero-length file is deleted and handled the same way as a missing one.
                if (fi.Length == 0) //檔長度為0  
                {
                    bNoFile = true;
                    File.Delete(DatabasePath);
                }
            }
            if (bNoFile)
            {

                // Shows an error, then Environment.Exit(0) ends the process, so this method never
                // returns when the file is absent.
                DialogResult clsResult = MessageBox.Show(StringTable.Resolve(38469), StringTable.Resolve(38619), MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }

            // A null or empty EncryptionKey leaves the connection's key as it was.
            if (EncryptionKey != "" && EncryptionKey != null)
            {
                if (IsKeyEncrypted)
                {
                    // Decrypts the stored key with a second resolved string; the result becomes
                    // ActiveKey.
                    ActiveKey = CryptoHelper.DecryptAes(EncryptionKey, StringTable.Resolve(38642));
                }
                else
                {
                    ActiveKey = EncryptionKey;
                }
                Program.Connection.EncryptionKey = ActiveKey;
            }

            // Any exception from the connection attempt shows a message and returns false instead
            // of propagating.
            try
            {
                Program.Connection.TryConnect(false, true);
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.Resolve(37696));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 釋放數據庫連線
        /// </summary>
        static internal void ReleaseConnections()
        {
            Program.Connection.CloseConnection();
        }

        /// <summary>
        /// 數據表查詢
        /// </summary>
        /// <param name="sql">數據表sql</param>
        /// <returns></returns>
        static internal DataTable ExecuteQuery(string sql)
        {
            // Passes a null mapping to the connection's query method.
            return Program.Connection.ExecuteQuery(sql, null);
        }

        /// <summary>
        /// 數據表查詢
        /// </summary>
        /// <param name="sql">數據表sql</param>
        /// <returns></returns>
        static internal DataTable ExecuteQuery(string sql, Dictionary<string, string> mapping)
        {
            // The mapping is passed through unchanged; its meaning is defined by
            // Program.Connection.ExecuteQuery.
            return Program.Connection.ExecuteQuery(sql, mapping);
        }

        /// <summary>
        /// 數據庫執行INSERT，UPDATE，DELETE...操作
        /// </summary>
        /// <param name="sql">數據表sql</param>
        /// <param name="mapping">轉換時要排除映射字典</param>
        static internal void ExecuteCommand(string sql, Dictionary<string, string> mapping = null, bool flag = true)
        {
            // Delegates to ExecuteNonQuery2 with the given mapping.
            Program.Connection.ExecuteNonQuery2(sql, mapping);
        }

        /// <summary>
        /// 執行SQL語句
        /// </summary>
        /// <param name="sql">數據表sql</param>
        static internal void ExecuteStatement(string sql)
        {
            // Runs the statement through the connection's transactional execute path.
            Program.Connection.ExecuteInTransaction(sql, null);
        }

        /// <summary>
        /// 數據庫運行聚合函數或單值查詢
        /// </summary>
        /// <param name="sql">數據表sql</param>
        static internal string QueryValue(string sql)
        {
            // Returns the single result as text, as produced by ExecuteScalarText.
            return Program.Connection.ExecuteScalarText(sql, null);
        }
        #endregion
        #region 數據庫操作

        /// <summary>
        /// 強制要求資料表中的必要欄位存在
        /// </summary>
        /// <param name="table">資料表名稱</param>
        /// <param name="columns">必要的欄位</param>
        /// <param name="definition">遺漏處理</param>
        static internal void EnsureColumns(string table, string[] columns, string definition)
        {
            // Uses a different query from EnsureColumn: each returned row describes one existing
            // column. The query runs once before the loop, so a name repeated in columns is
            // checked against the old list and added twice.
            DataTable dtTemp = LocalDatabase.ExecuteQuery(StringTable.Resolve(37806) + table + StringTable.Resolve(37845));
            for (int overId = 0; overId < columns.Length; overId++)
            {
                string strFieldName = columns[overId];
                bool bExist = false;
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    // Matches names exactly, including case, unlike EnsureColumn.
                    if (dtTemp.Rows[i][StringTable.Resolve(2140)].ToString() == strFieldName)
                    {
                        bExist = true;
                        break;
                    }
                }
                if (!bExist)
                {
                    // The same definition is used for every missing column.
                    LocalDatabase.ExecuteCommand(StringTable.Resolve(37850) + table + StringTable.Resolve(37877) + strFieldName + StringTable.Resolve(2149) + definition + StringTable.Resolve(37693));
                }
            }
        }

        /// <summary>
        /// 呼入DataTable的更新通用入口
        /// </summary>
        /// <param name="table">要更新的DataTable</param>
        /// <param name="adapter">更新訪問器</param>
        static internal void SaveTable(DataTable table, SQLiteDataAdapter adapter)
        {
            SQLiteCommandBuilder builder = null;
            try
            {
                // The builder derives the update, delete and insert commands from the adapter's
                // select command, so the adapter must already have one.
                builder = new SQLiteCommandBuilder(adapter);
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand = builder.GetInsertCommand();
                // Applies each row's Added, Modified or Deleted state to the database.
                adapter.Update(table);
            }
            catch (Exception ex)
            {
                // On any failure, shows the shared error message and passes the exception to
                // LogExceptionAndExit; the return only runs if that call comes back.
                DialogResult drMsg = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
                return;
            }
            finally
            {
                builder.Dispose();
            }
        }
        /// <summary>
        /// 呼入DataTable的更新通用入口
        /// </summary>
        /// <param name="table">要更新的DataTable</param>
        static internal void SaveTable(DataTable table)
        {
            SQLiteCommandBuilder builder = null;
            try
            {
                // Uses the static DataAdapter, which starts as null and must be assigned before
                // this overload is called.
                builder = new SQLiteCommandBuilder(DataAdapter);
                DataAdapter.UpdateCommand = builder.GetUpdateCommand();
                DataAdapter.DeleteCommand = builder.GetDeleteCommand();
                DataAdapter.InsertCommand = builder.GetInsertCommand();
                int nRowCount = DataAdapter.Update(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ex);
                return;
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// 初始化系統表格式
        /// </summary>
        static internal void CreateTables()
        {
            
            // The first statement goes through ExecuteCommand and is not caught here, so a failure
            // there stops the method before the later statements.
            ExecuteCommand(StringTable.Resolve(37933));
            // This command text embeds DatabaseHelper.DatabasePath and
            // DatabaseHelper.CurrentPassword and runs directly on the underlying connection rather
            // than through the wrappers.
            SQLiteCommand sqlCommand = new SQLiteCommand(StringTable.Resolve(37996) + DatabaseHelper.DatabasePath + StringTable.Resolve(38013) + DatabaseHelper.CurrentPassword + StringTable.Resolve(38050), Program.Connection.Connection);
            // Each of the three direct commands has its own try block, so a failure shows a
            // message and execution continues with the next command.
            try
            {
                int reVal = sqlCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                DialogResult drResult = MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                sqlCommand.Dispose();
            }

            // Second direct command; it uses the same error message and dispose pattern as the one
            // above.
            sqlCommand = new SQLiteCommand(StringTable.Resolve(38152), Program.Connection.Connection);
            try
            {
                int reVal = sqlCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                DialogResult drResult = MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                sqlCommand.Dispose();
            }
            
            // Third and last direct command.
            sqlCommand = new SQLiteCommand(StringTable.Resolve(38271), Program.Connection.Connection);
            try
            {
                int reVal = sqlCommand.ExecuteNonQuery();               
            }
            catch (Exception)
            {
                DialogResult drResult = MessageBox.Show(StringTable.Resolve(38053));
            }
            finally
            {
                sqlCommand.Dispose();
            }
        }
        #endregion 

        /// <summary>
        /// 檢測表中的字段是否存在
        /// </summary>
        /// <param name="table">表</param>
        /// <param name="column">字段</param>
        /// <returns></returns>
        static internal bool RowExists(string table, string column)
        {
            // Uses the same column-listing query as EnsureColumns; despite its name, the method
            // checks column names, not rows.
            DataTable dtTemp = ExecuteQuery(StringTable.Resolve(37806) + table + StringTable.Resolve(37845));
            // Both sides are trimmed and lowercased, so " Name " matches an existing "name".
            column = column.Trim().ToLower();
            if (dtTemp.Rows.Count > 0)
            {
                foreach (DataRow dr in dtTemp.Rows)
                {
                    if (dr[StringTable.Resolve(2140)].ToString().Trim().ToLower() == column)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        static internal void ResetData()
        {

            // Runs one fixed resolved command with no parameters.
            LocalDatabase.ExecuteCommand(StringTable.Resolve(38703));
        }


        /// <summary>
        /// 根據一個 dictionary 把資料更新到資料庫裡面
        /// </summary>
        /// <param name="table"></param>
        /// <param name="record"></param>
        static internal void SaveRow(string table, Dictionary<string, object> record)
        {
            // Maps each column name to its lowercased type from a schema query; Dictionary.Add
            // throws if a name appears twice.
            Dictionary<string, string> columnTypes = new Dictionary<string, string>();
            foreach (DataRow dr in LocalDatabase.ExecuteQuery(StringTable.Resolve(38718) + table + StringTable.Resolve(38755)).Rows)
            {
                columnTypes.Add(dr[StringTable.Resolve(2140)].ToString(), dr[StringTable.Resolve(2996)].ToString().ToLower());
            }

            string sql = "";
            string id = "";
            DataTable existing = new DataTable();
            // Only a record that contains the id key can update; the id value is inserted into the
            // SQL text as it is.
            if (record.ContainsKey(StringTable.Resolve(2175)))
            {
                id = record[StringTable.Resolve(2175)].ToString();
                sql = StringTable.Resolve(38758) + table + StringTable.Resolve(38789) + id + StringTable.Resolve(38050);

                existing = LocalDatabase.ExecuteQuery(sql);
            }

            DataTable dataTable = existing;
            // Builds an INSERT when there is no id key or no row matches it, and an UPDATE
            // otherwise.
            if (dataTable.Rows.Count == 0)
            {
                sql = StringTable.Resolve(38814) + table + StringTable.Resolve(38841);
                int i = 0;
                // First pass: builds the column-name list and skips keys whose value equals a
                // resolved marker string.
                foreach (KeyValuePair<string, object> kv in record)
                {
                    string key = kv.Key;
                    string value = record[key].ToString();
                    if (value == StringTable.Resolve(38848))
                    {
                        continue;
                    }

                    if (columnTypes.ContainsKey(key))
                    {
                        if (columnTypes[key].IndexOf(StringTable.Resolve(38857)) > -1)
                        {
                            if (value.ToLower() == StringTable.Resolve(18690))
                            {
                                value = StringTable.Resolve(17040);
                            }
                            else
                            {
                                value = StringTable.Resolve(3018);
                            }
                        }
                    }

                    if (i > 0)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    // Only the key is written here, wrapped in a resolved quoting string.
                    sql += StringTable.Resolve(38866) + key + StringTable.Resolve(38866);
                    i++;
                }
                sql += StringTable.Resolve(38869);

                i = 0;
                foreach (KeyValuePair<string, object> kv in record)
                {
                    string key = kv.Key;
                    // Second pass: builds the value list, replacing each occurrence of one
                    // resolved string in the value with another.
                    string value = record[key].ToString().Replace(StringTable.Resolve(38050), StringTable.Resolve(38890));
                    if (columnTypes.ContainsKey(key))
                    {
                        // For columns whose type contains a resolved marker, a value equal
                        // (ignoring case) to one resolved string becomes one constant, and any
                        // other value becomes a second constant.
                        if (columnTypes[key].IndexOf(StringTable.Resolve(38857)) > -1)
                        {
                            if (value.ToLower() == StringTable.Resolve(18690))
                            {
                                value = StringTable.Resolve(17040);
                            }
                            else
                            {
                                value = StringTable.Resolve(3018);
                            }
                        }
                    }
                    // Checks the marker on the raw record value, the same test as the first pass,
                    // so the column and value lists stay the same length and in the same order.
                    if (record[key].ToString() == StringTable.Resolve(38848))
                    {
                        continue;
                    }

                    if (i > 0)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    sql += StringTable.Resolve(38050) + value + StringTable.Resolve(38050);
                    i++;
                }

                sql += StringTable.Resolve(38895);
            }
            else
            {
                // The UPDATE branch sets every key in the record, including those whose value
                // equals the skip marker.
                sql = StringTable.Resolve(38900) + table + StringTable.Resolve(38917);
                sql += StringTable.Resolve(38922);
                int i = 0;
                foreach (KeyValuePair<string, object> kv in record)
                {
                    string key = kv.Key;
                    string value = record[key].ToString().Replace(StringTable.Resolve(38050), StringTable.Resolve(38890));
                    // Unlike the INSERT branch, this mapping applies to every column whatever its
                    // type, and values matching neither resolved string are left unchanged.
                    if (value.ToLower() == StringTable.Resolve(18690))
                    {
                        value = StringTable.Resolve(17040);
                    }
                    else if (value.ToLower() == StringTable.Resolve(18668))
                    {
                        value = StringTable.Resolve(3018);
                    }
                    sql += StringTable.Resolve(38866) + key + StringTable.Resolve(38931) + value + StringTable.Resolve(38050);
                    // Adds a separator after every pair except the last, counted against
                    // record.Count.
                    if (i < record.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    i++;
                }

                // Limits the update to the row with the given id.
                sql = sql + StringTable.Resolve(38938) + id + StringTable.Resolve(38961);
            }
            // A final resolved substitution applies to the whole statement, whichever branch built
            // it.
            sql = sql.Replace(StringTable.Resolve(38966), StringTable.Resolve(38755));
            LocalDatabase.ExecuteCommand(sql, null, true);
        }

        /// <summary>
        /// 執行一組SQL腳本
        /// </summary>
        static internal void RunScripts()
        {
            // A fixed list of 26 resolved scripts, run in array order.
            string[] scripts = { StringTable.Resolve(38971), StringTable.Resolve(39080), StringTable.Resolve(39185), StringTable.Resolve(39282), StringTable.Resolve(39387), StringTable.Resolve(39496), StringTable.Resolve(39597), StringTable.Resolve(39694), StringTable.Resolve(39807), StringTable.Resolve(39896), StringTable.Resolve(39989), StringTable.Resolve(40082), StringTable.Resolve(40187), StringTable.Resolve(40284), StringTable.Resolve(40393), StringTable.Resolve(40506), StringTable.Resolve(40619), StringTable.Resolve(40722), StringTable.Resolve(40825), StringTable.Resolve(40916), StringTable.Resolve(41023), StringTable.Resolve(41122), StringTable.Resolve(41221), StringTable.Resolve(41328), StringTable.Resolve(41415), StringTable.Resolve(41532) };
            foreach (string sql in scripts)
            {
                // Each script runs as its own call with no catch here, so an exception stops the
                // scripts that come after it.
                Program.Connection.ExecuteNonQuery2(sql, null);
            }
        }

    }
}
