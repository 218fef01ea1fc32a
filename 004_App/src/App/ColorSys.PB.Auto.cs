/*
 * Decides which codes apply to the page held in AppState.CurrentPage, switches the license checker
 * and database over to a chosen code, and appends computed charge rows to report tables.
 * GetCodeList and ApplyCodeRules turn the current page and layout flags into a list of codes, and
 * PopulateCodeTree uses that list to rewrite the labels and filters of a TreeView, adding one
 * cloned node when a second code exists. ApplyCodeSettings sets the checker code and then runs
 * batches of statements through DatabaseHelper in a set order: clear, per-code, shared, then
 * per-page. AddPricingRows and AddFeeRows return the caller's table unchanged when the page or
 * notes rule them out. Otherwise they look up rates and add rows whose amounts come from sums over
 * the existing rows. All of these paths read the shared AppState.CurrentPage, so it must hold the
 * intended page before any of them is called.
 */
namespace App
{
    using RallaFen.Model.Auto;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    internal class PriceRules
    {
        /// <summary>
        /// Pages for which AddPricingRows and AddFeeRows do any work; both return the table
        /// unchanged when AppState.CurrentPage is not one of these eight. The strings are resolved
        /// once, when the class is first used.
        /// </summary>
        private static string[] supportedCodes = new string[]
        {
            StringTable.Resolve(17828),
            StringTable.Resolve(17833),
            StringTable.Resolve(52606),
            StringTable.Resolve(52422),
            StringTable.Resolve(103856),
            StringTable.Resolve(17838),
            StringTable.Resolve(103867),
            StringTable.Resolve(52433)
        };

        /// <summary>
        /// Keys of the sixteen columns CopyColumns carries from a looked-up rate row into a new
        /// report row; AddFeeRows fills the same columns by hand from a Raws record instead. Both
        /// the source and the target table must contain every one of these columns.
        /// </summary>
        private static readonly int[] copiedColumnKeys = new int[]
        {
            1325, 65558, 26681, 2140, 52520, 3816, 69651, 73605, 3490, 53018, 53029, 53044, 53055, 53070, 53081, 53007
        };

        /// <summary>
        /// Copies each listed column by name. A column missing from either row makes the DataRow
        /// indexer throw, and columns copied before that point stay copied.
        /// </summary>
        private static void CopyColumns(DataRow target, DataRow source)
        {
            foreach (int key in copiedColumnKeys)
            {
                string column = StringTable.Resolve(key);
                target[column] = source[column];
            }
        }

        /// <summary>
        /// Maps AppState.CurrentPage to one or two codes. Every branch adds at least one entry, so
        /// callers may read the first element without checking the count. Two named pages share the
        /// single fallback code of the final branch.
        /// </summary>
        private static List<string> GetCodeList()
        {
            List<string> list = new List<string>();
            string page = AppState.CurrentPage;
            if (page == StringTable.Resolve(17828))
            {
                list.Add(StringTable.Resolve(17848));
            }
            else if (page == StringTable.Resolve(17843))
            {
                list.Add(StringTable.Resolve(17848));
            }
            else if (page == StringTable.Resolve(17833))
            {
                list.Add(StringTable.Resolve(17833));
            }
            else if (page == StringTable.Resolve(52606))
            {
                list.Add(StringTable.Resolve(52606));
            }
            else if (page == StringTable.Resolve(17838))
            {
                list.Add(StringTable.Resolve(17838));
            }
            else if (page == StringTable.Resolve(103856))
            {
                // The four pages that yield two entries are the ones for which PopulateCodeTree
                // adds a copied tree node; the second entry labels and filters that copy.
                list.Add(StringTable.Resolve(17828));
                list.Add(StringTable.Resolve(17719));
            }
            else if (page == StringTable.Resolve(52422))
            {
                list.Add(StringTable.Resolve(17833));
                list.Add(StringTable.Resolve(17724));
            }
            else if (page == StringTable.Resolve(103867))
            {
                list.Add(StringTable.Resolve(17843));
                list.Add(StringTable.Resolve(17714));
            }
            else if (page == StringTable.Resolve(52433))
            {
                list.Add(StringTable.Resolve(17838));
                list.Add(StringTable.Resolve(17724));
            }
            else
            {
                list.Add(StringTable.Resolve(17848));
            }
            return list;
        }

        [Obsolete("We decided not to add it and instead, add 3 regions for USA")]
        internal static void RegionsPlaceholder()
        {
        }

        /// <summary>
        /// Edits the caller's list in place, because Add and Remove act on the passed object before
        /// the parameter is reassigned. It then returns whatever ListExtensions.DistinctStrings
        /// yields for the edited list. When AppState reports no current page, no rule applies and
        /// only that last step runs.
        /// </summary>
        internal static List<string> ApplyCodeRules(List<string> codes)
        {
            if (AppState.CurrentPageExists())
            {
                // List.Remove drops only the first match, so this removal and the second removal
                // of the same code below take out up to two occurrences of the fallback code.
                codes.Remove(StringTable.Resolve(17848));
                if (AppState.IsStandardPage() || AppState.IsLayoutVariantA())
                {
                    codes.Remove(StringTable.Resolve(103735));
                    codes.Remove(StringTable.Resolve(72465));
                }
                codes.Remove(StringTable.Resolve(17848));
                // The layout checks are exclusive and ordered: compact first, then variants C and
                // D, and only then the default branch, which itself tests B, standard, A and the
                // special layout in that order.
                if (AppState.IsCompactLayout())
                {
                    codes.Add(StringTable.Resolve(17843));
                    codes.Add(StringTable.Resolve(17714));
                }
                else if (AppState.IsLayoutVariantC())
                {
                    codes.Add(StringTable.Resolve(17833));
                    codes.Add(StringTable.Resolve(17724));
                }
                else if (AppState.IsLayoutVariantD())
                {
                    codes.Add(StringTable.Resolve(17838));
                    codes.Add(StringTable.Resolve(17724));
                }
                else
                {
                    // The Contains checks in this branch keep this method from adding these codes
                    // twice. Codes added unconditionally in other branches can still repeat until
                    // the final distinct step.
                    if (!codes.Contains(StringTable.Resolve(17828)))
                    {
                        codes.Add(StringTable.Resolve(17828));
                    }
                    if (AppState.IsLayoutVariantB())
                    {
                        if (!codes.Contains(StringTable.Resolve(52606)))
                        {
                            codes.Add(StringTable.Resolve(52606));
                        }
                        // In the B, standard and A branches, one occurrence of the code ensured
                        // above is removed again. That code therefore remains only for the special
                        // layout, when no flag matches, or when the caller's list already held it
                        // more than once.
                        codes.Remove(StringTable.Resolve(103735));
                        codes.Remove(StringTable.Resolve(72465));
                        codes.Remove(StringTable.Resolve(17828));
                    }
                    else if (AppState.IsStandardPage())
                    {
                        if (!codes.Contains(StringTable.Resolve(17833)))
                        {
                            codes.Add(StringTable.Resolve(17833));
                        }
                        codes.Remove(StringTable.Resolve(103735));
                        codes.Remove(StringTable.Resolve(72465));
                        codes.Remove(StringTable.Resolve(17828));
                    }
                    else if (AppState.IsLayoutVariantA())
                    {
                        if (!codes.Contains(StringTable.Resolve(17838)))
                        {
                            codes.Add(StringTable.Resolve(17838));
                        }
                        codes.Remove(StringTable.Resolve(103735));
                        codes.Remove(StringTable.Resolve(72465));
                        codes.Remove(StringTable.Resolve(17828));
                    }
                    else if (AppState.IsSpecialLayout())
                    {
                        // This code is added without a Contains check, so any duplicate is left to
                        // the distinct step at the end.
                        codes.Add(StringTable.Resolve(17719));
                    }
                }
            }
            codes = ListExtensions.DistinctStrings(codes);
            return codes;
        }

        /// <summary>
        /// Lowers the input and matches it against two fixed groups, returning that group's code.
        /// When neither group matches, the value resolved from 65609 is returned. A null value
        /// throws on ToLower, and ToLower follows the current culture.
        /// </summary>
        internal static string NormalizeCode(string value)
        {
            string result = StringTable.Resolve(65609);
            string lower = value.ToLower();
            if (lower == StringTable.Resolve(103878) || lower == StringTable.Resolve(103902) || lower == StringTable.Resolve(50756) || lower == StringTable.Resolve(103893) || lower == StringTable.Resolve(50734) || lower == StringTable.Resolve(50817))
            {
                result = StringTable.Resolve(103975);
            }
            else if (lower == StringTable.Resolve(50741) || lower == StringTable.Resolve(50842) || lower == StringTable.Resolve(103929) || lower == StringTable.Resolve(50796) || lower == StringTable.Resolve(103946))
            {
                result = StringTable.Resolve(2068);
            }
            return result;
        }

        /// <summary>
        /// Each branch first sets the code on LicenseManager.Checker and then runs statement
        /// batches. Every branch that uses them keeps the order clear, per-code, shared, per-page.
        /// A code matching no branch changes nothing.
        /// </summary>
        internal static void ApplyCodeSettings(string code)
        {
            if (code == StringTable.Resolve(17828))
            {
                LicenseManager.Checker.SetCode(StringTable.Resolve(50734));
            }
            else if (code == StringTable.Resolve(17833) || code == StringTable.Resolve(17838) || code == StringTable.Resolve(52606))
            {
                LicenseManager.Checker.SetCode(StringTable.Resolve(50842));
                ClearTables();
                UpdateCodeTables(code);
                UpdateSharedTables();
            }
            else if (code == StringTable.Resolve(103856) || code == StringTable.Resolve(103867))
            {
                // These two codes skip the clear, per-code and shared batches and run only the
                // page statements. UpdatePageTables picks those from AppState.CurrentPage, not
                // from the code argument.
                LicenseManager.Checker.SetCode(StringTable.Resolve(50817));
                UpdatePageTables();
            }
            else if (code == StringTable.Resolve(52422) || code == StringTable.Resolve(52433))
            {
                // This last pair of codes is the only case that runs all four batches.
                LicenseManager.Checker.SetCode(StringTable.Resolve(50842));
                ClearTables();
                UpdateCodeTables(code);
                UpdateSharedTables();
                UpdatePageTables();
            }
        }

        /// <summary>
        /// Runs four fixed statements in a fixed order, each through ExecuteInTransaction with its
        /// flag set to true.
        /// </summary>
        private static void UpdateSharedTables()
        {
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(103980), true);
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(104053), true);
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(104126), true);
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(104199), true);
        }

        /// <summary>
        /// Picks one of four statements by the current page. For any other page, the empty initial
        /// string is passed to ExecuteInTransaction as is.
        /// </summary>
        private static void UpdatePageTables()
        {
            string sql = "";
            string page = AppState.CurrentPage;
            if (page == StringTable.Resolve(52422))
            {
                sql = StringTable.Resolve(104272);
            }
            else if (page == StringTable.Resolve(52433))
            {
                sql = StringTable.Resolve(104798);
            }
            else if (page == StringTable.Resolve(103856))
            {
                sql = StringTable.Resolve(105324);
            }
            else if (page == StringTable.Resolve(103867))
            {
                sql = StringTable.Resolve(105850);
            }
            DatabaseHelper.ExecuteInTransaction(sql, false);
        }

        /// <summary>
        /// Runs two fixed statements with the flag false. ApplyCodeSettings calls this before
        /// UpdateCodeTables in each branch that uses both.
        /// </summary>
        private static void ClearTables()
        {
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(106376), false);
            DatabaseHelper.ExecuteInTransaction(StringTable.Resolve(106441), false);
        }

        /// <summary>
        /// Runs six fixed statements for every code. For other codes it then runs one more fixed
        /// statement and six statements built by placing the code text, verbatim, between a
        /// per-statement prefix and a shared suffix.
        /// </summary>
        private static void UpdateCodeTables(string code)
        {
            string sql = StringTable.Resolve(106510);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            sql = StringTable.Resolve(106716);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            sql = StringTable.Resolve(106922);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            sql = StringTable.Resolve(107023);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            sql = StringTable.Resolve(107124);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            sql = StringTable.Resolve(107225);
            DatabaseHelper.ExecuteInTransaction(sql, true);
            // For these two pages, only the common statements run.
            if (code != StringTable.Resolve(52422) && code != StringTable.Resolve(52433))
            {
                sql = StringTable.Resolve(107326);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107616) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107704) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107757) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107810) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107865) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
                sql = StringTable.Resolve(107910) + code + StringTable.Resolve(107669);
                DatabaseHelper.ExecuteInTransaction(sql, true);
            }
        }

        /// <summary>
        /// True when the code equals the string form of one of four ExportFormat members or one of
        /// four page codes. Every comparison made by IsSpecialCode and IsPrimaryCode also appears
        /// here.
        /// </summary>
        internal static bool IsAllowedCode(string code)
        {
            if (code == ExportFormat.Edition.ToString() || code == ExportFormat.Format.ToString() || code == ExportFormat.Pages.ToString() || code == ExportFormat.Title.ToString()
                || code == StringTable.Resolve(103856) || code == StringTable.Resolve(103867) || code == StringTable.Resolve(52422) || code == StringTable.Resolve(52433))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A narrower test than IsAllowedCode: only one ExportFormat member and one page code
        /// match.
        /// </summary>
        internal static bool IsSpecialCode(string code)
        {
            if (code == ExportFormat.Title.ToString() || code == StringTable.Resolve(103867))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks five of the values IsAllowedCode compares against; neither of IsSpecialCode's two
        /// values is tested here.
        /// </summary>
        internal static bool IsPrimaryCode(string code)
        {
            if (code == ExportFormat.Edition.ToString() || code == ExportFormat.Format.ToString() || code == ExportFormat.Pages.ToString()
                || code == StringTable.Resolve(103856) || code == StringTable.Resolve(52422))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends up to two computed rows to the caller's table and returns it, or returns null
        /// when a required rate lookup finds no row. The table is changed in place, so a row added
        /// before a null return stays in the caller's object. Each new row stores its amount in the
        /// column resolved from 1213 and the level in the one from 1334.
        /// </summary>
        internal static DataTable AddPricingRows(DataTable dr, string level, ReportTextModel pbData)
        {
            if (dr.Rows.Count == 0)
            {
                return dr;
            }
            if (!Enumerable.Contains<string>(supportedCodes, AppState.CurrentPage))
            {
                return dr;
            }
            // Marks five levels that, together with two Notes values or the special layout, rule
            // out any added rows.
            bool restrictedLevel = level == StringTable.Resolve(17874) || level == StringTable.Resolve(17881) || level == StringTable.Resolve(17853) || level == StringTable.Resolve(17860) || level == StringTable.Resolve(17867);
            // Any of these conditions returns the table untouched, before any query runs.
            if (AppState.CurrentPage == StringTable.Resolve(17828)
                || pbData.Notes == StringTable.Resolve(17828)
                || pbData.Notes == StringTable.Resolve(17843)
                || AppState.CurrentPage == ExportFormat.Format.ToString()
                || AppState.CurrentPage == ExportFormat.Pages.ToString()
                || AppState.CurrentPage == StringTable.Resolve(17838)
                || pbData.Notes == StringTable.Resolve(107983)
                || pbData.Notes == ExportFormat.Format.ToString()
                || pbData.Notes == ExportFormat.Title.ToString()
                || pbData.Notes == StringTable.Resolve(72465)
                || pbData.Notes == StringTable.Resolve(103735)
                || (pbData.Notes == StringTable.Resolve(17714) && restrictedLevel)
                || (AppState.IsSpecialLayout() && restrictedLevel)
                || (pbData.Notes == StringTable.Resolve(17724) && restrictedLevel))
            {
                return dr;
            }
            string text = StringTable.Resolve(107988);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(StringTable.Resolve(108136), AppState.CurrentPage);
            // The first lookup is keyed by the current page. The 1325 column of its first row keys
            // the second lookup, whose result supplies baseCost and, later, the columns copied
            // into the first new row.
            DataTable table = DatabaseHelper.ExecuteQueryWithParameters(text, dictionary);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            string text2 = StringTable.Resolve(52535);
            dictionary.Clear();
            dictionary.Add(StringTable.Resolve(1325), table.Rows[0][StringTable.Resolve(1325)].ToString());
            table = DatabaseHelper.ExecuteQueryWithParameters(text2, dictionary);
            double baseCost = 0.0;
            // baseCost stays 0 unless the second lookup returns exactly one row. A non-numeric
            // cell makes double.Parse throw, and parsing follows the current culture.
            if (table.Rows.Count == 1)
            {
                baseCost = double.Parse(table.Rows[0][StringTable.Resolve(52520)].ToString());
            }
            // For two pages with one Notes value, baseCost is read instead from the first lookup
            // repeated for a fixed page. The columns copied into the new row still come from the
            // current page's second lookup.
            if ((AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433)) && pbData.Notes == StringTable.Resolve(17724))
            {
                string text5 = StringTable.Resolve(107988);
                Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
                dictionary2.Add(StringTable.Resolve(108136), StringTable.Resolve(103856));
                DataTable table2 = DatabaseHelper.ExecuteQueryWithParameters(text5, dictionary2);
                if (table2.Rows.Count == 0)
                {
                    return null;
                }
                baseCost = double.Parse(table2.Rows[0][StringTable.Resolve(52520)].ToString());
            }
            double num2 = 0.0;
            double num = 0.0;
            bool flag = false;
            // The twenty codes whose rows count toward num; a row is summed only when its 1325
            // column equals one of them exactly.
            List<string> codes = new List<string>
            {
                StringTable.Resolve(108143), StringTable.Resolve(52757), StringTable.Resolve(108150), StringTable.Resolve(108157),
                StringTable.Resolve(108164), StringTable.Resolve(108171), StringTable.Resolve(108178), StringTable.Resolve(108185),
                StringTable.Resolve(108192), StringTable.Resolve(108199), StringTable.Resolve(108206), StringTable.Resolve(108215),
                StringTable.Resolve(108224), StringTable.Resolve(108233), StringTable.Resolve(108242), StringTable.Resolve(108251),
                StringTable.Resolve(108260), StringTable.Resolve(108269), StringTable.Resolve(108278), StringTable.Resolve(108287)
            };
            // num sums the 1213 column over the matching rows, and every matching cell must parse
            // as a double.
            foreach (DataRow row in dr.Rows)
            {
                if (codes.Contains(row[StringTable.Resolve(1325)].ToString()))
                {
                    num += double.Parse(row[StringTable.Resolve(1213)].ToString());
                }
            }
            // flag records whether the second row is wanted: it is set by any positive sum or by
            // one of three levels.
            if ((num > 0.0) || level == StringTable.Resolve(1623) || level == StringTable.Resolve(17874) || level == StringTable.Resolve(17867))
            {
                flag = true;
            }
            // num2 prices the amount still short of 1000 at baseCost. For example, num 400 with
            // baseCost 0.05 gives (1000 − 400) × 0.05 = 30, and num 0 gives 1000 × 0.05 = 50. A
            // sum above 950, or one of the three levels, gives 0, while a negative sum leaves flag
            // false and takes the full 1000 branch.
            if ((num > 950.0) || level == StringTable.Resolve(1623) || level == StringTable.Resolve(17874) || level == StringTable.Resolve(17867))
            {
                num2 = 0.0;
            }
            else if (flag)
            {
                num2 = (1000.0 - num) * baseCost;
            }
            else
            {
                num2 = 1000.0 * baseCost;
            }
            // The row is always built, but it is kept only under the condition below.
            DataRow row2 = dr.NewRow();
            if (table.Rows.Count > 0)
            {
                CopyColumns(row2, table.Rows[0]);
            }
            row2[StringTable.Resolve(1213)] = num2;
            row2[StringTable.Resolve(1334)] = level;
            // The row is added only when the amount is non-zero and the second lookup returned a
            // row to copy columns from.
            if (num2 != 0.0 && table.Rows.Count > 0)
            {
                dr.Rows.Add(row2);
            }
            // The special page and Notes case always gets the second row, even when flag was left
            // false.
            if ((AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433)) && pbData.Notes == StringTable.Resolve(17724))
            {
                flag = true;
            }
            if (flag)
            {
                double num3 = 0.0;
                double num4 = 0.0;
                string text3 = StringTable.Resolve(108296);
                dictionary.Clear();
                dictionary.Add(StringTable.Resolve(108136), AppState.CurrentPage);
                // This repeats the two-step lookup pattern with a different first query. A missing
                // first row returns null here even if the row above was already added.
                table = DatabaseHelper.ExecuteQueryWithParameters(text3, dictionary);
                if (table.Rows.Count == 0)
                {
                    return null;
                }
                string text4 = StringTable.Resolve(52535);
                dictionary.Clear();
                dictionary.Add(StringTable.Resolve(1325), table.Rows[0][StringTable.Resolve(1325)].ToString());
                table = DatabaseHelper.ExecuteQueryWithParameters(text4, dictionary);
                // num5 is the rate applied to a fixed 1000: 0.225 normally and 0.425 in the
                // special page and Notes case.
                double num5 = 0.225;
                if ((AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433)) && pbData.Notes == StringTable.Resolve(17724))
                {
                    num5 = 0.425;
                }
                if (table.Rows.Count == 1)
                {
                    num4 = double.Parse(table.Rows[0][StringTable.Resolve(52520)].ToString());
                    if ((AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433)) && pbData.Notes == StringTable.Resolve(17724))
                    {
                        string text6 = StringTable.Resolve(108296);
                        Dictionary<string, string> dictionary4 = new Dictionary<string, string>();
                        dictionary4.Add(StringTable.Resolve(108136), StringTable.Resolve(103856));
                        DataTable table2 = DatabaseHelper.ExecuteQueryWithParameters(text6, dictionary4);
                        if (table2.Rows.Count == 0)
                        {
                            return null;
                        }
                        num4 = double.Parse(table2.Rows[0][StringTable.Resolve(52520)].ToString());
                    }
                    // For example, num4 0.2 gives 1000 × 0.225 × 0.2 = 45, or 85 at 0.425. num3
                    // stays 0 when the second lookup does not return exactly one row.
                    num3 = (1000.0 * num5) * num4;
                }
                DataRow row3 = dr.NewRow();
                if (table.Rows.Count > 0)
                {
                    CopyColumns(row3, table.Rows[0]);
                }
                row3[StringTable.Resolve(1213)] = num3;
                row3[StringTable.Resolve(1334)] = level;
                // Only amounts above 20 produce a row; num4 0.08 gives 18 and adds nothing.
                if (num3 > 20.0)
                {
                    dr.Rows.Add(row3);
                }
            }
            return dr;
        }

        /// <summary>
        /// Appends at most one fee row, worth half the total of the 1213 column, and returns a
        /// sorted copy of the table. Each early exit returns the caller's own table, unsorted.
        /// </summary>
        internal static DataTable AddFeeRows(DataTable dr, string level, ReportTextModel pbData)
        {
            if (dr.Rows.Count == 0)
            {
                return dr;
            }
            if (!Enumerable.Contains<string>(supportedCodes, AppState.CurrentPage))
            {
                return dr;
            }
            // Beyond the shared page check, only one page proceeds, so the page comparisons in the
            // next condition all test that single value.
            if (AppState.CurrentPage != StringTable.Resolve(52606))
            {
                return dr;
            }
            if (AppState.CurrentPage == StringTable.Resolve(17828)
                || pbData.Notes == StringTable.Resolve(17828)
                || pbData.Notes == StringTable.Resolve(17843)
                || AppState.CurrentPage == ExportFormat.Format.ToString()
                || AppState.CurrentPage == ExportFormat.Author.ToString()
                || AppState.CurrentPage == StringTable.Resolve(17838)
                || pbData.Notes == StringTable.Resolve(107983)
                || pbData.Notes == ExportFormat.Format.ToString()
                || pbData.Notes == ExportFormat.Title.ToString()
                || pbData.Notes == StringTable.Resolve(72465)
                || pbData.Notes == StringTable.Resolve(103735))
            {
                return dr;
            }
            // This calls CodeTables.IsSpecialCode, not the method of the same name in this class.
            // Kind must pass that test and differ from one excluded value.
            if (!CodeTables.IsSpecialCode(pbData.Kind) || pbData.Kind == StringTable.Resolve(108592))
            {
                return dr;
            }
            string str = StringTable.Resolve(108595);
            // The fee record is loaded where the 1325 column equals str. When no record is found,
            // the table comes back unchanged.
            Raws raws = new Raws(Program.PrimaryFlags);
            if (!raws.LoadWhere(StringTable.Resolve(1325), str))
            {
                return dr;
            }
            double num = raws.Reading2;
            string source = raws.Source;
            DataRow row = dr.NewRow();
            row[StringTable.Resolve(3490)] = pbData.Notes;
            // Only for these two Notes values are the key, the other columns in copiedColumnKeys
            // and the level filled from the record. Otherwise the row carries just the Notes value
            // and, later, the amount.
            if (pbData.Notes == StringTable.Resolve(17848) || pbData.Notes == StringTable.Resolve(52606))
            {
                row[StringTable.Resolve(1325)] = str;
                row[StringTable.Resolve(65558)] = 0;
                row[StringTable.Resolve(26681)] = 0;
                row[StringTable.Resolve(2140)] = source;
                row[StringTable.Resolve(52520)] = num;
                row[StringTable.Resolve(3816)] = 0;
                row[StringTable.Resolve(69651)] = 0;
                row[StringTable.Resolve(73605)] = raws.Reading5;
                row[StringTable.Resolve(53018)] = raws.Reading6;
                row[StringTable.Resolve(53029)] = raws.Reading7;
                row[StringTable.Resolve(53044)] = raws.Reading8;
                row[StringTable.Resolve(53055)] = raws.Reading9;
                row[StringTable.Resolve(53070)] = raws.Reading10;
                row[StringTable.Resolve(53081)] = raws.Reading11;
                row[StringTable.Resolve(53007)] = raws.Reading12;
                row[StringTable.Resolve(1334)] = level;
            }
            double num2 = 0.0;
            bool flag = false;
            double num3;
            // The loop both detects an existing row with the fee key and sums the 1213 column of
            // every row, including such a fee row if one is present.
            for (int i = 0; i < dr.Rows.Count; i++)
            {
                DataRow row2 = dr.Rows[i];
                if (row2[StringTable.Resolve(1325)].ToString() == str)
                {
                    flag = true;
                }
                double num5 = double.Parse(row2[StringTable.Resolve(1213)].ToString());
                num2 += num5;
            }
            // For example, rows of 40 and 60 give a total of 100 and a fee of 50.
            num3 = num2 * 0.5;
            row[StringTable.Resolve(1213)] = num3;
            // The row is added only for a non-zero fee, a level that CodeTables.IsCodePairMember
            // rejects, and no existing row with the same key. Repeated calls on one table
            // therefore add at most one fee row.
            if ((num3 != 0.0) && !CodeTables.IsCodePairMember(level))
            {
                if (!flag)
                {
                    dr.Rows.Add(row);
                }
            }
            // Setting Sort also changes the caller's DefaultView. ToTable then returns a new table
            // holding the rows in that order.
            DataView defaultView = dr.DefaultView;
            defaultView.Sort = StringTable.Resolve(108604);
            return defaultView.ToTable();
        }

        /// <summary>
        /// Rewrites the labels and filters of the tree's top-level nodes and their direct children;
        /// deeper descendants are not touched. If GetCodeList gives two codes, it then appends one
        /// copy of the fallback-code node labelled with the second code.
        /// </summary>
        internal static void PopulateCodeTree(TreeView treeViewExisting)
        {
            List<string> list = GetCodeList();
            TreeNode node = null;
            TreeNodeTag tag;
            foreach (TreeNode node2 in treeViewExisting.Nodes)
            {
                // Nodes whose text starts with the fallback code are relabelled. The clone is
                // taken before that replacement, so it still holds the fallback text for the
                // second code. If several nodes match, only the last one's clone is kept.
                if (node2.Text.StartsWith(StringTable.Resolve(17848)))
                {
                    node = (TreeNode) node2.Clone();
                    node.Tag = TreeNodeTag.CloneFromNode(node2);
                    // Only when a second code exists is the clone's first child cloned again and
                    // given a fresh tag.
                    if (list.Count > 1)
                    {
                        if (node.Nodes.Count > 0)
                        {
                            node.Nodes[0] = (TreeNode)node.Nodes[0].Clone();
                            node.Nodes[0].Tag = TreeNodeTag.CloneFromNode(node.Nodes[0]);
                        }
                    }
                    // String.Replace changes every occurrence of the fallback code in the label,
                    // not only the leading one.
                    node2.Text = node2.Text.Replace(StringTable.Resolve(17848), list[0]);
                    tag = TreeNodeTag.FromNode(node2);
                    tag.Filter = list[0];
                    node2.Tag = tag;
                    if (node2.Nodes.Count > 0)
                    {
                        foreach (TreeNode node4 in node2.Nodes)
                        {
                            node4.Text = node4.Text.Replace(StringTable.Resolve(17848), list[0]);
                            tag = TreeNodeTag.FromNode(node4);
                            tag.Filter = list[0];
                            node4.Tag = tag;
                        }
                    }
                }
                else
                {
                    // Nodes without the fallback prefix, and their direct children, filter on
                    // their own record key.
                    tag = TreeNodeTag.FromNode(node2);
                    tag.Filter = tag.GetRecordKey();
                    node2.Tag = tag;
                    if (node2.Nodes.Count > 0)
                    {
                        foreach (TreeNode node4 in node2.Nodes)
                        {
                            tag = TreeNodeTag.FromNode(node4);
                            tag.Filter = tag.GetRecordKey();
                            node4.Tag = tag;
                        }
                    }
                }
            }
            // The copy is appended once, after every top-level node has been visited, at the end
            // of the collection.
            if ((list.Count > 1) && (node != null))
            {
                node.Text = node.Text.Replace(StringTable.Resolve(17848), list[1]);
                tag = TreeNodeTag.CloneFromNode(node);
                tag.Filter = list[1];
                node.Tag = tag;
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode node4 in node.Nodes)
                    {
                        node4.Text = node4.Text.Replace(StringTable.Resolve(17848), list[1]);
                        tag = TreeNodeTag.CloneFromNode(node4);
                        tag.Filter = list[1];
                        node4.Tag = tag;
                    }
                }
                int num = treeViewExisting.Nodes.Add(node);
            }
        }
    }
}
