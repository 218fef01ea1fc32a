namespace App
{
    internal partial class UserEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.lbPassWord = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtStaffNo = new System.Windows.Forms.TextBox();
            this.lbStaffNo = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lbDisplayName = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.lbLoginName = new System.Windows.Forms.Label();
            this.txtLoginPassword = new System.Windows.Forms.TextBox();
            this.lbLoginPsw = new System.Windows.Forms.Label();
            this.chkShowRecipeManager = new System.Windows.Forms.CheckBox();
            this.dgwUserRoles = new System.Windows.Forms.DataGridView();
            this.chkShowAlert = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgwUserRoles)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(657, 479);
            this.btnSave.Name = StringTable.Resolve(30516);
            this.btnSave.Size = new System.Drawing.Size(70, 70);
            this.btnSave.TabIndex = 30;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // lbPassWord
            // 
            this.lbPassWord.AutoSize = true;
            this.lbPassWord.Location = new System.Drawing.Point(12, 33);
            this.lbPassWord.Name = StringTable.Resolve(30490);
            this.lbPassWord.Size = new System.Drawing.Size(38, 14);
            this.lbPassWord.TabIndex = 31;
            this.lbPassWord.Text = StringTable.Resolve(30507);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(102, 30);
            this.txtPassword.MaxLength = 200;
            this.txtPassword.Name = StringTable.Resolve(30473);
            this.txtPassword.Size = new System.Drawing.Size(216, 22);
            this.txtPassword.TabIndex = 32;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // txtStaffNo
            // 
            this.txtStaffNo.Location = new System.Drawing.Point(102, 79);
            this.txtStaffNo.MaxLength = 20;
            this.txtStaffNo.Name = StringTable.Resolve(145610);
            this.txtStaffNo.Size = new System.Drawing.Size(216, 22);
            this.txtStaffNo.TabIndex = 34;
            this.txtStaffNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // lbStaffNo
            // 
            this.lbStaffNo.AutoSize = true;
            this.lbStaffNo.Location = new System.Drawing.Point(12, 82);
            this.lbStaffNo.Name = StringTable.Resolve(145568);
            this.lbStaffNo.Size = new System.Drawing.Size(61, 14);
            this.lbStaffNo.TabIndex = 33;
            this.lbStaffNo.Text = StringTable.Resolve(145593);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(102, 131);
            this.txtDisplayName.MaxLength = 20;
            this.txtDisplayName.Name = StringTable.Resolve(145635);
            this.txtDisplayName.Size = new System.Drawing.Size(216, 22);
            this.txtDisplayName.TabIndex = 36;
            this.txtDisplayName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // lbDisplayName
            // 
            this.lbDisplayName.AutoSize = true;
            this.lbDisplayName.Location = new System.Drawing.Point(12, 134);
            this.lbDisplayName.Name = StringTable.Resolve(145660);
            this.lbDisplayName.Size = new System.Drawing.Size(58, 14);
            this.lbDisplayName.TabIndex = 35;
            this.lbDisplayName.Text = StringTable.Resolve(145685);
            // 
            // txtLoginName
            // 
            this.txtLoginName.Location = new System.Drawing.Point(102, 187);
            this.txtLoginName.MaxLength = 500;
            this.txtLoginName.Multiline = true;
            this.txtLoginName.Name = StringTable.Resolve(32206);
            this.txtLoginName.Size = new System.Drawing.Size(216, 82);
            this.txtLoginName.TabIndex = 38;
            this.txtLoginName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // lbLoginName
            // 
            this.lbLoginName.AutoSize = true;
            this.lbLoginName.Location = new System.Drawing.Point(12, 190);
            this.lbLoginName.Name = StringTable.Resolve(145996);
            this.lbLoginName.Size = new System.Drawing.Size(26, 14);
            this.lbLoginName.TabIndex = 37;
            this.lbLoginName.Text = StringTable.Resolve(32199);
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.Location = new System.Drawing.Point(102, 292);
            this.txtLoginPassword.MaxLength = 800;
            this.txtLoginPassword.Multiline = true;
            this.txtLoginPassword.Name = StringTable.Resolve(146011);
            this.txtLoginPassword.Size = new System.Drawing.Size(216, 86);
            this.txtLoginPassword.TabIndex = 40;
            this.txtLoginPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // lbLoginPsw
            // 
            this.lbLoginPsw.AutoSize = true;
            this.lbLoginPsw.Location = new System.Drawing.Point(12, 303);
            this.lbLoginPsw.Name = StringTable.Resolve(8268);
            this.lbLoginPsw.Size = new System.Drawing.Size(78, 14);
            this.lbLoginPsw.TabIndex = 39;
            this.lbLoginPsw.Text = StringTable.Resolve(146042);
            // 
            // chkShowRecipeManager
            // 
            this.chkShowRecipeManager.AutoSize = true;
            this.chkShowRecipeManager.Checked = true;
            this.chkShowRecipeManager.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowRecipeManager.Location = new System.Drawing.Point(12, 413);
            this.chkShowRecipeManager.Name = StringTable.Resolve(146069);
            this.chkShowRecipeManager.Size = new System.Drawing.Size(90, 18);
            this.chkShowRecipeManager.TabIndex = 41;
            this.chkShowRecipeManager.Text = StringTable.Resolve(146098);
            this.chkShowRecipeManager.UseVisualStyleBackColor = true;
            this.chkShowRecipeManager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_textChanged);
            // 
            // dgwUserRoles
            // 
            this.dgwUserRoles.AllowUserToAddRows = false;
            this.dgwUserRoles.AllowUserToDeleteRows = false;
            this.dgwUserRoles.AllowUserToResizeRows = false;
            this.dgwUserRoles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgwUserRoles.BackgroundColor = System.Drawing.Color.White;
            this.dgwUserRoles.ColumnHeadersHeight = 30;
            this.dgwUserRoles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgwUserRoles.Location = new System.Drawing.Point(354, 30);
            this.dgwUserRoles.MultiSelect = false;
            this.dgwUserRoles.Name = StringTable.Resolve(146121);
            this.dgwUserRoles.RowHeadersVisible = false;
            this.dgwUserRoles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgwUserRoles.Size = new System.Drawing.Size(373, 429);
            this.dgwUserRoles.TabIndex = 42;
            // 
            // chkShowAlert
            // 
            this.chkShowAlert.AutoSize = true;
            this.chkShowAlert.Checked = true;
            this.chkShowAlert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAlert.Location = new System.Drawing.Point(154, 413);
            this.chkShowAlert.Name = StringTable.Resolve(146150);
            this.chkShowAlert.Size = new System.Drawing.Size(82, 18);
            this.chkShowAlert.TabIndex = 43;
            this.chkShowAlert.Text = StringTable.Resolve(146175);
            this.chkShowAlert.UseVisualStyleBackColor = true;
            // 
            // UserEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(748, 561);
            this.Controls.Add(this.chkShowAlert);
            this.Controls.Add(this.dgwUserRoles);
            this.Controls.Add(this.chkShowRecipeManager);
            this.Controls.Add(this.txtLoginPassword);
            this.Controls.Add(this.lbLoginPsw);
            this.Controls.Add(this.txtLoginName);
            this.Controls.Add(this.lbLoginName);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.lbDisplayName);
            this.Controls.Add(this.txtStaffNo);
            this.Controls.Add(this.lbStaffNo);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lbPassWord);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(146194);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(146194);
            this.Load += new System.EventHandler(this.newBtn_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dgwUserRoles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lbStaffNo;
        private System.Windows.Forms.TextBox txtStaffNo;
        private System.Windows.Forms.Label lbDisplayName;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.Label lbLoginPsw;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.Label lbLoginName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lbPassWord;
        private System.Windows.Forms.CheckBox chkShowRecipeManager;
        private System.Windows.Forms.DataGridView dgwUserRoles;
        private System.Windows.Forms.CheckBox chkShowAlert;
    }
}
