/*
 * Turns the rows of the result grid into an HTML report and handles the grid's mouse, keyboard and
 * edit actions for the form. Right-click and Ctrl+Shift+F open a copy of the grid's table in a
 * separate grid window. Ctrl+Shift+E writes the form's text fields to a log. Editing opens one of
 * two editor dialogs, chosen by activation. RecalculateTotals and OnTotalTextChanged share
 * baseTotal, ratioNumerator and ratioDenominator: the first records a baseline once, and the
 * second uses it to rescale two inputs when the user types a new total. SelectColumns keeps a
 * SelectionForm in buffer, so earlier selections carry into the next dialog and into EditRecord.
 */
namespace App
{
    using RallaFen;
    using RallaFen.Reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class ReportForm3 : Form
    {
        /// <summary>
        /// Does nothing when the grid is empty. It fills a dictionary of template placeholders,
        /// merges it into a template and hands the HTML to ChartRenderer. Dictionary.Add throws on
        /// a repeated key, so the resolved keys added along any one path must all differ. Branches
        /// fill some of the same keys with different values.
        /// </summary>
        private void ExportReport()
        {
            if (this.resultGrid.Rows.Count > 0)
            {
                bool flag = this.session.HasBasis();
                Dictionary<string, string> data = new Dictionary<string, string>();
                // With a basis, the session's project fields are exported. Without one, a
                // different set of keys all receive the same resolved filler value.
                if (flag)
                {
                    data.Add(StringTable.Resolve(3909), this.session.ProjectCode);
                    data.Add(StringTable.Resolve(3916), this.session.Description);
                    data.Add(StringTable.Resolve(3463), this.session.Caption);
                    data.Add(StringTable.Resolve(1325), this.session.ProjectName);
                    data.Add(StringTable.Resolve(3472), this.session.Notes);
                    data.Add(StringTable.Resolve(1290), this.session.Unit);
                    data.Add(StringTable.Resolve(1299), this.session.Quantity);
                    data.Add(StringTable.Resolve(4051), this.session.LastNote);
                }
                else
                {
                    data.Add(StringTable.Resolve(4078), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4126), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4149), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4174), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4197), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4220), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4245), StringTable.Resolve(4099));
                }
                data.Add(StringTable.Resolve(4268), StringTable.Resolve(4099));
                data.Add(StringTable.Resolve(4295), StringTable.Resolve(4099));
                data.Add(StringTable.Resolve(4324), StringTable.Resolve(4099));
                // The two nested checks decide whether the entered values, fixed text or filler
                // values reach the template.
                if (AppState.CanUseApplication())
                {
                    if (LicenseManager.Checker.IsSupported())
                    {
                        data.Add(StringTable.Resolve(3590), this.PrimaryValueBox.Text);
                        data.Add(StringTable.Resolve(3615), this.ReferenceBox.Text);
                        data.Add(StringTable.Resolve(3640), StringTable.Resolve(3245));
                        data.Add(StringTable.Resolve(3698), StringTable.Resolve(3258));
                    }
                    else
                    {
                        data.Add(StringTable.Resolve(4357), StringTable.Resolve(4099));
                        data.Add(StringTable.Resolve(3698), StringTable.Resolve(3756));
                        data.Add(StringTable.Resolve(3590), this.PrimaryValueBox.Text);
                    }
                    data.Add(StringTable.Resolve(3763), this.noteBox.Text);
                    data.Add(StringTable.Resolve(3778), StringTable.Resolve(3801));
                }
                else
                {
                    data.Add(StringTable.Resolve(4396), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4425), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(4357), StringTable.Resolve(4099));
                    data.Add(StringTable.Resolve(3778), "");
                }
                // The timestamp is formatted with a format string taken from the string table, so
                // its layout depends on that entry.
                data.Add(StringTable.Resolve(4005), DateTime.Now.ToString(StringTable.Resolve(4026)));
                data.Add(StringTable.Resolve(2965), this.companyInfo.SearchTerm);
                data.Add(StringTable.Resolve(3863), this.companyInfo.Category);
                data.Add(StringTable.Resolve(3005), this.companyInfo.Kind);
                data.Add(StringTable.Resolve(2996), this.companyInfo.Status);
                data.Add(StringTable.Resolve(3894), AboutForm.Translate(StringTable.Resolve(3395)));
                // Joins the percent text, a separator and currentBatch's text. When currentBatch
                // is null, string concatenation treats the null as empty, so only the percent and
                // the separator remain.
                data.Add(StringTable.Resolve(1213), (this.percentTextBox.Text + StringTable.Resolve(2149)) + ((this.currentBatch != null) ? this.currentBatch.ToString() : null));
                DataTable dataSource = (DataTable) this.resultGrid.DataSource;
                // num2 is a running total across rows, so each row shows both its own value and
                // the cumulative sum up to it.
                double num2 = 0.0;
                new List<Raws>();
                string str = "";
                int index = 0;
                // Builds one fragment per row in displayed order. For example, target values 2.5
                // and 4 give the pairs 2.5/2.5 and then 4/6.5. A null cell throws on ToString, and
                // text that is not numeric under the current culture makes double.Parse throw.
                while (index < this.resultGrid.Rows.Count)
                {
                    DataGridViewRow row = this.resultGrid.Rows[index];
                    num2 += double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString());
                    str = str + StringTable.Resolve(4464) + row.Cells[AppState.DefaultPage].Value.ToString().TrimEnd(new char[0]) + StringTable.Resolve(4704) + row.Cells[StringTable.Resolve(2140)].Value.ToString().TrimEnd(new char[0]) + StringTable.Resolve(4872) + double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString()).ToString() + StringTable.Resolve(4872) + num2.ToString() + StringTable.Resolve(5040);
                    index++;
                }
                data.Add(StringTable.Resolve(5083), str);
                data.Add(StringTable.Resolve(910), ChoiceDialog.GetConfigFilePath());
                // The merged HTML is rendered at a 300 by 128 page size with transparency on,
                // written to a temp file path and opened.
                string html = TemplateLoader.LoadTemplate(StringTable.Resolve(5100), data);
                ChartRenderer renderer = new ChartRenderer();
                renderer.SetPageSize(300f, 128f);
                renderer.useTransparency = true;
                renderer.RenderAndOpen(TempFileHelper.GetTempFilePath(StringTable.Resolve(2113)), html, "");
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            this.configReader.OpenFile();
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {
        }

        private void OnPaintPanel(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Only a right-click on a grid that has rows shows the menu. The menu has a single item
        /// that opens the preview, placed at the click point relative to the grid.
        /// </summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            if (this.resultGrid.Rows.Count > 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenu menu = new ContextMenu();
                    MenuItem item = new MenuItem(Localizer.LookupTranslation(StringTable.Resolve(5135), false));
                    item.Click += new EventHandler(this.OpenPreview);
                    menu.MenuItems.Add(item);
                    DataGridView sourceControl = (DataGridView) sender;
                    int rowIndex = sourceControl.HitTest(e.X, e.Y).RowIndex;
                    menu.Show(sourceControl, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// The default parameters let this serve both as a menu click handler and as a direct call.
        /// The preview gets DataTable.Copy(), a separate table with the same schema and data, so
        /// changes in the preview window do not touch the grid's own table.
        /// </summary>
        private void OpenPreview(object sender = null, EventArgs e = null)
        {
            DataGridForm gridForm = new DataGridForm(((DataTable) this.resultGrid.DataSource).Copy());
            DataGridView gc = gridForm.GetGridView();
            GridColumnLayout2.ConfigureColumnsCompact(ref gc, true);
            gridForm.Show();
        }

        private void OnDataColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Makes header clicks unable to reorder rows. ExportReport's running total follows the
            // displayed row order.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The shortcuts act only when the grid has rows. The base call still runs for every
            // key, so normal key processing continues.
            if (this.resultGrid.Rows.Count > 0)
            {
                if (keyData == (Keys.F | Keys.Shift | Keys.Control))
                {
                    this.OpenPreview(null, null);
                }
                if (keyData == (Keys.E | Keys.Shift | Keys.Control))
                {
                    // NoteBox and noteBox are separate fields that differ only by case, and both
                    // are passed.
                    FileLogger.WriteEntry(this.session, this.nameBox.Text, this.descriptionBox.Text, this.referenceBox.Text, this.baseComboBox.Text.ToString(), this.makeComboBox.Text.ToString(), this.NoteBox.Text, this.noteBox.Text);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void EditRecord(object sender = null, EventArgs e = null)
        {
            if (this.resultGrid.Rows.Count <= 0)
            {
                return;
            }
            DataTable table = (DataTable) this.resultGrid.DataSource;
            if (table != null)
            {
                // authorized is reset before any dialog opens, so a cancelled or unsaved edit
                // leaves it false.
                this.authorized = false;
                AppSettings settings = new AppSettings();
                // Activated settings use ScaleJobEditor, prefilled with the items chosen earlier
                // in SelectColumns when a buffer exists. Otherwise EntryEditorForm is used.
                if (settings.IsActivated())
                {
                    ScaleJobEditor editor = new ScaleJobEditor(this.session.Basis, table, PageStatus.Published, false, this.GetSelectedCategory(), this.percentTextBox.Text, this.session.Scenario, this.printSettings, this.companyInfo, this.session.Basis, this.exportFormat.isMatched);
                    if (this.buffer != null)
                    {
                        bool flag = editor.SetItems(this.buffer.selectedItems);
                    }
                    DialogResult result = editor.ShowDialog();
                    this.authorized = editor.Saved;
                }
                else
                {
                    EntryEditorForm form = new EntryEditorForm(this.session.Basis, table, PageStatus.Published, true, this.GetSelectedCategory(), this.percentTextBox.Text, this.session.Scenario, this.printSettings, this.exportFormat.isMatched);
                    DialogResult result2 = form.ShowDialog();
                    this.authorized = form.saved;
                }
                // The save button is hidden only when the editor reported a save and auto-sync is
                // on.
                if (this.authorized && settings.IsAutoSync())
                {
                    this.saveButton.Visible = false;
                }
            }
        }

        private string GetSelectedCategory()
        {
            // Throws NullReferenceException when the combo box has no selected value.
            return this.baseComboBox.SelectedValue.ToString();
        }

        private void OnEnterKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Return as handled, so the control's default handling of that key is
                // skipped.
                e.Handled = true;
            }
        }

        private void OnNumericKeyPress2(object sender, KeyPressEventArgs e)
        {
            // FilterSanitizer decides which keystrokes pass, acting through the event arguments.
            bool flag = FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        private void RecalculateTotals()
        {
            DataTable dataSource = (DataTable) this.resultGrid.DataSource;
            double d = 0.0;
            // Rows whose value does not parse as a double are skipped, so they add nothing to the
            // sum.
            foreach (DataRow row in ((DataTable) this.resultGrid.DataSource).Rows)
            {
                double num;
                if (double.TryParse(row[StringTable.Resolve(1213)].ToString(), out num))
                {
                    d += num;
                }
            }
            // The baseline is captured only while one of the three values is zero. After that,
            // later recalculations keep the first baseline until one of them returns to zero.
            if (((this.baseTotal == 0.0) || (this.ratioNumerator == 0.0)) || (this.ratioDenominator == 0.0))
            {
                this.baseTotal = d;
                this.ratioNumerator = this.ParseAmount();
                bool flag = double.TryParse(this.percentTextBox.Text, out this.ratioDenominator);
            }
            // The total box is not overwritten while the user is typing in it. The handler is
            // detached around the assignment so this programmatic change does not run
            // OnTotalTextChanged.
            if (!this.noteTextBox.Focused)
            {
                this.noteTextBox.TextChanged -= new EventHandler(this.OnTotalTextChanged);
                this.noteTextBox.Text = MassUnit.ConvertMass(d, MassUnit.Kilogram, LicenseManager.GetTier()).ToString();
                this.noteTextBox.TextChanged += new EventHandler(this.OnTotalTextChanged);
            }
        }

        private void OnTotalTextChanged(object sender, EventArgs e)
        {
            // Runs only when the user is editing the total box itself, which avoids feedback loops
            // with the two boxes it writes.
            if ((!this.amountInput.Focused && !this.percentTextBox.Focused) && this.noteTextBox.Focused)
            {
                double num;
                if ((double.TryParse(this.noteTextBox.Text, out num) && (this.ratioNumerator > 0.0)) && (this.ratioDenominator > 0.0))
                {
                    num = MassUnit.ConvertMass(num, LicenseManager.Tier, MassUnit.Kilogram);
                    // Scales both inputs by the new total relative to the baseline. For example,
                    // with baseTotal 200, ratioNumerator 50 and ratioDenominator 10, typing 300
                    // (after conversion to kilograms) gives an amount of 300*50/200 = 75 and a
                    // percent of 300*10/200 = 15. The percent is written only when the amount is
                    // positive.
                    double num2 = (num * this.ratioNumerator) / this.baseTotal;
                    if (num2 > 0.0)
                    {
                        this.amountInput.Text = num2.ToString();
                        num2 = (num * this.ratioDenominator) / this.baseTotal;
                        if (num2 > 0.0)
                        {
                            this.percentTextBox.Text = num2.ToString();
                        }
                    }
                }
            }
        }

        private void OpenHistory(object sender, EventArgs e)
        {
            new PageListForm(this.resultGrid, this.session).ShowDialog();
        }

        private string GetCompanyName()
        {
            // Returns the session's basis, or an empty string when there is none.
            string c = "";
            if (this.session.HasBasis())
            {
                c = this.session.Basis;
            }
            return c;
        }

        private void SelectColumns(object sender = null, EventArgs e = null)
        {
            // The earlier selection is saved in sourceList before a new SelectionForm is seeded
            // with it. If the dialog ends without DataReady, that earlier list is restored.
            if (((this.resultGrid.Rows.Count > 0) && this.AreEntriesEmpty()))
            {
                List<string> sourceList = new List<string>();
                if (this.buffer != null)
                {
                    sourceList = this.buffer.selectedItems;
                    this.buffer = new SelectionForm(null, this.buffer.selectedItems);
                }
                else
                {
                    this.buffer = new SelectionForm(null, null);
                }
                this.buffer.SetWeights(GridExporter.GetNumericValues(this.GetCompanyName(), this.companyInfo));
                this.buffer.ShowSelection();
                DialogResult result = this.buffer.ShowDialog();
                if (!this.buffer.DataReady)
                {
                    this.buffer.selectedItems = sourceList;
                }
                double num = this.buffer.SumScores(this.buffer.selectedItems);
                // A positive sum of the selected scores becomes the percent text and shows the
                // selection count. A sum of zero or less hides both count labels and leaves the
                // percent text unchanged.
                if (num > 0.0)
                {
                    this.percentTextBox.Text = num.ToString();
                    this.countLabel.Text = this.buffer.selectedItems.Count.ToString();
                    this.countCaptionLabel.Visible = true;
                    this.countLabel.Visible = true;
                }
                else
                {
                    this.countCaptionLabel.Visible = false;
                    this.countLabel.Visible = false;
                }
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
        }
    }
}
