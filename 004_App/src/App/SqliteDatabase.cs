/*
 * Wraps one SQLite connection for a Windows Forms program and builds most of its SQL by joining
 * string-table fragments with table names, column names and row values. TryConnect must run first:
 * it builds ConnectionString, applies EncryptionKey and opens Connection, which starts out null.
 * The other methods then run their statements over that shared field. ExecuteQuery,
 * ExecuteNonQuery2 and ExecuteScalarText are the core executors, and the insert, save, copy and
 * import helpers funnel into them. On failure the core executors show a message box and, unless
 * Program.ForceLogin is set, hand the exception to ErrorReporter.LogExceptionAndExit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SQLite;

namespace App
{
    /// <summary>
    /// Overrides ExecuteQuery, GetTableNames and ExecuteNonQuery2 from DataAccessBase, and keeps
    /// all connection state in internal fields that callers may also set directly instead of going
    /// through the properties.
    /// </summary>
    internal class SqliteDatabase : DataAccessBase
    {
        #region >> Full Properties << 

        /// <summary>
        /// Reads and writes DatabaseFile only; TryConnect and CreateDatabaseFile use
        /// DatabaseFileName, so setting FilePath alone does not change which file gets opened.
        /// </summary>
        internal String FilePath
        {
            get { return DatabaseFile; }
            set { DatabaseFile = value; }
        }
        /// <summary>
        /// Forwards to EncryptionKey, which TryConnect reads before opening; a value set after the
        /// connection is open only takes effect on the next TryConnect call.
        /// </summary>
        internal String Password
        {
            get { return EncryptionKey; }
            set { EncryptionKey = value; }
        }
        /// <summary>
        /// Read-once buffer: the getter hands back the current text and then sets the buffer to
        /// null. For example, after PendingMessage = "x", the first read gives "x" and the next
        /// gives null. Because the buffer starts as "" rather than null, a read made before any set
        /// returns "".
        /// </summary>
        internal String PendingMessage
        {
            get
            {
                string Ret = PendingMessageBuffer;
                PendingMessageBuffer = null;
                return Ret;
            }
            set
            {
                PendingMessageBuffer = value;
            }
        }
        /// <summary>
        /// Forwards to DatabaseFileName, the name TryConnect looks for under
        /// Application.StartupPath and places into the connection string.
        /// </summary>
        internal String FileName
        {
            get { return DatabaseFileName; }
            set { DatabaseFileName = value; }
        }
        #endregion

        /// <summary>
        /// Copied once from DatabaseHelper.ErrorMessage when the type is initialized; the catch
        /// blocks below read DatabaseHelper.ErrorMessage directly rather than this field.
        /// </summary>
        internal static string GenericError = DatabaseHelper.ErrorMessage;

        #region _defVariables

        /// <summary>
        /// Null until TryConnect runs; each TryConnect call assigns a fresh SQLiteConnection to it,
        /// and every command built in this class is attached to whichever instance is current.
        /// </summary>
        internal SQLiteConnection Connection;
        internal String DatabaseFile;

        internal SQLiteDataAdapter Adapter;

        //接続に成功したかどうか
        internal Boolean IsOpen;

        internal List<String> CachedNames = new List<String>();
        /// <summary>
        /// Default key taken from the string table; TryConnect skips SetPassword when this is null
        /// or empty.
        /// </summary>
        internal String EncryptionKey = StringTable.Resolve(50203);
        /// <summary>
        /// Bare file name, with no directory; TryConnect's existence check joins it with the
        /// startup path, while the connection string carries it as is.
        /// </summary>
        internal String DatabaseFileName = StringTable.Resolve(42410);
        /// <summary>
        /// Rebuilt from scratch on every TryConnect call, because the first assignment there uses =
        /// rather than +=.
        /// </summary>
        internal String ConnectionString = "";
        /// <summary>
        /// Backing store for PendingMessage; it is cleared to null after each read.
        /// </summary>
        internal String PendingMessageBuffer = "";
        #endregion


        ///
        /// コンストラクタ
        ///      
        public SqliteDatabase()
        {

        }

        #region >> Function << 
        /// <summary>
        /// データベースファイルの初期設定
        /// </summary>
        internal Boolean TryConnect(Boolean errorRetrun = false, Boolean exit = true)
        {


            //指定ディレクトリにデータベースがない
            if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, DatabaseFileName)) == false)
            {
                // The file-missing and file-present branches differ only in the fragment appended
                // after the file name. Which one applies depends on whether the file exists under
                // Application.StartupPath, not under the current directory.
                this.ConnectionString = StringTable.Resolve(37311) + DatabaseFileName + StringTable.Resolve(48059);
            }
            //指定ディレクトリにデータベースがある
            else
            {
                this.ConnectionString = StringTable.Resolve(37311) + DatabaseFileName + StringTable.Resolve(48100);
            }
            // Both branches receive this common fragment, so the optional fragment below always
            // comes last.
            this.ConnectionString += StringTable.Resolve(48143);


            // The parameter name errorRetrun is kept as is; when it is true, one more fragment is
            // appended to the connection string.
            if (errorRetrun == true)
            {
                this.ConnectionString += StringTable.Resolve(48413);
            }


            ///
            /// データベース初期設定 ・・・　データベースのパスと接続確認
            /// 
            Connection = new SQLiteConnection(this.ConnectionString);
            // The password must be set before Open so that it applies to this connection; an empty
            // or null key leaves the connection without one.
            if (EncryptionKey != "" && EncryptionKey != null)
            {
                Connection.SetPassword(EncryptionKey);
            }
            try
            {
                // Opening alone does not prove the file is usable, so a scalar command is run as a
                // probe and its result is thrown away. IsOpen becomes true only when both the open
                // and the probe succeed.
                Connection.Open();

                using (SQLiteCommand com = new SQLiteCommand(StringTable.Resolve(48432), Connection))
                {
                    object obj = com.ExecuteScalar();
                }
                this.IsOpen = true;


            }
            catch (Exception e)
            {
                // With exit true, any failure disposes the connection, shows the full exception
                // text and ends the process with code 1. With exit false, the method returns false
                // and leaves IsOpen as it was.
                if (exit == true)
                {
                    if (Connection != null)
                    {
                        Connection.Dispose();
                    }
                    MessageBox.Show(StringTable.Resolve(48477) + e.ToString());
                    System.Environment.Exit(1);
                }
                else
                {
                    return false;
                }
            }

            // Reached only after the probe has succeeded, since the exit path ends the process, so
            // the value returned here is true.
            return this.IsOpen;

        }

        /// <summary>
        /// データベースの新規作成（カレントディレクトリに）
        /// </summary>
        internal void CreateDatabaseFile()
        {
            // Creates the file from the bare DatabaseFileName, which resolves against the current
            // working directory rather than Application.StartupPath.
            SQLiteConnection.CreateFile(DatabaseFileName);
        }

        internal void DropTable(String tableName)
        {
            // Wraps the table name between two fragments; failures are handled by
            // ExecuteNonQuery2, which may end the process.
            String sql = StringTable.Resolve(42233) + tableName + StringTable.Resolve(38866);
            ExecuteNonQuery2(sql, null);
        }

        internal void Vacuum()
        {
            // Runs a fixed statement from the string table with no parameters, through the same
            // error handling as every ExecuteNonQuery2 call.
            ExecuteNonQuery2(StringTable.Resolve(38703), null);
        }

        /// <summary>
        /// Opens the connection when it is not open yet, without ending the program on failure.
        /// </summary>
        internal void Prepare()
        {
            // The boolean from TryConnect is discarded, so callers that need to know whether
            // opening worked must check IsOpen afterwards.
            if (!this.IsOpen)
            {
                TryConnect(false, false);
            }
        }

        //接続を閉じる
        internal void CloseConnection()
        {
            try
            {
                // IsOpen is cleared before Close, so the flag reads false even when Close or
                // Dispose throws. Any exception is swallowed, including the one raised when
                // Connection is still null.
                this.IsOpen = false;
                this.Connection.Close();
                Connection.Dispose();
            }
            catch (Exception)
            {
                Console.Write("");
            }
        }

        //開放
        internal void Disconnect()
        {
            // Delegates to CloseConnection, so calling it repeatedly or before TryConnect raises
            // nothing.
            this.CloseConnection();
        }




        /// <summary>
        /// SELECT文を実行しDataTableを返す
        /// </summary>
        internal override DataTable ExecuteQuery(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {
            // The table is created before the try block, so every exit path, including the
            // ForceLogin error path, returns a DataTable rather than null.
            DataTable dt = new DataTable();

            try
            {

                SQLiteCommand selectCom = this.Connection.CreateCommand();

                selectCom.CommandType = CommandType.Text;
                selectCom.CommandText = sql;

                // Every parameter is bound as a string under its dictionary key; for example,
                // {"@id", "5"} binds @id to the text "5".
                if (prm != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<String, String> kvp1 in prm)
                    {
                        selectCom.Parameters.AddWithValue(kvp1.Key, kvp1.Value);
                    }
                }

                // The adapter and command are disposed only on the success path; Fill's row count
                // in j is not used.
                SQLiteDataAdapter ada = new SQLiteDataAdapter(selectCom);

                int j = ada.Fill(dt);

                ada.Dispose();
                selectCom.Dispose();
                
            }
            catch (Exception ee)
            {
                // With Program.ForceLogin set, the raw exception message is shown and whatever the
                // table holds, possibly nothing, is returned. Otherwise the generic message is
                // shown and the exception goes to LogExceptionAndExit.
                if (Program.ForceLogin)
                {

                    DialogResult dr = MessageBox.Show(ee.Message);
                    return dt;

                }
                else
                {

                    MessageBox.Show(DatabaseHelper.ErrorMessage);
                    ErrorReporter.LogExceptionAndExit(ee);

                }
            }

            return dt;
        }

        /// <summary>
        /// SELECT文を実行しList<String>を返す
        /// </summary>
        internal override List<String> GetTableNames()
        {
            // Runs a fixed listing query through the inherited Query, then collects the value of
            // one name column from each row in row order, leaving out a single name.
            List<String> Ret = new List<string>();


            IEnumerator ie = this.Query(StringTable.Resolve(43507), null).Rows.GetEnumerator();

            // The enumerator is disposed only if it implements IDisposable; otherwise the as cast
            // yields null, and a using block over null simply does nothing.
            using (ie as IDisposable)
            {
                while (ie.MoveNext())
                {
                    DataRow dr = (DataRow)ie.Current;

                    // Only the row value is lowercased before the comparison, so the name is
                    // skipped whatever its case; names that are kept are added in their original
                    // case.
                    if (dr[StringTable.Resolve(2140)].ToString().ToLower() == StringTable.Resolve(43608))
                    {
                        continue;
                    }

                    Ret.Add(dr[StringTable.Resolve(2140)].ToString());
                }
            }
            return Ret;
        }

        /// <summary>
        /// コマンドクエリを実行する
        /// ExecuteNonQuery
        /// </summary>
        /// <param name="sql">クエリ</param>
        internal override void ExecuteNonQuery2(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {

            // Same error handling as ExecuteQuery, except that no value is returned. The
            // affected-row count in j is discarded.
            try
            {
                SQLiteCommand selectCom = this.Connection.CreateCommand();

                selectCom.CommandType = CommandType.Text;
                selectCom.CommandText = sql;
                // Int32.MaxValue as the timeout means long-running statements, such as the large
                // batches built by SaveChanges, effectively never time out.
                selectCom.CommandTimeout = Int32.MaxValue;

                if (prm != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<String, String> kvp1 in prm)
                    {
                        selectCom.Parameters.AddWithValue(kvp1.Key, kvp1.Value);
                    }
                }

                int j = selectCom.ExecuteNonQuery();


            }
            catch (Exception ee)
            {
                if (Program.ForceLogin)
                {

                    DialogResult dr = MessageBox.Show(ee.Message);
                }
                else
                {
                    DialogResult dr = MessageBox.Show(DatabaseHelper.ErrorMessage);
                    ErrorReporter.LogExceptionAndExit(ee);
                }
            }

        }

        /// <summary>
        /// Runs the statement inside a transaction on Connection and commits only if execution
        /// succeeds. If it fails, the using block disposes the uncommitted transaction, which
        /// ADO.NET rolls back. The outer catch covers failures in BeginTransaction itself, for
        /// example when Connection is null or not open. The prm argument is not bound to the
        /// command.
        /// </summary>
        internal void ExecuteInTransaction(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {

            try
            {
                using (SQLiteTransaction transaction = Connection.BeginTransaction())
                {
                    SQLiteCommand selectCom = null;
                    try
                    {
                        selectCom = new SQLiteCommand(sql, Connection);

                        //転送
                        selectCom.ExecuteNonQuery();

                        //コミット
                        transaction.Commit();

                    }
                    catch (Exception ee)
                    {
                        DialogResult dr = MessageBox.Show(DatabaseHelper.ErrorMessage);
                        ErrorReporter.LogExceptionAndExit(ee);
                    }
                    finally
                    {
                        if (selectCom != null)
                        {
                            selectCom.Dispose();
                            // A garbage collection is forced only when the command was actually
                            // constructed.
                            System.GC.Collect();
                        }
                    }
                }

            }
            catch (Exception ee)
            {
                DialogResult dr = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ee);
            }

        }

        /// <summary>
        /// 非同期でクエリ実行する
        /// </summary>
        internal void ExecuteAsync(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {
            System.Threading.Thread t;
            // Starts a new thread for each call and never joins it, so the caller gets no
            // completion signal and no result. The statement runs on the same Connection that
            // calls from other threads use, and any error dialog appears from that background
            // thread.
            t = new System.Threading.Thread(delegate()
            {
                this.ExecuteNonQuery2(sql, prm);
            });

            t.Start();
        }

        internal void DropAllTables()
        {
            // ExecuteQuery loads every listed row into a DataTable before the loop starts, so
            // statements issued inside the loop do not disturb the enumeration.
            String sql = StringTable.Resolve(48540);

            foreach (DataRow row in ExecuteQuery(sql, null).Rows)
            {
                // The value of the name column is placed between two fragments, and each resulting
                // statement runs separately through ExecuteNonQuery2.
                sql = StringTable.Resolve(48643) + row[StringTable.Resolve(2140)] + StringTable.Resolve(48672);
                ExecuteNonQuery2(sql, null);
            }
        }

        internal void ExecuteParameterized(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {
            // The caller's SQL is wrapped between two fixed fragments before execution;
            // BulkInsertRows relies on this to send each batch of statements as one command.
            sql = StringTable.Resolve(48677) + sql + StringTable.Resolve(48714);

            try
            {
                SQLiteCommand com = new SQLiteCommand(sql, Connection);

                if (prm != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<String, String> kvp1 in prm)
                    {
                        com.Parameters.AddWithValue(kvp1.Key, kvp1.Value);
                    }
                }

                // The command is disposed only when execution succeeds; any failure shows the
                // generic message and goes to LogExceptionAndExit, with no ForceLogin branch.
                int j = com.ExecuteNonQuery();
                com.Dispose();
            }
            catch (Exception ee)
            {
                DialogResult dr = MessageBox.Show(DatabaseHelper.ErrorMessage);
                ErrorReporter.LogExceptionAndExit(ee);
            }
        }

        /// <summary>
        /// 非同期でクエリ実行する
        /// </summary>
        internal void ExecuteParameterizedAsync(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {
            // Fire-and-forget, the same pattern as ExecuteAsync, but the thread runs the wrapped
            // ExecuteParameterized path.
            new System.Threading.Thread(delegate()
            {
                ExecuteParameterized(sql, prm);
            }).Start();
        }


        
        /// <summary>
        /// Returns the affected-row count as text, for example "3" after three rows change. On
        /// failure it writes the exception to the console and returns "", so callers can tell a
        /// failure apart from "0". No dialog is shown.
        /// </summary>
        internal String ExecuteNonQueryText(String sql)
        {
            
            SQLiteCommand selectCom = new SQLiteCommand(sql, Connection);
            String ret = "";

            try
            {
                ret = selectCom.ExecuteNonQuery().ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }

            return ret;
        }


        internal String ExecuteScalarText(String sql, System.Collections.Generic.Dictionary<String, String> prm = null)
        {
            // A fixed fragment is appended to the caller's SQL before execution; GetLastInsertId
            // and BuildInsertSql both pass through this suffix.
            sql += StringTable.Resolve(48755);

            SQLiteCommand selectCom = new SQLiteCommand(sql, Connection);

            if (prm != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<String, String> kvp1 in prm)
                {
                    selectCom.Parameters.AddWithValue(kvp1.Key, kvp1.Value);
                }
            }


            String ret = "";

            try
            {
                // A null scalar leaves ret as "", and DBNull.Value.ToString() is also "", so an
                // empty database value, a missing result and a failure all come back as "".
                object value = selectCom.ExecuteScalar();
                if (value != null)
                {
                    ret = value.ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }

            return ret;
        }


        /// <summary>
        /// Data tableを更新する
        /// </summary>
        internal void UpdateTable(DataTable dataTable, SQLiteDataAdapter adapter)
        {
            // SQLiteCommandBuilder generates the update, delete and insert commands from the
            // adapter's SelectCommand, so the adapter must already have one. Update then applies
            // each row according to its RowState: Added, Modified or Deleted. Exceptions are not
            // caught here.
            SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
            adapter.UpdateCommand = builder.GetUpdateCommand();
            adapter.DeleteCommand = builder.GetDeleteCommand();
            adapter.InsertCommand = builder.GetInsertCommand();
            adapter.Update(dataTable);
        }

        internal void CopyTableData(String sourceDatabase, String sourceAlias, String tableName, Boolean rebuildTable = false, Boolean copyByRows = false, Boolean dropTable = false)
        {
            // Order matters: the optional rebuild and drop statements run first, then the
            // statement that names sourceDatabase and sourceAlias. The rebuild's second statement
            // runs only after that.
            if (rebuildTable)
            {
                ExecuteNonQuery2(StringTable.Resolve(48812) + tableName, null);
            }

            if (dropTable)
            {
                ExecuteNonQuery2(StringTable.Resolve(42233) + tableName + StringTable.Resolve(38866), null);
            }

            String sql = StringTable.Resolve(48855) + sourceDatabase + StringTable.Resolve(48890) + sourceAlias + StringTable.Resolve(38961);
            ExecuteNonQuery2(sql, null);

            if (rebuildTable)
            {
                sql = StringTable.Resolve(48919) + tableName + StringTable.Resolve(48948) + tableName + StringTable.Resolve(38961);
                ExecuteNonQuery2(sql, null);
            }

            // GetColumnNames comes from outside this class; an empty result raises a plain
            // Exception with a string-table message, which this method does not catch.
            List<String> columns = GetColumnNames(tableName);
            if (columns.Count == 0)
            {
                throw new Exception(StringTable.Resolve(48997));
            }

            if (copyByRows)
            {
                // The row-by-row path reads from a name built as a fixed fragment plus tableName,
                // and BulkInsertRows writes back into tableName.
                BulkInsertRows(StringTable.Resolve(49054) + tableName, tableName);
            }
            else
            {
                // The single-statement path lists the columns twice, in the same order. Each
                // column is wrapped in fragment 38866, and the columns are joined by fragment
                // 33051 with no separator after the last; for columns [a, b] the list reads a,
                // separator, b, each wrapped.
                sql = StringTable.Resolve(49063) + tableName + StringTable.Resolve(49090);
                for (int i = 0; i < columns.Count; i++)
                {
                    sql = sql + StringTable.Resolve(38866) + columns[i] + StringTable.Resolve(38866);
                    if (i < columns.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                }
                sql += StringTable.Resolve(49097);
                for (int i = 0; i < columns.Count; i++)
                {
                    sql = sql + StringTable.Resolve(38866) + columns[i] + StringTable.Resolve(38866);
                    if (i < columns.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                }
                sql = sql + StringTable.Resolve(49116) + tableName + StringTable.Resolve(38961);
                ExecuteNonQuery2(sql, null);
            }

            // A closing fixed statement runs whichever copy path was taken, but not when the
            // column check above threw.
            ExecuteNonQuery2(StringTable.Resolve(49139), null);
        }

        /// <summary>
        /// Reads every source row into memory, builds the column list once from sourceTable's
        /// columns, and then appends one statement per row. Row values are inserted as their
        /// ToString text, so DBNull becomes an empty string.
        /// </summary>
        internal void BulkInsertRows(String sourceTable, String tableName)
        {
            String sql = StringTable.Resolve(37904) + sourceTable;
            DataTable source = Query(sql, null);
            sql = "";
            List<String> columns = GetColumnNames(sourceTable);

            String columnList = "";
            for (int i = 0; i < columns.Count; i++)
            {
                columnList = columnList + StringTable.Resolve(38050) + columns[i] + StringTable.Resolve(38050);
                if (i < columns.Count - 1)
                {
                    columnList += StringTable.Resolve(33051);
                }
            }

            for (int n = 0; n < source.Rows.Count; n++)
            {
                DataRow row = source.Rows[n];
                sql = sql + StringTable.Resolve(49178) + tableName + StringTable.Resolve(45927) + columnList + StringTable.Resolve(38869);
                for (int y = 0; y < columns.Count; y++)
                {
                    sql = sql + StringTable.Resolve(38050) + row[columns[y]] + StringTable.Resolve(38050);
                    if (y < columns.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                }
                sql += StringTable.Resolve(38895);

                // A batch is flushed whenever n is a multiple of 200. The first flush, at n = 0,
                // therefore carries one row; the flush at n = 200 carries rows 1 to 200. The final
                // call after the loop sends whatever remains, which is empty when there are no
                // rows or when the last row landed exactly on a flush.
                if (n % 200 == 0)
                {
                    ExecuteParameterized(sql, null);
                    sql = "";
                }
            }

            ExecuteParameterized(sql, null);
            sql = "";
        }

        internal DataTable MergeTables(DataTable first, DataTable second)
        {
            // Returns rows found in only one of the two tables. Rows are compared across all
            // columns in position order, and the result takes its schema from first. For example,
            // first {1, 2} and second {2, 3} give {1, 3}.
            DataTable result = new DataTable(StringTable.Resolve(49203));

            using (DataSet ds = new DataSet())
            {
                // Copies are added because a DataTable that already belongs to another DataSet
                // cannot be added to a second one, and because the caller's tables are left
                // untouched.
                ds.Tables.AddRange(new DataTable[] { first.Copy(), second.Copy() });

                DataColumn[] firstColumns = new DataColumn[ds.Tables[0].Columns.Count];
                for (int i = 0; i < firstColumns.Length; i++)
                {
                    firstColumns[i] = ds.Tables[0].Columns[i];
                }

                DataColumn[] secondColumns = new DataColumn[ds.Tables[1].Columns.Count];
                for (int i = 0; i < secondColumns.Length; i++)
                {
                    secondColumns[i] = ds.Tables[1].Columns[i];
                }

                // Constraints are turned off, but DataRelation still requires both column arrays
                // to have the same length and matching types; otherwise the constructor throws.
                DataRelation forward = new DataRelation(String.Empty, firstColumns, secondColumns, false);
                ds.Relations.Add(forward);
                DataRelation backward = new DataRelation(String.Empty, secondColumns, firstColumns, false);
                ds.Relations.Add(backward);

                for (int i = 0; i < first.Columns.Count; i++)
                {
                    result.Columns.Add(first.Columns[i].ColumnName, first.Columns[i].DataType);
                }

                // BeginLoadData suspends notifications and index maintenance while rows are
                // loaded. Since result has no primary key, each LoadDataRow call appends a new
                // row, and passing true marks it Unchanged.
                result.BeginLoadData();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A row of the first table is kept only when no row of the second matches it
                    // on every column. Unmatched duplicates within the first table are each kept.
                    DataRow[] children = row.GetChildRows(forward);
                    if (children == null || children.Length == 0)
                    {
                        result.LoadDataRow(row.ItemArray, true);
                    }
                }

                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    // The backward relation applies the same test from the second table's side, so
                    // rows unique to second are added after those unique to first.
                    DataRow[] children = row.GetChildRows(backward);
                    if (children == null || children.Length == 0)
                    {
                        result.LoadDataRow(row.ItemArray, true);
                    }
                }

                result.EndLoadData();
            }

            return result;
        }

        internal void ChangePassword(String password)
        {
            // Acts on the current Connection, which is null before TryConnect; it changes the key
            // of the database that is already open.
            Connection.ChangePassword(password);
        }

        internal void SetPassword(String password)
        {
            // TryConnect applies the password this way before Open; calling this acts on whatever
            // connection Connection currently holds.
            Connection.SetPassword(password);
        }

        internal void SaveChanges(DataTable dataTable, String tableName)
        {
            // Builds one combined SQL text and one shared parameter dictionary for all rows, then
            // sends them in a single ExecuteNonQuery2 call. Each row falls into one of three
            // branches: deleted rows, rows whose key column is blank, and all others, which get an
            // update-style statement even when Unchanged.
            String sql = "";
            Dictionary<String, String> prm = new Dictionary<String, String>();
            int rowNumber = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                // The row index becomes the suffix that keeps parameter names apart between rows;
                // for example, column Name in row 2 becomes parameter Name2.
                int suffix = rowNumber++;

                if (row.RowState == DataRowState.Deleted)
                {
                    // Deleted rows must be checked first and must read the key through
                    // DataRowVersion.Original, because reading the current values of a deleted row
                    // throws.
                    sql = sql + StringTable.Resolve(42233) + tableName + StringTable.Resolve(38789) + row[StringTable.Resolve(2175), DataRowVersion.Original] + StringTable.Resolve(38961);
                }
                else if (row[StringTable.Resolve(2175)].ToString() == "")
                {
                    String columns = "";
                    String values = "";
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        DataColumn column = dataTable.Columns[i];
                        // The key column is left out of the blank-key branch entirely, so no key
                        // value is written for those rows.
                        if (column.ColumnName == StringTable.Resolve(2175))
                        {
                            continue;
                        }

                        columns = columns + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(38866);
                        // Columns whose DataType matches the type named by fragment 49234 get one
                        // of two inline literals, chosen by comparing the lowercased value with
                        // fragment 18690. Other columns get a parameter placeholder built from the
                        // column name and the row suffix.
                        if (column.DataType == Type.GetType(StringTable.Resolve(49234)))
                        {
                            if (row[column.ColumnName].ToString().ToLower() == StringTable.Resolve(18690))
                            {
                                values += StringTable.Resolve(17040);
                            }
                            else
                            {
                                values += StringTable.Resolve(3018);
                            }
                        }
                        else
                        {
                            values = values + StringTable.Resolve(45932) + column.ColumnName + suffix.ToString();
                        }

                        if (i < dataTable.Columns.Count - 1)
                        {
                            columns += StringTable.Resolve(33051);
                            values += StringTable.Resolve(33051);
                        }
                        // Every visited column is added to prm, including the ones written as
                        // inline literals. A key that already exists in the dictionary would make
                        // Add throw.
                        prm.Add(column.ColumnName + suffix.ToString(), row[column.ColumnName].ToString());
                    }
                    sql = sql + StringTable.Resolve(49263) + tableName + StringTable.Resolve(38841) + columns + StringTable.Resolve(49292) + values + StringTable.Resolve(38895);
                }
                else
                {
                    String assignments = "";
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        DataColumn column = dataTable.Columns[i];
                        if (column.DataType == Type.GetType(StringTable.Resolve(49234)))
                        {
                            if (row[column.ColumnName].ToString().ToLower() == StringTable.Resolve(18690))
                            {
                                assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(49315);
                            }
                            else
                            {
                                assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(49328);
                            }
                        }
                        else
                        {
                            // Each non-literal assignment ends with fragment 33051, so the Remove
                            // after the loop drops the final character of the list before the key
                            // condition is appended.
                            assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(46325) + column.ColumnName + suffix.ToString() + StringTable.Resolve(33051);
                        }
                        prm.Add(column.ColumnName + suffix.ToString(), row[column.ColumnName].ToString());
                    }
                    assignments = assignments.Remove(assignments.Length - 1);

                    // Added rows are matched by their current key; other rows use the Original
                    // key, so an edited key still targets the row stored under its old value.
                    if (row.RowState == DataRowState.Added)
                    {
                        sql = sql + StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388) + assignments + StringTable.Resolve(38938) + row[StringTable.Resolve(2175)] + StringTable.Resolve(38961);
                    }
                    else
                    {
                        sql = sql + StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388) + assignments + StringTable.Resolve(38938) + row[StringTable.Resolve(2175), DataRowVersion.Original] + StringTable.Resolve(38961);
                    }
                }
            }

            ExecuteNonQuery2(sql, prm);
        }

        internal void SaveChanges(DataTable dataTable, DataTable original, String tableName)
        {
            // First removes from dataTable, which is the caller's own table, every row whose
            // string form matches some row of original in every column of dataTable. Original must
            // therefore contain all of those columns.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                for (int j = 0; j < original.Rows.Count; j++)
                {
                    DataRow other = original.Rows[j];
                    Boolean same = true;
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        if (row[column.ColumnName].ToString() != other[column.ColumnName].ToString())
                        {
                            same = false;
                        }
                    }
                    if (same)
                    {
                        dataTable.Rows.RemoveAt(i);
                        // After RemoveAt the next row moves into index i, so i is stepped back to
                        // check it next. For rows [A, B, C] with B matched, C is tested at B's old
                        // index.
                        i--;
                        break;
                    }
                }
            }

            // When every row matched original, nothing is sent to the database.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }

            String sql = "";
            Dictionary<String, String> prm = new Dictionary<String, String>();
            int rowNumber = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                int suffix = rowNumber++;

                // The remaining rows go through the same blank-key and update branches as the
                // two-argument SaveChanges. There is no deleted-row branch, because rows dropped
                // by RemoveAt leave the table entirely.
                if (row[StringTable.Resolve(2175)].ToString() == "")
                {
                    String columns = "";
                    String values = "";
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        DataColumn column = dataTable.Columns[i];
                        if (column.ColumnName == StringTable.Resolve(2175))
                        {
                            continue;
                        }

                        columns = columns + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(38866);
                        if (column.DataType == Type.GetType(StringTable.Resolve(49234)))
                        {
                            if (row[column.ColumnName].ToString().ToLower() == StringTable.Resolve(18690))
                            {
                                values += StringTable.Resolve(17040);
                            }
                            else
                            {
                                values += StringTable.Resolve(3018);
                            }
                        }
                        else
                        {
                            values = values + StringTable.Resolve(45932) + column.ColumnName + suffix.ToString();
                        }

                        if (i < dataTable.Columns.Count - 1)
                        {
                            columns += StringTable.Resolve(33051);
                            values += StringTable.Resolve(33051);
                        }
                        prm.Add(column.ColumnName + suffix.ToString(), row[column.ColumnName].ToString());
                    }
                    sql = sql + StringTable.Resolve(49263) + tableName + StringTable.Resolve(38841) + columns + StringTable.Resolve(49292) + values + StringTable.Resolve(38895);
                }
                else
                {
                    String assignments = "";
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        DataColumn column = dataTable.Columns[i];
                        if (column.DataType == Type.GetType(StringTable.Resolve(49234)))
                        {
                            if (row[column.ColumnName].ToString().ToLower() == StringTable.Resolve(18690))
                            {
                                assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(49315);
                            }
                            else
                            {
                                assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(49328);
                            }
                        }
                        else
                        {
                            assignments = assignments + StringTable.Resolve(38866) + column.ColumnName + StringTable.Resolve(46325) + column.ColumnName + suffix.ToString() + StringTable.Resolve(33051);
                        }
                        prm.Add(column.ColumnName + suffix.ToString(), row[column.ColumnName].ToString());
                    }
                    assignments = assignments.Remove(assignments.Length - 1);

                    if (row.RowState == DataRowState.Added)
                    {
                        sql = sql + StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388) + assignments + StringTable.Resolve(38938) + row[StringTable.Resolve(2175)] + StringTable.Resolve(38961);
                    }
                    else
                    {
                        sql = sql + StringTable.Resolve(38900) + tableName + StringTable.Resolve(42388) + assignments + StringTable.Resolve(38938) + row[StringTable.Resolve(2175), DataRowVersion.Original] + StringTable.Resolve(38961);
                    }
                }
            }

            ExecuteNonQuery2(sql, prm);
        }

        internal Boolean TableExists2(String tableName)
        {
            // The table name is placed between fixed fragments; the result is true when the query
            // returns at least one row.
            String sql = StringTable.Resolve(49341) + tableName + StringTable.Resolve(38961);
            if (Query(sql, null).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        internal Boolean ColumnExists(String tableName, String columnName)
        {
            String sql = StringTable.Resolve(37806) + tableName + StringTable.Resolve(37845);
            DataTable dt = ExecuteQuery(sql, null);
            // Both sides of the comparison are trimmed and lowercased, so the match ignores case
            // and surrounding spaces.
            columnName = columnName.Trim().ToLower();

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row[StringTable.Resolve(2140)].ToString().Trim().ToLower() == columnName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal String GetLastInsertId()
        {
            // Goes through ExecuteScalarText, so it also receives that method's appended fragment
            // and returns "" when the query fails or yields nothing.
            String sql = StringTable.Resolve(37753);
            return ExecuteScalarText(sql, null);
        }

        internal void InsertIfMissing(String tableName, String columnName, String columnType)
        {
            // Looks through the listing rows for columnName, ignoring case, and returns as soon as
            // it is found. Only when no row matches does it run the statement built from
            // tableName, columnName and columnType.
            String sql = StringTable.Resolve(38718) + tableName + StringTable.Resolve(38755);

            foreach (DataRow row in Query(sql, null).Rows)
            {
                if (row[StringTable.Resolve(2140)].ToString().ToLower() == columnName.ToLower())
                {
                    return;
                }
            }

            sql = StringTable.Resolve(49473) + tableName + StringTable.Resolve(49498) + columnName + StringTable.Resolve(2149) + columnType + StringTable.Resolve(37693);
            ExecuteNonQuery2(sql, null);
        }

        internal String InsertRecordAndReturnKey(String tableName, Dictionary<String, Object> values, DataTable dataTable)
        {
            String key;
            DataRow row = dataTable.NewRow();

            // A missing key entry and a blank key entry are treated alike: the row goes through
            // BuildInsertSql, and the key is then read back with GetLastInsertId.
            if (!values.ContainsKey(StringTable.Resolve(2175)))
            {
                BuildInsertSql(tableName, values);
                key = GetLastInsertId();
            }
            else if (values[StringTable.Resolve(2175)].ToString().Trim() == "")
            {
                BuildInsertSql(tableName, values);
                key = GetLastInsertId();
            }
            else
            {
                // With a key supplied, the values are copied into a detached row of dataTable.
                // Every dictionary key must be a column of that table, or the indexer throws. The
                // row then goes through InsertRecord's existence check, and the supplied key is
                // returned.
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    row[pair.Key] = pair.Value;
                }
                InsertRecord(tableName, row);
                key = values[StringTable.Resolve(2175)].ToString();
            }

            return key;
        }

        internal void InsertRecords(String tableName, String[] columns, DataTable dataTable)
        {
            // Copies only the listed columns into a fresh detached row. InsertRecord(DataRow)
            // still walks every column of the table, so unlisted columns are sent with their
            // defaults, DBNull becoming empty text.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                foreach (String column in columns)
                {
                    row[column] = dataTable.Rows[i][column].ToString();
                }
                InsertRecord(tableName, row);
            }
        }

        internal void InsertRecords(String tableName, String[] columns, DataGridView grid)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                DataGridViewRow row = grid.Rows[i];
                // The grid's placeholder row for new entries holds no data, so it is skipped.
                if (row.IsNewRow)
                {
                    continue;
                }
                InsertRecord(tableName, row);
            }
        }

        internal void InsertTableRecords(String tableName, List<String> columns, DataTable dataTable)
        {
            // Same as the array overload of InsertRecords, but takes the column names as a List.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                foreach (String column in columns)
                {
                    row[column] = dataTable.Rows[i][column].ToString();
                }
                InsertRecord(tableName, row);
            }
        }

        internal void InsertTableRecords(String tableName, Dictionary<String, String> columnMap, DataTable dataTable)
        {
            // columnMap keys name source columns in dataTable, and its values name the target
            // columns; {"src", "dst"} sends each row's src value as dst.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                Dictionary<String, Object> values = new Dictionary<String, Object>();
                foreach (KeyValuePair<String, String> pair in columnMap)
                {
                    values.Add(pair.Value, dataTable.Rows[i][pair.Key].ToString());
                }
                InsertRecord(tableName, values);
            }
        }

        internal void InsertRow(String tableName, DataRow row)
        {
            String sql = "";
            // Writes every column of the row's table in column order. Values are inserted as their
            // ToString text, with no existence check on the key.
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);

            int columnCount = row.Table.Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                String name = row.Table.Columns[i].ColumnName;
                sql = sql + StringTable.Resolve(38866) + name + StringTable.Resolve(38866);
                if (i < columnCount - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
            }
            sql += StringTable.Resolve(38869);

            for (int i = 0; i < columnCount; i++)
            {
                String name = row.Table.Columns[i].ColumnName;
                sql = sql + StringTable.Resolve(38050) + row[name].ToString() + StringTable.Resolve(38050);
                if (i < columnCount - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
            }
            sql += StringTable.Resolve(38895);

            ExecuteNonQuery2(sql, null);
        }

        internal String BuildInsertSql(String tableName, Dictionary<String, Object> values)
        {
            String sql = "";
            sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);

            int i = 0;
            foreach (KeyValuePair<String, Object> pair in values)
            {
                // A key entry with a blank value is left out of both the column list and the value
                // list.
                if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString().Trim() == "")
                {
                    continue;
                }
                sql = sql + StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38866);
                if (i < values.Count - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
                i++;
            }
            sql += StringTable.Resolve(38869);

            i = 0;
            foreach (KeyValuePair<String, Object> pair in values)
            {
                if (pair.Key == StringTable.Resolve(2175) && pair.Value.ToString().Trim() == "")
                {
                    continue;
                }
                sql = sql + StringTable.Resolve(38050) + values[pair.Key].ToString() + StringTable.Resolve(38050);
                if (i < values.Count - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
                i++;
            }
            sql += StringTable.Resolve(38895);

            // Every occurrence of one fragment in the finished text is replaced by another before
            // execution. Despite the method's name, the text is also executed through
            // ExecuteScalarText, whose scalar text is returned.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(sql);
            builder.Replace(StringTable.Resolve(38966), StringTable.Resolve(38755));
            return ExecuteScalarText(builder.ToString(), null);
        }

        internal void InsertTableRecords(String tableName, DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Each row goes through InsertRecord(DataRow), so every row gets the key existence
                // check and is either inserted or updated.
                InsertRecord(tableName, dataTable.Rows[i]);
            }
        }

        internal void InsertRecord(String tableName, DataRow row)
        {
            Dictionary<String, Object> values = new Dictionary<String, Object>();

            foreach (DataColumn column in row.Table.Columns)
            {
                String value = row[column].ToString();
                // A value whose lowercase form equals fragment 18690 is replaced by fragment
                // 17040, the same pair IsTrueValue accepts. The check looks at the value text
                // only, whatever the column type.
                if (value.ToLower() == StringTable.Resolve(18690))
                {
                    value = StringTable.Resolve(17040);
                }
                values.Add(column.ColumnName, value);
            }

            InsertRecord(tableName, values);
        }

        internal void InsertRecord(String tableName, Dictionary<String, String> values)
        {
            // Converts the string dictionary to the object form expected by the main overload,
            // keeping every key.
            Dictionary<String, Object> converted = new Dictionary<String, Object>();

            foreach (KeyValuePair<String, String> pair in values)
            {
                converted.Add(pair.Key, pair.Value);
            }

            InsertRecord(tableName, converted);
        }

        internal void InsertRecord(String tableName, Dictionary<String, Object> values)
        {
            Boolean isNew = false;
            String sql = "";
            String key = "";

            // Without a key entry the record is always new. With one, a lookup by that key decides
            // whether a new-row statement or an existing-row statement is built.
            if (!values.ContainsKey(StringTable.Resolve(2175)))
            {
                isNew = true;
            }
            else
            {
                key = values[StringTable.Resolve(2175)].ToString();
                sql = StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + key + StringTable.Resolve(38050);
                if (ExecuteQuery(sql, null).Rows.Count == 0)
                {
                    isNew = true;
                }
            }

            if (isNew)
            {
                sql = StringTable.Resolve(38814) + tableName + StringTable.Resolve(38841);

                int i = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    sql = sql + StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38866);
                    if (i < values.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    i++;
                }
                sql += StringTable.Resolve(38869);

                i = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    // Single quotes inside values are doubled; for example, it's becomes it''s.
                    // The new-row branch writes every entry, including the key.
                    sql = sql + StringTable.Resolve(38050) + values[pair.Key].ToString().Replace("'", "''") + StringTable.Resolve(38050);
                    if (i < values.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    i++;
                }
                sql += StringTable.Resolve(38895);
            }
            else
            {
                sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
                sql += StringTable.Resolve(38922);

                int i = 0;
                foreach (KeyValuePair<String, Object> pair in values)
                {
                    String value = values[pair.Key].ToString();
                    // In the existing-row branch only, a value exactly equal to fragment 42401 is
                    // replaced by fragment 17040 before quoting.
                    if (value == StringTable.Resolve(42401))
                    {
                        value = value.Replace(StringTable.Resolve(42401), StringTable.Resolve(17040));
                    }
                    sql = sql + StringTable.Resolve(38866) + pair.Key + StringTable.Resolve(38931) + value.Replace("'", "''") + StringTable.Resolve(38050);
                    if (i < values.Count - 1)
                    {
                        sql += StringTable.Resolve(33051);
                    }
                    i++;
                }
                // The key is appended after the assignment list; the key column, if present in
                // values, is also assigned its own value.
                sql = sql + StringTable.Resolve(38938) + key + StringTable.Resolve(38961);
            }

            ExecuteNonQuery2(sql, null);
        }

        internal void InsertRecord(String tableName, DataGridViewRow row)
        {
            // Convert.ToString turns a null cell value into "", so a row with an empty key cell is
            // looked up under an empty key.
            String key = Convert.ToString(row.Cells[StringTable.Resolve(2175)].Value);
            if (ExecuteQuery(StringTable.Resolve(38758) + tableName + StringTable.Resolve(38789) + key + StringTable.Resolve(38050), null).Rows.Count == 0)
            {
                // When no stored row has this key, the cells are gathered by grid column name and
                // passed to InsertRecord. That method runs its own lookup again before writing.
                Dictionary<String, Object> values = new Dictionary<String, Object>();
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    String name = row.DataGridView.Columns[i].Name;
                    values.Add(name, Convert.ToString(row.Cells[name].Value));
                }
                InsertRecord(tableName, values);
                return;
            }
            String sql = StringTable.Resolve(38900) + tableName + StringTable.Resolve(38917);
            sql += StringTable.Resolve(38922);

            // An existing row is updated directly from every cell in grid column order, with the
            // same 42401-to-17040 mapping and quote doubling as InsertRecord.
            for (int i = 0; i < row.Cells.Count; i++)
            {
                String name = row.DataGridView.Columns[i].Name;
                String value = Convert.ToString(row.Cells[name].Value);
                if (value == StringTable.Resolve(42401))
                {
                    value = StringTable.Resolve(17040);
                }
                sql = sql + StringTable.Resolve(38866) + name + StringTable.Resolve(38931) + value.Replace("'", "''") + StringTable.Resolve(38050);
                if (i < row.Cells.Count - 1)
                {
                    sql += StringTable.Resolve(33051);
                }
            }
            sql = sql + StringTable.Resolve(38938) + key + StringTable.Resolve(38961);

            ExecuteNonQuery2(sql, null);
        }

        internal void SyncTable(String tableName, DataTable dataTable)
        {
            // The command builder is created only for its side effect: it registers with the
            // adapter so that Update can generate the commands it needs.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter();
            adapter.SelectCommand = new SQLiteCommand(StringTable.Resolve(37904) + tableName, Connection);
            new SQLiteCommandBuilder(adapter);

            DataTable current = new DataTable();
            adapter.Fill(current);

            // Rows are appended through ItemArray, so dataTable's column order must match the
            // stored table. Existing rows stay Unchanged, and Update sends only the appended rows
            // as inserts.
            foreach (DataRow row in dataTable.Rows)
            {
                current.Rows.Add(row.ItemArray);
            }

            adapter.Update(current);
        }

        internal String BuildSelectClause(String column)
        {
            // Returns text only and runs nothing; the column name is inserted three times between
            // fixed fragments.
            return StringTable.Resolve(49523) + column + StringTable.Resolve(49528) + column + StringTable.Resolve(49549) + column + StringTable.Resolve(49576);
        }

        internal String BuildSelectClauseAlt(String column)
        {
            // Same shape as BuildSelectClause, with different joining fragments around the three
            // copies of the column name.
            return StringTable.Resolve(49523) + column + StringTable.Resolve(49595) + column + StringTable.Resolve(49616) + column + StringTable.Resolve(49645);
        }

        internal static Boolean IsTrueValue(DataRow row, String column)
        {
            // The value is lowercased and trimmed before the string overload checks it.
            return IsTrueValue(row[column].ToString().ToLower().Trim());
        }

        internal static Boolean IsTrueValue(String value)
        {
            // Accepts either fragment 17040 exactly or a value whose lowercase form is fragment
            // 18690; any other text, including "", gives false.
            if (value == StringTable.Resolve(17040) || value.ToLower() == StringTable.Resolve(18690))
            {
                return true;
            }
            return false;
        }

        internal static Boolean IsTrueValue(DataGridViewRow row, String column)
        {
            try
            {
                // Any exception, such as a missing column or a null cell value, yields false
                // instead of propagating.
                return IsTrueValue(row.Cells[column].Value.ToString().ToLower().Trim());
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void ImportMissingRecords(SqliteDatabase source, String tableName)
        {
            // The tableName filter is bound as a named parameter to a query run on the source
            // database, not on this one.
            Dictionary<String, String> prm = new Dictionary<String, String>() { { StringTable.Resolve(47874), tableName } };

            foreach (DataRow row in source.Query(StringTable.Resolve(49666), prm).Rows)
            {
                // Each source row supplies a name and a statement text. The statement is replayed
                // here only when this database has no table under that name.
                if (!TableExists2(row[StringTable.Resolve(49838)].ToString()))
                {
                    ExecuteNonQuery2(row[StringTable.Resolve(49855)].ToString(), null);
                }
            }
        }

        internal void ImportMissingRecords(SqliteDatabase source)
        {
            // Same as the filtered overload, but runs an unfiltered source query, so every listed
            // name is checked.
            foreach (DataRow row in source.Query(StringTable.Resolve(49862), null).Rows)
            {
                if (!TableExists2(row[StringTable.Resolve(49838)].ToString()))
                {
                    ExecuteNonQuery2(row[StringTable.Resolve(49855)].ToString(), null);
                }
            }
        }

        internal static String BuildValueList(String column, Boolean alternate, Boolean quoted = true)
        {
            // With quoted false, the column name is inserted bare; otherwise it is wrapped in
            // fragment 38866 each time it appears.
            String quote = "";
            if (quoted)
            {
                quote = StringTable.Resolve(38866);
            }

            // Both forms insert the column five times; alternate only selects a different set of
            // joining fragments.
            if (alternate)
            {
                return StringTable.Resolve(47825) + quote + column + quote + StringTable.Resolve(50002) + quote + column + quote + StringTable.Resolve(50023) + quote + column + quote + StringTable.Resolve(50040) + quote + column + quote + StringTable.Resolve(50067) + quote + column + quote + StringTable.Resolve(50094);
            }

            return StringTable.Resolve(47825) + quote + column + quote + StringTable.Resolve(50113) + quote + column + quote + StringTable.Resolve(50134) + quote + column + quote + StringTable.Resolve(50151) + quote + column + quote + StringTable.Resolve(50180);
        }

        #endregion

    }
}
