/*
 * Lets the user pick a value from a combo box and save it in one of two ways. If Load supplied a
 * record id, the value is passed with the parent and record ids to RecordHelper.NotifyRecordId.
 * Otherwise it goes to the owning RecordBrowserForm through SaveSelectedValue. Each key press in
 * the combo box is first handed to ComboBoxHelper.ConvertKeyToUpper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal class SelectionDialog : Form
    {
        internal RecordBrowserForm target;

        private System.ComponentModel.IContainer components;

        private ComboBox valueComboBox;

        private Button saveButton;

        private Label captionLabel;

        /// <summary>
        /// The value -1 means no record was loaded. It makes SaveButton_Click take the path through
        /// the target form.
        /// </summary>
        private int recordId = -1;

        /// <summary>
        /// Only read on the record path of SaveButton_Click.
        /// </summary>
        private int parentId = -1;

        internal SelectionDialog(RecordBrowserForm target)
        {
            this.target = target;
            this.InitializeComponent();
            // Runs after InitializeComponent, because the combo box must exist before it can be
            // filled. It is passed by reference.
            RecordHelper.FillComboBox(ref valueComboBox);
            ButtonStyler.SetToolTip(saveButton, StringTable.Resolve(144911));
        }

        /// <summary>
        /// Declared new because Form already has a member named Load, its load event.
        /// </summary>
        internal new void Load(int parentId, int recordId, string value)
        {
            this.recordId = recordId;
            this.parentId = parentId;
            ComboBoxHelper.SelectItem(ref valueComboBox, value, true);
        }

        internal new void Load(DataGridViewRow row)
        {
            // Reads the parent id, record id and value from the row's cells by column name.
            // int.Parse throws a FormatException if either id cell holds non-numeric text.
            Load(int.Parse(row.Cells[StringTable.Resolve(2175)].Value.ToString()), int.Parse(row.Cells[StringTable.Resolve(1349)].Value.ToString()), row.Cells[StringTable.Resolve(128607)].Value.ToString());
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The placeholder entry is saved as empty on both the record path and the target
            // path below.
            string value = (this.valueComboBox.Text != StringTable.Resolve(2122)) ? this.valueComboBox.Text : "";
            // A dialog whose Load was never called keeps recordId at -1. Such a dialog always
            // saves through the target form.
            if (this.recordId == -1)
            {
                this.target.SaveSelectedValue(value);
            }
            else
            {
                RecordHelper.NotifyRecordId(this.parentId, this.recordId, value);
            }
            base.Close();
            base.Close();
        }

        private void ValueComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBoxHelper.ConvertKeyToUpper(sender, e);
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
            this.valueComboBox = new ComboBox();
            this.saveButton = new Button();
            this.captionLabel = new Label();
            base.SuspendLayout();
            this.valueComboBox.FormattingEnabled = true;
            this.valueComboBox.Location = new Point(119, 24);
            this.valueComboBox.Name = StringTable.Resolve(5611);
            this.valueComboBox.Size = new Size(165, 21);
            this.valueComboBox.TabIndex = 0;
            this.valueComboBox.KeyPress += new KeyPressEventHandler(this.ValueComboBox_KeyPress);
            this.saveButton.Font = new Font(StringTable.Resolve(335), 9f);
            this.saveButton.Location = new Point(209, 70);
            this.saveButton.Name = StringTable.Resolve(191722);
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = StringTable.Resolve(144911);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            this.captionLabel.AutoSize = true;
            this.captionLabel.Font = new Font(StringTable.Resolve(335), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.captionLabel.Location = new Point(53, 26);
            this.captionLabel.Name = StringTable.Resolve(19840);
            this.captionLabel.Size = new Size(40, 14);
            this.captionLabel.TabIndex = 62;
            this.captionLabel.Text = StringTable.Resolve(19535);
            this.captionLabel.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(314, 105);
            base.Controls.Add(this.captionLabel);
            base.Controls.Add(this.saveButton);
            base.Controls.Add(this.valueComboBox);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Resolve(191747);
            base.ShowInTaskbar = false;
            this.Text = StringTable.Resolve(191766);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
