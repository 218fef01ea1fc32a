/*
 * A fixed-border dialog showing three clickable image panels, each captioned with translated text.
 * Clicking a panel stores the matching ComponentKind in Result and closes the form. A static
 * helper builds a locale-specific config file path under the startup folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App
{
    internal class ChoiceDialog : Form
    {
        /// <summary>
        /// Stays null unless a panel is clicked, so closing the dialog any other way leaves it
        /// null.
        /// </summary>
        internal ComponentKind? Result = new ComponentKind?();

        internal ChoiceDialog()
        {
            // Must run first because it creates the panels and labels used below. The translated
            // captions set afterwards replace its placeholder label texts.
            InitializeComponent();
            firstPanel.BackgroundImage = (Image)AppState.GetCachedImage(StringTable.Resolve(9467));
            // The second and third panels use the same image key.
            secondPanel.BackgroundImage = (Image)AppState.GetCachedImage(StringTable.Resolve(28019));
            thirdPanel.BackgroundImage = (Image)AppState.GetCachedImage(StringTable.Resolve(28019));
            firstLabel.Text = Localizer.Translate(StringTable.Resolve(36429), false);
            thirdLabel.Text = Localizer.Translate(StringTable.Resolve(36450), false);
            secondLabel.Text = Localizer.Translate(StringTable.Resolve(36485), false);
        }

        private void FirstPanel_Click(object sender, EventArgs e)
        {
            Result = new ComponentKind?(ComponentKind.First);
            base.Close();
        }

        private void SecondPanel_Click(object sender, EventArgs e)
        {
            Result = new ComponentKind?(ComponentKind.Second);
            base.Close();
        }

        private void ThirdPanel_Click(object sender, EventArgs e)
        {
            Result = new ComponentKind?(ComponentKind.Third);
            base.Close();
        }

        internal static string GetConfigFilePath()
        {
            // The file name is the current locale code plus a fixed suffix, so each language can
            // have its own file.
            string text = Path.Combine(Application.StartupPath, StringTable.Resolve(36098), StringTable.Resolve(36111), LanguageOption.GetLocaleCode() + StringTable.Resolve(36134));
            bool flag = !File.Exists(text);
            // If no localized file exists, a fixed default name in the same folder is returned
            // without checking that it exists.
            if (flag)
            {
                text = Path.Combine(Application.StartupPath, StringTable.Resolve(36098), StringTable.Resolve(36111), StringTable.Resolve(36143));
            }
            return text;
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                bool flag2 = components != null;
                if (flag2)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            firstPanel = new Panel();
            secondPanel = new Panel();
            thirdPanel = new Panel();
            firstLabel = new Label();
            secondLabel = new Label();
            thirdLabel = new Label();
            SuspendLayout();
            firstPanel.BackgroundImageLayout = ImageLayout.Center;
            firstPanel.Cursor = Cursors.Hand;
            firstPanel.Location = new Point(23, 42);
            firstPanel.Margin = new Padding(0);
            firstPanel.Name = StringTable.Resolve(36158);
            firstPanel.Size = new Size(95, 61);
            firstPanel.TabIndex = 130;
            firstPanel.Click += new EventHandler(FirstPanel_Click);
            secondPanel.BackgroundImageLayout = ImageLayout.Center;
            secondPanel.Cursor = Cursors.Hand;
            secondPanel.Location = new Point(163, 42);
            secondPanel.Margin = new Padding(0);
            secondPanel.Name = StringTable.Resolve(36187);
            secondPanel.Size = new Size(95, 61);
            secondPanel.TabIndex = 131;
            secondPanel.Click += new EventHandler(SecondPanel_Click);
            thirdPanel.BackgroundImageLayout = ImageLayout.Center;
            thirdPanel.Cursor = Cursors.Hand;
            thirdPanel.Location = new Point(308, 42);
            thirdPanel.Margin = new Padding(0);
            thirdPanel.Name = StringTable.Resolve(36218);
            thirdPanel.Size = new Size(95, 61);
            thirdPanel.TabIndex = 132;
            thirdPanel.Click += new EventHandler(ThirdPanel_Click);
            firstLabel.Location = new Point(20, 117);
            firstLabel.Name = StringTable.Resolve(36255);
            firstLabel.Size = new Size(98, 59);
            firstLabel.TabIndex = 133;
            firstLabel.Text = StringTable.Resolve(29265);
            firstLabel.TextAlign = ContentAlignment.TopCenter;
            secondLabel.Location = new Point(160, 117);
            secondLabel.Name = StringTable.Resolve(36280);
            secondLabel.Size = new Size(98, 59);
            secondLabel.TabIndex = 134;
            secondLabel.Text = StringTable.Resolve(36317);
            secondLabel.TextAlign = ContentAlignment.TopCenter;
            thirdLabel.Location = new Point(305, 117);
            thirdLabel.Name = StringTable.Resolve(36352);
            thirdLabel.Size = new Size(98, 59);
            thirdLabel.TabIndex = 135;
            thirdLabel.Text = StringTable.Resolve(36377);
            thirdLabel.TextAlign = ContentAlignment.TopCenter;
            AutoScaleDimensions = new SizeF(7f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            base.ClientSize = new Size(428, 172);
            base.Controls.Add(thirdLabel);
            base.Controls.Add(secondLabel);
            base.Controls.Add(firstLabel);
            base.Controls.Add(thirdPanel);
            base.Controls.Add(secondPanel);
            base.Controls.Add(firstPanel);
            Font = new Font(StringTable.Resolve(335), 10f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Resolve(36412);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.Resolve(36412);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Panel firstPanel;
        private Panel secondPanel;
        private Panel thirdPanel;
        private Label firstLabel;
        private Label secondLabel;
        private Label thirdLabel;
    }
}
