/*
 * Maps one SQLite row of four values to and from a FormulaRecord, and merges per-id report tables
 * for a page. CanSave reads a row into the fields and GetColumnValues writes them back under the
 * same resolved column names, so a record round-trips through both. The static loaders append a
 * numeric id to a resolved SQL prefix and pass it to SqliteBaseModel.FetchList. The two table
 * builders walk one of a page's record lists and filter it by category. They call
 * ReportQuery.LoadReport once per distinct id and merge each later non-empty table into the first
 * one loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;

using RallaFen.DAO.MVC;

namespace App
{
    internal class FormulaRecord : SqliteBaseModel
    {
        /// <summary>
        /// The ids stay at -1 and Category at "" until CanSave fills them from a row.
        /// </summary>
        internal int FormulaId = -1;
        internal int ModuleId = -1;
        internal string Category = "";

        public FormulaRecord()
        {
            Key2 = StringTable.Resolve(117330);
        }
        internal FormulaRecord(SqliteDatabase dataAccess) : base((DataAccessBase)dataAccess)
        {
            Key2 = StringTable.Resolve(117330);
        }

        /// <summary>
        /// Returns false only for a null row, which leaves the fields untouched; any other row is
        /// copied field by field through ToInt and ToText, and the result is true.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null) { return false; }
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            FormulaId = ToInt(row[StringTable.Resolve(129714)]);
            ModuleId = ToInt(row[StringTable.Resolve(129747)]);
            Category = ToText(row[StringTable.Resolve(2996)]);
            return true;
        }

        internal FormulaRecord Clone()
        {
            // The copy is built with the parameterless constructor, not the one that takes a
            // database.
            return new FormulaRecord() { Id2 = Id2, FormulaId = FormulaId, ModuleId = ModuleId, Category = Category };
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object> { { StringTable.Resolve(2175), Id2 }, { StringTable.Resolve(129714), FormulaId }, { StringTable.Resolve(129747), ModuleId }, { StringTable.Resolve(2996), Category } };
        }

        internal static List<FormulaRecord> LoadByModule(DataAccessBase dataAccess, int moduleId)
        {
            // The id is appended as text, so the query for module 12 ends in the digits 12; no
            // parameters are passed.
            string sql = StringTable.Resolve(129778) + moduleId.ToString();
            return SqliteBaseModel.FetchList<FormulaRecord>((DataAccessBase)Program.PrimaryFlags, sql, null);
        }

        internal static List<FormulaRecord> LoadByGroup(DataAccessBase dataAccess, int groupId)
        {
            string sql = StringTable.Resolve(129891) + groupId.ToString();
            return SqliteBaseModel.FetchList<FormulaRecord>((DataAccessBase)Program.PrimaryFlags, sql, null);
        }

        internal static DataTable BuildTableByCategory(DataAccessBase dataAccess, string category, PageRecord5 page)
        {
            DataTable result = null;
            List<int> moduleIds = new List<int>();
            // A record is skipped when its category differs, unless the filter equals the resolved
            // value 18319, which lets every record through. Each ModuleId is loaded once, so
            // modules 5, 5 and 7 give two LoadReport calls.
            foreach (FormulaRecord record in page.SecondaryButtons)
            {
                // Both sides are lowercased and trimmed, so " Abc" matches "abc".
                if (record.Category.ToLower().Trim() != category.ToLower().Trim() && category.ToLower().Trim() != StringTable.Resolve(18319))
                {
                    continue;
                }
                if (!moduleIds.Contains(record.ModuleId))
                {
                    moduleIds.Add(record.ModuleId);
                    ReportQuery query = new ReportQuery();
                    DataTable table = query.LoadReport(null, "", "", "", "", "", "", "", "", "", false, false, StringTable.Resolve(2122), "", "", false, record.ModuleId, true, true);
                    if (result == null)
                    {
                        // The first table is kept even if it has no rows; later tables are merged
                        // only when they have rows.
                        result = table;
                    }
                    else if (table.Rows.Count != 0)
                    {
                        result.Merge(table);
                    }
                }
            }
            // Null when no record passes the filter.
            return result;
        }

        internal static DataTable BuildTableById(DataAccessBase dataAccess, string category, PageRecord5 page)
        {
            DataTable result = null;
            List<int> formulaIds = new List<int>();
            // The FormulaId is marked as seen before the category check. If its first record fails
            // the filter, a later record with the same id and a matching category is still
            // skipped.
            foreach (FormulaRecord record in page.MainButtons)
            {
                if (formulaIds.Contains(record.FormulaId))
                {
                    continue;
                }
                formulaIds.Add(record.FormulaId);
                if (record.Category.ToLower().Trim() == category.ToLower().Trim() || category.ToLower().Trim() == StringTable.Resolve(18319))
                {
                    ReportQuery query = new ReportQuery();
                    DataTable table = query.LoadReport(null, "", "", "", "", "", "", "", "", "", false, false, StringTable.Resolve(2122), "", "", false, record.FormulaId, true, true);
                    if (result == null)
                    {
                        result = table;
                    }
                    else if (table != null && table.Rows.Count > 0)
                    {
                        // Column types are set on an empty copy before Merge, which needs each shared
                        // column's type to agree with the result table. The first table is kept as loaded.
                        DataTable typed = table.Clone();
                        // Clone copies the columns but no rows. DataColumn.DataType can only be
                        // changed while a table holds no data, so the types are set here, before
                        // any row is loaded.
                        if (table.Columns.Contains(StringTable.Resolve(130002)))
                        {
                            typed.Columns[StringTable.Resolve(130002)].DataType = typeof(string);
                        }
                        if (table.Columns.Contains(StringTable.Resolve(130029)))
                        {
                            typed.Columns[StringTable.Resolve(130029)].DataType = typeof(string);
                        }
                        if (table.Columns.Contains(StringTable.Resolve(17376)))
                        {
                            typed.Columns[StringTable.Resolve(17376)].DataType = typeof(long);
                        }
                        foreach (DataRow row in table.Rows)
                        {
                            // With acceptChanges true, LoadDataRow converts each value to the new
                            // column type and leaves the row marked unchanged.
                            typed.LoadDataRow(row.ItemArray, true);
                        }
                        // Merge also adds any column that the result table lacks.
                        result.Merge(typed);
                    }
                }
            }
            // Null when MainButtons is empty or no record matches the category.
            return result;
        }
    }
}
