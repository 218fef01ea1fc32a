/*
 * Runs data queries for page records and renumbers them in the Program.PrintFlags database. The
 * fetch methods build SQL by joining resolved fragments with a page id. RenumberItems is a fixed
 * sequence: first it gives pages new negative ids, then it rebuilds project, title and period
 * records from those ids. Each rebuild step runs one statement before its inserts.
 */
using System;
using System.Collections.Generic;
using RallaFen.DAO.MVC;

namespace App
{
    class ItemRepository
    {
        internal static List<PageRecord4> GetEntityRecords(DataAccessBase dataAccess, PageRecord5 criteria)
        {
            List<PageRecord4> list = new List<PageRecord4>();
            string cmd = StringTable.Resolve(142488) + criteria.PageId.ToString() + StringTable.Resolve(142670);
            return SqliteBaseModel.FetchList<PageRecord4>(dataAccess, cmd, null);
        }

        internal static List<PageRecord5> GetItemsByIds(DataAccessBase dataAccess, PageRecord5 criteria)
        {
            return SqliteBaseModel.FetchList<PageRecord5>(dataAccess, StringTable.Resolve(142705) + criteria.PageId.ToString() + StringTable.Resolve(142782) + string.Join(StringTable.Resolve(71681), CodeTables.CompoundCodes) + StringTable.Resolve(142827), null);
        }

        /// <summary>
        /// Runs the same query on both sources and reads one column from the first row of each. It
        /// returns -1 if either source gives no rows. Otherwise it returns the larger value.
        /// Example: 7 and 12 give 12. A value that does not parse counts as 0, because TryParse
        /// sets its out value to 0 when it fails.
        /// </summary>
        internal static int GetMaxSequenceNumber(DataAccessBase first, DataAccessBase second)
        {
            System.Data.DataTable dataTable = first.Query(StringTable.Resolve(142868), null);
            if (dataTable.Rows.Count == 0)
            {
                return -1;
            }
            int i = -1;
            bool flag = int.TryParse(dataTable.Rows[0][StringTable.Resolve(17376)].ToString(), out i);
            System.Data.DataTable dataTable2 = second.Query(StringTable.Resolve(142868), null);
            if (dataTable2.Rows.Count == 0)
            {
                return -1;
            }
            int j = -1;
            bool flag2 = int.TryParse(dataTable2.Rows[0][StringTable.Resolve(17376)].ToString(), out j);
            if (j > i)
            {
                i = j;
            }
            return i;
        }

        internal static void RenumberItems()
        {
            Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(142967), null);
            // The migration runs only when one of the two queries returns more than one row.
            // Otherwise only the first statement runs.
            if ((Program.PrintFlags.Query(StringTable.Resolve(143020), null).Rows.Count > 1) || (Program.PrintFlags.Query(StringTable.Resolve(143065), null).Rows.Count > 1))
            {
                List<PageRecord5> list = SqliteBaseModel.FetchList<PageRecord5>(Program.PrintFlags, StringTable.Resolve(143106), null);
                // Ids count down from -1. Any id the lookup already finds is skipped. Example: if
                // -1 and -2 are taken, the first page gets -3 and the search for the next page
                // starts at -4.
                int id = -1;
                foreach (PageRecord5 page in list)
                {
                    while (Program.PrintFlags.Query(StringTable.Resolve(142705) + id.ToString(), null).Rows.Count > 0)
                    {
                        --id;
                    }
                    page.PageId = id;
                    page.Update();
                    --id;
                }
                // Each row is matched to a page by one column, and the page's new id goes on the
                // project. Rows with no match are skipped.
                foreach (System.Data.DataRow dataRow in Program.PrintFlags.Query(StringTable.Resolve(143020), null).Rows)
                {
                    string text = dataRow[StringTable.Resolve(3472)].ToString();
                    string text2 = dataRow[StringTable.Resolve(143149)].ToString();
                    PageRecord5 record = new PageRecord5((DataAccessBase)Program.PrintFlags);
                    if (record.LoadWhere(StringTable.Resolve(1230), text))
                    {
                        new ProjectModel(Program.PrintFlags)
                        {
                            ProjectId = record.PageId,
                            ProjectName = text2
                        }.Insert();
                    }
                }
                Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(143170), null);
                foreach (System.Data.DataRow dataRow in Program.PrintFlags.Query(StringTable.Resolve(143065), null).Rows)
                {
                    string text3 = dataRow[StringTable.Resolve(1230)].ToString();
                    string text4 = dataRow[StringTable.Resolve(1249)].ToString();
                    string text5 = dataRow[StringTable.Resolve(16987)].ToString();
                    // Titles that are blank, or that equal the "no filter" entry, get no record.
                    if (!(text5.Trim() == ""))
                    {
                        if (!(text5.Trim() == StringTable.Resolve(2122)))
                        {
                            PageRecord5 record = new PageRecord5((DataAccessBase)Program.PrintFlags);
                            // The page is matched on two columns, and the title record takes that
                            // page's new id.
                            if (record.LoadWhere(new string[] { StringTable.Resolve(1230), StringTable.Resolve(1249) }, new string[] { text3, text4 }))
                            {
                                new ItemRecord2(Program.PrintFlags)
                                {
                                    Number = record.PageId,
                                    Title = text5
                                }.Insert();
                            }
                        }
                    }
                }
                
                Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(143211), null);
                // Reuses the pages from the renumbering loop, which now hold their new ids. A
                // period record is added only when exactly two page numbers are parsed.
                foreach (PageRecord5 record in list)
                {
                    var ids = record.ParsePageNumbers();
                    if (ids.Count == 2)
                    {
                        new PeriodRecord((DataAccessBase)Program.PrintFlags)
                        {
                            Number = record.PageId,
                            RangeStart = ids[0],
                            RangeEnd = ids[1]
                        }.Insert();
                    }
                }
                
            }
        }
    }
}
