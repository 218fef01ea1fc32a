/*
 * The program's start window. The constructor runs startup work first, then builds the controls.
 * It styles, translates, hides and restacks the menu buttons according to the user's role and
 * whether a license or trial file is present. Most click handlers open other windows through
 * WindowManager. The rest swap which of two overlapping sub-panels inside pnl_RightContent is
 * shown. The background image is rescaled on every size change. Closing the form releases the
 * backend, runs pending table queries, hides the tray icon and ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RallaFen.Components;
using RallaFen.Components.Buttons;
using RallaFen.View.Intro;

namespace App
{
    internal class IntroForm : IntroBaseForm
    {
        internal IntroForm()
        {
            // These startup calls run before InitializeComponent, so none of them can touch this
            // form's controls. SettingsLoader.Initialize runs on its own thread, and nothing in
            // this constructor waits for it to finish.
            GridExporter.ApplyFlagsForCode(AppState.CurrentPage);
            if (AppState.IsViewerUser())
            {
                LoginForm2.RequireLogin();
            }
            LicenseManager.WarnIfExpired();
            ReportExporter.ExportMissingRows();
            new Thread(() => SettingsLoader.Initialize()).Start();
            ListLoader.LoadCache();
            SampleRecord3.SyncRecords();
            InitializeComponent();
            // The icon is stored on the static IntroBaseForm.AppIcon. It is reused below for the
            // window and for the notification icon at the end of the constructor.
            IntroBaseForm.AppIcon = Icon.FromHandle(ResourceCache.LoadBitmap(StringTable.Resolve(26442), true, false).GetHicon());
            Icon = IntroBaseForm.AppIcon;
            // With a trial file, SetCustomBackground fixes the window size at once. Otherwise the
            // form is maximized, and the background is drawn later by the SizeChanged handler.
            if (!AppState.HasTrialFile())
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                SetCustomBackground();
            }
            AutoScaleMode = AutoScaleMode.Dpi;
            // The chained assignment colours btn_systemSetting and btn_message and keeps the same
            // colour in foreColor for the remaining buttons.
            Color foreColor = btn_systemSetting.ForeColor = btn_message.ForeColor = AppState.GetCachedColor(StringTable.Resolve(199516));
            TestPageButton.ForeColor = foreColor;
            btn_todayStatus.ForeColor = foreColor;
            btn_user_passwordChange.ForeColor = foreColor;
            btntestPage.ForeColor = foreColor;
            btn_user_name.ForeColor = foreColor;
            btn_calibration.ForeColor = foreColor;
            btn_login_out.ForeColor = foreColor;
            btn_systemSetting.ForeColor = foreColor;
            btn_reagent_use_status.ForeColor = foreColor;
            btn_report.ForeColor = foreColor;
            btnTop.ForeColor = foreColor;
            btn_reagentPredict.ForeColor = foreColor;
            btn_machineExplain.ForeColor = foreColor;
            btn_use_report.ForeColor = foreColor;
            btn_reagent_management.ForeColor = foreColor;
            btn_history.ForeColor = foreColor;
            WindowManager.IntroWindow = this;
            // Each caption is translated and then upper-cased, which replaces the designer text.
            btn_message.Text = Localizer.LookupTranslation(StringTable.Resolve(175923), false).ToUpper();
            btn_login_out.Text = Localizer.LookupTranslation(StringTable.Resolve(198525), false).ToUpper();
            btn_user_passwordChange.Text = Localizer.LookupTranslation(StringTable.Resolve(175861), false).ToUpper();
            btn_systemSetting.Text = Localizer.LookupTranslation(StringTable.Resolve(108807), false).ToUpper();
            btn_reagent_use_status.Text = Localizer.LookupTranslation(StringTable.Resolve(175813), false).ToUpper();
            btn_report.Text = Localizer.LookupTranslation(StringTable.Resolve(198564), false).ToUpper();
            btnTop.Text = Localizer.LookupTranslation(StringTable.Resolve(175834), false).ToUpper();
            btntestPage.Text = Localizer.LookupTranslation(StringTable.Resolve(9437), false).ToUpper();
            btn_history.Text = Localizer.LookupTranslation(StringTable.Resolve(157670), false).ToUpper();
            btn_todayStatus.Text = Localizer.LookupTranslation(StringTable.Resolve(198591), false).ToUpper();
            TestPageButton.Text = Localizer.LookupTranslation(StringTable.Resolve(198646), false).ToUpper();
            btn_user_name.Text = Localizer.LookupTranslation(StringTable.Resolve(198689), false).ToUpper();
            btn_calibration.Text = Localizer.LookupTranslation(StringTable.Resolve(198722), false).ToUpper();
            Text = AboutForm.Translate(StringTable.Resolve(3395));
            // The order of this list is the top-to-bottom stacking order used by the loop below.
            // btnTop and btn_systemSetting are not in it, so they keep their designer positions.
            List<TransparentButton> list = new List<TransparentButton>();
            list.Add(btn_report);
            list.Add(btn_user_passwordChange);
            list.Add(btn_history);
            list.Add(btntestPage);
            list.Add(btn_calibration);
            list.Add(btn_reagent_use_status);
            list.Add(btn_message);
            // For non-admins these moves fix the X position to btnTop.Left. All four moved buttons
            // are in the list, so the stacking loop below replaces any Y set here if they are
            // visible.
            if (!AppState.IsAdmin)
            {
                btntestPage.Visible = false;
                btn_reagent_use_status.Location = new Point(btnTop.Left, btn_systemSetting.Top + btn_systemSetting.Height);
                btn_calibration.Location = new Point(btnTop.Left, btn_reagent_use_status.Top + btn_reagent_use_status.Height);
                btn_history.Location = new Point(btnTop.Left, btn_history.Top + btn_reagent_use_status.Height);
                btn_message.Location = new Point(btnTop.Left, btn_history.Top + btn_message.Height);
            }
            if (AppState.HasTrialFile())
            {
                btn_login_out.Visible = false;
            }
            if (AppState.IsModeratorUser() || AppState.IsOwnerUser())
            {
                btn_user_name.Visible = false;
            }
            // btn_todayStatus and TestPageButton are shown only when none of these role or file
            // checks is true. TestPageButton also needs a non-super user.
            if (AppState.IsOwnerUser() || AppState.HasLicenseFile() || AppState.HasTrialFile() || AppState.IsModeratorUser())
            {
                btn_todayStatus.Visible = false;
            }
            if (AppState.IsSuperUser() || AppState.IsOwnerUser() || AppState.HasLicenseFile() || AppState.HasTrialFile() || AppState.IsModeratorUser())
            {
                TestPageButton.Visible = false;
            }
            // With a license file, the machine panel takes the place of the right-hand menu.
            if (AppState.HasLicenseFile())
            {
                panel_machine_related.Visible = true;
                pnl_RightContent.Visible = false;
            }
            if (AppState.HasTrialFile())
            {
                pnl_RightContent.Visible = false;
            }
            // Stacking starts just below btnTop. With designer values (btnTop at Y 3, height 40),
            // num starts at 43: btn_report goes to 43, the next visible button to 83, and so on.
            // Hidden buttons are skipped, so they leave no gap. Y is set inside each button's own
            // parent, and btn_user_passwordChange sits in panel_start_regent while the others sit
            // in pnl_RightContent.
            int num = this.btnTop.Location.Y + this.btnTop.Height;
            // The delegate captures num, so each visible button moves the running bottom edge for
            // the next one.
            list.ForEach(delegate (TransparentButton bt)
            {
                if (bt.Visible)
                {
                    bt.SetBounds(bt.Location.X, num, bt.Width, bt.Height);
                    num = bt.Location.Y + bt.Height;
                }
            });
            LoginForm2.CurrentUser.RegisterForm(this);
            DrawNotificationIcon(IntroBaseForm.AppIcon);
        }

        /// <summary>
        /// Ctrl+M acts like a click on btnTop, but only while btnTop is visible. The key still goes
        /// on to the base handler afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (btnTop.Visible && keyData == (Keys.M | Keys.Control))
            {
                bool flag = Focus();
                OnTestPageClick(null, null);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            SetCustomBackground();
        }

        private void btn_report_Click(object sender, EventArgs e)
        {
            WindowManager.OpenItemForm(null);
        }

        private void OpenLog(object sender = null, EventArgs e = null)
        {
            WindowManager.ShowLogForm();
        }

        /// <summary>
        /// panel_start_regent and panel_fakeBackground overlap inside pnl_RightContent, so this
        /// handler hides one before showing the other. btn_calibration_Click does the reverse.
        /// </summary>
        private void btn_systemSetting_Click(object sender, EventArgs e)
        {
            panel_fakeBackground.Visible = false;
            panel_fakeBackground.Refresh();
            Refresh();
            panel_start_regent.Visible = true;
        }

        private void OpenGrid(object sender = null, EventArgs e = null)
        {
            WindowManager.ShowGridForm();
        }

        private void btn_calibration_Click(object sender, EventArgs e)
        {
            panel_start_regent.Visible = false;
            Refresh();
            panel_start_regent.Refresh();
            panel_fakeBackground.Visible = true;
        }

        /// <summary>
        /// One cached image becomes the background of every menu button. The machine-panel buttons
        /// get it only in the license branch, which returns early and so never builds the trial
        /// labels.
        /// </summary>
        private void IntroForm_Load(object sender, EventArgs e)
        {
            Image image = AppState.GetCachedImage(StringTable.Resolve(198918));
            btn_message.BackgroundImage = image;
            btn_user_passwordChange.BackgroundImage = btn_history.BackgroundImage = image;
            btnTop.BackgroundImage = btn_message.BackgroundImage;
            btn_login_out.BackgroundImage = btn_message.BackgroundImage;
            btn_report.BackgroundImage = btn_message.BackgroundImage;
            btn_calibration.BackgroundImage = btn_message.BackgroundImage;
            btn_reagent_use_status.BackgroundImage = btn_message.BackgroundImage;
            btn_systemSetting.BackgroundImage = btn_message.BackgroundImage;
            btntestPage.BackgroundImage = btn_message.BackgroundImage;
            btn_todayStatus.BackgroundImage = btn_message.BackgroundImage;
            TestPageButton.BackgroundImage = btn_message.BackgroundImage;
            btn_user_name.BackgroundImage = btn_message.BackgroundImage;
            if (AppState.HasLicenseFile())
            {
                btn_use_report.BackgroundImage = btn_machineExplain.BackgroundImage = btn_reagentPredict.BackgroundImage = btn_message.BackgroundImage;
                btn_reagent_management.BackgroundImage = btn_use_report.BackgroundImage;
                return;
            }
            if (AppState.HasTrialFile())
            {
                // Labels are wired by their position in the factory's list: 0 log, 1 detail form,
                // 2 list, 3 about, 4 chart. Any label after the fifth is added to the picture box
                // with no click handler.
                List<Label> list = IntroLabelFactory.CreateInfoLabels(this);
                int num = 0;
                using (List<Label>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Label label = enumerator.Current;
                        FinalBackPictureBox.Controls.Add(label);
                        switch (num)
                        {
                            case 0:
                                label.Click += new EventHandler(OpenLogFromLabel);
                                break;
                            case 1:
                                label.Click += new EventHandler(OnTestPageClick);
                                break;
                            case 2:
                                label.Click += new EventHandler(btnStyup_Click);
                                break;
                            case 3:
                                label.Click += new EventHandler(panelpot_Click);
                                break;
                            case 4:
                                label.Click += new EventHandler(OpenChart);
                                break;
                        }
                        num++;
                    }
                }
            }
        }

        /// <summary>
        /// AppAssets is static on IntroBaseForm, so the about window is created only while that
        /// field is null. ShowDialog blocks until the dialog closes. Later calls only focus the
        /// existing instance.
        /// </summary>
        protected override void btn_about_Click(object sender = null, EventArgs e = null)
        {
            if (IntroBaseForm.AppAssets == null)
            {
                IntroBaseForm.AppAssets = new AboutForm();
                IntroBaseForm.AppAssets.ShowDialog();
                return;
            }
            bool flag = IntroBaseForm.AppAssets.Focus();
        }

        private void panelpot_Click(object sender = null, EventArgs e = null)
        {
            btn_about_Click(null, null);
        }

        private void btnStyup_Click(object sender = null, EventArgs e = null)
        {
            OpenList(null, null);
        }

        private void OpenChart(object sender = null, EventArgs e = null)
        {
            WindowManager.ShowChartForm();
        }

        private void OpenLogFromLabel(object sender, EventArgs e)
        {
            OpenLog(null, null);
        }

        /// <summary>
        /// The background is scaled to the client area while keeping the image's aspect ratio. When
        /// Program.SkipIntro is set, a different bitmap replaces the cached image.
        /// </summary>
        private void SetCustomBackground()
        {
            Image image = AppState.GetCachedImage(StringTable.Resolve(198943));
            if (Program.SkipIntro)
            {
                image = ResourceCache.LoadBitmap(StringTable.Resolve(198966), false, false);
            }
            if (AppState.HasTrialFile())
            {
                // The resize handlers are removed first, so the size changes below do not call
                // this method again. Setting MinimumSize and MaximumSize to the same value locks
                // the window at 815x640. The lock is then applied again from the Width and Height
                // the form actually reports.
                Resize -= OnFormSizeChanged;
                SizeChanged -= OnFormSizeChanged;
                StartPosition = FormStartPosition.CenterScreen;
                MaximumSize = (MinimumSize = new Size(815, 640));
                Width = MinimumSize.Width;
                Height = MinimumSize.Height;
                MaximumSize = (MinimumSize = new Size(Width, Height));
                MaximizeBox = false;
                FinalBackPictureBox.SetBounds(0, 0, Width, Height);
                FinalBackPictureBox.Image = image;
                return;
            }
            if (AppState.HasLicenseFile())
            {
                // This rebinds the field itself. From here on, pictureBox9_Click and panel9_Click
                // refresh panel_machine_related instead of the designer's right-hand panel.
                pnl_RightContent = panel_machine_related;
            }
            int width = ClientSize.Width;
            int num = ClientSize.Height;
            // A zero client dimension, such as when the window is minimized, would give a
            // zero-sized bitmap, so the method stops without drawing.
            if (width == 0 || num == 0)
            {
                return;
            }
            // The longer client side is kept and the other side follows the image ratio. For
            // example, client 846x494 with a 1920x1080 image gives a height of 1080*846/1920 =
            // 475.875, which truncates to 475.
            if (width > num)
            {
                num = (int)((double)image.Height * width / image.Width);
            }
            else
            {
                width = (int)((double)image.Width * num / image.Height);
            }
            // A new bitmap is drawn on each call with high-quality resampling and then shown in
            // place of the previous image.
            Bitmap image2 = new Bitmap(width, num);
            using (Graphics graphics = Graphics.FromImage(image2))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                graphics.DrawImage(image, new Rectangle(0, 0, width, num));
            }
            FinalBackPictureBox.Image = image2;
        }

        /// <summary>
        /// OpenDetailForm's return value is not used here. The static WindowManager.detailForm is
        /// checked instead, and its headers are aligned and focused only while it is not disposed.
        /// </summary>
        private void OnTestPageClick(object sender = null, EventArgs e = null)
        {
            MainForm5 form = WindowManager.OpenDetailForm(true, false);
            if (!WindowManager.detailForm.IsDisposed)
            {
                WindowManager.detailForm.AlignGridHeaders();
                bool flag = WindowManager.detailForm.Focus();
            }
        }

        /// <summary>
        /// Closing this window ends the whole process with exit code 1. Any exception from the exit
        /// call is ignored.
        /// </summary>
        private void IntroForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Environment.Exit(1);
            }
            catch (Exception)
            {
            }
        }

        private void btntestPage_Click(object sender, EventArgs e)
        {
            ReportForm3 reportForm = new ReportForm3(null, null, null, false, null, new DocumentStatusView());
            reportForm.Show();
        }

        /// <summary>
        /// The file is looked up in the application's startup folder and is launched only if it
        /// exists. Otherwise the click does nothing.
        /// </summary>
        private void btn_todayStatus_Click(object sender, EventArgs e)
        {
            if (File.Exists(Path.Combine(Application.StartupPath, StringTable.Resolve(197444))))
            {
                Process.Start(Path.Combine(Application.StartupPath, StringTable.Resolve(197444)));
            }
        }

        private void TestPageButton_Click(object sender, EventArgs e)
        {
            if (File.Exists(Path.Combine(Application.StartupPath, StringTable.Resolve(197505))))
            {
                Process.Start(Path.Combine(Application.StartupPath, StringTable.Resolve(197505)));
            }
        }

        private void btn_user_name_Click(object sender, EventArgs e)
        {
            WindowManager.ShowPreviewForm();
        }

        private void pictureBox9_MouseEnter(object sender, EventArgs e)
        {
            pictureBox9.Image = (Image)Resources2.Back;
        }

        private void pictureBox9_MouseLeave(object sender, EventArgs e)
        {
            pictureBox9.Image = (Image)Resources2.back_hover;
        }

        /// <summary>
        /// Hides panel_fakeBackground, then forces pnl_RightContent to repaint. Turning Visible off
        /// and back on makes the area the panel covered get redrawn. panel9_Click does the same for
        /// panel_start_regent.
        /// </summary>
        private void pictureBox9_Click(object sender, EventArgs e)
        {
            panel_fakeBackground.Visible = false;
            panel_fakeBackground.Hide();
            pnl_RightContent.Refresh();
            panel_fakeBackground.Refresh();
            pnl_RightContent.Invalidate();
            pnl_RightContent.Update();
            pnl_RightContent.Visible = false;
            pnl_RightContent.Visible = true;
        }

        private void pnl_RightContent_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panel9_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void panel9_Click(object sender, EventArgs e)
        {
            panel_start_regent.Visible = false;
            panel_start_regent.Hide();
            pnl_RightContent.Refresh();
            panel_start_regent.Refresh();
            pnl_RightContent.Invalidate();
            pnl_RightContent.Update();
            pnl_RightContent.Visible = false;
            pnl_RightContent.Visible = true;
        }

        private void OpenList(object sender = null, EventArgs e = null)
        {
            WindowManager.ShowListForm();
        }

        /// <summary>
        /// A new MainForm2 is created on each click and shown only if it is not already disposed
        /// when its constructor returns.
        /// </summary>
        private void btn_history_Click(object sender, EventArgs e)
        {
            MainForm2 mainForm = new MainForm2();
            if (!mainForm.IsDisposed)
            {
                mainForm.Show();
            }
        }

        private void btn_reagentPredict_Click(object sender = null, EventArgs e = null)
        {
            WindowManager.ShowListForm();
        }

        private void FinalBackPictureBox_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The backend is released before the queries run. A failure in TableQuery.RunAll is
        /// swallowed, so it does not stop the tray icon from being hidden.
        /// </summary>
        private void IntroForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MeasurementController.ReleaseBackend();
            try
            {
                TableQuery.RunAll();
            }
            catch (Exception)
            {
            }
            Program.HideTrayIcon();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls.Add order sets z-order: panel_machine_related and pnl_RightContent are added
        /// before FinalBackPictureBox, so they draw above the docked background. SizeChanged is
        /// wired here to OnFormSizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(IntroForm));
            FinalBackPictureBox = new PictureBox();
            panel_machine_related = new TransparentPanel();
            btn_use_report = new TransparentButton();
            btn_machineExplain = new TransparentButton();
            btn_reagentPredict = new TransparentButton();
            btn_reagent_management = new TransparentButton();
            pnl_RightContent = new TransparentPanel();
            btn_history = new TransparentButton();
            panel_start_regent = new System.Windows.Forms.Panel();
            btn_user_passwordChange = new TransparentButton();
            panel9 = new PictureBox();
            btn_login_out = new TransparentButton();
            panel_fakeBackground = new System.Windows.Forms.Panel();
            pictureBox9 = new System.Windows.Forms.PictureBox();
            btn_todayStatus = new TransparentButton();
            TestPageButton = new TransparentButton();
            btn_user_name = new TransparentButton();
            btnTop = new TransparentButton();
            btn_calibration = new TransparentButton();
            btn_reagent_use_status = new TransparentButton();
            btn_systemSetting = new TransparentButton();
            btn_report = new TransparentButton();
            btntestPage = new TransparentButton();
            btn_message = new TransparentButton();
            ((System.ComponentModel.ISupportInitialize)FinalBackPictureBox).BeginInit();
            panel_machine_related.SuspendLayout();
            pnl_RightContent.SuspendLayout();
            panel_start_regent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panel9).BeginInit();
            panel_fakeBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).BeginInit();
            SuspendLayout();
            FinalBackPictureBox.BackColor = System.Drawing.Color.Transparent;
            FinalBackPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            FinalBackPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            FinalBackPictureBox.ErrorImage = null;
            FinalBackPictureBox.InitialImage = null;
            FinalBackPictureBox.Location = new Point(0, 0);
            FinalBackPictureBox.MinimumSize = new Size(750, 500);
            FinalBackPictureBox.Name = StringTable.Resolve(197554);
            FinalBackPictureBox.Size = new Size(846, 500);
            FinalBackPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            FinalBackPictureBox.TabIndex = 0;
            FinalBackPictureBox.TabStop = false;
            FinalBackPictureBox.Click += new EventHandler(FinalBackPictureBox_Click);
            panel_machine_related.Controls.Add(btn_use_report);
            panel_machine_related.Controls.Add(btn_machineExplain);
            panel_machine_related.Controls.Add(btn_reagentPredict);
            panel_machine_related.Controls.Add(btn_reagent_management);
            panel_machine_related.Location = new Point(194, 294);
            panel_machine_related.Name = StringTable.Resolve(198993);
            panel_machine_related.Size = new Size(410, 140);
            panel_machine_related.TabIndex = 15;
            panel_machine_related.Visible = false;
            btn_use_report.BackColor = System.Drawing.Color.Transparent;
            btn_use_report.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_use_report.Font = new Font(StringTable.Resolve(335), 10f);
            btn_use_report.Location = new Point(22, 18);
            btn_use_report.Name = StringTable.Resolve(199018);
            btn_use_report.Size = new Size(180, 40);
            btn_use_report.TabIndex = 13;
            btn_use_report.TabStop = false;
            btn_use_report.Text = StringTable.Resolve(175834);
            btn_use_report.Click += new EventHandler(OnTestPageClick);
            btn_machineExplain.BackColor = System.Drawing.Color.Transparent;
            btn_machineExplain.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_machineExplain.Font = new Font(StringTable.Resolve(335), 10f);
            btn_machineExplain.Location = new Point(218, 18);
            btn_machineExplain.Name = StringTable.Resolve(199067);
            btn_machineExplain.Size = new Size(180, 40);
            btn_machineExplain.TabIndex = 4;
            btn_machineExplain.TabStop = false;
            btn_machineExplain.Text = StringTable.Resolve(175813);
            btn_machineExplain.Click += new EventHandler(OpenLog);
            btn_reagentPredict.BackColor = System.Drawing.Color.Transparent;
            btn_reagentPredict.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_reagentPredict.Font = new Font(StringTable.Resolve(335), 10f);
            btn_reagentPredict.Location = new Point(22, 74);
            btn_reagentPredict.Name = StringTable.Resolve(199110);
            btn_reagentPredict.Size = new Size(180, 40);
            btn_reagentPredict.TabIndex = 5;
            btn_reagentPredict.TabStop = false;
            btn_reagentPredict.Text = StringTable.Resolve(108835);
            btn_reagentPredict.Click += new EventHandler(btn_reagentPredict_Click);
            btn_reagent_management.BackColor = System.Drawing.Color.Transparent;
            btn_reagent_management.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_reagent_management.Font = new Font(StringTable.Resolve(335), 10f);
            btn_reagent_management.Location = new Point(218, 74);
            btn_reagent_management.Name = StringTable.Resolve(199159);
            btn_reagent_management.Size = new Size(180, 40);
            btn_reagent_management.TabIndex = 12;
            btn_reagent_management.TabStop = false;
            btn_reagent_management.Text = StringTable.Resolve(199192);
            btn_reagent_management.Click += new EventHandler(btn_about_Click);
            pnl_RightContent.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pnl_RightContent.BackColor = System.Drawing.Color.Transparent;
            pnl_RightContent.Controls.Add(btn_history);
            pnl_RightContent.Controls.Add(panel_start_regent);
            pnl_RightContent.Controls.Add(panel_fakeBackground);
            pnl_RightContent.Controls.Add(btnTop);
            pnl_RightContent.Controls.Add(btn_calibration);
            pnl_RightContent.Controls.Add(btn_reagent_use_status);
            pnl_RightContent.Controls.Add(btn_systemSetting);
            pnl_RightContent.Controls.Add(btn_report);
            pnl_RightContent.Controls.Add(btntestPage);
            pnl_RightContent.Controls.Add(btn_message);
            pnl_RightContent.Location = new Point(397, 129);
            pnl_RightContent.Name = StringTable.Resolve(2796);
            pnl_RightContent.Size = new Size(419, 345);
            pnl_RightContent.TabIndex = 13;
            pnl_RightContent.Paint += new PaintEventHandler(pnl_RightContent_Paint);
            btn_history.BackColor = System.Drawing.Color.Transparent;
            btn_history.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_history.Font = new Font(StringTable.Resolve(335), 10f);
            btn_history.Location = new Point(214, 162);
            btn_history.Name = StringTable.Resolve(199203);
            btn_history.Size = new Size(180, 40);
            btn_history.TabIndex = 22;
            btn_history.TabStop = false;
            btn_history.Text = StringTable.Resolve(199240);
            btn_history.Click += new EventHandler(btn_history_Click);
            panel_start_regent.BackColor = System.Drawing.SystemColors.ButtonFace;
            panel_start_regent.Controls.Add(btn_user_passwordChange);
            panel_start_regent.Controls.Add(panel9);
            panel_start_regent.Controls.Add(btn_login_out);
            panel_start_regent.Location = new Point(17, 121);
            panel_start_regent.Name = StringTable.Resolve(198334);
            panel_start_regent.Size = new Size(190, 142);
            panel_start_regent.TabIndex = 21;
            panel_start_regent.Visible = false;
            btn_user_passwordChange.BackColor = System.Drawing.Color.Transparent;
            btn_user_passwordChange.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_user_passwordChange.Font = new Font(StringTable.Resolve(335), 10f);
            btn_user_passwordChange.Location = new Point(4, 6);
            btn_user_passwordChange.Name = StringTable.Resolve(198359);
            btn_user_passwordChange.Size = new Size(180, 40);
            btn_user_passwordChange.TabIndex = 22;
            btn_user_passwordChange.TabStop = false;
            btn_user_passwordChange.Text = StringTable.Resolve(108835);
            btn_user_passwordChange.Click += new EventHandler(OpenList);
            panel9.BackColor = System.Drawing.Color.Transparent;
            panel9.Cursor = System.Windows.Forms.Cursors.Hand;
            panel9.ErrorImage = null;
            panel9.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringTable.Resolve(199269));
            panel9.InitialImage = null;
            panel9.Location = new Point(154, 104);
            panel9.Name = StringTable.Resolve(198394);
            panel9.Size = new Size(32, 30);
            panel9.SizeMode = PictureBoxSizeMode.StretchImage;
            panel9.TabIndex = 19;
            panel9.TabStop = false;
            panel9.ClientSizeChanged += new EventHandler(panel9_ClientSizeChanged);
            panel9.Click += new EventHandler(panel9_Click);
            btn_login_out.BackColor = System.Drawing.Color.Transparent;
            btn_login_out.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_login_out.Font = new Font(StringTable.Resolve(335), 10f);
            btn_login_out.Location = new Point(4, 50);
            btn_login_out.Name = StringTable.Resolve(198423);
            btn_login_out.Size = new Size(180, 40);
            btn_login_out.TabIndex = 11;
            btn_login_out.TabStop = false;
            btn_login_out.Text = StringTable.Resolve(198454);
            btn_login_out.Click += new EventHandler(OpenGrid);
            panel_fakeBackground.BackColor = System.Drawing.SystemColors.ButtonFace;
            panel_fakeBackground.Controls.Add(pictureBox9);
            panel_fakeBackground.Controls.Add(btn_todayStatus);
            panel_fakeBackground.Controls.Add(TestPageButton);
            panel_fakeBackground.Controls.Add(btn_user_name);
            panel_fakeBackground.Location = new Point(17, 159);
            panel_fakeBackground.Name = StringTable.Resolve(198110);
            panel_fakeBackground.Size = new Size(190, 167);
            panel_fakeBackground.TabIndex = 14;
            panel_fakeBackground.Visible = false;
            pictureBox9.BackColor = System.Drawing.Color.Transparent;
            pictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            pictureBox9.ErrorImage = null;
            pictureBox9.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringTable.Resolve(199310));
            pictureBox9.InitialImage = null;
            pictureBox9.Location = new Point(154, 135);
            pictureBox9.Name = StringTable.Resolve(198131);
            pictureBox9.Size = new Size(32, 30);
            pictureBox9.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox9.TabIndex = 19;
            pictureBox9.TabStop = false;
            pictureBox9.Click += new EventHandler(pictureBox9_Click);
            pictureBox9.MouseEnter += new EventHandler(pictureBox9_MouseEnter);
            pictureBox9.MouseLeave += new EventHandler(pictureBox9_MouseLeave);
            btn_todayStatus.BackColor = System.Drawing.Color.Transparent;
            btn_todayStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_todayStatus.Font = new Font(StringTable.Resolve(335), 10f);
            btn_todayStatus.Location = new Point(6, 46);
            btn_todayStatus.Name = StringTable.Resolve(198146);
            btn_todayStatus.Size = new Size(180, 40);
            btn_todayStatus.TabIndex = 18;
            btn_todayStatus.TabStop = false;
            btn_todayStatus.Text = StringTable.Resolve(198193);
            btn_todayStatus.Click += new EventHandler(btn_todayStatus_Click);
            TestPageButton.BackColor = System.Drawing.Color.Transparent;
            TestPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            TestPageButton.Font = new Font(StringTable.Resolve(335), 10f);
            TestPageButton.Location = new Point(6, 90);
            TestPageButton.Name = StringTable.Resolve(198232);
            TestPageButton.Size = new Size(180, 40);
            TestPageButton.TabIndex = 20;
            TestPageButton.TabStop = false;
            TestPageButton.Text = StringTable.Resolve(198267);
            TestPageButton.Click += new EventHandler(TestPageButton_Click);
            btn_user_name.BackColor = System.Drawing.Color.Transparent;
            btn_user_name.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_user_name.Font = new Font(StringTable.Resolve(335), 10f);
            btn_user_name.Location = new Point(6, 3);
            btn_user_name.Name = StringTable.Resolve(198294);
            btn_user_name.Size = new Size(180, 40);
            btn_user_name.TabIndex = 17;
            btn_user_name.TabStop = false;
            btn_user_name.Text = StringTable.Resolve(198317);
            btn_user_name.Click += new EventHandler(btn_user_name_Click);
            btnTop.BackColor = System.Drawing.Color.Transparent;
            btnTop.Cursor = System.Windows.Forms.Cursors.Hand;
            btnTop.Font = new Font(StringTable.Resolve(335), 10f);
            btnTop.Location = new Point(214, 3);
            btnTop.Name = StringTable.Resolve(199337);
            btnTop.Size = new Size(180, 40);
            btnTop.TabIndex = 13;
            btnTop.TabStop = false;
            btnTop.Text = StringTable.Resolve(175834);
            btnTop.Click += new EventHandler(OnTestPageClick);
            btn_calibration.BackColor = System.Drawing.Color.Transparent;
            btn_calibration.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_calibration.Font = new Font(StringTable.Resolve(335), 10f);
            btn_calibration.Location = new Point(214, 203);
            btn_calibration.Name = StringTable.Resolve(199372);
            btn_calibration.Size = new Size(180, 40);
            btn_calibration.TabIndex = 3;
            btn_calibration.TabStop = false;
            btn_calibration.Text = StringTable.Resolve(198193);
            btn_calibration.Click += new EventHandler(btn_calibration_Click);
            btn_reagent_use_status.BackColor = System.Drawing.Color.Transparent;
            btn_reagent_use_status.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_reagent_use_status.Font = new Font(StringTable.Resolve(335), 10f);
            btn_reagent_use_status.Location = new Point(214, 243);
            btn_reagent_use_status.Name = StringTable.Resolve(199389);
            btn_reagent_use_status.Size = new Size(180, 40);
            btn_reagent_use_status.TabIndex = 4;
            btn_reagent_use_status.TabStop = false;
            btn_reagent_use_status.Text = StringTable.Resolve(175813);
            btn_reagent_use_status.Click += new EventHandler(OpenLog);
            btn_systemSetting.BackColor = System.Drawing.Color.Transparent;
            btn_systemSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_systemSetting.Font = new Font(StringTable.Resolve(335), 10f);
            btn_systemSetting.Location = new Point(214, 82);
            btn_systemSetting.Name = StringTable.Resolve(199418);
            btn_systemSetting.Size = new Size(180, 40);
            btn_systemSetting.TabIndex = 5;
            btn_systemSetting.TabStop = false;
            btn_systemSetting.Text = StringTable.Resolve(108835);
            btn_systemSetting.Click += new EventHandler(btn_systemSetting_Click);
            btn_report.BackColor = System.Drawing.Color.Transparent;
            btn_report.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_report.Font = new Font(StringTable.Resolve(335), 10f);
            btn_report.Location = new Point(214, 42);
            btn_report.Name = StringTable.Resolve(199451);
            btn_report.Size = new Size(180, 40);
            btn_report.TabIndex = 2;
            btn_report.TabStop = false;
            btn_report.Text = StringTable.Resolve(198564);
            btn_report.Click += new EventHandler(btn_report_Click);
            btntestPage.BackColor = System.Drawing.Color.Transparent;
            btntestPage.Cursor = System.Windows.Forms.Cursors.Hand;
            btntestPage.Font = new Font(StringTable.Resolve(335), 10f);
            btntestPage.Location = new Point(214, 122);
            btntestPage.Name = StringTable.Resolve(25579);
            btntestPage.Size = new Size(180, 40);
            btntestPage.TabIndex = 14;
            btntestPage.TabStop = false;
            btntestPage.Text = StringTable.Resolve(163789);
            btntestPage.Click += new EventHandler(btntestPage_Click);
            btn_message.BackColor = System.Drawing.Color.Transparent;
            btn_message.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_message.Font = new Font(StringTable.Resolve(335), 10f);
            btn_message.Location = new Point(214, 283);
            btn_message.Name = StringTable.Resolve(199486);
            btn_message.Size = new Size(180, 40);
            btn_message.TabIndex = 12;
            btn_message.TabStop = false;
            btn_message.Text = StringTable.Resolve(199192);
            btn_message.Click += new EventHandler(btn_about_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.ButtonHighlight;
            ClientSize = new Size(846, 494);
            Controls.Add(panel_machine_related);
            Controls.Add(pnl_RightContent);
            Controls.Add(FinalBackPictureBox);
            Font = new Font(StringTable.Resolve(335), 10f);
            Margin = new System.Windows.Forms.Padding(3);
            MinimumSize = new Size(862, 527);
            Name = StringTable.Resolve(199505);
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.Resolve(174112);
            FormClosing += new FormClosingEventHandler(IntroForm_FormClosing);
            FormClosed += new FormClosedEventHandler(IntroForm_FormClosed);
            Load += new EventHandler(IntroForm_Load);
            SizeChanged += new EventHandler(OnFormSizeChanged);
            ((System.ComponentModel.ISupportInitialize)FinalBackPictureBox).EndInit();
            panel_machine_related.ResumeLayout(false);
            pnl_RightContent.ResumeLayout(false);
            panel_start_regent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panel9).EndInit();
            panel_fakeBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox9).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;

        private TransparentButton btn_systemSetting;

        private TransparentButton btn_reagent_use_status;

        private TransparentButton btn_calibration;

        private TransparentButton btn_report;

        private System.Windows.Forms.PictureBox FinalBackPictureBox;

        private TransparentButton btn_login_out;

        private TransparentButton btn_message;

        /// <summary>
        /// SetCustomBackground may point this field at panel_machine_related, after which the
        /// refresh handlers work on that panel.
        /// </summary>
        private TransparentPanel pnl_RightContent;

        private TransparentButton btntestPage;

        private System.Windows.Forms.Panel panel_fakeBackground;

        private TransparentButton btn_todayStatus;

        private TransparentButton btn_user_name;

        private PictureBox pictureBox9;

        private TransparentPanel panel_machine_related;

        private TransparentButton btn_use_report;

        private TransparentButton btn_reagentPredict;

        private TransparentButton btn_reagent_management;

        private TransparentButton TestPageButton;

        private TransparentButton btn_machineExplain;

        private System.Windows.Forms.Panel panel_start_regent;

        private PictureBox panel9;

        private TransparentButton btn_user_passwordChange;

        private TransparentButton btn_history;

        /// <summary>
        /// Internal rather than private. Its visibility gates the Ctrl+M shortcut, and its bottom
        /// edge is where the button stacking starts.
        /// </summary>
        internal TransparentButton btnTop;
    }
}
