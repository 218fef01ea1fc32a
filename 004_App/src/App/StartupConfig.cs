/*
 * Prepares the application's databases at startup and gives typed read and write access to
 * key-value settings. ApplyStartupSettings runs a fixed sequence of schema and data steps across
 * LocalDatabase, SqliteDatabase2, SqliteStore2, DatabaseHelper and the Program.PrintFlags,
 * PrimaryFlags and SecondaryFlags connections. Many of those steps first check whether a row,
 * table or column is present and act only when it is missing, and the method ends by validating
 * AppSettings and loading the license. The remaining methods read through GetSetting and write
 * through one of three save methods, with SQL text, keys and stored flag strings all resolved by
 * number from StringTable. Boolean readers pass the stored text to SqliteDatabase.IsTrueValue, and
 * float readers parse it and fall back to 75.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace App
{
	/// <summary>
	/// Holds no mutable state: every call reads or writes the databases directly, so nothing is
	/// cached between calls and a saved value is seen by the next read.
	/// </summary>
	internal static class StartupConfig
	{
		private const string ForceShowVolumeEstimatorKey = "force_show_volume_estimator";

		private const string OldFormulaPopupKey = "show_old_formula_popup_if_colorbox_is_available";

		private const string TopazWifiEnabledKey = "topaz_wifi_enabled";

		private const string TopazIpAddressKey = "topaz_ip_address";

		internal const string ShopName = "shop-name";

		/// <summary>
		/// Order matters here. Later steps test for columns, tables and rows that earlier steps
		/// add, and the license is loaded only after every schema step has finished. Because each
		/// guarded step looks for its own target first, running this again on a database that
		/// already has that target skips the step.
		/// </summary>
		internal static void ApplyStartupSettings()
		{
			string sql = StringTable.Resolve(112290);
			// Runs on every start before any check, and is the first of the few LocalDatabase
			// commands here passed true as the last argument; the guarded inserts below pass
			// false.
			LocalDatabase.ExecuteCommand(sql, null, true);
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73552)))
			{
				sql = StringTable.Resolve(112588);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73307)))
			{
				sql = StringTable.Resolve(112683);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73316)))
			{
				sql = StringTable.Resolve(112766);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73345)))
			{
				sql = StringTable.Resolve(112869);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(18229)))
			{
				sql = StringTable.Resolve(112966);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// Repeats the four checks above through DatabaseHelper and reruns the same resolved
			// statements (112683, 112766, 112869, 112966) inside a transaction when this second
			// kind of check still finds nothing.
			if (!DatabaseHelper.ColumnValueExists(StringTable.Resolve(73573), StringTable.Resolve(73307)))
			{
				sql = StringTable.Resolve(112683);
				DatabaseHelper.ExecuteInTransaction(sql, false);
			}
			if (!DatabaseHelper.ColumnValueExists(StringTable.Resolve(73573), StringTable.Resolve(73316)))
			{
				sql = StringTable.Resolve(112766);
				DatabaseHelper.ExecuteInTransaction(sql, false);
			}
			if (!DatabaseHelper.ColumnValueExists(StringTable.Resolve(73573), StringTable.Resolve(73345)))
			{
				sql = StringTable.Resolve(112869);
				DatabaseHelper.ExecuteInTransaction(sql, false);
			}
			if (!DatabaseHelper.ColumnValueExists(StringTable.Resolve(73573), StringTable.Resolve(18229)))
			{
				sql = StringTable.Resolve(112966);
				DatabaseHelper.ExecuteInTransaction(sql, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(113053), StringTable.Resolve(113066)))
			{
				sql = StringTable.Resolve(113087);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// A single missing row triggers two commands. Two more run only if PrintFlags also has
			// the table named by 113739, so a database without that table gets just the first
			// pair.
			if (!LocalDatabase.RowExists(StringTable.Resolve(113196), StringTable.Resolve(2175)))
			{
				LocalDatabase.ExecuteCommand(StringTable.Resolve(113213), null, true);
				LocalDatabase.ExecuteCommand(StringTable.Resolve(113509), null, true);
				if (Program.PrintFlags.TableExists2(StringTable.Resolve(113739)))
				{
					LocalDatabase.ExecuteCommand(StringTable.Resolve(113758), null, true);
					LocalDatabase.ExecuteCommand(StringTable.Resolve(113797), null, true);
				}
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(17376)))
			{
				sql = StringTable.Resolve(113878);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(65335), StringTable.Resolve(113977)))
			{
				sql = StringTable.Resolve(114010);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(65335), StringTable.Resolve(2094)))
			{
				sql = StringTable.Resolve(114133);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(65335), StringTable.Resolve(114232)))
			{
				sql = StringTable.Resolve(114251);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// One check guards three statements, so they are applied together or not at all. The
			// same 114362 string is later ensured as a column on SecondaryFlags.
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(114362)))
			{
				sql = StringTable.Resolve(114365);
				LocalDatabase.ExecuteCommand(sql, null, false);
				sql = StringTable.Resolve(114456);
				LocalDatabase.ExecuteCommand(sql, null, false);
				sql = StringTable.Resolve(114547);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!Program.PrintFlags.TableExists2(StringTable.Resolve(114638)))
			{
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(114663), null);
			}
			if (!SqliteDatabase2.ContainsValue(StringTable.Resolve(98100), StringTable.Resolve(52520)))
			{
				sql = StringTable.Resolve(115667);
				SqliteDatabase2.ExecuteCommand(sql, null);
			}
			if (!Program.PrintFlags.TableExists2(StringTable.Resolve(1308)))
			{
				sql = StringTable.Resolve(115786);
				Program.PrintFlags.ExecuteNonQuery2(sql, null);
			}
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(56303), StringTable.Resolve(54679), StringTable.Resolve(115978));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(100994), StringTable.Resolve(35371), StringTable.Resolve(116003));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(56303), StringTable.Resolve(1325), StringTable.Resolve(115978));
			Program.PrimaryFlags.InsertIfMissing(StringTable.Resolve(14246), StringTable.Resolve(2175), StringTable.Resolve(116012));
			Program.PrintFlags.InsertIfMissing(StringTable.Resolve(73573), StringTable.Resolve(116027), StringTable.Resolve(116038));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(89010), StringTable.Resolve(116047));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(89037), StringTable.Resolve(116038));
			if (!LocalDatabase.RowExists(StringTable.Resolve(113053), StringTable.Resolve(109899)))
			{
				sql = StringTable.Resolve(116062);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// Runs on every start, after the inserts above, so any rows they added are included
			// when items are renumbered.
			ItemRepository.RenumberItems();
			if (!LocalDatabase.RowExists(StringTable.Resolve(65223), StringTable.Resolve(3490)))
			{
				sql = StringTable.Resolve(116202);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// Each of these four SecondaryFlags tables is created only when absent. They come
			// before ImportMissingRecords so that the tables it fills already exist.
			if (!Program.SecondaryFlags.TableExists2(StringTable.Resolve(116325)))
			{
				Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(116362), null);
			}
			if (!Program.SecondaryFlags.TableExists2(StringTable.Resolve(116638)))
			{
				Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(116665), null);
			}
			if (!Program.SecondaryFlags.TableExists2(StringTable.Resolve(117013)))
			{
				Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(117036), null);
			}
			if (!Program.SecondaryFlags.TableExists2(StringTable.Resolve(117330)))
			{
				Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(117367), null);
			}
			// Copies into SecondaryFlags whatever records it lacks from PrintFlags.
			Program.SecondaryFlags.ImportMissingRecords(Program.PrintFlags);
			if (Program.SecondaryFlags.TableExists2(StringTable.Resolve(14246)))
			{
				Program.SecondaryFlags.InsertIfMissing(StringTable.Resolve(14246), StringTable.Resolve(2175), StringTable.Resolve(116012));
			}
			// These column additions run only when SecondaryFlags reports the table, so a
			// connection without it gets none of them.
			if (Program.SecondaryFlags.TableExists2(StringTable.Resolve(73573)))
			{
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(17376), StringTable.Resolve(116047));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(73316), StringTable.Resolve(117701));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(73345), StringTable.Resolve(117701));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(18229), StringTable.Resolve(117701));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(116027), StringTable.Resolve(117701));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(73307), StringTable.Resolve(117701));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(114362), StringTable.Resolve(117716));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(117739), StringTable.Resolve(117716));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(10536), StringTable.Resolve(117716));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(73573), StringTable.Resolve(117742), StringTable.Resolve(117701));
			}
			if (Program.SecondaryFlags.TableExists2(StringTable.Resolve(65335)))
			{
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(113977), StringTable.Resolve(117767));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117790), StringTable.Resolve(115978));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117811), StringTable.Resolve(115978));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117836), StringTable.Resolve(115978));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117871), StringTable.Resolve(115978));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117892), StringTable.Resolve(115978));
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(65335), StringTable.Resolve(117931), StringTable.Resolve(117964));
			}
			// Mirrors on LocalDatabase the columns ensured above with the same table, column and
			// type strings: this line matches the last 73573 column, and the next six match the
			// 65335 group.
			LocalDatabase.EnsureColumn(StringTable.Resolve(73573), StringTable.Resolve(117742), StringTable.Resolve(117701));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117790), StringTable.Resolve(115978));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117811), StringTable.Resolve(115978));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117836), StringTable.Resolve(115978));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117871), StringTable.Resolve(115978));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117892), StringTable.Resolve(115978));
			LocalDatabase.EnsureColumn(StringTable.Resolve(65335), StringTable.Resolve(117931), StringTable.Resolve(117964));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(100994), StringTable.Resolve(88912), StringTable.Resolve(117964));
			if (!Program.SecondaryFlags.TableExists2(StringTable.Resolve(73125)))
			{
				Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(117977), null);
			}
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(56303), StringTable.Resolve(54700), StringTable.Resolve(116012));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(56303), StringTable.Resolve(54725), StringTable.Resolve(115978));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88808), StringTable.Resolve(115978));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88833), StringTable.Resolve(115978));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88862), StringTable.Resolve(115978));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88912), StringTable.Resolve(117964));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88961), StringTable.Resolve(117964));
			if (!Program.PrintFlags.TableExists2(StringTable.Resolve(118451)))
			{
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(118472), null);
			}
			if (!Program.PrintFlags.TableExists2(StringTable.Resolve(118668)))
			{
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(118701), null);
			}
			// Rewrites stored definition text. The query must return exactly one row; zero or
			// several rows skip the whole step, as does text that lacks the search fragment.
			if (Program.PrintFlags.TableExists2(StringTable.Resolve(73573)))
			{
				DataTable table = Program.PrintFlags.Query(StringTable.Resolve(119115), null);
				if (table.Rows.Count == 1)
				{
					sql = table.Rows[0][StringTable.Resolve(49855)].ToString();
					if (sql.Contains(StringTable.Resolve(119216)))
					{
						// String.Replace changes every occurrence. The edited text is then run as
						// its own statement, second of the four, so the three fixed statements
						// around it must stay in this order.
						sql = sql.Replace(StringTable.Resolve(119216), StringTable.Resolve(119253));
						Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119292), null);
						Program.PrintFlags.ExecuteNonQuery2(sql, null);
						Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119369), null);
						Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119454), null);
					}
				}
			}
			// The whole block runs only while this query returns no rows.
			if (LocalDatabase.ExecuteQuery(StringTable.Resolve(119493)).Rows.Count == 0)
			{
				foreach (string tableName in new string[] { StringTable.Resolve(73573), StringTable.Resolve(65335), StringTable.Resolve(65541) })
				{
					// The table name is inserted once as given and once upper-cased, so the lookup
					// text carries both spellings.
					DataTable tableInfo = Program.PrintFlags.Query(StringTable.Resolve(119598) + tableName + StringTable.Resolve(119683) + tableName.ToUpper() + StringTable.Resolve(38050), null);
					if (tableInfo.Rows.Count == 1)
					{
						sql = tableInfo.Rows[0][StringTable.Resolve(49855)].ToString();
						string oldText = "";
						// Two fragments are tested in turn. If both are present the second
						// assignment wins, so only the 119749 text is replaced; if neither is
						// present oldText stays empty and the table is left alone.
						if (sql.Contains(StringTable.Resolve(119706)))
						{
							oldText = StringTable.Resolve(119706);
						}
						if (sql.Contains(StringTable.Resolve(119749)))
						{
							oldText = StringTable.Resolve(119749);
						}
						if (oldText != "")
						{
							sql = sql.Replace(oldText, StringTable.Resolve(119792));
							// Four statements are built around the current table name, with the
							// edited definition run second; each of the three tables gets its own
							// four.
							Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119839) + tableName + StringTable.Resolve(119866) + tableName + StringTable.Resolve(32521), null);
							Program.PrintFlags.ExecuteNonQuery2(sql, null);
							Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(49178) + tableName + StringTable.Resolve(119891) + tableName + StringTable.Resolve(32521), null);
							Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119922) + tableName + StringTable.Resolve(32521), null);
						}
					}
				}
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(119945), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(120107), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(120269), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(120479), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(120655), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(120869), null);
				Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(121083), null);
				// After the fixed statements, the file is vacuumed and the connection is dropped
				// and reopened with TryConnect(false, true), so later steps use a fresh
				// connection.
				Program.PrintFlags.Vacuum();
				Program.PrintFlags.Disconnect();
				Program.PrintFlags.TryConnect(false, true);
			}
			// These inserts, the statement after them and the second vacuum run on every start,
			// not only when the block above ran.
			Program.SecondaryFlags.InsertIfMissing(StringTable.Resolve(100994), StringTable.Resolve(63188), StringTable.Resolve(116047));
			Program.SecondaryFlags.InsertIfMissing(StringTable.Resolve(100994), StringTable.Resolve(88883), StringTable.Resolve(116003));
			Program.SecondaryFlags.InsertIfMissing(StringTable.Resolve(32595), StringTable.Resolve(88883), StringTable.Resolve(116003));
			Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(121263), null);
			Program.PrintFlags.Vacuum();
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73461)))
			{
				sql = StringTable.Resolve(121409);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			if (!LocalDatabase.RowExists(StringTable.Resolve(73573), StringTable.Resolve(73480)))
			{
				sql = StringTable.Resolve(121541);
				LocalDatabase.ExecuteCommand(sql, null, false);
			}
			// The recalculation is tied to the column check, so it happens only on the run that
			// first adds this column and not on later starts.
			if (!Program.SecondaryFlags.ColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88706)))
			{
				SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88706), StringTable.Resolve(121673));
				RecordRecalculator.RecalculateValues();
			}
			Program.PrintFlags.InsertIfMissing(StringTable.Resolve(65335), StringTable.Resolve(121696), StringTable.Resolve(121725));
			SqliteDatabase2.EnsureColumnExists(StringTable.Resolve(32595), StringTable.Resolve(88762), StringTable.Resolve(121760));
			SqliteStore2.EnsureColumn(StringTable.Resolve(36076), StringTable.Resolve(121793), StringTable.Resolve(121818));
			SqliteStore2.EnsureColumn(StringTable.Resolve(36076), StringTable.Resolve(121847), StringTable.Resolve(121818));
			// Configuration is validated and the license loaded last, after every schema and data
			// step above has run.
			AppSettings appSettings = new AppSettings();
			appSettings.ValidateConfiguration();
			LicenseManager.LoadLicense(false, false);
		}

		/// <summary>
		/// Looks up a key through a parameterized query and returns the text of the first row's
		/// value column. It returns an empty string when there is no row, so callers cannot tell a
		/// missing key from one stored as empty; a DBNull value also turns into an empty string
		/// through ToString.
		/// </summary>
		internal static string GetSetting(string key)
		{
			Dictionary<string, string> obj = new Dictionary<string, string>
			{
				{
					StringTable.Resolve(100473),
					key
				}
			};
			DataTable dataTable = LocalDatabase.ExecuteQuery(StringTable.Resolve(121864), obj);
			if (dataTable.Rows.Count > 0)
			{
				return dataTable.Rows[0][StringTable.Resolve(121953)].ToString();
			}
			return "";
		}

		/// <summary>
		/// Binds key and value under the same parameter names used by the other two save methods.
		/// The three differ only in the statement they run, and all of them run on LocalDatabase.
		/// </summary>
		internal static void SaveSharedSetting(string key, string value)
		{
			Dictionary<string, string> obj = new Dictionary<string, string>
			{
				{
					StringTable.Resolve(100473),
					key
				},
				{
					StringTable.Resolve(121964),
					value
				}
			};
			LocalDatabase.ExecuteCommand(StringTable.Resolve(121969), obj, true);
		}

		internal static void SaveLocalSetting(string key, string value)
		{
			Dictionary<string, string> obj = new Dictionary<string, string>
			{
				{
					StringTable.Resolve(100473),
					key
				},
				{
					StringTable.Resolve(121964),
					value
				}
			};
			LocalDatabase.ExecuteCommand(StringTable.Resolve(122060), obj, true);
		}

		/// <summary>
		/// Every setter and flag writer in this class stores its value through this method.
		/// </summary>
		internal static void SaveSetting(string key, string value)
		{
			Dictionary<string, string> obj = new Dictionary<string, string>
			{
				{
					StringTable.Resolve(100473),
					key
				},
				{
					StringTable.Resolve(121964),
					value
				}
			};
			LocalDatabase.ExecuteCommand(StringTable.Resolve(122171), obj, true);
		}

		/// <summary>
		/// Returns false without touching the database when the settings file is missing; otherwise
		/// the stored text must pass IsTrueValue.
		/// </summary>
		internal static bool IsTopazWifiEnabled()
		{
			if (SettingsLoader.SettingsFileExists())
			{
				if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122305))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the key that SetTopazIpAddressEnabled writes and treats it as a flag. The stored
		/// text is tested with IsTrueValue, and no address is read here.
		/// </summary>
		internal static bool IsTopazIpAddressSet()
		{
			if (SettingsLoader.SettingsFileExists())
			{
				if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122356))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stores the 17040 string for true and the 3018 string for false. Calling it with no
		/// argument writes the false form.
		/// </summary>
		internal static void SetTopazIpAddressEnabled(bool enabled = false)
		{
			string key = StringTable.Resolve(122356);
			string value;
			if (!enabled)
			{
				value = StringTable.Resolve(3018);
			}
			else
			{
				value = StringTable.Resolve(17040);
			}
			SaveSetting(key, value);
		}

		/// <summary>
		/// Uses the same true and false strings as the other flag writers, under the key
		/// IsTopazWifiEnabled reads.
		/// </summary>
		internal static void SetTopazWifiEnabled(bool enabled = false)
		{
			SaveSetting(StringTable.Resolve(122305), enabled ? StringTable.Resolve(17040) : StringTable.Resolve(3018));
		}

		/// <summary>
		/// A missing setting comes back as an empty string, which fails to parse, so the result is
		/// 75. For example "80.5" gives 80.5 and "abc" gives 75. float.TryParse uses the current
		/// culture, so whether "80,5" parses depends on the machine's locale.
		/// </summary>
		internal static float GetVolumeEstimatorFactor()
		{
			if (float.TryParse(StartupConfig.GetSetting(StringTable.Resolve(122407)), out float result))
			{
				return result;
			}
			return 75f;
		}

		/// <summary>
		/// Returns an empty string when no shop name has been stored.
		/// </summary>
		internal static string GetShopName()
		{
			return StartupConfig.GetSetting(StringTable.Resolve(122490));
		}

		/// <summary>
		/// Writes through SaveSetting with no check on the value, so an empty name is stored as
		/// given.
		/// </summary>
		internal static void SetShopName(string shopName)
		{
			SaveSetting(StringTable.Resolve(122490), shopName);
		}

		/// <summary>
		/// Unlike the Topaz readers, this does not check for the settings file first and always
		/// queries the database.
		/// </summary>
		internal static bool IsForceShowVolumeEstimator()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122523))))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the value it was given, so callers can use the result as the new state.
		/// </summary>
		internal static bool SetForceShowVolumeEstimator(bool enabled)
		{
			if (enabled)
			{
				SaveSetting(StringTable.Resolve(122523), StringTable.Resolve(17040));
				return true;
			}
			SaveSetting(StringTable.Resolve(122523), StringTable.Resolve(3018));
			return false;
		}

		/// <summary>
		/// Parses like GetVolumeEstimatorFactor but uses its own key. It shares the same default,
		/// so an unset or unparsable limit is 75.
		/// </summary>
		internal static float GetVolumeEstimatorLimit()
		{
			if (float.TryParse(StartupConfig.GetSetting(StringTable.Resolve(122560)), out float result))
			{
				return result;
			}
			return 75f;
		}

		internal static bool IsOldFormulaPopupEnabled()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122643))))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always returns true whichever value was written.
		/// </summary>
		internal static bool SetOldFormulaPopupEnabled(bool enabled = false)
		{
			string key = StringTable.Resolve(122643);
			string value;
			if (!enabled)
			{
				value = StringTable.Resolve(3018);
			}
			else
			{
				value = StringTable.Resolve(17040);
			}
			SaveSetting(key, value);
			return true;
		}

		/// <summary>
		/// The four report readers share one shape: each returns true only when its own key's text
		/// passes IsTrueValue, and false when the key is unset.
		/// </summary>
		internal static bool IsReportEnabledA()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122694))))
			{
				return true;
			}
			return false;
		}

		internal static bool IsReportEnabledB()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122729))))
			{
				return true;
			}
			return false;
		}

		internal static bool IsReportEnabledC()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122774))))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the value it was given, just as SetReportEnabledD does.
		/// </summary>
		internal static bool SetReportEnabledC(bool enabled = false)
		{
			if (enabled)
			{
				SaveSetting(StringTable.Resolve(122774), StringTable.Resolve(17040));
				return true;
			}
			SaveSetting(StringTable.Resolve(122774), StringTable.Resolve(3018));
			return false;
		}

		internal static bool IsReportEnabledD()
		{
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(122829))))
			{
				return true;
			}
			return false;
		}

		internal static bool SetReportEnabledD(bool enabled = false)
		{
			if (enabled)
			{
				SaveSetting(StringTable.Resolve(122829), StringTable.Resolve(17040));
				return true;
			}
			SaveSetting(StringTable.Resolve(122829), StringTable.Resolve(3018));
			return false;
		}

		/// <summary>
		/// Returns nothing, unlike the C and D setters, though it writes the same true and false
		/// strings.
		/// </summary>
		internal static void SetReportEnabledA(bool enabled = false)
		{
			string key = StringTable.Resolve(122694);
			string value;
			if (!enabled)
			{
				value = StringTable.Resolve(3018);
			}
			else
			{
				value = StringTable.Resolve(17040);
			}
			SaveSetting(key, value);
		}

		[Obsolete("Changed it to disable reducer percentage")]
		internal static bool TryStoreFloatSettings(string factorText, string limitText)
		{
			if (float.TryParse(factorText, out float result) && float.TryParse(limitText, out float result2))
			{
				SaveSetting(StringTable.Resolve(122407), result.ToString());
				SaveSetting(StringTable.Resolve(122560), result2.ToString());
				return true;
			}
			return false;
		}
	}
}
