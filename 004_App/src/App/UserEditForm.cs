/*
 * Edits one user record. An empty staffNo means a new user: the grid is hidden and the form
 * narrowed. Any other value loads that record into the fields and binds a permissions grid. The
 * designer wires the Load event to newBtn_Click, which refills the form. Save rejects a duplicate
 * staff number, then either syncs the fields and grid table to the record or inserts one and
 * adopts its returned id. Afterwards it reloads through the same method. Return pressed in any
 * text box triggers save.
 */
using RallaFen.Model.UserManagement;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal partial class UserEditForm : Form
    {
        /// <summary>
        /// Empty string selects the insert path everywhere. Any other value is the key of the
        /// record being edited.
        /// </summary>
        private String staffNo = "";
        private User user = new User();

        internal UserEditForm(String staffNo = "")
        {
            this.staffNo = staffNo;
            InitializeComponent();
            btnSave.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31131));
        }

        private void SaveButton_Click(Object sender = null, EventArgs e = null)
        {
            // On a duplicate, a message is shown and the method returns before anything is
            // written.
            if (User.Exists(txtStaffNo.Text, this.staffNo))
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(145849), false), Localizer.LookupTranslation(StringTable.Resolve(32023), false));
                return;
            }

            if (this.staffNo != "")
            {
                // The DataSource cast relies on setDetailData having bound the grid. That binding
                // happens on Load whenever staffNo is non-empty.
                user.SyncPermissions(this.staffNo, txtStaffNo.Text, txtDisplayName.Text, txtPassword.Text, txtLoginName.Text, txtLoginPassword.Text, chkShowRecipeManager.Checked, chkShowAlert.Checked, (DataTable)dgwUserRoles.DataSource);
            }
            else
            {
                // Taking the returned id makes the reload below follow the edit branch. Later
                // saves then update this record instead of inserting again.
                this.staffNo = user.Insert(txtStaffNo.Text, txtDisplayName.Text, txtPassword.Text, txtLoginName.Text, txtLoginPassword.Text, chkShowRecipeManager.Checked, chkShowAlert.Checked).ToString();
            }

            //// 刷新
            newBtn_Click();

            DialogResult dr = MessageBox.Show(StringTable.Resolve(145924), StringTable.Resolve(145965));
        }

        /// <summary>
        /// Called only from newBtn_Click with a non-empty staffNo. Widens the form to 764 and puts
        /// the save button at x 657, beside the grid.
        /// </summary>
        private void setDetailData()
        {
            dgwUserRoles.DataSource = user.GetPermissions(this.staffNo);

            dgwUserRoles.Visible = true;

            this.Width = 764;
            btnSave.Location = new Point(657, btnSave.Location.Y);
            GridLayouts.ApplyPrefixedGridLayout(ref dgwUserRoles);
        }

        private void newBtn_Click(object sender = null, EventArgs e = null)
        {
            if (this.staffNo != "")
            {
                DataRow dr = user.LoadById3(this.staffNo);
                txtLoginPassword.Text = dr[StringTable.Resolve(3104)].ToString();
                txtLoginName.Text = dr[StringTable.Resolve(32595)].ToString();
                txtPassword.Text = dr[StringTable.Resolve(2140)].ToString();
                txtDisplayName.Text = dr[StringTable.Resolve(61065)].ToString();
                txtStaffNo.Text = dr[StringTable.Resolve(61048)].ToString();
                // For this one key, the flags, roles and staff number stay read-only.
                if (this.staffNo == StringTable.Resolve(17040))
                {
                    chkShowRecipeManager.Enabled = false;
                    chkShowAlert.Enabled = false;
                    dgwUserRoles.Enabled = false;
                    txtStaffNo.Enabled = false;
                }

                // Checked when the column matches one string after lowercasing or another as
                // stored. Otherwise it is cleared.
                if (dr[StringTable.Resolve(61082)].ToString().ToLower() == StringTable.Resolve(18690) ||
                            dr[StringTable.Resolve(61082)].ToString() == StringTable.Resolve(17040))
                {
                    chkShowRecipeManager.Checked = true;
                }
                else
                {
                    chkShowRecipeManager.Checked = false;
                }
                if (dr[StringTable.Resolve(61097)].ToString().ToLower() == StringTable.Resolve(18690) ||
                            dr[StringTable.Resolve(61097)].ToString() == StringTable.Resolve(17040))
                {
                    chkShowAlert.Checked = true;
                }
                else
                {
                    chkShowAlert.Checked = false;
                }
                setDetailData();
            }
            else
            {
                dgwUserRoles.Visible = false;
                // New-user layout: the save button moves to x 354, where the grid would start.
                this.Width = 493;
                btnSave.Location = new Point(354, btnSave.Location.Y);
            }
        }

        private void txtNew_textChanged(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SaveButton_Click();
                // Suppressing the key stops Return from also inserting a newline in the multiline
                // login fields.
                e.SuppressKeyPress = true;
            }
        }
    }
}
