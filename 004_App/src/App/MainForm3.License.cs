using SollaTra.Driver.Dispensers;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm3 : Form
    {
        /// <summary>
        /// Shows the dispenser's local code in the code box, replacing any text already there.
        /// </summary>
        private void UpdateLocalCode()
        {
            this.codeTextBox.Text = this.dispenser.GetLocalCode();
        }
        private void RefreshView()
        {
            this.UpdateLocalCode2();
        }
        private void CheckLicense()
        {
            // All three arguments are passed as null; the returned flag is not checked before the
            // window is brought back to the front.
            bool opened = this.controlBinder.OpenConnection(null, null, null);
            FormLauncher.ActivateForm(this);
        }
    }
}
