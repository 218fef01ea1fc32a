using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App
{
    /// <summary>
    /// Copies data tables and turns them into separated text (one line per row, the first line
    /// holding the column names) and back, or into lists of cell strings.
    /// </summary>
    static class DataTableConverter
    {
        internal static DataTable CloneTable(DataTable table)
        {
            return table.Copy();
        }

        internal static DataTable FromXml(string text, string separator)
        {
            DataTable table = new DataTable();
            string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                return table;
            }
            foreach (string name in lines[0].Split(new string[] { separator }, StringSplitOptions.None))
            {
                table.Columns.Add(name);
            }
            for (int i = 1; i < lines.Length; i++)
            {
                table.Rows.Add(lines[i].Split(new string[] { separator }, StringSplitOptions.None));
            }
            return table;
        }

        internal static string ToXml(DataTable table, string separator)
        {
            return string.Join("\r\n", ToStringLists(table, true).Select(row => string.Join(separator, row)));
        }

        /// <summary>
        /// With includeHeader the first list holds the column names.
        /// </summary>
        internal static List<List<string>> ToStringLists(DataTable table, bool includeHeader)
        {
            List<List<string>> rows = new List<List<string>>();
            if (includeHeader)
            {
                rows.Add(table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList());
            }
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row.ItemArray.Select(value => value.ToString()).ToList());
            }
            return rows;
        }
    }
}
