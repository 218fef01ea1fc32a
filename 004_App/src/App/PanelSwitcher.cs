/*
 * Switches WindowManager.detailForm between a default panel, a combo panel and a grid panel by
 * toggling their visibility so one of them shows at a time, and can also hide its seven option
 * panels. Every method reads WindowManager.detailForm without a null check, so the form must exist
 * before any call. Each method ends by giving the form focus.
 */
namespace App
{
    static class PanelSwitcher
    {
        internal static int SlotOne, SlotTwo;

        /// <summary>
        /// Returns to the default panel and drops the data of both grids and the folder tree, so
        /// nothing from earlier results remains visible.
        /// </summary>
        internal static void ResetAllViews()
        {
            WindowManager.detailForm.gridPanel.SendToBack();
            WindowManager.detailForm.gridPanel.Visible = false;
            WindowManager.detailForm.comboPanel.Visible = false;

            WindowManager.detailForm.defaultPanel.Visible = true;

            WindowManager.detailForm.resultsGrid.DataSource = null;
            WindowManager.detailForm.resultsGrid.ClearSelection();
            WindowManager.detailForm.FolderTree.Nodes.Clear();

            // DataSource is cleared before Rows.Clear, because a DataGridView does not allow
            // clearing rows while it is bound.
            WindowManager.detailForm.GridResults.DataSource = null;
            WindowManager.detailForm.GridResults.Rows.Clear();

            WindowManager.detailForm.Focus();
        }
        internal static void ShowComboPanel()
        {
            // DropDown style lets the filter combo accept typed text as well as list picks.
            WindowManager.detailForm.FilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;

            WindowManager.detailForm.gridPanel.Visible = false;
            WindowManager.detailForm.defaultPanel.Visible = false;
            WindowManager.detailForm.comboPanel.Visible = true;

            WindowManager.detailForm.Focus();
        }
        internal static void ShowGridPanel()
        {
            WindowManager.detailForm.gridPanel.Visible = true;
            WindowManager.detailForm.comboPanel.Visible = false;
            WindowManager.detailForm.defaultPanel.Visible = false;

            WindowManager.detailForm.Focus();
        }
        internal static void HideAllPanels()
        {
            WindowManager.detailForm.optionPanel1.Visible = false;
            WindowManager.detailForm.optionPanel2.Visible = false;
            WindowManager.detailForm.optionPanel3.Visible = false;
            WindowManager.detailForm.optionPanel4.Visible = false;
            WindowManager.detailForm.optionPanel5.Visible = false;
            WindowManager.detailForm.optionPanel6.Visible = false;
            WindowManager.detailForm.optionPanel7.Visible = false;

            WindowManager.detailForm.Focus();
        }
    }
}
