/*
 * Fills a local report from the rows of the result grid and shows it in a new viewer form, in two
 * variants that share the same row-building logic. Each grid row becomes a Raws item carrying two
 * trimmed text cells, the row's numeric target value and a running total of those values. That
 * list is bound as the report's only data source. Report parameters come from the session, the
 * company info object, text boxes on this form and license checks. The report is refreshed and its
 * form shown non-modally last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RallaFen.Reports;

namespace App
{
    internal partial class ReportForm3
    {
        /// <summary>
        /// Builds the preview variant; unlike PrintReport it has no empty-grid check, so zero rows
        /// give an empty data source and a report with no detail lines.
        /// </summary>
        private void BuildDetailReport()
        {
            DataTable table = (DataTable) this.resultGrid.DataSource;
            double total = 0;
            // Each Raws item holds its row's target value and the sum of all target values up to
            // and including that row; values 2.5, 4 and 1.5 give totals 2.5, 6.5 and 8.
            List<Raws> raws = new List<Raws>();
            for (int i = 0; i < (this.resultGrid.Rows.Count); i++)
            {
                DataGridViewRow row = this.resultGrid.Rows[i];
                // The cell is read as text and parsed with the current culture, so an empty or
                // non-numeric cell throws FormatException and a null cell value throws
                // NullReferenceException before any form appears.
                total += double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString());

                raws.Add(new RallaFen.Reports.Raws(
                    (row.Cells[AppState.DefaultPage].Value.ToString()).TrimEnd(),
                    (row.Cells["ش كدرنگ"].Value.ToString()).TrimEnd(),
                     double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString()),
                    total
                    ));
            }
            // LocalReport binds data by name, so this name has to match a dataset name in the
            // report definition.
            ReportDataSource reportDataSource3 = new ReportDataSource(/*تکی*/"تکی", raws);
            ReportPreviewForm frm1 = new ReportPreviewForm(session.HasBasis());
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c6d3cbe4b6a050aa1070be0951cbf7e52", Localizer.LookupTranslation(/*g*/"g", /*2*/false)));

            // Session parameters are set only when HasBasis is true; those inside the inner block
            // also require Basis to be non-null.
            if (session.HasBasis())
            {
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c8eda0d743d160ccda720554c46868023", session.ProjectCode));
                string description = session.Description;
                // An empty description is replaced with a fixed literal so that parameter is not
                // blank; a null description passes through unchanged.
                if (description == "")
                    description = /*mirovo*/"mirovo";
                if (session.Basis != null)
                {
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("a89c1cb97e91e27cbd11bb1af2b358b56", description));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc0a33d50de964d8c0a09bd8975ad0218", session.Caption));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("nameFactory", session.Quantity));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("AddressFactory", session.ProjectName));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("PhoneFactory", session.Notes));
                    var client = TypeNameMapper.NormalizeCode(session.Basis);
                    string scenarioLabel = CodeTables.MapCodeToLabel(session.Scenario);
                    // The scenario label is appended after a slash only when the lookup returns a
                    // non-empty string; a code "A1" with label "B" becomes "A1/B", otherwise it
                    // stays "A1".
                    if (scenarioLabel != "")
                        client += "/" + scenarioLabel;
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("client", client));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc0c35c7b6c48cdfbb2ec06469bb23d00", session.Unit));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ce4e0196297ba28a27e791c6d8bee5da9", session.Reference));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ce7261cf096e297f28f5bb012f69891c1", session.Owner));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("Cacount", session.Status));
                }
            }
            // The nested check picks between two parameter sets: the supported branch fills four
            // parameters, including the ReferenceBox text and two fixed captions, while the other
            // branch sets the shared caption to a different text plus the primary value only; when
            // the outer check fails, the repeat parameter is set to an empty string rather than
            // left unset.
            if (AppState.CanUseApplication())
            {
                if (LicenseManager.Checker.IsSupported())
                {
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cd7152bb6fb586db0cc26777a1cb92b1e", PrimaryValueBox.Text));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c0927c42945a4b618bcc8022460912180", ReferenceBox.Text));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cbbdf2331149878fc3d292fedc01acb34", "رننگ گونه تولید"));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cff1e0887057e747dfce8aa41d47304ec", "عرض"));

                }
                else
                {
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cff1e0887057e747dfce8aa41d47304ec", "عنوان رنگ"));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cd7152bb6fb586db0cc26777a1cb92b1e", PrimaryValueBox.Text));

                }
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cfbb3cfe9c9e6e49a175bd53a4e59b9ad", noteBox.Text));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c78e633bb09d170c4f50a62f02c325a6d", "تکرار"));
            }
            else
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c78e633bb09d170c4f50a62f02c325a6d", ""));
            // A null currentBatch makes ?. yield null, which string concatenation treats as empty,
            // so "12" with no batch becomes "12/".
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c0252874cd46a17fe09c5e04e6c4de179", percentTextBox.Text + /*/*/"/" + currentBatch?.ToString()));
            // In a custom format string "/" becomes the current culture's date separator and "hh"
            // is a 12-hour clock with no AM/PM marker, so 3 am and 3 pm both print as 03.
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c8d066743eea10311b6c098f084f48bf5", DateTime.Now.ToString($"yyyy/MM/dd ⁚⁚ hh mm")));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca0b34ed6b76f8238d22fb397b8e60420", companyInfo.SearchTerm));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca12a5684016843341b1b593482fc2671", companyInfo.Category));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca3ae25b0b47438f75a0dd1c4b134d51e", companyInfo.Status));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cb39b09da8d30548219db8aaf302f7902", companyInfo.Kind));
            string note = NoteBox.Text;
            if (note == "")
                note = "";
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc1fd816ba4d72743a52494adfd76cf4c", note));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc4f185492f8cd8022a20546847751a27", AboutForm.Translate(/*g*/"g")));
            // Clearing first leaves the viewer holding only this data source, whatever was
            // registered on it before.
            frm1.Viewer.LocalReport.DataSources.Clear();
            frm1.Viewer.LocalReport.DataSources.Add(reportDataSource3);
            frm1.RawsSource.DataSource = reportDataSource3;
            frm1.RawsSource.DataSource = raws;
            // All parameters and data are in place before this refresh, which renders the report
            // with them.
            frm1.Viewer.RefreshReport();
            frm1.Viewer.LocalReport.Refresh();
            // Show is non-modal, so this method returns at once and the form stays open on its
            // own.
            frm1.Show();
        }
        /// <summary>
        /// The optional sender and e let this method serve as an event handler and also be called
        /// directly with no arguments.
        /// </summary>
        private void PrintReport(object sender = null, EventArgs e = null)
        {
            // An empty grid ends the method here, before any form is created.
            if (resultGrid.Rows.Count <= 0)
                return;
            ReportViewForm frm1 = new ReportViewForm(session.HasBasis());

            // Compared with the preview, this block sets fewer parameters, passes Description
            // without the empty-string replacement and does not check Basis for null.
            if (session.HasBasis())
            {
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c8eda0d743d160ccda720554c46868023", session.ProjectCode));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("a89c1cb97e91e27cbd11bb1af2b358b56", session.Description));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc0a33d50de964d8c0a09bd8975ad0218", session.Caption));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("AddressFactory", session.ProjectName));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("PhoneFactory", session.Notes));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc0c35c7b6c48cdfbb2ec06469bb23d00", session.Unit));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("nameFactory", session.Quantity));
            }
            if (AppState.CanUseApplication())
            {
                if (LicenseManager.Checker.IsSupported())
                {
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cd7152bb6fb586db0cc26777a1cb92b1e", PrimaryValueBox.Text));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c0927c42945a4b618bcc8022460912180", ReferenceBox.Text));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cbbdf2331149878fc3d292fedc01acb34", "نوع تولید"));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cff1e0887057e747dfce8aa41d47304ec", "وزن"));

                }
                else
                {
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cff1e0887057e747dfce8aa41d47304ec", "عنوان رنگ"));
                    frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cd7152bb6fb586db0cc26777a1cb92b1e", PrimaryValueBox.Text));

                }
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cfbb3cfe9c9e6e49a175bd53a4e59b9ad", noteBox.Text));
                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c78e633bb09d170c4f50a62f02c325a6d", "تکرار"));
            }
            else

                frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c78e633bb09d170c4f50a62f02c325a6d", ""));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("label22", "Print Date"));
            // Same "value/suffix" composition as the preview, but the suffix is the license
            // edition instead of the current batch; a null edition leaves a trailing slash.
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c0252874cd46a17fe09c5e04e6c4de179", percentTextBox.Text + /*/*/"/" + LicenseManager.Edition?.ToString()));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c208b97419d756705b7107f89156ff438", StartupConfig.GetSetting("MMMM dd, yyyy")));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("c8d066743eea10311b6c098f084f48bf5", DateTime.Now.ToString($"yyyy/MM/dd ⁚⁚ hh mm")));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca0b34ed6b76f8238d22fb397b8e60420", companyInfo.SearchTerm));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca12a5684016843341b1b593482fc2671", companyInfo.Category));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cb39b09da8d30548219db8aaf302f7902", companyInfo.Kind));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("ca3ae25b0b47438f75a0dd1c4b134d51e", companyInfo.Status));
            frm1.Viewer.LocalReport.SetParameters(new ReportParameter("cc4f185492f8cd8022a20546847751a27", AboutForm.Translate(/*g*/"g")));

            // Rows are collected with the same cells, parsing rules and running total as the
            // preview; doing it after the parameters is harmless because nothing is rendered until
            // the refresh below.
            DataTable table = (DataTable) this.resultGrid.DataSource;
            double total = 0;
            List<Raws> raws = new List<Raws>();
            for (int i = 0; i < (this.resultGrid.Rows.Count); i++)
            {
                DataGridViewRow row = this.resultGrid.Rows[i];
                total += double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString());

                raws.Add(new RallaFen.Reports.Raws(
                    (row.Cells[AppState.DefaultPage].Value.ToString()).TrimEnd(),
                    (row.Cells["ش كدرنگ"].Value.ToString()).TrimEnd(),
                     double.Parse(row.Cells[MeasurementModel.TargetColumn].Value.ToString()),
                    total
                    ));
            }
            // This uses the same data source name as the preview, so this form's report must also
            // define a dataset under that name.
            ReportDataSource reportDataSource3 = new ReportDataSource(/*تکی*/"تکی", raws);

            frm1.Viewer.LocalReport.DataSources.Clear();
            frm1.Viewer.LocalReport.DataSources.Add(reportDataSource3);
            frm1.RawsSource.DataSource = reportDataSource3;
            frm1.RawsSource.DataSource = raws;
            frm1.Viewer.RefreshReport();
            frm1.Viewer.LocalReport.Refresh();
            frm1.Show();
        }
    }
}
