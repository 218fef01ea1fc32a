/*
 * Drives a cascading picker: once category, make, base and product are chosen, ResetColorOptions
 * fills the colour list, a colour selection fills the secondary list, a secondary selection fills
 * the finish list, and a finish selection loads summary values into gauges and labels. Each stage
 * detaches the handlers below it, clears the lower lists, and loads a table from companyInfo
 * filtered by every selection above it. It then binds that table, reattaches only its direct
 * child's handler and calls ResetLevel with its depth. A newly bound list holding exactly one row
 * is selected automatically, which fires the next handler and can carry the cascade to the bottom
 * in one call.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using RallaFen.Components;
using AForge.Imaging;
using System.Drawing.Imaging;

namespace App {
    partial class ReportForm3 : System.Windows.Forms.Form {
        /// <summary>
        /// Source of every lookup in the cascade: the three filtered loads, the summary lines and
        /// the empty-value pass.
        /// </summary>
        private RecordGateway companyInfo;

        /// <summary>
        /// The optional null parameters let this run both as an event handler and as a direct call.
        /// </summary>
        private void ResetColorOptions(object sender = null, EventArgs e = null) {
            // All four upstream selections feed the filter below, so nothing is loaded until each
            // has an index.
            if (categoryListBox.SelectedIndex == -1 || makeComboBox.SelectedIndex == -1 ||
                baseComboBox.SelectedIndex == -1 || productListBox.SelectedIndex == -1) { return; }
            // Detaching first means clearing and resetting indexes below cannot fire the stage
            // handlers part way through a rebuild.
            colorListBox.SelectedIndexChanged -= new System.EventHandler(OnColorSelectionChanged);
            finishListBox.SelectedIndexChanged -= new System.EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new System.EventHandler(OnShadeSelectionChanged);
            // Only the colour list is usable at this point; the secondary and finish lists are
            // enabled later by the handler of the list above them.
            colorListBox.Enabled = true;
            secondaryListBox.Enabled = false;
            finishListBox.Enabled = false;
            if (colorListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref colorListBox);
                colorListBox.SelectedIndex = -1;
            }
            if (secondaryListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref secondaryListBox);
                secondaryListBox.SelectedIndex = -1;
            }
            if (finishListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref finishListBox);
                finishListBox.SelectedIndex = -1;
            }
            DataRowView row = (DataRowView)productListBox.SelectedItem;
            // Filter order is make, base, category, product, matching the order the later stages
            // extend with colour and secondary.
            DataTable table = companyInfo.LoadByCategoryFiltered(makeComboBox.SelectedValue.ToString(), baseComboBox.SelectedValue.ToString(),
                categoryListBox.SelectedValue.ToString(), productListBox.SelectedValue.ToString());
            ListBinder.BindListBox(table, ref colorListBox,
                "BARCODE",
                "ICODE_AMOUNT");
            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;
            // Reattached only after the index is forced to -1, so the reset itself does not
            // trigger a colour load.
            colorListBox.SelectedIndexChanged += new System.EventHandler(OnColorSelectionChanged);
            finishListBox.SelectedIndexChanged -= new System.EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new System.EventHandler(OnShadeSelectionChanged);
            ResetLevel(1);
            // With the handler attached, this auto-select runs OnColorSelectionChanged
            // immediately; if that stage and the next also bind one row each, one call reaches
            // OnFinishSelectionChanged.
            if (colorListBox.Items.Count == 1) {
                colorListBox.SelectedIndex = 0;
            }
            Boolean cleared = companyInfo.ClearEmptyValues(ref table, "ICODE_AMOUNT");
        }

        /// <summary>
        /// Requires the four upstream selections plus a colour, since the colour value becomes the
        /// fifth filter argument.
        /// </summary>
        private void OnColorSelectionChanged(object sender = null, EventArgs e = null) {
            if (categoryListBox.SelectedIndex == -1 ||
                makeComboBox.SelectedIndex == -1 || baseComboBox.SelectedIndex == -1 ||
                productListBox.SelectedIndex == -1 || colorListBox.SelectedIndex == -1) { return; }
            secondaryListBox.SelectedIndexChanged -= new System.EventHandler(OnShadeSelectionChanged);
            finishListBox.SelectedIndexChanged -= new System.EventHandler(OnFinishSelectionChanged);
            // Enabling the secondary list while keeping finish disabled ensures a finish can only
            // be picked after a secondary choice.
            secondaryListBox.Enabled = true;
            finishListBox.Enabled = false;
            if (secondaryListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref secondaryListBox);
                secondaryListBox.SelectedIndex = -1;
            }
            if (finishListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref finishListBox);
                // Removes any leftover items after unbinding, so the finish list is empty until a
                // secondary entry is chosen.
                finishListBox.Items.Clear();
            }
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;
            DataRowView row = (DataRowView)colorListBox.SelectedItem;
            DataTable table = companyInfo.LoadByKindFiltered(makeComboBox.SelectedValue.ToString(), baseComboBox.SelectedValue.ToString(),
                categoryListBox.SelectedValue.ToString(), productListBox.SelectedValue.ToString(), colorListBox.SelectedValue.ToString());
            ListBinder.BindListBox(table, ref secondaryListBox,
                "BARCODE",
                "TEXTURE");
            // The label shows the BARCODE column of the chosen colour row, not the bound value
            // used for filtering.
            selectedColorLabel.Text = row["BARCODE"].ToString();
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;
            // The secondary handler is reattached before the single-item auto-select below, so
            // that selection continues the cascade.
            secondaryListBox.SelectedIndexChanged += new System.EventHandler(OnShadeSelectionChanged);
            finishListBox.SelectedIndexChanged -= new System.EventHandler(OnFinishSelectionChanged);
            ResetLevel(2);
            if (secondaryListBox.Items.Count == 1) {
                secondaryListBox.SelectedIndex = 0;
            }
            Boolean cleared = companyInfo.ClearEmptyValues(ref table, "TEXTURE");
        }

        /// <summary>
        /// The secondary list is not disabled here; this stage only rebuilds the finish list
        /// beneath it.
        /// </summary>
        private void OnShadeSelectionChanged(object sender = null, EventArgs e = null) {
            if (categoryListBox.SelectedIndex == -1 ||
                makeComboBox.SelectedIndex == -1 || baseComboBox.SelectedIndex == -1 ||
                productListBox.SelectedIndex == -1 || colorListBox.SelectedIndex == -1 ||
                secondaryListBox.SelectedIndex == -1) { return; }
            finishListBox.SelectedIndexChanged -= new System.EventHandler(OnFinishSelectionChanged);
            if (finishListBox.Items.Count > 0) {
                ListBinder.ClearListBinding(ref finishListBox);
                finishListBox.Items.Clear();
            }
            finishListBox.SelectedIndex = -1;
            DataRowView row = (DataRowView)secondaryListBox.SelectedItem;
            // The six filter arguments are every selection above the finish list, in cascade
            // order.
            DataTable table = companyInfo.LoadByRegionFiltered(
                makeComboBox.SelectedValue.ToString(),
                baseComboBox.SelectedValue.ToString(),
                categoryListBox.SelectedValue.ToString(),
                productListBox.SelectedValue.ToString(),
                colorListBox.SelectedValue.ToString(),
                secondaryListBox.SelectedValue.ToString()
            );
            ListBinder.BindListBox(table, ref finishListBox,
                "BARCODE",
                "ALCOH_DIL");
            shadeNameLabel.Text = row["BARCODE"].ToString();
            // The finish list becomes usable only once it has been rebound for the current
            // secondary choice.
            finishListBox.Enabled = true;
            finishListBox.SelectedIndex = -1;
            finishListBox.SelectedIndexChanged += new System.EventHandler(OnFinishSelectionChanged);
            ResetLevel(3);
            if (finishListBox.Items.Count == 1) {
                finishListBox.SelectedIndex = 0;
            }
            Boolean cleared = companyInfo.ClearEmptyValues(ref table, "ALCOH_DIL");
        }

        /// <summary>
        /// Requires all six selections; ResetLevel(4) then runs before any summary value is read.
        /// </summary>
        private void OnFinishSelectionChanged(object sender = null, EventArgs e = null) {
            if (categoryListBox.SelectedIndex == -1 ||
                makeComboBox.SelectedIndex == -1 || baseComboBox.SelectedIndex == -1 ||
                productListBox.SelectedIndex == -1 || colorListBox.SelectedIndex == -1 ||
                secondaryListBox.SelectedIndex == -1 || finishListBox.SelectedIndex == -1) { return; }
            ResetLevel(4);
            DataRowView row = (DataRowView)finishListBox.SelectedItem;
            string baseValue = baseComboBox.SelectedValue.ToString();
            string makeValue = makeComboBox.SelectedValue.ToString();
            // These values come from named columns of each selected row, not from SelectedValue;
            // the product column name is resolved from the string table.
            string categoryText = ControlTextReader.GetSelectedRowValue(categoryListBox, "MACHINENO");
            string productText = ControlTextReader.GetSelectedRowValue(productListBox, StringTable.Resolve(3005));
            string shadeText = ControlTextReader.GetSelectedRowValue(secondaryListBox, "TEXTURE");
            string finishText = ControlTextReader.GetSelectedRowValue(finishListBox, "ALCOH_DIL");
            string colorText = ControlTextReader.GetSelectedRowValue(colorListBox, "ICODE_AMOUNT");

            // The result is kept in percentageValues; entries 0 to 3 are read whenever it is
            // non-empty, and entry 4 is read only if present.
            percentageValues = companyInfo.GetSummaryLines(
                baseValue, makeValue, categoryText,
                productText, shadeText, finishText, colorText);

            // The finish row's BARCODE is written both to the label and to invalidMessage.
            invalidMessage = finishNameLabel.Text = row["BARCODE"].ToString();
            // An empty summary leaves every gauge and label as it was; only the config check and
            // inputPanel below still run.
            if (percentageValues.Count > 0) {
                // The base gauge is always set to 100; a false return from SetPercentage shows the
                // matching warning icon.
                if (!basePercentage.SetPercentage(100)) {
                    mainWarningIcon.Visible = true;
                } else { mainWarningIcon.Visible = false; }
                basePercentage.Visible = true;
                // Entries are fractions scaled by 100, so "0.25" shows as 25; an empty string
                // hides and resets the gauge instead. A non-empty entry that is not a number makes
                // double.Parse throw.
                if (percentageValues[0] != "") {
                    firstPercentageGauge.Visible = true;
                    if (!firstPercentageGauge.SetPercentage(double.Parse(percentageValues[0]) * 100)) {
                        firstWarningIcon.Visible = true;
                    } else { firstWarningIcon.Visible = false; }
                } else {
                    firstPercentageGauge.Reset();
                    firstPercentageGauge.Visible = false;
                }
                if (percentageValues[1] != "") {
                    primerPercentage.Visible = true;
                    if (!primerPercentage.SetPercentage(double.Parse(percentageValues[1]) * 100)) {
                        secondWarningIcon.Visible = true;
                    } else { secondWarningIcon.Visible = false; }
                } else {
                    primerPercentage.Reset();
                    primerPercentage.Visible = false;
                }
                // The ratio controls are shown when either entry 2 or entry 3 has a value.
                if (percentageValues[2] != "" || percentageValues[3] != "") {
                    finishNameLabel.Visible = true;
                    ratioLabel.Visible = true;
                    amountLabel.Visible = true;
                    percentInput.Visible = true;
                    clearPercentage.Visible = true;
                } else {
                    finishNameLabel.Visible = false;
                    ratioLabel.Visible = false;
                    amountLabel.Visible = false;
                    percentInput.Visible = false;
                    clearPercentage.Visible = false;
                }
                // Entry 2 sets both the ratio label and the input; entry 4, when it parses,
                // overrides only the input. For example "0.1" and "0.15" give a label of 10% and
                // an input of 15.
                if (percentageValues[2] != "") {
                    double d;
                    if (double.TryParse(percentageValues[2], out d)) {
                        ratioLabel.Text = (d * 100).ToString() + "%";
                        percentInput.Text = (d * 100).ToString();
                        if (percentageValues.Count >= 5) {
                            double d2;
                            if (double.TryParse(percentageValues[4], out d2)) {
                                percentInput.Text = (d2 * 100).ToString();
                            }
                        }
                    }
                } else {
                    // With no entry 2 the input falls back to "1", which the next step passes to
                    // the clear gauge as 1 percent.
                    clearPercentage.Reset();
                    percentInput.Text = "1";
                }
                // Runs in both branches, so the clear gauge always follows whatever text the input
                // now holds.
                if (!clearPercentage.SetPercentage(double.Parse(percentInput.Text))) {
                    thirdWarningIcon.Visible = true;
                } else { thirdWarningIcon.Visible = false; }
                if (percentageValues[3] != "") {
                    // Entry 3 is also scaled by 100 before display, so "0.5" shows as 50 after the
                    // prefix.
                    amountLabel.Text = "型號:" + (double.Parse(percentageValues[3]) * 100).ToString();
                } else {
                    amountLabel.Text = "型號:無";
                }
            }
            // This config check runs after the summary logic and overrides the ratio and amount
            // label visibility set above.
            if (StartupConfig.IsOldFormulaPopupEnabled()) {
                ratioLabel.Visible = false;
                amountLabel.Visible = false;
            } else {
                ratioLabel.Visible = true;
                amountLabel.Visible = true;
            }
            inputPanel.Enabled = true;
        }

        private void OnRatioKeyPress(object sender, KeyPressEventArgs e) {
            // The return value is discarded. Any filtering has to happen inside FilterDecimalKeyPress
            // through the event args.
            Boolean rtn = FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        /// <summary>
        /// Uses the same decimal key filter as OnRatioKeyPress.
        /// </summary>
        private void OnAmountKeyPress(object sender, KeyPressEventArgs e) {
            Boolean rtn = FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        /// <summary>
        /// Only the make selection is checked here; the other selections are not required.
        /// </summary>
        private void OnProductSelectionChanged(object sender = null, EventArgs e = null) {
            if (makeComboBox.SelectedValue == null) {
                return;
            }
            ResetLevel(5);
            RecalculateMix();
            optionsPanel.Visible = true;
            detailsPanel.Visible = true;
            // The three totals are zeroed after SyncPercentText and before RecalculateTotals, so
            // the recalculation starts from zero.
            SyncPercentText();
            baseTotal = 0;
            ratioNumerator = 0;
            ratioDenominator = 0;
            RecalculateTotals();
            // The result grid is exported before the optional column selection and the threshold
            // warning update.
            ErrorReporter.ExportGridToFile(resultGrid);
            if (StartupConfig.IsReportEnabledC()) {
                SelectColumns(null, null);
            }
            UpdateThresholdWarning();
        }
    }
}
