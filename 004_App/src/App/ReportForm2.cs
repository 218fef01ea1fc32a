/*
 * Lets the user pick one code from the product codes collected across a list of pages, then shows
 * header data for that code as columns of read-only grids. Each selection runs a query against
 * every page under three groups of code conditions and turns the matches into three sorted
 * dictionaries of DataTables that share the same integer keys. The grids are then rebuilt inside a
 * scrolling panel, with one column per key and one row of grids per group. The first group also
 * gets a page tile and left/right buttons. A move swaps the same keys in all three dictionaries
 * and redraws, so each column stays aligned across the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	internal class ReportForm2 : Form
	{
		internal PageRecord5 CurrentItem;

		private string selectedTypeCode;

		private List<PageRecord5> pages;

		/// <summary>
		/// The key is the column position: RenderTables walks the entries in key order from left to
		/// right, and the move buttons swap entries by key. The secondary and tertiary dictionaries
		/// below use the same keys, so matching keys form one on-screen column.
		/// </summary>
		private SortedDictionary<int, DataTable> primaryTables = new SortedDictionary<int, DataTable>();

		private SortedDictionary<int, DataTable> secondaryTables = new SortedDictionary<int, DataTable>();

		private SortedDictionary<int, DataTable> tertiaryTables = new SortedDictionary<int, DataTable>();

		/// <summary>
		/// Holds the tables whose VALUE cells have already been normalized and formatted.
		/// RenderTables runs again after every move with the same table objects, and this set stops
		/// their values from being converted a second time.
		/// </summary>
		private HashSet<DataTable> convertedTables = new HashSet<DataTable>();

		private IContainer components;

		private Panel decorderPanel;

		private TableLayoutPanel tableLayoutPanel1;

		private Panel panel8;

		private TableLayoutPanel tableLayoutPanel2;

		private Panel datagridPanel;

		private DataGridView selectedDataGridView;

		private Panel hiddenDataTables;

		private Panel topPanel;

		private ComboBox parnumComboBox;

		private Label parnumLabel;

		private PictureBox logo;

		public ReportForm2(List<PageRecord5> pages)
		{
			this.InitializeComponent();
			this.pages = pages;
			// Gathers the product codes of every page and removes duplicates so each code appears
			// in the combo box once.
			List<string> strs = new List<string>();
			List<PageRecord5>.Enumerator enumerator = pages.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					PageRecord5 current = enumerator.Current;
					strs.AddRange(ProductQueries.GetProductCodes(current));
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
			strs = ListExtensions.DistinctStrings(strs);
			// InitializeComponent shows selectedDataGridView and hides hiddenDataTables; these
			// lines reverse that, because every grid RenderTables builds is placed in
			// hiddenDataTables.
			this.selectedDataGridView.Visible = false;
			this.parnumLabel.Visible = true;
			this.hiddenDataTables.Visible = true;
			this.hiddenDataTables.HorizontalScroll.Enabled = true;
			this.parnumComboBox.Visible = true;
			// The SelectedIndexChanged handler is already attached by InitializeComponent, so any
			// selection change caused by this binding runs the load.
			this.parnumComboBox.DataSource = strs;
			this.parnumComboBox.DisplayMember = "par_number";
			this.Text = Localizer.LookupTranslation("All Decos", false);
			this.parnumLabel.Text = Localizer.LookupTranslation("      Par#", false);
			MainForm5.EnableDoubleBuffering(this.decorderPanel);
			this.logo.Image = ResourceCache.LoadBitmap("AF7326BB", false, false) as Image;
			Color backColor = this.tableLayoutPanel1.BackColor = base.BackColor = ResourceCache.GetColor("#d7dee2");
			this.selectedDataGridView.BackgroundColor = backColor;
			this.selectedDataGridView.ColumnHeadersDefaultCellStyle.BackColor = AppState.GetCachedColor("#47a4c7");
			this.selectedDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
			this.selectedDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(Program.DefaultFont.FontFamily, 10f);
			GridHelper.LockSelection(this.selectedDataGridView);
			GridHelper.DisableColumnSorting(this.selectedDataGridView);
		}

		private void ParnumComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selection is acted on only when the index and item are both set.
			if (this.parnumComboBox.SelectedIndex > -1 && this.parnumComboBox.SelectedItem != null)
			{
				this.selectedTypeCode = this.parnumComboBox.SelectedItem.ToString();
				this.LoadAllTables();
			}
		}

		/// <summary>
		/// Rebuilds the three dictionaries for the current code, then redraws. Pass 0 fills
		/// primaryTables, pass 1 fills secondaryTables and pass 2 fills tertiaryTables, each using
		/// a different list of code conditions.
		/// </summary>
		private void LoadAllTables()
		{
			StatusPopup ticker = new StatusPopup();
			ticker.SetMessage(Localizer.LookupTranslation("Loading All decos...", false));
			// The popup is shown and DoEvents lets it paint before the UI thread blocks on the
			// queries below.
			ticker.Show();
			bool flag = ticker.Focus();
			ticker.BringToFront();
			Application.DoEvents();
			this.Cursor = Cursors.WaitCursor;
			// The field is overwritten with the converted code, and this converted value is what
			// gets spliced into the IN clause of each query.
			this.selectedTypeCode = TypeNameMapper.ToDisplayCode(this.selectedTypeCode);
			// The dictionaries are reset first, so a group that matches no page stays empty and
			// RenderTables skips it.
			this.primaryTables = new SortedDictionary<int, DataTable>();
			this.secondaryTables = new SortedDictionary<int, DataTable>();
			this.tertiaryTables = new SortedDictionary<int, DataTable>();
			for (int i = 0; i < 3; i++)
			{
				List<string> list = new List<string>();
				if (i == 0)
				{
					list = CodeTables.ExtendedCodes.ToList<string>();
				}
				if (i == 1)
				{
					list = CodeTables.PrimaryCodes.ToList<string>();
				}
				if (i == 2)
				{
					list = CodeTables.LegacyCode.ToList<string>();
				}
				List<PageRecord4> nums = new List<PageRecord4>();
				List<PageRecord5> pageList = new List<PageRecord5>();
				bool count = false;
				List<PageRecord5>.Enumerator enumerator = this.pages.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						PageRecord5 current = enumerator.Current;
						PageRecord4 num = new PageRecord4(current.DataAccess);
						// The code list is joined with OR, so each entry is a whole condition.
						// Single quotes in the page path are doubled to keep the string literal
						// intact.
						string str = string.Concat("SELECT RALLAFEN_FILENAME,PART_NUM,PART_NAME,OFFSET_WEIGHT,RALLAFEN_PART_DATE,RALLAFEN_PART_MODE,RALLAFEN_SOFTWARE,RALLAFEN_SOFTWARE_VERSION,RALLAFEN_INSTRUMENT,RALLAFEN_FAMILY_NAME,RALLAFEN_LIGHT1,RALLAFEN_LIGHT2 FROM PART_HEADER where RALLAFEN_FILENAME = '", (current.Path ?? string.Empty).Replace("'", "''"), "' AND (", string.Join(" OR ", list), ")  AND RALLAFEN_SYSTEM_TYPE in (", this.selectedTypeCode, ")");
						if (num.LoadBy(str, null))
						{
							count = true;
							nums.Add(num);
							pageList.Add(current);
						}
						else
						{
							// Adding null keeps nums index-aligned with pageList. For example,
							// with pages A, B and C where only B matches, nums becomes [null,
							// recordB, null].
							pageList.Add(current);
							nums.Add(null);
						}
					}
				}
				finally
				{
					((IDisposable)enumerator).Dispose();
				}
				// The dictionary for this pass is rebuilt only when at least one page matched;
				// otherwise it keeps the empty value from the reset above.
				bool flag1 = (i != 0 ? false : count);
				if (flag1)
				{
					this.primaryTables = ReportBuilder2.BuildTablesByKey(pageList, nums);
				}
				bool flag2 = (i != 1 ? false : count);
				if (flag2)
				{
					this.secondaryTables = ReportBuilder2.BuildTablesByKey(pageList, nums);
				}
				bool flag3 = (i != 2 ? false : count);
				if (flag3)
				{
					this.tertiaryTables = ReportBuilder2.BuildTablesByKey(pageList, nums);
				}
			}
			this.RenderTables();
			this.Cursor = Cursors.Default;
			ticker.Close();
		}

		/// <summary>
		/// Rewrites each numeric VALUE cell as formatted text. Null cells are skipped, and text
		/// that does not parse as a double is left unchanged.
		/// </summary>
		private void FormatValueColumn(DataGridView gridView)
		{
			IEnumerator enumerator = ((IEnumerable)gridView.Rows).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DataGridViewRow current = (DataGridViewRow)enumerator.Current;
					if (current.Cells["VALUE"].Value == null)
					{
						continue;
					}
					double num = 0;
					bool flag = double.TryParse(current.Cells["VALUE"].Value.ToString(), out num);
					if (flag)
					{
						current.Cells["VALUE"].Value = NumberFormatting.FormatValue(num);
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// Clears the panel and rebuilds every control from the three dictionaries. Primary grids
		/// go in a row at y=160 under a tile and two buttons. Secondary grids go 40 pixels below
		/// that row, and tertiary grids go 40 pixels below the secondary row. Each column is 350
		/// pixels wide.
		/// </summary>
		private void RenderTables()
		{
			this.hiddenDataTables.Controls.Clear();
			int num = 0;
			int x = 0;
			int y = 0;
			SortedDictionary<int, DataTable>.Enumerator enumerator = this.primaryTables.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DataTable value = enumerator.Current.Value;
					int num2 = -1;
					int num3 = 0;
					// HashSet.Add returns true only the first time a table is seen, so conversion
					// happens once per table.
					bool convertValues = this.convertedTables.Add(value);
					while (num3 < value.Rows.Count)
					{
						if (convertValues && value.Rows[num3]["VALUE"].ToString() != "")
						{
							value.Rows[num3]["VALUE"] = VolumeUnit.Normalize(value.Rows[num3]["VALUE"].ToString());
							value.Rows[num3]["VALUE"] = NumberFormatting.FormatValue(value.Rows[num3]["VALUE"].ToString());
						}
						// After the loop, num2 holds the value from the last row. TryParse sets it
						// to 0 when that row's value does not parse, and it stays -1 when the
						// table has no rows.
						bool flag = int.TryParse(value.Rows[num3]["Decorder_Row_Num"].ToString(), out num2);
						num3++;
					}
					// The tile is drawn only when a page with that id loads.
					PageRecord5 page = new PageRecord5((DataAccessBase)Program.PrimaryFlags);
					bool flag1 = page.LoadById(num2);
					if (flag1)
					{
						ColorTile tile = TilePager.CreateTile(page, true);
						tile.BackColor = this.BackColor;
						tile.Location = new Point(x, 0);
						tile.AutoScaleMode = AutoScaleMode.Dpi;
						tile.Height = 90;
						this.hiddenDataTables.Controls.Add(tile);
					}
					Button button = new Button();
					button.Text = "<";
					// The button's Name carries the column index, which the click handlers parse
					// back as the dictionary key. This relies on the keys running 0, 1, 2… in the
					// same order that enumeration visits them.
					button.Name = num.ToString();
					button.SetBounds(x, 100, 30, 30);
					button.Click += new EventHandler(this.MoveLeftButton_Click);
					this.hiddenDataTables.Controls.Add(button);
					Button button1 = new Button();
					button1.Text = ">";
					button1.Name = num.ToString();
					button1.SetBounds(x + 40, 100, 30, 30);
					button1.Click += new EventHandler(this.MoveRightButton_Click);
					this.hiddenDataTables.Controls.Add(button1);
					DataGridView dataGridView = new DataGridView();
					GridHelper.LoadDataTable(dataGridView, value);
					dataGridView.AutoSize = false;
					dataGridView.Location = new Point(x, 160);
					dataGridView.Margin = new Padding(0);
					dataGridView.Width = 350;
					this.hiddenDataTables.Controls.Add(dataGridView);
					// The extra row of height leaves room for the header. For example, 4 data rows
					// give 5 row heights.
					dataGridView.Height = dataGridView.RowTemplate.Height * (dataGridView.Rows.Count + 1);
					this.FormatValueColumn(dataGridView);
					dataGridView.Columns["VALUE"].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
					DataGridView dataGridView1 = GridStyles.StyleReadOnlyGrid(ref dataGridView, num);
					dataGridView.BackgroundColor = this.BackColor;
					num++;
					// The next column starts where this grid ends, so with a width of 350 the
					// third column starts at x=700. y ends as the bottom of the last grid placed.
					x = dataGridView.Location.X + dataGridView.Width;
					y = dataGridView.Location.Y + dataGridView.Height;
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
			// num4 starts at the bottom of the primary row, so when there are no secondary tables
			// the tertiary row sits directly under the primary row.
			int num4 = y;
			if (this.secondaryTables.Count > 0)
			{
				x = 0;
				enumerator = this.secondaryTables.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DataTable dataTable = enumerator.Current.Value;
						DataGridView dataGridView2 = new DataGridView();
						GridHelper.LoadDataTable(dataGridView2, dataTable);
						dataGridView2.AutoSize = false;
						dataGridView2.Location = new Point(x, y + 40);
						dataGridView2.Margin = new Padding(0);
						dataGridView2.Width = 350;
						this.hiddenDataTables.Controls.Add(dataGridView2);
						dataGridView2.Height = dataGridView2.RowTemplate.Height * (dataGridView2.Rows.Count + 1);
						this.FormatValueColumn(dataGridView2);
						if (dataGridView2.Columns.Contains("VALUE"))
						{
							dataGridView2.Columns["VALUE"].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
							DataGridView dataGridView3 = GridStyles.StyleReadOnlyGrid(ref dataGridView2, num);
						}
						dataGridView2.BackgroundColor = this.BackColor;
						x = dataGridView2.Location.X + dataGridView2.Width;
						num4 = dataGridView2.Location.Y + dataGridView2.Height;
					}
				}
				finally
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			if (this.tertiaryTables.Count > 0)
			{
				x = 0;
				enumerator = this.tertiaryTables.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DataTable dataTable1 = enumerator.Current.Value;
						DataGridView dataGridView4 = new DataGridView();
						// Tertiary tables are bound straight through DataSource and skip
						// FormatValueColumn, so only the column format string applies to their
						// VALUE cells.
						dataGridView4.DataSource = dataTable1;
						dataGridView4.AutoSize = false;
						dataGridView4.Location = new Point(x, num4 + 40);
						dataGridView4.Margin = new Padding(0);
						dataGridView4.Width = 350;
						this.hiddenDataTables.Controls.Add(dataGridView4);
						dataGridView4.Height = dataGridView4.RowTemplate.Height * (dataGridView4.Rows.Count + 1);
						if (dataGridView4.Columns.Contains("VALUE"))
						{
							dataGridView4.Columns["VALUE"].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
							DataGridView dataGridView5 = GridStyles.StyleReadOnlyGrid(ref dataGridView4, num);
						}
						dataGridView4.BackgroundColor = this.BackColor;
						x = dataGridView4.Location.X + dataGridView4.Width;
					}
				}
				finally
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			bool flag2 = this.Focus();
		}

		/// <summary>
		/// Moves a column one place right. The last column fails the bound check and only triggers
		/// a redraw.
		/// </summary>
		private void MoveRightButton_Click(object sender, EventArgs e)
		{
			int currentRowNum = int.Parse(((Button)sender).Name);
			if (currentRowNum < this.primaryTables.Count - 1)
			{
				// Swaps keys k and k+1: the entry at k is removed and re-added with k+1's table,
				// then k+1 is removed and re-added with the saved one. Clicking ">" on column 1 of
				// four therefore exchanges columns 1 and 2.
				DataTable item = this.primaryTables[currentRowNum];
				bool flag = this.primaryTables.Remove(currentRowNum);
				this.primaryTables.Add(currentRowNum, this.primaryTables[currentRowNum + 1]);
				bool flag1 = this.primaryTables.Remove(currentRowNum + 1);
				this.primaryTables.Add(currentRowNum + 1, item);
				// The secondary and tertiary dictionaries are swapped only when both keys exist,
				// because either group may have no table for a column.
				if (this.secondaryTables.Count > 0 && this.secondaryTables.ContainsKey(currentRowNum) && this.secondaryTables.ContainsKey(currentRowNum + 1))
				{
					item = this.secondaryTables[currentRowNum];
					bool flag2 = this.secondaryTables.Remove(currentRowNum);
					this.secondaryTables.Add(currentRowNum, this.secondaryTables[currentRowNum + 1]);
					bool flag3 = this.secondaryTables.Remove(currentRowNum + 1);
					this.secondaryTables.Add(currentRowNum + 1, item);
				}
				if (this.tertiaryTables.Count > 0 && this.tertiaryTables.ContainsKey(currentRowNum) && this.tertiaryTables.ContainsKey(currentRowNum + 1))
				{
					item = this.tertiaryTables[currentRowNum];
					bool flag4 = this.tertiaryTables.Remove(currentRowNum);
					this.tertiaryTables.Add(currentRowNum, this.tertiaryTables[currentRowNum + 1]);
					bool flag5 = this.tertiaryTables.Remove(currentRowNum + 1);
					this.tertiaryTables.Add(currentRowNum + 1, item);
				}
			}
			this.RenderTables();
		}

		/// <summary>
		/// The mirror of MoveRightButton_Click, swapping keys k and k-1. Column 0 cannot move left.
		/// </summary>
		private void MoveLeftButton_Click(object sender, EventArgs e)
		{
			int currentRowNum = int.Parse(((Button)sender).Name);
			if (currentRowNum > 0)
			{
				DataTable item = this.primaryTables[currentRowNum];
				bool flag = this.primaryTables.Remove(currentRowNum);
				this.primaryTables.Add(currentRowNum, this.primaryTables[currentRowNum - 1]);
				bool flag1 = this.primaryTables.Remove(currentRowNum - 1);
				this.primaryTables.Add(currentRowNum - 1, item);
				if (this.secondaryTables.Count > 0 && this.secondaryTables.ContainsKey(currentRowNum) && this.secondaryTables.ContainsKey(currentRowNum - 1))
				{
					item = this.secondaryTables[currentRowNum];
					bool flag2 = this.secondaryTables.Remove(currentRowNum);
					this.secondaryTables.Add(currentRowNum, this.secondaryTables[currentRowNum - 1]);
					bool flag3 = this.secondaryTables.Remove(currentRowNum - 1);
					this.secondaryTables.Add(currentRowNum - 1, item);
				}
				if (this.tertiaryTables.Count > 0 && this.tertiaryTables.ContainsKey(currentRowNum) && this.tertiaryTables.ContainsKey(currentRowNum - 1))
				{
					item = this.tertiaryTables[currentRowNum];
					bool flag4 = this.tertiaryTables.Remove(currentRowNum);
					this.tertiaryTables.Add(currentRowNum, this.tertiaryTables[currentRowNum - 1]);
					bool flag5 = this.tertiaryTables.Remove(currentRowNum - 1);
					this.tertiaryTables.Add(currentRowNum - 1, item);
				}
			}
			this.RenderTables();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout: a 100-pixel top row holding the logo, label and code combo box,
		/// and a fill area holding both selectedDataGridView and hiddenDataTables. It also attaches
		/// the combo box's selection handler that drives loading.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			this.decorderPanel = new Panel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.panel8 = new Panel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.datagridPanel = new Panel();
			this.selectedDataGridView = new DataGridView();
			this.hiddenDataTables = new Panel();
			this.topPanel = new Panel();
			this.parnumComboBox = new ComboBox();
			this.parnumLabel = new Label();
			this.logo = new PictureBox();
			this.decorderPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel8.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.datagridPanel.SuspendLayout();
			((ISupportInitialize)this.selectedDataGridView).BeginInit();
			this.topPanel.SuspendLayout();
			((ISupportInitialize)this.logo).BeginInit();
			base.SuspendLayout();
			this.decorderPanel.AutoScroll = true;
			this.decorderPanel.BackColor = Color.White;
			this.decorderPanel.Controls.Add(this.tableLayoutPanel1);
			this.decorderPanel.Dock = DockStyle.Fill;
			Panel panel = this.decorderPanel;
			Point point = new Point(0, 0);
			panel.Location = point;
			this.decorderPanel.Margin = new Padding(0);
			this.decorderPanel.Name = "decorderPanel";
			Panel panel1 = this.decorderPanel;
			Size size = new Size(1524, 750);
			panel1.Size = size;
			this.decorderPanel.TabIndex = 0;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1000f));
			this.tableLayoutPanel1.Controls.Add(this.panel8, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.topPanel, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			TableLayoutPanel tableLayoutPanel = this.tableLayoutPanel1;
			point = new Point(0, 0);
			tableLayoutPanel.Location = point;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			TableLayoutPanel tableLayoutPanel1 = this.tableLayoutPanel1;
			size = new Size(1524, 750);
			tableLayoutPanel1.Size = size;
			this.tableLayoutPanel1.TabIndex = 3;
			this.panel8.Controls.Add(this.tableLayoutPanel2);
			this.panel8.Dock = DockStyle.Fill;
			Panel panel2 = this.panel8;
			point = new Point(3, 103);
			panel2.Location = point;
			this.panel8.Name = "panel8";
			Panel panel3 = this.panel8;
			size = new Size(1518, 644);
			panel3.Size = size;
			this.panel8.TabIndex = 3;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel2.Controls.Add(this.datagridPanel, 0, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			TableLayoutPanel tableLayoutPanel2 = this.tableLayoutPanel2;
			point = new Point(0, 0);
			tableLayoutPanel2.Location = point;
			this.tableLayoutPanel2.Margin = new Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			TableLayoutPanel tableLayoutPanel3 = this.tableLayoutPanel2;
			size = new Size(1518, 644);
			tableLayoutPanel3.Size = size;
			this.tableLayoutPanel2.TabIndex = 0;
			this.datagridPanel.AutoScroll = true;
			this.datagridPanel.Controls.Add(this.selectedDataGridView);
			this.datagridPanel.Controls.Add(this.hiddenDataTables);
			this.datagridPanel.Dock = DockStyle.Fill;
			Panel panel4 = this.datagridPanel;
			point = new Point(0, 0);
			panel4.Location = point;
			this.datagridPanel.Margin = new Padding(0);
			this.datagridPanel.Name = "datagridPanel";
			Panel panel5 = this.datagridPanel;
			size = new Size(1518, 624);
			panel5.Size = size;
			this.datagridPanel.TabIndex = 0;
			this.selectedDataGridView.AllowUserToAddRows = false;
			this.selectedDataGridView.AllowUserToDeleteRows = false;
			this.selectedDataGridView.AllowUserToResizeColumns = false;
			this.selectedDataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle.BackColor = Color.FromArgb(234, 234, 234);
			this.selectedDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.selectedDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.selectedDataGridView.BackgroundColor = Color.White;
			this.selectedDataGridView.BorderStyle = BorderStyle.None;
			this.selectedDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
			this.selectedDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			this.selectedDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = Color.White;
			dataGridViewCellStyle1.Font = new Font("Verdana", 9f);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.Padding = new Padding(10, 0, 0, 0);
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.selectedDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.selectedDataGridView.ColumnHeadersHeight = 37;
			this.selectedDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.selectedDataGridView.Cursor = Cursors.Default;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Verdana", 9f);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.selectedDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.selectedDataGridView.Dock = DockStyle.Fill;
			this.selectedDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.selectedDataGridView.EnableHeadersVisualStyles = false;
			DataGridView location = this.selectedDataGridView;
			point = new Point(0, 0);
			location.Location = point;
			this.selectedDataGridView.Margin = new Padding(0);
			this.selectedDataGridView.MultiSelect = false;
			this.selectedDataGridView.Name = "selectedDataGridView";
			this.selectedDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.selectedDataGridView.RowHeadersVisible = false;
			this.selectedDataGridView.RowHeadersWidth = 51;
			this.selectedDataGridView.RowTemplate.DividerHeight = 1;
			this.selectedDataGridView.RowTemplate.Height = 40;
			this.selectedDataGridView.RowTemplate.ReadOnly = true;
			this.selectedDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			DataGridView dataGridView = this.selectedDataGridView;
			size = new Size(1518, 624);
			dataGridView.Size = size;
			this.selectedDataGridView.TabIndex = 5;
			this.hiddenDataTables.AutoScroll = true;
			this.hiddenDataTables.Dock = DockStyle.Fill;
			Panel panel6 = this.hiddenDataTables;
			point = new Point(0, 0);
			panel6.Location = point;
			this.hiddenDataTables.Margin = new Padding(0);
			this.hiddenDataTables.Name = "hiddenDataTables";
			Panel panel7 = this.hiddenDataTables;
			size = new Size(1518, 624);
			panel7.Size = size;
			this.hiddenDataTables.TabIndex = 6;
			this.hiddenDataTables.Visible = false;
			this.topPanel.Controls.Add(this.parnumComboBox);
			this.topPanel.Controls.Add(this.parnumLabel);
			this.topPanel.Controls.Add(this.logo);
			this.topPanel.Dock = DockStyle.Fill;
			Panel panel8 = this.topPanel;
			point = new Point(0, 0);
			panel8.Location = point;
			this.topPanel.Margin = new Padding(0);
			this.topPanel.Name = "topPanel";
			Panel panel9 = this.topPanel;
			size = new Size(1524, 100);
			panel9.Size = size;
			this.topPanel.TabIndex = 5;
			this.parnumComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.parnumComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.parnumComboBox.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.parnumComboBox.FormattingEnabled = true;
			ComboBox comboBox = this.parnumComboBox;
			point = new Point(784, 13);
			comboBox.Location = point;
			this.parnumComboBox.Name = "parnum_comboBox";
			ComboBox comboBox1 = this.parnumComboBox;
			size = new Size(185, 24);
			comboBox1.Size = size;
			this.parnumComboBox.TabIndex = 3;
			this.parnumComboBox.Visible = false;
			this.parnumComboBox.SelectedIndexChanged += new EventHandler(this.ParnumComboBox_SelectedIndexChanged);
			this.parnumLabel.AutoSize = true;
			this.parnumLabel.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.parnumLabel.ForeColor = SystemColors.ControlText;
			Label label = this.parnumLabel;
			point = new Point(591, 16);
			label.Location = point;
			this.parnumLabel.Name = "Text";
			Label label1 = this.parnumLabel;
			size = new Size(124, 16);
			label1.Size = size;
			this.parnumLabel.TabIndex = 4;
			this.parnumLabel.Text = "      Par#";
			this.parnumLabel.Visible = false;
			this.logo.Dock = DockStyle.Top;
			this.logo.ErrorImage = null;
			PictureBox pictureBox = this.logo;
			point = new Point(0, 0);
			pictureBox.Location = point;
			this.logo.Margin = new Padding(0);
			this.logo.Name = "logo";
			PictureBox pictureBox1 = this.logo;
			size = new Size(1524, 103);
			pictureBox1.Size = size;
			this.logo.TabIndex = 44;
			this.logo.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoScroll = true;
			this.AutoScrollMinSize = new Size(1024, 750);
			this.ClientSize = new Size(1541, 733);
			base.Controls.Add(this.decorderPanel);
			this.Font = new Font("Verdana", 9f);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "allFormulasForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "AllformulasFrm";
			this.WindowState = FormWindowState.Maximized;
			this.decorderPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.datagridPanel.ResumeLayout(false);
			((ISupportInitialize)this.selectedDataGridView).EndInit();
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			((ISupportInitialize)this.logo).EndInit();
			base.ResumeLayout(false);
		}
	}
}
