/*
 * Shows a read-only window of lookup results for a key text and a value text, and hands a picked
 * row back to the main form. The constructor stores both texts and the optional main form before
 * the designer builds the controls, then fills and styles them. On Load the form runs one query
 * with both texts. For each result row it cleans and trims text columns, then runs a second query
 * for that row's id and turns the detail rows into a multi-line label cell. Clicking a row sends
 * its id to the main form's filter, runs the main search there and closes this window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    internal class SearchResultsForm : Form
    {

        /// <summary>
        /// Optional owner that receives the clicked id; when null, row clicks change nothing and
        /// the window stays open.
        /// </summary>
        private MainForm5 mainForm;
        private IContainer components;
        private Panel contentPanel;
        private TableLayoutPanel mainLayout;
        private Panel headerPanel;
        private PictureBox headerPictureBox;
        private Panel gridPanel;
        private TableLayoutPanel filterLayout;
        private TableLayoutPanel fieldsLayout;
        private Label keyLabel;
        /// <summary>
        /// Read-only display of the key text; it is filled in the constructor, after
        /// InitializeComponent has created it.
        /// </summary>
        internal TextBox keyTextBox;
        private Label valueLabel;
        internal TextBox valueTextBox;
        private DataGridView resultsGrid;

        /// <summary>
        /// The two search texts are kept for the Load handler, which sends them with both the main
        /// query and each per-row detail query.
        /// </summary>
        private string keyText = "";
        private string valueText = "";

        /// <summary>
        /// Fields must be set before InitializeComponent, and controls can only be filled after it.
        /// The translated label texts replace the designer's default texts, and the header styling
        /// here overrides the header style the designer set.
        /// </summary>
        internal SearchResultsForm(string keyText, string valueText, 
            MainForm5 mainForm = null)
        {
            this.mainForm = mainForm;
            this.keyText = keyText;
            this.valueText = valueText;

            InitializeComponent();

            valueTextBox.Text = this.valueText;
            keyTextBox.Text = this.keyText;
            valueLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            keyLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);

            MainForm5.EnableDoubleBuffering(contentPanel);

            headerPictureBox.Image = (Image)ResourceCache.LoadBitmap(StringTable.Resolve(174889), false, false);
            resultsGrid.BackgroundColor = ResourceCache.GetColor(StringTable.Resolve(1041));
            resultsGrid.ColumnHeadersDefaultCellStyle.BackColor = AppState.GetCachedColor(StringTable.Resolve(26467));
            resultsGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            resultsGrid.ColumnHeadersDefaultCellStyle.Font = new Font(Program.DefaultFont.FontFamily, 10);
            resultsGrid.EnableHeadersVisualStyles = false;
            resultsGrid.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;

            GridHelper.LockSelection(resultsGrid);
        }

        /// <summary>
        /// Does all data work before the form is first shown; the grid is only bound when the main
        /// query returns at least one row, so an empty result leaves a blank grid.
        /// </summary>
        private void SearchResultsForm_Load(object sender, EventArgs e)
        {
            // The value text is sent with a fixed suffix appended; the same two entries are
            // rebuilt for each detail query below.
            var parameters = new Dictionary<string, string>
            {
                { StringTable.Resolve(1249), keyText },
                { StringTable.Resolve(1325),
                    valueText + StringTable.Resolve(65944) }
            };

            var query = StringTable.Resolve(172984);


            var resultTable = Program.PrimaryFlags.Query(
                query, parameters);


            // Adds an empty column to the result table; the loop below fills it with the built
            // label text for each row.
            resultTable.Columns.Add(StringTable.Resolve(174098));


            // Each key, found after a fixed prefix in a detail row's text, is rewritten to its
            // value between two fixed markers. The label table below is then matched against the
            // rewritten text.
            var subjectReplacements = new Dictionary<string, string>
                {
                    { StringTable.Resolve(174103), StringTable.Resolve(127081) },
                    { StringTable.Resolve(17040), StringTable.Resolve(52444) },
                    { StringTable.Resolve(174106), StringTable.Resolve(174109) },
                    { StringTable.Resolve(174112), StringTable.Resolve(10530) },
                    { StringTable.Resolve(174115), StringTable.Resolve(1623) },
                    { StringTable.Resolve(174118), StringTable.Resolve(126371) },
                    { StringTable.Resolve(10503), StringTable.Resolve(17370) },
                    { StringTable.Resolve(174121), StringTable.Resolve(17046) }
                };

            var subjectLabels = new Dictionary<string, string>
                {
                    { StringTable.Resolve(127081), StringTable.Resolve(174124) },
                    { StringTable.Resolve(17373), StringTable.Resolve(174169) },
                    { StringTable.Resolve(52444), StringTable.Resolve(174196) },
                    { StringTable.Resolve(108592), StringTable.Resolve(174225) },
                    { StringTable.Resolve(17370), StringTable.Resolve(174252) },
                    { StringTable.Resolve(174109), StringTable.Resolve(174287) },
                    { StringTable.Resolve(10530), StringTable.Resolve(174340) },
                    { StringTable.Resolve(1623), StringTable.Resolve(174391) },
                    { StringTable.Resolve(126371), StringTable.Resolve(174420) },
                    { StringTable.Resolve(17046), StringTable.Resolve(174451) }
                };

            // Changes are written back into the bound DataTable, so the grid shows the cleaned
            // values.
            foreach (DataRow row in resultTable.Rows)
            {
                // One substring is replaced by a separator, and the text is split on that
                // separator. If there are more than 20 pieces, the first 20 are kept and a suffix
                // is added, so 25 pieces become 20 plus the suffix.
                var title = row[StringTable.Resolve(174476)].ToString().Replace(
                    StringTable.Resolve(33051), StringTable.Resolve(47810));
                var split_SECTION_TITLE = title.Split(
                    new string[] { StringTable.Resolve(47810) }, StringSplitOptions.None);
                if (split_SECTION_TITLE.Length > 20)
                {
                    title = String.Join(StringTable.Resolve(47810),
                        split_SECTION_TITLE.Take(20).ToList()) + StringTable.Resolve(7599);
                }
                row[StringTable.Resolve(174476)] = title;


                // This column and the next get the same replacement but no truncation.
                row[StringTable.Resolve(174489)] =
                    row[StringTable.Resolve(174489)].ToString().Replace(
                        StringTable.Resolve(33051), StringTable.Resolve(47810));


                row[StringTable.Resolve(174538)] =
                    row[StringTable.Resolve(174538)].ToString().Replace(
                        StringTable.Resolve(33051), StringTable.Resolve(47810));


                var tableId = Convert.ToString(
                    row[StringTable.Resolve(1258)]).Trim();

                // A fresh dictionary is needed for each row, because adding the id key a second
                // time to the same dictionary would throw.
                parameters = new Dictionary<string, string>
                    {
                        { StringTable.Resolve(1249), keyText },
                        { StringTable.Resolve(1325),
                            valueText + StringTable.Resolve(65944) }
                    };
                parameters.Add(StringTable.Resolve(18319), tableId);

                var detailTable = Program.PrimaryFlags.Query(
                    StringTable.Resolve(174557), parameters);

                // A SortedDictionary removes duplicate labels across all detail rows and yields
                // them ordered by key, not in the order they were found.
                var labels = new SortedDictionary<string, string>();

                foreach (DataRow detailRow in detailTable.Rows)
                {
                    // Replacements run before the label check, so a label is found only if its
                    // marked form is already present or was produced here.
                    foreach (var pair in subjectReplacements)
                    {
                        detailRow[StringTable.Resolve(51326)] =
                            Convert.ToString(detailRow[StringTable.Resolve(51326)]).Replace(
                            StringTable.Resolve(14780) + pair.Key,
                            StringTable.Resolve(47825) + pair.Value + StringTable.Resolve(38755));
                    }
                    foreach (var pair in subjectLabels)
                    {
                        if (Convert.ToString(detailRow[StringTable.Resolve(51326)]).Contains(
                            StringTable.Resolve(47825) + pair.Key + StringTable.Resolve(38755)))
                        {
                            if (!labels.ContainsKey(pair.Key))
                            {
                                labels.Add(pair.Key, pair.Value);
                            }
                        }
                    }

                    // A detail row whose text has no closing marker at all adds one fallback
                    // label, at most once per result row.
                    if (!Convert.ToString(detailRow[StringTable.Resolve(51326)]).Contains(
                        StringTable.Resolve(38755)))
                    {
                        if (!labels.ContainsKey(StringTable.Resolve(174733)))
                        {
                            labels.Add(StringTable.Resolve(174733),
                                StringTable.Resolve(174740));
                        }
                    }
                }

                // Labels are joined with newlines, so two labels produce two lines in one cell,
                // which the wrapping and all-cell row autosize below show in full.
                var labelText = "";
                foreach (var item in labels)
                {
                    if (labelText != "")
                    {
                        labelText += Environment.NewLine;
                    }
                    labelText += item.Value;
                }

                row[StringTable.Resolve(174098)] =
                    labelText;
            }

            if (resultTable.Rows.Count > 0)
            {
                resultsGrid.DataSource = resultTable;
                resultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Columns were already generated when DataSource was set, so each column named
                // below must exist in the result table or its indexer returns null.
                resultsGrid.AutoGenerateColumns = false;
                resultsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                resultsGrid.Columns[StringTable.Resolve(1308)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(3104), false);
                // Fill weights are relative: a weight-14 column gets three and a half times the
                // width of the weight-4 column.
                resultsGrid.Columns[StringTable.Resolve(1308)].FillWeight = 10f;
                resultsGrid.Columns[StringTable.Resolve(1299)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(1299), false);
                resultsGrid.Columns[StringTable.Resolve(1299)].FillWeight = 4f;
                resultsGrid.Columns[StringTable.Resolve(1258)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(1258), false);
                resultsGrid.Columns[StringTable.Resolve(1258)].FillWeight = 5f;
                resultsGrid.Columns[StringTable.Resolve(1290)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(1290), false);
                resultsGrid.Columns[StringTable.Resolve(1290)].FillWeight = 5f;
                resultsGrid.Columns[StringTable.Resolve(128607)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(2965), false);
                resultsGrid.Columns[StringTable.Resolve(128607)].FillWeight = 5f;
                resultsGrid.Columns[StringTable.Resolve(174098)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(174757), true);
                resultsGrid.Columns[StringTable.Resolve(174098)].FillWeight = 10f;
                resultsGrid.Columns[StringTable.Resolve(174098)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                resultsGrid.Columns[StringTable.Resolve(174476)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(174476), false);
                resultsGrid.Columns[StringTable.Resolve(174476)].FillWeight = 14f;
                resultsGrid.Columns[StringTable.Resolve(174476)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                resultsGrid.Columns[StringTable.Resolve(174489)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(144535), false);
                resultsGrid.Columns[StringTable.Resolve(174489)].FillWeight = 13f;
                resultsGrid.Columns[StringTable.Resolve(174489)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                resultsGrid.Columns[StringTable.Resolve(174538)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(21916), false);
                resultsGrid.Columns[StringTable.Resolve(174538)].FillWeight = 10f;
                resultsGrid.Columns[StringTable.Resolve(174538)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
        }

        /// <summary>
        /// A row index of -1 is the header row, so header clicks are ignored.
        /// </summary>
        private void ResultsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;
            if (rowIndex > -1)
            {
                // The id is trimmed and upper-cased before it goes to the main form; an empty id
                // does nothing.
                var selectedId = resultsGrid.Rows[rowIndex].Cells[StringTable.Resolve(1258)].Value.ToString().Trim().ToUpper();

                if (selectedId != "")
                {
                    if (mainForm != null)
                    {
                        // The main form is brought forward and reset before its filter text is
                        // set, so the new filter is the last change before RunSearch; this window
                        // closes only after the search has been started.
                        mainForm.Activate();
                        var focused = mainForm.Focus();
                        mainForm.BringToFront();
                        mainForm.ResetView(null, null);
                        mainForm.ResetForm(null, null);
                        mainForm.FilterTextBox.Text = selectedId;
                        var searched = mainForm.RunSearch();
                        Close();
                    }
                }
            }
        }



        /// <summary>
        /// Releases the designer's component container when one was created, then lets the base
        /// Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: a 100-pixel header row, a 42-pixel row for the two read-only fields,
        /// and a grid filling the rest. The grid selects whole rows, allows no editing, adding,
        /// deleting, resizing or clipboard copy, and its CellClick is wired to the handler above.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.contentPanel = new Panel();
            this.mainLayout = new TableLayoutPanel();
            this.gridPanel = new Panel();
            this.resultsGrid = new DataGridView();
            this.headerPanel = new Panel();
            this.headerPictureBox = new PictureBox();
            this.filterLayout = new TableLayoutPanel();
            this.fieldsLayout = new TableLayoutPanel();
            this.keyLabel = new Label();
            this.keyTextBox = new TextBox();
            this.valueLabel = new Label();
            this.valueTextBox = new TextBox();
            this.contentPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
            this.filterLayout.SuspendLayout();
            this.fieldsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.BackColor = Color.White;
            this.contentPanel.Controls.Add(this.mainLayout);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new Point(0, 0);
            this.contentPanel.Margin = new Padding(0);
            this.contentPanel.Name = StringTable.Resolve(462);
            this.contentPanel.Size = new Size(1212, 733);
            this.contentPanel.TabIndex = 0;
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(
                new ColumnStyle());
            this.mainLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 20F));
            this.mainLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 20F));
            this.mainLayout.Controls.Add(this.gridPanel, 0, 2);
            this.mainLayout.Controls.Add(this.headerPanel, 0, 0);
            this.mainLayout.Controls.Add(this.filterLayout, 0, 1);
            this.mainLayout.Dock = DockStyle.Fill;
            this.mainLayout.Location = new Point(0, 0);
            this.mainLayout.Name = StringTable.Resolve(563);
            this.mainLayout.RowCount = 3;
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.mainLayout.RowStyles.Add(new RowStyle(
                SizeType.Absolute, 42F));
            this.mainLayout.RowStyles.Add(new RowStyle(
                SizeType.Percent, 100F));
            this.mainLayout.Size = new Size(1212, 733);
            this.mainLayout.TabIndex = 3;
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.resultsGrid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(3, 145);
            this.gridPanel.Name = StringTable.Resolve(161279);
            this.gridPanel.Size = new Size(1206, 585);
            this.gridPanel.TabIndex = 3;
            // 
            // resultsGrid
            // 
            this.resultsGrid.AllowUserToAddRows = false;
            this.resultsGrid.AllowUserToDeleteRows = false;
            this.resultsGrid.AllowUserToResizeColumns = false;
            this.resultsGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(
                (int)(((byte)(234)))
                , (int)(((byte)(234)))
                , (int)(((byte)(234))));
            this.resultsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.resultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.resultsGrid.BackgroundColor = Color.White;
            this.resultsGrid.BorderStyle = BorderStyle.None;
            this.resultsGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.resultsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.resultsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.resultsGrid.ColumnHeadersHeight = 37;
            this.resultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.
                DisableResizing;
            this.resultsGrid.Cursor = Cursors.Hand;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.resultsGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.resultsGrid.Dock = DockStyle.Fill;
            this.resultsGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.resultsGrid.EnableHeadersVisualStyles = false;
            this.resultsGrid.Location = new Point(0, 0);
            this.resultsGrid.Margin = new Padding(0);
            this.resultsGrid.MultiSelect = false;
            this.resultsGrid.Name = StringTable.Resolve(174792);
            this.resultsGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.resultsGrid.RowHeadersVisible = false;
            this.resultsGrid.RowHeadersWidth = 51;
            this.resultsGrid.RowTemplate.Height = 37;
            this.resultsGrid.RowTemplate.ReadOnly = true;
            this.resultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.resultsGrid.Size = new Size(1206, 585);
            this.resultsGrid.TabIndex = 5;
            this.resultsGrid.
                CellClick += new DataGridViewCellEventHandler(this.ResultsGrid_CellClick);
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.headerPictureBox);
            this.headerPanel.Dock = DockStyle.Fill;
            this.headerPanel.Location = new Point(0, 0);
            this.headerPanel.Margin = new Padding(0);
            this.headerPanel.Name = StringTable.Resolve(6545);
            this.headerPanel.Size = new Size(1212, 100);
            this.headerPanel.TabIndex = 5;
            // 
            // headerPictureBox
            // 
            this.headerPictureBox.Dock = DockStyle.Top;
            this.headerPictureBox.ErrorImage = null;
            this.headerPictureBox.Location = new Point(0, 0);
            this.headerPictureBox.Margin = new Padding(0);
            this.headerPictureBox.Name = StringTable.Resolve(964);
            this.headerPictureBox.Padding = new Padding(26, 0, 0, 0);
            this.headerPictureBox.Size = new Size(1212, 140);
            this.headerPictureBox.TabIndex = 44;
            this.headerPictureBox.TabStop = false;
            // 
            // filterLayout
            // 
            this.filterLayout.ColumnCount = 2;
            this.filterLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Percent, 100F));
            this.filterLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 113F));
            this.filterLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 20F));
            this.filterLayout.Controls.Add(this.fieldsLayout, 0, 0);
            this.filterLayout.Dock = DockStyle.Fill;
            this.filterLayout.Location = new Point(0, 100);
            this.filterLayout.Margin = new Padding(0);
            this.filterLayout.Name = StringTable.Resolve(5754);
            this.filterLayout.RowCount = 1;
            this.filterLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.filterLayout.Size = new Size(1212, 42);
            this.filterLayout.TabIndex = 6;
            // 
            // fieldsLayout
            // 
            this.fieldsLayout.BackColor = Color.White;
            this.fieldsLayout.ColumnCount = 6;
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 122F));
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 120F));
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 23F));
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 120F));
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 159F));
            this.fieldsLayout.ColumnStyles.Add(
                new ColumnStyle(SizeType.Percent, 100F));
            this.fieldsLayout.Controls.Add(this.keyLabel, 0, 1);
            this.fieldsLayout.Controls.Add(this.keyTextBox, 1, 1);
            this.fieldsLayout.Controls.Add(this.valueLabel, 3, 1);
            this.fieldsLayout.Controls.Add(this.valueTextBox, 4, 1);
            this.fieldsLayout.Dock = DockStyle.Top;
            this.fieldsLayout.Location = new Point(3, 3);
            this.fieldsLayout.MinimumSize = new Size(583, 0);
            this.fieldsLayout.Name = StringTable.Resolve(7936);
            this.fieldsLayout.RowCount = 2;
            this.fieldsLayout.RowStyles.Add(new RowStyle(
                SizeType.Absolute, 5F));
            this.fieldsLayout.RowStyles.Add(new RowStyle(
                SizeType.Percent, 100F));
            this.fieldsLayout.RowStyles.Add(new RowStyle(
                SizeType.Absolute, 20F));
            this.fieldsLayout.Size = new Size(1093, 36);
            this.fieldsLayout.TabIndex = 3;
            // 
            // keyLabel
            // 
            this.keyLabel.Dock = DockStyle.Fill;
            this.keyLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.keyLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.keyLabel.Location = new Point(0, 5);
            this.keyLabel.Margin = new Padding(0);
            this.keyLabel.Name = StringTable.Resolve(31486);
            this.keyLabel.Size = new Size(122, 31);
            this.keyLabel.TabIndex = 88;
            this.keyLabel.Text = StringTable.Resolve(7998);
            this.keyLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // keyTextBox
            // 
            this.keyTextBox.BackColor = Color.White;
            this.keyTextBox.Dock = DockStyle.Fill;
            this.keyTextBox.Location = new Point(125, 8);
            this.keyTextBox.Name = StringTable.Resolve(26061);
            this.keyTextBox.ReadOnly = true;
            this.keyTextBox.Size = new Size(114, 22);
            this.keyTextBox.TabIndex = 26;
            // 
            // valueLabel
            // 
            this.valueLabel.Dock = DockStyle.Fill;
            this.valueLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.valueLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.valueLabel.Location = new Point(265, 5);
            this.valueLabel.Margin = new Padding(0);
            this.valueLabel.Name = StringTable.Resolve(8040);
            this.valueLabel.Size = new Size(120, 31);
            this.valueLabel.TabIndex = 89;
            this.valueLabel.Text = StringTable.Resolve(8069);
            this.valueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // valueTextBox
            // 
            this.valueTextBox.BackColor = Color.White;
            this.valueTextBox.Dock = DockStyle.Top;
            this.valueTextBox.Location = new Point(388, 8);
            this.valueTextBox.Name = StringTable.Resolve(26148);
            this.valueTextBox.ReadOnly = true;
            this.valueTextBox.Size = new Size(153, 22);
            this.valueTextBox.TabIndex = 27;
            // 
            // SearchResultsForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1212, 733);
            this.Controls.Add(this.contentPanel);
            this.Font = new Font(StringTable.Resolve(335), 9F);
            this.MinimumSize = new Size(1198, 726);
            this.Name = StringTable.Resolve(174835);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(174866);
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.SearchResultsForm_Load);
            this.contentPanel.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
            this.filterLayout.ResumeLayout(false);
            this.fieldsLayout.ResumeLayout(false);
            this.fieldsLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
