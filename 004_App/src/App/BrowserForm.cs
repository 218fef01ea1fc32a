/*
 * Shows a maximized window with a header image and an embedded web browser, both inside a backdrop
 * picture box that is kept horizontally centred. The browser loads a file from the application's
 * startup folder when that file exists, and the title is localized. Closing the form clears its
 * slot in WindowManager.
 */
namespace App
{
    using RallaFen;
    using RallaFen.Properties;
    using RallaFen.View.Intro;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class BrowserForm : Form
    {
        private IContainer components;
        private WebBrowser webBrowser;
        internal Panel ContentPanel;
        internal PictureBox Backdrop;
        private PictureBox headerPicture;

        internal BrowserForm()
        {
            this.InitializeComponent();
            base.BackColor = AppState.GetCachedColor(StringTable.Resolve(0x411));
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.HorizontalScroll.Visible = false;
            this.ContentPanel.HorizontalScroll.Enabled = false;
            // The backdrop is centred once here, and the Resize handler re-centres it after every
            // later size change.
            this.CenterBackdrop();
            string path = System.IO.Path.Combine(Application.StartupPath, StringTable.Resolve(0x438));
            // When the file is missing, the browser keeps the empty relative Url set in
            // InitializeComponent.
            if (System.IO.File.Exists(path))
            {
                this.webBrowser.Url = new Uri(path);
            }
            base.Text = Localizer.LookupTranslation(StringTable.Resolve(0x3fc), false);
        }

        /// <summary>
        /// The backdrop moves only while it is narrower than the form; otherwise its Left is left
        /// as it was. Example: a parent width of 1600 and a backdrop width of 1200 give Left = 800
        /// - 600 = 200.
        /// </summary>
        internal void CenterBackdrop()
        {
            int width = this.Backdrop.Parent.Bounds.Width;
            int height = this.Backdrop.Parent.Bounds.Height;
            if (this.Backdrop.Width < base.Width)
            {
                this.Backdrop.Left = (width / 2) - (this.Backdrop.Width / 2);
            }
        }

        /// <summary>
        /// Once this runs, the next request for this window builds a new form.
        /// </summary>
        private void BrowserForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WindowManager.ClearBrowserForm();
        }

        private void BrowserForm_Resize(object sender, EventArgs e)
        {
            this.CenterBackdrop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(BrowserForm));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.Backdrop = new System.Windows.Forms.PictureBox();
            this.headerPicture = new System.Windows.Forms.PictureBox();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.Backdrop).BeginInit();
            this.Backdrop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.headerPicture).BeginInit();
            base.SuspendLayout();
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = StringTable.Resolve(0x35e);
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(0x4ae, 0x1ee);
            this.webBrowser.TabIndex = 0x48;
            this.webBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ContentPanel.Controls.Add(this.webBrowser);
            this.ContentPanel.Location = new System.Drawing.Point(2, 0x98);
            this.ContentPanel.Name = StringTable.Resolve(0x375);
            this.ContentPanel.Size = new System.Drawing.Size(0x4ae, 0x1ee);
            this.ContentPanel.TabIndex = 50;
            this.Backdrop.Controls.Add(this.headerPicture);
            this.Backdrop.Controls.Add(this.ContentPanel);
            this.Backdrop.Location = new System.Drawing.Point(0x34, 0x25);
            this.Backdrop.Name = StringTable.Resolve(910);
            this.Backdrop.Size = new System.Drawing.Size(0x4b0, 0x289);
            this.Backdrop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Backdrop.TabIndex = 0x31;
            this.Backdrop.TabStop = false;
            this.headerPicture.Image = (System.Drawing.Image) manager.GetObject(StringTable.Resolve(931));
            this.headerPicture.Location = new System.Drawing.Point(1, 2);
            this.headerPicture.Name = StringTable.Resolve(0x3c4);
            this.headerPicture.Size = new System.Drawing.Size(0x4b0, 149);
            this.headerPicture.TabIndex = 0x2a;
            this.headerPicture.TabStop = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(0xd7, 0xd7, 0xd7);
            base.ClientSize = new System.Drawing.Size(0x501, 603);
            base.Controls.Add(this.Backdrop);
            base.Name = StringTable.Resolve(985);
            this.Text = StringTable.Resolve(0x3fc);
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BrowserForm_FormClosed);
            base.Resize += new System.EventHandler(this.BrowserForm_Resize);
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.Backdrop).EndInit();
            this.Backdrop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.headerPicture).EndInit();
            base.ResumeLayout(false);
        }
    }
}
