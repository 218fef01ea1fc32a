/*
 * Syncs a table from the remote database into the local one and picks local product queries for
 * the current record key. ExportMissingRows compares rows by a key column. It builds one SQL batch
 * that inserts remote rows missing locally and updates the rest, then runs the batch once.
 * GetLocalizedTable turns RecordHelper.RecordKey into a query against the local database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.Spectro.SpectralData;
using System.Data;

namespace App
{
    internal static class ReportExporter
    {
        internal static void ExportMissingRows()
        {
            // The same query text is run remotely and locally, so both tables share column names.
            string sql = StringTable.Resolve(208835);
            DataTable dtRemote = DatabaseHelper.QueryTable(sql);
            sql = StringTable.Resolve(208835);
            DataTable dtLocal = LocalDatabase.ExecuteQuery(sql);

            // This column is the identity shared by remote and local rows, used for the membership
            // test and the update filter.
            string keyColumn = StringTable.Resolve(1325);
            // The key list is searched linearly for each remote row, and duplicate keys are
            // harmless.
            List<string> localKeys = new List<string>();
            foreach (DataRow drLocal in dtLocal.Rows)
            {
                localKeys.Add(drLocal[keyColumn].ToString());
            }

            // The variable is reused to build the batch, so it has to start empty before rows are
            // appended.
            sql = "";
            string[] extraColumns = new string[]
            {
                StringTable.Resolve(53018),
                StringTable.Resolve(53029),
                StringTable.Resolve(53044),
                StringTable.Resolve(53055),
                StringTable.Resolve(53070),
                StringTable.Resolve(53081),
                StringTable.Resolve(53007)
            };
            // The extra columns are added locally before any statement that writes them runs.
            LocalDatabase.EnsureColumns(StringTable.Resolve(14246), extraColumns, StringTable.Resolve(208872));

            string separator = StringTable.Resolve(71681);
            // The two arrays pair up by index, both holding 14 entries: each update text fragment
            // is followed by the value of the matching column.
            int[] updateTextIds = new int[] { 209148, 209195, 209210, 71770, 71793, 209227, 71816, 71835, 71854, 71877, 71896, 71919, 71938, 209244 };
            int[] updateColumnIds = new int[] { 18657, 26681, 2140, 52520, 73605, 3490, 65558, 53018, 53029, 53044, 53055, 53070, 53081, 53007 };

            foreach (DataRow drRemote in dtRemote.Rows)
            {
                // A key not found locally means the row is new and needs an insert; any other row
                // gets an update.
                if (localKeys.IndexOf(drRemote[keyColumn].ToString()) < 0)
                {
                    sql += StringTable.Resolve(208897);
                    // The first eight values go in a fixed order, some trimmed. The seven extra
                    // columns follow, each separated by the same separator.
                    sql = sql + StringTable.Resolve(209127)
                        + EscapeLiteral(drRemote[StringTable.Resolve(18657)].ToString().Trim()) + separator
                        + EscapeLiteral(drRemote[keyColumn].ToString().Trim()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(26681)]?.ToString()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(2140)].ToString().Trim()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(52520)]?.ToString()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(73605)]?.ToString()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(3490)]?.ToString()) + separator
                        + EscapeLiteral(drRemote[StringTable.Resolve(65558)]?.ToString());
                    foreach (string column in extraColumns)
                    {
                        sql += separator + EscapeLiteral(drRemote[column]?.ToString());
                    }
                    sql += StringTable.Resolve(71688);
                }
                else
                {
                    // Each pair appends a text fragment and then the trimmed value of the matching
                    // column.
                    for (int i = 0; i < updateTextIds.Length; i++)
                    {
                        sql += StringTable.Resolve(updateTextIds[i]) + EscapeLiteral(drRemote[StringTable.Resolve(updateColumnIds[i])].ToString().Trim());
                    }
                    // The update is limited to the current row by its key value.
                    sql += StringTable.Resolve(71980) + EscapeLiteral(drRemote[keyColumn].ToString()) + StringTable.Resolve(38961);
                }
            }
            // All inserts and updates run as a single statement string, so no local change happens
            // until the whole loop has finished.
            LocalDatabase.ExecuteStatement(sql);
        }

        /// <summary>
        /// Doubles single quotes so the value stays one SQL string literal, and maps null to an
        /// empty string; O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Runs the same query as the sync, but through the remote helper.
        /// </summary>
        internal static DataTable LoadTable()
        {
            return DatabaseHelper.ExecuteQuery(StringTable.Resolve(208835));
        }

        /// <summary>
        /// Chooses the query from the record key and runs it on the local database.
        /// </summary>
        internal static DataTable GetLocalizedTable()
        {
            string sql = "";
            // When a current page exists, the lower-cased key picks one of the fixed queries; a
            // key that matches none leaves the query text empty.
            if (AppState.CurrentPageExists())
            {
                // Lower-casing makes this branch case-insensitive, unlike the literal comparisons
                // in the else branch below.
                string strKey = RecordHelper.RecordKey.ToLower();
                if (strKey == StringTable.Resolve(209265))
                    sql = StringTable.Resolve(209307);
                else if (strKey == StringTable.Resolve(209270))
                    sql = StringTable.Resolve(209487);
                else if (strKey == StringTable.Resolve(209300))
                    sql = StringTable.Resolve(209667);
                else if (strKey == StringTable.Resolve(209275))
                    sql = StringTable.Resolve(209849);
                else if (strKey == StringTable.Resolve(209280))
                    sql = StringTable.Resolve(210057);
                else if (strKey == StringTable.Resolve(18331))
                    sql = StringTable.Resolve(210265);
                else if (strKey == StringTable.Resolve(209290))
                    sql = StringTable.Resolve(210445);
                else if (strKey == StringTable.Resolve(209285))
                    sql = StringTable.Resolve(210655);
                else if (strKey == StringTable.Resolve(103745) || strKey == StringTable.Resolve(103750))
                    sql = StringTable.Resolve(210835);
                else if (strKey == StringTable.Resolve(103740))
                    sql = StringTable.Resolve(210989);
                else if (strKey == StringTable.Resolve(209295))
                    sql = StringTable.Resolve(211116);
            }
            else
            {
                // "MF" gets its own query tail, and the key is inserted without quote doubling.
                if (RecordHelper.RecordKey == "MF")
                    sql = "select * from Product where Product.SubstrateCategoryCD='" + RecordHelper.RecordKey + StringTable.Resolve(211243);
                else
                {
                    string strSubstrateCategoryCD = RecordHelper.RecordKey;
                    // "BOPP" is stored under the category code "BR", so it is swapped before the
                    // query is built.
                    if (RecordHelper.RecordKey == "BOPP")
                    { strSubstrateCategoryCD = "BR"; }
                    sql = "select * from Product where Product.SubstrateCategoryCD='" + (strSubstrateCategoryCD ?? "").Replace("'", "''") + "' ";
                }
            }

            return LocalDatabase.ExecuteQuery(sql);
        }
    }
}
