/*
 * A dialog for creating or editing one entry, made of a type chosen from a list, a description and
 * two extra text fields that start hidden. The constructor fills the type list with normalized
 * names. Calling LoadEntry before the dialog is shown switches it to edit mode by setting
 * editIndex and prefilling the controls. Saving converts the chosen type with ToDisplayCode, then
 * either creates a record under parentId or refreshes the record at editIndex, and closes the
 * form. The saved flag, set only by a successful save, decides whether closing reports OK or
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
    internal class EntryEditForm : Form
    {
        private bool saved;
        private IContainer components;
        private ComboBox typeComboBox;
        private Label typeLabel;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label extra1Label;
        private TextBox extra1TextBox;
        private Label extra2Label;
        private TextBox extra2TextBox;
        private Button saveButton;
        internal int parentId = -1;
        /// <summary>
        /// -1 means a new record. LoadEntry sets it to edit an existing one, and a save resets it
        /// to -1.
        /// </summary>
        internal int editIndex = -1;

        internal EntryEditForm()
        {
            InitializeComponent();
            ButtonStyler.SetToolTip(saveButton, StringTable.Resolve(0x2360F));
            descriptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(0x57A0), false);
            typeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(0x21F2), false);
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(0x21F2), false);
            // Replaces the resource image that InitializeComponent put on the button.
            saveButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(0x799B));
            typeComboBox.Focus();
            List<string> names = TypeNameMapper.GetNormalizedNames();
            int i = 0;
            while (i < names.Count)
            {
                // Names pass through the same NormalizeCode that LoadEntry applies to a record
                // key, so SelectItem can match the key against these items.
                names[i] = TypeNameMapper.NormalizeCode(names[i]);
                i++;
            }
            // Clears the three designer items before the mapped names are added.
            typeComboBox.Items.Clear();
            foreach (string name in names)
            {
                typeComboBox.Items.Add(name);
            }
        }

        private void SaveButton_Click(object sender = null, EventArgs e = null)
        {
            // Having no selection, or having one particular resolved item selected, counts as
            // empty and blocks the save with a message.
            string selected = typeComboBox.SelectedItem != null && typeComboBox.SelectedItem.ToString() != StringTable.Resolve(0x84A) ? typeComboBox.SelectedItem.ToString() : "";
            if (selected == "")
            {
                MessageBox.Show(StringTable.Resolve(0x300BB));
            }
            else
            {
                selected = TypeNameMapper.ToDisplayCode(selected);
                if (editIndex == -1)
                {
                    RecordHelper.EnsureRecordSaved(parentId, selected, descriptionTextBox.Text, extra1TextBox.Text, extra2TextBox.Text);
                }
                // An edit passes only the type and description, so the two extra fields are not
                // sent.
                if (editIndex != -1)
                {
                    RecordHelper.RefreshRecordState(editIndex.ToString(), selected, descriptionTextBox.Text);
                    editIndex = -1;
                }
                saved = true;
                base.Close();
            }
        }

        internal void LoadEntry(int editIndex, string recordKey, string description, string extra1, string extra2)
        {
            this.editIndex = editIndex;
            recordKey = TypeNameMapper.NormalizeCode(recordKey);
            ComboBoxHelper.SelectItem(ref this.typeComboBox, recordKey, true);
            descriptionTextBox.Text = description;
            extra1TextBox.Text = extra1;
            extra2TextBox.Text = extra2;
        }

        internal void LoadEntry(DataGridViewRow row)
        {
            // Each of the five named cells must hold a non-null value, and the first must parse as
            // an int, or this throws.
            this.LoadEntry(int.Parse(row.Cells[StringTable.Resolve(0x87F)].Value.ToString()), row.Cells[StringTable.Resolve(0xDA2)].Value.ToString(), row.Cells[StringTable.Resolve(0x8A2B)].Value.ToString(), row.Cells[StringTable.Resolve(0xD87)].Value.ToString(), row.Cells[StringTable.Resolve(0xFF23)].Value.ToString());
        }

        private void EntryEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.saved)
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter runs the same save as the button and is consumed. Escape closes without
            // setting saved, so FormClosed reports Cancel.
            if (keyData == Keys.Return)
            {
                this.SaveButton_Click(null, null);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                base.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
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
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(EntryEditForm));
            this.typeComboBox = new ComboBox();
            this.typeLabel = new Label();
            this.descriptionLabel = new Label();
            this.descriptionTextBox = new TextBox();
            this.extra1Label = new Label();
            this.extra1TextBox = new TextBox();
            this.extra2Label = new Label();
            this.extra2TextBox = new TextBox();
            this.saveButton = new Button();
            base.SuspendLayout();
            this.typeComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.typeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] { StringTable.Resolve(0x19537), StringTable.Resolve(0x45B8), StringTable.Resolve(0x1A5CF) });
            this.typeComboBox.Location = new System.Drawing.Point(0xa7, 0x22);
            this.typeComboBox.Name = StringTable.Resolve(0x564);
            this.typeComboBox.Size = new System.Drawing.Size(0x79, 0x15);
            this.typeComboBox.TabIndex = 0x3d;
            this.typeLabel.AutoSize = true;
            this.typeLabel.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.typeLabel.Location = new System.Drawing.Point(0x17, 0x24);
            this.typeLabel.Name = StringTable.Resolve(0x2F1F2);
            this.typeLabel.Size = new System.Drawing.Size(0x3c, 14);
            this.typeLabel.TabIndex = 0x3e;
            this.typeLabel.Text = StringTable.Resolve(0x23A6);
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.descriptionLabel.Location = new System.Drawing.Point(0x16, 0x4f);
            this.descriptionLabel.Name = StringTable.Resolve(0x5787);
            this.descriptionLabel.Size = new System.Drawing.Size(0x41, 14);
            this.descriptionLabel.TabIndex = 0x49;
            this.descriptionLabel.Text = StringTable.Resolve(0x57A0);
            this.descriptionTextBox.CharacterCasing = CharacterCasing.Upper;
            this.descriptionTextBox.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.descriptionTextBox.Location = new System.Drawing.Point(0xa7, 0x4c);
            this.descriptionTextBox.MaxLength = 0x684C;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = StringTable.Resolve(0x300E4);
            this.descriptionTextBox.Size = new System.Drawing.Size(0xfd, 0x47);
            this.descriptionTextBox.TabIndex = 0x48;
            this.extra1Label.AutoSize = true;
            this.extra1Label.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.extra1Label.Location = new System.Drawing.Point(0x2c, 0x9d);
            this.extra1Label.Name = StringTable.Resolve(0x7D9);
            this.extra1Label.Size = new System.Drawing.Size(0x21, 14);
            this.extra1Label.TabIndex = 0x4b;
            this.extra1Label.Text = StringTable.Resolve(0x2191);
            this.extra1Label.Visible = false;
            this.extra1TextBox.CharacterCasing = CharacterCasing.Upper;
            this.extra1TextBox.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.extra1TextBox.Location = new System.Drawing.Point(0x5b, 0x99);
            this.extra1TextBox.MaxLength = 0x684C;
            this.extra1TextBox.Name = StringTable.Resolve(0x21BF);
            this.extra1TextBox.Size = new System.Drawing.Size(0x79, 0x15);
            this.extra1TextBox.TabIndex = 0x4a;
            this.extra1TextBox.Visible = false;
            this.extra2Label.AutoSize = true;
            this.extra2Label.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.extra2Label.Location = new System.Drawing.Point(0x16, 0xb7);
            this.extra2Label.Name = StringTable.Resolve(0xA80);
            this.extra2Label.Size = new System.Drawing.Size(0x1f, 14);
            this.extra2Label.TabIndex = 0x4d;
            this.extra2Label.Text = StringTable.Resolve(0xEAC);
            this.extra2Label.Visible = false;
            this.extra2TextBox.CharacterCasing = CharacterCasing.Upper;
            this.extra2TextBox.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.extra2TextBox.Location = new System.Drawing.Point(0x5b, 0xb4);
            this.extra2TextBox.MaxLength = 0x684C;
            this.extra2TextBox.Name = StringTable.Resolve(0x300FB);
            this.extra2TextBox.Size = new System.Drawing.Size(0x79, 0x15);
            this.extra2TextBox.TabIndex = 0x4c;
            this.extra2TextBox.Visible = false;
            this.saveButton.Cursor = Cursors.Hand;
            this.saveButton.Font = new System.Drawing.Font(StringTable.Resolve(0x14F), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.saveButton.Image = (System.Drawing.Image) manager.GetObject(StringTable.Resolve(0x3010A));
            this.saveButton.Location = new System.Drawing.Point(0x164, 160);
            this.saveButton.Name = StringTable.Resolve(0x3012F);
            this.saveButton.Size = new System.Drawing.Size(0x40, 0x41);
            this.saveButton.TabIndex = 0x4e;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0xd7, 0xd7, 0xd7);
            base.ClientSize = new System.Drawing.Size(0x1c0, 0xed);
            base.Controls.Add(this.saveButton);
            base.Controls.Add(this.extra2Label);
            base.Controls.Add(this.extra2TextBox);
            base.Controls.Add(this.extra1Label);
            base.Controls.Add(this.extra1TextBox);
            base.Controls.Add(this.descriptionLabel);
            base.Controls.Add(this.descriptionTextBox);
            base.Controls.Add(this.typeComboBox);
            base.Controls.Add(this.typeLabel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Resolve(0x30148);
            base.ShowInTaskbar = false;
            this.Text = StringTable.Resolve(0x23A6);
            base.FormClosed += new FormClosedEventHandler(this.EntryEditForm_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
