/*
 * Worker methods run on threads started by the button handlers. Each creates a gateway, passes it
 * the selected combo box text, and then activates the form again.
 */
using System.Windows.Forms;

namespace App
{
    partial class LookupForm
    {
        #region " Download color formula "

        private void DownloadFileFromCloud()
        {
            SourceGateway gateway = new SourceGateway();
            // Invoke blocks this thread while the gateway call runs on the UI thread, so the combo
            // box is read on the thread that owns it.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => gateway.GetCaption(CBColorFamily.SelectedItem.ToString())));
            }
            else
            {
                gateway.GetCaption(CBColorFamily.SelectedItem.ToString());
            }

            FormLauncher.ActivateForm(this);
        }
        private void DownloadFileFromCloudBrush()
        {
            SourceGateway gateway = new SourceGateway();
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => gateway.Delete(CBBrushType.SelectedItem.ToString())));
            }
            else
            {
                gateway.Delete(CBBrushType.SelectedItem.ToString());
            }

            FormLauncher.ActivateForm(this);
        }
        #endregion
    }
}
