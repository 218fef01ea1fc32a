/*
 * Shows one of two local reports, picked by the constructor flag, in a viewer that fills a
 * maximized, scrollable window. The constructor builds the controls, clears the viewer, sets the
 * report path and then a translated title. The Load event is wired to
 * SamplingInfoPage_LoadCompleted, which renders the report. When printing starts, margins and
 * paper size come from the report definition instead of the printer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RallaFen.Reports;
namespace App {
    class ReportPreviewForm : Form {
        IContainer components;
        internal BindingSource RawsSource;
        internal ReportViewer Viewer;
        [DllImport("gdi32.dll")]
        internal static extern long BitBlt(
        IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest,
        IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);
        internal ReportPreviewForm(bool reportLayout) {
            InitializeComponent();
            // Reset drops whatever report the viewer held, so the path set next applies to a fresh
            // local report.
            Viewer.Reset();
            if (reportLayout == true)
                Viewer.LocalReport.ReportPath = LicenseManager.LastError + StringTable.Resolve(29405);
            else
                Viewer.LocalReport.ReportPath = LicenseManager.LastError + StringTable.Resolve(29486);
            // This runs after InitializeComponent, so the translated title replaces the one set
            // there.
            Text = Localizer.
              LookupTranslation(StringTable.Resolve(29265), false);
        }
        void SamplingInfoPage_Load(object sender, EventArgs e) {
        }
        internal int ShowButtons(int i) {
            // Only the form's direct children whose exact type is Button match; Button subclasses
            // and controls nested inside the viewer are skipped.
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
        void SamplingInfoPage_LoadCompleted(object sender, EventArgs e) {
            Viewer.RefreshReport();
            Viewer.RefreshReport();
            Viewer.RefreshReport();
        }
        void TestReportPreviewPage_FormClosed(object sender, FormClosedEventArgs e) {
        }
        void ReportViewer_PrintingBegin(object sender, Microsoft.Reporting.WinForms.ReportPrintEventArgs e) {
            var pgSettings = e.PrinterSettings.DefaultPageSettings;
            ReportPageSettings pageSettings = Viewer.LocalReport.GetDefaultPageSettings();
            // Orientation is not copied, so it stays whatever the printer default gives.
            pgSettings.Margins = pageSettings.Margins;
            pgSettings.PaperSize = pageSettings.PaperSize;
            Viewer.SetPageSettings(pgSettings);
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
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
            Viewer.Size = new System.Drawing.Size(757, 526);
            Viewer.TabIndex = 0;
            Viewer.PrintingBegin += new ReportPrintEventHandler(this.ReportViewer_PrintingBegin);
            // 
            // ReportPreviewForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(757, 526);
            this.Controls.Add(Viewer);
            this.Name = StringTable.Resolve(29177);
            this.Text = StringTable.Resolve(29177);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestReportPreviewPage_FormClosed);
            this.Load += new System.EventHandler(this.SamplingInfoPage_LoadCompleted);
            ((System.ComponentModel.ISupportInitialize)(RawsSource)).EndInit();
            ResumeLayout(false);
        }
    }
}
