/*
 * Shows a set of DataTables side by side in the lower pane of a split window, one grid per table,
 * each with a pair of buttons that move it one place left or right. The tables sit in a
 * SortedDictionary keyed by position, so ascending key order is the display order. LoadTables
 * wraps ShowTables in a wait popup and wait cursor. The move handlers swap two keys and call
 * ShowTables again, which rebuilds every grid from scratch. The numeric column of each table is
 * rewritten to formatted text only the first time that table is drawn, and choosing another combo
 * box item clears the pane and reloads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace App
{
	class TableBrowserForm : Form
	{		
		PageRecord5 searchCriteria;
		/// <summary>
		/// Keyed by display position; ShowTables iterates it in ascending key order, so each
		/// table's key decides its grid's place from left to right.
		/// </summary>
		private System.Collections.Generic.SortedDictionary<int, System.Data.DataTable> tables = new System.Collections.Generic.SortedDictionary<int, System.Data.DataTable>();
		/// <summary>
		/// Holds the DataTable instances whose numeric column has already been rewritten, so the
		/// one-time conversion in ShowTables can be told apart from a plain redraw.
		/// </summary>
		private System.Collections.Generic.HashSet<System.Data.DataTable> convertedTables = new System.Collections.Generic.HashSet<System.Data.DataTable>();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox tableComboBox;
		private System.Windows.Forms.Label tableLabel;
		private System.Windows.Forms.SplitContainer splitContainer;
		
		private string tableName = "";
		
		/// <summary>
		/// The combo box handler is attached before LoadTables runs, so a later change of selection
		/// reloads through the same path as the first load.
		/// </summary>
		internal TableBrowserForm (string tableName, PageRecord5 searchCriteria)
		{			
			InitializeComponent();			
			this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
			this.tableName = tableName;
			this.searchCriteria = searchCriteria;
			tableComboBox.SelectedIndexChanged += new System.EventHandler(TableComboBox_SelectedIndexChanged);
			
			LoadTables();
			
			// Replaces the title and label text set in InitializeComponent with translated text.
			this.Text = Localizer.LookupTranslation(StringTable.Resolve(1555), false);
			tableLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(1592), false);
			
			bool g = this.Focus();
			this.BringToFront();
		}
		
		private void TableBrowserForm_Load(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Shows a wait popup and a wait cursor around ShowTables, then closes the popup once every
		/// grid has been built.
		/// </summary>
		private void LoadTables()
		{				
			StatusPopup wait = new StatusPopup();
			wait.SetMessage(Localizer.LookupTranslation(StringTable.Resolve(1156), false));
			wait.Show();			
			bool g = wait.Focus();
			wait.BringToFront();
			
			// Lets the popup paint before ShowTables keeps the UI thread busy building the grids.
			Application.DoEvents();
			this.Cursor = Cursors.WaitCursor;
			ShowTables();
			this.Cursor = Cursors.Default;
			
			wait.Close();
		}
		
		/// <summary>
		/// Clearing the pane first lets this method run again after a move without stacking new
		/// grids on top of the old ones.
		/// </summary>
		private void ShowTables ()
		{
			int tableSeq = 0;
			
			splitContainer.Panel2.Controls.Clear();
			
			foreach (KeyValuePair<int, DataTable> pair in this.tables)
			{	
				DataTable dt = pair.Value;
				
				#region 格式化數值欄位
				// This rewrites the DataTable in place, once: a redraw after a move leaves
				// already formatted tables as they are.
				bool convertValues = this.convertedTables.Add(dt);
				for (int i2 = 0; convertValues && i2 < dt.Rows.Count; i2++)
				{
					// Blank cells are skipped, so only cells that hold text pass through
					// normalizing and formatting.
					if (dt.Rows[i2][StringTable.Resolve(1213)].ToString() != "")
					{				
						// The value is normalized first and then formatted, each step reading the
						// text the step before it wrote back into the cell.
						dt.Rows[i2][StringTable.Resolve(1213)] = VolumeUnit.Normalize(dt.Rows[i2][StringTable.Resolve(1213)].ToString());
						dt.Rows[i2][StringTable.Resolve(1213)] = NumberFormatting.FormatValue(dt.Rows[i2][StringTable.Resolve(1213)].ToString());
					}
				}
				#endregion
				
				#region 內容顯示
				// Finds the first row whose column is not blank. If there is none, i ends at
				// Rows.Count and the row values below are not read.
				int i = -1;
				string n = "";
				do
				{
					i++;
					if (i >= dt.Rows.Count) break;
					n = dt.Rows[i][StringTable.Resolve(1230)].ToString();
				}while (n.Trim() == "");
				
				if (i < dt.Rows.Count)
				{
					string l1 = dt.Rows[i][StringTable.Resolve(1249)].ToString();
					string l2 = dt.Rows[i][StringTable.Resolve(1230)].ToString();
					string l3 = dt.Rows[i][StringTable.Resolve(1258)].ToString();
					string l4 = dt.Rows[i][StringTable.Resolve(1273)].ToString();
					string l5 = dt.Rows[i][StringTable.Resolve(1290)].ToString();
					string l6 = dt.Rows[i][StringTable.Resolve(1299)].ToString();
					string l7 = dt.Rows[i][StringTable.Resolve(1308)].ToString();
					string l8 = dt.Rows[i][StringTable.Resolve(1325)].ToString();
					string l9 = dt.Rows[i][StringTable.Resolve(1334)].ToString();
					string l10 = dt.Rows[i][StringTable.Resolve(1349)].ToString();
				}
				
				DataGridView dgv = new DataGridView();
				Button btnUp = new Button();
				btnUp.Text = StringTable.Resolve(1370);
				// Both buttons carry the table's position as their Name; the move handlers parse
				// it and use it directly as a dictionary key, so a move only finds the right table
				// while the keys run from 0 to Count-1.
				btnUp.Name = tableSeq.ToString();
				Button btnDown = new Button();
				btnDown.Text = StringTable.Resolve(1375);
				btnDown.Name = tableSeq.ToString();
				splitContainer.Panel2.Controls.Add(dgv);
				splitContainer.Panel2.Controls.Add(btnUp);
				splitContainer.Panel2.Controls.Add(btnDown);
				dgv.DataSource = dt;
				// Each table takes a 350-pixel-wide column, so for tableSeq 2 the up button sits
				// at x 700, the down button at x 740, and the grid at x 700 below them.
				btnUp.SetBounds(350 * tableSeq, 89, 30, 30);
				btnUp.Click += new EventHandler(MoveUpButton_Click);
				btnDown.SetBounds(350 * tableSeq + 40, 89, 30, 30);
				btnDown.Click += new EventHandler(MoveDownButton_Click);
				// Grids start at y 120 and stop 150 pixels short of the pane's height; Panel2's
				// AutoScroll covers grids that reach past the right edge.
				dgv.SetBounds(350 * tableSeq, 120, 350, splitContainer.Panel2.Height - 150);			
				// Applies the shared number format to the column converted above, for the grid's
				// display.
				dgv.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
				
				tableSeq++;
				#endregion				
			}
			
			this.Focus();
		}
		
		/// <summary>
		/// Swaps the clicked table with the one to its right and redraws. For seq 1, the table at
		/// key 2 moves to key 1 and the saved table moves to key 2.
		/// </summary>
		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			Button tableSeq = (Button)sender;
			int seq = int.Parse(tableSeq.Name);
			
			// The last table has nothing to its right, so it is not moved; the pane is still
			// redrawn.
			if (seq < this.tables.Count - 1)
			{
				System.Data.DataTable tempTable = this.tables[seq];
				// Each key is removed before it is added again because SortedDictionary.Add throws
				// on a key that is already present.
				tables.Remove(seq);
				tables.Add(seq, tables[seq + 1]);
				bool g = tables.Remove(seq + 1);
				tables.Add(seq + 1, tempTable);
			}

			ShowTables();
		}
		
		/// <summary>
		/// Mirror of MoveDownButton_Click: swaps the clicked table with the one to its left, and
		/// leaves the first table in place.
		/// </summary>
		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			Button tableSeq = (Button)sender;
			int seq = int.Parse(tableSeq.Name);
			
			if (seq > 0)
			{
				System.Data.DataTable tempTable = this.tables[seq];
				tables.Remove(seq);
				tables.Add(seq, tables[seq - 1]);
				bool g = tables.Remove(seq - 1);
				tables.Add(seq - 1, tempTable);
			}
			
			ShowTables();
		}
		
		private void TableComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Removes controls from the end toward the start, so the indexes still to be visited
			// are not shifted by each removal.
			for (int i = splitContainer.Panel2.Controls.Count - 1; i >= 0; i--)
			{
				splitContainer.Panel2.Controls.RemoveAt(i);
			}
			
			tableName = tableComboBox.SelectedItem.ToString();

			LoadTables();
		}
		
		/// <summary>
		/// Clears the task form held by WindowManager once this window has closed.
		/// </summary>
		private void TableBrowserForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			WindowManager.ClearTaskForm();
		}
		
		internal static void ApplyProvider(PageRecord5 searchCriteria)
		{			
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
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableComboBox
			// 
			this.tableComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tableComboBox.Font = new System.Drawing.Font(StringTable.Resolve(335), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableComboBox.FormattingEnabled = true;
			this.tableComboBox.Location = new System.Drawing.Point(189, 18);
			this.tableComboBox.Name = StringTable.Resolve(1380);
			this.tableComboBox.Size = new System.Drawing.Size(185, 24);
			this.tableComboBox.TabIndex = 1;
			// 
			// tableLabel
			// 
			this.tableLabel.AutoSize = true;
			this.tableLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLabel.ForeColor = System.Drawing.Color.White;
			this.tableLabel.Location = new System.Drawing.Point(15, 23);
			this.tableLabel.Name = StringTable.Resolve(1395);
			this.tableLabel.Size = new System.Drawing.Size(141, 16);
			this.tableLabel.TabIndex = 2;
			this.tableLabel.Text = StringTable.Resolve(1446);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			// Panel1 keeps its 165-pixel height when the window is resized, and all extra height
			// goes to Panel2, where the grids are placed.
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = StringTable.Resolve(1489);
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.AutoScroll = true;
			this.splitContainer.Size = new System.Drawing.Size(1102, 638);
			this.splitContainer.SplitterDistance = 165;
			this.splitContainer.TabIndex = 4;
			// 
			// 本表單
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			// The constructor replaces this color with a cached one right after
			// InitializeComponent returns.
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
			this.ClientSize = new System.Drawing.Size(1102, 638);
			// Controls added earlier sit in front in the z-order, so the label and combo box are
			// drawn over the split container that fills the form.
			this.Controls.Add(this.tableLabel);
			this.Controls.Add(this.tableComboBox);
			this.Controls.Add(this.splitContainer);
			this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.Name = StringTable.Resolve(1520);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringTable.Resolve(1555);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TableBrowserForm_FormClosed);
			this.Load += new System.EventHandler(this.TableBrowserForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
