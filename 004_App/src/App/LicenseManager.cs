/*
 * Loads licence and registration details from the local database into shared static fields after
 * preparing the application's databases, then answers edition and tier questions from those
 * fields. LoadLicense must run first: it sets the paths, optionally runs four database steps in a
 * fixed order, makes sure a release row exists, and copies the first row of a query into the
 * fields. The date helpers query another database on each call and fall back to the current time.
 * The logging methods build commands by joining resolved text with values whose single quotes are
 * doubled.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	internal static class LicenseManager
	{
		internal static String BasePath;
		internal static String FullPath;
		internal static System.Version AppVersion;
		internal static ScaleRecord Log;
		/// <summary>
		/// These stay null until LoadLicense finds a licence row.
		/// </summary>
		internal static String LicenseeName = null;
		internal static String LicenseKey = null;
		internal static String LicenseType = null;
		internal static String CultureName = StringTable.Resolve(111141);
		/// <summary>
		/// Built from the same resolved text as CultureName.
		/// </summary>
		internal static CultureInfo Culture = new CultureInfo(StringTable.Resolve(111141));
		/// <summary>
		/// Null until a licence row is read, so edition checks return false and GetTier falls
		/// through to Gram until then.
		/// </summary>
		internal static VolumeUnit Edition = null;
		internal static Category Channel = null;
		internal static MassUnit Tier = null;
		internal static String ProductKey = null;
		internal static String LicenseNote = "";
		internal static String ContactName = "";
		internal static String ContactEmail = "";
		internal static String RegisteredTo = "";
		internal static String Comment = "";
		internal static String ActivationCode = "";
		internal static LanguageOption Checker = new LanguageOption();
		internal static String StatusText = StringTable.Resolve(111152);
		internal static String ProductName = StringTable.Resolve(111161);
		internal static String LastError = "";
		internal static bool IsTrial = false;
		internal static bool IsActivated = false;
		internal static bool IsOffline = false;
		internal static String RenewalFlag = StringTable.Resolve(111172);

		/// <summary>
		/// Returns false only when a database step fails while cs_do_load_rallafen is true. It
		/// returns true both when a row was read and when the query returned no rows, and in the
		/// second case the fields keep their earlier values.
		/// </summary>
		internal static bool LoadLicense(
			bool cs_do_set_parameters,
			bool cs_do_load_rallafen = true
		)
		{
			BasePath = Installer.ResolveInstallPath(true);
			FullPath = Installer.ResolveInstallPath(false) + StringTable.Resolve(109825);
			Installer.Initialize();

			// Each store is pointed at its location with an empty argument before any connection
			// is attempted.
			DatabaseHelper.ResolveDatabasePath("");
			LocalDatabase.LoadDatabaseFile("");
			SqliteDatabase3.SetFolder("");

			// The steps run in order and the first failure returns at once, so later connections
			// are never tried and settings load only after all four succeed.
			if (cs_do_load_rallafen)
			{
				if (!DatabaseHelper.OpenConnection(ref Program.PrimaryFlags))
				{
					return false;
				}

				if (!LocalDatabase.VerifyDatabase())
				{
					return false;
				}

				if (!SqliteDatabase3.Connect(ref Program.TertiaryFlags))
				{
					return false;
				}

				if (!SqliteDatabase2.Connect(ref Program.SecondaryFlags))
				{
					return false;
				}

				SettingsLoader.TryLoadSettings();
			}

			// Runs whether or not the connections were opened here, and before the licence query
			// reads the table.
			EnsureReleaseVersion();

			DataTable loDataTable = LocalDatabase.ExecuteQuery(StringTable.Resolve(109842));
			if (loDataTable.Rows.Count > 0)
			{
				LicenseeName = loDataTable.Rows[0][StringTable.Resolve(3894)].ToString();
				LicenseKey = loDataTable.Rows[0][StringTable.Resolve(109883)].ToString();
				LicenseType = loDataTable.Rows[0][StringTable.Resolve(2002)].ToString();

				Edition = VolumeUnit.FromText(loDataTable.Rows[0][StringTable.Resolve(109890)].ToString());
				Channel = Category.FromText(loDataTable.Rows[0][StringTable.Resolve(65315)].ToString());

				// When the column is absent, Tier defaults to Kilogram, so IsTrialTier then
				// reports true.
				if (loDataTable.Columns.Contains(StringTable.Resolve(109899)))
				{
					Tier = MassUnit.FromText(loDataTable.Rows[0][StringTable.Resolve(109899)].ToString());
				}
				else
				{
					Tier = MassUnit.Kilogram;
				}

				ProductKey = loDataTable.Rows[0][StringTable.Resolve(109922)].ToString();
				ActivationCode = loDataTable.Rows[0][StringTable.Resolve(109937)].ToString();
				ContactEmail = loDataTable.Rows[0][StringTable.Resolve(1290)].ToString();
				RegisteredTo = loDataTable.Rows[0][StringTable.Resolve(109954)].ToString();
				ContactName = loDataTable.Rows[0][StringTable.Resolve(109979)].ToString();
				Comment = loDataTable.Rows[0][StringTable.Resolve(3104)].ToString();

				// The same scheme value goes to the checker and to three flag records.
				string ls_scheme_licence = loDataTable.Rows[0][StringTable.Resolve(29947)].ToString();
				Checker.SetCode(ls_scheme_licence);
				ColorRecord3.UpdateColorRecord(Program.PrimaryFlags, ls_scheme_licence);
				ColorRecord3.UpdateColorRecord(Program.PrintFlags, ls_scheme_licence);
				ColorRecord3.UpdateColorRecord(Program.SecondaryFlags, ls_scheme_licence);

				Log = ScaleRecord.FromDataRow(loDataTable.Rows[0]);
				ProductName = loDataTable.Rows[0][StringTable.Resolve(109994)].ToString();

				StatusText = loDataTable.Rows[0][StringTable.Resolve(110015)].ToString();

				// Lowercased so later comparisons do not depend on the stored case.
				RenewalFlag = loDataTable.Rows[0][StringTable.Resolve(110038)].ToString().ToLower();

				// Strings are loaded with the activation code only when the caller asks for it.
				if (cs_do_set_parameters)
				{
					Localizer.LoadStrings(ActivationCode, "");
				}

				return true;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Gram is what GetTier returns for any Tier other than Pound or Kilogram, including null.
		/// </summary>
		internal static bool IsTierUnknown()
		{
			return (GetTier() == MassUnit.Gram);
		}

		internal static bool IsTrialTier()
		{
			return (GetTier() == MassUnit.Kilogram);
		}

		internal static bool IsFullTier()
		{
			return (GetTier() == MassUnit.Pound);
		}

		internal static bool IsStandardEdition()
		{
			if (Edition == VolumeUnit.Imperial)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		internal static bool IsProfessionalEdition()
		{
			if (Edition == VolumeUnit.Legacy)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		internal static bool IsEnterpriseEdition()
		{
			if (Edition == VolumeUnit.Metric)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Derived from Channel, not Tier: Secondary maps to Pound, and any other value, including
		/// null, maps to Kilogram.
		/// </summary>
		internal static MassUnit GetMappedTier()
		{
			if (Channel == Category.Secondary)
			{
				return MassUnit.Pound;
			}
			else
			{
				return MassUnit.Kilogram;
			}
		}

		/// <summary>
		/// Collapses Tier to one of three values, so the tier checks never see anything else.
		/// </summary>
		internal static MassUnit GetTier()
		{
			if (Tier == MassUnit.Pound)
			{
				return MassUnit.Pound;
			}
			else if (Tier == MassUnit.Kilogram)
			{
				return MassUnit.Kilogram;
			}
			else
			{
				return MassUnit.Gram;
			}
		}

		internal static VolumeUnit GetEdition()
		{
			return Edition;
		}

		/// <summary>
		/// Scans every row and stops at the first whose lowercased column value matches. If none
		/// matches, the command runs once, so a later call finds the match and does nothing.
		/// </summary>
		private static void EnsureReleaseVersion()
		{
			bool lbRelease = false;
			foreach (DataRow ldr in LocalDatabase.ExecuteQuery(StringTable.Resolve(110091)).Rows)
			{
				if (ldr[StringTable.Resolve(2140)].ToString().ToLower() == StringTable.Resolve(110038))
				{
					lbRelease = true;
					break;
				}
			}
			if (!lbRelease)
			{
				LocalDatabase.ExecuteCommand(StringTable.Resolve(110144), null, true);
			}
		}

		/// <summary>
		/// Checker, device and OS values are uppercased and the renewal flag is lowercased before
		/// storing, while the other values are stored as given. A null in any of the four
		/// case-converted arguments throws before the command runs. Log is set only when
		/// LoadLicense reads a row, so that must have happened first.
		/// </summary>
		internal static void LogActivation(
			String pv_edition,
			String pv_channel,
			String pv_tier,
			String pv_scheme_number,
			String pv_checker_code,
			String pv_device_type,
			String pv_os_version,
			String pv_renewal_flag,
			String pv_scale_type
		)
		{

			LocalDatabase.ExecuteCommand(
				StringTable.Resolve(110390) +
				EscapeSql(pv_edition) +
				StringTable.Resolve(110439) +
				EscapeSql(pv_channel) +
				StringTable.Resolve(110456) +
				EscapeSql(pv_tier) +
				StringTable.Resolve(110489) +
				EscapeSql(pv_scheme_number) +
				StringTable.Resolve(110512) +
				EscapeSql(pv_checker_code.ToUpper()) +
				StringTable.Resolve(110537) +
				EscapeSql(pv_device_type.ToUpper()) +
				StringTable.Resolve(110566) +
				EscapeSql(pv_os_version.ToUpper()) +
				StringTable.Resolve(110597) +
				EscapeSql(pv_renewal_flag.ToLower()) +
				StringTable.Resolve(42383),
				null,
				true
			);

			Log.SaveScaleType(pv_scale_type);

		}

		/// <summary>
		/// The stored value is parsed as a Unix time. With no rows, or a value that fails to parse,
		/// the current time is returned instead.
		/// </summary>
		internal static System.DateTime GetExpiryDate()
		{
			DataTable loDataTable = DatabaseHelper.ExecuteQuery(StringTable.Resolve(110660));
			if ((loDataTable.Rows.Count > 0))
			{
				try
				{
					return DateHelper.FromUnixTime(Double.Parse(loDataTable.Rows[0][StringTable.Resolve(110703)].ToString()));
				}
				catch (Exception)
				{
				}
			}
			return System.DateTime.Now;
		}

		/// <summary>
		/// Returns null when there are no rows or when reading the column throws.
		/// </summary>
		internal static string GetStoredKey()
		{
			DataTable loDataTable = DatabaseHelper.ExecuteQuery(StringTable.Resolve(110660));
			if ((loDataTable.Rows.Count > 0))
			{
				try
				{
					return loDataTable.Rows[0][StringTable.Resolve(110718)].ToString();
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Adds three calendar months to the stored date, and AddMonths moves a day that the target
		/// month lacks back to that month's last day.
		/// </summary>
		internal static System.DateTime GetGraceEndDate()
		{
			DataTable loDataTable = DatabaseHelper.ExecuteQuery(StringTable.Resolve(110660));
			if ((loDataTable.Rows.Count > 0))
			{
				try
				{
					System.DateTime ldDate = DateHelper.FromUnixTime(Double.Parse(loDataTable.Rows[0][StringTable.Resolve(110703)].ToString()));
					return ldDate.AddMonths(3);
				}
				catch (Exception)
				{
				}
			}
			return System.DateTime.Now;
		}

		/// <summary>
		/// The current time is taken before GetGraceEndDate is called, so that method's
		/// current-time fallback is never earlier and no warning is shown in that case. Any
		/// exception, including one from the message box, is swallowed.
		/// </summary>
		internal static void WarnIfExpired()
		{
			try
			{
				System.DateTime ldDateNow = System.DateTime.Now;
				System.DateTime ldDate2 = GetGraceEndDate();
				if (ldDate2 < ldDateNow)
				{
					string message = Localizer.LookupTranslation(StringTable.Resolve(110735), false);
					System.Windows.Forms.MessageBox.Show(message, Localizer.LookupTranslation(StringTable.Resolve(17055), false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The status code is uppercased, and a null code throws before the command runs.
		/// </summary>
		internal static void LogStatusUpdate(String statusCode)
		{
			LocalDatabase.ExecuteCommand(StringTable.Resolve(111029) + EscapeSql(statusCode.ToUpper()) + StringTable.Resolve(42383), null, true);
		}

		/// <summary>
		/// The activation code is stored in its given case.
		/// </summary>
		internal static void LogActivationCode(String activationCode)
		{
			LocalDatabase.ExecuteCommand(StringTable.Resolve(111084) + EscapeSql(activationCode) + StringTable.Resolve(42383), null, true);
		}

		/// <summary>
		/// Null passes through unchanged. Each single quote is doubled, so it's becomes it''s,
		/// which keeps the value inside its quoted literal.
		/// </summary>
		private static String EscapeSql(String value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

	}
}
