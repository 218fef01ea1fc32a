namespace App
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Saves a mixed formula under a job and a new estimate when the full estimate editor
    /// (ScaleJobEditor) is not switched on. Only the job name, the estimate name and a remark are
    /// asked for; the save follows ScaleJobEditor: job, then estimate, then formula, then export.
    /// </summary>
    internal class EntryEditorForm : Form
    {
        /// <summary>
        /// True once the estimate has been stored.
        /// </summary>
        internal bool saved;
        private string code;
        private DataTable table;
        private PageStatus status;
        private string density;
        private string waterContent;
        private string gasline;
        private PageRecord5 pageRecord;
        private bool isDensity;
        private bool isPowder;
        private System.ComponentModel.IContainer components;
        private Label jobLabel;
        private TextBox jobTextBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label remarkLabel;
        private TextBox remarkTextBox;
        private Button saveButton;

        internal EntryEditorForm(string code, DataTable table, PageStatus status, bool userPacking, string density, string waterContent, string gasline, PageRecord5 pageRecord, bool isDensity)
        {
            this.InitializeComponent();
            this.code = code;
            this.table = table;
            this.status = status;
            this.density = density;
            this.waterContent = waterContent;
            this.gasline = gasline;
            this.pageRecord = pageRecord;
            this.isDensity = isDensity;
            // The same rule as in ScaleJobEditor: any value other than exactly 1 marks the formula
            // as powder, and a value that is not a number throws.
            this.isPowder = double.Parse(waterContent) != 1;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Both names are required; an empty one leaves the form open without a message.
            if (this.jobTextBox.Text.Trim() == "" || this.nameTextBox.Text.Trim() == "")
            {
                return;
            }
            // Jobs, records and estimates are all written through SecondaryFlags.
            ScaleJob job = new ScaleJob((DataAccessBase)Program.SecondaryFlags);
            // An existing job is found by its name; otherwise a new record and job are made.
            if (!job.LoadWhere(StringTable.Resolve(33024), this.jobTextBox.Text))
            {
                RecordModel record = new RecordModel((DataAccessBase)Program.SecondaryFlags);
                record.Name = this.jobTextBox.Text;
                record.Save();
                // The job is linked through the new record's Id2, while the check below reads the
                // job's own Id2.
                job.Id = record.Id2;
                job.Save();
            }
            // With no stored job the save stops without a message, and no estimate is written.
            if (job.Id2 < 1)
            {
                return;
            }
            Estimate estimate = new Estimate((DataAccessBase)Program.SecondaryFlags);
            // Initialize runs before the assignments below, so those values win over anything it
            // sets.
            estimate.Initialize(LoginForm2.CurrentUser, this.table);
            estimate.Reference = DateHelper.GetUnixTimestampString();
            estimate.OwnerId = LoginForm2.CurrentUser.Id2;
            estimate.JobId = job.Id2;
            estimate.Name = this.nameTextBox.Text;
            estimate.Save();
            // The formula is attached only to an estimate that was stored.
            if (estimate.Id2 <= 0)
            {
                return;
            }
            // Set before the item is added, so saved stays true even if AddItem or the export
            // throws.
            this.saved = true;
            string title = "";
            if (this.pageRecord != null)
            {
                // Without a page record the title stays empty.
                title = PageRecord4.LookupValue(this.pageRecord.Path, this.pageRecord.Visibility, this.code, this.isDensity);
            }
            estimate.AddItem(this.status, this.density, this.pageRecord, title, this.code, this.waterContent, this.gasline, this.remarkTextBox.Text, this.isPowder);
            // The form is closed before the export. An export that throws leaves the estimate and
            // its item stored but shows no confirmation.
            this.Close();
            Estimate.ExportToFile(estimate, true);
            MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(32131), false), Localizer.LookupTranslation(StringTable.Resolve(29834), false));
        }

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
            this.jobLabel = new Label();
            this.jobTextBox = new TextBox();
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.remarkLabel = new Label();
            this.remarkTextBox = new TextBox();
            this.saveButton = new Button();
            this.SuspendLayout();
            this.jobLabel.AutoSize = true;
            this.jobLabel.Location = new Point(12, 15);
            this.jobLabel.Name = "jobLabel";
            this.jobLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(30507), false);
            this.jobTextBox.Location = new Point(110, 12);
            this.jobTextBox.Name = "jobTextBox";
            this.jobTextBox.Size = new Size(220, 20);
            this.jobTextBox.TabIndex = 0;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(12, 45);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(3384), false);
            this.nameTextBox.Location = new Point(110, 42);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(220, 20);
            this.nameTextBox.TabIndex = 1;
            this.remarkLabel.AutoSize = true;
            this.remarkLabel.Location = new Point(12, 75);
            this.remarkLabel.Name = "remarkLabel";
            this.remarkLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(35371), false);
            this.remarkTextBox.Location = new Point(110, 72);
            this.remarkTextBox.Multiline = true;
            this.remarkTextBox.Name = "remarkTextBox";
            this.remarkTextBox.Size = new Size(220, 60);
            this.remarkTextBox.TabIndex = 2;
            this.saveButton.Cursor = Cursors.Hand;
            this.saveButton.Location = new Point(240, 145);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(90, 30);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = Localizer.LookupTranslation(StringTable.Resolve(32448), false);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 187);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.remarkTextBox);
            this.Controls.Add(this.remarkLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.jobTextBox);
            this.Controls.Add(this.jobLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(32619), false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
