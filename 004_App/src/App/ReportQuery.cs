/*
 * Builds SQL text from numbered fragments fetched through StringTable.Resolve, runs it with
 * TableQuery.LoadTable and shows the rows in a DataGridView. GetLookupValues queries the rows for
 * a report's names, then merges them with the report's scores and labels in the report's own order
 * and returns the matched scores. LoadReport first builds an inner query from whichever optional
 * filters are non-empty, collecting named parameters in a dictionary. It then puts a header in
 * front whose pieces depend on flags set along the way, and stores the result in the shared static
 * ResultTable. Fragment choices also depend on AppState, Program.CheckUpdates and LicenseManager
 * state.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;

    internal class ReportQuery
    {
        /// <summary>
        /// Static, so every instance shares it; each LoadReport call replaces it, and other readers
        /// see the table from the most recent call.
        /// </summary>
        internal static DataTable ResultTable;
        /// <summary>
        /// Selects one of three culture-matching forms in LoadReport; any value other than the
        /// three handled kinds means a non-empty culture adds no condition and no parameter.
        /// </summary>
        internal LevelKind MatchKind = LevelKind.LevelOne;

        public ReportQuery()
        {
        }

        /// <summary>
        /// Empty or whitespace-only text counts as valid; otherwise the trimmed text must be
        /// exactly four characters, parse as an int and be at least 1920. Examples: " 1985 " is
        /// valid, "199" and "19850" fail on length, "1900" fails the range, "abcd" fails parsing.
        /// yearText must not be null, because Trim is called before any check.
        /// </summary>
        internal static bool IsValidYear(string yearText)
        {
            bool valid = true;
            yearText = yearText.Trim();
            // Lengths 1 to 3 and 5 or more are rejected here; length 0 skips both branches and
            // keeps valid as true.
            if (((yearText.Length < 4) && (yearText.Length > 0)) || (yearText.Length > 4))
            {
                valid = false;
            }
            else if (yearText.Length > 0)
            {
                int year = 0;
                // TryParse accepts a leading sign, so "-123" parses to -123 and then fails the
                // 1920 check.
                if (int.TryParse(yearText.Trim(), out year))
                {
                    if (year < 1920)
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Fragment closing the header in LoadReport; which one is used depends on
        /// AppState.IsNotTrialFile.
        /// </summary>
        private static string GetOuterClause()
        {
            if (AppState.IsNotTrialFile())
            {
                return StringTable.Resolve(219675);
            }
            return StringTable.Resolve(219734);
        }

        /// <summary>
        /// Fragment ending the inner query in LoadReport, chosen by the same AppState test as the
        /// outer clause.
        /// </summary>
        private static string GetInnerClause()
        {
            if (AppState.IsNotTrialFile())
            {
                return StringTable.Resolve(219777);
            }
            return StringTable.Resolve(219822);
        }

        /// <summary>
        /// Schema fragment used by both queries; which one is used depends on Program.CheckUpdates.
        /// </summary>
        internal static string GetSchemaName()
        {
            if (Program.CheckUpdates)
            {
                return StringTable.Resolve(219990);
            }
            return StringTable.Resolve(220280);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns null without querying when Names is null or empty. report.Scores and
        /// report.Labels are indexed by the same positions as Names, so they need at least as many
        /// entries.
        /// </summary>
        internal static string[] GetLookupValues(ColorDifferenceReport report, string category, bool? active, DataGridView grid, string subCategory = "")
        {
            if (report.Names == null)
            {
                return null;
            }
            if (report.Names.Length == 0)
            {
                return null;
            }
            string[] scores = null;
            string sqlQuery = StringTable.Resolve(220422) + GetSchemaName() + StringTable.Resolve(220471);
            sqlQuery = sqlQuery + StringTable.Resolve(220647) + LicenseManager.ActivationCode.ToLower() + StringTable.Resolve(220758);
            // One escaped literal per name, with a separator between literals and none after the
            // last; three names give three literals and two separators.
            for (int i = 0; i < report.Names.Length; i++)
            {
                sqlQuery = sqlQuery + StringTable.Resolve(38050) + EscapeSqlText(report.Names[i]) + StringTable.Resolve(42383);
                if (i < (report.Names.Length - 1))
                {
                    sqlQuery = sqlQuery + StringTable.Resolve(33051);
                }
            }
            sqlQuery = sqlQuery + StringTable.Resolve(38755);
            // Category is added only when it is non-empty and differs from fragment 2122, the same
            // value LoadReport turns into an empty string. It is upper-cased before escaping.
            if (((category != "") && (category != "")) && (category != StringTable.Resolve(2122)))
            {
                sqlQuery = sqlQuery + StringTable.Resolve(221356) + EscapeSqlText(category.ToUpper()) + StringTable.Resolve(35953);
            }
            if (((subCategory != "") && (subCategory != "")) && (subCategory != StringTable.Resolve(2122)))
            {
                sqlQuery = sqlQuery + StringTable.Resolve(221395) + EscapeSqlText(subCategory.ToUpper()) + StringTable.Resolve(35953);
            }
            // A null active adds no condition; true and false each append their own fragment.
            if (active.HasValue)
            {
                if (active.Value)
                {
                    sqlQuery = sqlQuery + StringTable.Resolve(221432);
                }
                else
                {
                    sqlQuery = sqlQuery + StringTable.Resolve(221523);
                }
            }
            sqlQuery = sqlQuery + StringTable.Resolve(221622);
            sqlQuery = sqlQuery + StringTable.Resolve(221729);
            sqlQuery = sqlQuery + StringTable.Resolve(221758);
            DataTable sourceTable = TableQuery.LoadTable(sqlQuery, StringTable.Resolve(73573), null);
            DataTable resultTable = new DataTable();
            // Copies only name, auto-increment and type of each column, so the new table starts
            // empty. Score, boolean check and label columns are then appended after all source
            // columns.
            foreach (DataColumn sourceColumn in sourceTable.Columns)
            {
                DataColumn copyColumn = new DataColumn();
                copyColumn.ColumnName = sourceColumn.ColumnName;
                copyColumn.AutoIncrement = sourceColumn.AutoIncrement;
                copyColumn.DataType = sourceColumn.DataType;
                resultTable.Columns.Add(copyColumn);
            }
            DataColumn scoreColumn = resultTable.Columns.Add(StringTable.Resolve(11205));
            DataColumn checkColumn = resultTable.Columns.Add(StringTable.Resolve(18679), typeof(bool));
            DataColumn labelColumn = resultTable.Columns.Add(StringTable.Resolve(182169));
            // Sized by the number of fetched rows, not by Names. scoreIndex runs across all names,
            // so unmatched slots stay null.
            scores = new string[sourceTable.Rows.Count];
            int scoreIndex = 0;
            // Rows are added in Names order, not query order. A name matching two rows adds both,
            // each with that name's score. Scanning stops early once every score slot is filled.
            for (int j = 0; j < report.Names.Length; j++)
            {
                int rowIndex = 0;
                while ((rowIndex < sourceTable.Rows.Count) && (scoreIndex < scores.Length))
                {
                    if (report.Names[j] == sourceTable.Rows[rowIndex][StringTable.Resolve(1230)].ToString())
                    {
                        List<object> values = sourceTable.Rows[rowIndex].ItemArray.ToList<object>();
                        // The source values fill the copied columns and this extra value fills the
                        // score column. double.Parse uses the current culture and throws on text
                        // that is not a number.
                        values.Add(double.Parse(report.Scores[j]).ToString(StringTable.Resolve(10492)));
                        DataRow addedRow = resultTable.Rows.Add(values.ToArray());
                        resultTable.Rows[resultTable.Rows.Count - 1][StringTable.Resolve(182169)] = report.Labels[j];
                        // Stores the raw score string, not the formatted one shown in the grid.
                        scores[scoreIndex] = report.Scores[j];
                        scoreIndex++;
                    }
                    rowIndex++;
                }
            }
            // The grid is passed by ref, so the helper may replace the caller's reference.
            // WindowManager.detailForm must exist before this call.
            DataGridHelper.PopulateGrid(ref grid, resultTable, true, "", "");
            WindowManager.detailForm.ConfirmBeforeUpdate = true;
            return scores;
        }

        /// <summary>
        /// Empty strings disable each filter; tableName and filterValue are also cleared when they
        /// equal fragment 2122. code must be non-null because EndsWith is called on it
        /// unconditionally. Other text filters are compared with "" and must be non-null as well.
        /// </summary>
        internal DataTable LoadReport(DataGridView grid, string tableName, string filterValue, string pageNumber, string visibility, string searchText, string comment, string culture, string code, string leadingText, bool commentStartsWith, bool wrapValues, string labelKey, string path, string extraFilter, bool formatGrid, int pageId = -1, bool includeInactive = true, bool includeActive = true)
        {
            if (tableName == StringTable.Resolve(2122))
            {
                tableName = "";
            }
            if (filterValue == StringTable.Resolve(2122))
            {
                filterValue = "";
            }
            // These flags record which optional pieces went into the inner query, so the header
            // built later adds matching pieces; hasSchemaJoin is always set.
            bool hasFilterValue = false;
            bool hasSchemaJoin = false;
            bool hasExtraFilter = false;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            string sqlQuery = "";
            sqlQuery += StringTable.Resolve(221849);
            if ((filterValue != "") && (filterValue != StringTable.Resolve(2122)))
            {
                sqlQuery += StringTable.Resolve(221864);
                hasFilterValue = true;
            }
            if (extraFilter != "")
            {
                sqlQuery += StringTable.Resolve(221903);
                hasExtraFilter = true;
            }
            if ((pageNumber != "") && (pageNumber != StringTable.Resolve(2122)))
            {
                sqlQuery += StringTable.Resolve(221936);
            }
            sqlQuery += StringTable.Resolve(221977);
            hasSchemaJoin = true;
            // A usable searchText adds one fragment; otherwise two fixed fragments are added
            // instead.
            if ((searchText != "") && (searchText != StringTable.Resolve(2122)))
            {
                sqlQuery += StringTable.Resolve(222008);
            }
            else
            {
                sqlQuery += StringTable.Resolve(222075);
                sqlQuery += StringTable.Resolve(222174);
            }
            sqlQuery += StringTable.Resolve(136278);
            sqlQuery += StringTable.Resolve(136377);
            if (comment != "")
            {
                sqlQuery += StringTable.Resolve(222293);
            }
            sqlQuery += StringTable.Resolve(222443);
            // A condition is added only when exactly one of includeActive and includeInactive is
            // true; both true or both false add none.
            if (includeActive && !includeInactive)
            {
                sqlQuery = sqlQuery + StringTable.Resolve(222466) + SqliteDatabase.BuildValueList(StringTable.Resolve(222479), true, false) + StringTable.Resolve(222494);
            }
            else if (!includeActive && includeInactive)
            {
                sqlQuery = sqlQuery + StringTable.Resolve(222466) + SqliteDatabase.BuildValueList(StringTable.Resolve(222479), false, false) + StringTable.Resolve(222494);
            }
            if ((visibility != "") && (visibility != StringTable.Resolve(2122)))
            {
                parameters.Add(StringTable.Resolve(1334), visibility);
                sqlQuery += StringTable.Resolve(222499);
            }
            // Wrapping is applied only after every parameter has been collected.
            bool wrapParameters = false;
            if (wrapValues)
            {
                wrapParameters = true;
            }
            // With commentStartsWith, fragment 65944 is appended after the comment only; otherwise
            // it goes on both sides.
            if (comment != "")
            {
                if (commentStartsWith)
                {
                    parameters.Add(StringTable.Resolve(3104), comment + StringTable.Resolve(65944));
                }
                else
                {
                    parameters.Add(StringTable.Resolve(3104), StringTable.Resolve(65944) + comment + StringTable.Resolve(65944));
                }
                sqlQuery += StringTable.Resolve(222548);
            }
            // LevelOne puts fragment 65944 on both sides of culture, LevelTwo only after it, and
            // LevelThree binds it raw with a different condition fragment.
            if (culture != "")
            {
                if (MatchKind == LevelKind.LevelOne)
                {
                    parameters.Add(StringTable.Resolve(51326), StringTable.Resolve(65944) + culture + StringTable.Resolve(65944));
                    sqlQuery += StringTable.Resolve(222728);
                }
                else if (MatchKind == LevelKind.LevelTwo)
                {
                    parameters.Add(StringTable.Resolve(51326), culture + StringTable.Resolve(65944));
                    sqlQuery += StringTable.Resolve(222728);
                }
                else if (MatchKind == LevelKind.LevelThree)
                {
                    parameters.Add(StringTable.Resolve(51326), culture);
                    sqlQuery += StringTable.Resolve(222769);
                }
            }
            if (extraFilter != "")
            {
                parameters.Add(StringTable.Resolve(35371), StringTable.Resolve(65944) + extraFilter + StringTable.Resolve(65944));
                sqlQuery += StringTable.Resolve(222804);
            }
            if (code != "")
            {
                // code is trimmed before the suffix is added, but the EndsWith test below uses the
                // untrimmed value.
                parameters.Add(StringTable.Resolve(1258), code.Trim() + StringTable.Resolve(65944));
                sqlQuery += StringTable.Resolve(222976);
            }
            if ((leadingText != "") && (leadingText != StringTable.Resolve(2122)))
            {
                parameters.Add(StringTable.Resolve(73387), StringTable.Resolve(65944) + leadingText + StringTable.Resolve(65944));
                sqlQuery += StringTable.Resolve(223033);
            }
            if (tableName != "")
            {
                parameters.Add(StringTable.Resolve(1249), tableName + StringTable.Resolve(65944));
                sqlQuery += StringTable.Resolve(223403);
            }
            // searchText is bound twice under two keys, the second with fragment 130976 appended.
            if (searchText != "")
            {
                if (searchText != StringTable.Resolve(2122))
                {
                    parameters.Add(StringTable.Resolve(2965), searchText);
                    parameters.Add(StringTable.Resolve(130963), searchText + StringTable.Resolve(130976));
                    sqlQuery += StringTable.Resolve(223450);
                }
            }
            // This pageNumber condition is added only together with filterValue; pageNumber is
            // bound again later under another key. Dictionary.Add throws if a key repeats.
            if (filterValue != "")
            {
                sqlQuery += StringTable.Resolve(223668);
                parameters.Add(StringTable.Resolve(16987), filterValue);
                sqlQuery += StringTable.Resolve(223727);
                if ((pageNumber != "") && (pageNumber != StringTable.Resolve(2122)))
                {
                    sqlQuery += StringTable.Resolve(223770);
                    parameters.Add(StringTable.Resolve(223908), pageNumber);
                    parameters.Add(StringTable.Resolve(223941), pageNumber);
                }
            }
            // Only a labelKey that exactly matches one of PageRecord5.GetLabelKeys is written into
            // the text, three times; any other key adds nothing.
            foreach (string labelKeyItem in PageRecord5.GetLabelKeys())
            {
                if (labelKeyItem == labelKey)
                {
                    sqlQuery = sqlQuery + StringTable.Resolve(223970) + labelKeyItem + StringTable.Resolve(223987) + labelKeyItem + StringTable.Resolve(224004) + labelKeyItem + StringTable.Resolve(224031);
                }
            }
            sqlQuery += StringTable.Resolve(224050);
            // In offline mode, CodeTables.SpecialCodes are joined with fragment 71681 and inlined
            // into the query.
            if (LicenseManager.IsOffline)
            {
                sqlQuery = sqlQuery + StringTable.Resolve(224202) + string.Join(StringTable.Resolve(71681), CodeTables.SpecialCodes) + StringTable.Resolve(37845);
            }
            sqlQuery += StringTable.Resolve(38755);
            if ((path != "") && (path != StringTable.Resolve(2122)))
            {
                parameters.Add(StringTable.Resolve(1230), path);
                sqlQuery += StringTable.Resolve(224241);
            }
            if ((pageNumber != "") && (pageNumber != StringTable.Resolve(2122)))
            {
                parameters.Add(StringTable.Resolve(1290), pageNumber);
                sqlQuery += StringTable.Resolve(224298);
            }
            // The default of -1 adds no page condition; a non-negative id is written directly into
            // the text.
            if (pageId > -1)
            {
                sqlQuery = sqlQuery + StringTable.Resolve(224460) + pageId.ToString() + StringTable.Resolve(2149);
            }
            if (!code.EndsWith(StringTable.Resolve(18409)))
            {
                sqlQuery += StringTable.Resolve(224495);
            }
            sqlQuery += GetInnerClause();
            sqlQuery += StringTable.Resolve(221758);
            // The header is built after the inner query because its pieces depend on the flags.
            // The final text is header, then fragment 2149, then the inner query.
            string header = StringTable.Resolve(131897);
            if (hasSchemaJoin)
            {
                header = header + StringTable.Resolve(224556) + GetSchemaName() + StringTable.Resolve(224583);
            }
            header = header + StringTable.Resolve(224594) + LicenseManager.ActivationCode.ToLower() + StringTable.Resolve(224629);
            if (hasExtraFilter)
            {
                header += StringTable.Resolve(224656);
            }
            header += StringTable.Resolve(224681);
            if (hasFilterValue)
            {
                header += StringTable.Resolve(224847);
            }
            if (!string.IsNullOrEmpty(comment))
            {
                header += StringTable.Resolve(224866);
            }
            header += GetOuterClause();
            sqlQuery = header + StringTable.Resolve(2149) + sqlQuery;
            // For listed keys already present (two more keys when CheckUpdates is set), values get
            // fragment 65944 on both sides, then fragment 225002 is replaced throughout with
            // 65944. A comment already given a suffix is wrapped again: "abc" plus F becomes F,
            // "abc", F, F.
            if (wrapParameters)
            {
                List<string> wildcardKeys = new List<string> { StringTable.Resolve(3104), StringTable.Resolve(224985), StringTable.Resolve(73387), StringTable.Resolve(73404), StringTable.Resolve(73423), StringTable.Resolve(73442) };
                if (Program.CheckUpdates)
                {
                    wildcardKeys.Add(StringTable.Resolve(73461));
                    wildcardKeys.Add(StringTable.Resolve(73480));
                }
                foreach (string key in wildcardKeys)
                {
                    if (parameters.ContainsKey(key))
                    {
                        parameters[key] = StringTable.Resolve(65944) + parameters[key] + StringTable.Resolve(65944);
                        parameters[key] = parameters[key].Replace(StringTable.Resolve(225002), StringTable.Resolve(65944));
                    }
                }
            }
            // The result is stored in the shared ResultTable before it is bound, so it is set even
            // when no grid is given.
            ResultTable = TableQuery.LoadTable(sqlQuery, StringTable.Resolve(73573), parameters);
            // formatGrid sends comment and code on to the grid helper; otherwise the table is
            // bound directly, but only when grid is not null.
            if (formatGrid)
            {
                DataGridHelper.PopulateGrid(ref grid, ResultTable, false, comment, code);
            }
            else if (grid != null)
            {
                grid.DataSource = ResultTable;
            }
            return ResultTable;
        }
    }
}
