/*
 * Builds, updates, copies and deletes lot page records and their linked rows in the local SQLite
 * database, and fills WinForms grids and a combo box from them. The methods share static state.
 * BuildRecord sets SessionToken and LocalizedText. The grid-selection methods set LocalizedText,
 * RecordKey, MasterGrid and DetailGrid. Later calls such as SaveAndRefresh, EnsureRecordSaved and
 * RecalculatePercentages use those values as their query keys, so a build or selection call has to
 * run before them. Range bounds come from regoin_LOT_MODEL rows matched on model and region, with
 * 100 added to each stored bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;
using RallaFen.DAO.MVC;
using System.IO.Ports;
using System.Security.Policy;
using System.ComponentModel;


namespace App
{
    internal static class RecordHelper
    {

        /// <summary>
        /// Set by LoadSelectedRecords to the adapter LocalDatabase exposes right after its query.
        /// </summary>
        static SQLiteDataAdapter dataAdapter;
        /// <summary>
        /// LoadSelectedRecords stores both grids here so that SaveAndRefresh and
        /// UpdateRecordAndRefresh can reload the detail grid without the caller passing the grids
        /// again.
        /// </summary>
        internal static DataGridView DetailGrid;
        internal static DataGridView MasterGrid;
        internal static string LastInsertedId;
        /// <summary>
        /// The grid most recently handed to BindGrid.
        /// </summary>
        static DataGridView boundGrid;
        internal static Hashtable SessionCache = new Hashtable();
        /// <summary>
        /// Lot number after SubtypeCache.Transform with false. It is used as the LOT_NUMBER key in
        /// queries and as the Visibility of new records. BuildRecord, BuildRecordWithDetails,
        /// ShowDetailsForSelectedRow and LoadSelectedRecords reassign it.
        /// </summary>
        internal static string LocalizedText = "";
        /// <summary>
        /// PART_ID of the selected master row, mapped by TypeNameMapper.ToDisplayCode. It serves as
        /// the part key and as the exclusive upper bound on index_id in LoadSelectedRecords.
        /// </summary>
        internal static string RecordKey =  "";
        /// <summary>
        /// A Unix timestamp string followed by five random letters, created anew by each
        /// BuildRecord call. It becomes the record's Path and is the ldb/LDB key for most queries
        /// here.
        /// </summary>
        internal static string SessionToken = "";
        /// <summary>
        /// Passed as the record id to RefreshRecordState by the save, update and status methods.
        /// </summary>
        internal static string ActiveFilter = "";
        internal static DataGridViewRow SelectedRow = null;
        internal static int CurrentRowIndex = -1;
        /// <summary>
        /// BuildSyncResult uses this as a regex: it removes every match from a code and then puts
        /// one copy in front. For example, "ABZ00X_C" becomes "Z00X_ABC", and a code that already
        /// carries the prefix keeps exactly one.
        /// </summary>
        internal static string SanitizePattern = "Z00X_";
        internal static string FallbackName = "_Z00X";
        /// <summary>
        /// Id spliced into the range update statement when BuildRecord calls AdvanceRange.
        /// </summary>
        static string currentId = "";
        /// <summary>
        /// Holds the raw LDA values from LoadSelectedRecords, one per loaded row, as they were
        /// before VolumeUnit.Normalize.
        /// </summary>
        static double[] originalValues = new double[100];
        /// <summary>
        /// Creates and saves a new page record on the print connection with a fresh session token.
        /// It then writes the linked rows keyed on that record's PageId or the token: the imei on
        /// FLIGHT_TYPE_ENTRY, the serial range, and the lot's result rows. Finally it advances the
        /// model range. The boolean flags are copied through unchanged.
        /// </summary>
        internal static PageRecord5 BuildRecord(string tableName,
           string selectedItem,
           string culture,
           string rawLotNumber,
           string serialStart,
           string serialEnd,
           string code,
           string lotNumber,
           string description,
           bool showOption01,
           bool showOption02,
           bool showOption03,
           bool showOption06,
           bool showOption07,
           bool showOption08,
           bool showOption09,
           bool showOption10,
           bool showOption11,
           bool showOption12,
           bool showOption13,
           bool showOption14,
           bool showOption15,
           string filterExpression

            )
        {


            // The title is the table name followed by the culture. BuildRecordWithDetails joins
            // the same two values in the opposite order.
            string title = tableName + culture;

            // Each call replaces the shared token, so later queries in this class see only rows
            // written under the newest build.
            SessionToken = DateHelper.GetUnixTimestampString().ToString() + StringHelper.GenerateRandomLetters(5);

            LocalizedText = SubtypeCache.Transform(rawLotNumber, false);
            PageRecord5 record = new PageRecord5((DataAccessBase)Program.PrintFlags);
            record.TableName = tableName;

            record.Title = title;

            record.Culture = culture;
            // Both bounds come from the last regoin_LOT_MODEL row for this model and region, plus
            // 100. With no row, or a value that is not an integer, each bound is 100.
            record.RangeStart = GetStartId(tableName, culture);
            record.RangeEnd = GetEndId(tableName, culture);
            record.Visibility = LocalizedText;
            record.Path = SessionToken;
            record.PageNumbers = DateHelper.CombineTimeCodes(serialStart, serialEnd);
            record.Code = code.ToUpper();
            record.Description = description;
            record.ShowOption01 = showOption01;
            record.ShowOption02 = showOption02;
            record.ShowOption03 = showOption03;
            record.ShowOption06 = showOption06;
            record.ShowOption07 = showOption07;
            record.ShowOption08 = showOption08;
            record.ShowOption10 = showOption10;
            record.ShowOption11 = showOption11;
            record.ShowOption12 = showOption12;
            record.ShowOption13 = showOption13;
            record.ShowOption14 = showOption14;
            record.ShowOption09 = showOption09;
            record.ShowOption15 = showOption15;
            record.FilterExpression = filterExpression;

            // PageId is read from the maximum sequence number across both connections before Save
            // runs. The imei update and the serial range rows below key on this value, not on the
            // saved Id2.
            record.PageId = ItemRepository.GetMaxSequenceNumber(Program.PrimaryFlags, Program.PrintFlags);

            record.Id2 = record.Save();

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // An empty selection skips the imei update entirely. The combo-box placeholder ("请选择",
            // the first item FillComboBox adds) is stored as an empty imei.
            if (selectedItem != "")
            {
                string sql = @"update FLIGHT_TYPE_ENTRY set imei=@imei where id=@id";
                parameters = new Dictionary<string, string>();
                parameters.Add("@id", record.PageId.ToString());
                parameters.Add("@imei", selectedItem == "请选择" ? "" : selectedItem);
                LocalDatabase.ExecuteCommand(sql, parameters, true);
            }
            // The serial range is written only when both ends are non-empty, under the culture as
            // its region (GetStartId reads the range model the same way). Any earlier range for
            // the page is replaced.
            SaveSerialRange(record.PageId, serialStart, serialEnd, culture);

            // Stamps the result rows for the lot with the new token as their LDB, which ties them
            // to this page.
            string updateSql = @"update  HIGH_YIELD_LIGHT_RESULT set  
                                               LGMS_PER=@LGMS_PER ,LDB=@LDB,PART_ID=@PART_ID
                                               where lot_number=@lot_number ";
            parameters = new Dictionary<string, string>();
            parameters.Add("@lot_number", lotNumber);
            parameters.Add("@LDB", SessionToken);
            LocalDatabase.ExecuteCommand(updateSql, parameters, true);


            // Runs last, after the record and its linked rows exist. It reads the same range row
            // that GetStartId and GetEndId read above.
            AdvanceRange(currentId, tableName, culture);


            return record;
        }

        private static void SaveSerialRange(int pageId, string serialStart, string serialEnd, string region)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (serialStart != "" && serialEnd != "")
            {
                // This delete sits inside the both-ends check, so a call with an incomplete range
                // leaves any earlier range row for the page untouched.
                LocalDatabase.ExecuteCommand("delete from SN_FROM_LOTNO where light_result_id=" + pageId.ToString(), null, true);
                {
                    string sql = @"insert into  SN_FROM_LOTNO 
                                                        (light_result_id,start,[end],region)
                                                        values(@light_result_id,@start,@end,@region)";

                    parameters = new Dictionary<string, string>();
                    parameters.Add("@light_result_id", pageId.ToString());

                    parameters.Add("@start", serialStart);
                    parameters.Add("@end", serialEnd);
                    parameters.Add("@region", region);
                    LocalDatabase.ExecuteCommand(sql, parameters, true);
                }
            }
        }
        /// <summary>
        /// Copies a page record onto the print connection unless FLIGHT_TYPE_ENTRY already has an
        /// entry with the same token, prefixed code and lot. It then always inserts the given page
        /// plus one ColorSummary per row of table. FirstCode in the result is the source Id2 when a
        /// copy was made, or the id of the existing entry. SecondCode is the Id2 of the newly
        /// inserted page.
        /// </summary>
        internal static ValuePair BuildSyncResult(
             PageRecord5 source,
             PageRecord4 page,
             DataTable table,
             string valueColumn,
             string unusedColumn,
             string lotNumber,
             ItemRecord2 item
            
            )
        {

            // The clone's DataAccess is set back to the source's, so the copy inserts through the
            // same connection as the source.
            PageRecord5 copy = source.Clone();

            copy.DataAccess
                  = source.DataAccess;
            ValuePair result = new ValuePair();

            copy.Code = SanitizePattern + Regex.Replace(copy.Code, SanitizePattern, "");

            // The special check runs first, so the code gets "N" when it matches, "Y" only when it
            // matches the terminator set instead, and no suffix otherwise.
            if (CodeTables.IsSpecialCode(page.Code))
            {
                copy.Code = copy.Code + "N";
            }
            else if (CodeTables.IsTerminatorCode(page.Code))
            {
                copy.Code = copy.Code + "Y";
            }

            // The lookup uses the shared LocalizedText as the lot, so a build or selection call
            // must have set it beforehand.
            string selectSql = @"select ID from FLIGHT_TYPE_ENTRY where  LDB=@LDB
                                                                and  PART_ID=@PART_ID
                                                                and  LOT_NUMBER =@LOT_NUMBER";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@LDB", copy.Path);
            parameters.Add("@PART_ID", copy.Code);
            parameters.Add("@LOT_NUMBER", LocalizedText);
            DataTable existing = LocalDatabase.ExecuteQuery(selectSql, parameters);
            if (existing.Rows.Count == 0)
            {
                // Setting Id2 to -1 before Insert makes the row a new one. The same step is
                // applied to each project and period row below. The range bounds are read again so
                // the copy picks up the current values.
                copy.Id2 = -1;
                copy.RangeStart =
                   GetStartId(copy.TableName, copy.Culture);
                copy.RangeEnd =
                    GetEndId(copy.TableName, copy.Culture);
                int insertedCount = copy.Insert();
                result.FirstCode = source.Id2.ToString();
                if (item != null)
                {
                    int itemCount = item.Insert();
                }
                // Project and period rows linked to the copy's PageId are read from the primary
                // connection, moved to the print connection and inserted as new rows, which
                // duplicates the page's children.
                foreach (ProjectModel project in SqliteBaseModel.FetchList<ProjectModel>(
                    (DataAccessBase)Program.PrimaryFlags,
                    "where flight_type_entry_id=" + copy.PageId.ToString(),
                    null))
                {

                    project.Id2 = -1;
                    project.DataAccess = Program.PrintFlags;
                    int projectCount = project.Insert();
                }
                foreach (PeriodRecord period in SqliteBaseModel.FetchList<PeriodRecord>(
                        (DataAccessBase)Program.PrimaryFlags,
                        "where flight_type_entry_id=" + copy.PageId.ToString(),
                        null))
                {
                    period.Id2 = -1;
                    period.DataAccess = Program.PrintFlags;
                    int periodCount = period.Insert();
                }

                // When no LOT_HEAD row is found for the copy's token, the lot's result rows are
                // stamped with that token.
                string headSql = @"select id from LOT_HEAD where LDB=@LDB and part_id =@part_id";

                parameters = new Dictionary<string, string>();
                parameters.Add("@LDB", copy.Path);
                parameters.Add("@lot_number", lotNumber);
                existing = LocalDatabase.ExecuteQuery(headSql, parameters);
                if (existing.Rows.Count == 0)
                {
                    string updateSql = @"update  HIGH_YIELD_LIGHT_RESULT set  
                                               LGMS_PER=@LGMS_PER ,LDB=@LDB,PART_ID=@PART_ID
                                               where lot_number=@lot_number ";
                    parameters = new Dictionary<string, string>();
                    parameters.Add("@lot_number", lotNumber);
                    parameters.Add("@LDB", copy.Path);
                    LocalDatabase.ExecuteCommand(updateSql, parameters, true);
                }

            }
            else
            {
                // An existing entry means nothing is copied. The caller receives that entry's id
                // instead of the source Id2.
                result.FirstCode = existing.Rows[0]["id"].ToString();
            }
            // The page is inserted whether or not a copy was made, taking the source token as
            // Title and the source lot text as Code.
            page.Title = source.Path;
            page.Code = source.Visibility;
            page.Id2 = -1;

            int pageCount = page.Insert();
            result.SecondCode = page.Id2.ToString();
            // Each table row becomes one summary. Weight and Opacity are both parsed from
            // valueColumn, Scale from REPEAT_TEST_ID, and IsEnabled from INDEX_ID through
            // SqliteDatabase.IsTrueValue.
            for (int i = 0; i < table.Rows.Count; i++)
            {

                ColorSummary summary = new ColorSummary((DataAccessBase)Program.PrintFlags);
                summary.Title = copy.Path;
                summary.Name = table.Rows[0]["PART_ID"].ToString();
                summary.Code = copy.Visibility;
                summary.Label = table.Rows[i][StringTable.Resolve(1325)].ToString();
                summary.Weight =
                    NumberUtils.ParseDouble(
                    table.Rows[i][valueColumn].ToString());
                summary.Opacity =
                    NumberUtils.ParseDouble(
                    table.Rows[i][valueColumn].ToString());
                summary.Scale =
                    NumberUtils.ParseDouble(table.Rows[i]["REPEAT_TEST_ID"].ToString());
                summary.IsEnabled =
                    SqliteDatabase.IsTrueValue(table.Rows[i]["INDEX_ID"].ToString());
                int summaryCount = summary.Insert();
            }


            return result;

        }

        /// <summary>
        /// Returns true when FLIGHT_TYPE_ENTRY has at least one row for the token, part and lot.
        /// INDEX_ID is matched for equality when indexId equals partId and for inequality
        /// otherwise. EnsureRecordSaved passes an empty indexId, so for a non-empty part it looks
        /// for entries whose INDEX_ID is not the empty string.
        /// </summary>
        private static bool EntryExists(
            string ldb,
            string partId,
            string lotNumber,
            string indexId)
        {
            string sql = "";
            if (indexId != partId)
            {
                sql = @"select * from FLIGHT_TYPE_ENTRY where  LDB=@LDB
                                                                and  PART_ID=@PART_ID and   INDEX_ID!=@INDEX_ID
                                                                and  LOT_NUMBER =@LOT_NUMBER";
            }
            else
            {
                sql = @"select * from FLIGHT_TYPE_ENTRY where  LDB=@LDB
                                                                and  PART_ID=@PART_ID and   INDEX_ID=@INDEX_ID
                                                                and  LOT_NUMBER =@LOT_NUMBER";
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@LDB", ldb);
            parameters.Add("@PART_ID", partId);
            parameters.Add("@INDEX_ID", indexId);
            parameters.Add("@LOT_NUMBER", lotNumber);
            DataTable entries = LocalDatabase.ExecuteQuery(sql, parameters);

            if (entries.Rows.Count == 0) return false;

            return true;
        }




        /// <summary>
        /// Returns the start_id of the last matching range row plus 100. For example, a stored
        /// "250" (spaces trimmed) gives 350. No row, or text that does not parse, gives 100.
        /// </summary>
        private static int GetStartId(string model, string region)
        {
            string sql = @"select * from  regoin_LOT_MODEL
                                                         where model=@model and region=@region";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@model", model);
            parameters.Add("@region", region);

            DataTable ranges = LocalDatabase.ExecuteQuery(sql, parameters);
            int parsed = 100;
            int startId = 100;
            if (ranges.Rows.Count > 0)
            {
                if (int.TryParse(ranges.Rows[ranges.Rows.Count - 1]["start_id"].ToString().Trim(), out parsed))
                {

                    startId = parsed + startId;
                }
            }
            return startId;
        }

        /// <summary>
        /// Same lookup as GetStartId on end_id. A stored 400 gives 500; no row or an unparsable
        /// value gives 100.
        /// </summary>
        private static int GetEndId(string model, string region)
        {
            string sql = @"select * from  regoin_LOT_MODEL
                                                         where model=@model and region=@region";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@model", model);
            parameters.Add("@region", region);

            DataTable ranges = LocalDatabase.ExecuteQuery(sql, parameters);
            int parsed = 100;
            int endId = 100;
            if (ranges.Rows.Count > 0)
            {
                if (int.TryParse(ranges.Rows[ranges.Rows.Count - 1]["end_id"].ToString().Trim(), out parsed))
                {

                    endId = parsed + endId;
                }
            }
            return endId;
        }

        /// <summary>
        /// Does nothing when no range row exists for the model and region. Otherwise it computes
        /// the same +100 bounds as GetStartId and GetEndId from the last row and binds them to the
        /// resolved statement, which is built with id between its two parts. Starting from start_id
        /// 250 and end_id 400, the values 350 and 500 are written.
        /// </summary>
        private static void AdvanceRange(string id, string model, string region)
        {
            string sql = @"select * from  regoin_LOT_MODEL
                                                         where model=@model and region=@region";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@model", model);
            parameters.Add("@region", region);
            DataTable ranges = LocalDatabase.ExecuteQuery(sql, parameters);
            if (ranges.Rows.Count == 0) return;
            int parsed = 100;
            int startId = 100;
            int endId = 100;

            if (int.TryParse(ranges.Rows[ranges.Rows.Count - 1]["start_id"].ToString().Trim(), out parsed))
            {

                startId = parsed + startId;
            }
            if (int.TryParse(ranges.Rows[ranges.Rows.Count - 1]["end_id"].ToString().Trim(), out parsed))
            {

                endId = parsed + endId;
            }

            string updateSql = StringTable.Resolve(230117) + id + StringTable.Resolve(38050);
            parameters = new Dictionary<string, string>();
            parameters.Add("@start_id", startId.ToString());
            parameters.Add("@end_id", endId.ToString());
            LocalDatabase.ExecuteCommand(updateSql, parameters, true);
        }

        /// <summary>
        /// Returns the model of the first model_code row stored under the current token, or an
        /// empty string when there is none.
        /// </summary>
        internal static string LookupRecordName(string id)
        {
            string modelName = "";
            string sql = @"select * from  model_code
                                                         where ldb=@ldb";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", SessionToken);
            DataTable models = LocalDatabase.ExecuteQuery(sql, parameters);
            if (models.Rows.Count > 0)
            {
                modelName = models.Rows[0]["model"].ToString();
            }
            return modelName;
        }

        /// <summary>
        /// Test quantity and head id are spliced in as integers, and only the lot number is bound
        /// as a parameter.
        /// </summary>
        internal static void NotifyRecordId(int headId, int testQuantity, string lotNumber)
        {
            string sql = @"update LOT_HEAD set  test_qty =" + testQuantity.ToString() + StringTable.Resolve(230460) + headId.ToString() + StringTable.Resolve(38050);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@lot_number", lotNumber);
            LocalDatabase.ExecuteCommand(sql, parameters, true);
        }

        /// <summary>
        /// Loads an existing page by id, overwrites its fields and updates it. The string flags go
        /// through IsTrueValue, except option 14, which arrives as a bool. It then rebuilds the
        /// page's serial range and item row and stamps the lot's result rows. The token, Path and
        /// range bounds are left as loaded, not recomputed.
        /// </summary>
        internal static PageRecord5 BuildRecordWithDetails(
           int id,
           string tableName,
           string selectedItem,
           string culture,
           string rawLotNumber,
           string serialStart,
           string serialEnd,
           string code,
           string lotNumber,
           string description,
           string showOption01,
           string showOption02,
           string showOption03,
           string showOption06,
           string showOption07,
           string showOption08,
           string showOption09,
           string showOption10,
           string showOption11,
           string showOption12,
           string showOption13,
           bool showOption14,
           string showOption15,
           string filterExpression)
        {
            // Trimming comes before parsing and saving, so a range of blanks counts as empty and
            // SaveSerialRange skips it.
            serialStart = serialStart.Trim();
            serialEnd = serialEnd.Trim();
            LocalizedText = SubtypeCache.Transform(rawLotNumber, false);
            string title = culture + tableName;
            PageRecord5 record = new PageRecord5((DataAccessBase)Program.PrintFlags);
            bool loaded = record.LoadById(id);
            record.TableName = tableName;

            record.Title = title;

            record.Culture = culture;
            record.Visibility = LocalizedText;

            record.PageNumbers = DateHelper.CombineTimeCodes(serialStart, serialEnd);
            record.Code = code.ToUpper();
            record.Description = description;
            record.ShowOption01 = record.IsTrueValue(showOption01);
            record.ShowOption02 = record.IsTrueValue(showOption02);
            record.ShowOption03 = record.IsTrueValue(showOption03);
            record.ShowOption06 = record.IsTrueValue(showOption06);
            record.ShowOption07 = record.IsTrueValue(showOption07);
            record.ShowOption08 = record.IsTrueValue(showOption08);
            record.ShowOption09 = record.IsTrueValue(showOption09);
            record.ShowOption11 = record.IsTrueValue(showOption11);
            record.ShowOption12 = record.IsTrueValue(showOption12);
            record.ShowOption13 = record.IsTrueValue(showOption13);
            record.ShowOption14 = showOption14;
            record.ShowOption10 = record.IsTrueValue(showOption10);
            record.ShowOption15 = record.IsTrueValue(showOption15);
            record.FilterExpression = filterExpression;
            int updatedCount = record.Update();


            // Runs unconditionally through the print connection. A page edited with an incomplete
            // range therefore ends up with no range rows, because SaveSerialRange below re-adds
            // one only when both ends are present.
            string deleteSql = @"delete from  SN_FROM_LOTNO where light_result_id=" + record.PageId.ToString();
            Program.PrintFlags.ExecuteNonQuery2(deleteSql, null);

            if (selectedItem != "")
            {
                ItemRecord2 itemRecord = new ItemRecord2((DataAccessBase)Program.PrintFlags);
                itemRecord.Number = record.PageId;
                itemRecord.Title = selectedItem == "请选择" ? "" : selectedItem;

                int startNumber;
                int endNumber;
                // Both ends must parse as integers for the item to carry them. For example, "10"
                // and "20" give Code 10 and Flags 20, while "A10" and "20" give 0 and 0.
                if (int.TryParse(serialStart, out startNumber) && int.TryParse(serialEnd, out endNumber))
                {
                    itemRecord.Code = startNumber;
                    itemRecord.Flags = endNumber;
                }
                else
                {
                    itemRecord.Code = 0;
                    itemRecord.Flags = 0;
                }
                int itemCount = itemRecord.Insert();
            }
            SaveSerialRange(record.PageId, serialStart, serialEnd, culture);

            // Uses the token from the most recent BuildRecord, not the loaded record's Path.
            string updateSql = @"update  HIGH_YIELD_LIGHT_RESULT set  
                                               LGMS_PER=@LGMS_PER ,LDB=@LDB,PART_ID=@PART_ID
                                               where lot_number=@lot_number ";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@lot_number", lotNumber);
            parameters.Add("@LDB", SessionToken);
            LocalDatabase.ExecuteCommand(updateSql, parameters, true);
            return record;
        }

        /// <summary>
        /// Fills the box with the placeholder at index 0 and then each model from regoin_LOT_MODEL
        /// in query order. Duplicate models are kept, and the placeholder ends up selected.
        /// </summary>
        internal static void FillComboBox(ref ComboBox comboBox)
        {
            comboBox.Items.Clear();

            string sql = "select * from  regoin_LOT_MODEL";
            DataTable models = DatabaseHelper.ExecuteQuery(sql);

            comboBox.Items.Clear();

            int placeholderIndex = comboBox.Items.Add("请选择");
            foreach (DataRow row in models.Rows)
            {
                int itemIndex = comboBox.Items.Add(row["model"].ToString());

            }
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Remembers the grid, then binds it to the resolved query's rows with their lot numbers
        /// decoded for display.
        /// </summary>
        internal static void BindGrid(ref DataGridView grid)
        {
            boundGrid = grid;

            DataTable entries = LocalDatabase.ExecuteQuery(StringTable.Resolve(230778));

            entries = DecodeLotNumbers(entries);
            grid.DataSource = entries;

        }
        /// <summary>
        /// Rewrites LOT_NUMBER in place through SubtypeCache.Transform with true and returns the
        /// same table instance.
        /// </summary>
        static DataTable DecodeLotNumbers(DataTable table)
        {


            foreach (DataRow row in table.Rows)
            {
                row["LOT_NUMBER"] = SubtypeCache.Transform(row["LOT_NUMBER"].ToString(), true);
            }
            return table;
        }

        internal static void InitializeRecordLog(string id)
        {
            PageRecord5 record = new PageRecord5((DataAccessBase)Program.PrintFlags);
            if (record.LoadById(id))
            {

                Dictionary<string, string> parameters = new Dictionary<string, string>();


                parameters.Add("@ldb", record.Path);


                string deleteEntriesSql = @"delete from flight_type_entry  where ldb=@ldb";

                LocalDatabase.ExecuteCommand(deleteEntriesSql, parameters, true);

                string deleteHeadSql = @"delete from  LOT_HEAD
                                                     where ldb=@ldb";
                LocalDatabase.ExecuteCommand(deleteHeadSql, parameters, true);


                string deleteResultSql = @"delete from high_yield_light_result   where ldb=@ldb";
                LocalDatabase.ExecuteCommand(deleteResultSql, parameters, true);

                LocalDatabase.ExecuteCommand(StringTable.Resolve(231563), parameters, true);

                LocalDatabase.ExecuteCommand(StringTable.Resolve(231654) + id + StringTable.Resolve(38050), null, true);
                LocalDatabase.ExecuteCommand(StringTable.Resolve(231715) + record.PageId.ToString() + StringTable.Resolve(38050), null, true);
                LocalDatabase.ExecuteCommand(StringTable.Resolve(231802) + record.PageId.ToString() + StringTable.Resolve(38050), null, true);
                LocalDatabase.ExecuteCommand(StringTable.Resolve(231899) + record.PageId.ToString() + StringTable.Resolve(38050), null, true);
                LocalDatabase.ExecuteCommand(StringTable.Resolve(231982), null, true);
            }

        }

        internal static void ShowDetailsForSelectedRow(ref DataGridView masterGrid, ref DataGridView detailGrid)
        {
            // With no selected row, the detail grid is left as it is.
            if (masterGrid.SelectedRows.Count == 0) return;

            int rowIndex = masterGrid.SelectedRows[0].Index;

            // Clearing the columns lets the new DataSource build its own columns rather than reuse
            // those of a different table.
            detailGrid.Columns.Clear();

            // The selected row's displayed lot is converted back with false, replacing the shared
            // lot key that later calls use.
            LocalizedText = SubtypeCache.Transform(masterGrid.Rows[rowIndex].Cells["LOT_NUMBER"].Value.ToString(), false);

            string sql = @"select  * from  FLIGHT_TYPE_ENTRY where ldb=@ldb and LOT_NUMBER = @LOT_NUMBER order by index_id desc  ";


            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", SessionToken);
            parameters.Add("@LOT_NUMBER", LocalizedText);
            DataTable entries = LocalDatabase.ExecuteQuery(sql, parameters);

            entries = DecodeLotNumbers(entries);

            detailGrid.DataSource = entries;
        }


        /// <summary>
        /// Stores both grids even when nothing is selected. With a selection, it sets RecordKey and
        /// LocalizedText from the row and loads the entries for the current token and lot whose
        /// index_id is below RecordKey, newest first. Returns false after showing a message when
        /// nothing is selected.
        /// </summary>
        internal static bool LoadSelectedRecords(ref DataGridView masterGrid, ref DataGridView detailGrid)
        {
            DetailGrid = detailGrid;

            MasterGrid = masterGrid;
            if (masterGrid.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要删除的记录");
                return false;
            }
            RecordKey = TypeNameMapper.ToDisplayCode(masterGrid.SelectedRows[0].Cells["PART_ID"].Value.ToString());

            LocalizedText = SubtypeCache.Transform(masterGrid.SelectedRows[0].Cells["LOT_NUMBER"].Value.ToString(), false);

            string sql = @"select  * from  FLIGHT_TYPE_ENTRY where ldb=@ldb and LOT_NUMBER = @LOT_NUMBER and index_id < @index_id
                                                        order by index_id desc  ";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", SessionToken);
            parameters.Add("@LOT_NUMBER", LocalizedText);
            parameters.Add("@index_id", RecordKey);
            DataTable entries = LocalDatabase.ExecuteQuery(sql, parameters);

            dataAdapter = LocalDatabase.DataAdapter;
            originalValues = new double[entries.Rows.Count];
            // Each LDA value is kept in originalValues at the same index before being replaced by
            // its normalized form for display. double.Parse throws on an LDA that is not numeric.
            for (int i = 0; i < entries.Rows.Count; i++)
            {
                DataRow row = entries.Rows[i];
                double value = double.Parse(row["LDA"].ToString());
                originalValues[i] = value;
                value = VolumeUnit.Normalize(value);
                row["LDA"] = value;

            }
            detailGrid.DataSource = entries;
            return true;
        }


        /// <summary>
        /// Inserts a summary keyed on the shared token, part and lot, then reloads the stored grids
        /// and refreshes the record state. LoadSelectedRecords must have run first so that
        /// MasterGrid and DetailGrid are set.
        /// </summary>
        internal static void SaveAndRefresh(string label, string weight, string extra)
        {
            ColorSummary summary = new ColorSummary((DataAccessBase)Program.PrintFlags);
            summary.Title = SessionToken;
            summary.Name = RecordKey;
            summary.Code = LocalizedText;
            summary.Label = label;
            summary.Weight = NumberUtils.ParseDouble(weight);

            summary.Insert();
            LoadSelectedRecords(ref MasterGrid, ref DetailGrid);

            RefreshRecordState(ActiveFilter, RecordKey);
        }

        internal static void UpdateRecordAndRefresh(
            string id,
            string label,
            string weight)
        {
            ColorSummary summary = new ColorSummary((DataAccessBase)Program.PrintFlags);
            // An unknown id skips the update, but the grid reload and refresh below still run.
            if (summary.LoadById(id))
            {
                summary.Label = label;
                summary.Weight = NumberUtils.ParseDouble(weight);

                int updatedCount = summary.Update();
            }
            LoadSelectedRecords(ref MasterGrid, ref DetailGrid);

            RefreshRecordState(ActiveFilter, RecordKey);
        }

        internal static void LogStatusCode(int id)
        {
            // Marks one entry as validated by setting validate_state to 1, then refreshes the
            // current record's state.
            string sql = @"update  FLIGHT_TYPE_ENTRY set validate_state =1
                                                    where id= " + id.ToString() + StringTable.Resolve(38961);
            LocalDatabase.ExecuteCommand(sql, null, true);

            RefreshRecordState(ActiveFilter, RecordKey);


        }
        internal static void EnsureRecordSaved(int lastId, string partId, string category, string notes, string saturation)
        {

            // Inserts a ColorRecord2 only when EntryExists finds nothing for the token, part and
            // lot. The notes argument is replaced by today's date written as day-month-year with
            // dashes.
            if (!EntryExists(SessionToken, partId, LocalizedText, ""))
            {
                notes = System.DateTime.Today.ToString("dd-MM-yyyy");
                ColorRecord2 record = new ColorRecord2((DataAccessBase)Program.PrintFlags);
                record.Title = SessionToken;
                record.Code = LocalizedText;
                record.Category = category;
                record.Name = partId;
                record.Notes = notes;
                int insertedCount = record.Insert();
            }
        }
        /// <summary>
        /// An empty category is looked up as the subpart_id of the first row of the resolved query
        /// for id, and stays empty if no row comes back. SaveRecordField writes the category
        /// unconditionally. SaveRecordFields then sets saturation and overwrites name and category
        /// only when they are non-empty.
        /// </summary>
        internal static void RefreshRecordState(string id, string partId, string category = "")
        {
            if (category == "")
            {
                DataTable heads = LocalDatabase.ExecuteQuery(StringTable.Resolve(232637) + id + StringTable.Resolve(38961));
                if (heads.Rows.Count > 0)
                {
                    category = heads.Rows[0]["subpart_id"].ToString();

                }
            }
            SaveRecordField(id, category);

            SaveRecordFields(id, partId, category);
        }

        internal static void SaveRecordField(string id, string category)
        {
            ColorRecord2 record = new ColorRecord2((DataAccessBase)Program.PrintFlags);
            if (record.LoadById(id))
            {
                record.Category = category;

                int updatedCount = record.Update();
            }
        }
        internal static void SaveRecordFields(string id, string name, string category)
        {
            // The value is looked up with RecordKey and LocalizedText, not with the name argument.
            // It is parsed with NumberUtils.ParseDouble before being stored as the saturation.
            string value = CostCalculator.QueryFirstValue(SessionToken, RecordHelper.RecordKey, LocalizedText, StringTable.Resolve(65541), false);

            ColorRecord2 record = new ColorRecord2((DataAccessBase)Program.PrintFlags);
            if (record.LoadById(id))
            {
                record.Saturation = NumberUtils.ParseDouble(value);
                if (name != "")
                {
                    record.Name = name;
                }
                if (category != "")
                {
                    record.Category = category;
                }

                record.Update();
            }
        }


        /// <summary>
        /// Runs the resolved statement with the current token and faceId, the latter bound under a
        /// parameter name that is itself resolved.
        /// </summary>
        internal static void LogMessageWithValue(string faceId, string id)
        {

            string sql = StringTable.Resolve(232706);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", SessionToken);
            parameters.Add(StringTable.Resolve(232856), faceId);

            LocalDatabase.ExecuteCommand(sql, parameters, true);

        }
        /// <summary>
        /// Deletes the entry by its ID, then runs the resolved statement keyed on the row's own ldb
        /// column and PART_ID, together with the shared lot.
        /// </summary>
        internal static void LogRowAction(DataRow row)
        {
            string deleteSql = @"delete from flight_type_entry where id=" + row["ID"].ToString() + StringTable.Resolve(38050);

            LocalDatabase.ExecuteCommand(deleteSql, null, true);

            string sql = StringTable.Resolve(232938);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", row[StringTable.Resolve(1230)].ToString());
            parameters.Add("@part_id", row["PART_ID"].ToString());
            parameters.Add("@lot_number", LocalizedText);
            LocalDatabase.ExecuteCommand(sql, parameters, true);
        }

        internal static bool RecordNameExists(string partId, string subpartId = "")
        {

            string sql = "";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@part_id", partId);
            parameters.Add("@subpart_id", subpartId);
            if (subpartId != "")
            {
                sql = @"select * from LOT_HEAD where part_id=@part_id and subpart_id=@subpart_id";

            }
            else
            {
                sql = @"select * from LOT_HEAD where part_id=@part_id";

            }

            DataTable heads = LocalDatabase.ExecuteQuery(sql, parameters);
            if (heads.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For the current token, lot and part, with condition 0, computes per band the rounded
        /// percentage sum(subtotal)*100/sum(qty). It divides each percentage by its band name
        /// parsed as a number and sums these ratios into total. Each percentage is then rescaled to
        /// percentage*1000/total and inserted into emulator_report. For example, band 400 at 80 and
        /// band 500 at 50 give ratios 0.2 and 0.1 and a total of 0.3, so the stored values are
        /// about 266666.67 and 166666.67.
        /// </summary>
        internal static void RecalculatePercentages()
        {
            string sql = string.Format(@"select scan_luminance_name,round(sum(subtotal)*100 / sum(qty) ,2) luminance from 
                flight_type_entry where ldb = @ldb and lot_number=@lot_number and condition =0 
                and  part_id = @part_id group by scan_luminance_name");

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@ldb", SessionToken);
            parameters.Add("@part_id", RecordKey);
            parameters.Add("@lot_number", LocalizedText);
            DataTable bands = LocalDatabase.ExecuteQuery(sql, parameters);

            double total = 0;
            Dictionary<string, double> ratios = new Dictionary<string, double>();
            foreach (DataRow row in bands.Rows)
            {
                double luminance = double.Parse(row["luminance"].ToString());

                double band = double.Parse(row["scan_luminance_name"].ToString());

                double ratio = luminance / band;
                total += ratio;

                ratios.Add(row["scan_luminance_name"].ToString(), ratio);

            }

            foreach (DataRow row in bands.Rows)
            {
                double luminance = double.Parse(row["luminance"].ToString());


                // When total is zero or negative, the percentages keep their queried values.
                if (total > 0)
                {
                    row["luminance"] = (double)(luminance * 1000 / total);
                }

            }

            foreach (DataRow row in bands.Rows)
            {
                double percentage = double.Parse(row["luminance"].ToString());


                // The percentage text and the resolved column of the row are spliced directly into
                // the insert statement.
                string insertSql = @"INSERT INTO emulator_report ( 百分比,波段) VALUES (
                     " + percentage.ToString() + StringTable.Resolve(230460) + row[StringTable.Resolve(233775)].ToString() + StringTable.Resolve(38050);

                LocalDatabase.ExecuteCommand(insertSql, null, true);

            }
        }
    }
}
