/*
 * Shows one of two local reports, picked by the constructor flag, in a viewer that fills a
 * maximized window. The constructor builds the controls, clears the viewer, sets the report path
 * and then a translated title. Load runs CustomerInfoPage_Loaded, which renders the report. At
 * each print start the page is forced to landscape on a fixed paper size and the report is
 * refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RallaFen.Reports;
namespace App {
    class ReportViewForm : Form {
        IContainer components;
        internal BindingSource RawsSource;
        internal ReportViewer Viewer;
        internal ReportViewForm(bool reportLayout) {
            InitializeComponent();
            Viewer.Reset();
            if (reportLayout == true)
                Viewer.LocalReport.ReportPath = LicenseManager.LastError + StringTable.Resolve(29589);
            else
                Viewer.LocalReport.ReportPath = LicenseManager.LastError + StringTable.Resolve(29672);
            Text = Localizer.
              LookupTranslation(StringTable.Resolve(25430), false);
        }
        void CustomerInfoPage_Load(object sender, EventArgs e) {
        }
        internal int ShowButtons(int i) {
            // The match is on exact type, so Button subclasses and buttons nested inside the
            // viewer are left alone.
            foreach (Control control in Controls)
                if (control.GetType() == typeof(Button)) {
                    control.Visible = true;
                }
            return (1);
        }
        internal void HideButtons() {
            foreach (Control control in Controls)
                if (control.GetType() == typeof(Button)) {
                    control.Visible = false;
                }
        }
        void CustomerInfoPage_Loaded(object sender, EventArgs e) {
            Viewer.RefreshReport();
            Viewer.RefreshReport();
        }
        void TestReportPreviewPage_FormClosed(object sender, FormClosedEventArgs e) {
        }
        void ReportView_PrintingBegin(object sender, ReportPrintEventArgs e) {
            // .NET Framework gives a new DefaultPageSettings on each read, so one copy is changed and
            // handed on.
            PageSettings page = e.PrinterSettings.DefaultPageSettings;
            page.Landscape = true;
            // Margins take left, right, top, bottom in hundredths of an inch: 0.01 in on three
            // sides and 0.12 in on top. The paper below is 2.31 by 4.00 inches.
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
            // ReportViewForm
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
            this.Load += new System.EventHandler(this.CustomerInfoPage_Loaded);
            ((System.ComponentModel.ISupportInitialize)(RawsSource)).EndInit();
            ResumeLayout(false);
        }
    }
}
