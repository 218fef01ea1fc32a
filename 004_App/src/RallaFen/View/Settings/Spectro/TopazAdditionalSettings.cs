/*
 * A settings dialog that loads a path text and a checkbox state from StartupConfig when built and
 * writes them back on Save. Save also disconnects the static Topaz adapter when the box is
 * cleared. Read tries to connect this form's adapter with the typed path, shows a success or
 * failure message, then queries jobs and busy state. Choose asks yes or no and fills the path box
 * from a new adapter's last message.
 */
using System;
using System.Windows.Forms;
using RallaFen.Model.COM.Spectro;
using App;

namespace RallaFen.View.Settings.Spectro
{
    public class TopazAdditionalSettings : Form
	{
		private System.ComponentModel.IContainer components;

		private Label label1;

		private TextBox txtDB_Path;

		private Button btnSet;

		private CheckBox cbDB_StorageSite;

		private Button btnRead;

		private Button btnUpdateDB;

		private TopazDeviceAdapter topazDB = new TopazDeviceAdapter();

		private void btnSet_Click(object sender, EventArgs e)
		{
			// Both settings are stored before any disconnect happens.
			bool saved = StartupConfig.SetForceShowVolumeEstimator(this.cbDB_StorageSite.Checked);
			StartupConfig.SetShopName(this.txtDB_Path.Text.Trim());
			// A checked box leaves any open static connection alone.
			if (!this.cbDB_StorageSite.Checked && TopazDeviceAdapter.IsConnected2)
			{
				bool disconnected = TopazDeviceAdapter.DisconnectStatic();
			}
			MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(160855), true), Localizer.TranslateWithFallback(StringTable.Get(147316), true));
		}

		private void btnRead_Click(object sender, EventArgs e)
		{
			// The text is used untrimmed here, unlike in Save.
			if (this.topazDB.Connect(this.txtDB_Path.Text))
			{
				MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(171627), true), Localizer.TranslateWithFallback(StringTable.Get(147316), true));
				bool expired = this.topazDB.IsCalibrationExpired(DateTime.Now);
			}
			else
			{
				MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(171674), true), Localizer.TranslateWithFallback(StringTable.Get(17105), true));
			}
			// These queries run whether or not Connect succeeded.
			TopazJobCustom[] jobs = this.topazDB.GetCustomJobs();
			bool busy = this.topazDB.IsBusy();
		}

		private void btnUpdateDB_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(171906), true), Localizer.TranslateWithFallback(StringTable.Get(17055), false), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// A fresh adapter, not the form's field, supplies the new path text.
				TopazDeviceBase topazDBAccess = new TopazDeviceAdapter();
				this.txtDB_Path.Text = topazDBAccess.GetLastMessage();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public TopazAdditionalSettings()
		{
			this.InitializeComponent();
			base.Text = Localizer.TranslateWithFallback("Topaz Additional Settings", true);
			this.label1.Text = Localizer.TranslateWithFallback("Topaz DB File Location:", true);
			this.cbDB_StorageSite.Text = Localizer.TranslateWithFallback("Store in MS Access DB", true);
			this.btnSet.Text = Localizer.TranslateWithFallback("Save", true);
			this.btnRead.Text = Localizer.TranslateWithFallback("Read DB", true);
			this.btnUpdateDB.Text = Localizer.TranslateWithFallback("Choose DB", true);
			// Stored values are loaded after InitializeComponent so they replace the designer's
			// defaults.
			this.txtDB_Path.Text = StartupConfig.GetShopName();
			this.cbDB_StorageSite.Checked = StartupConfig.IsForceShowVolumeEstimator();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.txtDB_Path = new TextBox();
			this.btnSet = new Button();
			this.cbDB_StorageSite = new CheckBox();
			this.btnRead = new Button();
			this.btnUpdateDB = new Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(169, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Topaz DB File Location:";
			this.txtDB_Path.Location = new System.Drawing.Point(202, 51);
			this.txtDB_Path.Name = "txtDB_Path";
			this.txtDB_Path.Size = new System.Drawing.Size(203, 26);
			this.txtDB_Path.TabIndex = 1;
			this.btnSet.BackgroundImageLayout = ImageLayout.Center;
			this.btnSet.Cursor = Cursors.Hand;
			this.btnSet.Location = new System.Drawing.Point(127, 138);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(71, 65);
			this.btnSet.TabIndex = 51;
			this.btnSet.Text = "Save";
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += new EventHandler(this.btnSet_Click);
			this.cbDB_StorageSite.AutoSize = true;
			this.cbDB_StorageSite.Location = new System.Drawing.Point(15, 94);
			this.cbDB_StorageSite.Name = "cbDB_StorageSite";
			this.cbDB_StorageSite.Size = new System.Drawing.Size(146, 22);
			this.cbDB_StorageSite.TabIndex = 52;
			this.cbDB_StorageSite.Text = "Store in MS Access DB";
			this.cbDB_StorageSite.UseVisualStyleBackColor = true;
			this.btnRead.BackgroundImageLayout = ImageLayout.Center;
			this.btnRead.Cursor = Cursors.Hand;
			this.btnRead.Location = new System.Drawing.Point(325, 138);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(103, 65);
			this.btnRead.TabIndex = 53;
			this.btnRead.Text = "Read DB";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new EventHandler(this.btnRead_Click);
			this.btnUpdateDB.BackgroundImageLayout = ImageLayout.Center;
			this.btnUpdateDB.Cursor = Cursors.Hand;
			this.btnUpdateDB.Location = new System.Drawing.Point(413, 51);
			this.btnUpdateDB.Name = "btnUpdateDB";
			this.btnUpdateDB.Size = new System.Drawing.Size(146, 26);
			this.btnUpdateDB.TabIndex = 54;
			this.btnUpdateDB.Text = "Choose DB";
			this.btnUpdateDB.UseVisualStyleBackColor = true;
			this.btnUpdateDB.Click += new EventHandler(this.btnUpdateDB_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 18f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(631, 231);
			base.Controls.Add(this.btnUpdateDB);
			base.Controls.Add(this.btnRead);
			base.Controls.Add(this.cbDB_StorageSite);
			base.Controls.Add(this.btnSet);
			base.Controls.Add(this.txtDB_Path);
			base.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("新細明體", 9f);
			base.Margin = new Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.Name = "formTopazAdditionalSettings";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Topaz Additional Settings";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
