/*
 * Shows one local report in a viewer that fills a maximized window. The constructor builds the
 * controls, clears the viewer, points it at a report file and sets a translated title. Loading the
 * form renders the report, and each print run swaps in fixed landscape page settings before
 * refreshing. Closing the form gives focus back to WindowManager.detailForm when it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RallaFen.Reports;
namespace App {
    class RawReportForm : Form {
        IContainer components;
        internal BindingSource RawsSource;
        internal ReportViewer Viewer;
        internal RawReportForm() {
            InitializeComponent();
            Viewer.Reset();
            // The path is the two strings joined with nothing between them, so any separator has
            // to come from the first one.
            Viewer.LocalReport.ReportPath = LicenseManager.LastError + StringTable.Resolve(29336);
            Text = Localizer.
              LookupTranslation(StringTable.Resolve(25430), false);
        }
        void TechnicianInfoPage_Load(object sender, EventArgs e) {
            Viewer.RefreshReport();
            Viewer.RefreshReport();
        }
        void TestReportPreviewPage_FormClosed(object sender, FormClosedEventArgs e) {
            if (WindowManager.detailForm != null)
                WindowManager.detailForm.Focus();
        }
        void ReportView_PrintingBegin(object sender, ReportPrintEventArgs e) {
            // Printing always forces landscape with near-zero margins and a fixed paper size,
            // whatever the printer default was.
            // .NET Framework gives a new DefaultPageSettings on each read, so one copy is changed and
            // handed on.
            PageSettings page = e.PrinterSettings.DefaultPageSettings;
            page.Landscape = true;
            // Margins take left, right, top, bottom in hundredths of an inch, so this is 0.01 in
            // on three sides and 0.12 in on top; the paper below is 2.31 by 4.00 inches.
            page.Margins = new Margins(1, 1, 12, 1);
            page.PaperSize = new PaperSize(StringTable.Resolve(29286), 231, 400);
            Viewer.SetPageSettings(page);
            Viewer.RefreshReport();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            RawsSource = new System.Windows.Forms.BindingSource(components);
            Viewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(RawsSource)).BeginInit();
            SuspendLayout();
            // 
            // RawsSource
            // 
            this.RawsSource.DataSource = typeof(RallaFen.Reports.Raws);
            // 
            // Viewer
            // 
            Viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            Viewer.Location = new System.Drawing.Point(0, 0);
            Viewer.Name = StringTable.Resolve(29164);
            Viewer.Size = new System.Drawing.Size(811, 443);
            Viewer.TabIndex = 0;
            Viewer.PrintingBegin += new ReportPrintEventHandler(this.ReportView_PrintingBegin);
            // 
            // RawReportForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(811, 443);
            this.Controls.Add(Viewer);
            this.Name = StringTable.Resolve(29315);
            this.Text = StringTable.Resolve(29315);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestReportPreviewPage_FormClosed);
            this.Load += new System.EventHandler(this.TechnicianInfoPage_Load);
            ((System.ComponentModel.ISupportInitialize)(RawsSource)).EndInit();
            ResumeLayout(false);
        }
    }
}
