#region

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

#endregion

namespace App
{
    internal class ReportForm : Form
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.BindingSource RawsBindingSource;
        internal Microsoft.Reporting.WinForms.ReportViewer Viewer;

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        internal static extern long BitBlt(IntPtr hdcDest,
            int xDest, int yDest,
            int width, int height,
            IntPtr hdcSource, int xSource,
            int ySource, int rasterOperation);

        internal ReportForm()
        {
            InitializeComponent();
            Viewer.Reset();
            Viewer.LocalReport.ReportPath =
                LicenseManager.LastError + StringTable.Resolve(29196);
            Text = Localizer.LookupTranslation(StringTable.Resolve(29265), false);
        }

        internal int ShowButtons(int page)
        {
            foreach (Control control in Controls)
                if (control.GetType() == typeof(Button))
                {
                    control.Visible = true;
                }

            return 1;
        }

        internal void HideButtons()
        {
            foreach (Control control in Controls)
                if (control.GetType() == typeof(Button))
                    control.Visible = false;
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            Viewer.RefreshReport();
        }

        #region Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            RawsBindingSource = new System.Windows.Forms.BindingSource(components);
            Viewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(RawsBindingSource)).BeginInit();
            SuspendLayout();
            //
            // RawsBindingSource
            //
            RawsBindingSource.DataSource = typeof(RallaFen.Reports.Raws);
            //
            // Viewer
            //
            Viewer.Dock = DockStyle.Fill;
            Viewer.Location = new Point(0, 0);
            Viewer.Name = StringTable.Resolve(29164);
            Viewer.Size = new Size(757, 526);
            Viewer.TabIndex = 0;
            Viewer.PrintingBegin += Viewer_PrintingBegin;
            //
            // ReportForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = SystemColors.ButtonHighlight;
            ClientSize = new Size(757, 526);
            Controls.Add(Viewer);
            Name = StringTable.Resolve(29177);
            Text = StringTable.Resolve(29177);
            WindowState = FormWindowState.Maximized;
            FormClosed += ReportForm_FormClosed;
            Load += ReportForm_Load;
            ((System.ComponentModel.ISupportInitialize)(RawsBindingSource)).EndInit();
            ResumeLayout(false);
        }

        #endregion Methods

        #region events handlers

        private void ReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (WindowManager.detailForm != null)
                WindowManager.detailForm.Focus();
        }


        /// <summary>
        ///     Notice that we set the printer settings to those from the report元s definition.
        ///     This causes the report元s printer settings (such as papersize) to override the defaults.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Viewer_PrintingBegin(object sender, ReportPrintEventArgs e)
        {
            var ps = e.PrinterSettings.DefaultPageSettings;

            //Setting these to ps, will overwrite what user might select in Page Setup dialog.
            //I could not get the Page Setup dialog to update the report on the form, which is why we need these lines.

            var reportPageSettings = Viewer.LocalReport.GetDefaultPageSettings();
            ps.Margins = reportPageSettings.Margins;
            ps.PaperSize = reportPageSettings.PaperSize;
            //Next line puts the customized ps in effect for the Report:
            Viewer.SetPageSettings(ps);
        }

        #endregion
    }
}
