/*
 * Recomputes a mix report whenever the amount or percent box changes, and handles its print,
 * export and detail-report commands. RecalculateMix sends the selected components and their
 * percentages into the calculation object. When the session has a basis, it rescales the summary
 * rows against the session's item table. It then multiplies every row by the entered amount, keeps
 * a running total, and fills the grid and summary boxes. The two text handlers update each other's
 * box with the partner handler detached, so a change in one box does not set off the other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
namespace App;
internal partial class ReportForm3 : Form
{
    /// <summary>
    /// Exits without doing anything when either the percent or the amount box is empty; the
    /// calculation captions and the handler wiring are still updated before that check.
    /// </summary>
    private void RecalculateMix()
    {
        this.calculation.Footnote = this.productListBox.SelectedValue.ToString();
        this.calculation.Caption = this.baseComboBox.SelectedValue.ToString();
        this.calculation.Subtitle = this.categoryListBox.SelectedValue.ToString();
        // Removing each handler before adding it again leaves exactly one subscription if there
        // was one already, so repeated recalculations do not stack duplicate handlers.
        this.amountInput.TextChanged -= new EventHandler(this.OnQuantityChanged);
        this.percentTextBox.TextChanged -= new EventHandler(this.OnPercentChanged);
        this.amountInput.TextChanged += new EventHandler(this.OnQuantityChanged);
        this.percentTextBox.TextChanged += new EventHandler(this.OnPercentChanged);
        if (!(this.percentTextBox.Text != ""))
        {
            return;
        }
        if (!(this.amountInput.Text != ""))
        {
            return;
        }
        // Percentages and selected item names are keyed by the same ChannelId, so each percentage
        // pairs with its component name.
        Dictionary<ChannelId, double> dictionary = new Dictionary<ChannelId, double>();
        Dictionary<ChannelId, string> dictionary2 = new Dictionary<ChannelId, string>();
        dictionary.Add(ChannelId.First, this.basePercentage.fullPercentage);
        dictionary.Add(ChannelId.Third, this.firstPercentageGauge.fullPercentage);
        dictionary.Add(ChannelId.Second, this.primerPercentage.fullPercentage);
        dictionary.Add(ChannelId.Fourth, this.clearPercentage.fullPercentage);
        dictionary2.Add(ChannelId.First, this.makeComboBox.SelectedValue.ToString());
        dictionary2.Add(ChannelId.Second, ((DataRowView)this.secondaryListBox.SelectedItem)[StringTable.Resolve(1325)].ToString().Trim());
        dictionary2.Add(ChannelId.Third, ((DataRowView)this.colorListBox.SelectedItem)[StringTable.Resolve(1325)].ToString().Trim());
        dictionary2.Add(ChannelId.Fourth, ((DataRowView)this.finishListBox.SelectedItem)[StringTable.Resolve(1325)].ToString().Trim());
        // The detail tables must be built before BuildSummaryTable, whose rows supply the "Volume"
        // values scaled below.
        this.calculation.BuildDetailTables(dictionary, dictionary2);
        DataTable dataTable = this.calculation.BuildSummaryTable();
        // The divisor applied to rows that have no stored per-item value; it stays 1 unless the
        // session has a basis, in which case the session period replaces it.
        double num = 1.0;
        if (this.session.HasBasis())
        {
            double num2 = 0.0;
            string empty = "";
            if (CodeTables.IsCodePairMember(this.session.Scenario))
            {
                // The first row's volume and the sum over all rows are read before that first row
                // is removed, so the sum num2 still includes it.
                empty = dataTable.Rows[0]["Volume"].ToString();
                if (CodeTables.IsCodePairMember(this.session.Scenario))
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        num2 += double.Parse(row["Volume"].ToString());
                    }
                }
            }
            dataTable.Rows.RemoveAt(0);
            // The summary rows are appended to a copy of the session's item table, copying only
            // the columns both tables share, so the session table itself is not modified.
            DataTable dataTable2 = this.session.ItemTable.Copy();
            foreach (DataRow row2 in dataTable.Rows)
            {
                DataRow dataRow = dataTable2.NewRow();
                foreach (DataColumn column in dataTable2.Columns)
                {
                    if (dataTable.Columns.Contains(column.ColumnName))
                    {
                        dataRow[column.ColumnName] = row2[column.ColumnName];
                    }
                }
                dataTable2.Rows.Add(dataRow);
            }
            dataTable = dataTable2;
            _ = this.session.ItemValues;
            if (CodeTables.IsCodePairMember(this.session.Scenario))
            {
                string text = "";
                // The loop does not stop at the first match, so text ends up holding the volume of
                // the last "Colorant" row.
                foreach (DataRow row3 in dataTable.Rows)
                {
                    if (row3["Type"].ToString() == "Colorant")
                    {
                        text = row3["Volume"].ToString();
                    }
                }
                foreach (DataRow row4 in dataTable.Rows)
                {
                    // Only rows whose name matches a selected component are rescaled. For example,
                    // colorant volume 2, first-row volume 10 and sum 40 give a colorant row
                    // 2*10/40 = "0.50"; other matched rows use their own volume in place of 10.
                    if (dictionary2.ContainsValue(row4[AppState.DefaultPage].ToString()))
                    {
                        if (row4["Type"].ToString() == "Colorant")
                        {
                            row4["Volume"] = (double.Parse(text) * double.Parse(empty) / num2).ToString("n2");
                        }
                        else
                        {
                            row4["Volume"] = (double.Parse(text) * double.Parse(row4["Volume"].ToString()) / num2).ToString("n2");
                        }
                        // The rescaled volume is stored in both value maps so that the per-row
                        // loop below picks it up whichever price set is active.
                        this.session.ItemValues[row4[AppState.DefaultPage].ToString()] = double.Parse(row4["Volume"].ToString());
                        this.session.ItemBaseValues[row4[AppState.DefaultPage].ToString()] = double.Parse(row4["Volume"].ToString());
                    }
                }
            }
            num = double.Parse(this.session.Period);
        }
        double num3 = this.ParseAmount();
        double num4 = 0.0;
        List<string> list = new List<string>();
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            DataRow dataRow2 = dataTable.Rows[i];
            double num5 = double.Parse(dataRow2["Volume"].ToString());
            bool flag = false;
            Dictionary<string, double> dictionary3 = this.session.ItemValues;
            if (this.useSecondaryPrices)
            {
                dictionary3 = this.session.ItemBaseValues;
            }
            // Only the first row with a given name may take its stored value; later rows with the
            // same name go through the divisor path.
            if (!list.Contains(dataRow2[AppState.DefaultPage].ToString()))
            {
                list.Add(dataRow2[AppState.DefaultPage].ToString());
                if (dictionary3 != null && dictionary3.ContainsKey(dataRow2[AppState.DefaultPage].ToString()))
                {
                    num5 = dictionary3[dataRow2[AppState.DefaultPage].ToString()];
                    // Stored values are multiplied by the amount but not divided by the period.
                    // Stored 0.5 with amount 4 gives 2.
                    double num6 = num5 * num3;
                    dataRow2["Volume"] = NumberFormatting.FormatValue(num6);
                    // The running total adds the formatted value parsed back, so any rounding done
                    // by FormatValue carries into the total.
                    num4 += double.Parse(dataRow2["Volume"].ToString());
                    dataRow2["Total Volume"] = NumberFormatting.FormatValue(num4);
                    flag = true;
                }
            }
            if (!flag)
            {
                // Without a stored value, the row volume is scaled by amount over period. Volume
                // 0.5, amount 4 and period 2 give 1.
                double num7 = num5 * num3 / num;
                dataRow2["Volume"] = NumberFormatting.FormatValue(num7);
                num4 += num7;
                dataRow2["Total Volume"] = NumberFormatting.FormatValue(num4);
            }
        }
        this.resultGrid.DataSource = dataTable;
        GridColumnLayout2.ConfigureColumnsCompact(ref this.resultGrid, false);
        this.amountInput.Enabled = true;
        this.percentTextBox.Enabled = true;
        this.noteTextBox.Enabled = true;
        bool flag2 = false;
        this.PrimaryValueBox.Text = this.calculation.FormatGridSummary(this.resultGrid, out flag2, false);
        // The authorization warning is shown only when the summary flag comes back false and the
        // language check passes; a true flag hides it.
        if (!flag2)
        {
            if (LanguageOption.ContainsDefaultCode())
            {
                this.authorizeWarningLabel.Visible = true;
            }
        }
        else
        {
            this.authorizeWarningLabel.Visible = false;
        }
        // The same grid is summarized a second time with the alternate flag set, and flag2 is
        // overwritten by this call.
        this.ReferenceBox.Text = this.calculation.FormatGridSummary(this.resultGrid, out flag2, true);
        if (AppState.CanUseApplication() && LicenseManager.Checker.IsSupported())
        {
            this.statusLabel.Text = "Total Material Just Available for Dispense";
            this.statusLabel.Visible = true;
            this.ReferenceBox.Visible = true;
            this.notesLabel.Text = "Material Just Dispensed";
            this.notesLabel.Visible = true;
            this.PrimaryValueBox.Visible = true;
        }
        this.noteBox.Text = this.calculation.FormatTotalSummary(this.resultGrid);
        // The first value returned by ComputeRowValues for the "Volume" column is the base figure;
        // with a basis, department times amount is added to it, but only when both strings parse.
        double num8 = double.Parse(CostCalculator.ComputeRowValues(dataTable, useAlternate: true, "Volume", "", null)[0]);
        if (this.session.HasBasis())
        {
            double num9 = 0.0;
            // num3 is cleared so that a failed parse of the amount text contributes nothing.
            num3 = 0.0;
            if (double.TryParse(this.session.Department, out num9) && double.TryParse(this.amountInput.Text, out num3))
            {
                num8 += num9 * num3;
            }
        }
        this.NoteBox.Text = num8.ToString(StringTable.Resolve(3271));
        if (this.session.HasBasis())
        {
            // Only the first matching row's "Total" is shown; when no row matches, both match
            // labels are hidden.
            DataTable dataTable3 = ColorRecord.QueryColors(num8, this.amountInput.Text, this.session.Basis);
            if (dataTable3.Rows.Count > 0)
            {
                this.matchNameLabel.Visible = true;
                this.matchNameLabel.Text = dataTable3.Rows[0]["Total"].ToString();
                this.matchCaptionLabel.Visible = true;
            }
            else
            {
                this.matchNameLabel.Visible = false;
                this.matchCaptionLabel.Visible = false;
            }
        }
        if (AppState.CanUseApplication())
        {
            this.notesLabel.Enabled = true;
            this.notesLabel.Visible = true;
            this.PrimaryValueBox.Visible = true;
            this.noteBox.Visible = true;
        }
        // These controls become visible after every recalculation that gets past the empty-input
        // check, whatever the license state.
        this.commitLabel.Visible = true;
        this.NoteBox.Visible = true;
        this.printButton.Visible = true;
        this.commitLabel.Enabled = true;
    }
    /// <summary>
    /// Runs the full refresh only when an amount is present and a calculation exists. The percent
    /// box is updated first, then the mix, the totals and the threshold warning are recomputed.
    /// </summary>
    private void OnQuantityChanged(object sender = null, EventArgs e = null)
    {
        if (!(this.amountInput.Text == ""))
        {
            if (this.calculation != null)
            {
                this.SyncPercentText();
                this.RecalculateMix();
                this.RecalculateTotals();
                this.UpdateThresholdWarning();
            }
        }
    }
    private void SyncPercentText()
    {
        if (!(this.amountInput.Text == ""))
        {
            if (this.calculation != null)
            {
                // OnPercentChanged is detached while the box is written, otherwise writing the
                // computed percent would recompute the amount and the two boxes would keep
                // updating each other.
                this.percentTextBox.TextChanged -= new EventHandler(this.OnPercentChanged);
                double num = this.ParseAmount();
                this.percentTextBox.Text = this.calculation.ComputeWeightedTotal(num).ToString(StringTable.Resolve(3305));
                this.percentTextBox.TextChanged += new EventHandler(this.OnPercentChanged);
            }
        }
    }
    private void OnPlaceholderChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Does nothing unless the percent text parses as a number. The grid is cleared before the
    /// amount is recomputed from the percentage share, and OnQuantityChanged is detached while the
    /// amount box is written, so the mix is rebuilt only once here.
    /// </summary>
    private void OnPercentChanged(object sender, EventArgs e)
    {
        if (!double.TryParse(this.percentTextBox.Text, out var percent))
        {
            return;
        }
        if (this.percentTextBox.Text != "")
        {
            this.resultGrid.DataSource = null;
            this.amountInput.TextChanged -= new EventHandler(this.OnQuantityChanged);
            this.amountInput.Text = this.calculation.ComputeShareOfTotal(percent).ToString(StringTable.Resolve(3305));
            this.amountInput.TextChanged += new EventHandler(this.OnQuantityChanged);
            this.RecalculateMix();
            this.RecalculateTotals();
        }
    }
    /// <summary>
    /// Prints only when the grid has rows and a data source. If the printWeightLabel setting is on,
    /// EditRecord runs first and printing stops unless it left the form authorized.
    /// </summary>
    private void OnPrintRequested(object sender, EventArgs e)
    {
        if (this.resultGrid.Rows.Count <= 0)
        {
            return;
        }
        if (this.resultGrid.DataSource == null)
        {
            return;
        }
        if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting("printWeightLabel")))
        {
            this.EditRecord(null, null);
            if (!this.authorized)
            {
                return;
            }
        }
        _ = this.session.Title;
        // The report form receives the percent text and a table built from the grid, and it is
        // opened without blocking this form.
        this.reportForm = new SessionForm(this.percentTextBox.Text, GridHelper.ToDataTable(this.resultGrid), "", useDeletedStatus: true, this.printSettings, this.filter, this.companyInfo, this.GetCompanyName(), this.exportFormat);
        this.reportForm.CurrentUser = this.GetSelectedCategory();
        this.reportForm.Show();
    }
    /// <summary>
    /// Shows the choice dialog only when the grid has rows. No selection does nothing; First builds
    /// the detail report, Second prints, Third exports, and any other value returns.
    /// </summary>
    private void OnShowOptionsDialog(object sender = null, EventArgs e = null)
    {
        if (this.resultGrid.Rows.Count <= 0)
        {
            return;
        }
        ChoiceDialog choiceDialog = new ChoiceDialog();
        DialogResult dialogResult = choiceDialog.ShowDialog();
        ComponentKind? kind = choiceDialog.Result;
        if (!kind.HasValue)
        {
            return;
        }
        switch (kind.GetValueOrDefault())
        {
            default:
                return;
            case ComponentKind.First:
                {
                    this.BuildDetailReport();
                    return;
                }
            case ComponentKind.Second:
                {
                    this.PrintReport(null, null);
                    return;
                }
            case ComponentKind.Third:
                break;
        }
        this.ExportReport();
    }
}
