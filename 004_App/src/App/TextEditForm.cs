/*
 * A fixed-size dialog lets the user edit the Title of a PageRecord handed to the constructor and
 * write it back. The constructor builds the controls and then fills the text box from the record.
 * Save copies the text into the record, calls Save, and shows a message chosen by whether Save
 * returned a positive value.
 */
using System;
using System.Windows.Forms;

namespace App
{
    class TextEditForm : System.Windows.Forms.Form
    {
        #region "Declare"
        private PageRecord record;
        #endregion
        #region "Constractor"

        internal TextEditForm(PageRecord record)
        {
            InitializeComponent();
            ButtonStyler.SetToolTip(saveButton, StringTable.Resolve(144911));
            // Replaces the untranslated caption that InitializeComponent set with its translated
            // form.
            this.Text = Localizer.Translate(StringTable.Resolve(154593), false);
            this.record = record;
            // A null record throws here.
            textBox.Text = record.Title;
        }

        #endregion
        #region "Method"
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            // The title is assigned before saving, so the record keeps the edited text even if
            // Save fails.
            record.Title = textBox.Text;
            if (record.Save() > 0)
            {
                DialogResult diaResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(154346), false), Localizer.Translate(StringTable.Resolve(147316), false));
                Close();
            }
            else
            {
                // The form stays open after a failed save, so the user can try again.
                DialogResult diaResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(154411), false), Localizer.Translate(StringTable.Resolve(30270), false));
            }
        }

        #endregion

        #region "Designer"
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button saveButton;

        private void InitializeComponent()
        {
            textBox = new System.Windows.Forms.TextBox();
            saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            textBox.Location = new System.Drawing.Point(96, 40);
            textBox.Name = StringTable.Resolve(154482);
            textBox.Size = new System.Drawing.Size(188, 22);
            textBox.TabIndex = 0;
            saveButton.Anchor = (System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Right);
            saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            saveButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            saveButton.Image = (System.Drawing.Image)(Resources2.save1);
            saveButton.Location = new System.Drawing.Point(153, 85);
            saveButton.Name = StringTable.Resolve(154519);
            saveButton.Size = new System.Drawing.Size(70, 70);
            saveButton.TabIndex = 11;
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new System.EventHandler(SaveButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(383, 169);
            this.Controls.Add(saveButton);
            this.Controls.Add(textBox);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(154566);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(154593);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
