/*
 * Reads records for the current report's user from SQLite through SqliteDatabase3, building each
 * query from StringTable fragments. The report's user name is joined into the SQL text, and filter
 * values go in a parameter dictionary. The plain loaders run one fixed query and blank out empty
 * cells in a single column. The filtered loaders pick one of two fragments for each optional
 * filter and add that filter's parameter only when it is non-empty; three of them then rewrite a
 * display column, fill the sort column, sort and rebuild the table. GetSummaryLines stores its
 * normalized filters in the fields that the search-term checks read, so those checks see only the
 * values from the latest summary call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace App
{
    /// <summary>
    /// Wraps one CostReport, whose UserName, Basis, GetBasisLabel and Scenario shape the queries;
    /// every load and summary call on an instance uses that same report.
    /// </summary>
    internal class RecordGateway
    {
        internal DataTable ResultTable;
        internal DataTable DetailTable;
        internal DataTable SummaryTable;

        /// <summary>
        /// Set once in the constructor and read by every query for UserName, so a null report fails
        /// on the first load rather than at construction.
        /// </summary>
        private CostReport report;

        /// <summary>
        /// These four start empty and are overwritten only by GetSummaryLines; IsKnownSearchTerm
        /// and IsSecondarySearchTerm test SearchTerm, so calling them before any summary call tests
        /// an empty term.
        /// </summary>
        internal String Category = "";
        internal String SearchTerm = "";
        internal String Status = "";
        internal String Kind = "";

        internal RecordGateway(CostReport report)
        {
            this.report = report;
        }

        /// <summary>
        /// 检测树脂是否在例外范围内
        /// </summary>
        /// <returns></returns>
        internal bool IsKnownSearchTerm()
        {
            //(1)、PVC软( PVC-S )、PVC硬(PVC-H)、PU-H1 (杂物部件)、PU-H2(五金部件)、PU-H3(线束部件)、PU-S ( PU软 )树脂匹配NL303B基体(质量分数)：120.00
            List<string> ar = new string[] { StringTable.Resolve(65653), StringTable.Resolve(65653), StringTable.Resolve(65670), StringTable.Resolve(65685), StringTable.Resolve(65696), StringTable.Resolve(65709), StringTable.Resolve(65722) }.ToList().ConvertAll(s => s.ToLower());
            // Both the list entries and SearchTerm are lower-cased first, so a term that differs
            // only in letter case still matches; the same resolved entry appears twice in the
            // list, which does not change the result because one hit from IndexOf is enough.
            return ar.IndexOf(this.SearchTerm.ToLower()) > -1;
        }

        /// <summary>
        /// 检测树脂是否在例外范围内
        /// </summary>
        /// <returns></returns>
        internal bool IsSecondarySearchTerm()
        {
            //(2)、HPS、SAS、EPS、GPPS、PP、SAN树脂匹配MM01基体(质量分数)：100.00
            List<string> ar = new string[] { StringTable.Resolve(22803), StringTable.Resolve(65741), StringTable.Resolve(65758), StringTable.Resolve(65771), StringTable.Resolve(65794), StringTable.Resolve(65803) }.ToList().ConvertAll(s => s.ToLower());
            // Same case-insensitive membership test as above, against a separate list of six
            // resolved entries.
            return ar.IndexOf(this.SearchTerm.ToLower()) > -1;
        }

        /// <summary>
        /// Returns the base record set for the user, narrowed by the report basis when one is set
        /// and by an extra fixed condition when includeExtra is true; rows then get a
        /// scenario-dependent value rewrite and empty-cell clearing.
        /// </summary>
        internal DataTable LoadRecords(bool includeExtra)
        {
            // The base text ends with the user name, so every condition fragment below is appended
            // after it.
            String sql = StringTable.Resolve(65820) + report.UserName;
            Dictionary<String, String> parameters = new Dictionary<String, string>();
            Boolean firstCondition = true;
            if (report.Basis != "")
            {
                // Tracks whether a condition has been written yet, so the includeExtra branch
                // knows which joining fragment to use.
                firstCondition = false;
                sql += StringTable.Resolve(65891);
                string basisCode = TypeNameMapper.NormalizeCode(report.GetBasisLabel());
                // The bound value is a resolved prefix followed by the normalized basis code, so
                // the query compares against the combined string and not the bare label.
                parameters.Add(StringTable.Resolve(3490), StringTable.Resolve(65944) + basisCode);
            }
            if (includeExtra)
            {
                // Example: Basis empty and includeExtra true gives the first fragment; Basis set
                // and includeExtra true gives the second, because the basis clause already opened
                // the condition list.
                if (firstCondition == true) { sql += StringTable.Resolve(42352); }
                else { sql += StringTable.Resolve(42367); }
                sql += StringTable.Resolve(65947);
                parameters.Add(StringTable.Resolve(65992), StringTable.Resolve(65999));
            }
            // The closing fragment goes on only after every optional condition, so it always ends
            // the statement.
            sql += StringTable.Resolve(66008);
            DataTable table = SqliteDatabase3.Query(sql, parameters);
            // For scenarios in the code pair set, any row whose value in this column matches the
            // resolved token after lower-casing is rewritten in place to the replacement value
            // before the table is returned.
            if (CodeTables.IsCodePairMember(report.Scenario))
            {
                foreach (DataRow x in table.Rows)
                {
                    if (x[StringTable.Resolve(2965)].ToString().ToLower() == StringTable.Resolve(32885)) { x[StringTable.Resolve(2965)] = StringTable.Resolve(53002); }
                }
            }
            // Turns blank or whitespace-only cells in this column, including DBNull, into empty
            // strings; the returned flag is not used.
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(2965));
            return table;
        }
        internal DataTable LoadAll()
        {
            // One fixed query for the user with no parameters; empty cells are then cleared in a
            // different column than in LoadRecords.
            DataTable table = SqliteDatabase3.Query(StringTable.Resolve(66043) + report.UserName + StringTable.Resolve(66112));
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(2996));
            return table;
        }
        internal DataTable SearchRecords(String searchTerm,
            String category, String owner = "")
        {
            // NormalizeValue passes any value through unchanged, so a null searchTerm or category
            // reaches Trim below and throws NullReferenceException.
            searchTerm = NormalizeValue(searchTerm);
            category = NormalizeValue(category);
            String ownerFilter = "";
            if (owner != null)
            {
                // The owner filter fragment is added only when the lower-cased owner contains the
                // resolved token; a null owner, or the default empty owner, adds nothing.
                if (owner.ToLower().Contains(StringTable.Resolve(66145)))
                {
                    ownerFilter = StringTable.Resolve(66154);
                }
            }
            // The two parameter placeholders for search term and category are always in this text;
            // the owner fragment sits between them and the closing fragment.
            string sql =
                    StringTable.Resolve(66043) + report.UserName + StringTable.Resolve(66273) + ownerFilter + StringTable.Resolve(66112);
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            // This repeats the test used for ownerFilter so that the three extra parameters are
            // supplied exactly when their fragment is in the SQL; the two tests must be changed
            // together.
            if (owner != null)
            {
                if (owner.ToLower().Contains(StringTable.Resolve(66145)))
                {
                    parameters.Add(StringTable.Resolve(66384), StringTable.Resolve(66391));
                    parameters.Add(StringTable.Resolve(66414), StringTable.Resolve(66423));
                    parameters.Add(StringTable.Resolve(66446), StringTable.Resolve(66455));
                }
            }

            DataTable result = SqliteDatabase3.Query(sql, parameters);
            Boolean cleared = ClearEmptyValues(ref result, StringTable.Resolve(2996));
            return result;
        }
        internal DataTable LoadByStatus()
        {
            // Fixed per-user query; empty cells are cleared in the column used by the status-based
            // views.
            DataTable table = SqliteDatabase3.Query(StringTable.Resolve(66492) + report.UserName + StringTable.Resolve(66565));
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(3005));
            return table;
        }
        internal DataTable LoadByStatusFiltered(String searchTerm,
               String category, String status)
        {
            searchTerm = NormalizeValue(searchTerm);
            category = NormalizeValue(category);
            status = NormalizeValue(status);
            // Unlike the grouped loaders, this text has no optional parts, so all three parameters
            // are bound even when a value is empty.
            string sql =
                   StringTable.Resolve(66492) + report.UserName + StringTable.Resolve(66602);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            parameters.Add(StringTable.Resolve(2996), status.Trim());
            DataTable result = SqliteDatabase3.Query(sql, parameters);
            Boolean cleared = ClearEmptyValues(ref result, StringTable.Resolve(3005));
            return result;
        }
        internal DataTable LoadByCategory()
        {
            DataTable table = SqliteDatabase3.Query(StringTable.Resolve(66798) + report.UserName + StringTable.Resolve(66875));
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(3127));
            return table;
        }
        /// <summary>
        /// Builds a grouped query keyed on sortColumn, binds the optional status and kind filters
        /// only when given, then rewrites the display column and returns a new table sorted by
        /// sortColumn.
        /// </summary>
        internal DataTable LoadByCategoryFiltered(String category,
            String searchTerm, String status,
            String kind)
        {
            category = NormalizeValue(category);
            searchTerm = NormalizeValue(searchTerm);
            status = NormalizeValue(status);
            kind = NormalizeValue(kind);
            String sortColumn = StringTable.Resolve(3127);
            // sortColumn is spliced into the text in several places, so the same query skeleton
            // serves the kind and region loaders with only this name changed.
            String sql = StringTable.Resolve(66916) + sortColumn + StringTable.Resolve(66955) + sortColumn + StringTable.Resolve(66970);
            sql = sql + StringTable.Resolve(66983) + report.UserName + StringTable.Resolve(67006);
            sql = sql + StringTable.Resolve(67019) + report.UserName + StringTable.Resolve(67058);
            sql = sql + StringTable.Resolve(67071) + sortColumn + StringTable.Resolve(67122);
            sql += StringTable.Resolve(67129);
            // Each optional filter chooses between a fragment that uses a placeholder and one that
            // does not; the placeholder version must pair with the matching parameter added
            // further down.
            if (status != "")
            {
                sql += StringTable.Resolve(67248);
            }
            else { sql += StringTable.Resolve(67301); }

            if (kind != "")
            {
                sql += StringTable.Resolve(67392);
            }
            else { sql += StringTable.Resolve(67453); }

            sql = sql + StringTable.Resolve(67552) + sortColumn + StringTable.Resolve(38866);

            // Search term and category are always bound; status and kind are bound under the same
            // non-empty tests used when choosing fragments, so placeholders and parameters stay
            // matched.
            Dictionary<String, String> parameters = new Dictionary<String, string>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            if (status != "")
            {
                parameters.Add(StringTable.Resolve(2996), status.Trim());
            }
            if (kind != "")
            {
                parameters.Add(StringTable.Resolve(3005), kind.Trim());
            }
            DataTable result = SqliteDatabase3.Query(sql, parameters);
            // Example: a row with the prefix column "A" and display column "B" ends with "A", the
            // separator, then "B"; a DBNull cell gives an empty string from ToString, so a missing
            // prefix leaves just the separator and "B". The sort column is then overwritten with
            // the prefix value.
            for (Int32 i = 0; i < result.Rows.Count; i++)
            {
                result.Rows[i][StringTable.Resolve(3104)] = result.Rows[i][StringTable.Resolve(1325)]?.ToString() + StringTable.Resolve(2149) + result.Rows[i][StringTable.Resolve(3104)]?.ToString();
                result.Rows[i][sortColumn] = result.Rows[i][StringTable.Resolve(1325)];
            }
            // The sort runs on the default view and ToTable builds a new table in view order, so
            // the rewritten rows are returned in that order rather than in query order.
            DataView view = result.DefaultView;
            view.Sort = sortColumn + StringTable.Resolve(67579);
            result = view.ToTable();
            // Runs on the rebuilt, sorted table, so the clearing applies to the table the caller
            // receives.
            Boolean cleared = ClearEmptyValues(ref result, StringTable.Resolve(3104));
            return result;
        }
        internal DataTable LoadByKind()
        {
            DataTable table = SqliteDatabase3.Query(StringTable.Resolve(67588) + report.UserName + StringTable.Resolve(67665));
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(3144));
            return table;
        }
        /// <summary>
        /// Same steps as LoadByCategoryFiltered, with sortColumn swapped and one more optional
        /// filter on categoryCode.
        /// </summary>
        internal DataTable LoadByKindFiltered(String category, String searchTerm,
            String status, String kind, String categoryCode)
        {
            category = NormalizeValue(category);
            searchTerm = NormalizeValue(searchTerm);
            status = NormalizeValue(status);
            kind = NormalizeValue(kind);
            categoryCode = NormalizeValue(categoryCode);
            String sortColumn = StringTable.Resolve(3144);
            String sql = StringTable.Resolve(66916) + sortColumn + StringTable.Resolve(66955) + sortColumn + StringTable.Resolve(66970);
            sql = sql + StringTable.Resolve(66983) + report.UserName + StringTable.Resolve(67006);
            sql = sql + StringTable.Resolve(67019) + report.UserName + StringTable.Resolve(67058);
            sql = sql + StringTable.Resolve(67071) + sortColumn + StringTable.Resolve(67122);
            sql += StringTable.Resolve(67129);
            if (status != "")
            {
                sql += StringTable.Resolve(67248);
            }
            else { sql += StringTable.Resolve(67301); }

            if (kind != "")
            {
                sql += StringTable.Resolve(67392);
            }
            else { sql += StringTable.Resolve(67453); }
            // When categoryCode is empty the fragment without a placeholder is used, and no
            // parameter for it is added below.
            if (categoryCode != "")
            {
                sql += StringTable.Resolve(67706);
            }
            else { sql += StringTable.Resolve(67775); }
            sql = sql + StringTable.Resolve(67552) + sortColumn + StringTable.Resolve(38866);

            Dictionary<String, String> parameters = new Dictionary<String, string>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            if (status != "")
            {
                parameters.Add(StringTable.Resolve(2996), status.Trim());
            }
            if (kind != "")
            {
                parameters.Add(StringTable.Resolve(3005), kind.Trim());
            }
            if (categoryCode != "")
            {
                // The parameter name is the column name used as the sort column in
                // LoadByCategoryFiltered, so the filter refers to that same field.
                parameters.Add(StringTable.Resolve(3127), categoryCode.Trim());
            }
            DataTable result = SqliteDatabase3.Query(sql, parameters);
            for (Int32 i = 0; i < result.Rows.Count; i++)
            {
                result.Rows[i][StringTable.Resolve(3104)] = result.Rows[i][StringTable.Resolve(1325)]?.ToString() + StringTable.Resolve(2149) + result.Rows[i][StringTable.Resolve(3104)]?.ToString();
                result.Rows[i][sortColumn] = result.Rows[i][StringTable.Resolve(1325)];
            }
            DataView view = result.DefaultView;
            view.Sort = sortColumn + StringTable.Resolve(67579);
            result = view.ToTable();
            Boolean cleared = ClearEmptyValues(ref result, StringTable.Resolve(3104));
            return result;
        }
        internal DataTable LoadByRegion()
        {
            DataTable table = SqliteDatabase3.Query(StringTable.Resolve(67882) + report.UserName + StringTable.Resolve(67957));
            Boolean cleared = ClearEmptyValues(ref table, StringTable.Resolve(3161));
            return table;
        }
        /// <summary>
        /// Same pattern again with both categoryCode and kindCode as optional filters; this view
        /// uses its own fragments for the select ending and the status and kind conditions instead
        /// of the ones shared by the other two grouped loaders.
        /// </summary>
        internal DataTable LoadByRegionFiltered(String category, String searchTerm,
            String status, String kind, String categoryCode, String kindCode)
        {
            category = NormalizeValue(category);
            searchTerm = NormalizeValue(searchTerm);
            status = NormalizeValue(status);
            kind = NormalizeValue(kind);
            categoryCode = NormalizeValue(categoryCode);
            kindCode = NormalizeValue(kindCode);
            String sortColumn = StringTable.Resolve(3161);
            String sql = StringTable.Resolve(66916) + sortColumn + StringTable.Resolve(66955) + sortColumn + StringTable.Resolve(67996);
            sql = sql + StringTable.Resolve(66983) + report.UserName + StringTable.Resolve(67006);
            sql = sql + StringTable.Resolve(67019) + report.UserName + StringTable.Resolve(67058);
            sql = sql + StringTable.Resolve(67071) + sortColumn + StringTable.Resolve(67122);
            sql += StringTable.Resolve(67129);
            if (status != "")
            {
                sql += StringTable.Resolve(68007);
            }
            else { sql += StringTable.Resolve(68048); }

            if (kind != "")
            {
                sql += StringTable.Resolve(68127);
            }
            else { sql += StringTable.Resolve(68176); }
            if (categoryCode != "")
            {
                sql += StringTable.Resolve(67706);
            }
            else { sql += StringTable.Resolve(67775); }
            // kindCode gets a placeholder fragment only when non-empty, matching the conditional
            // parameter added below.
            if (kindCode != "")
            {
                sql += StringTable.Resolve(68287);
            }
            else { sql += StringTable.Resolve(68356); }
            sql = sql + StringTable.Resolve(67552) + sortColumn + StringTable.Resolve(38866);

            Dictionary<String, String> parameters = new Dictionary<String, string>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            if (status != "")
            {
                parameters.Add(StringTable.Resolve(2996), status.Trim());
            }
            if (kind != "")
            {
                parameters.Add(StringTable.Resolve(3005), kind.Trim());
            }
            if (kindCode != "")
            {
                parameters.Add(StringTable.Resolve(3144), kindCode.Trim());
            }
            if (categoryCode != "")
            {
                parameters.Add(StringTable.Resolve(3127), categoryCode.Trim());
            }
            DataTable result = SqliteDatabase3.Query(sql, parameters);
            // Same display rewrite and sort-column fill as the other grouped loaders, done before
            // sorting so the sort uses the copied values.
            for (Int32 i = 0; i < result.Rows.Count; i++)
            {
                result.Rows[i][StringTable.Resolve(3104)] = result.Rows[i][StringTable.Resolve(1325)]?.ToString() + StringTable.Resolve(2149) + result.Rows[i][StringTable.Resolve(3104)]?.ToString();
                result.Rows[i][sortColumn] = result.Rows[i][StringTable.Resolve(1325)];
            }
            DataView view = result.DefaultView;
            view.Sort = sortColumn + StringTable.Resolve(67579);
            result = view.ToTable();
            Boolean cleared = ClearEmptyValues(ref result, StringTable.Resolve(3104));
            return result;
        }
        /// <summary>
        /// 0、半光泽处方序号 1、半光泽处方名称
        /// </summary>
        internal List<String> GetSummaryLines(String searchTerm, String category,
            String status, String kind, String kindCode, String regionCode, String categoryCode)
        {
            // Every filter is normalized here and copied into fields before the query runs, so the
            // fields change even when no row is found.
            category = NormalizeValue(category);
            searchTerm = NormalizeValue(searchTerm);
            status = NormalizeValue(status);
            kind = NormalizeValue(kind);
            kindCode = NormalizeValue(kindCode);
            regionCode = NormalizeValue(regionCode);
            categoryCode = NormalizeValue(categoryCode);
            this.SearchTerm = searchTerm;
            this.Category = category;
            this.Status = status;
            this.Kind = kind;
            List<String> lines = new List<String>();
            // Each of the five optional filters appends either a placeholder fragment or its own
            // alternative, several of which differ from those used by the loaders above.
            String sql = StringTable.Resolve(68475) + report.UserName + StringTable.Resolve(68514);
            if (status != "")
            {
                sql += StringTable.Resolve(67248);
            }
            else { sql += StringTable.Resolve(68648); }

            if (kind != "")
            {
                sql += StringTable.Resolve(67392);
            }
            else { sql += StringTable.Resolve(68790); }
            if (kindCode != "")
            {
                sql += StringTable.Resolve(68287);
            }
            else { sql += StringTable.Resolve(68944); }
            if (regionCode != "")
            {
                sql += StringTable.Resolve(69098);
            }
            else { sql += StringTable.Resolve(69163); }
            if (categoryCode != "")
            {
                sql += StringTable.Resolve(67706);
            }
            else { sql += StringTable.Resolve(69311); }
            Dictionary<String, String> parameters = new Dictionary<String, string>();
            parameters.Add(StringTable.Resolve(2965), searchTerm.Trim());
            parameters.Add(StringTable.Resolve(3863), category.Trim());
            if (status != "")
            {
                parameters.Add(StringTable.Resolve(2996), status.Trim());
            }
            if (kind != "")
            {
                parameters.Add(StringTable.Resolve(3005), kind.Trim());
            }
            if (kindCode != "")
            {
                parameters.Add(StringTable.Resolve(3144), kindCode.Trim());
            }
            if (categoryCode != "")
            {
                parameters.Add(StringTable.Resolve(3127), categoryCode.Trim());
            }
            if (regionCode != "")
            {
                parameters.Add(StringTable.Resolve(3161), regionCode.Trim());
            }
            // Only the first row is read; any further rows are ignored.
            DataTable result = SqliteDatabase3.Query(sql, parameters);
            // An empty result leaves the list empty, so callers get zero lines instead of an
            // exception.
            if (result.Rows.Count > 0)
            {
                lines.Add(result.Rows[0][StringTable.Resolve(69465)].ToString());
                lines.Add(result.Rows[0][StringTable.Resolve(69494)].ToString());
                // With the startup option on, two fixed strings take the third and fourth places
                // in place of the row's own values, so the list keeps the same positions either
                // way.
                if (StartupConfig.IsOldFormulaPopupEnabled())
                {
                    lines.Add(StringTable.Resolve(3018));
                    lines.Add(StringTable.Resolve(69523));
                }
                else
                {
                    lines.Add(result.Rows[0][StringTable.Resolve(69530)].ToString());
                    lines.Add(result.Rows[0][StringTable.Resolve(69569)].ToString());
                }
                // A fifth line is added only if the result has this column and its value differs
                // from the resolved comparison string, so the list holds four or five entries when
                // a row exists.
                if (result.Columns.Contains(StringTable.Resolve(69608)))
                {
                    if (result.Rows[0][StringTable.Resolve(69608)].ToString() != StringTable.Resolve(3018))
                    {
                        if (result.Rows[0][StringTable.Resolve(69608)].ToString() != StringTable.Resolve(3018))
                        {
                            lines.Add(result.Rows[0][StringTable.Resolve(69608)].ToString());
                        }
                    }
                }
            }
            return lines;
        }
        /// <summary>
        /// Walks every row and writes an empty string into the named column wherever its text,
        /// after trimming, is empty, which covers DBNull and whitespace-only cells; it returns true
        /// if any cell was written. The table is changed in place and the ref parameter is never
        /// reassigned. A missing column name throws from the row indexer.
        /// </summary>
        internal Boolean ClearEmptyValues(ref DataTable table, string columnName)
        {
            Boolean changed = false;
            foreach (DataRow row in table.Rows)
            {
                if (row[columnName].ToString().Trim() == "")
                {
                    row[columnName] = "";
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Returns the argument unchanged in every case, including null; an empty input returns a
        /// new empty literal, which compares equal to the input.
        /// </summary>
        private String NormalizeValue(String value)
        {
            if (value == "")
            {
                return "";
            }
            return value;
        }
    }
}
