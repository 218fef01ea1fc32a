/*
 * Sets or clears the status label of MainForm5; a reset also gives the first column of the detail
 * grid a translated header text.
 */
#region

using System.Windows.Forms;

#endregion

namespace App
{
    internal partial class MainForm5 : Form
    {
        #region events

        private void ShowStatus()
        {
            statusLabel.Text = StringTable.Resolve(26413);
        }

        private void ResetView()
        {
            statusLabel.Text = "";
            DetailGrid.Columns[0].HeaderText =
                Localizer.LookupTranslation(StringTable.Resolve(17395), false);
        }

        #endregion
    }
}
