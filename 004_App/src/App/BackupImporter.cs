/*
 * Backs up two SQLite database files and then merges rows from a source database into the local
 * database. BackupAndImport copies both files into a backup folder under LicenseManager.BasePath,
 * opens the source through the sourceDatabase field, imports one table whole and then calls
 * MergeTable for a series of tables. MergeTable and BuildCodeMap read from sourceDatabase, so they
 * depend on BackupAndImport having opened it first. MergeTable inserts a source row only when no
 * local row shares the chosen key columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace App {
	internal class BackupImporter {
		/// <summary>
		/// Set and opened by BackupAndImport and closed again before it returns; MergeTable and
		/// BuildCodeMap query it in between.
		/// </summary>
		private SqliteAccess sourceDatabase;

		public BackupImporter () {
		}

		internal bool BackupAndImport (string sourcePath, string targetPath) {
			// The passed target is replaced, so the second backup is always of the local database
			// file.
			targetPath = LocalDatabase.DatabasePath;

			bool result = true;
			if (!Directory.Exists (LicenseManager.BasePath + StringTable.Resolve (38425))) {
				Directory.CreateDirectory (LicenseManager.BasePath + StringTable.Resolve (38425));
			}

			string sourceFile = sourcePath;
			
// The name is built from the source file's base name, a marker, the current time and the original
// extension, so each run gets a distinct file in the backup folder.
string[] sourceBackupParts = new string[] { LicenseManager.BasePath, StringTable.Resolve (38425), Path.GetFileNameWithoutExtension (sourcePath), StringTable.Resolve (235881), DateTime.Now.ToString (StringTable.Resolve (38440)), Path.GetExtension (sourcePath) };
			
// File.Copy without an overwrite flag throws if a file with this name already exists, which aborts
// the import before the source is opened.
File.Copy (sourceFile, string.Concat (sourceBackupParts));

			string targetFile = targetPath;
			
string[] targetBackupParts = new string[] { LicenseManager.BasePath, StringTable.Resolve (38425), Path.GetFileNameWithoutExtension (targetPath), StringTable.Resolve (235894), DateTime.Now.ToString (StringTable.Resolve (38440)), Path.GetExtension (targetPath) };
			
File.Copy (targetFile, string.Concat (targetBackupParts));

			sourceDatabase = new SqliteAccess (sourcePath);

			// On a failed open the method returns false after both backups have already been
			// written.
			if (!sourceDatabase.Open2 ()) {
				sourceDatabase.Close2 ();
				return false;
			}

			SqliteAccess.ImportTable (sourceDatabase, StringTable.Resolve (65223), true);

			// The map pairs each source code with a code that is unused locally, with the sanitize
			// prefix removed from both.
			List<KeyValuePair<string, string>> codeMap = BuildCodeMap ();
			MergeTable (StringTable.Resolve (73573), codeMap, StringTable.Resolve (1258), StringTable.Resolve (1230));
			MergeTable (StringTable.Resolve (65335), codeMap, "", StringTable.Resolve (1230));
			MergeTable (StringTable.Resolve (113196), codeMap, "", StringTable.Resolve (128598));
			MergeTable (StringTable.Resolve (65541), codeMap, "", StringTable.Resolve (1230));
			MergeTable (StringTable.Resolve (174476), codeMap, "", StringTable.Resolve (1230));
			MergeTable (StringTable.Resolve (204278), codeMap, "", StringTable.Resolve (3472));
			MergeTable (StringTable.Resolve (134670), codeMap, "", StringTable.Resolve (3472));
			MergeTable (StringTable.Resolve (204256), codeMap, "", StringTable.Resolve (3472));
			MergeTable (StringTable.Resolve (134681), codeMap, "", StringTable.Resolve (3472));
			MergeTable (StringTable.Resolve (204267), codeMap, "", StringTable.Resolve (3472));

			sourceDatabase.Close2 ();

			return result;
		}

		private void MergeTable (string tableName, List<KeyValuePair<string, string>> codeMap, string firstMatchColumn = "", string secondMatchColumn = "") {
			string query = StringTable.Resolve (37904) + tableName;

			// Only this table gets an extra query suffix and the sequence renumbering below.
			if (tableName == StringTable.Resolve (73573)) {
				query += StringTable.Resolve (235915);
			}

			DataTable sourceRows = sourceDatabase.Query (query);
			List<string> columns = sourceDatabase.GetColumnValues (tableName);
			DataTable targetRows = LocalDatabase.ExecuteQuery (query);
			foreach (DataRow row in sourceRows.Rows) {
				bool isNew = true;
				if (tableName == StringTable.Resolve (73573)) {
					string firstKey = row[StringTable.Resolve (1249)].ToString ();
					string secondKey = row[StringTable.Resolve (51326)].ToString ();
					string sequence = row[StringTable.Resolve (73144)].ToString ();
					
string lookupSql = StringTable.Resolve (230014);
var lookupParameters = new Dictionary<string, string> { { StringTable.Resolve (1249), firstKey }, { StringTable.Resolve (51326), secondKey } };

					// The first lookup uses only the two keys; each later lookup also includes the
					// candidate sequence. For example, if sequence "3" is taken, it becomes "4"
					// and is checked again, continuing until no local row matches. int.Parse
					// throws if the sequence is not numeric.
					while (LocalDatabase.ExecuteQuery (lookupSql, lookupParameters).Rows.Count > 0) {
						if (sequence == "") {
							sequence = StringTable.Resolve (69523);
						}
						int number = int.Parse (sequence);
						number++;
						sequence = number.ToString ();
						
lookupSql = StringTable.Resolve (235984);
lookupParameters = new Dictionary<string, string> { { StringTable.Resolve (1249), firstKey }, { StringTable.Resolve (51326), secondKey }, { StringTable.Resolve (73144), sequence } };
					}
					if (sequence == "") {
						sequence = StringTable.Resolve (69523);
					}
					row[StringTable.Resolve (73144)] = sequence;
				}

				// A row counts as new only if no local row matches it on the second column and,
				// when one is given, on the first column; an empty column name skips that check.
				if (secondMatchColumn != "") {
					string compareValue = row[secondMatchColumn].ToString();

					foreach (DataRow targetRow in targetRows.Rows) {
						if (targetRow[secondMatchColumn].ToString () == compareValue) {
							isNew = false;
						}
					}
				}

				if (firstMatchColumn != "") {
					string matchValue = row[firstMatchColumn].ToString();

					foreach (DataRow targetRow in targetRows.Rows) {
						if (targetRow[firstMatchColumn].ToString () == matchValue) {
							isNew = false;
						}
					}
				}

				if (isNew) {
					Dictionary<string, object> values = new Dictionary<string, object>();
					foreach (string column in columns) {
						// This one column is always written with a fixed resolved value instead of
						// the source row's value.
						if (column == StringTable.Resolve (2175)) {
							values.Add (column, StringTable.Resolve (38848));
						}
						else {
							values.Add (column, row[column]);
						}
					}

					LocalDatabase.SaveRow (tableName, values);
				}
			}
		}

		private List<KeyValuePair<string, string>> BuildCodeMap () {
			List<KeyValuePair<string, string>> codes = new List<KeyValuePair<string, string>>();

			string sql = StringTable.Resolve (143106);
			foreach (DataRow row in sourceDatabase.Query (sql).Rows) {
				string code = row[StringTable.Resolve (1258)].ToString ();
				string originalCode = code;
				var parameters = new Dictionary<string, string>();
				parameters.Clear ();
				sql = StringTable.Resolve (236118);
				parameters.Add (StringTable.Resolve (3472), code);
				// While the code is taken locally, a replacement is drawn with bounds 100000 and
				// 999999 under the sanitize prefix and checked again.
				while (LocalDatabase.ExecuteQuery (sql, parameters).Rows.Count > 0) {
					code = RecordHelper.SanitizePattern + NumberUtils2.NextRandomInt (100000d, 999999d).ToString();
					parameters.Clear ();
					sql = StringTable.Resolve (236118);
					parameters.Add (StringTable.Resolve (3472), code);
				}
				codes.Add (new KeyValuePair<string, string> (originalCode.Replace (RecordHelper.SanitizePattern, ""), code.Replace (RecordHelper.SanitizePattern, "")));
			}
			return codes;
		}

		/// <summary>
		/// With restore true the local database is restored from the path; otherwise it is exported
		/// to it.
		/// </summary>
		internal static void DeleteFile (string path, bool restore) {
			if (restore) {
				LocalDatabase.RestoreDatabase (path);
			}
			else {
				LocalDatabase.ExportDatabase (path);
			}
		}
	}
}
