/*
 * Shows a borderless modal login dialog and keeps the signed-in user in a static field shared
 * across the app. RequireAccess and RequireLogin build a LoginForm2, show it modally, then read
 * IsAuthenticated once the dialog closes. A login is accepted only when User.TryLogin succeeds
 * and, if a required permission was given, the new user has it. Accepting replaces CurrentUser and
 * refreshes form titles. Three rejected attempts in one dialog, or closing a first-action dialog
 * before any user is loaded, ends the process.
 */
namespace App
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RallaFen.Model.UserManagement;

    internal class LoginForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced only on an accepted login, and read by RequireAccess and Close_Click.
        /// </summary>
        internal static User CurrentUser = new User();
        /// <summary>
        /// Each constructor overwrites this with its own header, so it points at the most recently
        /// built form.
        /// </summary>
        internal static Label SharedTitleLabel = null;
        /// <summary>
        /// Permission the login must grant; null accepts any successful login.
        /// </summary>
        private OptionKind user;
        /// <summary>
        /// Counted per dialog instance, so every new dialog starts again at zero.
        /// </summary>
        private int logintrycounter = 0;
        internal bool IsAuthenticated;
        bool IsFirstAction=false;

        private System.ComponentModel.IContainer components;
        private Button BTN_Login;
        private Label label;
        private TextBox userIDTB;
        private TextBox passwordTB;
        private Label label2;
        private Label lbl_Header;
        private PictureBox pictureBox_Close;

        /// <summary>
        /// Returns true at once if the current user already has the permission. Otherwise it
        /// prompts only when IsAtActiveTry is true and returns the dialog's IsAuthenticated, not
        /// its DialogResult.
        /// </summary>
        internal static bool RequireAccess(OptionKind user, bool IsAtActiveTry = true)
        {
            if (CurrentUser.HasPermission(user))
                return true;

            if (IsAtActiveTry)
            {
                LoginForm2 loginForm = new LoginForm2(user, false);
                DialogResult dialogResult = loginForm.ShowDialog();
                return loginForm.IsAuthenticated;
            }
            return false;
        }


        /// <summary>
        /// Prompts only for viewer users and passes IsFirstAction true, so dismissing this prompt
        /// with no loaded user exits the application.
        /// </summary>
        internal static bool RequireLogin()
        {
            if (AppState.IsViewerUser())
            {
                 LoginForm2 loginForm = new LoginForm2(null,true);
                 DialogResult dialogResult = loginForm.ShowDialog();
                 return loginForm.IsAuthenticated;
            }
            return true;
        }

        internal LoginForm2(OptionKind user = null, bool IsFirstAction= false)
        {
            this.IsFirstAction = IsFirstAction;
            this.user = user;
            this.InitializeComponent();
            new ToolTip().SetToolTip(this.BTN_Login, Localizer.LookupTranslation("Login", false));
            this.BTN_Login.Image = ResourceCache.LoadBitmap(StringTable.Resolve(145806), false, false);
            ButtonStyling.ApplyFlatStyle(new Button[] { this.BTN_Login }, true);
            LoginForm2.SharedTitleLabel = this.lbl_Header;
            this.label.Text = Localizer.TranslateWithFallback("User ID", false);
            this.label2.Text = Localizer.TranslateWithFallback("Password", false);
            this.Text = Localizer.TranslateWithFallback("User_Login", false);
        }

        /// <summary>
        /// A successful TryLogin whose user lacks the required permission is handled as a wrong
        /// password and counts toward the limit.
        /// </summary>
        private void BTN_Login_Click(object sender = null, EventArgs e = null)
        {
            User myUser = new User(Program.SecondaryFlags);
            if (User.TryLogin(this.userIDTB.Text, this.passwordTB.Text, out myUser))
            {
                if(user != null)
                {
                    if (myUser.HasPermission(user))
                        IsAuthenticated = true;
                }
                else
                    IsAuthenticated = true;
            }
            if (IsAuthenticated)
            {
                CurrentUser = myUser;
                CurrentUser.RefreshFormTitles();
                Close();
                return;
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show("Error_UserNamePasswordWrong", "Warning_Login", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                logintrycounter += 1;
                // On the third rejection, for example after three wrong passwords, the process
                // exits with code 1.
                if (logintrycounter == 3)
                {
                    dialogResult = MessageBox.Show("Warining_Login_Retry3", "Warning_SystemShutdown", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(1);
                }
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            if(!CurrentUser.IsLoaded)
            {
                if (this.IsFirstAction)
                    Environment.Exit(0);
            }

            // Cleared here because callers return this flag after ShowDialog.
            IsAuthenticated = false;
            Close();
        }

        /// <summary>
        /// Shared by both text boxes and the form, so Enter submits from either field.
        /// </summary>
        private void PasswordTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.BTN_Login_Click(null, null);
        }

        private void UserAlert_Login_Load(object sender, EventArgs e)
        {
        }

        private void UserAlert_Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        #region 윈도우 폼 디자이너에서 생성한 코드

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// FormBorderStyle.None removes the title bar, so pictureBox_Close provides the only close
        /// action.
        /// </summary>
        private void InitializeComponent()
        {
            this.BTN_Login = new Button();
            this.label = new Label();
            this.userIDTB = new TextBox();
            this.passwordTB = new TextBox();
            this.label2 = new Label();
            this.lbl_Header = new Label();
            this.pictureBox_Close = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox_Close).BeginInit();
            this.SuspendLayout();
            // 
            // BTN_Login
            // 
            this.BTN_Login.Anchor = AnchorStyles.Top;
            this.BTN_Login.Cursor = Cursors.Hand;
            this.BTN_Login.Location = new Point(174, 210);
            this.BTN_Login.Name = "BTN_Login";
            this.BTN_Login.Size = new Size(64, 65);
            this.BTN_Login.TabIndex = 3;
            this.BTN_Login.Text = StringTable.Resolve(145557);
            this.BTN_Login.UseVisualStyleBackColor = true;
            this.BTN_Login.Click += new EventHandler(this.BTN_Login_Click);
            // 
            // label
            // 
            this.label.Anchor = AnchorStyles.Left;
            this.label.AutoSize = true;
            this.label.BackColor = Color.Transparent;
            this.label.ForeColor = Color.White;
            this.label.Location = new Point(58, 101);
            this.label.Name = "label";
            this.label.Size = new Size(75, 18);
            this.label.TabIndex = 1242;
            this.label.Text = StringTable.Resolve(145593);
            // 
            // userIDTB
            // 
            this.userIDTB.Anchor = AnchorStyles.Left;
            this.userIDTB.BorderStyle = BorderStyle.FixedSingle;
            this.userIDTB.Location = new Point(154, 98);
            this.userIDTB.Name = "userIDTB";
            this.userIDTB.Size = new Size(175, 26);
            this.userIDTB.TabIndex = 1;
            this.userIDTB.KeyDown += new KeyEventHandler(this.PasswordTB_KeyDown);
            // 
            // passwordTB
            // 
            this.passwordTB.Anchor = AnchorStyles.Left;
            this.passwordTB.BorderStyle = BorderStyle.FixedSingle;
            this.passwordTB.Location = new Point(154, 151);
            this.passwordTB.Name = "passwordTB";
            this.passwordTB.PasswordChar = '*';
            this.passwordTB.Size = new Size(175, 26);
            this.passwordTB.TabIndex = 2;
            this.passwordTB.KeyDown += new KeyEventHandler(this.PasswordTB_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(58, 154);
            this.label2.Name = "label2";
            this.label2.Size = new Size(69, 18);
            this.label2.TabIndex = 4524;
            this.label2.Text = StringTable.Resolve(145685);
            // 
            // lbl_Header
            // 
            this.lbl_Header.BackColor = Color.Transparent;
            this.lbl_Header.Dock = DockStyle.Top;
            this.lbl_Header.ForeColor = Color.White;
            this.lbl_Header.Location = new Point(0, 0);
            this.lbl_Header.Name = "lbl_Header";
            this.lbl_Header.Size = new Size(401, 44);
            this.lbl_Header.TabIndex = 5;
            this.lbl_Header.Text = "User_Login";
            this.lbl_Header.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.BackColor = Color.Transparent;
            this.pictureBox_Close.Cursor = Cursors.Hand;
            this.pictureBox_Close.Image = Resources2.close_small;
            this.pictureBox_Close.Location = new Point(377, 12);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new Size(16, 16);
            this.pictureBox_Close.TabIndex = 6;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new EventHandler(this.Close_Click);
            // 
            // LoginForm2
            // 
            this.AutoScaleDimensions = new SizeF(8f, 18f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources2.user_login___bg;
            this.ClientSize = new Size(401, 300);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.lbl_Header);
            this.Controls.Add(this.passwordTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.userIDTB);
            this.Controls.Add(this.label);
            this.Controls.Add(this.BTN_Login);
            this.Font = new Font(StringTable.Resolve(335), 9f);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(145782);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(145782);
            this.FormClosing += new FormClosingEventHandler(this.UserAlert_Login_FormClosing);
            this.Load += new EventHandler(this.UserAlert_Login_Load);
            this.KeyDown += new KeyEventHandler(this.PasswordTB_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox_Close).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
