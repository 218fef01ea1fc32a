/*
 * Handles the two send buttons. Each one returns early unless its combo box has a selection, and
 * only in hardware mode starts a background thread that runs the matching worker method.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace App
{
    partial class LookupForm : Form
    {
        private void BtnPaint_Click(object sender, EventArgs e)
        {
            FormLauncher.ActivateForm(this);

            // SelectedIndex is -1 when nothing is picked, and returning here stops the worker from
            // reading a null SelectedItem.
            if (this.CBColorFamily.SelectedIndex == -1)
            {
                return;
            }

            if (MeasurementController.IsHardwareMode())
            {
                Thread th = new Thread(new ThreadStart(this.DownloadFileFromCloud));
                th.Start();
            }
        }

        private void BtnBrushRMD_Click(object sender, EventArgs e)
        {
            FormLauncher.ActivateForm(this);

            if (this.CBBrushType.SelectedIndex == -1)
            {
                return;
            }

            if (MeasurementController.IsHardwareMode())
            {
                Thread th = new Thread(new ThreadStart(this.DownloadFileFromCloudBrush));
                th.Start();
            }
        }
    }
}
