/*
 * Asks the user to pick one record from a list in a small modal dialog. The constructor binds the
 * list to a drop-down and calls ShowDialog itself, so constructing the form blocks until it
 * closes; the caller then reads the choice with GetSelectedChoice. Only the OK button clears the
 * cancel flag. Any other way of closing sets the selection to -1, and GetSelectedChoice then
 * returns null. Each entry's text is derived from its Notes rather than from ToString.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Collections.Generic;

namespace App
{
	class TableChooserForm : Form
	{
		private List<PageRecord4> pageRecords;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox tableComboBox;
		private System.Windows.Forms.Label tableLabel;
		private System.Windows.Forms.Button okButton;
		
		/// <summary>
		/// Starts out true and is cleared only by OK, so closing through the window frame or by any
		/// other route counts as a cancel.
		/// </summary>
		private bool isCancelled = true;
		private DataTable tableData = new DataTable();

		internal TableChooserForm(List<PageRecord4> pageRecords)
		{
			this.pageRecords = pageRecords;
			InitializeComponent();

			// The drop-down is bound to the caller's own list, so the items it returns are the
			// caller's objects.
			this.tableComboBox.DataSource = this.pageRecords;
			
			this.Text = Localizer.LookupTranslation(StringTable.Resolve(1811), false);
			tableLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(1864), false);
			okButton.Text = Localizer.LookupTranslation(StringTable.Resolve(1945), false);
			
			// Blocks until the dialog closes. A form shown with ShowDialog is not disposed on
			// close, so the combo box can still be read afterwards.
			DialogResult dialogResult = this.ShowDialog();
		}
		
		/// <summary>
		/// Returns null when nothing is selected, which includes every cancelled close.
		/// </summary>
		internal PageRecord4 GetSelectedChoice()
		{
			if (tableComboBox.SelectedItem == null)
			{
				return null;
			}
			
			PageRecord4 tableItem = (PageRecord4)tableComboBox.SelectedItem;

			// Changes the Kind of the chosen record itself. Because the list is bound by
			// reference, the change also shows up on the object in the caller's list.
			if (tableItem.Kind == StringTable.Resolve(1623))
			{
				tableItem.Kind = StringTable.Resolve(1626);
			}

			return tableItem;
		}
		
		
		/// <summary>
		/// On a cancelled close, the selection is cleared so that GetSelectedChoice returns null,
		/// and the result is reported as Cancel.
		/// </summary>
		void TableChooserForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.isCancelled == true)
			{
				tableComboBox.SelectedIndex = -1;
				this.DialogResult = DialogResult.Cancel;
			}
		}
		
		void OkButton_Click(object sender, System.EventArgs e)
		{ 
			isCancelled = false;
			this.Close();
		}
		
		/// <summary>
		/// Supplies each entry's display text from its Notes through NormalizeCode. The selected
		/// item is still the record itself.
		/// </summary>
		private void TableComboBox_Format(object sender, ListControlConvertEventArgs e)
		{
			PageRecord4 ctoTestTable = (PageRecord4)e.ListItem;
			e.Value = TypeNameMapper.NormalizeCode(ctoTestTable.Notes);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent ()
		{
			this.tableComboBox = new System.Windows.Forms.ComboBox();
			this.tableLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tableComboBox
			// 
			this.tableComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tableComboBox.FormattingEnabled = true;
			this.tableComboBox.Location = new System.Drawing.Point(169, 33);
			this.tableComboBox.Name = StringTable.Resolve(1629);
			this.tableComboBox.Size = new System.Drawing.Size(103, 21);
			this.tableComboBox.TabIndex = 0;
			this.tableComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.TableComboBox_Format);
			// 
			// tableLabel
			// 
			this.tableLabel.AutoSize = true;
			this.tableLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9.75F);
			this.tableLabel.Location = new System.Drawing.Point(44, 35);
			this.tableLabel.Name = StringTable.Resolve(1646);
			this.tableLabel.Size = new System.Drawing.Size(113, 16);
			this.tableLabel.TabIndex = 1;
			this.tableLabel.Text = StringTable.Resolve(1693);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9.75F);
			this.okButton.Location = new System.Drawing.Point(197, 69);
			this.okButton.Name = StringTable.Resolve(1732);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = StringTable.Resolve(1753);
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// 本表單
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
			this.ClientSize = new System.Drawing.Size(328, 101);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tableLabel);
			this.Controls.Add(this.tableComboBox);
			// The fixed tool-window border with no minimize or maximize box keeps the dialog at
			// its designed size.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.Resolve(1768);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringTable.Resolve(1555);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TableChooserForm_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
