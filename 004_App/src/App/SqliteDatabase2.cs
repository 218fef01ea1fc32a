/*
 * Holds one SQLite connection for the whole application in static fields and routes queries,
 * commands and table saves through it. PrepareDatabaseFile fixes the file path under
 * LicenseManager.BasePath. Connect builds a connection string from that path and an optional
 * password, then opens the connection. The other methods use the shared connection and so depend
 * on Connect having succeeded. Several methods store their adapter in the shared dataAdapter
 * field, which the one-argument SaveTable reuses. Most failures show a message box and pass the
 * exception to ErrorReporter.LogExceptionAndExit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Data;

using System.Windows.Forms;

using System.IO.Ports;
using System.Drawing.Imaging;

using System.Linq;



namespace App
{
	internal static class SqliteDatabase2
	{
		/// <summary>
		/// The connection every query method uses. It is null until Connect runs, and
		/// CloseConnection disposes it but leaves the field set.
		/// </summary>
		internal static SQLiteConnection connection;
		/// <summary>
		/// Starts empty. PrepareDatabaseFile sets it to the full file path, and Connect and
		/// BackupTo call that method before reading it.
		/// </summary>
		internal static string databasePath = "";
		internal static string fileNameBase = StringTable.Resolve(46382);
		internal static string fileExtension = StringTable.Resolve(43664);
		/// <summary>
		/// When usePasswordEncryption is true, Connect passes this through CryptoHelper.DecryptAes;
		/// otherwise it is used as is. A null or empty value makes Connect open the file without a
		/// password.
		/// </summary>
		internal static string password = StringTable.Resolve(46399);
		/// <summary>
		/// The password actually placed in the connection string and copied to
		/// SqliteDatabase.EncryptionKey.
		/// </summary>
		internal static string effectivePassword = "";

		internal static bool usePasswordEncryption = true;
		private static string connectionString = "";
		/// <summary>
		/// Makes a repeated Connect return true without reopening. CloseConnection clears it in its
		/// finally block.
		/// </summary>
		private static bool isConnected = false;

		/// <summary>
		/// ExecuteQuery, QueryTable and the select branch of ExecuteCommandInTransaction overwrite
		/// this adapter. SaveTable(DataTable) builds its commands from whatever select it holds at
		/// that moment.
		/// </summary>
		internal static SQLiteDataAdapter dataAdapter = null;

		/// <summary>
		/// Sets databasePath to BasePath joined with the file name and extension, creating the base
		/// folder when needed. If no file exists there but one exists at BasePath with the name
		/// appended directly, with no separator, it moves that file into place. Example: base
		/// "C:\data" and name N give target "C:\data\N" and fallback "C:\dataN".
		/// </summary>
		internal static void PrepareDatabaseFile()
		{
				
			SqliteDatabase2.databasePath = LicenseManager.BasePath;

			// Folder creation is skipped only when the base path parses as a well-formed absolute
			// URI. CreateDirectory does nothing if the folder already exists.
			if (!Uri.IsWellFormedUriString(SqliteDatabase2.databasePath, UriKind.Absolute))
				System.IO.Directory.CreateDirectory(SqliteDatabase2.databasePath);

			SqliteDatabase2.databasePath = Path.Combine(SqliteDatabase2.databasePath, SqliteDatabase2.fileNameBase + SqliteDatabase2.fileExtension);
			if (!System.IO.File.Exists(SqliteDatabase2.databasePath))
			{
				string backupDB = LicenseManager.BasePath + SqliteDatabase2.fileNameBase + SqliteDatabase2.fileExtension;
				if (System.IO.File.Exists(backupDB))
				{
					// The shared connection is closed first so it does not hold the file while it
					// is moved.
					SqliteDatabase2.CloseConnection();
					System.IO.File.Move(backupDB, SqliteDatabase2.databasePath);
				}
			}
		}

		/// <summary>
		/// Returns true at once when already connected. Otherwise it prepares the path and builds
		/// "Data source=&lt;path&gt;;version=3". For a non-empty password it appends the encryption
		/// settings and copies the key and file name onto the passed SqliteDatabase. It then calls
		/// database.TryConnect and opens the shared connection. An exception from either step
		/// disposes the connection, shows a message and returns false, leaving isConnected false.
		/// </summary>
		internal static bool Connect(ref SqliteDatabase database)
		{
			if (SqliteDatabase2.isConnected)
				return true;

			SqliteDatabase2.PrepareDatabaseFile();

			SqliteDatabase2.connectionString = "Data source=" + SqliteDatabase2.databasePath + ";version=3";

			if (SqliteDatabase2.password != "" && SqliteDatabase2.password != null)
			{
				if (SqliteDatabase2.usePasswordEncryption)
					SqliteDatabase2.effectivePassword = CryptoHelper.DecryptAes(SqliteDatabase2.password, "<aes-key>");
				else
					SqliteDatabase2.effectivePassword = SqliteDatabase2.password;

				database.EncryptionKey = SqliteDatabase2.effectivePassword;
				database.DatabaseFileName = SqliteDatabase2.databasePath;

				SqliteDatabase2.connectionString += ";Encrypt=True";

				// Example: path P and password K give "Data source=P;version=3;Encrypt=True;
				// Password=K;".
				SqliteDatabase2.connectionString = SqliteDatabase2.connectionString + "; Password=" + SqliteDatabase2.effectivePassword + ";";
			}

			SqliteDatabase2.connection = new SQLiteConnection(SqliteDatabase2.connectionString);
			try
			{
				// The connection counts as made only if both TryConnect on the wrapper and Open on
				// the shared connection complete without throwing.
				bool isSuccessful = database.TryConnect(false, true);
				SqliteDatabase2.connection.Open();
				SqliteDatabase2.isConnected = true;
			}
			catch (Exception ex)
			{

				if (SqliteDatabase2.connection != null)
					SqliteDatabase2.connection.Dispose();

				DialogResult dialogResult = MessageBox.Show("Database connection failed please close the system and try again");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Copies the current database file into destinationFolder under its own file name,
		/// deleting any file already there first. It returns false when the folder or the source
		/// file is missing. It returns true without copying when the target is the source itself.
		/// Delete and Copy are not guarded, so their exceptions reach the caller.
		/// </summary>
		internal static bool BackupTo(string destinationFolder)
		{			
			SqliteDatabase2.PrepareDatabaseFile();

			if (!Directory.Exists(destinationFolder))
				return false;

			if (System.IO.File.Exists(SqliteDatabase2.databasePath))
			{
				string copyPath = Path.Combine(destinationFolder, Path.GetFileName(SqliteDatabase2.databasePath));
				// Strips any "Data source=" prefix so the value compares and copies as a plain
				// path. This rewrites the shared databasePath field.
				SqliteDatabase2.databasePath = SqliteDatabase2.databasePath.Replace("Data source=", "");

				// Example: a backup into the folder already holding the database gives copyPath
				// equal to databasePath. Returning here keeps the Delete below from removing the
				// live file.
				if (SqliteDatabase2.databasePath == copyPath)
					return true;

				if (System.IO.File.Exists(copyPath))
					System.IO.File.Delete(copyPath);

				System.IO.File.Copy(SqliteDatabase2.databasePath, copyPath);
				bool flag = System.IO.File.Exists(SqliteDatabase2.databasePath);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Closes and disposes the connection when the field is set. The finally block marks the
		/// class as disconnected on every path, so the next Connect builds a fresh connection. A
		/// failure while closing shows the error message and goes to LogExceptionAndExit.
		/// </summary>
		internal static void CloseConnection()
		{
			try
			{
				if (SqliteDatabase2.connection != null)
				{
					SqliteDatabase2.connection.Close();
					GC.Collect();
					SqliteDatabase2.connection.Dispose();
				}
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				SqliteDatabase2.isConnected = false;
			}
		}

		/// <summary>
		/// Runs the text query through a new adapter stored in dataAdapter and fills a fresh
		/// DataTable. On failure it reports through LogExceptionAndExit. If that call returns, the
		/// empty or partly filled table is still returned.
		/// </summary>
		internal static DataTable ExecuteQuery(string query)
		{
			DataTable table = new DataTable();
			try
			{
				SqliteDatabase2.dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(query, SqliteDatabase2.connection)
				{
					CommandType = CommandType.Text
				});
				int num = SqliteDatabase2.dataAdapter.Fill(table);
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			return table;
		}
		//Select
		internal static DataTable QueryTable(string query, Dictionary<string, string> parameters = null)
		{
			if (parameters == null)
				return SqliteDatabase2.ExecuteQuery(query);
			else
				return SqliteDatabase2.ExecuteQuery(query, parameters);
		}

		//Select
		internal static DataTable ExecuteQuery(string query, Dictionary<string, string> parameters)
		{
			DataTable table = new DataTable();
			try
			{
				SQLiteCommand sQLiteCommand = SqliteDatabase2.connection.CreateCommand();
				sQLiteCommand.CommandType = CommandType.Text;
				sQLiteCommand.CommandText = query;
				if (parameters != null)
				{
					foreach (KeyValuePair<string, string> current in parameters)
					{
						SQLiteParameter value = sQLiteCommand.Parameters.AddWithValue(current.Key, current.Value);
					}
				}
				SqliteDatabase2.dataAdapter = new SQLiteDataAdapter(sQLiteCommand);
				SqliteDatabase2.dataAdapter.Fill(table);
				sQLiteCommand.Dispose();
				return table;
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				GC.Collect();
			}
			return table;
		}
		//Insert,update,Delete
		internal static void ExecuteCommand(string query, Dictionary<string, string> parameters = null)
		{
			try
			{
				SQLiteCommand sQLiteCommand = SqliteDatabase2.connection.CreateCommand();
				sQLiteCommand.CommandType = CommandType.Text;
				sQLiteCommand.CommandText = query;
				if (parameters != null)
				{
					foreach (KeyValuePair<string, string> current in parameters)
					{
						SQLiteParameter value = sQLiteCommand.Parameters.AddWithValue(current.Key, current.Value);
					}
				}
				int num = sQLiteCommand.ExecuteNonQuery();
				sQLiteCommand.Dispose();
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				GC.Collect();
			}
		}

		/// <summary>
		/// Wraps the query in a transaction on the shared connection. With isNonQuery true it
		/// executes and commits. Otherwise it fills a throwaway DataSet through a new adapter with
		/// a command builder, stores that adapter in dataAdapter and commits. An exception skips
		/// Commit, so disposing the transaction at the end of the using block rolls it back.
		/// </summary>
		internal static void ExecuteCommandInTransaction(string query, bool isNonQuery)
		{
			if (isNonQuery)
			{
				using (SQLiteTransaction sQLiteTransaction = SqliteDatabase2.connection.BeginTransaction())
				{
					SQLiteCommand sQLiteCommand = null;
					try
					{
						sQLiteCommand = new SQLiteCommand(query, SqliteDatabase2.connection);
						int num = sQLiteCommand.ExecuteNonQuery();
						sQLiteTransaction.Commit();
						// This return stops control from falling through to the select branch
						// below.
						return;
					}
					catch (Exception ex)
					{
						DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
						ErrorReporter.LogExceptionAndExit(ex);
						return;
					}
					finally
					{
						sQLiteCommand.Dispose();
						GC.Collect();
					}
				}
			}
			using (SQLiteTransaction sQLiteTransaction2 = SqliteDatabase2.connection.BeginTransaction())
			{
				SQLiteCommand sQLiteCommand2 = null;
				try
				{
					sQLiteCommand2 = new SQLiteCommand(query, SqliteDatabase2.connection);
					SqliteDatabase2.dataAdapter = new SQLiteDataAdapter();
					SqliteDatabase2.dataAdapter.SelectCommand = new SQLiteCommand(query, SqliteDatabase2.connection);
					new SQLiteCommandBuilder(SqliteDatabase2.dataAdapter);
					DataSet dataSet = new DataSet();
					int num2 = SqliteDatabase2.dataAdapter.Fill(dataSet);
					sQLiteTransaction2.Commit();
					return;
				}
				catch (Exception ex2)
				{
					DialogResult dialogResult2 = MessageBox.Show(DatabaseHelper.ErrorMessage);
					ErrorReporter.LogExceptionAndExit(ex2);
					return;
				}
				finally
				{
					sQLiteCommand2.Dispose();
					GC.Collect();
				}
			}
		}

		// Get One Row/Col
		internal static string ExecuteScalar2(string query, Dictionary<string, string> parameters = null)
		{
			if (parameters != null)
				SqliteDatabase2.ExecuteCommand(query, parameters);
			else
				SqliteDatabase2.ExecuteCommandInTransaction(query, false);
			SQLiteCommand sQLiteCommand = null;
			string result = "";
			try
			{
				sQLiteCommand = new SQLiteCommand("Select @@IDENTITY", SqliteDatabase2.connection);
				result = sQLiteCommand.ExecuteScalar().ToString();
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				sQLiteCommand.Dispose();
			}
			return result;
		}

		//Get Table
		internal static DataTable LoadTable(string query)
		{
			SQLiteCommand sQLiteCommand = null;
			DataTable table = new DataTable();
			try
			{
				sQLiteCommand = SqliteDatabase2.connection.CreateCommand();
				sQLiteCommand.CommandText = query;
				SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader();
				table.Load(sQLiteDataReader);
				sQLiteDataReader.Close();
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				sQLiteCommand.Dispose();
			}
			return table;
		}
		#region DB Methods (Table List, Alter Table)


		/// <summary>
		/// Runs StringTable.Resolve(37904) plus the table name through ExecuteQuery and compares
		/// the result's column headers to columnName, ignoring case. Example: an existing column
		/// "Name" satisfies a request for "name". When nothing matches, it adds the column with
		/// dataType inside a transaction.
		/// </summary>
		internal static void EnsureColumnExists(string tableName, string columnName, string dataType)
		{
			DataTable tableInfo = SqliteDatabase2.ExecuteQuery(StringTable.Resolve(37904) + tableName);
			bool flag = false;
			for (int i = 0; i < tableInfo.Columns.Count; i++)
			{
				if (tableInfo.Columns[i].ToString().ToLower() == columnName.ToLower())
				{
					flag = true;
					break;
				}
			}

			if (!flag)
			{
				SqliteDatabase2.ExecuteCommandInTransaction("ALTER TABLE [" + tableName + "] ADD COLUMN " + columnName + " " + dataType + ";", true);
			}
		}
		internal static void EnsureColumnsExist(string tableName, string[] columnNames, string dataType)
		{
			//Table Column from "PRAGMA table_info"
			DataTable tableInfo = LocalDatabase.ExecuteQuery("PRAGMA table_info(" + tableName + ")");
			//Iterate all column names in columnNames
			for (int i = 0; i < columnNames.Length; i++)
			{
				string str = columnNames[i];
				bool flag = false;
				// We make sure we deal with all column in tableInfo 
				for (int j = 0; j < tableInfo.Rows.Count; j++)
				{
					if (tableInfo.Rows[j]["name"].ToString() == str)
					{
						flag = true;
						break;
					}
				}
				//If Column in not Present in Table tableInfo 
				if (!flag)
				{
					LocalDatabase.ExecuteCommand("ALTER TABLE [" + tableName + "] ADD COLUMN " + str + " " + dataType + ";", null, true);
				}
			}
		}
		#endregion


		/// <summary>
		/// Builds insert, update and delete commands from the adapter's select through
		/// SQLiteCommandBuilder, then Update pushes the table's added, changed and deleted rows.
		/// The select must return a primary key or unique column, or building the update and delete
		/// commands fails.
		/// </summary>
		internal static void SaveTable(DataTable dataTable, SQLiteDataAdapter adapter)
		{
			SQLiteCommandBuilder sQLiteCommandBuilder = null;
			try
			{
				sQLiteCommandBuilder = new SQLiteCommandBuilder(adapter);
				adapter.UpdateCommand = sQLiteCommandBuilder.GetUpdateCommand();
				adapter.DeleteCommand = sQLiteCommandBuilder.GetDeleteCommand();
				adapter.InsertCommand = sQLiteCommandBuilder.GetInsertCommand();
				adapter.Update(dataTable);
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				sQLiteCommandBuilder.Dispose();
			}
		}

		/// <summary>
		/// Works like the overload above but uses the shared dataAdapter. It must follow a query
		/// whose select matches dataTable. Example: call ExecuteQuery("SELECT * FROM T"), edit the
		/// returned table, then call SaveTable on that same table.
		/// </summary>
		internal static void SaveTable(DataTable dataTable)
		{
			SQLiteCommandBuilder sQLiteCommandBuilder = null;
			try
			{
				sQLiteCommandBuilder = new SQLiteCommandBuilder(SqliteDatabase2.dataAdapter);
				SqliteDatabase2.dataAdapter.UpdateCommand = sQLiteCommandBuilder.GetUpdateCommand();
				SqliteDatabase2.dataAdapter.DeleteCommand = sQLiteCommandBuilder.GetDeleteCommand();
				SqliteDatabase2.dataAdapter.InsertCommand = sQLiteCommandBuilder.GetInsertCommand();
				int num = SqliteDatabase2.dataAdapter.Update(dataTable);
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				sQLiteCommandBuilder.Dispose();
			}
		}

		/// <summary>
		/// Sends the identity lookup to DatabaseHelper rather than running it on this class's
		/// connection.
		/// </summary>
		internal static string GetScalarValue()
		{
			return DatabaseHelper.GetScalarValue("Select @@IDENTITY");
		}


		/// <summary>
		/// Builds a fresh adapter selecting StringTable.Resolve(37904) plus tableName and leaves
		/// the shared dataAdapter untouched. The attached builder supplies the insert, update and
		/// delete commands while Update runs, so it is disposed only in finally.
		/// </summary>
		internal static void SaveTableByName(DataTable dataTable, string tableName)
		{
			SQLiteCommandBuilder sQLiteCommandBuilder = null;
			try
			{
				SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(StringTable.Resolve(37904) + tableName, SqliteDatabase2.connection);
				sQLiteCommandBuilder = new SQLiteCommandBuilder(sQLiteDataAdapter);
				int num = sQLiteDataAdapter.Update(dataTable);
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(DatabaseHelper.ErrorMessage);
				ErrorReporter.LogExceptionAndExit(ex);
			}
			finally
			{
				sQLiteCommandBuilder.Dispose();
			}
		}

		/// <summary>
		/// Turns foreign keys off and attaches DatabaseHelper.DatabasePath as EncrytedDB, keyed
		/// with DatabaseHelper.CurrentPassword. It copies all rows of that file's Users table into
		/// main.Users, then detaches it. SELECT * matches columns by position, so both Users tables
		/// need the same column count and order. Each step has its own try, so a failed step shows
		/// "Security Error!!" and the next step still runs.
		/// </summary>
		internal static void InitializeSchema()
		{
			SqliteDatabase2.ExecuteCommandInTransaction("PRAGMA foreign_keys=OFF;", true);

			SQLiteCommand sQLiteCommand = new SQLiteCommand("ATTACH DATABASE \"" + DatabaseHelper.DatabasePath + "\" AS EncrytedDB KEY \"" + DatabaseHelper.CurrentPassword + "\";", SqliteDatabase2.connection);
			try
			{
				int num = sQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show("Security Error!!");
			}
			finally
			{
				sQLiteCommand.Dispose();
			}

			sQLiteCommand = new SQLiteCommand("INSERT INTO main.Users SELECT * FROM EncrytedDB.Users", SqliteDatabase2.connection);
			try
			{
				int num2 = sQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Security Error!!");
			}
			finally
			{
				sQLiteCommand.Dispose();
			}
			sQLiteCommand = new SQLiteCommand("DETACH DATABASE EncrytedDB;", SqliteDatabase2.connection);
			try
			{
				sQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception ex3)
			{
				MessageBox.Show("Security Error!!");
			}
			finally
			{
				sQLiteCommand.Dispose();
			}
		}
		/// <summary>
		/// Reads the table's columns into a name-to-type dictionary and assembles text from
		/// StringTable fragments, the table name and the column names, then writes it to the
		/// console. Each list joins names with fragment 33051 between entries. Example: columns Id
		/// and Name give F+"Id"+S+F+"Name", where F is fragment 45762 and S is fragment 33051. Some
		/// of the loops leave out a column named BackColor.
		/// </summary>
		internal static void PrintCreateTableScript(string tableName)
		{
			DataTable tableInfo = SqliteDatabase2.ExecuteQuery("PRAGMA table_info(" + tableName + ")");
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			foreach (DataRow dataRow in tableInfo.Rows)
			{
				dictionary.Add(dataRow["name"].ToString(), dataRow["type"].ToString());
			}
			string text = StringTable.Resolve(43950) + tableName + StringTable.Resolve(44212) + tableName + StringTable.Resolve(44860) + tableName + StringTable.Resolve(45430);
			string text2 = "";
			int num = 0;
			foreach (KeyValuePair<string, string> current in dictionary)
			{
				text2 = text2 + StringTable.Resolve(45762) + current.Key;
				if (num < dictionary.Count - 1)
				{
					text2 += StringTable.Resolve(33051);
				}
				num++;
			}
			text = text + StringTable.Resolve(45777) + text2 + StringTable.Resolve(45814) + tableName + StringTable.Resolve(45927);
			num = 0;
			foreach (KeyValuePair<string, string> current2 in dictionary)
			{
				if (!(current2.Key == "BackColor"))
				{
					text = text + StringTable.Resolve(38866) + current2.Key + StringTable.Resolve(38866);
					if (num < dictionary.Count - 1)
					{
						text += StringTable.Resolve(33051);
					}
					num++;
				}
			}
			text += StringTable.Resolve(38869);
			num = 0;
			foreach (KeyValuePair<string, string> current3 in dictionary)
			{
				if (!(current3.Key == "BackColor"))
				{
					text = text + StringTable.Resolve(45932) + current3.Key;
					if (num < dictionary.Count - 1)
					{
						text += StringTable.Resolve(33051);
					}
					num++;
				}
			}
			text += StringTable.Resolve(45935);
			num = 0;
			foreach (KeyValuePair<string, string> current4 in dictionary)
			{
				text = text + StringTable.Resolve(45968) + current4.Key + StringTable.Resolve(45997) + current4.Key + StringTable.Resolve(38895);
				num++;
			}
			text += StringTable.Resolve(46012);
			text += StringTable.Resolve(46148);
			text = text + StringTable.Resolve(45777) + text2 + StringTable.Resolve(46211) + tableName + StringTable.Resolve(46314);
			num = 0;
			foreach (KeyValuePair<string, string> current5 in dictionary)
			{
				if (!(current5.Key == "BackColor"))
				{
					text = text + StringTable.Resolve(38866) + current5.Key + StringTable.Resolve(46325) + current5.Key;
					if (num < dictionary.Count - 1)
					{
						text += StringTable.Resolve(33051);
					}
					num++;
				}
			}
			text += StringTable.Resolve(46332);
			num = 0;
			foreach (KeyValuePair<string, string> current6 in dictionary)
			{
				text = text + StringTable.Resolve(45968) + current6.Key + StringTable.Resolve(45997) + current6.Key + StringTable.Resolve(38895);
				num++;
			}
			text += StringTable.Resolve(46012);
			text += StringTable.Resolve(46148);
			// Replaces every occurrence of fragment 46371 with fragment 45932 across the whole
			// built text before printing.
			text = text.Replace(StringTable.Resolve(46371), StringTable.Resolve(45932));
			Console.WriteLine(text);
		}




		/// <summary>
		/// Reports whether tableName has a column named columnName, comparing trimmed, lower-cased
		/// names. Example: " Email " matches a column "email". A table with no columns, or no such
		/// table, gives no rows, so the result is false.
		/// </summary>
		internal static bool ContainsValue(string tableName, string columnName)
		{
			DataTable tableInfo = SqliteDatabase2.ExecuteQuery("PRAGMA table_info(" + tableName + ")");
			columnName = columnName.Trim().ToLower();
			if (tableInfo.Rows.Count > 0)
			{
				foreach (DataRow dataRow in tableInfo.Rows)
				{
					if (dataRow["name"].ToString().Trim().ToLower() == columnName)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
