/*
 * Builds database queries from rows of a DataGridView and loads each query's result back into the
 * same grid. BuildRowTable reads a row's code and name cells and fetches range rows for them. It
 * expands every range into one condition per number and stores the filtered query's result in the
 * shared ResultTable. ShowRowDetails sets a caption on a label from a kind letter and the record,
 * then calls BuildRowTable and shows ResultTable, so the table is always filled just before it is
 * read. ExportSelectedCells appends one clause per row of SourceTable, which callers must assign
 * first.
 */
namespace App
{
    internal static class GridExportHelper
    {
        /// <summary>
        /// Read row by row in ExportSelectedCells; nothing here assigns it, so callers must set it
        /// before that method runs.
        /// </summary>
        internal static System.Data.DataTable SourceTable;

        /// <summary>
        /// Shared static result, overwritten by every BuildRowTable call; a second call replaces
        /// the first table before anyone else reads it.
        /// </summary>
        internal static System.Data.DataTable ResultTable;
        /// <summary>
        /// Turns one grid row into a filter of numbered conditions and runs it, leaving the rows in
        /// ResultTable instead of returning them.
        /// </summary>
        internal static void BuildRowTable(ref System.Windows.Forms.DataGridView grid, int rowIndex)
        {
            System.Windows.Forms.DataGridViewCellCollection cells = grid.Rows[rowIndex].Cells;
            string code = cells[StringTable.Resolve(1249)].Value.ToString();
            string name = cells[StringTable.Resolve(51326)].Value.ToString();
            int number = int.Parse(cells[StringTable.Resolve(73144)].Value.ToString());
            // Quotes in code and name are doubled so each value stays inside its quoted literal in
            // the query text.
            System.Data.DataTable rangeTable = DatabaseHelper.ExecuteQuery(StringTable.Resolve(140139) + code.Replace("'", "''") + StringTable.Resolve(140214) + name.Replace("'", "''") + StringTable.Resolve(38050));
            string prefix;
            string suffix;
            // Sorted keys keep the conditions in the order the rows and range values were produced
            // when they are joined below.
            System.Collections.Generic.SortedDictionary<int, string[]> entries = new System.Collections.Generic.SortedDictionary<int, string[]>();
            // Each row takes the next key, and each number in its range takes another: a first row
            // spanning 5 to 7 takes key 0 itself and keys 1, 2 and 3 for the values.
            int index = -1;
            string condition;
            string tail;
            foreach (System.Data.DataRow row in rangeTable.Rows)
            {
                index++;
                string rangeStart = row[StringTable.Resolve(140241)].ToString().Trim();
                string rangeEnd = row[StringTable.Resolve(140256)].ToString().Trim();
                prefix = row[StringTable.Resolve(140267)].ToString();
                suffix = row[StringTable.Resolve(140280)].ToString();
                // A row is expanded only when both bounds differ from the Resolve(3613) value and
                // start is not above end; int.Parse throws on a bound that is not a whole number.
                if (rangeStart != StringTable.Resolve(3613) && rangeEnd != StringTable.Resolve(3613) && int.Parse(rangeStart) <= int.Parse(rangeEnd))
                {
                    int value = int.Parse(rangeStart);
                    // The end bound is inclusive, so 5 to 7 yields three entries, with values 5, 6
                    // and 7, all sharing the same prefix and suffix.
                    while (value <= int.Parse(rangeEnd))
                    {
                        index++;
                        if (!entries.ContainsKey(index))
                        {
                            entries.Add(index, new string[2]);
                        }
                        entries[index][0] = prefix + suffix;
                        entries[index][1] = value.ToString();
                        value++;
                    }
                }
                else
                {
                    // Rows without a usable range get a single entry whose value is the
                    // Resolve(3018) marker rather than a number.
                    if (!entries.ContainsKey(index))
                    {
                        entries.Add(index, new string[2]);
                    }
                    entries[index][0] = prefix + suffix;
                    entries[index][1] = StringTable.Resolve(3018);
                }
            }
            // Starts at the Resolve(3613) value so the check further down can tell whether any
            // clause was appended.
            condition = StringTable.Resolve(3613);
            foreach (System.Collections.Generic.KeyValuePair<int, string[]> entry in entries)
            {
                string[] parts = entry.Value;
                // Entries with a null text or the Resolve(3613) value add nothing to the filter.
                if (parts[0] != StringTable.Resolve(3613) && parts[0] != null)
                {
                    // A marker entry adds a clause on prefix and suffix alone; a numbered entry
                    // also puts its value between the Resolve(140337) and Resolve(140330) pieces.
                    if (parts[1] == StringTable.Resolve(3018))
                    {
                        condition = condition + StringTable.Resolve(140291) + parts[0] + StringTable.Resolve(140330);
                    }
                    else
                    {
                        condition = condition + StringTable.Resolve(140291) + parts[0] + StringTable.Resolve(140337) + parts[1] + StringTable.Resolve(140330);
                    }
                }
            }
            string selectClause = StringTable.Resolve(140378) + StringTable.Resolve(140612) + StringTable.Resolve(140723) + StringTable.Resolve(140834);
            tail = StringTable.Resolve(140941);
            if (condition != StringTable.Resolve(3613))
            {
                // Drops the first four characters of the joined clauses before wrapping them; when
                // no clause was added, the condition part stays at its starting value.
                condition = StringTable.Resolve(141020) + condition.Substring(4, condition.Length - 4) + StringTable.Resolve(141039);
            }
            // The result is only stored, so callers read ResultTable after this call returns.
            ResultTable = DatabaseHelper.ExecuteQuery(selectClause + condition + StringTable.Resolve(141096) + tail);
        }

        /// <summary>
        /// Returns without touching the label or grid when no cell is selected or record is null.
        /// </summary>
        internal static void ExportSelectedCells(ref System.Windows.Forms.DataGridView grid, ref System.Windows.Forms.Label label, string kind, PageRecord5 record)
        {
            if (grid.SelectedCells.Count <= 0 || record == null) { return; }
            string caption = StringTable.Resolve(3613);
            // The kind letter picks a translated caption; a kind matching none of the cases leaves
            // the caption at its Resolve(3613) starting value.
            switch (kind)
            {
                case "u":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18078), false) + StringTable.Resolve(2149);
                    break;
                case "i":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18115), false) + StringTable.Resolve(2149);
                    break;
                case "r":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18150), false) + StringTable.Resolve(2149);
                    break;
                case "m":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18229), false) + StringTable.Resolve(2149);
                    break;
                case "t":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18242), false) + StringTable.Resolve(2149);
                    break;
                case "p":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18251), false) + StringTable.Resolve(2149);
                    break;
                default:
                    if (kind != null && kind == StringTable.Resolve(18331))
                    {
                        caption = Localizer.LookupTranslation(StringTable.Resolve(18177), false) + StringTable.Resolve(2149);
                    }
                    else if (kind != null && kind == StringTable.Resolve(18336))
                    {
                        caption = Localizer.LookupTranslation(StringTable.Resolve(18206), false) + StringTable.Resolve(2149);
                    }
                    break;
            }
            // The label combines the caption, a translated word, the record's table name and its
            // culture, each joined by the Resolve(2149) separator.
            label.Text = caption + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(18341), false) + StringTable.Resolve(2149) + record.TableName + StringTable.Resolve(2149) + record.Culture;
            string query = PageRecord5.BuildBaseQuery(record);
            // Adds one clause per SourceTable row, with Resolve(136802) between clauses and
            // Resolve(38755) after the last; an empty SourceTable leaves the base query unchanged.
            for (int index = 0; index < SourceTable.Rows.Count; index++)
            {
                query = query + StringTable.Resolve(136789) + SourceTable.Rows[index][StringTable.Resolve(141139)]?.ToString() + StringTable.Resolve(42383);
                if (index < SourceTable.Rows.Count - 1)
                {
                    query += StringTable.Resolve(136802);
                }
                else
                {
                    query += StringTable.Resolve(38755);
                }
            }
            System.Data.DataTable table = DatabaseHelper.ExecuteQuery(query);
            // The grid that held the selection is passed back in with the new result.
            DataGridHelper.PopulateGrid(ref grid, table, false, StringTable.Resolve(3613), StringTable.Resolve(3613));
        }

        internal static void ShowRowDetails(ref System.Windows.Forms.DataGridView grid, int rowIndex, ref System.Windows.Forms.Label label, string kind, PageRecord5 record)
        {
            string caption = StringTable.Resolve(3613);
            // Same kind-to-caption mapping as ExportSelectedCells, so a change to one switch has
            // to be repeated in the other.
            switch (kind)
            {
                case "u":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18078), false) + StringTable.Resolve(2149);
                    break;
                case "i":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18115), false) + StringTable.Resolve(2149);
                    break;
                case "r":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18150), false) + StringTable.Resolve(2149);
                    break;
                case "m":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18229), false) + StringTable.Resolve(2149);
                    break;
                case "t":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18242), false) + StringTable.Resolve(2149);
                    break;
                case "p":
                    caption = Localizer.LookupTranslation(StringTable.Resolve(18251), false) + StringTable.Resolve(2149);
                    break;
                default:
                    if (kind != null && kind == StringTable.Resolve(18331))
                    {
                        caption = Localizer.LookupTranslation(StringTable.Resolve(18177), false) + StringTable.Resolve(2149);
                    }
                    else if (kind != null && kind == StringTable.Resolve(18336))
                    {
                        caption = Localizer.LookupTranslation(StringTable.Resolve(18206), false) + StringTable.Resolve(2149);
                    }
                    break;
            }
            // The row's name cell is read here, before BuildRowTable and PopulateGrid work from
            // the grid again.
            label.Text = caption + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(18296), false) + StringTable.Resolve(2149) + record.TableName + StringTable.Resolve(2149) + grid.Rows[rowIndex].Cells[StringTable.Resolve(51326)].Value?.ToString();
            // Must come before the next line, which reads the ResultTable this call fills.
            BuildRowTable(ref grid, rowIndex);
            DataGridHelper.PopulateGrid(ref grid, ResultTable, false, StringTable.Resolve(3613), StringTable.Resolve(3613));
        }
    }
}
