using System.Windows.Forms;

namespace App
{
    internal class InsuranceEditForm : Form
    {
        private RallaFen.Model.ScaleJobs.Insurance insurance;
        private System.ComponentModel.IContainer components = null;

        internal InsuranceEditForm(string insuranceId = null)
        {
            InitializeComponent();

            if (insuranceId != null)
            {
                var loaded = new RallaFen.Model.ScaleJobs.Insurance((DataAccessBase)Program.SecondaryFlags);
                var found = loaded.LoadById(insuranceId);

                if (!found)
                {
                    var result = MessageBox.Show(StringTable.Resolve(155019), Localizer.Translate(StringTable.Resolve(17105), false));
                    saveButton.Enabled = false;
                    return;
                }

                insurance = loaded;
                nameTextBox.Text = insurance.Name;
                providerTextBox.Text = insurance.Provider;
                categoryTextBox.Text = insurance.Category;
                remarkTextBox.Text = insurance.Remark;
                codeTextBox.Text = insurance.Code;
            }
            else
            {
                insurance = new RallaFen.Model.ScaleJobs.Insurance((DataAccessBase)Program.SecondaryFlags);
            }
        }

        private void saveButton_Click(object sender, System.EventArgs e)
        {
            insurance.Name = nameTextBox.Text;
            insurance.Provider = providerTextBox.Text;
            insurance.Category = categoryTextBox.Text;
            insurance.Remark = remarkTextBox.Text;
            insurance.Code = codeTextBox.Text;

            var saved = insurance.Save();
            var result = MessageBox.Show(StringTable.Resolve(154624), Localizer.Translate(StringTable.Resolve(147316), false));

            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.saveButton = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.providerLabel = new System.Windows.Forms.Label();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.remarkLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.providerTextBox = new System.Windows.Forms.TextBox();
            this.categoryTextBox = new System.Windows.Forms.TextBox();
            this.remarkTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveButton.Image = global::App.Resources2.save1;
            this.saveButton.Location = new System.Drawing.Point(245, 257);
            this.saveButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveButton.Name = StringTable.Resolve(30516);
            this.saveButton.Size = new System.Drawing.Size(70, 70);
            this.saveButton.TabIndex = 13;
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 43);
            this.nameLabel.Name = StringTable.Resolve(2009);
            this.nameLabel.Size = new System.Drawing.Size(101, 14);
            this.nameLabel.TabIndex = 14;
            this.nameLabel.Text = StringTable.Resolve(154673);
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(12, 79);
            this.codeLabel.Name = StringTable.Resolve(2688);
            this.codeLabel.Size = new System.Drawing.Size(95, 14);
            this.codeLabel.TabIndex = 15;
            this.codeLabel.Text = StringTable.Resolve(154708);
            // 
            // providerLabel
            // 
            this.providerLabel.AutoSize = true;
            this.providerLabel.Location = new System.Drawing.Point(12, 116);
            this.providerLabel.Name = StringTable.Resolve(6184);
            this.providerLabel.Size = new System.Drawing.Size(50, 14);
            this.providerLabel.TabIndex = 16;
            this.providerLabel.Text = StringTable.Resolve(154737);
            // 
            // categoryLabel
            // 
            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new System.Drawing.Point(12, 152);
            this.categoryLabel.Name = StringTable.Resolve(154752);
            this.categoryLabel.Size = new System.Drawing.Size(85, 14);
            this.categoryLabel.TabIndex = 17;
            this.categoryLabel.Text = StringTable.Resolve(154765);
            // 
            // remarkLabel
            // 
            this.remarkLabel.AutoSize = true;
            this.remarkLabel.Location = new System.Drawing.Point(12, 192);
            this.remarkLabel.Name = StringTable.Resolve(8499);
            this.remarkLabel.Size = new System.Drawing.Size(97, 14);
            this.remarkLabel.TabIndex = 18;
            this.remarkLabel.Text = StringTable.Resolve(154790);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(152, 40);
            this.nameTextBox.Name = StringTable.Resolve(154819);
            this.nameTextBox.Size = new System.Drawing.Size(256, 22);
            this.nameTextBox.TabIndex = 19;
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(152, 76);
            this.codeTextBox.Name = StringTable.Resolve(154862);
            this.codeTextBox.Size = new System.Drawing.Size(256, 22);
            this.codeTextBox.TabIndex = 20;
            // 
            // providerTextBox
            // 
            this.providerTextBox.Location = new System.Drawing.Point(152, 112);
            this.providerTextBox.Name = StringTable.Resolve(154899);
            this.providerTextBox.Size = new System.Drawing.Size(338, 22);
            this.providerTextBox.TabIndex = 21;
            // 
            // categoryTextBox
            // 
            this.categoryTextBox.Location = new System.Drawing.Point(152, 149);
            this.categoryTextBox.Name = StringTable.Resolve(154922);
            this.categoryTextBox.Size = new System.Drawing.Size(338, 22);
            this.categoryTextBox.TabIndex = 22;
            // 
            // remarkTextBox
            // 
            this.remarkTextBox.Location = new System.Drawing.Point(152, 190);
            this.remarkTextBox.Name = StringTable.Resolve(154955);
            this.remarkTextBox.Size = new System.Drawing.Size(338, 22);
            this.remarkTextBox.TabIndex = 23;
            // 
            // InsuranceEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(543, 347);
            this.Controls.Add(this.remarkTextBox);
            this.Controls.Add(this.categoryTextBox);
            this.Controls.Add(this.providerTextBox);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.remarkLabel);
            this.Controls.Add(this.categoryLabel);
            this.Controls.Add(this.providerLabel);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.saveButton);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(154992);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(31609);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Label providerLabel;
        private System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.Label remarkLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.TextBox providerTextBox;
        private System.Windows.Forms.TextBox categoryTextBox;
        private System.Windows.Forms.TextBox remarkTextBox;
    }
}
