/*
 * Builds a cost result table for a selected record, works out per-item amounts from it and shows
 * totals on an attached form. BuildResultTable runs a parameterised query and adds pricing and fee
 * rows. It appends parts and grams columns, overwrites values from lookups on certain pages, and
 * may shift one code group by five percent through ApplyAdjustments and ScaleGroupShare.
 * CalculateWeights then fills ItemValues, ItemBaseValues, the per-row parts and grams arrays and
 * the amount total. FillGridTotals, ComputeRatio and SaveItemChanges read that state, so
 * CalculateWeights has to run first. LoadRecord, ClearLabels and UpdateMatchPanel write into
 * controls on View, which must be set for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
namespace App
{
    internal class CostReport
    {

        #region Public Properties And Variable
        internal string Title;
        internal string Caption;
        internal string Basis;
        internal string Criteria;
        internal string Department;
        internal string Region;
        internal string Period;
        internal string Currency;
        internal string Reference;
        internal string Owner;
        internal string Status;
        internal string TotalRevenue;
        internal string TotalOverhead;
        internal string TotalLabour;
        internal string TotalCost;
        internal string TotalMaterial;
        /// <summary>
        /// Row source for CopyColumnAsText and SaveItemChanges; SaveItemChanges may replace it with
        /// a copy of the caller's edited table.
        /// </summary>
        internal DataTable ItemTable;
        /// <summary>
        /// Form whose controls ClearLabels, LoadRecord and UpdateMatchPanel write to; it stays null
        /// when the constructor gets no view.
        /// </summary>
        internal MainForm5 View;
        internal string ProjectCode;
        internal string ProjectName;
        internal string Description;
        internal string Unit;
        internal string Quantity;
        internal string Notes;
        internal string Scenario;
        /// <summary>
        /// Set only when LoadRecord's preferred value parses as a number; otherwise the previous
        /// value is kept.
        /// </summary>
        internal double ParsedTotal;
        /// <summary>
        /// Filled by BuildResultTable; FillGridTotals calls AcceptChanges on it, so it has to be
        /// built before that call.
        /// </summary>
        internal DataTable ResultTable;
        /// <summary>
        /// Item name to converted amount, filled by CalculateWeights where the first row with a
        /// name wins; FillGridTotals reads it by position with ElementAt(i) to match grid row i.
        /// </summary>
        internal Dictionary<string, double> ItemValues;
        /// <summary>
        /// Item name to parts value, filled only when the detail form's ConfirmBeforeUpdate flag is
        /// on and base values are not skipped.
        /// </summary>
        internal Dictionary<string, double> ItemBaseValues;

        /// <summary>
        /// Indexed by row position of the table given to CalculateWeights, unlike the name-keyed
        /// dictionaries; entries stay zero unless the ConfirmBeforeUpdate branch fills them.
        /// </summary>
        private double[] _PartsOfEachTintForCalRecipeEntry;
        private double[] _GramsOfEachTintForCalRecipeEntry;

        /// <summary>
        /// Sum of every row's converted amount, duplicates included; ComputeRatio divides by it.
        /// </summary>
        private double _TotalPartsForCalFormula;
        /// <summary>
        /// Last label text that BuildHeaderText appended to a header.
        /// </summary>
        internal string LastNote = "";
        /// <summary>
        /// Appended to a resolved prefix to form the sample key in SaveItemChanges.
        /// </summary>
        internal string UserName = "";
        /// <summary>
        /// Item name whose dictionary entries SaveItemChanges moves to the loaded sample's name;
        /// afterwards it holds that sample name.
        /// </summary>
        private string _DefaultPaintCodeForCalculate = StringTable.Resolve(3214);
        #endregion

        #region Constructors
        internal CostReport(MainForm5 view = null)
        {
            View = view;
        }
        #endregion

        /// <summary>
        /// Returns true once Basis is non-null, which BuildResultTable sets from the source
        /// record's Notes.
        /// </summary>
        public bool HasBasis()
        {
            if (Basis == null) { return false; }
            return true;
        }

        /// <summary>
        /// Blanks the passed label and a set of View text boxes; the label is passed by ref, but
        /// only its Text changes.
        /// </summary>
        internal void ClearLabels(ref Label has_changed_data)
        {
            has_changed_data.Text = "";
            View.CodeBox.Text = string.Empty;
            View.NoteBox.Text = string.Empty;
            View.SubtitleBox.Text = string.Empty;
            View.SearchTextBox.Text = string.Empty;
            View.ApprovalBox.Text = string.Empty;
            View.ReferenceBox.Text = string.Empty;
            View.CodeBox.Text = string.Empty;
            View.AmountBox.Text = string.Empty;
            View.RequesterBox.Text = string.Empty;
            View.CaptionBox.Text = string.Empty;
        }

        /// <summary>
        /// CostCalculator returns an array of candidate values for the grid's table, and the
        /// licence edition picks the slot: 0 for standard, 1 for enterprise, 2 for professional.
        /// Editions are tested in that order and the first match decides. An empty slot or no
        /// matching edition yields an empty string. The grid's DataSource must be a DataTable or
        /// the cast throws.
        /// </summary>
        internal string GetPreferredValue(DataGridView resultsGrid, PageRecord pageRecord = null)
        {
            string[] CalTotalPrice = CostCalculator.ComputeRowValues((DataTable)resultsGrid.DataSource, false, StringTable.Resolve(1213), "", pageRecord);

            string ResultTotalPrice = string.Empty;
            if (LicenseManager.IsStandardEdition())
            {
                if (CalTotalPrice[0] != "")
                {
                    return CalTotalPrice[0];
                }
            }
            else if (LicenseManager.IsEnterpriseEdition())
            {
                if (CalTotalPrice[1] != "")
                {
                    return CalTotalPrice[1];
                }
            }
            else if (LicenseManager.IsProfessionalEdition())
            {
                if (CalTotalPrice[2] != "")
                {
                    return CalTotalPrice[2];
                }
            }
            return ResultTotalPrice;

        }

        internal void LoadRecord(ref Label has_changed_data, DataGridView resultsGrid, PageRecord5 searchCriteria)
        {
            // Criteria properties map onto differently named fields, e.g. Culture into ProjectName
            // and PageNumbers into Unit.
            ProjectCode = searchCriteria.TableName;
            ProjectName = searchCriteria.Culture;
            Description = searchCriteria.FilterExpression;
            Unit = searchCriteria.PageNumbers;
            Quantity = searchCriteria.Description;
            Notes = searchCriteria.Code;

            string totalText = GetPreferredValue(resultsGrid, null);
            double total = 0d;
            // For "12.5" the parse succeeds, ParsedTotal becomes 12.5 and the owner box shows it
            // in a resolved number format; non-numeric text goes into the box unchanged.
            if (double.TryParse(totalText, out total))
            {
                ParsedTotal = total;
                View.OwnerBox.Text = double.Parse(total.ToString()).ToString(StringTable.Resolve(10492));
            }
            else
            {
                View.OwnerBox.Text = totalText;
            }

            // The match query gets the raw total text and the search text as it stands, so a blank
            // search is passed before the default text is filled in below.
            UpdateMatchPanel(totalText, View.SearchTextBox.Text);
            if (View.SearchTextBox.Text.Trim() == "")
            {
                View.SearchTextBox.Text = StringTable.Resolve(2985);
            }
            // Without support the secondary amount box keeps whatever text it already had.
            if (LicenseManager.Checker.IsSupported())
            {
                View.SecondAmountBox.Text = FormatTotal(resultsGrid, true);
            }
            View.AmountBox.Text = FormatTotal(resultsGrid, false);

            // The box text is lowercased before searching for the resolved marker, and any box
            // containing it is cleared.
            if (View.SecondAmountBox.Text.ToLower().IndexOf(StringTable.Resolve(51413)) > -1)
            {
                View.SecondAmountBox.Text = "";
            }
            if (View.AmountBox.Text.ToLower().IndexOf(StringTable.Resolve(51413)) > -1)
            {
                View.AmountBox.Text = "";
            }

        }

        /// <summary>
        /// Queries colour records with the value, search text and Criteria. If at least one row
        /// comes back, both filter labels are shown and the first row's resolved column fills the
        /// tags label. With no rows both labels are hidden.
        /// </summary>
        internal void UpdateMatchPanel(string value, string searchText)
        {
            DataTable dt = ColorRecord.QueryColors(value, searchText, Criteria);
            if (dt.Rows.Count > 0)
            {
                View.LabelFilterTags.Visible = true;
                View.LabelFilterTags.Text = dt.Rows[0][StringTable.Resolve(3280)].ToString();
                View.LabelFilterOwner.Visible = true;
                return;
            }
            View.LabelFilterTags.Visible = false;
            View.LabelFilterOwner.Visible = false;
        }

        /// <summary>
        /// Takes a rate from ReturnCalculator for the grid's table and formats it with a resolved
        /// pattern and a suffix chosen by channel. ReferenceEquals tests identity with the
        /// Secondary category instance. In that channel the rate is first multiplied by 0.008327,
        /// so 1000 becomes 8.327.
        /// </summary>
        internal string FormatTotal(DataGridView dataGridView, bool secondary)
        {
            double rate = ReturnCalculator.CalculateRate((DataTable)dataGridView.DataSource, secondary, false);
            string result = "";
            if (ReferenceEquals(LicenseManager.Channel, Category.Secondary))
            {
                rate *= 0.008327;
                result = rate.ToString(StringTable.Resolve(51420));
                result += StringTable.Resolve(51427);
            }
            else
            {
                result = rate.ToString(StringTable.Resolve(51420));
                result += StringTable.Resolve(51444);
            }
            return result;
        }

        /// <summary>
        /// Loads result rows, adds pricing and fee rows and two zero-default numeric columns, then
        /// overwrites values from lookups on two pages. It may rescale a code group and finally
        /// computes weights. basisOverride changes only the basis passed to ApplyAdjustments; the
        /// query parameter still uses Basis from the record's Notes. dataAccess has to be supplied
        /// for the query to run.
        /// </summary>
        internal DataTable BuildResultTable(PageRecord4 source, string sizeText, PageRecord5 searchCriteria, bool calculateWeights = true, bool useSettings = false, string basisOverride = "", DataAccessBase dataAccess = null, SettingRecord setting = null)
        {
            // Works on a clone so the Notes replacement below affects only the pricing and fee
            // rules, not the caller's record.
            PageRecord4 record = source.Clone();
            Basis = record.Notes;
            string basis = Basis;
            if (basisOverride != "")
            {
                basis = basisOverride;
            }
            Scenario = source.Kind;

            string strQry = StringTable.Resolve(51469);
            // A settings query is used only when useSettings is true and a setting exists; its Id2
            // is concatenated into the query text.
            if (useSettings)
            {
                if (setting != null)
                {
                    strQry = StringTable.Resolve(51787) + setting.Id2.ToString() + StringTable.Resolve(52307);
                }
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(1230), searchCriteria.Path);
            parameters.Add(StringTable.Resolve(1334), Scenario);
            parameters.Add(StringTable.Resolve(3490), Basis);
            ResultTable = dataAccess.ExecuteQuery(strQry, parameters);

            // Criteria replaces Notes only when it differs from Basis and is not empty text; a
            // null Criteria passes both tests and sets Notes to null.
            if (Criteria != Basis)
            {
                if (Criteria != "")
                {
                    record.Notes = Criteria;
                }
            }

            ResultTable = PriceRules.AddPricingRows(ResultTable, Scenario, record);
            ResultTable = PriceRules.AddFeeRows(ResultTable, Scenario, record);

            // Both columns reject nulls and default to 0, so every existing and added row starts
            // with parts and grams at 0 until adjustments write them.
            DataColumn parts = new DataColumn();
            parts.ColumnName = StringTable.Resolve(9661);
            parts.AllowDBNull = false;
            parts.DefaultValue = 0;
            ResultTable.Columns.Add(parts);
            DataColumn grams = new DataColumn();
            grams.ColumnName = StringTable.Resolve(9670);
            grams.AllowDBNull = false;
            grams.DefaultValue = 0;
            ResultTable.Columns.Add(grams);

            string codeColumn = StringTable.Resolve(1325);
            string valueColumn = StringTable.Resolve(52520);

            // On either of two pages, when Notes equals a resolved basis, each row's value is
            // replaced by a lookup keyed on its code with the suffix removed. Only an exact single
            // match overwrites; zero or several matches leave the row as it was.
            if (AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433))
            {
                if (record.Notes == StringTable.Resolve(17724))
                {
                    foreach (DataRow Dr in ResultTable.Rows)
                    {
                        string code = Dr[codeColumn].ToString();
                        Dictionary<string, string> lookup = new Dictionary<string, string>();
                        lookup.Add(codeColumn, code.Replace(StringTable.Resolve(52444), ""));
                        DataTable found = DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(52447), lookup);
                        if (found.Rows.Count == 1)
                        {
                            Dr[valueColumn] = found.Rows[0][valueColumn];
                        }
                    }
                }
            }
            // ScaleRows is called with factor 1 after each lookup pass, so the scaled figures
            // reflect the values just written.
            CostCalculator.ScaleRows(ref ResultTable, 1d);

            // A second pass with the full code and a different query; where it finds a single
            // match it overwrites the first pass's value.
            if (AppState.CurrentPage == StringTable.Resolve(52422) || AppState.CurrentPage == StringTable.Resolve(52433))
            {
                if (record.Notes == StringTable.Resolve(17724))
                {
                    foreach (DataRow Dr in ResultTable.Rows)
                    {
                        string code = Dr[codeColumn].ToString();
                        Dictionary<string, string> lookup = new Dictionary<string, string>();
                        lookup.Add(codeColumn, code);
                        DataTable found = DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(52535), lookup);
                        if (found.Rows.Count == 1)
                        {
                            Dr[valueColumn] = found.Rows[0][valueColumn];
                        }
                    }
                }
            }
            CostCalculator.ScaleRows(ref ResultTable, 1d);

            // Adjustments need the confirm flag, no settings query and a stored delta for the
            // path, which also makes the dictionary read in ApplyAdjustments succeed.
            // AcceptChanges then marks every row unchanged.
            if (WindowManager.detailForm.ConfirmBeforeUpdate && !useSettings && ColorDifferenceReport.DeltaByName.ContainsKey(searchCriteria.Path))
            {
                ResultTable = ApplyAdjustments(searchCriteria, ResultTable, basis);
                ResultTable.AcceptChanges();
            }
            if (calculateWeights)
            {
                CalculateWeights(ResultTable, sizeText, false);
            }
            return ResultTable;
        }

        /// <summary>
        /// Reads the table returned by DataTableConverter.CloneTable and rebuilds the dictionaries
        /// and arrays from scratch, so earlier values are discarded. Each amount goes through
        /// MassUnit.Convert and is summed. For rows A=2, B=3, A=1, ItemValues is {A:2, B:3} while
        /// the total is 6. Duplicate names make row indices and dictionary positions diverge.
        /// </summary>
        internal void CalculateWeights(DataTable dt, string sizeText, bool skipBaseValues)
        {
            DataTable copy = DataTableConverter.CloneTable(dt);
            string amountColumn = StringTable.Resolve(1213);
            string partsColumn = StringTable.Resolve(9661);
            string gramsColumn = StringTable.Resolve(9670);

            var total = 0.0;
            ItemValues = new Dictionary<string, double>();
            ItemBaseValues = new Dictionary<string, double>();

            _PartsOfEachTintForCalRecipeEntry = new double[copy.Rows.Count];
            _GramsOfEachTintForCalRecipeEntry = new double[copy.Rows.Count];

            int i = 0;
            while (i < copy.Rows.Count)
            {
                double temp = MassUnit.Convert(1d, copy.Rows[i][amountColumn].ToString(), null);
                var name = copy.Rows[i][AppState.DefaultPage].ToString();
                if (!ItemValues.ContainsKey(name))
                {
                    ItemValues.Add(name, temp);
                }

                total += temp;
                // Parts and grams per row, and base values per name, are recorded only on this
                // branch; otherwise the arrays keep their zeros.
                if (WindowManager.detailForm.ConfirmBeforeUpdate && !skipBaseValues)
                {
                    _PartsOfEachTintForCalRecipeEntry[i] = MassUnit.Convert(1d, copy.Rows[i][partsColumn].ToString(), null);
                    _GramsOfEachTintForCalRecipeEntry[i] = MassUnit.Convert(1d, copy.Rows[i][gramsColumn].ToString(), null);

                    if (!ItemBaseValues.ContainsKey(name))
                    {
                        ItemBaseValues.Add(name, MassUnit.Convert(1d, copy.Rows[i][partsColumn].ToString(), null));
                    }
                }

                i++;
            }
            // Stored total is the divisor used by ComputeRatio.
            _TotalPartsForCalFormula = total;
        }

        /// <summary>
        /// Returns the table untouched unless the confirm flag is set. Otherwise it picks one code
        /// group present in the rows and moves that group's share up or down by five percent via
        /// ScaleGroupShare. It then rewrites parts as rounded values and the second column as their
        /// running sum. The caller must make sure a delta exists for the path.
        /// </summary>
        internal static DataTable ApplyAdjustments(PageRecord5 searchCriteria, DataTable dt, string basis)
        {
            if (!WindowManager.detailForm.ConfirmBeforeUpdate)
            {
                return dt;
            }

            string partsColumn = StringTable.Resolve(9661);
            string runningColumn = StringTable.Resolve(9670);
            string codeColumn = StringTable.Resolve(1325);
            string suffix = StringTable.Resolve(52444);
            string firstGroup = StringTable.Resolve(52862);
            string secondGroup = StringTable.Resolve(17052);
            string thirdGroup = StringTable.Resolve(17373);

            // Only the parts column is checked; when it is missing, both columns are added with
            // the same zero-default settings that BuildResultTable uses.
            if (!dt.Columns.Contains(partsColumn))
            {
                DataColumn parts = new DataColumn();
                parts.ColumnName = partsColumn;
                parts.AllowDBNull = false;
                parts.DefaultValue = 0;
                dt.Columns.Add(parts);
                DataColumn grams = new DataColumn();
                grams.ColumnName = runningColumn;
                grams.AllowDBNull = false;
                grams.DefaultValue = 0;
                dt.Columns.Add(grams);
            }

            // Eight basis values are folded into one, so the suffix rule below treats them alike.
            if (basis == StringTable.Resolve(17719) || basis == StringTable.Resolve(17724) || basis == StringTable.Resolve(17833) || basis == StringTable.Resolve(52606)
                || basis == StringTable.Resolve(17838) || basis == StringTable.Resolve(17828) || basis == StringTable.Resolve(17843) || basis == StringTable.Resolve(17714))
            {
                basis = StringTable.Resolve(17848);
            }

            double runningTotal = 0d;
            double delta = ColorDifferenceReport.DeltaByName[searchCriteria.Path];
            string direction = StringTable.Resolve(10530);
            // A negative delta selects the decrease direction; zero or positive keeps the increase
            // direction.
            if (delta < 0d)
            {
                direction = StringTable.Resolve(52613);
            }
            string group = StringTable.Resolve(2149);

            // First group codes come from a flag query; the second and third are fixed lists of
            // four and twelve codes, remapped by NameMapper when a trial file exists.
            List<string> firstCodes = new List<string>();
            foreach (DataRow Dr in Program.PrimaryFlags.Query(StringTable.Resolve(52616), null).Rows)
            {
                firstCodes.Add(Dr[codeColumn].ToString());
            }
            List<string> secondCodes = new List<string>()
            {
                StringTable.Resolve(52750), StringTable.Resolve(52757), StringTable.Resolve(52764), StringTable.Resolve(52771)
            };
            List<string> thirdCodes = new List<string>()
            {
                StringTable.Resolve(52778), StringTable.Resolve(52785), StringTable.Resolve(52792), StringTable.Resolve(52799),
                StringTable.Resolve(52806), StringTable.Resolve(52813), StringTable.Resolve(52820), StringTable.Resolve(52827),
                StringTable.Resolve(52834), StringTable.Resolve(52841), StringTable.Resolve(52848), StringTable.Resolve(52855)
            };
            if (AppState.HasTrialFile())
            {
                NameMapper mapper = new NameMapper();
                secondCodes = mapper.MapList(secondCodes);
                thirdCodes = mapper.MapList(thirdCodes);
            }

            // On these layouts, with the folded basis, every code in the three lists gets the
            // suffix so it matches suffixed row codes.
            if (AppState.IsStandardPage() || AppState.IsLayoutVariantA() || AppState.IsLayoutVariantB())
            {
                if (basis == StringTable.Resolve(17848))
                {
                    AppendSuffix(firstCodes, suffix);
                    AppendSuffix(secondCodes, suffix);
                    AppendSuffix(thirdCodes, suffix);
                }
            }

            // Priority runs first, second, third: a later group is searched only when no earlier
            // group matched any row, and comparison uses trimmed row codes.
            foreach (DataRow Dr in dt.Rows)
            {
                if (firstCodes.Contains(Dr[codeColumn].ToString().Trim()))
                {
                    group = firstGroup;
                }
            }
            if (group != firstGroup)
            {
                foreach (DataRow Dr in dt.Rows)
                {
                    if (secondCodes.Contains(Dr[codeColumn].ToString().Trim()))
                    {
                        group = secondGroup;
                    }
                }
            }
            if (group != firstGroup && group != secondGroup)
            {
                foreach (DataRow Dr in dt.Rows)
                {
                    if (thirdCodes.Contains(Dr[codeColumn].ToString().Trim()))
                    {
                        group = thirdGroup;
                    }
                }
            }

            if (group == firstGroup)
            {
                ScaleGroupShare(dt, firstCodes, direction, false);
            }
            if (group == secondGroup)
            {
                ScaleGroupShare(dt, secondCodes, direction, false);
            }
            if (group == thirdGroup)
            {
                // Only the third group skips rows whose amount is zero or unparsable.
                ScaleGroupShare(dt, thirdCodes, direction, true);
            }

            // Runs whenever group holds non-blank text, including the initial value when no list
            // matched. Parts 2, 3, 5 give running values 2, 5, 10; unparsable parts count as 0.
            if (group.Trim() != "")
            {
                foreach (DataRow Dr in dt.Rows)
                {
                    double temp = 0d;
                    double parts = 0d;
                    if (double.TryParse(Dr[partsColumn].ToString(), out temp))
                    {
                        parts = temp;
                    }
                    Dr[partsColumn] = NumberFormatting.RoundValue(parts);
                    Dr[runningColumn] = NumberFormatting.RoundValue(parts + runningTotal);
                    runningTotal += parts;
                }
            }
            return dt;
        }

        /// <summary>
        /// Edits the list in place and skips codes whose trimmed text already ends with the suffix,
        /// so a second call adds nothing.
        /// </summary>
        private static void AppendSuffix(List<string> codes, string suffix)
        {
            for (int i = 0; i < codes.Count; i++)
            {
                if (!codes[i].Trim().EndsWith(suffix))
                {
                    codes[i] = codes[i] + suffix;
                }
            }
        }

        /// <summary>
        /// Splits the parsable amounts into group and other sums and grows or shrinks the group by
        /// five percent. Each row's parts is then scaled so the column still sums to the original
        /// total. With group 20, other 80 and an increase, adjusted is 21 and newTotal 101. A group
        /// row of 20 becomes 21/20 × 100/101 × 20 ≈ 20.79 and the other row 80 × 100/101 ≈ 79.21,
        /// summing to 100.
        /// </summary>
        private static void ScaleGroupShare(DataTable dt, List<string> codes, string direction, bool skipEmptyAmounts)
        {
            string amountColumn = StringTable.Resolve(1213);
            string partsColumn = StringTable.Resolve(9661);
            string codeColumn = StringTable.Resolve(1325);

            double groupSum = 0d;
            double otherSum = 0d;
            foreach (DataRow Dr in dt.Rows)
            {
                double temp = 0d;
                if (double.TryParse(Dr[amountColumn].ToString(), out temp))
                {
                    if (codes.Contains(Dr[codeColumn].ToString().Trim()))
                    {
                        groupSum += temp;
                    }
                    else
                    {
                        otherSum += temp;
                    }
                }
            }

            double total = groupSum + otherSum;
            double adjusted = 0d;
            if (direction.Trim() == StringTable.Resolve(52613))
            {
                adjusted = groupSum - 0.05 * groupSum;
            }
            if (direction.Trim() == StringTable.Resolve(10530))
            {
                adjusted = groupSum + 0.05 * groupSum;
            }
            double newTotal = otherSum + adjusted;

            foreach (DataRow Dr in dt.Rows)
            {
                bool inGroup = codes.Contains(Dr[codeColumn].ToString().Trim());
                double temp = 0d;
                // In this mode rows with a zero or unparsable amount, and every row when the group
                // sum is zero, keep their existing parts value.
                if (skipEmptyAmounts)
                {
                    double.TryParse(Dr[amountColumn].ToString(), out temp);
                    if (groupSum != 0d && temp != 0d)
                    {
                        if (inGroup)
                        {
                            Dr[partsColumn] = NumberFormatting.RoundValue(adjusted / groupSum * (total / newTotal) * temp);
                        }
                        else
                        {
                            Dr[partsColumn] = NumberFormatting.RoundValue(total / newTotal * temp);
                        }
                    }
                }
                else if (newTotal == 0d)
                {
                    Dr[partsColumn] = 0;
                }
                else if (double.TryParse(Dr[amountColumn].ToString(), out temp))
                {
                    if (inGroup)
                    {
                        Dr[partsColumn] = NumberFormatting.RoundValue(adjusted / groupSum * (total / newTotal) * temp);
                    }
                    else
                    {
                        Dr[partsColumn] = NumberFormatting.RoundValue(total / newTotal * temp);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the items grid from the stored values scaled by factor and adds one totals row for
        /// each filled item row. It then writes a running sum of amounts into a resolved column
        /// and, unless skipRunningParts, a running sum of parts into the grams column, replacing
        /// the grams set earlier. Amounts 2 and 3 give running values 2 and 5. Every amount and
        /// parts cell must hold a non-null value, and ResultTable must exist.
        /// </summary>
        internal void FillGridTotals(ref DataGridView itemsGrid, ref DataGridView totalsGrid, DataGridView sourceGrid, double factor, bool skipRunningParts)
        {
            string amountColumn = StringTable.Resolve(1213);
            string partsColumn = StringTable.Resolve(9661);
            string gramsColumn = StringTable.Resolve(9670);

            totalsGrid.Rows.Clear();
            for (int i = 0; i < itemsGrid.Rows.Count; i++)
            {
                // Grid rows beyond the number of stored items are left as they are and get no
                // totals row.
                if (ItemValues.Count > i)
                {
                    DataGridViewRow Row = itemsGrid.Rows[i];
                    Row.Cells[amountColumn].Value = NumberFormatting.RoundValue(ItemValues.ElementAt(i).Value * factor);
                    // Parts and grams come from the row-indexed arrays, scaled by the same factor
                    // as the amount.
                    if (WindowManager.detailForm.ConfirmBeforeUpdate)
                    {
                        if (itemsGrid.Columns.Contains(partsColumn))
                        {
                            Row.Cells[partsColumn].Value = NumberFormatting.FormatValue(NumberFormatting.RoundValue(_PartsOfEachTintForCalRecipeEntry[i] * factor));
                            Row.Cells[gramsColumn].Value = NumberFormatting.FormatValue(NumberFormatting.RoundValue(_GramsOfEachTintForCalRecipeEntry[i] * factor));
                        }
                    }
                    totalsGrid.Rows.Add(new object[] { NumberFormatting.FormatValue(StringTable.Resolve(3018)) });
                }
            }

            double runningTotal = 0d;
            foreach (DataGridViewRow Row in itemsGrid.Rows)
            {
                double temp = 0d;
                if (double.TryParse(Row.Cells[amountColumn].Value.ToString(), out temp))
                {
                    runningTotal += temp;
                }
                Row.Cells[StringTable.Resolve(3232)].Value = NumberFormatting.FormatValue(runningTotal);
            }

            runningTotal = 0d;
            if (!skipRunningParts)
            {
                foreach (DataGridViewRow Row in itemsGrid.Rows)
                {
                    double temp = 0d;
                    if (double.TryParse(Row.Cells[partsColumn].Value.ToString(), out temp))
                    {
                        runningTotal += temp;
                    }
                    Row.Cells[gramsColumn].Value = NumberFormatting.FormatValue(runningTotal);
                }
            }
            ResultTable.AcceptChanges();
        }

        /// <summary>
        /// Builds a query by concatenating the record's kind, notes and title, each with
        /// apostrophes doubled, and translates the first row's resolved column line by line. A
        /// non-blank record label is appended on a new line and remembered in LastNote. "Header"
        /// plus label "Memo" gives "Header", a newline, then "Memo"; with no header row the result
        /// is just "Memo".
        /// </summary>
        internal string BuildHeaderText(PageRecord5 searchCriteria, PageRecord4 record)
        {
            string result = string.Empty;
            string strQry = StringTable.Resolve(52865) + QuoteLiteralText(record.Kind) + StringTable.Resolve(52942) + QuoteLiteralText(record.Notes) + StringTable.Resolve(52967) + QuoteLiteralText(record.Title) + StringTable.Resolve(38050);
            DataTable dt = new DataTable();
            dt = searchCriteria.DataAccess.ExecuteQuery(strQry, null);

            if (dt.Rows.Count > 0)
            {
                bool translated;
                result = Localizer.TranslateMultiline(dt.Rows[0][StringTable.Resolve(35371)].ToString(), out translated);
            }
            result = result.Trim();
            string TintMemo = record.Label;
            if (!string.IsNullOrEmpty(TintMemo))
            {
                if (!string.IsNullOrWhiteSpace(TintMemo))
                {
                    if (result != "")
                    {
                        result += System.Environment.NewLine;
                    }
                    result += TintMemo;
                    LastNote = TintMemo;
                }

            }
            return result;
        }

        /// <summary>
        /// Doubles each apostrophe, so "it's" becomes "it''s"; null stays null and adds nothing
        /// when concatenated.
        /// </summary>
        private static string QuoteLiteralText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Overwrites each row's amount column with the text of the named column and returns the
        /// same ItemTable instance; ItemTable must be set.
        /// </summary>
        internal DataTable CopyColumnAsText(string columnName)
        {
            for (int j = 0; j < ItemTable.Rows.Count; j++)
            {
                ItemTable.Rows[j][StringTable.Resolve(1213)] = ItemTable.Rows[j][columnName].ToString();
            }
            return ItemTable;

        }

        /// <summary>
        /// Sums parsable values, skipping the rest, converts the sum from kilograms to the licence
        /// tier's unit and rounds it to four decimals. A null table returns 0 with no conversion.
        /// </summary>
        internal double SumColumn(DataTable DT, string field)
        {
            if (DT == null)
                return 0;

            var rs = 0.0;
            foreach (DataRow Dr in DT.Rows)
            {

                double temp = 0.0;
                if (double.TryParse(Dr[field].ToString(), out temp))
                {
                    rs = rs + temp;
                }
            }
            rs = MassUnit.ConvertMass(rs, MassUnit.Kilogram, LicenseManager.Tier);
            rs = Math.Round(rs, 4);
            return rs;
        }

        /// <summary>
        /// Converts the parsed size from the tier unit to kilograms and divides it by the total
        /// from CalculateWeights; with matching units, size 10 and total 4 give 2.5. Unparsable
        /// text returns 1.
        /// </summary>
        internal double ComputeRatio(string whatSize)
        {
            double temp = 0.0;
            double rs = 1;
            if (double.TryParse(whatSize, out temp))
            {
                temp = MassUnit.ConvertMass(temp, LicenseManager.Tier, MassUnit.Kilogram);
                rs = temp / _TotalPartsForCalFormula;
            }
            return rs;
        }

        /// <summary>
        /// A code-pair scenario gets a fixed resolved label instead of Basis.
        /// </summary>
        internal String GetBasisLabel()
        {
            if (CodeTables.IsCodePairMember(Scenario))
            {
                return StringTable.Resolve(53002);
            }
            return Basis;

        }

        /// <summary>
        /// First syncs the two tables: a null editedTable receives a copy of ItemTable through ref,
        /// otherwise ItemTable becomes a copy of editedTable. Only code-pair scenarios continue.
        /// For them a user-keyed sample is loaded by code, and placeholder rows take its name,
        /// label and eight component amounts. The dictionaries are renamed to the sample's name and
        /// reset from each row's amount.
        /// </summary>
        internal void SaveItemChanges(string code, ref DataTable editedTable, double factor)
        {
            if (ItemTable != null)
            {
                if (editedTable == null)
                {
                    editedTable = DataTableConverter.CloneTable(ItemTable);
                }
                else
                {
                    ItemTable = DataTableConverter.CloneTable(editedTable);
                }
            }

            if (!CodeTables.IsCodePairMember(Scenario))
            {
                return;
            }

            SampleRecord3 sample = new SampleRecord3(Program.TertiaryFlags);
            sample.Key2 = StringTable.Resolve(5083) + UserName;
            // No sample for the code ends the method after the table sync, leaving rows and
            // dictionaries unchanged.
            if (!sample.LoadWhere(StringTable.Resolve(1325), code))
            {
                return;
            }

            string amountColumn = StringTable.Resolve(1213);
            foreach (DataRow Dr in ItemTable.Rows)
            {
                if (Dr[AppState.DefaultPage].ToString() == StringTable.Resolve(3214))
                {
                    Dr[AppState.DefaultPage] = sample.Name;
                    Dr[StringTable.Resolve(2140)] = sample.Label;
                    Dr[StringTable.Resolve(52520)] = sample.Component1Amount;
                    Dr[StringTable.Resolve(53007)] = sample.Component2Amount;
                    Dr[StringTable.Resolve(53018)] = sample.Component3Amount;
                    Dr[StringTable.Resolve(53029)] = sample.Component4Amount;
                    Dr[StringTable.Resolve(53044)] = sample.Component5Amount;
                    Dr[StringTable.Resolve(53055)] = sample.Component6Amount;
                    Dr[StringTable.Resolve(53070)] = sample.Component7Amount;
                    Dr[StringTable.Resolve(53081)] = sample.Component8Amount;
                }
            }

            // Remove then Add moves the value to the new key; Add throws if the sample name is
            // already a key.
            if (ItemValues.ContainsKey(_DefaultPaintCodeForCalculate))
            {
                double value = ItemValues[_DefaultPaintCodeForCalculate];
                ItemValues.Remove(_DefaultPaintCodeForCalculate);
                ItemValues.Add(sample.Name, value);
            }
            if (ItemBaseValues.ContainsKey(_DefaultPaintCodeForCalculate))
            {
                double value = ItemBaseValues[_DefaultPaintCodeForCalculate];
                ItemBaseValues.Remove(_DefaultPaintCodeForCalculate);
                ItemBaseValues.Add(sample.Name, value);
            }
            _DefaultPaintCodeForCalculate = sample.Name;

            // Both dictionaries get the row amount, so base values end up equal to amounts;
            // double.Parse throws on non-numeric amount text.
            foreach (DataRow Dr in ItemTable.Rows)
            {
                string name = Dr[AppState.DefaultPage].ToString();
                if (ItemValues.ContainsKey(name))
                {
                    ItemValues[name] = double.Parse(Dr[amountColumn].ToString());
                }
                if (ItemBaseValues.ContainsKey(name))
                {
                    ItemBaseValues[name] = double.Parse(Dr[amountColumn].ToString());
                }
            }
            RefreshTotals(ItemTable, amountColumn);
        }

        /// <summary>
        /// Takes a map of totals from CostCalculator, divides five of them by 1000 and stores the
        /// results as text, so "2500" becomes "2.5". A missing key or non-numeric value throws.
        /// </summary>
        internal void RefreshTotals(DataTable dt, string field)
        {
            Dictionary<string, string> totals = CostCalculator.BuildTotals(dt, field);
            TotalCost = (double.Parse(totals[StringTable.Resolve(53096)]) / 1000d).ToString();
            TotalRevenue = (double.Parse(totals[StringTable.Resolve(53129)]) / 1000d).ToString();
            TotalOverhead = (double.Parse(totals[StringTable.Resolve(53164)]) / 1000d).ToString();
            TotalLabour = (double.Parse(totals[StringTable.Resolve(53197)]) / 1000d).ToString();
            TotalMaterial = (double.Parse(totals[StringTable.Resolve(1213)]) / 1000d).ToString();
        }

    }
}
