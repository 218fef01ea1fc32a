/*
 * Shows a fixed dialog with the assembly version, the license expiry date and localized captions,
 * plus buttons for an update check, a database update and a what's-new view. The constructor fills
 * labels through Localizer and StringTable lookups and through Translate, which loads a static
 * key/value dictionary from a text file beside the executable on first use. The update button
 * starts a worker thread running CheckForUpdates, which requests a URL built from the version
 * text, reports the reply in a message box and then calls FinishUpdateCheck to restore the button
 * on the UI thread.
 */
#region Using directives

using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RallaFen.View.Intro;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;

#endregion

namespace App
{
    internal class AboutForm : Form
    {
        #region Constructors

        internal AboutForm()
        {
            InitializeComponent();
            this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
            InfoCaptionLabel1.Text = Localizer.LookupTranslation(StringTable.Resolve(201740), false);
            InfoCaptionLabel2.Text = Localizer.LookupTranslation(StringTable.Resolve(201781), false);
            VersionCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(201812), false);
            NoteCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(201859), false);
            DatabaseUpdateButton.Text = Localizer.LookupTranslation(StringTable.Resolve(201898), false);
            CheckUpdateButton.Text = Localizer.LookupTranslation(StringTable.Resolve(200640), false);
            WhatsNewButton.Text = Localizer.TranslateWithFallback(StringTable.Resolve(200265), false);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            VersionLabel.Text = version.Major.ToString() + StringTable.Resolve(46529) + version.Minor.ToString() + StringTable.Resolve(46529) + version.Build.ToString() + StringTable.Resolve(46529) + version.Revision.ToString();
            if (version.Revision != 0)
            {
                // This suffix stays in VersionLabel.Text, so it also becomes part of the request
                // URL in CheckForUpdates.
                VersionLabel.Text += StringTable.Resolve(201945);
            }
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(201956), false);
            LogoPictureBox.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(183365));
            InfoValueLabel1.Text = Translate(StringTable.Resolve(3395));
            InfoValueLabel2.Text = Translate(StringTable.Resolve(201995));
            NoteLabel.Text = Translate(StringTable.Resolve(202036));
            InfoValueLabel3.Text = Localizer.LookupTranslation(StringTable.Resolve(202085), false);
            ExpiryCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(202120), false);

            DateTime expiryDate = LicenseManager.GetExpiryDate();
            ExpiryDateLabel.Text = expiryDate.ToString(StringTable.Resolve(202147));
            CheckUpdateButton.Visible = true;
            DatabaseUpdateButton.Visible = true;
            // Hides the database update and what's-new buttons when any of these four user states
            // holds. The check below then sets the what's-new button from Program.AllowCaching
            // alone, so it wins over the hide here.
            if (AppState.HasLicenseFile() || AppState.IsGuestUser() || AppState.HasTrialFile() || AppState.IsModeratorUser())
            {
                DatabaseUpdateButton.Visible = false;
                WhatsNewButton.Visible = false;
            }
            if (Program.AllowCaching)
            {
                WhatsNewButton.Visible = true;
            }
            else
            {
                WhatsNewButton.Visible = false;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Shared by every instance. An empty dictionary means not loaded, so Translate tries the
        /// load again on each call while the file is missing or has no usable lines.
        /// </summary>
        internal static Dictionary<string, string> Translations = new Dictionary<string, string>();
        static void LoadTranslations()
        {
            // Starts from a new dictionary so a reload never mixes with older entries.
            Translations = new Dictionary<string, string>();
            string file = Path.Combine(Application.StartupPath, StringTable.Resolve(103041)) + StringTable.Resolve(200564);
            if (File.Exists(file))
            {

                StreamReader sr = new StreamReader(file);
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    // Only lines that split into exactly two parts are kept. Keys are lowercased,
                    // and for a duplicate key the first line wins.
                    string[] val = Regex.Split(line, StringTable.Resolve(46371));
                    if (val.Length == 2)
                    {
                        if (!Translations.ContainsKey(val[0].ToLower()))
                        {
                            Translations.Add(val[0].ToLower(), val[1]);
                        }
                    }
                }
                sr.Close();
            }

        }
        /// <summary>
        /// Looks the key up case-insensitively by lowercasing it, as the loader did. An unknown key
        /// returns an empty string, and a found value gets one text substitution before it is
        /// returned.
        /// </summary>
        internal static string Translate(string key)
        {
            if (Translations.Count == 0)
            {
                LoadTranslations();
            }
            if (!Translations.ContainsKey(key.ToLower()))
            {
                return "";
            }
            return Translations[key.ToLower()].Replace(StringTable.Resolve(109016), StringTable.Resolve(10539));
        }

        /// <summary>
        /// Clears the shared static asset reference when this dialog closes.
        /// </summary>
        private void AboutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IntroBaseForm.AppAssets = null;
        }

        void CheckUpdateButton_Click(object sender, EventArgs e)
        {
            // Disabling the button stops a second check from starting while the worker thread
            // runs. The button is enabled again only through FinishUpdateCheck.
            CheckUpdateButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            CheckUpdateButton.Text = Localizer.LookupTranslation(StringTable.Resolve(200583), false);
            new System.Threading.Thread(CheckForUpdates).Start();
        }

        /// <summary>
        /// Called from the worker thread, where InvokeRequired is true, so the reset runs
        /// synchronously on the UI thread through ResetUpdateButton. On the UI thread the same
        /// three steps run directly.
        /// </summary>
        internal void FinishUpdateCheck()
        {
            if (CheckUpdateButton.InvokeRequired)
            {
                MethodInvoker invoker = ResetUpdateButton;
                object result = Invoke(invoker);
                return;
            }
            Cursor = Cursors.Default;
            CheckUpdateButton.Enabled = true;
            CheckUpdateButton.Text = Localizer.LookupTranslation(StringTable.Resolve(200640), false);
        }


        private void DatabaseUpdateButton_Click(object sender, EventArgs e)
        {
            // Opens the database update dialog modally, and only after the user answers Yes.
            if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(200691), false), Localizer.LookupTranslation(StringTable.Resolve(200776), false), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DatabaseUpdate x = new DatabaseUpdate();
                DialogResult n = x.ShowDialog();
            }
        }
        private void WhatsNewButton_Click(object sender, EventArgs e)
        {
            WhatsNew a = new WhatsNew();
            // The window is created every time but shown only when caching is allowed.
            if (Program.AllowCaching)
            {
                DialogResult b = a.ShowDialog();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Most texts set here are replaced by the constructor, which calls this method first.
        /// InfoCaptionLabel3 keeps the text given here.
        /// </summary>
        void InitializeComponent()
        {
            this.InfoCaptionLabel1 = new System.Windows.Forms.Label();
            this.InfoCaptionLabel2 = new System.Windows.Forms.Label();
            this.VersionCaptionLabel = new System.Windows.Forms.Label();
            this.InfoCaptionLabel3 = new System.Windows.Forms.Label();
            this.NoteCaptionLabel = new System.Windows.Forms.Label();
            this.InfoValueLabel3 = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.InfoValueLabel2 = new System.Windows.Forms.Label();
            this.InfoValueLabel1 = new System.Windows.Forms.Label();
            this.NoteLabel = new System.Windows.Forms.Label();
            this.CheckUpdateButton = new System.Windows.Forms.Button();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.DatabaseUpdateButton = new System.Windows.Forms.Button();
            this.ExpiryDateLabel = new System.Windows.Forms.Label();
            this.ExpiryCaptionLabel = new System.Windows.Forms.Label();
            this.WhatsNewButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.SuspendLayout();

            // 
            // InfoCaptionLabel1
            // 
            this.InfoCaptionLabel1.AutoSize = true;
            this.InfoCaptionLabel1.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoCaptionLabel1.Location = new System.Drawing.Point(271, 29);
            this.InfoCaptionLabel1.Name = StringTable.Resolve(2730);
            this.InfoCaptionLabel1.Size = new System.Drawing.Size(96, 17);
            this.InfoCaptionLabel1.TabIndex = 1;
            this.InfoCaptionLabel1.Text = StringTable.Resolve(200807);
            // 
            // InfoCaptionLabel2
            // 
            this.InfoCaptionLabel2.AutoSize = true;
            this.InfoCaptionLabel2.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoCaptionLabel2.Location = new System.Drawing.Point(271, 68);
            this.InfoCaptionLabel2.Name = StringTable.Resolve(30435);
            this.InfoCaptionLabel2.Size = new System.Drawing.Size(68, 17);
            this.InfoCaptionLabel2.TabIndex = 2;
            this.InfoCaptionLabel2.Text = StringTable.Resolve(30458);
            // 
            // VersionCaptionLabel
            // 
            this.VersionCaptionLabel.AutoSize = true;
            this.VersionCaptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.VersionCaptionLabel.Location = new System.Drawing.Point(271, 114);
            this.VersionCaptionLabel.Name = StringTable.Resolve(200832);
            this.VersionCaptionLabel.Size = new System.Drawing.Size(105, 17);
            this.VersionCaptionLabel.TabIndex = 3;
            this.VersionCaptionLabel.Text = StringTable.Resolve(200871);
            // 
            // InfoCaptionLabel3
            // 
            this.InfoCaptionLabel3.AutoSize = true;
            this.InfoCaptionLabel3.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoCaptionLabel3.Location = new System.Drawing.Point(271, 157);
            this.InfoCaptionLabel3.Name = StringTable.Resolve(8127);
            this.InfoCaptionLabel3.Size = new System.Drawing.Size(35, 17);
            this.InfoCaptionLabel3.TabIndex = 4;
            this.InfoCaptionLabel3.Text = StringTable.Resolve(8144);
            // 
            // NoteCaptionLabel
            // 
            this.NoteCaptionLabel.AutoSize = true;
            this.NoteCaptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.NoteCaptionLabel.Location = new System.Drawing.Point(15, 308);
            this.NoteCaptionLabel.Name = StringTable.Resolve(8268);
            this.NoteCaptionLabel.Size = new System.Drawing.Size(76, 17);
            this.NoteCaptionLabel.TabIndex = 5;
            this.NoteCaptionLabel.Text = StringTable.Resolve(9048);
            // 
            // InfoValueLabel3
            // 
            this.InfoValueLabel3.AutoSize = true;
            this.InfoValueLabel3.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoValueLabel3.Location = new System.Drawing.Point(386, 157);
            this.InfoValueLabel3.Name = StringTable.Resolve(200902);
            this.InfoValueLabel3.Size = new System.Drawing.Size(71, 17);
            this.InfoValueLabel3.TabIndex = 6;
            this.InfoValueLabel3.Text = StringTable.Resolve(200929);
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.VersionLabel.Location = new System.Drawing.Point(386, 114);
            this.VersionLabel.Name = StringTable.Resolve(200948);
            this.VersionLabel.Size = new System.Drawing.Size(35, 17);
            this.VersionLabel.TabIndex = 7;
            this.VersionLabel.Text = StringTable.Resolve(8144);
            // 
            // InfoValueLabel2
            // 
            this.InfoValueLabel2.AutoSize = true;
            this.InfoValueLabel2.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoValueLabel2.Location = new System.Drawing.Point(386, 68);
            this.InfoValueLabel2.Name = StringTable.Resolve(200971);
            this.InfoValueLabel2.Size = new System.Drawing.Size(35, 17);
            this.InfoValueLabel2.TabIndex = 8;
            this.InfoValueLabel2.Text = StringTable.Resolve(8144);
            // 
            // InfoValueLabel1
            // 
            this.InfoValueLabel1.AutoSize = true;
            this.InfoValueLabel1.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.InfoValueLabel1.Location = new System.Drawing.Point(386, 29);
            this.InfoValueLabel1.Name = StringTable.Resolve(30490);
            this.InfoValueLabel1.Size = new System.Drawing.Size(35, 17);
            this.InfoValueLabel1.TabIndex = 9;
            this.InfoValueLabel1.Text = StringTable.Resolve(8144);
            // 
            // NoteLabel
            // 
            this.NoteLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.NoteLabel.Location = new System.Drawing.Point(15, 336);
            this.NoteLabel.Name = StringTable.Resolve(201004);
            this.NoteLabel.Size = new System.Drawing.Size(509, 56);
            this.NoteLabel.TabIndex = 10;
            this.NoteLabel.Text = StringTable.Resolve(201045);
            // 
            // CheckUpdateButton
            // 
            this.CheckUpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CheckUpdateButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.CheckUpdateButton.Location = new System.Drawing.Point(14, 211);
            this.CheckUpdateButton.Name = StringTable.Resolve(201078);
            this.CheckUpdateButton.Size = new System.Drawing.Size(130, 40);
            this.CheckUpdateButton.TabIndex = 11;
            this.CheckUpdateButton.Text = StringTable.Resolve(201121);
            this.CheckUpdateButton.UseVisualStyleBackColor = true;
            this.CheckUpdateButton.Click += new System.EventHandler(this.CheckUpdateButton_Click);
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.Location = new System.Drawing.Point(14, 13);
            this.LogoPictureBox.Name = StringTable.Resolve(13890);
            this.LogoPictureBox.Size = new System.Drawing.Size(234, 192);
            this.LogoPictureBox.TabIndex = 0;
            this.LogoPictureBox.TabStop = false;
            // 
            // DatabaseUpdateButton
            // 
            this.DatabaseUpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DatabaseUpdateButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.DatabaseUpdateButton.Location = new System.Drawing.Point(170, 211);
            this.DatabaseUpdateButton.Name = StringTable.Resolve(201148);
            this.DatabaseUpdateButton.Size = new System.Drawing.Size(130, 40);
            this.DatabaseUpdateButton.TabIndex = 12;
            this.DatabaseUpdateButton.Text = StringTable.Resolve(201187);
            this.DatabaseUpdateButton.UseVisualStyleBackColor = true;
            this.DatabaseUpdateButton.Click += new System.EventHandler(this.DatabaseUpdateButton_Click);
            // 
            // ExpiryDateLabel
            // 
            this.ExpiryDateLabel.AutoSize = true;
            this.ExpiryDateLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.ExpiryDateLabel.Location = new System.Drawing.Point(167, 273);
            this.ExpiryDateLabel.Name = StringTable.Resolve(201218);
            this.ExpiryDateLabel.Size = new System.Drawing.Size(125, 17);
            this.ExpiryDateLabel.TabIndex = 14;
            this.ExpiryDateLabel.Text = StringTable.Resolve(201263);
            // 
            // ExpiryCaptionLabel
            // 
            this.ExpiryCaptionLabel.AutoSize = true;
            this.ExpiryCaptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.ExpiryCaptionLabel.Location = new System.Drawing.Point(15, 273);
            this.ExpiryCaptionLabel.Name = StringTable.Resolve(201300);
            this.ExpiryCaptionLabel.Size = new System.Drawing.Size(96, 17);
            this.ExpiryCaptionLabel.TabIndex = 13;
            this.ExpiryCaptionLabel.Text = StringTable.Resolve(201335);
            // 
            // WhatsNewButton
            // 
            this.WhatsNewButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WhatsNewButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
            this.WhatsNewButton.Location = new System.Drawing.Point(327, 211);
            this.WhatsNewButton.Name = StringTable.Resolve(201362);
            this.WhatsNewButton.Size = new System.Drawing.Size(130, 40);
            this.WhatsNewButton.TabIndex = 15;
            this.WhatsNewButton.Text = StringTable.Resolve(200265);
            this.WhatsNewButton.UseVisualStyleBackColor = true;
            this.WhatsNewButton.Click += new System.EventHandler(this.WhatsNewButton_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(567, 405);
            this.Controls.Add(this.WhatsNewButton);
            this.Controls.Add(this.ExpiryDateLabel);
            this.Controls.Add(this.ExpiryCaptionLabel);
            this.Controls.Add(this.DatabaseUpdateButton);
            this.Controls.Add(this.CheckUpdateButton);
            this.Controls.Add(this.NoteLabel);
            this.Controls.Add(this.InfoValueLabel1);
            this.Controls.Add(this.InfoValueLabel2);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.InfoValueLabel3);
            this.Controls.Add(this.NoteCaptionLabel);
            this.Controls.Add(this.InfoCaptionLabel3);
            this.Controls.Add(this.VersionCaptionLabel);
            this.Controls.Add(this.InfoCaptionLabel2);
            this.Controls.Add(this.InfoCaptionLabel1);
            this.Controls.Add(this.LogoPictureBox);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(201385);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringTable.Resolve(196984);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AboutForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Runs on the worker thread. An empty reply shows one message, any other reply shows a
        /// second message with the reply text appended, and any exception shows an error message.
        /// Because the catch handles every exception, FinishUpdateCheck is reached in every case.
        /// </summary>
        void CheckForUpdates()
        {
            try
            {
                // Sets process-wide flags, so TLS 1.0, 1.1 and 1.2 also apply to every later
                // connection in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // The version label text, including any revision suffix, is appended straight to
                // the base address.
                WebRequest req = WebRequest.Create(StringTable.Resolve(201408) + VersionLabel.Text);
                System.IO.Stream receiveStream = req.GetResponse().GetResponseStream();
                StreamReader readStream = new StreamReader(receiveStream);
                string check = readStream.ReadToEnd();
                readStream.Close();
                receiveStream.Close();
                if (check == "")
                {
                    MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(201542), false), Localizer.LookupTranslation(StringTable.Resolve(201599), false));
                }
                else
                {
                    MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(201640), false) + StringTable.Resolve(2149) + check, Localizer.LookupTranslation(StringTable.Resolve(201599), false));
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(201691), false), Localizer.LookupTranslation(StringTable.Resolve(200776), false));
            }
            FinishUpdateCheck();
        }
        /// <summary>
        /// Runs on the UI thread through Invoke and repeats the direct branch of FinishUpdateCheck:
        /// default cursor, button enabled, original caption.
        /// </summary>
        void ResetUpdateButton()
        {
            Cursor = Cursors.Default;
            CheckUpdateButton.Enabled = true;
            CheckUpdateButton.Text = Localizer.LookupTranslation(StringTable.Resolve(200640), false);
        }

        #endregion Methods

        #region Fields

        System.ComponentModel.IContainer components;
        System.Windows.Forms.PictureBox LogoPictureBox;
        System.Windows.Forms.Label InfoCaptionLabel1;
        System.Windows.Forms.Label InfoCaptionLabel2;
        System.Windows.Forms.Label VersionCaptionLabel;
        System.Windows.Forms.Label InfoCaptionLabel3;
        System.Windows.Forms.Label NoteCaptionLabel;
        System.Windows.Forms.Label InfoValueLabel3;
        System.Windows.Forms.Label VersionLabel;
        System.Windows.Forms.Label InfoValueLabel2;
        System.Windows.Forms.Label InfoValueLabel1;
        System.Windows.Forms.Label NoteLabel;
        System.Windows.Forms.Button CheckUpdateButton;
        System.Windows.Forms.Label ExpiryDateLabel;
        System.Windows.Forms.Label ExpiryCaptionLabel;
        /// <summary>
        /// Internal rather than private, unlike the other controls, so other code in the assembly
        /// can reach these two buttons.
        /// </summary>
        internal System.Windows.Forms.Button DatabaseUpdateButton;
        internal System.Windows.Forms.Button WhatsNewButton;

        #endregion Fields 
    }
}
