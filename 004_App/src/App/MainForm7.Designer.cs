using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm7 : System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.pathLabel = new System.Windows.Forms.Label();
			this.secondPathLabel = new System.Windows.Forms.Label();
			this.selectPanel = new System.Windows.Forms.Panel();
			this.folderCaptionLabel = new System.Windows.Forms.Label();
			this.fileCaptionLabel = new System.Windows.Forms.Label();
			this.advancedButton = new System.Windows.Forms.Label();
			this.openFileButton = new System.Windows.Forms.Label();
			this.folderButton = new System.Windows.Forms.Label();
			this.nextButton = new System.Windows.Forms.Label();
			this.secondPathTextBox = new System.Windows.Forms.TextBox();
			this.browsePathButton = new System.Windows.Forms.Label();
			this.pathTextBox = new System.Windows.Forms.TextBox();
			this.browseSecondPathButton = new System.Windows.Forms.Label();
			this.confirmPanel = new System.Windows.Forms.Panel();
			this.confirmLabel = new System.Windows.Forms.Label();
			this.installButton = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Label();
			this.resultPanel = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Label();
			this.resultLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			this.selectPanel.SuspendLayout();
			this.confirmPanel.SuspendLayout();
			this.resultPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// logoBox
			// 
			this.logoBox.InitialImage = null;
			this.logoBox.Location = new System.Drawing.Point(21, 20);
			this.logoBox.Name = StringTable.Resolve(189752);
			this.logoBox.Size = new System.Drawing.Size(611, 224);
			this.logoBox.TabIndex = 57;
			this.logoBox.TabStop = false;
			// 
			// pathLabel
			// 
			this.pathLabel.BackColor = System.Drawing.Color.Transparent;
			this.pathLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.pathLabel.Location = new System.Drawing.Point(11, 66);
			this.pathLabel.Name = StringTable.Resolve(189775);
			this.pathLabel.Size = new System.Drawing.Size(156, 20);
			this.pathLabel.TabIndex = 60;
			this.pathLabel.Text = StringTable.Resolve(189826);
			this.pathLabel.Visible = false;
			// 
			// secondPathLabel
			// 
			this.secondPathLabel.BackColor = System.Drawing.Color.Transparent;
			this.secondPathLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.secondPathLabel.Location = new System.Drawing.Point(11, 145);
			this.secondPathLabel.Name = StringTable.Resolve(189869);
			this.secondPathLabel.Size = new System.Drawing.Size(156, 25);
			this.secondPathLabel.TabIndex = 61;
			this.secondPathLabel.Text = StringTable.Resolve(189826);
			this.secondPathLabel.Visible = false;
			// 
			// selectPanel
			// 
			this.selectPanel.BackColor = System.Drawing.Color.Transparent;
			this.selectPanel.Controls.Add(this.folderCaptionLabel);
			this.selectPanel.Controls.Add(this.fileCaptionLabel);
			this.selectPanel.Controls.Add(this.advancedButton);
			this.selectPanel.Controls.Add(this.openFileButton);
			this.selectPanel.Controls.Add(this.folderButton);
			this.selectPanel.Controls.Add(this.nextButton);
			this.selectPanel.Controls.Add(this.pathLabel);
			this.selectPanel.Controls.Add(this.secondPathTextBox);
			this.selectPanel.Controls.Add(this.browsePathButton);
			this.selectPanel.Controls.Add(this.pathTextBox);
			this.selectPanel.Controls.Add(this.browseSecondPathButton);
			this.selectPanel.Controls.Add(this.secondPathLabel);
			this.selectPanel.Location = new System.Drawing.Point(21, 20);
			this.selectPanel.Name = StringTable.Resolve(189922);
			this.selectPanel.Size = new System.Drawing.Size(611, 224);
			this.selectPanel.TabIndex = 65;
			// 
			// folderCaptionLabel
			// 
			this.folderCaptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.folderCaptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.folderCaptionLabel.Location = new System.Drawing.Point(337, 142);
			this.folderCaptionLabel.Name = StringTable.Resolve(189945);
			this.folderCaptionLabel.Size = new System.Drawing.Size(156, 25);
			this.folderCaptionLabel.TabIndex = 69;
			this.folderCaptionLabel.Text = StringTable.Resolve(189826);
			this.folderCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fileCaptionLabel
			// 
			this.fileCaptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.fileCaptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.fileCaptionLabel.Location = new System.Drawing.Point(94, 143);
			this.fileCaptionLabel.Name = StringTable.Resolve(189966);
			this.fileCaptionLabel.Size = new System.Drawing.Size(156, 25);
			this.fileCaptionLabel.TabIndex = 68;
			this.fileCaptionLabel.Text = StringTable.Resolve(189826);
			this.fileCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// advancedButton
			// 
			this.advancedButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.advancedButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.advancedButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.advancedButton.Location = new System.Drawing.Point(446, 9);
			this.advancedButton.Name = StringTable.Resolve(189987);
			this.advancedButton.Size = new System.Drawing.Size(145, 28);
			this.advancedButton.TabIndex = 67;
			this.advancedButton.Text = StringTable.Resolve(190016);
			this.advancedButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.advancedButton.Visible = false;
			this.advancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
			// 
			// openFileButton
			// 
			this.openFileButton.BackColor = System.Drawing.Color.Transparent;
			this.openFileButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openFileButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.openFileButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.openFileButton.Location = new System.Drawing.Point(140, 76);
			this.openFileButton.Name = StringTable.Resolve(190027);
			this.openFileButton.Size = new System.Drawing.Size(64, 65);
			this.openFileButton.TabIndex = 65;
			this.openFileButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.openFileButton.Click += new System.EventHandler(this.OpenFileButton_Click);
			// 
			// folderButton
			// 
			this.folderButton.BackColor = System.Drawing.Color.Transparent;
			this.folderButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.folderButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.folderButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.folderButton.Location = new System.Drawing.Point(383, 76);
			this.folderButton.Name = StringTable.Resolve(190046);
			this.folderButton.Size = new System.Drawing.Size(64, 65);
			this.folderButton.TabIndex = 66;
			this.folderButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.folderButton.Click += new System.EventHandler(this.FolderButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nextButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nextButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.nextButton.Location = new System.Drawing.Point(488, 185);
			this.nextButton.Name = StringTable.Resolve(190065);
			this.nextButton.Size = new System.Drawing.Size(103, 28);
			this.nextButton.TabIndex = 64;
			this.nextButton.Text = StringTable.Resolve(190016);
			this.nextButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.nextButton.Visible = false;
			this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
			// 
			// secondPathTextBox
			// 
			this.secondPathTextBox.Location = new System.Drawing.Point(192, 144);
			this.secondPathTextBox.Name = StringTable.Resolve(190082);
			this.secondPathTextBox.Size = new System.Drawing.Size(286, 26);
			this.secondPathTextBox.TabIndex = 63;
			this.secondPathTextBox.Visible = false;
			// 
			// browsePathButton
			// 
			this.browsePathButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.browsePathButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browsePathButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.browsePathButton.Location = new System.Drawing.Point(488, 59);
			this.browsePathButton.Name = StringTable.Resolve(190099);
			this.browsePathButton.Size = new System.Drawing.Size(103, 28);
			this.browsePathButton.TabIndex = 58;
			this.browsePathButton.Text = StringTable.Resolve(168307);
			this.browsePathButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.browsePathButton.Visible = false;
			this.browsePathButton.Click += new System.EventHandler(this.BrowsePathButton_Click);
			// 
			// pathTextBox
			// 
			this.pathTextBox.Location = new System.Drawing.Point(192, 62);
			this.pathTextBox.Name = StringTable.Resolve(190120);
			this.pathTextBox.Size = new System.Drawing.Size(286, 26);
			this.pathTextBox.TabIndex = 62;
			this.pathTextBox.Visible = false;
			// 
			// browseSecondPathButton
			// 
			this.browseSecondPathButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.browseSecondPathButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseSecondPathButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.browseSecondPathButton.Location = new System.Drawing.Point(488, 142);
			this.browseSecondPathButton.Name = StringTable.Resolve(190133);
			this.browseSecondPathButton.Size = new System.Drawing.Size(103, 28);
			this.browseSecondPathButton.TabIndex = 59;
			this.browseSecondPathButton.Text = StringTable.Resolve(168307);
			this.browseSecondPathButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.browseSecondPathButton.Visible = false;
			this.browseSecondPathButton.Click += new System.EventHandler(this.BrowseSecondPathButton_Click);
			// 
			// confirmPanel
			// 
			this.confirmPanel.BackColor = System.Drawing.Color.Transparent;
			this.confirmPanel.Controls.Add(this.confirmLabel);
			this.confirmPanel.Controls.Add(this.installButton);
			this.confirmPanel.Controls.Add(this.cancelButton);
			this.confirmPanel.Location = new System.Drawing.Point(21, 20);
			this.confirmPanel.Name = StringTable.Resolve(190154);
			this.confirmPanel.Size = new System.Drawing.Size(611, 224);
			this.confirmPanel.TabIndex = 66;
			this.confirmPanel.Visible = false;
			// 
			// confirmLabel
			// 
			this.confirmLabel.BackColor = System.Drawing.Color.Transparent;
			this.confirmLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.confirmLabel.Location = new System.Drawing.Point(29, 37);
			this.confirmLabel.Name = StringTable.Resolve(190181);
			this.confirmLabel.Size = new System.Drawing.Size(548, 109);
			this.confirmLabel.TabIndex = 60;
			this.confirmLabel.Text = StringTable.Resolve(189826);
			// 
			// installButton
			// 
			this.installButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.installButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.installButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.installButton.Location = new System.Drawing.Point(41, 171);
			this.installButton.Name = StringTable.Resolve(190204);
			this.installButton.Size = new System.Drawing.Size(145, 28);
			this.installButton.TabIndex = 58;
			this.installButton.Text = StringTable.Resolve(190235);
			this.installButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.installButton.Click += new System.EventHandler(this.InstallButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.cancelButton.Location = new System.Drawing.Point(430, 171);
			this.cancelButton.Name = StringTable.Resolve(190260);
			this.cancelButton.Size = new System.Drawing.Size(145, 28);
			this.cancelButton.TabIndex = 59;
			this.cancelButton.Text = StringTable.Resolve(175035);
			this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// resultPanel
			// 
			this.resultPanel.BackColor = System.Drawing.Color.Transparent;
			this.resultPanel.Controls.Add(this.okButton);
			this.resultPanel.Controls.Add(this.resultLabel);
			this.resultPanel.Location = new System.Drawing.Point(21, 20);
			this.resultPanel.Name = StringTable.Resolve(190279);
			this.resultPanel.Size = new System.Drawing.Size(611, 224);
			this.resultPanel.TabIndex = 67;
			this.resultPanel.Visible = false;
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.okButton.Location = new System.Drawing.Point(233, 182);
			this.okButton.Name = StringTable.Resolve(190310);
			this.okButton.Size = new System.Drawing.Size(145, 28);
			this.okButton.TabIndex = 61;
			this.okButton.Text = StringTable.Resolve(190327);
			this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// resultLabel
			// 
			this.resultLabel.BackColor = System.Drawing.Color.Transparent;
			this.resultLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.resultLabel.Location = new System.Drawing.Point(13, 37);
			this.resultLabel.Name = StringTable.Resolve(190338);
			this.resultLabel.Size = new System.Drawing.Size(578, 101);
			this.resultLabel.TabIndex = 60;
			this.resultLabel.Text = StringTable.Resolve(189826);
			// 
			// MainForm7
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(650, 266);
			this.Controls.Add(this.selectPanel);
			this.Controls.Add(this.confirmPanel);
			this.Controls.Add(this.resultPanel);
			this.Controls.Add(this.logoBox);
			this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.Resolve(190016);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringTable.Resolve(190016);
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			this.selectPanel.ResumeLayout(false);
			this.selectPanel.PerformLayout();
			this.confirmPanel.ResumeLayout(false);
			this.resultPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;

		private PictureBox logoBox;

		private Label pathLabel;

		private Label secondPathLabel;

		private Panel selectPanel;

		private Panel confirmPanel;

		private Label confirmLabel;

		private Label installButton;

		private Label cancelButton;

		private Label nextButton;

		private TextBox secondPathTextBox;

		private Label browsePathButton;

		private TextBox pathTextBox;

		private Label browseSecondPathButton;

		private Panel resultPanel;

		private Label resultLabel;

		private Label okButton;

		private Label openFileButton;

		private Label folderButton;

		private Label advancedButton;

		private Label folderCaptionLabel;

		private Label fileCaptionLabel;

		private string selectedFilePath = "";
	}
}
