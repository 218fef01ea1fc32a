/*
 * Maps one row of the `target` table to a record object and back, and offers query helpers over
 * that table and related tables. CanSave copies a DataRow into the fields, GetColumnValues turns
 * the fields back into a dictionary keyed by column name, and Clone copies Id2 and every field
 * CanSave fills into a new instance. Static helpers build SQL text and run it through
 * DatabaseHelper or Program.PrimaryFlags, and QueryPages keeps its latest result in the shared
 * LastResult. Instance helpers read loaded fields such as PageId, Path, TableName,
 * FilterExpression and PageNumbers, so they expect CanSave or direct assignment to have filled
 * them first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RallaFen.DAO.MVC;

namespace App
{
    class PageRecord5 : SqliteBaseModel
    {
        /// <summary>
        /// Filled by GetInfo on its first call and reused on later calls; Clone does not copy it,
        /// so a clone loads its own.
        /// </summary>
        internal PeriodRecord PeriodInfo = null;

        //model 
        internal Int32 PageId = -1;   // mes_no;
        internal string Title = "";   // user_id;
        internal double RangeStart;   // red_target;
        internal double RangeEnd;   // blue_target;
        internal string FilterExpression = "";   // normal_color;
        internal string TableName = "";   // normal_ratio;
        internal string SortColumn = "";   // tint;
        internal string Culture = "";   // tint_ratio;
        /// <summary>
        /// ParsePageNumbers reads this and accepts it only when it is exactly five characters long
        /// and contains a dash, for example "23-98".
        /// </summary>
        internal string PageNumbers = "";   // qr_code;
        /// <summary>
        /// CanSave sets each flag through IsTrueValue. The flag keeps its earlier value only where
        /// CanSave skips a column that the row lacks.
        /// </summary>
        internal bool ShowOption01 = false;   // pass_neutron;
        internal bool ShowOption02 = false;   // pass_detergent_solvent;
        internal bool ShowOption03 = false;   // pass_oil;
        internal bool ShowOption04 = false;   // pass_milk;
        internal bool ShowOption05 = false;   // pass_sweet;
        internal bool ShowOption06 = false;   // pass_gas_liquid;
        internal bool ShowOption07 = false;   // pi;
        internal bool ShowOption08 = false;   // pass_salty;
        internal bool ShowOption09 = false;   // pass_oil_free;
        /// <summary>
        /// Changes only when the source row has a pass_nested column; otherwise it keeps its
        /// current value, false on a fresh instance.
        /// </summary>
        internal bool ShowOption10 = false;   // pass_nested;
        internal bool ShowOption11 = false;   // pass_cream;
        internal bool ShowOption12 = false;   // pass_dma;
        internal bool ShowOption13 = false;   // pass_pi;
        internal bool ShowOption14 = false;   // pass_pu;
        internal bool ShowOption15 = false;   // pass_cod;
        internal bool ShowOption16 = false;   // pass_salinometer;
        internal bool ShowOption17 = false;   // pass_gel;
        internal string Description = "";   // comment;
        /// <summary>
        /// Read only when the row has a pass_dfs column; when the column is missing, CanSave adds
        /// it to `target` and leaves this flag unchanged.
        /// </summary>
        internal bool ShowOption18 = false;   // pass_dfs;
        internal string Code = "";   // status;
        /// <summary>
        /// GetUrlValue matches this against bar_code, IsExternalPath tests its text, and
        /// LoadPageList passes it as a filter parameter, so it must not be null when those run.
        /// </summary>
        internal string Path = "";   // machine_id;
        internal string LeadingText = "";   // fc;
        internal string TrailingText = "";   // fs;
        internal string PrefixText = "";   // bc;
        internal string SuffixText = "";   // bs;
        /// <summary>
        /// LinkText and LinkUrl change only when the row has a uc column. BuildAddress emits them
        /// only when Program.CheckUpdates is set.
        /// </summary>
        internal string LinkText = "";   // uc;
        internal string LinkUrl = "";   // us;
        internal bool ShowOption19 = false;   // pass_spectrum;
        internal bool ShowOption20 = false;   // pass_td_measurement;
        /// <summary>
        /// BuildOptionsText lowercases this and compares it with two pairs of resolved values; any
        /// other text adds no label.
        /// </summary>
        internal string Visibility = "";   // flow;
        internal string CategoryId = "";   // no_casein;
        internal string RegionId = "";   // recipe_group_no;
        internal string Rank = "";   // expired;
        internal bool ShowOption21 = false;   // pass_buttermilk;
        internal bool ShowOption22 = false;   // star;
        internal bool ShowOption23 = false;

        //extra model
        internal List<FormulaRecord> MainButtons = new List<FormulaRecord>();
        /// <summary>
        /// MainButtons is refilled by ApplyButtonVisibility and SecondaryButtons by
        /// ApplyHiddenButtons on every call, replacing the earlier lists.
        /// </summary>
        internal List<FormulaRecord> SecondaryButtons = new List<FormulaRecord>();

        public PageRecord5()
            : base()
        {
            // Both constructors set Key2 to the table that the SQL in this class reads.
            Key2 = "target";
        }

        /// <summary>
        /// The data-access object passed here is the one that CanSave, HasMultiplePages,
        /// LoadPageList, GetInfo and GetUrlValue use through DataAccess.
        /// </summary>
        internal PageRecord5(DataAccessBase _SqliteHelper)
            : base(_SqliteHelper)
        {
            Key2 = "target";
        }

        /// <summary>
        /// Shared by every instance. Each successful QueryPages run replaces it, and a null return
        /// from QueryPages leaves the previous table in place.
        /// </summary>
        internal static DataTable LastResult = new DataTable(); //for cache

        internal static string LastError = null;

        /// <summary>
        /// Loads the row into the fields and returns true, or returns false for a null row without
        /// touching any field. Columns other than pass_nested, uc/us and pass_dfs are read without
        /// a presence check, so a row lacking one of them makes the DataRow indexer throw partway
        /// through, with earlier fields already overwritten.
        /// </summary>
        internal override bool CanSave(DataRow _DataRow)
        {
            if (_DataRow == null)
            {
                return false;
            }
            // Id2 is the base model's key and comes from the no column; GetColumnValues writes it
            // back under the same name.
            Id2 = ToInt(_DataRow["no"]);
            PageId = ToInt(_DataRow["mes_no"]);
            Title = ToText(_DataRow["user_id"]);
            RangeStart = ToDouble(_DataRow["red_target"]);
            RangeEnd = ToDouble(_DataRow["blue_target"]);
            FilterExpression = ToText(_DataRow["normal_color"]);
            TableName = ToText(_DataRow["normal_ratio"]);
            SortColumn = ToText(_DataRow["tint"]);
            Culture = ToText(_DataRow["tint_ratio"]);
            PageNumbers = ToText(_DataRow["qr_code"]);
            ShowOption01 = IsTrueValue(_DataRow["pass_neutron"]);
            ShowOption02 = IsTrueValue(_DataRow["pass_detergent_solvent"]);
            ShowOption03 = IsTrueValue(_DataRow["pass_oil"]);
            ShowOption04 = IsTrueValue(_DataRow["pass_milk"]);
            ShowOption05 = IsTrueValue(_DataRow["pass_sweet"]);
            ShowOption06 = IsTrueValue(_DataRow["pass_gas_liquid"]);
            ShowOption07 = IsTrueValue(_DataRow["pi"]);
            ShowOption08 = IsTrueValue(_DataRow["pass_salty"]);
            ShowOption09 = IsTrueValue(_DataRow["pass_oil_free"]);
            // pass_nested is optional in the source table, so its presence is checked before it is
            // read.
            if (_DataRow.Table.Columns.Contains("pass_nested"))
            {
                ShowOption10 = IsTrueValue(_DataRow["pass_nested"]);
            }
            ShowOption11 = IsTrueValue(_DataRow["pass_cream"]);
            ShowOption12 = IsTrueValue(_DataRow["pass_dma"]);
            ShowOption13 = IsTrueValue(_DataRow["pass_pi"]);
            ShowOption14 = IsTrueValue(_DataRow["pass_pu"]);
            ShowOption15 = IsTrueValue(_DataRow["pass_cod"]);
            ShowOption16 = IsTrueValue(_DataRow["pass_salinometer"]);
            ShowOption17 = IsTrueValue(_DataRow["pass_gel"]);
            Description = ToText(_DataRow["comment"]);
            Code = ToText(_DataRow["status"]);
            Path = ToText(_DataRow["machine_id"]);
            LeadingText = ToText(_DataRow["fc"]);
            TrailingText = ToText(_DataRow["fs"]);
            PrefixText = ToText(_DataRow["bc"]);
            SuffixText = ToText(_DataRow["bs"]);
            // uc and us are handled as a pair: only uc is checked, and us is read together with
            // it.
            if (_DataRow.Table.Columns.Contains("uc"))
            {
                LinkText = ToText(_DataRow["uc"]);
                LinkUrl = ToText(_DataRow["us"]);
            }
            ShowOption19 = IsTrueValue(_DataRow["pass_spectrum"]);
            if (_DataRow.Table.Columns.Contains("pass_dfs"))
            {
                ShowOption18 = IsTrueValue(_DataRow["pass_dfs"]);
            }
            else
            {
                // Adds the missing column to `target` as a nullable TINYINT, so later reads and
                // writes of pass_dfs find it there; this runs on every load from a row that lacks
                // the column.
                DataAccess.ExecuteNonQuery2("ALTER TABLE `target` ADD COLUMN `pass_dfs` TINYINT NULL DEFAULT NULL", null);
            }
            ShowOption20 = IsTrueValue(_DataRow["pass_td_measurement"]);
            Visibility = ToText(_DataRow["flow"]);
            CategoryId = ToText(_DataRow["no_casein"]);
            RegionId = ToText(_DataRow["recipe_group_no"]);
            Rank = ToText(_DataRow["expired"]);
            ShowOption21 = IsTrueValue(_DataRow["pass_buttermilk"]);
            ShowOption22 = IsTrueValue(_DataRow["star"]);
            return true;
        }

        /// <summary>
        /// Creates the copy with the parameterless constructor, so it does not receive this
        /// instance's data-access object, PeriodInfo or button lists. Only Id2 and the fields that
        /// CanSave fills are copied.
        /// </summary>
        internal PageRecord5 Clone()
        {
            return new PageRecord5()
            {
                Id2 = Id2,
                PageId = PageId,
                Title = Title,
                RangeStart = RangeStart,
                RangeEnd = RangeEnd,
                FilterExpression = FilterExpression,
                TableName = TableName,
                SortColumn = SortColumn,
                Culture = Culture,
                PageNumbers = PageNumbers,
                ShowOption01 = ShowOption01,
                ShowOption02 = ShowOption02,
                ShowOption03 = ShowOption03,
                ShowOption04 = ShowOption04,
                ShowOption05 = ShowOption05,
                ShowOption06 = ShowOption06,
                ShowOption07 = ShowOption07,
                ShowOption08 = ShowOption08,
                ShowOption09 = ShowOption09,
                ShowOption10 = ShowOption10,
                ShowOption11 = ShowOption11,
                ShowOption12 = ShowOption12,
                ShowOption13 = ShowOption13,
                ShowOption14 = ShowOption14,
                ShowOption15 = ShowOption15,
                ShowOption16 = ShowOption16,
                ShowOption17 = ShowOption17,
                Description = Description,
                ShowOption18 = ShowOption18,
                Code = Code,
                Path = Path,
                LeadingText = LeadingText,
                TrailingText = TrailingText,
                PrefixText = PrefixText,
                SuffixText = SuffixText,
                LinkText = LinkText,
                LinkUrl = LinkUrl,
                ShowOption19 = ShowOption19,
                ShowOption20 = ShowOption20,
                Visibility = Visibility,
                CategoryId = CategoryId,
                RegionId = RegionId,
                Rank = Rank,
                ShowOption21 = ShowOption21,
                ShowOption22 = ShowOption22
            };
        }

        /// <summary>
        /// Uses the same column names that CanSave reads, including the optional pass_nested, uc,
        /// us and pass_dfs. Flags go in as bool, RangeStart and RangeEnd as double, PageId as
        /// Int32, and the rest as strings.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
                { "no", this.Id2},
                { "mes_no", this.PageId},
                { "user_id", this.Title},
                { "red_target", this.RangeStart},
                { "blue_target", this.RangeEnd},
                { "normal_color", this.FilterExpression},
                { "normal_ratio", this.TableName},
                { "tint", this.SortColumn},
                { "tint_ratio", this.Culture},
                { "qr_code", this.PageNumbers},
                { "pass_neutron", this.ShowOption01},
                { "pass_detergent_solvent", this.ShowOption02},
                { "pass_oil", this.ShowOption03},
                { "pass_milk", this.ShowOption04},
                { "pass_sweet", this.ShowOption05},
                { "pass_gas_liquid", this.ShowOption06},
                { "pi", this.ShowOption07},
                { "pass_salty", this.ShowOption08},
                { "pass_oil_free", this.ShowOption09},
                { "pass_nested", this.ShowOption10},
                { "pass_cream", this.ShowOption11},
                { "pass_dma", this.ShowOption12},
                { "pass_pi", this.ShowOption13},
                { "pass_pu", this.ShowOption14},
                { "pass_cod", this.ShowOption15},
                { "pass_salinometer", this.ShowOption16},
                { "pass_gel", this.ShowOption17},
                { "comment", this.Description},
                { "status", this.Code},
                { "pass_dfs", this.ShowOption18},
                { "machine_id", this.Path},
                { "fc", this.LeadingText},
                { "fs", this.TrailingText},
                { "bc", this.PrefixText},
                { "bs", this.SuffixText},
                { "uc", this.LinkText},
                { "us", this.LinkUrl},
                { "pass_spectrum", this.ShowOption19},
                { "pass_td_measurement", this.ShowOption20},
                { "flow", this.Visibility},
                { "no_casein", this.CategoryId},
                { "recipe_group_no", this.RegionId},
                { "expired", this.Rank},
                { "pass_buttermilk", this.ShowOption21},
                { "star", this.ShowOption22},
            };
        }

        /// <summary>
        /// Starts from BuildBaseQuery and a fixed clause, then limits m.customer_no to every
        /// positive Offset and Limit of the ItemSummary records loaded for the target. Example:
        /// summaries (Offset 12, Limit 0) and (Offset 0, Limit 7) produce "12,7" inside the IN
        /// list. The method returns null when LoadAll gives null or no value is positive, so
        /// callers must check the result.
        /// </summary>
        internal static DataTable QueryPages(PageRecord5 _Target)
        {
            string iSQL = BuildBaseQuery(_Target);
            iSQL += global::StringTable.Resolve(135695);
            List<ItemSummary> iCustomers = ItemSummary.LoadAll(_Target);
            if (iCustomers != null)
            {
                var iCustomerNoList = new List<string>();
                foreach (var iCustomer in iCustomers)
                {
                    // Zero and negative values are left out, so a summary whose Offset and Limit
                    // are both 0 adds nothing.
                    if (iCustomer.Offset > 0)
                    {
                        iCustomerNoList.Add(iCustomer.Offset.ToString());
                    }
                    if (iCustomer.Limit > 0)
                    {
                        iCustomerNoList.Add(iCustomer.Limit.ToString());
                    }
                }
                if (iCustomerNoList.Count > 0)
                {
                    // The list holds only integers formatted with ToString, joined by commas
                    // without quotes.
                    iSQL += " AND m.customer_no IN (" + string.Join(",", iCustomerNoList) + global::StringTable.Resolve(38755);
                    iSQL += global::StringTable.Resolve(135747);
                    // The assignment stores the table in LastResult and returns that same table.
                    return LastResult = DatabaseHelper.ExecuteQuery(iSQL);
                }
            }
            return null;
        }

        /// <summary>
        /// Joins up to three labelled pairs in the fixed order UC, BC, FC. A pair appears when
        /// either of its two fields is non-empty. Example: PrefixText "A" with every other field
        /// empty gives " BC:(A" + separator + ")". The result is "" when all pairs are empty.
        /// </summary>
        internal static string BuildAddress(PageRecord5 _Target)
        {
            string iReturn = "";

            if (_Target.LinkText != "" || _Target.LinkUrl != "")
            {
                // The UC pair also requires Program.CheckUpdates, so LinkText and LinkUrl are
                // dropped when it is off, even if they have values.
                if (Program.CheckUpdates)
                {
                    iReturn = @" UC:(" + _Target.LinkText + global::StringTable.Resolve(10539) + _Target.LinkUrl + ")";
                }
            }
            if (_Target.PrefixText != "" || _Target.SuffixText != "")
            {
                iReturn += @" BC:(" + _Target.PrefixText + global::StringTable.Resolve(10539) + _Target.SuffixText + ")";
            }
            if (_Target.LeadingText != "" || _Target.TrailingText != "")
            {
                iReturn += @" FC:(" + _Target.LeadingText + global::StringTable.Resolve(10539) + _Target.TrailingText + ")";
            }
            return iReturn;
        }

        /// <summary>
        /// Shows all three controls when a `target` row whose no equals _no exists and hides them
        /// otherwise. The ref parameters are only used to reach the controls; the references
        /// themselves are never replaced.
        /// </summary>
        internal static void SetControlsVisibility(Int32 _no, ref Button _ButtonEditColor, ref PictureBox _PictureBoxColor, ref Label _LabelName)
        {
            if (QueryByCode(_no.ToString()).Rows.Count > 0)
            {
                _ButtonEditColor.Visible = true;
                _PictureBoxColor.Visible = true;
                _LabelName.Visible = true;
            }
            else
            {
                _ButtonEditColor.Visible = false;
                _PictureBoxColor.Visible = false;
                _LabelName.Visible = false;
            }
        }

        /// <summary>
        /// Builds a query around PageId and returns true only for two or more rows; one row or none
        /// gives false.
        /// </summary>
        internal bool HasMultiplePages()
        {
            return (base.DataAccess.Query(global::StringTable.Resolve(135833) + this.PageId.ToString() + global::StringTable.Resolve(135910), null).Rows.Count > 1);
        }

        /// <summary>
        /// Matches the tint column, which is the one SortColumn holds. Single quotes are doubled so
        /// a value like O'Neil stays inside the literal, and null is treated as empty.
        /// </summary>
        internal static DataTable QueryByName(string p)
        {
            return DatabaseHelper.ExecuteQuery
            (
                @"SELECT * FROM `target` AS `A` WHERE `A`.`tint` = '" + (p ?? "").Replace("'", "''") + global::StringTable.Resolve(38050)
            );
        }

        /// <summary>
        /// Joins fixed fragments with the target's TableName placed in the middle; QueryPages
        /// appends its own conditions after the returned text.
        /// </summary>
        internal static string BuildBaseQuery(PageRecord5 _Target)
        {
            string iSQL = "";
            iSQL += global::StringTable.Resolve(136024);
            iSQL += global::StringTable.Resolve(136278);
            iSQL += global::StringTable.Resolve(136377);
            iSQL += global::StringTable.Resolve(136476);
            iSQL += global::StringTable.Resolve(136571) + _Target.TableName + global::StringTable.Resolve(136602);
            return iSQL;
        }

        /// <summary>
        /// Splits FilterExpression on '+' and builds one LIKE '%term' condition on
        /// mix_smoothing_start_gray per trimmed term, in the table named by TableName, then appends
        /// COLLATE NOCASE. Example: "red + blue" gives the terms "red" and "blue" joined by OR. An
        /// empty FilterExpression still produces one condition with an empty term, because Split
        /// returns a single empty element.
        /// </summary>
        internal static DataTable QueryByFilters(PageRecord5 _Target)
        {
            string[] iColor = _Target.FilterExpression.Split('+');
            // Backticks in the table name are doubled so the name stays inside the quoted
            // identifier, and a null TableName becomes empty.
            string iSQL = @"SELECT * FROM `" + (_Target.TableName ?? "").Replace("`", "``") + @"` AS `cc` WHERE ";
            for (int i = 0; i < iColor.Length; i++)
            {
                iColor[i] = iColor[i].Trim();
                iSQL += " `mix_smoothing_start_gray` LIKE '%" + iColor[i].Replace("'", "''") + global::StringTable.Resolve(38050);
                // Every condition except the last is followed by OR. The last one gets a closing
                // fragment instead, and COLLATE NOCASE comes after it.
                if (i < iColor.Length - 1)
                {
                    iSQL += "OR";
                }
                else
                {
                    iSQL += global::StringTable.Resolve(38755);
                }
            }
            iSQL += @" COLLATE NOCASE ";
            return DatabaseHelper.ExecuteQuery(iSQL);
        }

        /// <summary>
        /// Compares no against a quoted text value and returns every matching row;
        /// SetControlsVisibility uses it only to count rows.
        /// </summary>
        internal static DataTable QueryByCode(string _no)
        {
            return DatabaseHelper.ExecuteQuery
            (
                @"SELECT * FROM `target` AS `cc` WHERE `cc`.`no` = '" + (_no ?? "").Replace("'", "''") + @"' "
            );
        }

        /// <summary>
        /// Returns true when Path starts with a fixed two-character prefix or contains "RI-"
        /// anywhere, for example "XRI-5". Path must be non-null here.
        /// </summary>
        internal bool IsExternalPath()
        {
            if (Path.StartsWith("録色") ||
                Path.Contains("RI-"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes this record's fields as named parameters, then adds one parameter per project
        /// returned by ProjectModel.LoadByProject for PageId. The parameter names are spliced into
        /// an IN list that appears twice in the final query, and FetchList turns each result row
        /// into a PageRecord5.
        /// </summary>
        internal List<PageRecord5> LoadPageList()
        {
            Dictionary<string, string> _Where = new Dictionary<string, string> {
                { global::StringTable.Resolve(114362), this.Path },
                { global::StringTable.Resolve(133257), this.TableName },
                { global::StringTable.Resolve(136982), this.FilterExpression },
                { global::StringTable.Resolve(18319), this.Code },
                { global::StringTable.Resolve(51061), this.Culture },
                { global::StringTable.Resolve(136987), this.PageId.ToString() }
            };
            List<ProjectModel> iListSno = ProjectModel.LoadByProject(this.DataAccess, this.PageId);
            string iSQLIN = "";
            for (Int32 i = 0; i < iListSno.Count; i++)
            {
                // Each project gets its own parameter name made of a fixed prefix and a random
                // number, and the project name is bound to it.
                string iPH = global::StringTable.Resolve(136982) + NumberUtils2.NextRandomInt(0, 1000000).ToString();
                iSQLIN += iPH + ",";
                _Where.Add(iPH, iListSno[i].ProjectName);
            }
            // Drops nothing from the trailing comma; the closing fragment wraps the list as built.
            // With no projects the list wraps an empty string.
            iSQLIN = global::StringTable.Resolve(47825) + iSQLIN + global::StringTable.Resolve(136990);
            return RallaFen.DAO.MVC.SqliteBaseModel.FetchList<PageRecord5>
            (
                this.DataAccess,
                global::StringTable.Resolve(136999) + iSQLIN + global::StringTable.Resolve(137481) + iSQLIN + global::StringTable.Resolve(137554),
                _Where
            );
        }

        /// <summary>
        /// On the first call this loads the PeriodRecord whose key matches PageId and caches it.
        /// Later calls return the cached object even if PageId has changed since. The result of
        /// LoadWhere is not checked, so an unmatched PageId still returns that new, unfilled
        /// record.
        /// </summary>
        internal PeriodRecord GetInfo()
        {
            if (this.PeriodInfo == null)
            {
                this.PeriodInfo = new PeriodRecord(this.DataAccess);
                this.PeriodInfo.LoadWhere(global::StringTable.Resolve(17376), this.PageId.ToString());
            }
            if (this.PeriodInfo == null)
            {
                return new PeriodRecord();
            }
            return this.PeriodInfo;
        }

        /// <summary>
        /// Looks up the LanguageModel whose bar_code equals Path and returns its DisplayName, or ""
        /// when no record matches.
        /// </summary>
        internal string GetUrlValue()
        {
            LanguageModel ciMachine = new LanguageModel(this.DataAccess);
            if (ciMachine.LoadWhere("bar_code", this.Path))
            {
                return ciMachine.DisplayName;
            }
            return "";
        }

        /// <summary>
        /// After the length and dash checks and a pattern test, this splits on '-' and widens each
        /// part to a number: parts below 25 get "20" in front, others "19". Example, if the pattern
        /// has no match: "23-98" gives [2023, 1998]. An empty part stops the loop and returns the
        /// numbers collected so far, so "12-3-" gives [2012, 203] and "-1234" gives an empty list.
        /// A part that is not numeric makes int.Parse throw.
        /// </summary>
        internal List<int> ParsePageNumbers()
        {
            var iReturn = new List<int>();
            if (PageNumbers.Length != 5 || !PageNumbers.Contains("-"))
            {
                return iReturn;
            }
            MatchCollection mc = Regex.Matches(PageNumbers, global::StringTable.Resolve(137589));
            // Any match of the resolved pattern rejects the whole value and returns an empty list.
            if (mc.Count > 0)
            {
                return iReturn;
            }
            List<string> iList = PageNumbers.Split('-').ToList();
            for (Int32 i = 0; i < iList.Count; i++)
            {
                if (iList[i] == "")
                {
                    return iReturn;
                }
                else
                {
                    if (int.Parse(iList[i]) < 25)
                    {
                        iReturn.Add(int.Parse("20" + iList[i]));
                    }
                    else
                    {
                        iReturn.Add(int.Parse("19" + iList[i]));
                    }
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Pairs each of the 13 keys from GetLabelKeys with the translated name at the same index.
        /// Both lists hold 13 entries, and they must keep the same length and order, because the
        /// loop walks the name array and indexes into the keys.
        /// </summary>
        internal static Dictionary<string, string> BuildLabelMap()
        {
            var iSNO = GetLabelKeys();
            string[] iTestTypeName = new string[] {
                        global::StringTable.Resolve(137616), global::StringTable.Resolve(137653), global::StringTable.Resolve(137688), global::StringTable.Resolve(137719), global::StringTable.Resolve(137752), global::StringTable.Resolve(137783), global::StringTable.Resolve(137824), global::StringTable.Resolve(137853), global::StringTable.Resolve(18177), global::StringTable.Resolve(18206), global::StringTable.Resolve(18229), global::StringTable.Resolve(18242), global::StringTable.Resolve(137880)
                    };
            var iReturn = new Dictionary<string, string>();
            for (var i = 0; i < iTestTypeName.Length; i++)
            {
                iReturn.Add(iSNO[i], Localizer.Translate(iTestTypeName[i], false));
            }
            return iReturn;
        }

        /// <summary>
        /// Gives the flag column names in the order BuildLabelMap expects; reordering them changes
        /// which label each key receives.
        /// </summary>
        internal static List<string> GetLabelKeys()
        {
            return new List<string> { "pass_neutron", "pass_detergent_solvent", "pass_oil", "pass_gas_liquid", "pi", "pass_salty", "pass_oil_free", "pass_nested", "pass_cream", "pass_dma", "pass_pi", "pass_pu", "pass_cod" };
        }

        /// <summary>
        /// Appends one translated label and a separator for each set flag, in a fixed order that is
        /// not the field numbering, and adds a label for each of two pairs of Visibility values.
        /// The result ends with a separator when it is non-empty, and it is "" when nothing
        /// matches. ShowOption13 is tested at two points in the sequence.
        /// </summary>
        internal string BuildOptionsText(string _str)
        {
            string iTestType = "";
            if (ShowOption01)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(20297), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption02)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(20507), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption10)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(73307), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption12)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(18206), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption11)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(18177), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption13)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(18229), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption03)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(73211), false) + global::StringTable.Resolve(10539);
            }
            // Comparison uses the lowercased Visibility, so "ABC" and "abc" are treated the same.
            if (Visibility.ToString().ToLower() == global::StringTable.Resolve(136987) || Visibility.ToString().ToLower() == global::StringTable.Resolve(137917))
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(137966), false) + global::StringTable.Resolve(10539);
            }
            if (Visibility.ToString().ToLower() == global::StringTable.Resolve(77305) || Visibility.ToString().ToLower() == global::StringTable.Resolve(137987))
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138036), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption06)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138059), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption07)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138074), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption08)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138087), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption09)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138110), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption13)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(18229), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption14)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(18242), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption15)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(20644), false) + global::StringTable.Resolve(10539);
            }
            if (ShowOption17)
            {
                iTestType += Localizer.LookupTranslation(global::StringTable.Resolve(138121), false) + global::StringTable.Resolve(10539);
            }
            return iTestType;
        }

        /// <summary>
        /// Reloads MainButtons for PageId from Program.PrimaryFlags on every call, and returns
        /// false when no dictionary is given. With a dictionary, each button whose key equals a
        /// record's Category is made visible; unmatched buttons are not hidden. The result tells
        /// whether any record was loaded, even if none of them matched a button.
        /// </summary>
        internal bool ApplyButtonVisibility(Dictionary<string, Button> _buttons = null)
        {
            MainButtons = FormulaRecord.LoadByGroup(Program.PrimaryFlags, this.PageId);
            if (_buttons != null)
            {
                foreach (FormulaRecord iTag in MainButtons)
                {
                    if (_buttons.ContainsKey(iTag.Category))
                    {
                        _buttons[iTag.Category].Visible = true;
                    }
                }
                return MainButtons.Count > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a fixed resolved marker when FilterExpression contains a resolved token, and ""
        /// otherwise.
        /// </summary>
        internal string GetMarker()
        {
            if (this.FilterExpression.Contains(global::StringTable.Resolve(138138)))
            {
                return global::StringTable.Resolve(138147);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Follows the same pattern as ApplyButtonVisibility, but the records come from
        /// FormulaRecord.LoadByModule and are stored in SecondaryButtons. Matching buttons are made
        /// visible; no button is hidden.
        /// </summary>
        internal bool ApplyHiddenButtons(Dictionary<string, Button> _buttons = null)
        {
            SecondaryButtons = FormulaRecord.LoadByModule(Program.PrimaryFlags, this.PageId);
            if (_buttons != null)
            {
                foreach (FormulaRecord iTag in SecondaryButtons)
                {
                    if (_buttons.ContainsKey(iTag.Category))
                    {
                        _buttons[iTag.Category].Visible = true;
                    }
                }
                return SecondaryButtons.Count > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the first `no` row whose no equals _PageId from Program.PrimaryFlags and builds a
        /// ColorValue from three columns parsed as ints. When no row exists it returns (-1, -1,
        /// -1). A cell that is DBNull or not numeric makes int.Parse throw, because DBNull's
        /// ToString is "".
        /// </summary>
        internal static ColorValue LoadPageIds(Int32 _PageId)
        {
            var _RData = Program.PrimaryFlags.Query
            (
                @"SELECT * FROM `no` AS `cc` WHERE `cc`.`no` = " + _PageId.ToString() + @" LIMIT 0,1 ",
                null
            );
            if (_RData.Rows.Count > 0)
            {
                return new ColorValue(int.Parse(_RData.Rows[0][global::StringTable.Resolve(114362)].ToString()), int.Parse(_RData.Rows[0][global::StringTable.Resolve(117739)].ToString()), int.Parse(_RData.Rows[0][global::StringTable.Resolve(10536)].ToString()));
            }
            return new ColorValue(-1, -1, -1);
        }

        /// <summary>
        /// Writes a header from fixed fragments joined with _guidInfo.Notes, TableName,
        /// FilterExpression, Culture, the GetUrlValue lookup and Description. Then comes one line
        /// per grid row with the DefaultPage cell and the converted Y cell, each in single quotes
        /// and followed by a comma, and the text ends with ") ". Every row, including the last,
        /// ends in a comma.
        /// </summary>
        internal string ExportToText(PageRecord4 _guidInfo, DataGridView _datas)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(global::StringTable.Resolve(138264) + _guidInfo.Notes + global::StringTable.Resolve(138578) + TableName + global::StringTable.Resolve(138679) + FilterExpression + global::StringTable.Resolve(138790) + Culture + global::StringTable.Resolve(138859) + GetUrlValue() + global::StringTable.Resolve(138928) + Description + global::StringTable.Resolve(139064));
            foreach (DataGridViewRow iData in _datas.Rows)
            {
                // Converts the Y cell's text with MassUnit.ParseMass, using LicenseManager.Tier
                // and MassUnit.Kilogram as the remaining arguments; a null cell value makes
                // ToString throw first.
                double iY = MassUnit.ParseMass(iData.Cells["Y"].Value.ToString(), LicenseManager.Tier, MassUnit.Kilogram);
                sql.AppendLine(@"'" + iData.Cells[AppState.DefaultPage].Value.ToString() + @"' , '" + iY.ToString() + @"',");
            }
            sql.Append(") ");

            return sql.ToString();
        }
    }
}
