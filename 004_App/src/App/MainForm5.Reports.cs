/*
 * Turns the rows shown in the results grid into report output in one of three forms, picked in
 * ChooseAction: a printed report through PrintReport, a report viewer window filled by ShowReport,
 * or a text template rendered to a temporary file by ShowTextReport. ShowReport and ShowTextReport
 * start the same way, with an optional confirm dialog that can replace the name of the column
 * summed as weight. They end the same way too, walking the rows while keeping a running total. The
 * remaining handlers rebind combo boxes, start a search on Enter and restart the background
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm5 : Form
    {
        /// <summary>
        /// Fills a RawReportForm's local report with header parameters and one Raws item per data
        /// row, then shows the form without blocking. It does nothing when the grid has no rows.
        /// </summary>
        private void ShowReport()
        {
            if (this.resultsGrid.Rows.Count > 0)
            {
                string pressedText = "";
                // Name of the column whose values are summed as the weight of each row; the
                // confirm dialog below may replace it.
                string weightColumn = StringTable.Resolve(1213);

                // The dialog only appears when ConfirmBeforeUpdate is set and Auth.IsMatched
                // returns false. Otherwise the default column is kept and pressedText stays empty.
                if (this.ConfirmBeforeUpdate)
                {
                    if (!this.Auth.IsMatched())
                    {
                        ConfirmDialog pressionados = new ConfirmDialog();
                        pressionados.ShowDialog();
                        // The dialog's ResultCode becomes the column name read for every row in
                        // the loop below, so it must name a column of the grid's table.
                        weightColumn = pressionados.ResultCode;
                        // Confirmed picks which of two translated texts is passed to the report as
                        // pressedText.
                        if (pressionados.Confirmed)
                        {
                            pressedText = Localizer.LookupTranslation(StringTable.Resolve(10104), false);
                        }
                        else
                        {
                            pressedText = Localizer.LookupTranslation(StringTable.Resolve(10141), false);
                        }
                    }
                }

                RawReportForm reportForm = new RawReportForm();
                string code = this.CodeBox.Text;
                // Each empty header box is replaced by the same fallback string before it is
                // passed on, so the report never receives an empty value for these fields;
                // ShowTextReport passes its values without this step.
                if (code == "")
                {
                    code = StringTable.Resolve(2149);
                }

                string subtitle = this.SubtitleBox.Text;
                if (subtitle == "")
                {
                    subtitle = StringTable.Resolve(2149);
                }

                string caption = this.CaptionBox.Text;
                if (caption == "")
                {
                    caption = StringTable.Resolve(2149);
                }

                string note = this.NoteBox.Text;
                if (note == "")
                {
                    note = StringTable.Resolve(2149);
                }

                string approval = this.ApprovalBox.Text;
                if (approval == "")
                {
                    approval = StringTable.Resolve(2149);
                }

                string requester = this.RequesterBox.Text.ToString();
                if (requester == "")
                {
                    requester = StringTable.Resolve(2149);
                }

                string reference = this.ReferenceBox.Text;
                if (reference == "")
                {
                    reference = StringTable.Resolve(2149);
                }

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3909), code));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3916), subtitle));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3463), caption));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(1325), note));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3472), approval));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(18460), pressedText));

                // The basis text is the normalized Configuration.Notes, followed by a separator
                // and the label for Configuration.Kind when that label is not empty.
                string basis = TypeNameMapper.NormalizeCode(this.Configuration.Notes);
                string scenarioLabel = CodeTables.MapCodeToLabel(this.Configuration.Kind);
                if (scenarioLabel != "")
                {
                    basis = basis + StringTable.Resolve(3483) + scenarioLabel;
                }

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3490), basis));


                // When the license checker reports support, both amount boxes and two fixed texts
                // are passed. Otherwise only the first amount and a different fixed text under the
                // shared key are passed.
                if (LicenseManager.Checker.IsSupported())
                {
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3590), this.AmountBox.Text));
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3615), this.SecondAmountBox.Text));
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3640), StringTable.Resolve(3245)));
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3698), StringTable.Resolve(3258)));
                }
                else
                {
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3698), StringTable.Resolve(3756)));
                    ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3590), this.AmountBox.Text));
                }
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3969), StartupConfig.GetSetting(StringTable.Resolve(3986))));

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(4005), System.DateTime.Now.ToString(StringTable.Resolve(4026))));

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(1290), requester));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(1299), reference));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(18495), this.LabelFilterTags.Text));

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(3894), AboutForm.Translate(StringTable.Resolve(3395))));

                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(1213), this.SearchTextBox.Text + StringTable.Resolve(2149) + LicenseManager.Edition));
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(StringTable.Resolve(4051), this.DefinitionTextBox.Text));

                // Rows come from the DataTable bound to the grid rather than from the grid's rows,
                // so the grid's DataSource must be a DataTable here.
                DataTable myDataTable = (DataTable)this.resultsGrid.DataSource;
                // Running total of the weight column, carried into every Raws item. For weights 2,
                // 3.5 and 1, the items get totals 2, 5.5 and 6.5.
                double TOTALIZACAO = 0d;
                var forms = new List<RallaFen.Reports.Raws>();
                int rowIndex = 0;

                while (rowIndex < myDataTable.Rows.Count)
                {
                    DataRow Linha = myDataTable.Rows[rowIndex];
                    // double.Parse uses the current culture; a weight text it cannot read throws
                    // FormatException, and the form is then never shown.
                    TOTALIZACAO += double.Parse((Linha[weightColumn]).ToString());

                    // Each item holds the trimmed default-page cell, a second trimmed cell, this
                    // row's weight and the running total so far.
                    forms.Add(new RallaFen.Reports.Raws
                        (
                        (Linha[AppState.DefaultPage]).ToString().TrimEnd(), (Linha[StringTable.Resolve(2140)]).ToString().TrimEnd(), double.Parse((Linha[weightColumn]).ToString()), TOTALIZACAO
                        ));

                    rowIndex++;
                }
                // The data source name given here is the name the report definition looks up for
                // the item list.
                Microsoft.Reporting.WinForms.ReportDataSource source = new Microsoft.Reporting.WinForms.ReportDataSource(StringTable.Resolve(3367), forms);

                // Clearing first leaves exactly one data source on the report, even if the form
                // already carried one.
                reportForm.Viewer.LocalReport.DataSources.Clear();
                reportForm.Viewer.LocalReport.DataSources.Add(source);

                reportForm.RawsSource.DataSource = source;
                reportForm.RawsSource.DataSource = forms;

                // Refreshing before Show makes the viewer render with the parameters and data set
                // above.
                reportForm.Viewer.RefreshReport();
                ((Microsoft.Reporting.WinForms.Report)reportForm.Viewer.LocalReport).Refresh();
                reportForm.Show();
            }
        }

        /// <summary>
        /// Asks the user which output to produce; does nothing when the grid is empty or the dialog
        /// returns no choice.
        /// </summary>
        private void ChooseAction(object sender, EventArgs e)
        {
            if (this.resultsGrid.Rows.Count > 0)
            {
                ChoiceDialog fet = new ChoiceDialog();
                fet.ShowDialog();
                var etSelected = fet.Result;

                if (!etSelected.HasValue)
                    return;

                // First prints, Second opens the viewer report and Third renders the text
                // template; any other value does nothing.
                switch (etSelected)
                {
                    case ComponentKind.First:
                        PrintReport(null, null);
                        break;
                    case ComponentKind.Second:
                        ShowReport();
                        break;
                    case ComponentKind.Third:
                        ShowTextReport();
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a parameter dictionary and a text block of rows, fills a named template with them
        /// and renders the result to a temporary file that is then opened. It does nothing when the
        /// grid has no rows.
        /// </summary>
        private void ShowTextReport()
        {
            if (this.resultsGrid.Rows.Count > 0)
            {
                string pressedText = "";
                string weightColumn = StringTable.Resolve(1213);

                // Same confirm step as in ShowReport; the dialog's ResultCode replaces the weight
                // column name used in the row loop.
                if (this.ConfirmBeforeUpdate)
                {
                    if (!this.Auth.IsMatched())
                    {
                        ConfirmDialog pressionados = new ConfirmDialog();
                        pressionados.ShowDialog();
                        weightColumn = pressionados.ResultCode;
                        if (pressionados.Confirmed)
                        {
                            pressedText = Localizer.LookupTranslation(StringTable.Resolve(10104), false);
                        }
                        else
                        {
                            pressedText = Localizer.LookupTranslation(StringTable.Resolve(10141), false);
                        }
                    }
                }

                // Dictionary.Add throws ArgumentException on a repeated key, so each resolved key
                // may be added only once along any path through this method.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Unlike ShowReport, most header values come from gridState rather than the text
                // boxes, and empty values are passed unchanged.
                parameters.Add(StringTable.Resolve(3909), this.gridState.ProjectCode);
                parameters.Add(StringTable.Resolve(3916), this.gridState.Description);
                parameters.Add(StringTable.Resolve(3463), this.CaptionBox.Text);
                parameters.Add(StringTable.Resolve(1325), this.gridState.ProjectName);
                parameters.Add(StringTable.Resolve(3472), this.gridState.Notes);
                parameters.Add(StringTable.Resolve(1290), this.gridState.Unit);
                parameters.Add(StringTable.Resolve(1299), this.gridState.Quantity);
                parameters.Add(StringTable.Resolve(18510), this.DefinitionTextBox.Text);
                parameters.Add(StringTable.Resolve(18495), this.LabelFilterTags.Text);
                parameters.Add(StringTable.Resolve(18460), pressedText);

                // The basis text is built from gridState.Basis here, not from Configuration.Notes,
                // then extended with the Kind label as in ShowReport.
                string basis = TypeNameMapper.NormalizeCode(this.gridState.Basis);
                string scenarioLabel = CodeTables.MapCodeToLabel(this.Configuration.Kind);
                if (scenarioLabel != "")
                {
                    basis = basis + StringTable.Resolve(3483) + scenarioLabel;
                }
                parameters.Add(StringTable.Resolve(18523), basis);
                parameters.Add(StringTable.Resolve(18542), StringTable.Resolve(4099));
                parameters.Add(StringTable.Resolve(18567), StringTable.Resolve(4099));
                parameters.Add(StringTable.Resolve(18596), StringTable.Resolve(4099));
                parameters.Add(StringTable.Resolve(18619), StringTable.Resolve(4099));

                // The outer check decides which set of amount keys exists. With the license
                // supported, both amounts and two fixed texts are added; without it, only the
                // first amount is added. When the application cannot be used, neither amount is
                // added and placeholder values fill the related keys.
                if (AppState.CanUseApplication())
                {
                    if (LicenseManager.Checker.IsSupported())
                    {
                        parameters.Add(StringTable.Resolve(3590), this.AmountBox.Text);
                        parameters.Add(StringTable.Resolve(3615), this.SecondAmountBox.Text);
                        parameters.Add(StringTable.Resolve(3640), StringTable.Resolve(3245));
                        parameters.Add(StringTable.Resolve(3698), StringTable.Resolve(3258));
                    }
                    else
                    {
                        parameters.Add(StringTable.Resolve(4357), StringTable.Resolve(4099));
                        parameters.Add(StringTable.Resolve(3698), StringTable.Resolve(3756));
                        parameters.Add(StringTable.Resolve(3590), this.AmountBox.Text);
                    }
                    parameters.Add(StringTable.Resolve(3763), "");
                    parameters.Add(StringTable.Resolve(3778), "");
                }
                else
                {
                    parameters.Add(StringTable.Resolve(4396), StringTable.Resolve(4099));
                    parameters.Add(StringTable.Resolve(4425), StringTable.Resolve(4099));
                    parameters.Add(StringTable.Resolve(4357), StringTable.Resolve(4099));
                    parameters.Add(StringTable.Resolve(3778), "");
                }

                parameters.Add(StringTable.Resolve(4005), System.DateTime.Now.ToString(StringTable.Resolve(4026)));
                parameters.Add(StringTable.Resolve(2965), "");
                parameters.Add(StringTable.Resolve(3863), "");
                parameters.Add(StringTable.Resolve(3005), "");
                parameters.Add(StringTable.Resolve(2996), "");
                parameters.Add(StringTable.Resolve(3894), AboutForm.Translate(StringTable.Resolve(3395)));
                parameters.Add(StringTable.Resolve(1213), this.SearchTextBox.Text + StringTable.Resolve(2149) + LicenseManager.Edition);

                double TOTALIZACAO = 0d;
                string rows = "";
                int rowIndex = 0;

                // Rows are read from the grid's cells here, so a cell whose Value is null throws
                // on ToString.
                while (rowIndex < this.resultsGrid.Rows.Count)
                {
                    DataGridViewRow Linha = this.resultsGrid.Rows[rowIndex];
                    TOTALIZACAO += double.Parse(Linha.Cells[weightColumn].Value.ToString());

                    // Each row becomes the default-page cell, a second cell, the weight and the
                    // running total, joined by fixed fragments; the running total grows as in
                    // ShowReport.
                    rows = rows + StringTable.Resolve(4464) + Linha.Cells[AppState.DefaultPage].Value.ToString().TrimEnd()
                        + StringTable.Resolve(4704) + Linha.Cells[StringTable.Resolve(2140)].Value.ToString().TrimEnd()
                        + StringTable.Resolve(4872) + double.Parse(Linha.Cells[weightColumn].Value.ToString()).ToString()
                        + StringTable.Resolve(4872) + TOTALIZACAO.ToString()
                        + StringTable.Resolve(5040);

                    rowIndex++;
                }

                // The whole row block is passed as a single template parameter.
                parameters.Add(StringTable.Resolve(5083), rows);
                parameters.Add(StringTable.Resolve(910), ChoiceDialog.GetConfigFilePath());

                // The template named by the resolved key is filled from the dictionary, so its
                // placeholders must match the keys added above.
                string content = TemplateLoader.LoadTemplate(StringTable.Resolve(5100), parameters);

                ChartRenderer renderer = new ChartRenderer();
                // The page size is set before rendering, and transparency is switched on for the
                // output.
                renderer.SetPageSize(300f, 128f);
                renderer.useTransparency = true;
                // The rendered content is written to a temporary file path built from the resolved
                // name and then opened.
                renderer.RenderAndOpen(TempFileHelper.GetTempFilePath(StringTable.Resolve(2113)), content, "");
            }
        }

        /// <summary>
        /// Skips rebinding while the profile combo has no items, so RebindComboBoxes never runs
        /// against an empty profile list.
        /// </summary>
        private void OnComboChanged(object sender, EventArgs e)
        {
            if (this.ComboProfile.Items.Count == 0)
            {
                return;
            }

            RebindComboBoxes(sender);
        }

        private void HandleEnterKey(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys pass through untouched.
            if (e.KeyCode == Keys.Return)
            {
                RunSearch();
            }
        }

        /// <summary>
        /// Stops the current worker thread and then starts background work again, so the old and
        /// new work do not run together.
        /// </summary>
        private void StopWorker(object sender, EventArgs e)
        {
            this.workerThread.Abort();
            StartBackgroundWork();
        }
    }
}
