/*
 * Shows the details of one PageRecord5 in one of two modes, picked by the constructor flag. In
 * normal mode the Load handler fills resultGrid with the records from ItemRepository.GetItemsByIds
 * and adds a colour swatch column. Double-clicking a row or pressing the view button loads that
 * row's record into SelectedRecord and then runs the caller's callback. In compare mode the
 * constructor asks for a PageRecord4 through TableChooserForm, LoadComparisonTables queries the
 * before, after and failed table sets, and RenderComparisonTables builds generated grids inside
 * comparePanel. Those three sorted dictionaries, selectedEntity and convertedTables are shared by
 * the loader, the renderer and the up/down buttons, which swap neighbouring entries and re-render
 * everything.
 */
using App;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace App{
    internal class ResultForm : Form
    {

        #region 변수 선언

        /// <summary>
        /// The record the form describes. It is set once in the constructor and read by every
        /// loader, and its DataAccess is reused to load the tile and selected records.
        /// </summary>
        PageRecord5 sourceRecord;
        /// <summary>
        /// Set by SelectRow only when the clicked row's id parses as an integer; otherwise it keeps
        /// its earlier value, which may be null.
        /// </summary>
        internal PageRecord5 SelectedRecord;

        /// <summary>
        /// Join text for the project and item name boxes; LoadPageNames resolves the same table
        /// entry itself.
        /// </summary>
        private String separator = StringTable.Resolve(10539);

        private Boolean compareMode = false;
        /// <summary>
        /// LoadComparisonTables rewrites its Kind in place before each query. After a load, Kind
        /// holds the value used for the last query, and RenderComparisonTables reads that value for
        /// its labels and for deciding whether the failed section appears.
        /// </summary>
        private PageRecord4 selectedEntity = null;

        private DataTable summaryTable = new DataTable();

        /// <summary>
        /// Keyed by display position. The move buttons treat a grid's position as its key, so the
        /// keys must run 0, 1, 2… with no gaps for the swaps to find their neighbours.
        /// </summary>
        SortedDictionary<int, DataTable> beforeTables = new SortedDictionary<int, DataTable>();  //복원전 DATA TABLE
        SortedDictionary<int, DataTable> afterTables = new SortedDictionary<int, DataTable>();  //복원후 DATA TABLE

        /// <summary>
        /// Filled only when the last-code branch of LoadComparisonTables runs; the other branches
        /// leave it empty.
        /// </summary>
        SortedDictionary<int, DataTable> failedTables = new SortedDictionary<int, DataTable>();  //복원 실패 DATA TABLE

        /// <summary>
        /// HashSet.Add returns true only for a table object not yet in the set. Each table's mass
        /// column is therefore converted once, even though every move button click re-runs the
        /// render loop over the same tables.
        /// </summary>
        HashSet<DataTable> convertedTables = new HashSet<DataTable>();

        /// <summary>
        /// May be null; DetailBox_Click passes null for the compare form it opens, so SelectRow
        /// checks before invoking.
        /// </summary>
        Action onRecordSelected;

        private IContainer components;
        private Panel mainPanel;
        private TableLayoutPanel layoutMain;
        internal TableLayoutPanel NavigationBar;
        internal Panel AccentLeft;
        internal Panel AccentRight;
        private Panel accentInner;
        private Panel buttonPanel;
        internal Button CloseButton;
        internal Panel TitlePanel;
        private TextBox projectsBox;
        private Panel projectsHeaderPanel;
        private Label projectsLabel;
        private Panel notesPanel;
        private RichTextBox notesBox;
        private Panel notesHeaderPanel;
        private Label notesLabel;
        private Panel itemsPanel;
        private TextBox itemsBox;
        private Panel itemsHeaderPanel;
        private Label itemsLabel;
        internal Panel LinksPanel;
        private TextBox linksBox;
        private Panel linksHeaderPanel;
        private Label linksLabel;
        internal Panel AccentMiddle;
        private Panel contentPanel;
        private Panel headerPanel;
        private PictureBox bannerPicture;
        private TableLayoutPanel infoLayout;
        private Label dateLabel;
        private Label titleLabel;
        private TableLayoutPanel codeLayout;
        internal TextBox CodeBox;
        private Label codeLabel;
        internal TextBox IdBox;
        internal TextBox TitleBox;
        private TableLayoutPanel idLayout;
        private Label idLabel;
        internal TextBox DateBox;
        private Label countLabel;
        internal TextBox CountBox;
        private TableLayoutPanel gridLayout;
        private Panel gridPanel;
        private DataGridView resultGrid;
        internal PictureBox DetailBox;
        private Panel comparePanel;
        private Label entityLabel;
        private ComboBox entityComboBox;
        internal Button ViewButton;
        #endregion

        /// <summary>
        /// InitializeComponent has to run before any control is touched, so the callback, record
        /// and mode are stored first and the controls are filled afterwards. In compare mode, if
        /// the chooser returns no entity the form closes and the rest of the constructor is
        /// skipped. DetailBox_Click and the Load handler both check IsDisposed to cope with that
        /// early exit.
        /// </summary>
        internal ResultForm(PageRecord5 record, String notesText, Boolean compareMode, Action recordSelected)
        {
            onRecordSelected = recordSelected;

            this.sourceRecord = record;

            this.compareMode = compareMode;

            InitializeComponent();

            notesBox.Text = notesText;

            if (this.compareMode)
            {
                // The same list feeds the chooser and the combo box, so the chosen entity can be
                // matched as SelectedItem when it is one of these objects.
                List<PageRecord4> entities = ItemRepository.GetEntityRecords(Program.PrimaryFlags, record);
                TableChooserForm chooser = new TableChooserForm(entities);
                selectedEntity = chooser.GetSelectedChoice();
                if (selectedEntity == null)
                {
                    Close();
                    return;
                }

                // Compare mode swaps the single result grid for the scrollable panel that
                // RenderComparisonTables fills. Both are docked Fill in gridPanel, so only
                // visibility decides which one shows.
                resultGrid.Visible = false;
                entityLabel.Visible = true;
                comparePanel.Visible = true;
                comparePanel.HorizontalScroll.Enabled = true;

                entityComboBox.Visible = true;
                entityComboBox.DataSource = entities;
                entityComboBox.DisplayMember = StringTable.Resolve(182868);
                if (selectedEntity != null)
                {
                    entityComboBox.SelectedItem = selectedEntity;
                }
                // The handler is attached only after DataSource and SelectedItem are set. Setting
                // them raises SelectedIndexChanged, and attaching first would start a second full
                // table load from inside the constructor.
                entityComboBox.SelectedIndexChanged += EntityComboBox_SelectedIndexChanged;

                Text = Localizer.LookupTranslation(StringTable.Resolve(1555), false);
                entityLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(1592), false);

                // A compare form never offers the button that opens another compare form.
                DetailBox.Visible = false;
            }
            else
            {
                // Normal mode offers the compare button only when the record reports multiple
                // pages.
                DetailBox.Visible = record.HasMultiplePages();
            }

            idLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8144), false);
            dateLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(26688), false);
            countLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            titleLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);
            codeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(2965), false);
            projectsLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(188682), false);
            notesLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(188731), false);
            itemsLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(174476), false);
            linksLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(26931), false);


            //타이틀 달기
            MainForm5.EnableDoubleBuffering(mainPanel);
            bannerPicture.Image = ResourceCache.LoadBitmap(StringTable.Resolve(174889), false, false);

            // The chained assignment gives the grid background, info layout, panels and form one
            // shared colour.
            resultGrid.BackgroundColor = infoLayout.BackColor =
                mainPanel.BackColor = layoutMain.BackColor = this.BackColor = ResourceCache.GetColor(StringTable.Resolve(1041));
            resultGrid.ColumnHeadersDefaultCellStyle.BackColor = AppState.GetCachedColor(StringTable.Resolve(26467));
            resultGrid.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            resultGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Program.DefaultFont.FontFamily, 10f);

            GridHelper.LockSelection(resultGrid);

            CloseButton.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27969));
            DetailBox.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27401));
            ViewButton.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27950));
            ButtonStyling.ApplyFlatStyle(new Button[] { CloseButton, ViewButton }, false);

            // resultGrid is hidden in compare mode, so the view button, which acts on that grid's
            // selection, is hidden as well.
            if (compareMode)
            {
                ViewButton.Visible = false;
            }
        }

        private void ResultForm_Load(object sender, EventArgs e)
        {
            // Covers the case where the constructor closed the form because no entity was chosen.
            if (IsDisposed)
            {
                return;
            }

            // Each of these properties is read through ToString, so each must be non-null when the
            // form loads.
            CountBox.Text = sourceRecord.Culture.ToString();
            DateBox.Text = sourceRecord.FilterExpression.ToString();
            TitleBox.Text = sourceRecord.TableName.ToString();

            // GetInfo runs before PeriodInfo is read, so the ID box shows the freshly loaded
            // value.
            sourceRecord.GetInfo();

            IdBox.Text = sourceRecord.PeriodInfo.FormatRange();

            // Only one of the two loaders runs. Compare mode builds generated grids, and normal
            // mode binds resultGrid, which the column setup below relies on.
            if (compareMode)
            {
                LoadComparisonTables();
            }
            else
            {
                LoadPreviousResults();
            }

            // Load runs once per form instance, so these columns are added only once.
            summaryTable.Columns.Add(StringTable.Resolve(3384));
            summaryTable.Columns.Add(StringTable.Resolve(157126));
            DataColumn summaryColumn = summaryTable.Columns.Add(StringTable.Resolve(2996));

            CodeBox.Text = sourceRecord.GetUrlValue();

            LoadProjectNames();
            LoadPageNames();
            LoadItemTitles();

            // This runs after the grid is bound, so in normal mode the generated columns already
            // exist; in compare mode resultGrid has no columns.
            GridHelper.DisableColumnSorting(resultGrid);
        }


        /// <summary>
        /// 복원 전/후 값을 비교하기 위한 데이터테이블 가져 오기
        /// </summary>
        private void LoadComparisonTables()
        {
            //로딩 메시지 박스
            StatusPopup popup = new StatusPopup();
            // The popup is shown and brought forward before the queries, which run on the UI
            // thread and block it until they finish.
            popup.SetMessage(Localizer.LookupTranslation(StringTable.Resolve(1156), false));
            popup.Show();
            popup.Focus();
            popup.BringToFront();
            // DoEvents pumps pending messages so the popup and its text actually paint before the
            // blocking work starts.
            System.Windows.Forms.Application.DoEvents();

            Cursor = Cursors.WaitCursor;


            // Notes is rewritten on the shared entity object itself, so the converted value stays
            // on it after this call.
            selectedEntity.Notes = TypeNameMapper.ToDisplayCode(selectedEntity.Notes);

            // BuildTablesFromQuery reads the entity's Kind, so each branch sets Kind to a query
            // variant before each call. The group tests run one after another on the value just
            // assigned, so an earlier rewrite can change which later test matches.
            if (CodeTables.IsLegacyCode(selectedEntity.Kind))
            {
                // This branch builds only the before tables; the after and failed dictionaries
                // are emptied.
                beforeTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);
                afterTables = new SortedDictionary<int, DataTable>();
                failedTables = new SortedDictionary<int, DataTable>();
            }
            else if (CodeTables.IsKnownCode(selectedEntity.Kind))
            {
                // This first pair of rewrites picks the Kind used for the before query.
                if (CodeTables.IsGroupThreeCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(1626);
                }
                if (CodeTables.IsGroupTwoCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17881);
                }

                beforeTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);


                // These tests see the Kind set before the before query, not the original one.
                // Which rewrite fires here depends on how CodeTables classifies those assigned
                // values.
                if (CodeTables.IsGroupThreeCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(1623);
                }
                if (CodeTables.IsGroupTwoCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17874);
                }

                afterTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);
            }
            else if (CodeTables.IsLastCode(selectedEntity.Kind))
            {

                // Same sequence as the known-code branch, with an extra group-one step and a third
                // query for failed tables.
                if (CodeTables.IsGroupThreeCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(1626);
                }
                if (CodeTables.IsGroupTwoCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17881);
                }
                if (CodeTables.IsGroupOneCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17853);
                }

                beforeTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);


                if (CodeTables.IsGroupThreeCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(1623);
                }
                if (CodeTables.IsGroupTwoCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17874);
                }
                if (CodeTables.IsGroupOneCode(selectedEntity.Kind))
                {
                    selectedEntity.Kind = StringTable.Resolve(17860);
                }

                afterTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);

                //복원 실패 테이블
                selectedEntity.Kind = StringTable.Resolve(17867);
                // From here on, Kind holds the failed-query value, which decides the labels and
                // the group-one test in RenderComparisonTables.
                failedTables = ReportBuilder2.BuildTablesFromQuery(sourceRecord, selectedEntity);
            }

            // The cursor is restored and the popup closed only after rendering has finished.
            RenderComparisonTables();
            Cursor = Cursors.Default;

            popup.Close();
        }

        private void RenderComparisonTables()
        {
            // Every render rebuilds all tiles, buttons, labels and grids from the dictionaries, so
            // the panel always matches the current key order.
            comparePanel.Controls.Clear();

            // tableIndex counts before grids and is passed to StyleReadOnlyGrid. It also names
            // each move button, tying the button to the position of its column.
            int tableIndex = 0;
            // bottom tracks the lowest edge of any before grid, and left is the x position of the
            // next column.
            int bottom = 0;
            int left = 0;

            foreach (KeyValuePair<int, DataTable> pair in beforeTables)
            {    //복원전 Data Table 출력
                // Ends as the id parsed from the last row. TryParse writes 0 when a value does not
                // parse, so an unparseable last row gives 0, while an empty table leaves -1.
                int recordId = -1;

                DataTable table = pair.Value;
                Boolean convertMass = convertedTables.Add(table);
                for (int index = 0; index < table.Rows.Count; index++)
                {
                    // The converted string is written back and then read again for formatting, so
                    // the two steps must stay in this order. Empty cells are left untouched.
                    if (convertMass && table.Rows[index][StringTable.Resolve(1213)].ToString() != "")
                    {
                        table.Rows[index][StringTable.Resolve(1213)] =
    MassUnit.Convert
    (1, table.Rows[index][StringTable.Resolve(1213)].ToString(), null);

                        table.Rows[index][StringTable.Resolve(1213)] =
                            NumberFormatting.FormatValue(table.Rows[index][StringTable.Resolve(1213)].ToString());
                    }

                    Int32.TryParse(table.Rows[index][StringTable.Resolve(1349)].ToString(), out recordId);
                }

                // The tile comes from a separate record loaded by the id found above, and it is
                // added only when LoadById reports success.
                PageRecord5 tileRecord = new PageRecord5(sourceRecord.DataAccess);
                if (tileRecord.LoadById(recordId))
                {
                    ColorTile tile = TilePager.CreateTile(tileRecord, false);
                    tile.BackColor = BackColor;

                    // Fixed vertical slots for each column: tile at y 0 (height 90), buttons at y
                    // 100, the section label at 140 and the grid at 160.
                    tile.Location = new Point(left, 0);
                    tile.AutoScaleMode = AutoScaleMode.Dpi;
                    tile.Height = 90;
                    comparePanel.Controls.Add(tile);
                }

                Button upButton = new Button();
                upButton.Text = StringTable.Resolve(1370);
                // The handlers parse this name back to an int key; the down button below carries
                // the same index and sits 40 px to the right.
                upButton.Name = tableIndex.ToString();
                upButton.SetBounds(left, 100, 30, 30);
                upButton.Click += MoveUpButton_Click;
                comparePanel.Controls.Add(upButton);

                Button downButton = new Button();
                downButton.Text = StringTable.Resolve(1375);
                downButton.Name = tableIndex.ToString();
                downButton.SetBounds(left + 40, 100, 30, 30);
                downButton.Click += MoveDownButton_Click;
                comparePanel.Controls.Add(downButton);

                // The section label is drawn once, above the first column.
                if (tableIndex == 0)
                {
                    Label beforeLabel = new Label();
                    beforeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(188195) + CodeTables.NormalizeCode(selectedEntity.Kind) + StringTable.Resolve(188212), false);
                    beforeLabel.Location = new Point(left, 140);
                    beforeLabel.Font = new Font(Program.DefaultFont.FontFamily, 12, System.Drawing.FontStyle.Bold);
                    beforeLabel.AutoSize = true;
                    comparePanel.Controls.Add(beforeLabel);
                }
                DataGridView beforeGrid = new DataGridView();  //복원전 Data Table Grid View로 출력
                beforeGrid.DataSource = table;
                beforeGrid.AutoSize = false;


                beforeGrid.Location = new System.Drawing.Point(left, 160);
                beforeGrid.Margin = new System.Windows.Forms.Padding(0);
                beforeGrid.Width = 350;
                comparePanel.Controls.Add(beforeGrid);
                // Rows is read only after the grid has joined the panel, which gives it the
                // binding context needed to create rows from DataSource. The extra row is for the
                // header; for example, a 20 px row template with 4 rows gives a height of 100.
                beforeGrid.Height = beforeGrid.RowTemplate.Height * (beforeGrid.Rows.Count + 1);
                // Every before table must contain the mass column, or this lookup by name throws.
                beforeGrid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
                DataGridView styledBeforeGrid = GridStyles.StyleReadOnlyGrid(ref beforeGrid, tableIndex);
                tableIndex++;

                // Columns are 350 px wide with no gap, so the third table starts at x 700.
                left = beforeGrid.Location.X + beforeGrid.Width;
                // The after section is placed below the bottom of the tallest before grid.
                bottom = Math.Max(bottom, beforeGrid.Location.Y + beforeGrid.Height);
            }

            // Stays 0 when the after section is skipped, so the failed section is then placed near
            // the top of the panel.
            int afterBottom = 0;
            if (selectedEntity.IsEnabledFlag())
            {
                left = 0;

                Label afterLabel = new Label();
                // The after label builds its text from GetCodeGroupKey, while the before label
                // uses NormalizeCode.
                afterLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(188195) + CodeTables.GetCodeGroupKey(selectedEntity.Kind) + StringTable.Resolve(188212), false);
                afterLabel.Location = new Point(left, bottom + 20);
                afterLabel.Font = new Font(Program.DefaultFont.FontFamily, 12, System.Drawing.FontStyle.Bold);
                afterLabel.AutoSize = true;
                comparePanel.Controls.Add(afterLabel);

                // All after grids share one row at bottom + 40, laid out left to right from x 0.
                foreach (KeyValuePair<int, DataTable> afterPair in afterTables)
                {    //복원후 Data Table 출력
                    DataGridView afterGrid = new DataGridView();
                    afterGrid.DataSource = afterPair.Value;
                    afterGrid.AutoSize = false;

                    afterGrid.Location = new System.Drawing.Point(left, bottom + 40);
                    afterGrid.Margin = new System.Windows.Forms.Padding(0);
                    afterGrid.Width = 350;
                    comparePanel.Controls.Add(afterGrid);
                    afterGrid.Height = afterGrid.RowTemplate.Height * (afterGrid.Rows.Count + 1);

                    afterGrid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
                    DataGridView styledAfterGrid = GridStyles.StyleReadOnlyGrid(ref afterGrid, tableIndex);

                    left = afterGrid.Location.X + afterGrid.Width;
                    // Every after grid has the same y, so this ends as the bottom of the last grid
                    // drawn, which is where the failed section is placed.
                    afterBottom = afterGrid.Location.Y + afterGrid.Height;
                }
            }

            // Tested against the Kind left by the last query in LoadComparisonTables.
            if (CodeTables.IsGroupOneCode(selectedEntity.Kind))
            {
                left = 0;

                Label failedLabel = new Label();
                failedLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(188237), false);
                failedLabel.Location = new Point(left, afterBottom + 20);
                failedLabel.Font = new Font(Program.DefaultFont.FontFamily, 12, System.Drawing.FontStyle.Bold);
                failedLabel.AutoSize = true;
                comparePanel.Controls.Add(failedLabel);

                foreach (KeyValuePair<int, DataTable> failedPair in failedTables)
                {    //복원 실패 Data Table 출력
                    DataGridView failedGrid = new DataGridView();
                    failedGrid.DataSource = failedPair.Value;
                    failedGrid.AutoSize = false;


                    failedGrid.Location = new System.Drawing.Point(left, afterBottom + 40);
                    failedGrid.Margin = new System.Windows.Forms.Padding(0);
                    failedGrid.Width = 350;
                    comparePanel.Controls.Add(failedGrid);
                    failedGrid.Height = failedGrid.RowTemplate.Height * (failedGrid.Rows.Count + 1);
                    failedGrid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
                    DataGridView styledFailedGrid = GridStyles.StyleReadOnlyGrid(ref failedGrid, tableIndex);

                    left = failedGrid.Location.X + failedGrid.Width;

                }
            }

            // Controls.Clear removed the move button that was clicked, so focus is set back on the
            // form.
            Boolean focused = Focus();
        }

        /// <summary>
        /// 데이타 테이블 순서 변경 하단 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            // The button name holds the table's position as set during rendering.
            int index = Int32.Parse(((Button)sender).Name);
            // The last table has nothing below it. Clicking there still falls through to the
            // re-render with no change.
            if (index < beforeTables.Count - 1)
            {
                // A SortedDictionary key cannot be renamed, so the swap removes and re-adds both
                // keys. The neighbour is read while it is still present. For example, 0:A, 1:B,
                // 2:C with index 1 becomes 0:A, 1:C, 2:B.
                DataTable swap = beforeTables[index];
                beforeTables.Remove(index);
                beforeTables.Add(index, beforeTables[index + 1]);
                beforeTables.Remove(index + 1);
                beforeTables.Add(index + 1, swap);

                // After tables are swapped at the same keys, when there are any, so the before and
                // after columns stay matched by position. Failed tables are not reordered.
                if (afterTables.Count > 0)
                {
                    swap = afterTables[index];
                    Boolean removedCurrent = afterTables.Remove(index);
                    afterTables.Add(index, afterTables[index + 1]);
                    Boolean removedNext = afterTables.Remove(index + 1);
                    afterTables.Add(index + 1, swap);
                }
            }

            RenderComparisonTables();
        }

        /// <summary>
        /// 데이타 테이블 순서 변경 상단 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            int index = Int32.Parse(((Button)sender).Name);
            // Position 0 has nothing above it. The swap mirrors the down case: 0:A, 1:B with index
            // 1 becomes 0:B, 1:A.
            if (index > 0)
            {
                DataTable swap = beforeTables[index];
                beforeTables.Remove(index);
                beforeTables.Add(index, beforeTables[index - 1]);
                beforeTables.Remove(index - 1);
                beforeTables.Add(index - 1, swap);

                if (afterTables.Count > 0)
                {
                    swap = afterTables[index];
                    Boolean removedCurrent = afterTables.Remove(index);
                    afterTables.Add(index, afterTables[index - 1]);
                    Boolean removedPrevious = afterTables.Remove(index - 1);
                    afterTables.Add(index - 1, swap);
                }
            }

            RenderComparisonTables();
        }

        /// <summary>
        /// 이전 측정 데이터 테이블
        /// </summary>
        private void LoadPreviousResults()
        {
            // Untyped DataColumns default to string, so the id, category, region and rank values
            // are stored as text and parsed back later.
            List<PageRecord5> records = ItemRepository.GetItemsByIds(sourceRecord.DataAccess, sourceRecord);

            DataTable table = new DataTable();
            DataColumn idColumn = table.Columns.Add( StringTable.Resolve(2175));
            table.Columns.Add( StringTable.Resolve(1258));
            DataColumn markerColumn = table.Columns.Add( StringTable.Resolve(188284) );
            DataColumn translatedColumn = table.Columns.Add( StringTable.Resolve(1299));
            DataColumn leadingColumn = table.Columns.Add( StringTable.Resolve(188297));
            DataColumn prefixColumn = table.Columns.Add( StringTable.Resolve(188322));
            // The link column exists only when Program.CheckUpdates is set. Every later use of it
            // is behind the same flag, because indexing a missing column by name throws.
            if (Program.CheckUpdates)
            {
                DataColumn linkColumn = table.Columns.Add( StringTable.Resolve(188347));
            }
            DataColumn optionColumn = table.Columns.Add( StringTable.Resolve(73552));
            // A Boolean column makes the bound grid generate a check box column for it.
            table.Columns[StringTable.Resolve(73552)].DataType = typeof(Boolean);
            DataColumn categoryColumn = table.Columns.Add( StringTable.Resolve(114362));
            DataColumn regionColumn = table.Columns.Add( StringTable.Resolve(117739));
            DataColumn rankColumn = table.Columns.Add( StringTable.Resolve(10536));

            foreach (PageRecord5 item in records)
            {
                FormulaTranslator translator = new FormulaTranslator(item.Description);

                DataRow row = table.NewRow();
                row[StringTable.Resolve(2175)] = item.Id2;
                row[StringTable.Resolve(1258)] = item.Code;
                row[StringTable.Resolve(188284)] = item.GetMarker();
                row[StringTable.Resolve(1299)] = translator.GetTranslatedText();
                // Two values share one cell, separated by a line break. The cell stays DBNull when
                // both are empty, so "A" with an empty second part becomes "A" followed by a
                // newline. Wrapping is turned on later so both lines show.
                if (item.LeadingText != "" || item.TrailingText != "")
                {
                    row[StringTable.Resolve(188297)] = item.LeadingText +
                        Environment.NewLine + item.TrailingText;
                }
                if (item.PrefixText != "" || item.SuffixText != "")
                {
                    row[StringTable.Resolve(188322)] = item.PrefixText +
                        Environment.NewLine + item.SuffixText;
                }

                if (item.LinkText != "" || item.LinkUrl != "")
                {
                    // The flag is checked again here because the column was only created when it
                    // is set.
                    if (Program.CheckUpdates)
                    {
                        row[StringTable.Resolve(188347)] = item.LinkText +
                        Environment.NewLine + item.LinkUrl;
                    }
                }


                row[StringTable.Resolve(73552)] = item.ShowOption22;
                row[StringTable.Resolve(114362)] = item.CategoryId;
                row[StringTable.Resolve(117739)] = item.RegionId;
                row[StringTable.Resolve(10536)] = item.Rank;
                table.Rows.Add(row);
            }

            resultGrid.DataSource = table;
            GridHelper.FillColumnWidths(resultGrid);
            GridHelper.ShowOnlyColumns(resultGrid, new string[] { StringTable.Resolve(1258),
                    StringTable.Resolve(188284),
                    StringTable.Resolve(188297), StringTable.Resolve(188322), StringTable.Resolve(1299), StringTable.Resolve(73552), StringTable.Resolve(188372) });

            // Shown again after ShowOnlyColumns, because it is not in that list.
            if (Program.CheckUpdates)
            {
                resultGrid.Columns[StringTable.Resolve(188347)].Visible = true;
            }

            // Inserted after binding, so it is an unbound column whose cells are filled by hand
            // below. NullValue is cleared so rows without a swatch show nothing instead of the
            // image column's default placeholder.
            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.Name = StringTable.Resolve(144489);
            imageColumn.HeaderText = "";
            imageColumn.Resizable = DataGridViewTriState.False;
            resultGrid.Columns.Insert(0, imageColumn);
            imageColumn.Width = 120;
            resultGrid.Columns[0].DefaultCellStyle.NullValue = null;


            // A swatch is drawn only for rows whose category, region and rank cells are all
            // non-empty. Each value is parsed with Int32.Parse, so non-numeric text throws. The
            // bitmap is sized to column 0's width (120) and 100 px high.
            if (!sourceRecord.IsExternalPath())
            {
                foreach (DataGridViewRow gridRow in resultGrid.Rows)
                {
                    if (gridRow.Cells[StringTable.Resolve(114362)].Value.ToString() != "" &&
                        gridRow.Cells[StringTable.Resolve(117739)].Value.ToString() != "" &&
                        gridRow.Cells[StringTable.Resolve(10536)].Value.ToString() != "")
                    {

                        Bitmap swatch = TilePager.CreateBitmap(
                            new ColorValue(Int32.Parse(gridRow.Cells[StringTable.Resolve(114362)].Value.ToString()), Int32.Parse(gridRow.Cells[StringTable.Resolve(117739)].Value.ToString()), Int32.Parse(gridRow.Cells[StringTable.Resolve(10536)].Value.ToString())),
                        sourceRecord.ShowOption17, resultGrid.Columns[0].Width, 100, false);
                        (gridRow.Cells[0] as DataGridViewImageCell).Value = swatch;
                    }
                }
            }

            // Wrapping lets the newline-joined pairs built above appear on two lines.
            resultGrid.Columns[StringTable.Resolve(188297)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            resultGrid.Columns[StringTable.Resolve(188322)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (Program.CheckUpdates)
            {
                resultGrid.Columns[StringTable.Resolve(188347)].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }

            // The header texts are localized after binding; the grid itself keeps the raw column
            // names for lookups.
            resultGrid.Columns[StringTable.Resolve(1258)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(8193), false);
            resultGrid.Columns[StringTable.Resolve(188284)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(188284), false);
            resultGrid.Columns[StringTable.Resolve(1299)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(8402), false);
            resultGrid.Columns[StringTable.Resolve(188297)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(188387), false);
            resultGrid.Columns[StringTable.Resolve(188322)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(188416), false);
            if (Program.CheckUpdates)
            {
                resultGrid.Columns[StringTable.Resolve(188347)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144738), false);
            }
            resultGrid.Columns[StringTable.Resolve(1258)].Width = 100;
            resultGrid.Columns[StringTable.Resolve(188284)].Width = 100;
            resultGrid.Columns[StringTable.Resolve(188297)].Width = 200;
            resultGrid.Columns[StringTable.Resolve(188322)].Width = 200;
            if (Program.CheckUpdates)
            {
                resultGrid.Columns[StringTable.Resolve(188347)].Width = 200;
            }
            resultGrid.Columns[StringTable.Resolve(73552)].Width = 100;
            resultGrid.Columns[StringTable.Resolve(73552)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144765), false);
            resultGrid.Columns[StringTable.Resolve(1258)].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(1258)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(188284)].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(188284)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(1299)].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(1299)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(73552)].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            resultGrid.Columns[StringTable.Resolve(73552)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridHelper.HighlightRows(ref resultGrid);
        }

        private void LoadProjectNames()
        {
            List<ProjectModel> projects = ProjectModel.LoadByProject(sourceRecord.DataAccess,
                    sourceRecord.PageId);

            // With no projects the box keeps its designer text.
            if (projects.Count > 0)
            {
                projectsBox.Text =
                    string.Join(separator, projects.Select(project => project.ProjectName.ToUpper()).ToArray());
            }


        }

        private void LoadPageNames()
        {
            List<PageRecord5> pages = sourceRecord.LoadPageList();
            if (pages.Count > 0)
            {
                // Each page's Culture is upper-cased and the values are joined with the same table
                // entry that separator holds.
                linksBox.Text =
                    string.Join(StringTable.Resolve(10539), pages.Select(page => page.Culture.ToUpper()).ToArray());
            }
        }

        private void LoadItemTitles()
        {
            List<ItemRecord2> items = ItemRecord2.LoadRecords(sourceRecord.DataAccess,
                    sourceRecord.PageId);
            if (items.Count > 0)
            {
                // Unlike the project names, item titles are joined without upper-casing.
                itemsBox.Text = string.Join(separator, items.Select(item => item.Title).ToArray());
            }
        }

        private void ClearGridSelection(object sender, EventArgs e)
        {
            resultGrid.ClearSelection();
        }

        private void ResultGrid_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void ResultForm_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 셀을 더블 클릭하는 경우 해당 행의 데이터 선택
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RowColumn index</param>
        private void ResultGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (resultGrid.Rows.Count == 0) return;
            // A double-click on the column header reports RowIndex -1.
            if (e.RowIndex == -1) return;

            SelectRow(e.RowIndex);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DetailBox_Click(object sender, EventArgs e)
        {
            // Opens a second form over the same record in compare mode, passing no callback. Its
            // constructor may already have closed it if no entity was chosen, hence the IsDisposed
            // check.
            ResultForm compareForm = new ResultForm(sourceRecord, notesBox.Text, true, null);

            if (!compareForm.IsDisposed)
            {
                DialogResult result = compareForm.ShowDialog();
            }
        }

        private void EntityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared before the reload; RenderComparisonTables clears the panel again when it
            // runs.
            comparePanel.Controls.Clear();

            // The entity chosen in the combo replaces the one from the chooser, and
            // LoadComparisonTables then rewrites its Kind as it queries.
            selectedEntity = (PageRecord4)entityComboBox.SelectedItem;
            selectedEntity.Notes = TypeNameMapper.ToDisplayCode(selectedEntity.Notes);
            LoadComparisonTables();
        }

        private void EntityComboBox_Format(object sender, ListControlConvertEventArgs e)
        {
            PageRecord4 item = (PageRecord4)e.ListItem;
            // FormattingEnabled is set, so this event decides the shown text: the normalized Notes
            // value replaces the DisplayMember text.
            e.Value = TypeNameMapper.NormalizeCode(item.Notes);
        }

        /// <summary>
        /// 선택한 행의 데이터 로드
        /// </summary>
        /// <param name="rowIndex">RowIndex</param>
        private void SelectRow(Int32 rowIndex)
        {
            // The id column is still present and readable even though ShowOnlyColumns hides it.
            String idText = resultGrid.Rows[rowIndex].Cells[StringTable.Resolve(2175)].Value.ToString();
            int recordId = -1;

            if (Int32.TryParse(idText, out recordId))
            {
                // A new record object is assigned before LoadById, so SelectedRecord holds
                // whatever that call leaves, whether it loaded or not.
                SelectedRecord = new PageRecord5(sourceRecord.DataAccess);
                Boolean loaded = SelectedRecord.LoadById(recordId);
            }

            // The callback runs even when the id did not parse and SelectedRecord was left
            // unchanged.
            if (onRecordSelected != null) onRecordSelected.Invoke();
        }

        private void ViewButton_Click(object sender, EventArgs e)
        {
            if (resultGrid.Rows.Count == 0) return;
            if (resultGrid.SelectedRows.Count <= 0) return;

            // MultiSelect is off and rows select whole, so at most one row can be selected here.
            SelectRow(resultGrid.SelectedRows[0].Index);
        }

        protected override void Dispose(Boolean disposing)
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

        /// <summary>
        /// Lays out a fixed 1200 px centre column between two 50 percent margins. Its rows are,
        /// from top to bottom: a 100 px header with the banner and entity combo, an 80 px info
        /// block, a fill row holding resultGrid and comparePanel stacked in one panel, a 108 px bar
        /// with buttons and four text panels, and a 40 px bottom row. Control text set here is
        /// replaced by localized strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.mainPanel = new Panel();
            this.layoutMain = new TableLayoutPanel();
            this.infoLayout = new TableLayoutPanel();
            this.dateLabel = new Label();
            this.titleLabel = new Label();
            this.codeLayout = new TableLayoutPanel();
            this.CodeBox = new TextBox();
            this.codeLabel = new Label();
            this.IdBox = new TextBox();
            this.TitleBox = new TextBox();
            this.idLayout = new TableLayoutPanel();
            this.idLabel = new Label();
            this.DateBox = new TextBox();
            this.countLabel = new Label();
            this.CountBox = new TextBox();
            this.NavigationBar = new TableLayoutPanel();
            this.AccentLeft = new Panel();
            this.AccentRight = new Panel();
            this.accentInner = new Panel();
            this.buttonPanel = new Panel();
            this.ViewButton = new Button();
            this.DetailBox = new PictureBox();
            this.CloseButton = new Button();
            this.TitlePanel = new Panel();
            this.projectsBox = new TextBox();
            this.projectsHeaderPanel = new Panel();
            this.projectsLabel = new Label();
            this.notesPanel = new Panel();
            this.notesBox = new RichTextBox();
            this.notesHeaderPanel = new Panel();
            this.notesLabel = new Label();
            this.itemsPanel = new Panel();
            this.itemsBox = new TextBox();
            this.itemsHeaderPanel = new Panel();
            this.itemsLabel = new Label();
            this.LinksPanel = new Panel();
            this.linksBox = new TextBox();
            this.linksHeaderPanel = new Panel();
            this.linksLabel = new Label();
            this.AccentMiddle = new Panel();
            this.contentPanel = new Panel();
            this.gridLayout = new TableLayoutPanel();
            this.gridPanel = new Panel();
            this.resultGrid = new DataGridView();
            this.comparePanel = new Panel();
            this.headerPanel = new Panel();
            this.entityComboBox = new ComboBox();
            this.entityLabel = new Label();
            this.bannerPicture = new PictureBox();
            this.mainPanel.SuspendLayout();
            this.layoutMain.SuspendLayout();
            this.infoLayout.SuspendLayout();
            this.codeLayout.SuspendLayout();
            this.idLayout.SuspendLayout();
            this.NavigationBar.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            ((ISupportInitialize)(this.DetailBox)).BeginInit();
            this.TitlePanel.SuspendLayout();
            this.projectsHeaderPanel.SuspendLayout();
            this.notesPanel.SuspendLayout();
            this.notesHeaderPanel.SuspendLayout();
            this.itemsPanel.SuspendLayout();
            this.itemsHeaderPanel.SuspendLayout();
            this.LinksPanel.SuspendLayout();
            this.linksHeaderPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.gridLayout.SuspendLayout();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.resultGrid)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((ISupportInitialize)(this.bannerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.layoutMain);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Margin = new Padding(0);
            this.mainPanel.Name = StringTable.Resolve(462);
            this.mainPanel.Size = new Size(1482, 750);
            this.mainPanel.TabIndex = 0;
            // 
            // layoutMain
            // 
            this.layoutMain.ColumnCount = 3;
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1200F));
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutMain.Controls.Add(this.infoLayout, 1, 1);
            this.layoutMain.Controls.Add(this.NavigationBar, 1, 3);
            this.layoutMain.Controls.Add(this.contentPanel, 1, 2);
            this.layoutMain.Controls.Add(this.headerPanel, 1, 0);
            this.layoutMain.Dock = DockStyle.Fill;
            this.layoutMain.Location = new Point(0, 0);
            this.layoutMain.Name = StringTable.Resolve(563);
            this.layoutMain.RowCount = 5;
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.layoutMain.Size = new Size(1482, 750);
            this.layoutMain.TabIndex = 3;
            // 
            // infoLayout
            // 
            this.infoLayout.BackColor = Color.White;
            this.infoLayout.ColumnCount = 5;
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 122F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.22223F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77.77777F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.infoLayout.Controls.Add(this.dateLabel, 3, 1);
            this.infoLayout.Controls.Add(this.titleLabel, 0, 1);
            this.infoLayout.Controls.Add(this.codeLayout, 4, 2);
            this.infoLayout.Controls.Add(this.TitleBox, 1, 1);
            this.infoLayout.Controls.Add(this.idLayout, 3, 2);
            this.infoLayout.Controls.Add(this.DateBox, 4, 1);
            this.infoLayout.Controls.Add(this.countLabel, 0, 2);
            this.infoLayout.Controls.Add(this.CountBox, 1, 2);
            this.infoLayout.Dock = DockStyle.Top;
            this.infoLayout.Location = new Point(141, 100);
            this.infoLayout.Margin = new Padding(0);
            this.infoLayout.MinimumSize = new Size(583, 0);
            this.infoLayout.Name = StringTable.Resolve(7936);
            this.infoLayout.RowCount = 3;
            this.infoLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.infoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50.25124F));
            this.infoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 49.74875F));
            this.infoLayout.Size = new Size(1200, 70);
            this.infoLayout.TabIndex = 46;
            // 
            // dateLabel
            // 
            this.dateLabel.Dock = DockStyle.Fill;
            this.dateLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.dateLabel.Location = new Point(352, 5);
            this.dateLabel.Margin = new Padding(0);
            this.dateLabel.Name = StringTable.Resolve(188445);
            this.dateLabel.Size = new Size(120, 32);
            this.dateLabel.TabIndex = 90;
            this.dateLabel.Text = StringTable.Resolve(8299);
            this.dateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = DockStyle.Fill;
            this.titleLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.titleLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.Location = new Point(0, 5);
            this.titleLabel.Margin = new Padding(0);
            this.titleLabel.Name = StringTable.Resolve(31486);
            this.titleLabel.Size = new Size(122, 32);
            this.titleLabel.TabIndex = 88;
            this.titleLabel.Text = StringTable.Resolve(7998);
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // codeLayout
            // 
            this.codeLayout.ColumnCount = 3;
            this.codeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.codeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.codeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.codeLayout.Controls.Add(this.CodeBox, 0, 0);
            this.codeLayout.Controls.Add(this.codeLabel, 0, 0);
            this.codeLayout.Controls.Add(this.IdBox, 0, 0);
            this.codeLayout.Dock = DockStyle.Top;
            this.codeLayout.Location = new Point(472, 37);
            this.codeLayout.Margin = new Padding(0);
            this.codeLayout.Name = StringTable.Resolve(8090);
            this.codeLayout.RowCount = 1;
            this.codeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.codeLayout.Size = new Size(728, 29);
            this.codeLayout.TabIndex = 92;
            // 
            // CodeBox
            // 
            this.CodeBox.BackColor = Color.White;
            this.CodeBox.Location = new Point(253, 3);
            this.CodeBox.MinimumSize = new Size(53, 4);
            this.CodeBox.Name = StringTable.Resolve(188488);
            this.CodeBox.ReadOnly = true;
            this.CodeBox.Size = new Size(156, 22);
            this.CodeBox.TabIndex = 93;
            // 
            // codeLabel
            // 
            this.codeLabel.Dock = DockStyle.Fill;
            this.codeLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.codeLabel.Location = new Point(120, 0);
            this.codeLabel.Margin = new Padding(0);
            this.codeLabel.Name = StringTable.Resolve(188519);
            this.codeLabel.Size = new Size(130, 29);
            this.codeLabel.TabIndex = 92;
            this.codeLabel.Text = StringTable.Resolve(188550);
            this.codeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // IdBox
            // 
            this.IdBox.BackColor = Color.White;
            this.IdBox.Dock = DockStyle.Fill;
            this.IdBox.Location = new Point(3, 3);
            this.IdBox.MinimumSize = new Size(53, 4);
            this.IdBox.Name = StringTable.Resolve(8153);
            this.IdBox.ReadOnly = true;
            this.IdBox.Size = new Size(114, 22);
            this.IdBox.TabIndex = 29;
            // 
            // TitleBox
            // 
            this.TitleBox.BackColor = Color.White;
            this.TitleBox.Dock = DockStyle.Fill;
            this.TitleBox.Location = new Point(125, 8);
            this.TitleBox.Name = StringTable.Resolve(31469);
            this.TitleBox.ReadOnly = true;
            this.TitleBox.Size = new Size(201, 22);
            this.TitleBox.TabIndex = 26;
            // 
            // idLayout
            // 
            this.idLayout.ColumnCount = 1;
            this.idLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.idLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.idLayout.Controls.Add(this.idLabel, 0, 0);
            this.idLayout.Dock = DockStyle.Fill;
            this.idLayout.Location = new Point(352, 37);
            this.idLayout.Margin = new Padding(0);
            this.idLayout.Name = StringTable.Resolve(188573);
            this.idLayout.RowCount = 1;
            this.idLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.idLayout.Size = new Size(120, 33);
            this.idLayout.TabIndex = 100;
            // 
            // idLabel
            // 
            this.idLabel.Dock = DockStyle.Fill;
            this.idLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.idLabel.Location = new Point(0, 0);
            this.idLabel.Margin = new Padding(0);
            this.idLabel.Name = StringTable.Resolve(8127);
            this.idLabel.Size = new Size(120, 33);
            this.idLabel.TabIndex = 91;
            this.idLabel.Text = StringTable.Resolve(8144);
            this.idLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DateBox
            // 
            this.DateBox.BackColor = Color.White;
            this.DateBox.Dock = DockStyle.Fill;
            this.DateBox.Location = new Point(475, 8);
            this.DateBox.Name = StringTable.Resolve(146011);
            this.DateBox.ReadOnly = true;
            this.DateBox.ScrollBars = ScrollBars.Vertical;
            this.DateBox.Size = new Size(722, 22);
            this.DateBox.TabIndex = 101;
            // 
            // countLabel
            // 
            this.countLabel.Dock = DockStyle.Fill;
            this.countLabel.Font = new Font(StringTable.Resolve(335), 9F);
            this.countLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.countLabel.Location = new Point(0, 37);
            this.countLabel.Margin = new Padding(0);
            this.countLabel.Name = StringTable.Resolve(8040);
            this.countLabel.Size = new Size(122, 33);
            this.countLabel.TabIndex = 89;
            this.countLabel.Text = StringTable.Resolve(8069);
            this.countLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CountBox
            // 
            this.CountBox.BackColor = Color.White;
            this.CountBox.Dock = DockStyle.Top;
            this.CountBox.Location = new Point(125, 40);
            this.CountBox.Name = StringTable.Resolve(188610);
            this.CountBox.ReadOnly = true;
            this.CountBox.Size = new Size(201, 22);
            this.CountBox.TabIndex = 27;
            // 
            // NavigationBar
            // 
            this.NavigationBar.ColumnCount = 9;
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 269F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.NavigationBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.NavigationBar.Controls.Add(this.AccentLeft, 1, 0);
            this.NavigationBar.Controls.Add(this.AccentRight, 7, 0);
            this.NavigationBar.Controls.Add(this.accentInner, 5, 0);
            this.NavigationBar.Controls.Add(this.buttonPanel, 0, 0);
            this.NavigationBar.Controls.Add(this.TitlePanel, 2, 0);
            this.NavigationBar.Controls.Add(this.notesPanel, 4, 0);
            this.NavigationBar.Controls.Add(this.itemsPanel, 6, 0);
            this.NavigationBar.Controls.Add(this.LinksPanel, 8, 0);
            this.NavigationBar.Controls.Add(this.AccentMiddle, 3, 0);
            this.NavigationBar.Dock = DockStyle.Top;
            this.NavigationBar.Location = new Point(141, 602);
            this.NavigationBar.Margin = new Padding(0);
            this.NavigationBar.Name = StringTable.Resolve(23520);
            this.NavigationBar.RowCount = 1;
            this.NavigationBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.NavigationBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
            this.NavigationBar.Size = new Size(1200, 108);
            this.NavigationBar.TabIndex = 45;
            // 
            // AccentLeft
            // 
            this.AccentLeft.BackColor = Color.FromArgb(186, 26, 28);
            this.AccentLeft.Location = new Point(269, 0);
            this.AccentLeft.Margin = new Padding(0);
            this.AccentLeft.Name = StringTable.Resolve(23557);
            this.AccentLeft.Size = new Size(10, 33);
            this.AccentLeft.TabIndex = 112;
            this.AccentLeft.Visible = false;
            // 
            // AccentRight
            // 
            this.AccentRight.BackColor = Color.FromArgb(186, 26, 28);
            this.AccentRight.Location = new Point(966, 0);
            this.AccentRight.Margin = new Padding(0);
            this.AccentRight.Name = StringTable.Resolve(23572);
            this.AccentRight.Size = new Size(12, 33);
            this.AccentRight.TabIndex = 111;
            this.AccentRight.Visible = false;
            // 
            // accentInner
            // 
            this.accentInner.BackColor = Color.FromArgb(186, 26, 28);
            this.accentInner.Location = new Point(733, 0);
            this.accentInner.Margin = new Padding(0);
            this.accentInner.Name = StringTable.Resolve(23587);
            this.accentInner.Size = new Size(12, 33);
            this.accentInner.TabIndex = 110;
            this.accentInner.Visible = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = Color.White;
            this.buttonPanel.Controls.Add(this.ViewButton);
            this.buttonPanel.Controls.Add(this.DetailBox);
            this.buttonPanel.Controls.Add(this.CloseButton);
            this.buttonPanel.Dock = DockStyle.Fill;
            this.buttonPanel.Location = new Point(0, 0);
            this.buttonPanel.Margin = new Padding(0);
            this.buttonPanel.Name = StringTable.Resolve(23602);
            this.buttonPanel.Size = new Size(269, 108);
            this.buttonPanel.TabIndex = 0;
            // 
            // ViewButton
            // 
            this.ViewButton.BackColor = Color.White;
            this.ViewButton.BackgroundImageLayout = ImageLayout.Center;
            this.ViewButton.Cursor = Cursors.Hand;
            this.ViewButton.Dock = DockStyle.Left;
            this.ViewButton.FlatStyle = FlatStyle.Flat;
            this.ViewButton.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ViewButton.Location = new Point(178, 0);
            this.ViewButton.Margin = new Padding(0);
            this.ViewButton.Name = StringTable.Resolve(21220);
            this.ViewButton.Size = new Size(89, 108);
            this.ViewButton.TabIndex = 121;
            this.ViewButton.UseVisualStyleBackColor = false;
            this.ViewButton.Click += new EventHandler(this.ViewButton_Click);
            // 
            // DetailBox
            // 
            this.DetailBox.BackgroundImageLayout = ImageLayout.Center;
            this.DetailBox.Cursor = Cursors.Hand;
            this.DetailBox.Dock = DockStyle.Left;
            this.DetailBox.ErrorImage = null;
            this.DetailBox.Location = new Point(89, 0);
            this.DetailBox.Margin = new Padding(0);
            this.DetailBox.Name = StringTable.Resolve(20116);
            this.DetailBox.Size = new Size(89, 108);
            this.DetailBox.TabIndex = 120;
            this.DetailBox.TabStop = false;
            this.DetailBox.Visible = false;
            this.DetailBox.Click += new EventHandler(this.DetailBox_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = Color.White;
            this.CloseButton.BackgroundImageLayout = ImageLayout.Center;
            this.CloseButton.Cursor = Cursors.Hand;
            this.CloseButton.Dock = DockStyle.Left;
            this.CloseButton.FlatStyle = FlatStyle.Flat;
            this.CloseButton.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new Point(0, 0);
            this.CloseButton.Margin = new Padding(0);
            this.CloseButton.Name = StringTable.Resolve(23617);
            this.CloseButton.Size = new Size(89, 108);
            this.CloseButton.TabIndex = 119;
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // TitlePanel
            // 
            this.TitlePanel.Controls.Add(this.projectsBox);
            this.TitlePanel.Controls.Add(this.projectsHeaderPanel);
            this.TitlePanel.Dock = DockStyle.Fill;
            this.TitlePanel.Location = new Point(279, 0);
            this.TitlePanel.Margin = new Padding(0);
            this.TitlePanel.Name = StringTable.Resolve(23634);
            this.TitlePanel.Size = new Size(221, 108);
            this.TitlePanel.TabIndex = 102;
            // 
            // projectsBox
            // 
            this.projectsBox.BackColor = Color.White;
            this.projectsBox.Dock = DockStyle.Top;
            this.projectsBox.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.projectsBox.Location = new Point(0, 33);
            this.projectsBox.Multiline = true;
            this.projectsBox.Name = StringTable.Resolve(23703);
            this.projectsBox.ReadOnly = true;
            this.projectsBox.ScrollBars = ScrollBars.Vertical;
            this.projectsBox.Size = new Size(221, 74);
            this.projectsBox.TabIndex = 103;
            // 
            // projectsHeaderPanel
            // 
            this.projectsHeaderPanel.BackgroundImage = Resources2.bg_title;
            this.projectsHeaderPanel.Controls.Add(this.projectsLabel);
            this.projectsHeaderPanel.Dock = DockStyle.Top;
            this.projectsHeaderPanel.Location = new Point(0, 0);
            this.projectsHeaderPanel.Name = StringTable.Resolve(23821);
            this.projectsHeaderPanel.Size = new Size(221, 33);
            this.projectsHeaderPanel.TabIndex = 104;
            // 
            // projectsLabel
            // 
            this.projectsLabel.BackColor = Color.FromArgb(202, 28, 30);
            this.projectsLabel.Dock = DockStyle.Fill;
            this.projectsLabel.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.projectsLabel.ForeColor = SystemColors.ButtonHighlight;
            this.projectsLabel.Location = new Point(0, 0);
            this.projectsLabel.Margin = new Padding(0);
            this.projectsLabel.Name = StringTable.Resolve(188625);
            this.projectsLabel.Size = new Size(221, 33);
            this.projectsLabel.TabIndex = 58;
            this.projectsLabel.Text = StringTable.Resolve(21670);
            this.projectsLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // notesPanel
            // 
            this.notesPanel.Controls.Add(this.notesBox);
            this.notesPanel.Controls.Add(this.notesHeaderPanel);
            this.notesPanel.Dock = DockStyle.Fill;
            this.notesPanel.Location = new Point(512, 0);
            this.notesPanel.Margin = new Padding(0);
            this.notesPanel.Name = StringTable.Resolve(23851);
            this.notesPanel.Size = new Size(221, 108);
            this.notesPanel.TabIndex = 103;
            // 
            // notesBox
            // 
            this.notesBox.BackColor = Color.White;
            this.notesBox.Dock = DockStyle.Top;
            this.notesBox.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.notesBox.Location = new Point(0, 33);
            this.notesBox.Name = StringTable.Resolve(21732);
            this.notesBox.ReadOnly = true;
            this.notesBox.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.notesBox.Size = new Size(221, 75);
            this.notesBox.TabIndex = 1;
            this.notesBox.Text = "";
            // 
            // notesHeaderPanel
            // 
            this.notesHeaderPanel.BackgroundImage = Resources2.bg_title;
            this.notesHeaderPanel.Controls.Add(this.notesLabel);
            this.notesHeaderPanel.Dock = DockStyle.Top;
            this.notesHeaderPanel.Location = new Point(0, 0);
            this.notesHeaderPanel.Name = StringTable.Resolve(23952);
            this.notesHeaderPanel.Size = new Size(221, 33);
            this.notesHeaderPanel.TabIndex = 0;
            // 
            // notesLabel
            // 
            this.notesLabel.BackColor = Color.FromArgb(202, 28, 30);
            this.notesLabel.Dock = DockStyle.Fill;
            this.notesLabel.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.notesLabel.ForeColor = SystemColors.ButtonHighlight;
            this.notesLabel.Location = new Point(0, 0);
            this.notesLabel.Name = StringTable.Resolve(23967);
            this.notesLabel.Size = new Size(221, 33);
            this.notesLabel.TabIndex = 59;
            this.notesLabel.Text = StringTable.Resolve(21785);
            this.notesLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // itemsPanel
            // 
            this.itemsPanel.Controls.Add(this.itemsBox);
            this.itemsPanel.Controls.Add(this.itemsHeaderPanel);
            this.itemsPanel.Dock = DockStyle.Fill;
            this.itemsPanel.Location = new Point(745, 0);
            this.itemsPanel.Margin = new Padding(0);
            this.itemsPanel.Name = StringTable.Resolve(23990);
            this.itemsPanel.Size = new Size(221, 108);
            this.itemsPanel.TabIndex = 104;
            // 
            // itemsBox
            // 
            this.itemsBox.BackColor = Color.White;
            this.itemsBox.Dock = DockStyle.Top;
            this.itemsBox.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.itemsBox.Location = new Point(0, 33);
            this.itemsBox.Multiline = true;
            this.itemsBox.Name = StringTable.Resolve(22010);
            this.itemsBox.ReadOnly = true;
            this.itemsBox.ScrollBars = ScrollBars.Vertical;
            this.itemsBox.Size = new Size(221, 74);
            this.itemsBox.TabIndex = 109;
            // 
            // itemsHeaderPanel
            // 
            this.itemsHeaderPanel.BackgroundImage = Resources2.bg_title;
            this.itemsHeaderPanel.Controls.Add(this.itemsLabel);
            this.itemsHeaderPanel.Dock = DockStyle.Top;
            this.itemsHeaderPanel.Location = new Point(0, 0);
            this.itemsHeaderPanel.Name = StringTable.Resolve(24105);
            this.itemsHeaderPanel.Size = new Size(221, 33);
            this.itemsHeaderPanel.TabIndex = 0;
            // 
            // itemsLabel
            // 
            this.itemsLabel.BackColor = Color.FromArgb(202, 28, 30);
            this.itemsLabel.Dock = DockStyle.Fill;
            this.itemsLabel.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.itemsLabel.ForeColor = SystemColors.ButtonHighlight;
            this.itemsLabel.Location = new Point(0, 0);
            this.itemsLabel.Name = StringTable.Resolve(22046);
            this.itemsLabel.Size = new Size(221, 33);
            this.itemsLabel.TabIndex = 60;
            this.itemsLabel.Text = StringTable.Resolve(22067);
            this.itemsLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LinksPanel
            // 
            this.LinksPanel.Controls.Add(this.linksBox);
            this.LinksPanel.Controls.Add(this.linksHeaderPanel);
            this.LinksPanel.Dock = DockStyle.Fill;
            this.LinksPanel.Location = new Point(978, 0);
            this.LinksPanel.Margin = new Padding(0);
            this.LinksPanel.Name = StringTable.Resolve(24186);
            this.LinksPanel.Size = new Size(222, 108);
            this.LinksPanel.TabIndex = 105;
            // 
            // linksBox
            // 
            this.linksBox.BackColor = Color.White;
            this.linksBox.Dock = DockStyle.Top;
            this.linksBox.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linksBox.Location = new Point(0, 33);
            this.linksBox.Multiline = true;
            this.linksBox.Name = StringTable.Resolve(21815);
            this.linksBox.ReadOnly = true;
            this.linksBox.ScrollBars = ScrollBars.Vertical;
            this.linksBox.Size = new Size(222, 74);
            this.linksBox.TabIndex = 112;
            // 
            // linksHeaderPanel
            // 
            this.linksHeaderPanel.BackgroundImage = Resources2.bg_title;
            this.linksHeaderPanel.Controls.Add(this.linksLabel);
            this.linksHeaderPanel.Dock = DockStyle.Top;
            this.linksHeaderPanel.Location = new Point(0, 0);
            this.linksHeaderPanel.Margin = new Padding(0);
            this.linksHeaderPanel.Name = StringTable.Resolve(24313);
            this.linksHeaderPanel.Size = new Size(222, 33);
            this.linksHeaderPanel.TabIndex = 0;
            // 
            // linksLabel
            // 
            this.linksLabel.BackColor = Color.FromArgb(202, 28, 30);
            this.linksLabel.Dock = DockStyle.Fill;
            this.linksLabel.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.linksLabel.ForeColor = SystemColors.ButtonHighlight;
            this.linksLabel.ImageAlign = ContentAlignment.TopLeft;
            this.linksLabel.Location = new Point(0, 0);
            this.linksLabel.Margin = new Padding(0);
            this.linksLabel.Name = StringTable.Resolve(21873);
            this.linksLabel.Size = new Size(222, 33);
            this.linksLabel.TabIndex = 61;
            this.linksLabel.Text = StringTable.Resolve(21916);
            this.linksLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AccentMiddle
            // 
            this.AccentMiddle.BackColor = Color.FromArgb(186, 26, 28);
            this.AccentMiddle.Location = new Point(500, 0);
            this.AccentMiddle.Margin = new Padding(0);
            this.AccentMiddle.Name = StringTable.Resolve(24343);
            this.AccentMiddle.Size = new Size(12, 33);
            this.AccentMiddle.TabIndex = 109;
            this.AccentMiddle.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.gridLayout);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new Point(144, 183);
            this.contentPanel.Name = StringTable.Resolve(161279);
            this.contentPanel.Size = new Size(1194, 416);
            this.contentPanel.TabIndex = 3;
            // 
            // gridLayout
            // 
            this.gridLayout.ColumnCount = 1;
            this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.gridLayout.Controls.Add(this.gridPanel, 0, 0);
            this.gridLayout.Dock = DockStyle.Fill;
            this.gridLayout.Location = new Point(0, 0);
            this.gridLayout.Margin = new Padding(0);
            this.gridLayout.Name = StringTable.Resolve(498);
            this.gridLayout.RowCount = 2;
            this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gridLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.gridLayout.Size = new Size(1194, 416);
            this.gridLayout.TabIndex = 0;
            // 
            // gridPanel
            // 
            this.gridPanel.AutoScroll = true;
            this.gridPanel.Controls.Add(this.resultGrid);
            this.gridPanel.Controls.Add(this.comparePanel);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 0);
            this.gridPanel.Margin = new Padding(0);
            this.gridPanel.Name = StringTable.Resolve(182732);
            this.gridPanel.Size = new Size(1194, 396);
            this.gridPanel.TabIndex = 0;
            // 
            // resultGrid
            // 
            this.resultGrid.AllowUserToAddRows = false;
            this.resultGrid.AllowUserToDeleteRows = false;
            this.resultGrid.AllowUserToResizeColumns = false;
            this.resultGrid.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(234, 234, 234);
            this.resultGrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.resultGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.resultGrid.BackgroundColor = Color.White;
            this.resultGrid.BorderStyle = BorderStyle.None;
            this.resultGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.resultGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.resultGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.White;
            headerStyle.Font = new Font(StringTable.Resolve(335), 9F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.Padding = new Padding(10, 0, 0, 0);
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.resultGrid.ColumnHeadersDefaultCellStyle = headerStyle;
            this.resultGrid.ColumnHeadersHeight = 37;
            this.resultGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.resultGrid.Cursor = Cursors.Default;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font(StringTable.Resolve(335), 9F);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.resultGrid.DefaultCellStyle = cellStyle;
            this.resultGrid.Dock = DockStyle.Fill;
            this.resultGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.resultGrid.EnableHeadersVisualStyles = false;
            this.resultGrid.Location = new Point(0, 0);
            this.resultGrid.Margin = new Padding(0);
            this.resultGrid.MultiSelect = false;
            this.resultGrid.Name = StringTable.Resolve(182765);
            this.resultGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.resultGrid.RowHeadersVisible = false;
            this.resultGrid.RowHeadersWidth = 51;
            this.resultGrid.RowTemplate.DividerHeight = 1;
            this.resultGrid.RowTemplate.Height = 40;
            this.resultGrid.RowTemplate.ReadOnly = true;
            this.resultGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.resultGrid.Size = new Size(1194, 396);
            this.resultGrid.TabIndex = 5;
            this.resultGrid.CellContentDoubleClick += new DataGridViewCellEventHandler(this.ResultGrid_CellDoubleClick);
            this.resultGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.ResultGrid_CellDoubleClick);
            this.resultGrid.SelectionChanged += new EventHandler(this.ResultGrid_SelectionChanged);
            // 
            // comparePanel
            // 
            this.comparePanel.AutoScroll = true;
            this.comparePanel.Dock = DockStyle.Fill;
            this.comparePanel.Location = new Point(0, 0);
            this.comparePanel.Margin = new Padding(0);
            this.comparePanel.Name = StringTable.Resolve(182800);
            this.comparePanel.Size = new Size(1194, 396);
            this.comparePanel.TabIndex = 6;
            this.comparePanel.Visible = false;
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.entityComboBox);
            this.headerPanel.Controls.Add(this.entityLabel);
            this.headerPanel.Controls.Add(this.bannerPicture);
            this.headerPanel.Dock = DockStyle.Fill;
            this.headerPanel.Location = new Point(141, 0);
            this.headerPanel.Margin = new Padding(0);
            this.headerPanel.Name = StringTable.Resolve(6545);
            this.headerPanel.Size = new Size(1200, 100);
            this.headerPanel.TabIndex = 5;
            // 
            // entityComboBox
            // 
            this.entityComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.entityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.entityComboBox.Font = new Font(StringTable.Resolve(335), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.entityComboBox.FormattingEnabled = true;
            this.entityComboBox.Location = new Point(784, 13);
            this.entityComboBox.Name = StringTable.Resolve(1380);
            this.entityComboBox.Size = new Size(185, 24);
            this.entityComboBox.TabIndex = 3;
            this.entityComboBox.Visible = false;
            this.entityComboBox.Format += new ListControlConvertEventHandler(this.EntityComboBox_Format);
            // 
            // entityLabel
            // 
            this.entityLabel.AutoSize = true;
            this.entityLabel.Font = new Font(StringTable.Resolve(335), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.entityLabel.ForeColor = SystemColors.ControlText;
            this.entityLabel.Location = new Point(591, 16);
            this.entityLabel.Name = StringTable.Resolve(1395);
            this.entityLabel.Size = new Size(124, 16);
            this.entityLabel.TabIndex = 4;
            this.entityLabel.Text = StringTable.Resolve(1446);
            this.entityLabel.Visible = false;
            // 
            // bannerPicture
            // 
            this.bannerPicture.Dock = DockStyle.Top;
            this.bannerPicture.ErrorImage = null;
            this.bannerPicture.Location = new Point(0, 0);
            this.bannerPicture.Margin = new Padding(0);
            this.bannerPicture.Name = StringTable.Resolve(182849);
            this.bannerPicture.Size = new Size(1200, 140);
            this.bannerPicture.TabIndex = 44;
            this.bannerPicture.TabStop = false;
            // 
            // ResultForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(1024, 750);
            this.ClientSize = new Size(1499, 733);
            this.Controls.Add(this.mainPanel);
            this.Font = new Font(StringTable.Resolve(335), 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(1129);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(174866);
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.ResultForm_Load);
            this.SizeChanged += new EventHandler(this.ResultForm_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.layoutMain.ResumeLayout(false);
            this.infoLayout.ResumeLayout(false);
            this.infoLayout.PerformLayout();
            this.codeLayout.ResumeLayout(false);
            this.codeLayout.PerformLayout();
            this.idLayout.ResumeLayout(false);
            this.NavigationBar.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.DetailBox)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            this.TitlePanel.PerformLayout();
            this.projectsHeaderPanel.ResumeLayout(false);
            this.notesPanel.ResumeLayout(false);
            this.notesHeaderPanel.ResumeLayout(false);
            this.itemsPanel.ResumeLayout(false);
            this.itemsPanel.PerformLayout();
            this.itemsHeaderPanel.ResumeLayout(false);
            this.LinksPanel.ResumeLayout(false);
            this.LinksPanel.PerformLayout();
            this.linksHeaderPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.gridLayout.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.resultGrid)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((ISupportInitialize)(this.bannerPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
