using SollaTra.Driver.Dispensers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm3 : Form
    {
        /// <summary>
        /// Controls which UI panel to display on navigation button click 
        /// </summary>
        void OnMenuSelected(object sender, EventArgs e)
        {
            // The sender is always the menu ListBox, and its selected text is matched against the
            // display values of menuEntries to find the key.
            var button1 = (ListBox)sender;
            string button = "";
            // If two entries share a display value, the last match wins. If nothing matches, the
            // key stays empty, no case applies and the current panel stays in front.
            foreach (KeyValuePair<string,string> valuePair in menuEntries)
            {
                if (valuePair.Value == button1.SelectedItem.ToString())
                {
                    button = valuePair.Key;
                }
            }
            switch (button)
            {
                case "mixer":
                    // Show mixer
                    mixerPanel.BringToFront();
                    break;
                case "machine":
                    // Show a machine
                    machinePanel.BringToFront();
                    break;
                case "program":
                    // Show a color formula program
                    programPanel.BringToFront();
                    break;
                case "users":
                    // Show users
                    usersPanel.BringToFront();
                    break;
                case "status":
                    // Show dispenser status
                    statusPanel.BringToFront();
                    break;
                case "settings":
                    // An empty form_type setting falls back to ReleaseTag, so a dispenser type is
                    // always passed on.
                    var settings = StartupConfig.GetSetting("form_type") != "" ? StartupConfig.GetSetting("form_type") : ReleaseTag;
                    // A new dispenser is built every time Settings is opened, so edits to
                    // form_type take effect without a restart.
                    dispenser = new SollaTraDispenser(settings, "");
                    // RefreshView runs on its own thread, so the settings panel appears without
                    // waiting for the dispenser to answer.
                    new System.Threading.Thread(RefreshView).Start();
                    // Show settings
                    settingsPanel.BringToFront();
                    break;
                case "colors":
                    // Display color folders if user is admin
                    if (!LoginForm2.RequireAccess(OptionKind.Option8, true))
                    {
                        // If access is denied, the previous panel stays in front and the colours
                        // are not loaded.
                        break;
                    }
                    colorsPanel.BringToFront();
                    LoadColors();
                    break;
                case "folders":
                    // Display folders if user is admin
                    if (!LoginForm2.RequireAccess(OptionKind.Option7, true))
                    {
                        // If access is denied, the previous panel stays in front and the folders
                        // are not loaded.
                        break;
                    }
                    foldersPanel.BringToFront();
                    LoadFolders();
                    break;
                case "settings_file":
                    // Show the installation path panel
                    remotePathLabel.Text = Localizer.LookupTranslation("File path on the remote machine", false);
                    localPathLabel.Text = Localizer.LookupTranslation("File path on this machine", false);
                    installPathTextBox.Text = Installer.ResolveInstallPath(true);
                    installPanel.BringToFront();
                    // Uninstall is offered only when the installer reports registered installs.
                    if (Installer.HasRegisteredInstalls())
                    {
                        uninstallButton.Visible = true;
                    }
                    else
                    {
                        uninstallButton.Visible = false;
                    }
                    break;
                case "classcheck":
                    // Check classic conversion validity
                    classCheckPanel.BringToFront();
                    break;
                case "translation":
                    // Open the translation program
                    translationPanel.BringToFront();
                    break;
                case "bckup_restore":
                    // Open backup and restore
                    backupRestorePanel.BringToFront();
                    break;
                case "sckt":
                    // Open socket configuration
                    socketPanel.BringToFront();
                    break;
                case "color_translation":
                    // Open the color translation program
                    colorTranslationPanel.BringToFront();
                    break;
                case "topaz_conversion":
                    // Open the color conversion script
                    conversionPanel.BringToFront();
                    break;
            }
        }

        /// <summary>
        /// Moves the installation to the given folder and exits to apply the change
        /// </summary>
        void MoveInstallButton_Click(object sender, EventArgs e)
        {
            // Check if given file path exists
            bool path = Directory.Exists(installPathTextBox.Text);
            // The target must already exist; nothing is prepared or copied for a missing folder.
            if (!path)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Given file path does not exist!", false), Localizer.LookupTranslation("Error", false), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            // The text box shows the path returned by the installer, which may differ from what
            // was typed.
            installPathTextBox.Text = Installer.PrepareTargetDirectory(installPathTextBox.Text);
            Installer.CreateDesktopShortcuts();
            System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Done! Application will exit in order to apply changes.", false), Localizer.LookupTranslation("Error", false), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            // The process exits straight away with code 1 so the moved installation is used on the
            // next start.
            System.Environment.Exit(1);
        }

        /// <summary>
        /// Function activated on import colors button press
        /// </summary>
        void ImportColorsButton_Click(object sender, EventArgs e)
        {
            MainForm7 c = new MainForm7();
            c.ShowDialog();
        }

        /// <summary>
        /// Function to show the context menu on right click event for the icon
        /// </summary>
        void ShowTrayMenu(object sender, EventArgs e)
        {
            trayMenu.Visible = true;
        }

        /// <summary>
        /// Hide the notification icon context menu 
        /// </summary>
        void HideTrayMenu(object sender, EventArgs e)
        {
            trayMenu.Visible = false;
        }

        void Control_Click(object sender, EventArgs e)
        {

        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {

        }

        #region colors

        /// <summary>
        /// Handles onkey events for the colors data grid view
        /// </summary>
        void ColorsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter edits the selected colour and Delete removes it. SuppressKeyPress keeps the
            // grid from also acting on the key, for example moving to the next row on Enter.
            if (e.KeyCode == Keys.Return)
            {
                EditColor(null, null);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteColor(null, null);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Delete a color from the database
        /// </summary>
        void DeleteColor(object sender = null, EventArgs e = null)
        {
            // Both checks are needed before the selected row is indexed. Only the first selected
            // row is acted on, even when several are selected.
            if (colorsGrid.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Please selected records first!", false));
                return;
            }
            DialogResult confirm = MessageBox.Show("Are you sure you want to delete the selected records?", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (confirm == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            currentUser.SetStatus(colorsGrid.SelectedRows[0].Cells["name"].Value.ToString());
            // The advanced-mode notice is shown after a change, before the grid reloads.
            NotifyAdvancedMode();
            LoadColors();
        }

        /// <summary>
        /// Check button for colors view
        /// </summary>
        void AdvancedModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The handler also fires when code sets Checked. Callers disable the box around such
            // changes so this returns early and does not loop or prompt again.
            if (!advancedModeCheckBox.Enabled) return;
            // Check if user is adming, and disable editing for virgin copies if not in advanced mode
            if (!viewState.IsAllowed(LoginForm2.CurrentUser.GetId(), OptionKind.Option1))
            {
                DialogResult confirm = MessageBox.Show("Virgin formulas require the administrator password to edit", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Disabling the box around the reset makes the resulting CheckedChanged event
                // return at the guard above. The box is then enabled again for the user.
                advancedModeCheckBox.Enabled = false;
                advancedModeCheckBox.Checked = false;
                advancedModeCheckBox.Enabled = true;
                return;
            }
            // The choice is saved as the advanced_mode setting, so it survives a restart.
            if (advancedModeCheckBox.Checked)
            {
                SetAdvancedMode(true);
            }
            else
            {
                SetAdvancedMode(false);
            }
        }

        /// <summary>
        /// Shows colors on the data grid view
        /// </summary>
        void LoadColors()
        {
            // Show all colors for datagrid
            colorsGrid.DataSource = currentUser.GetUserList();
            // The layout is applied after binding because the columns only exist once DataSource
            // is set.
            GridLayouts.ApplyDefaultGridLayout(ref colorsGrid);
            // Setting Checked raises CheckedChanged. For a user without Option1 access, that event
            // turns advanced mode off again and shows the warning.
            if (StartupConfig.GetSetting("advanced_mode") == "on")
            {
                advancedModeCheckBox.Checked = true;
            }
        }

        /// <summary>
        /// Show folders on the data grid view
        /// </summary>
        void LoadFolders()
        {
            // The folders grid also holds the user records; the add, edit and delete user handlers
            // reload it.
            foldersGrid.DataSource = resourceLocator.GetTable();
            DetailGridConfigurator.ConfigureColumns(ref foldersGrid, true);
        }

        /// <summary>
        /// Checking or unchecking the advanded mode
        /// </summary>
        void SetAdvancedMode(bool isChecked = false)
        {
            //Save checked 
            if (isChecked)
            {
                // The setting is written before Checked is changed, so a CheckedChanged raised
                // here reads the new value.
                StartupConfig.SaveSetting("advanced_mode", "on");
                advancedModeCheckBox.Checked = true;
            }
            else
            {
                StartupConfig.SaveSetting("advanced_mode", "off");
                advancedModeCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Open the advanced color adding window
        /// </summary>
        void AddColorButton_Click(object sender, EventArgs e)
        {
            UserEditForm c = new UserEditForm("");
            c.ShowDialog();
            // Refresh colors
            LoadColors();
        }

        /**
         * Open advanced color editing window
         */
        void EditColor(object sender = null, EventArgs e = null)
        {
            // Edit also works on the first selected row only.
            if (colorsGrid.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Please selected records first!", false));
                return;
            }
            UserEditForm c = new UserEditForm(colorsGrid.SelectedRows[0].Cells["name"].Value.ToString());

            System.Windows.Forms.DialogResult result2 = c.ShowDialog();

            // Refresh colors
            LoadColors();
            // The reload comes first, so the notice applies to the refreshed grid.
            NotifyAdvancedMode();
        }

        /// <summary>
        /// Show notice to turn off advanced mode
        /// </summary>
        void NotifyAdvancedMode()
        {
            // Check if user is adming, and disable editing for virgin copies if not in advanced mode
            if (!viewState.IsAllowed(LoginForm2.CurrentUser.GetId(), OptionKind.Option1))
            {
                // Advanced mode is switched off only for users without Option1 access who left it
                // on.
                if (StartupConfig.GetSetting("advanced_mode") == "on")
                {
                    DialogResult confirm = MessageBox.Show("Please turn off advanced mode to prevent accidental change of virgin copy formulas.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // The box is disabled so the Checked change inside SetAdvancedMode does not
                    // re-enter the CheckedChanged handler.
                    advancedModeCheckBox.Enabled = false;
                    SetAdvancedMode();
                    advancedModeCheckBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Wrapper function to open the edit selected color window
        /// </summary>
        void EditColorButton_Click(object sender, EventArgs e)
        {
            EditColor();
        }

        /// <summary>
        /// Search Colors
        /// </summary>
        void SearchColors_TextChanged(object sender, EventArgs e)
        {
            ((DataTable)colorsGrid.DataSource).DefaultView.RowFilter = string.Format("[Name] Like '*{0}*' or [Label1] Like '*{0}*' or [Label2] Like '*{0}*' or [Description] Like '*{0}*' or [Source] Like '*{0}*'", EscapeFilterValue(colorSearchTextBox.Text.Trim()));
        }

        /// <summary>
        /// Escapes quotes and wildcards for use inside a LIKE filter value
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            // Wildcards are wrapped in brackets and single quotes are doubled for the RowFilter
            // LIKE syntax. For example, "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil"; a
            // plain "red" passes through unchanged.
            var sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'') sb.Append("''");
                else sb.Append(ch);
            }
            return sb.ToString();
        }
        #endregion colors

        #region folders

        /// <summary>
        /// Browse for the target folder
        /// </summary>
        void BrowseFolderButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                installPathTextBox.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Saves the settings and starts the selected connection
        /// </summary>
        void ConnectButton_Click(object sender, EventArgs e)
        {
            // Settings are saved first, so the connection uses the current values.
            SaveAll(null, null);
            // The form stays disabled with a wait cursor until the started work or window restores
            // it.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            controlBinder = new MeasurementController();
            // Hardware and demo modes skip the remote type choice and check the licence on a
            // background thread.
            if (MeasurementController.IsHardwareMode() || MeasurementController.IsDemoMode())
            {
                new System.Threading.Thread(CheckLicense).Start();
            }
            else
            {
                string protocol = "";
                // With no remote type chosen, the form is re-enabled and the cursor reset before
                // returning, since nothing else would restore them.
                if (hintComboBox.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Please select the remote connection type", false));
                    this.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    protocol = hintComboBox.SelectedItem.ToString();
                }
                // The warning does not stop the window from being brought back to the front.
                if (!colorPreset.IsProtocolEnabled(protocol))
                {
                    System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("You do not have this method enabled! Please check settings and try again.", false));
                }
                FormLauncher.ActivateForm(this);
            }
        }

        /// <summary>
        /// Brings this window back to the front and returns an empty reply
        /// </summary>
        internal string OnConnected(string response)
        {
            // The empty string is the reply returned to the caller.
            FormLauncher.ActivateForm(this);
            return "";
        }

        /// <summary>
        /// Creates the desktop shortcuts
        /// </summary>
        void CreateShortcutsButton_Click(object sender, EventArgs e)
        {
            Installer.CreateDesktopShortcuts();
        }

        /// <summary>
        /// Uninstalls after confirmation and exits the application
        /// </summary>
        void UninstallButton_Click(object sender, EventArgs e)
        {
            // The application exits only when the uninstall is confirmed and reported as done.
            bool isValid = Installer.ConfirmAndUninstall();
            if (isValid)
            {
                System.Environment.Exit(1);
            }
        }
        #endregion folders

        #region  users
        /// <summary>
        /// Handles the add user button click event
        /// </summary>
        void AddUserButton_Click(object sender, EventArgs e)
        {
            MainForm4 c = new MainForm4("");
            System.Windows.Forms.DialogResult result22 = c.ShowDialog();
            // The grid is reloaded whatever the dialog result, so added users appear.
            LoadFolders();
        }

        /// <summary>
        /// Handles the edit button click event
        /// </summary>
        void EditUser(object sender = null, EventArgs e = null)
        {
            if (foldersGrid.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Please selected records first!", false));
                return;
            }
            MainForm4 c = new MainForm4(foldersGrid.SelectedRows[0].Cells["name"].Value.ToString());
            System.Windows.Forms.DialogResult result22 = c.ShowDialog();
            LoadFolders();
        }

        /// <summary>
        /// Handles the delete button click event
        /// </summary>
        void DeleteUserButton_Click(object sender, EventArgs e)
        {
            if (foldersGrid.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("Please selected records first!", false));
                return;
            }
            // Names for which RecordModel.Exists is true count as administrators and cannot be
            // deleted.
            if (RecordModel.Exists(foldersGrid.SelectedRows[0].Cells["name"].Value.ToString()))
            {
                System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation("You can not delete an administrator!", false), Localizer.LookupTranslation("Error!", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The delete happens only after an explicit Yes.
            DialogResult confirm = MessageBox.Show("Are you sure you want to delete the selected records?", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (confirm == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            resourceLocator.DeleteRecord(foldersGrid.SelectedRows[0].Cells["name"].Value.ToString());
            LoadFolders();
        }

        /// <summary>
        /// Opens the export window for the stock grid
        /// </summary>
        void ExportButton_Click(object sender, EventArgs e)
        {
            // The export window receives both the grid and its table.
            ExportForm c = new ExportForm(stockGrid, stockTable);
            System.Windows.Forms.DialogResult result22 = c.ShowDialog();
            // The stock grid is rebound after the export window closes.
            BindStockGrid();
        }
        #endregion users

        void LanguageButton_Click(object sender, EventArgs e)
        {

        }
    }
}
