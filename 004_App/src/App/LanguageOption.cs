/*
 * Holds one revision code string and derives the other spellings used across the app: lowercased
 * with an ISO default, uppercased, trimmed, and a short two-character locale tag. Instance methods
 * work on their own code, while the static helpers read and replace the shared instance kept in
 * LicenseManager.Checker, so that instance must be set, for example by UseDefaultLanguage or
 * UseFallbackLanguage, before GetLocaleCode or the checks built on GetLanguagePrefix run. Codes
 * come from the topaz_revisions table: FillLanguageList offers its names, FindCode falls back to
 * its first row, and SaveCode writes a new name to the row with ID 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaFen;
using RallaFen.DAO;
using System.Data;
using System.Windows.Forms;
using System.Media;

namespace App
{
    class LanguageOption
    {
        /// <summary>
        /// Starts empty; GetNormalizedCode treats empty the same as "none".
        /// </summary>
        private string currentCode = "";
        internal bool IsSupported()
        {
            // The comparison is case-insensitive, so "ALT" and "Next" match; any code outside
            // these seven returns false.
            if (currentCode.ToLower() == "alt" || currentCode.ToLower() == "next" || currentCode.ToLower() == "pre" || currentCode.ToLower() == "prev" || currentCode.ToLower() == "previus" || currentCode.ToLower() == "iso" || currentCode.ToLower() == "1st revision")
            {
                return true;
            }

            return false;
        }

        internal void SetCode(string newCode)
        {
            currentCode = newCode;
        }

        internal static void FillLanguageList( ComboBox comboBox)
        {
            DataTable revisions = DatabaseHelper.ExecuteQuery("topaz_revisions");

            comboBox.Items.Clear();
            // "None" sits at index 0 and index 0 is selected after filling, so the list starts on
            // None even when the table has rows.
            var t = comboBox.Items.Add("None");

            foreach (DataRow row in revisions.Rows)
            {
                var revID = comboBox.Items.Add(row["Name"].ToString().ToUpper());
            }

            comboBox.SelectedIndex = 0;
        }

        internal string GetNormalizedCode()
        {
            string low = currentCode.ToLower();

            // The default comes back uppercase while every other result is lowercase, e.g. ""
            // gives "ISO" but "Iso" gives "iso".
            if (low == "none" ||  low == "")
            {
                return "ISO";
            }

            return low;
        }

        internal string GetUpperCode()
        {
            return currentCode.ToUpper();
        }

        internal string GetTrimmedCode()
        {
            return currentCode.Trim();
        }

        internal string GetCode()
        {
            return currentCode;
        }

        internal string FindCode( string code)
        {
            string query = "SELECT * FROM topaz_revisions where ID = @ID";

            Dictionary<string, string> _params = new Dictionary<string, string>();
            _params.Add("@ID", code.ToLower());

            var table = DatabaseHelper.ExecuteQueryOrDefault(query, _params);

            // When a row matches, currentCode is returned unchanged; only when none matches is it
            // replaced by the Name of the row with the lowest ID, and an empty table also leaves
            // it unchanged.
            if (table.Rows.Count == 0)
            {
                table = DatabaseHelper.ExecuteQueryOrDefault("SELECT * FROM topaz_revisions ORDER BY ID ASC", null);

                if (table.Rows.Count > 0)
                {
                    currentCode = table.Rows[0]["Name"].ToString();
                }
            }

            return currentCode;
        }

        internal string SaveCode( string code)
        {
            // The stored name and the in-memory code are both uppercase, so saving "alt" stores
            // and returns "ALT".
            code = code.ToUpper();

            // Always overwrites the row with ID 1, whatever code was loaded earlier, and stamps it
            // with the local time.
            string updateQuery = "UPDATE topaz_revisions SET updated_at = datetime('now','localtime'), Name=@Name WHERE ID=1";


            Dictionary<string, string> _params = new Dictionary<string, string>();
            _params.Add("@Name", code);

            LocalDatabase.ExecuteCommand(updateQuery, _params, true);

            // If the update call throws, this line is not reached and the in-memory code keeps its
            // old value.
            SetCode(code);


            return code;
        }

        internal static string GetLocaleCode()
        {
            // Exact, case-sensitive match: "None" becomes "ISO", but "none" is left as is.
            if (LicenseManager.Checker.GetCode() == "None")
            {
                LicenseManager.Checker.SetCode("ISO");
            }

            // Indexes characters 0 to 2 directly, so the code must be at least three characters
            // long or this throws IndexOutOfRangeException.
            string firstThree = LicenseManager.Checker.GetCode()[0].ToString() + LicenseManager.Checker.GetCode()[1].ToString() + LicenseManager.Checker.GetCode()[2].ToString();
            firstThree = firstThree.ToString().ToLower();

            // The prefix is the first two characters lowercased and then mapped: "NEXT" gives "ne"
            // then "NX", "ISO" gives "IS", "1st revision" gives "1R" through the three-character
            // check, and an unlisted code such as "ABC" returns "ab" unchanged.
            string prefix = LicenseManager.Checker.GetCode()[0].ToString() + LicenseManager.Checker.GetCode()[1].ToString();
            prefix = prefix.ToString().ToLower();

            // ALT is matched on the whole normalized code rather than on the prefix, giving "AT".
            if (LicenseManager.Checker.GetNormalizedCode() == "alt")
            {//exceck case for ALT
                prefix = "AT";
            }

            // PRE
            if (prefix == "pr" || prefix == "prev" || prefix == "previus" || prefix == "pre")
            {
                prefix = "PR";
            }

            //ISO
            if (prefix == "is")
            {
                prefix = "IS";
            }

            //NEXT
            if (prefix == "ne")
            {
                prefix = "NX";
            }

            if (firstThree == "1st")
            {
                prefix = "1R";
            }

            return prefix;
        }

        internal static string GetLanguagePrefix( bool withSeparator = true)
        {
            // Super users get no prefix at all, whatever the current code is.
            if (AppState.IsSuperUser())
            {
                return "";
            }

            string separator = "";
            if (withSeparator)
            {
                separator = "-";
            }

            // An empty or "none" code normalizes to uppercase "ISO", misses this test and reaches
            // the next branch, which also yields "-ISO"; other codes come back lowercase, e.g.
            // "NEXT" gives "-next".
            if (LicenseManager.Checker.GetNormalizedCode() == "iso")
            {
                return separator + "ISO";
            }
            else if (LicenseManager.Checker.GetNormalizedCode() != "")
            {
                return separator + LicenseManager.Checker.GetNormalizedCode();
            }

            return "";
        }

        internal static void UseDefaultLanguage()
        {
            // Replaces the shared instance instead of changing it, so code still holding the old
            // object keeps its old code.
            LicenseManager.Checker = new LanguageOption();
            LicenseManager.Checker.SetCode("1st");
        }

        internal static void UseFallbackLanguage()
        {
            LicenseManager.Checker = new LanguageOption();
            LicenseManager.Checker.SetCode("ALT");
        }

        internal static bool ContainsDefaultCode()
        {
            // For a super user the prefix is empty, so this and the two checks below return false.
            string r = GetLanguagePrefix(false);

            if (r.Contains("iso"))
            {
                return true;
            }

            return false;
        }

        internal static bool IsDefaultLanguage()
        {
            string r = GetLanguagePrefix(false);
            // True after UseDefaultLanguage, whose code "1st" normalizes to "1st".
            if (r == "1st")
                return true;

            return false;
        }

        internal static bool IsFallbackLanguage()
        {
            string r = GetLanguagePrefix(false);
            // True after UseFallbackLanguage, whose code "ALT" normalizes to "alt".
            if (r == "alt")
                return true;

            return false;
        }
    }
}
