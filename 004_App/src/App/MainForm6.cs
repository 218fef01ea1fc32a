/*
 * Shows a read-only view of one PageRecord5 in a maximized dialog. MainForm6_Load copies record
 * values into the text boxes and draws an image from three integer ids. SetSpectrumFilter binds an
 * item table to the left grid and fills the filter combo with a numeric range. The three Add
 * helpers then add label/value rows to dataTable, which backs the right grid. The close button
 * just closes the form, while the exit picture also sets ExitRequested, so a caller can tell the
 * two apart afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App {
    internal class MainForm6 : Form {
        #region Variabled and Properties
        /// <summary>
        /// Source of every displayed value; set once in the constructor and read by MainForm6_Load
        /// and all helper methods.
        /// </summary>
        private PageRecord5 record;
        /// <summary>
        /// Set to true only in btn_Save_Click, just before closing; otherwise stays false.
        /// </summary>
        internal bool ExitRequested;
        /// <summary>
        /// Gets its two columns in MainForm6_Load before any helper adds rows, and is shown through
        /// its DefaultView in DataGridView_Setting.
        /// </summary>
        private DataTable dataTable = new DataTable();
        /// <summary>
        /// Separator used by AddFormulaToPreview and passed to BuildOptionsText; AddProductID
        /// resolves the same table entry directly.
        /// </summary>
        private string splitter = StringTable.Resolve(188890);

        private IContainer components;
        private Panel Panel_ControlBg;
        private TableLayoutPanel TableLayoutPanel_Bg;
        private Panel Panel_Filter;
        private Label Lbl_Filter;
        private ComboBox cbb_Filter;
        private Panel Panel_Header;
        private PictureBox Pic_Header;
        private TableLayoutPanel TableLayoutPanel_Info;
        private TableLayoutPanel TableLayoutPanel_Fields;
        private Label Lbl_SecondValue;
        private Label Lbl_FirstValue;
        internal TextBox FirstValueBox;
        private TableLayoutPanel TableLayoutPanel_CodeLabel;
        private Label Lbl_Code;
        internal TextBox SecondValueBox;
        private Label Lbl_Name;
        internal TextBox NameBox;
        private Panel Panel_ColumnSettingArea;
        private PictureBox Pic_ColumnSettingArea;
        private TableLayoutPanel TableLayoutPanel_Extra;
        private TableLayoutPanel TableLayoutPanel_Code;
        private Label Lbl_Title;
        internal TextBox CodeBox;
        internal TextBox TitleBox;
        private Panel Panel_Grids;
        private TableLayoutPanel TableLayoutPanel_Grids;
        private Panel Panel_ColumnBg;
        private DataGridView DataGridView_Column;
        private TableLayoutPanel TableLayoutPanel_Setting;
        private DataGridView DataGridView_Setting;
        internal TableLayoutPanel bottomLayout;
        internal Panel spacerLeft;
        private Panel Panel_Buttons;
        internal PictureBox ExitPicture;
        internal Button CloseButton;
        internal Panel titlePanel;
        private Label Lbl_Description;
        internal Panel spacerRight;
        internal RichTextBox DescriptionBox;

        /// <summary>
        /// InitializeComponent must run first because every control touched below is created there;
        /// the designer label texts are then replaced by localized lookups.
        /// </summary>
        internal MainForm6(PageRecord5 record) {
            InitializeComponent();
            this.record = record;
            Lbl_Code.Text = Localizer.LookupTranslation(StringTable.Resolve(8144), false);
            Lbl_SecondValue.Text = Localizer.LookupTranslation(StringTable.Resolve(26688), false);
            Lbl_Name.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            Lbl_FirstValue.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);
            Lbl_Title.Text = Localizer.LookupTranslation(StringTable.Resolve(2965), false);
            Lbl_Filter.Text = Localizer.LookupTranslation(StringTable.Resolve(189173), false);

            MainForm5.EnableDoubleBuffering(Panel_ControlBg);

            Pic_Header.Image = (Image)ResourceCache.LoadBitmap(StringTable.Resolve(174889), false, false);

            // The chained assignment gives all six targets one resolved color; a later line
            // assigns it again to two of them.
            DataGridView_Column.BackgroundColor = DataGridView_Setting.BackgroundColor = TableLayoutPanel_Fields.BackColor = Panel_ControlBg.BackColor = TableLayoutPanel_Bg.BackColor = this.BackColor = ResourceCache.GetColor(StringTable.Resolve(1041));
            DataGridView_Column.ColumnHeadersDefaultCellStyle.BackColor = AppState.GetCachedColor(StringTable.Resolve(26467));
            DataGridView_Column.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            DataGridView_Column.ColumnHeadersDefaultCellStyle.Font = DataGridView_Setting.ColumnHeadersDefaultCellStyle.Font = new Font(Program.DefaultFont.FontFamily, 10);
            // With header visual styles on, WinForms ignores custom header colors, so this must be
            // off for the BackColor above to show.
            DataGridView_Column.EnableHeadersVisualStyles = DataGridView_Setting.EnableHeadersVisualStyles = false;
            DataGridView_Column.AdvancedCellBorderStyle.All = DataGridView_Setting.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;

            GridHelper.LockSelection(DataGridView_Column);
            GridHelper.LockSelection(DataGridView_Setting);

            CloseButton.Image = (Image)ResourceCache.LoadBitmap(StringTable.Resolve(189235), false, false);
            ExitPicture.BackgroundImage = (Image)AppState.GetCachedImage(StringTable.Resolve(27950));
            Lbl_Description.Text = Localizer.LookupTranslation(StringTable.Resolve(188731), false);

            TableLayoutPanel_Fields.BackColor = Panel_ControlBg.BackColor = ResourceCache.GetColor(StringTable.Resolve(1041));
            ButtonStyling.ApplyFlatStyle(CloseButton, false);
        }

        /// <summary>
        /// Loads the projects for the page and, only if there are any, adds one row whose value is
        /// their uppercased names joined by splitter; for example, "ab" and "cd" give "AB",
        /// splitter, then "CD". An empty list adds no row.
        /// </summary>
        private void AddFormulaToPreview() {
            List<ProjectModel> projects = ProjectModel.LoadByProject(record.DataAccess, record.PageId);

            if (projects.Count > 0) {
                DataRow row1 = dataTable.NewRow();
                row1[StringTable.Resolve(3384)] = Localizer.LookupTranslation(StringTable.Resolve(188775), false);
                row1[StringTable.Resolve(157126)] =
                    string.Join(splitter, projects.Select(x => x.ProjectName.ToUpper()).ToArray());
                dataTable.Rows.Add(row1);
            }
        }

        /// <summary>
        /// Adds a row only when BuildOptionsText returns a non-empty string.
        /// </summary>
        private void AddPlatformOption() {
            string valuePlatform = record.BuildOptionsText(splitter);

            if (valuePlatform != "") {
                DataRow dr = dataTable.NewRow();
                dr[StringTable.Resolve(3384)] = Localizer.LookupTranslation(StringTable.Resolve(188824), false);
                dr[StringTable.Resolve(157126)] = valuePlatform;
                dataTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Same pattern as AddFormulaToPreview, joining the uppercased Culture of each page from
        /// LoadPageList.
        /// </summary>
        private void AddProductID() {
            List<PageRecord5> pages = record.LoadPageList();

            if (pages.Count > 0) {
                DataRow row = dataTable.NewRow();
                row[StringTable.Resolve(3384)] = Localizer.LookupTranslation(StringTable.Resolve(188855), false);
                row[StringTable.Resolve(157126)] =
                    string.Join(StringTable.Resolve(188890), pages.Select(x => x.Culture.ToUpper()).ToArray());
                dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Binds the item table to DataGridView_Column and fills cbb_Filter with one text entry
        /// followed by every integer from the smallest parsed lower bound to the largest parsed
        /// upper bound. For example, rows (400, 450) and (420, 500) give 400..500, so 101 numeric
        /// entries follow the first one. If no row parses, the combo stays empty and nothing is
        /// selected.
        /// </summary>
        private void SetSpectrumFilter() {
            DataTable wavelengthList = ItemRecord2.LoadTable(record.DataAccess, record.PageId);
            int min = int.MaxValue;
            int max = int.MinValue;

            foreach (DataRow row in wavelengthList.Rows) {
                int minValueParse = int.MaxValue;
                int maxValueParse = int.MinValue;
                // A row counts only when both of its columns parse, so a row with one bad value
                // widens neither bound.
                if (int.TryParse(row[StringTable.Resolve(130206)].ToString(), out minValueParse)) {
                    if (int.TryParse(row[StringTable.Resolve(130227)].ToString(), out maxValueParse)) {
                        min = (min > minValueParse) ? minValueParse : min;
                        max = (max < maxValueParse) ? maxValueParse : max;
                    }
                }
            }
            DataGridView_Column.DataSource = wavelengthList;
            DataGridView_Column.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Columns were already generated when DataSource was set. HideEveryColumn hides them
            // all, and ShowColumns then reveals only the three named ones.
            DataGridView_Column.AutoGenerateColumns = false;
            GridHelper.HideEveryColumn(ref DataGridView_Column);
            if (wavelengthList.Columns.Count > 0)
            {
                GridHelper.ShowColumns(ref DataGridView_Column, new string[] { StringTable.Resolve(16987), StringTable.Resolve(130206), StringTable.Resolve(130227) });
                // Each header is renamed only if that column exists in the loaded table, so a
                // missing column is skipped rather than throwing.
                if (DataGridView_Column.Columns.Contains(StringTable.Resolve(16987)))
                    DataGridView_Column.Columns[StringTable.Resolve(16987)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(174476), false);
                if (DataGridView_Column.Columns.Contains(StringTable.Resolve(130206)))
                    DataGridView_Column.Columns[StringTable.Resolve(130206)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(188897), false);
                if (DataGridView_Column.Columns.Contains(StringTable.Resolve(130227)))
                    DataGridView_Column.Columns[StringTable.Resolve(130227)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(188918), false);
            }
            if (min != Int32.MaxValue && max != Int32.MinValue) {

                if (min == Int32.MaxValue && max != Int32.MinValue)
                    min = max;
                else if (max == Int32.MinValue && min != Int32.MaxValue)
                    max = min;

                if (max != Int32.MinValue && min != Int32.MaxValue) {
                    int pIndex = cbb_Filter.Items.Add(Localizer.LookupTranslation(StringTable.Resolve(188935), false));

                    // The range is inclusive of max, and each integer becomes its own item, so a
                    // wide range gives a long list.
                    for (int i = min; i <= max; i++) {
                        int nIndex = cbb_Filter.Items.Add(i.ToString());
                    }

                }
                // Moving from no selection to index 0 raises SelectedIndexChanged, so the filter
                // handler runs once here.
                cbb_Filter.SelectedIndex = 0;
            }
        }
        #endregion


        #region Event methods


        /// <summary>
        /// The order matters here. dataTable columns are added before the Add helpers, because they
        /// index rows by those column names. The grid is bound only after the rows exist, so the
        /// FillWeight lookups find the generated columns.
        /// </summary>
        private void MainForm6_Load(object sender, EventArgs e) {
            NameBox.Text = record.Culture.ToString();
            SecondValueBox.Text = record.FilterExpression.ToString();
            FirstValueBox.Text = record.TableName.ToString();
            PeriodRecord info = record.GetInfo();
            CodeBox.Text = record.PeriodInfo.FormatRange();

            string showOption = record.ShowOption17.ToString();
            bool showOptionEnabled = false;
            // An empty string leaves the flag false; any other text must parse as a bool or
            // bool.Parse throws.
            if (showOption != "") {
                if (bool.Parse(showOption)) {
                    showOptionEnabled = true;
                }
            }

            // The image is drawn only when all three ids are non-empty, and each must parse as an
            // int.
            if (record.CategoryId != "" && record.RegionId != "") {
                if (record.Rank != "") {
                    Bitmap bitmap = TilePager.CreateBitmap(
                        new ColorValue(int.Parse(record.CategoryId.ToString()), int.Parse(record.RegionId.ToString()), int.Parse(record.Rank.ToString())),
                        showOptionEnabled, Pic_ColumnSettingArea.Width, Pic_ColumnSettingArea.Height, false);
                    Pic_ColumnSettingArea.Image = bitmap;
                }
            }

            SetSpectrumFilter();

            dataTable.Columns.Add(StringTable.Resolve(3384));
            DataColumn dataColumn = dataTable.Columns.Add(StringTable.Resolve(157126));

            AddFormulaToPreview();
            AddProductID();
            AddPlatformOption();

            TitleBox.Text = record.GetUrlValue();

            DataGridView_Setting.DataSource = dataTable.DefaultView;
            // In Fill mode, the weights 70 and 30 give the value column about 70% of the grid
            // width.
            DataGridView_Setting.Columns[StringTable.Resolve(157126)].FillWeight = (float)70.0;
            DataGridView_Setting.Columns[StringTable.Resolve(3384)].FillWeight = (float)30.0;
        }

        /// <summary>
        /// Clears the filter first so each pick starts from the full table. A match with the
        /// looked-up text returns with no filter; a numeric pick builds a RowFilter with the number
        /// inserted twice.
        /// </summary>
        private void cbb_Filter_SelectedIndexChanged(object sender, EventArgs e) {
            int selectedIndex = 0;
            DataView dv = ((DataTable)DataGridView_Column.DataSource).DefaultView;
            dv.RowFilter = "";

            if (cbb_Filter.SelectedItem.ToString() == Localizer.LookupTranslation(StringTable.Resolve(188952), false))
                return;
            if (int.TryParse(cbb_Filter.SelectedItem.ToString(), out selectedIndex)) {
                // Any selection that parses as a number sets a filter, whatever its digit count.
                dv.RowFilter = StringTable.Resolve(188969) + selectedIndex.ToString() + StringTable.Resolve(188998) + selectedIndex.ToString();
            }
        }

        /// <summary>
        /// Both grids use this handler: InitializeComponent wires it to DataGridView_Column as
        /// well. Clearing the selection on every change means no row stays highlighted.
        /// </summary>
        private void DataGridView_Setting_SelectionChanged(object sender, EventArgs e) {
            ((DataGridView)sender).ClearSelection();
        }

        private void btn_Close_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Wired to the ExitPicture click, not to a button.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e) {

            ExitRequested = true;
            Close();
        }

        /// <summary>
        /// Minimizing closes the form instead of leaving it minimized.
        /// </summary>
        private void MainForm6_SizeChanged(object sender, EventArgs e) {
            if (this.WindowState == FormWindowState.Minimized)
                this.Close();
        }

        #endregion

        /// <summary>
        /// Disposes the designer components container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole control tree with layout suspended on every container until the end, so
        /// positions are computed once. The form starts maximized, fixed-size and centered.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.Panel_ControlBg = new Panel();
            this.TableLayoutPanel_Bg = new TableLayoutPanel();
            this.bottomLayout = new TableLayoutPanel();
            this.spacerLeft = new Panel();
            this.Panel_Buttons = new Panel();
            this.ExitPicture = new PictureBox();
            this.CloseButton = new Button();
            this.titlePanel = new Panel();
            this.DescriptionBox = new RichTextBox();
            this.Lbl_Description = new Label();
            this.spacerRight = new Panel();
            this.Panel_Grids = new Panel();
            this.TableLayoutPanel_Grids = new TableLayoutPanel();
            this.Panel_ColumnBg = new Panel();
            this.DataGridView_Column = new DataGridView();
            this.TableLayoutPanel_Setting = new TableLayoutPanel();
            this.DataGridView_Setting = new DataGridView();
            this.Panel_Filter = new Panel();
            this.cbb_Filter = new ComboBox();
            this.Lbl_Filter = new Label();
            this.Panel_Header = new Panel();
            this.Pic_Header = new PictureBox();
            this.TableLayoutPanel_Info = new TableLayoutPanel();
            this.TableLayoutPanel_Fields = new TableLayoutPanel();
            this.Lbl_SecondValue = new Label();
            this.Lbl_FirstValue = new Label();
            this.TableLayoutPanel_Code = new TableLayoutPanel();
            this.TitleBox = new TextBox();
            this.Lbl_Title = new Label();
            this.CodeBox = new TextBox();
            this.FirstValueBox = new TextBox();
            this.TableLayoutPanel_CodeLabel = new TableLayoutPanel();
            this.Lbl_Code = new Label();
            this.SecondValueBox = new TextBox();
            this.Lbl_Name = new Label();
            this.NameBox = new TextBox();
            this.TableLayoutPanel_Extra = new TableLayoutPanel();
            this.Panel_ColumnSettingArea = new Panel();
            this.Pic_ColumnSettingArea = new PictureBox();
            this.Panel_ControlBg.SuspendLayout();
            this.TableLayoutPanel_Bg.SuspendLayout();
            this.bottomLayout.SuspendLayout();
            this.Panel_Buttons.SuspendLayout();
            ((ISupportInitialize)this.ExitPicture).BeginInit();
            this.titlePanel.SuspendLayout();
            this.Panel_Grids.SuspendLayout();
            this.TableLayoutPanel_Grids.SuspendLayout();
            this.Panel_ColumnBg.SuspendLayout();
            ((ISupportInitialize)this.DataGridView_Column).BeginInit();
            this.TableLayoutPanel_Setting.SuspendLayout();
            ((ISupportInitialize)this.DataGridView_Setting).BeginInit();
            this.Panel_Filter.SuspendLayout();
            this.Panel_Header.SuspendLayout();
            ((ISupportInitialize)this.Pic_Header).BeginInit();
            this.TableLayoutPanel_Info.SuspendLayout();
            this.TableLayoutPanel_Fields.SuspendLayout();
            this.TableLayoutPanel_Code.SuspendLayout();
            this.TableLayoutPanel_CodeLabel.SuspendLayout();
            this.Panel_ColumnSettingArea.SuspendLayout();
            ((ISupportInitialize)this.Pic_ColumnSettingArea).BeginInit();
            this.SuspendLayout();
            // 
            // Panel_ControlBg
            // 
            this.Panel_ControlBg.AutoScroll = true;
            this.Panel_ControlBg.BackColor = Color.White;
            this.Panel_ControlBg.Controls.Add(this.TableLayoutPanel_Bg);
            this.Panel_ControlBg.Dock = DockStyle.Fill;
            this.Panel_ControlBg.Location = new Point(0, 0);
            this.Panel_ControlBg.Margin = new Padding(0);
            this.Panel_ControlBg.Name = StringTable.Resolve(462);
            this.Panel_ControlBg.Size = new Size(1212, 733);
            this.Panel_ControlBg.TabIndex = 0;
            // 
            // TableLayoutPanel_Bg
            // 
            this.TableLayoutPanel_Bg.ColumnCount = 3;
            this.TableLayoutPanel_Bg.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_Bg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1198F));
            this.TableLayoutPanel_Bg.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_Bg.Controls.Add(this.bottomLayout, 1, 5);
            this.TableLayoutPanel_Bg.Controls.Add(this.Panel_Grids, 1, 3);
            this.TableLayoutPanel_Bg.Controls.Add(this.Panel_Filter, 1, 2);
            this.TableLayoutPanel_Bg.Controls.Add(this.Panel_Header, 1, 0);
            this.TableLayoutPanel_Bg.Controls.Add(this.TableLayoutPanel_Info, 1, 1);
            this.TableLayoutPanel_Bg.Dock = DockStyle.Fill;
            this.TableLayoutPanel_Bg.Location = new Point(0, 0);
            this.TableLayoutPanel_Bg.Name = StringTable.Resolve(563);
            this.TableLayoutPanel_Bg.RowCount = 7;
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
            this.TableLayoutPanel_Bg.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.TableLayoutPanel_Bg.Size = new Size(1212, 733);
            this.TableLayoutPanel_Bg.TabIndex = 3;
            // 
            // bottomLayout
            // 
            this.bottomLayout.ColumnCount = 9;
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 269F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            this.bottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.bottomLayout.Controls.Add(this.spacerLeft, 1, 0);
            this.bottomLayout.Controls.Add(this.Panel_Buttons, 0, 0);
            this.bottomLayout.Controls.Add(this.titlePanel, 2, 0);
            this.bottomLayout.Controls.Add(this.spacerRight, 3, 0);
            this.bottomLayout.Dock = DockStyle.Top;
            this.bottomLayout.Location = new Point(7, 585);
            this.bottomLayout.Margin = new Padding(0);
            this.bottomLayout.Name = StringTable.Resolve(23520);
            this.bottomLayout.RowCount = 1;
            this.bottomLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bottomLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
            this.bottomLayout.Size = new Size(1198, 108);
            this.bottomLayout.TabIndex = 46;
            // 
            // spacerLeft
            // 
            this.spacerLeft.BackColor = Color.FromArgb(186, 26, 28);
            this.spacerLeft.Location = new Point(269, 0);
            this.spacerLeft.Margin = new Padding(0);
            this.spacerLeft.Name = StringTable.Resolve(23557);
            this.spacerLeft.Size = new Size(10, 33);
            this.spacerLeft.TabIndex = 112;
            this.spacerLeft.Visible = false;
            // 
            // Panel_Buttons
            // 
            this.Panel_Buttons.BackColor = Color.White;
            this.Panel_Buttons.Controls.Add(this.ExitPicture);
            this.Panel_Buttons.Controls.Add(this.CloseButton);
            this.Panel_Buttons.Dock = DockStyle.Fill;
            this.Panel_Buttons.Location = new Point(0, 0);
            this.Panel_Buttons.Margin = new Padding(0);
            this.Panel_Buttons.Name = StringTable.Resolve(23602);
            this.Panel_Buttons.Size = new Size(269, 108);
            this.Panel_Buttons.TabIndex = 0;
            // 
            // ExitPicture
            // 
            this.ExitPicture.BackgroundImageLayout = ImageLayout.Center;
            this.ExitPicture.Cursor = Cursors.Hand;
            this.ExitPicture.Dock = DockStyle.Fill;
            this.ExitPicture.ErrorImage = null;
            this.ExitPicture.Location = new Point(135, 0);
            this.ExitPicture.Margin = new Padding(0);
            this.ExitPicture.Name = StringTable.Resolve(21220);
            this.ExitPicture.Size = new Size(134, 108);
            this.ExitPicture.TabIndex = 120;
            this.ExitPicture.TabStop = false;
            this.ExitPicture.Click += new EventHandler(this.btn_Save_Click);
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
            this.CloseButton.Size = new Size(135, 108);
            this.CloseButton.TabIndex = 119;
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new EventHandler(this.btn_Close_Click);
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.DescriptionBox);
            this.titlePanel.Controls.Add(this.Lbl_Description);
            this.titlePanel.Dock = DockStyle.Fill;
            this.titlePanel.Location = new Point(279, 0);
            this.titlePanel.Margin = new Padding(0);
            this.titlePanel.Name = StringTable.Resolve(23634);
            this.titlePanel.Size = new Size(220, 108);
            this.titlePanel.TabIndex = 102;
            // 
            // DescriptionBox
            // 
            this.DescriptionBox.BackColor = Color.White;
            this.DescriptionBox.Dock = DockStyle.Top;
            this.DescriptionBox.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.DescriptionBox.Location = new Point(0, 33);
            this.DescriptionBox.Name = StringTable.Resolve(21732);
            this.DescriptionBox.ReadOnly = true;
            this.DescriptionBox.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.DescriptionBox.Size = new Size(220, 75);
            this.DescriptionBox.TabIndex = 122;
            this.DescriptionBox.Text = "";
            // 
            // Lbl_Description
            // 
            this.Lbl_Description.BackColor = Color.FromArgb(202, 28, 30);
            this.Lbl_Description.Dock = DockStyle.Top;
            this.Lbl_Description.Font = new Font(StringTable.Resolve(335), 8.25F);
            this.Lbl_Description.ForeColor = SystemColors.ButtonHighlight;
            this.Lbl_Description.Location = new Point(0, 0);
            this.Lbl_Description.Name = StringTable.Resolve(23967);
            this.Lbl_Description.Size = new Size(220, 33);
            this.Lbl_Description.TabIndex = 61;
            this.Lbl_Description.Text = StringTable.Resolve(21785);
            this.Lbl_Description.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // spacerRight
            // 
            this.spacerRight.BackColor = Color.FromArgb(186, 26, 28);
            this.spacerRight.Location = new Point(499, 0);
            this.spacerRight.Margin = new Padding(0);
            this.spacerRight.Name = StringTable.Resolve(24343);
            this.spacerRight.Size = new Size(12, 33);
            this.spacerRight.TabIndex = 109;
            this.spacerRight.Visible = false;
            // 
            // Panel_Grids
            // 
            this.Panel_Grids.Controls.Add(this.TableLayoutPanel_Grids);
            this.Panel_Grids.Dock = DockStyle.Fill;
            this.Panel_Grids.Location = new Point(10, 256);
            this.Panel_Grids.Name = StringTable.Resolve(161279);
            this.Panel_Grids.Size = new Size(1192, 306);
            this.Panel_Grids.TabIndex = 3;
            // 
            // TableLayoutPanel_Grids
            // 
            this.TableLayoutPanel_Grids.ColumnCount = 3;
            this.TableLayoutPanel_Grids.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_Grids.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.TableLayoutPanel_Grids.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_Grids.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanel_Grids.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanel_Grids.Controls.Add(this.Panel_ColumnBg, 0, 0);
            this.TableLayoutPanel_Grids.Controls.Add(this.TableLayoutPanel_Setting, 2, 0);
            this.TableLayoutPanel_Grids.Dock = DockStyle.Fill;
            this.TableLayoutPanel_Grids.Location = new Point(0, 0);
            this.TableLayoutPanel_Grids.Margin = new Padding(0);
            this.TableLayoutPanel_Grids.Name = StringTable.Resolve(498);
            this.TableLayoutPanel_Grids.RowCount = 1;
            this.TableLayoutPanel_Grids.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Grids.Size = new Size(1192, 306);
            this.TableLayoutPanel_Grids.TabIndex = 0;
            // 
            // Panel_ColumnBg
            // 
            this.Panel_ColumnBg.AutoScroll = true;
            this.Panel_ColumnBg.Controls.Add(this.DataGridView_Column);
            this.Panel_ColumnBg.Dock = DockStyle.Fill;
            this.Panel_ColumnBg.Location = new Point(0, 0);
            this.Panel_ColumnBg.Margin = new Padding(0);
            this.Panel_ColumnBg.Name = StringTable.Resolve(182732);
            this.Panel_ColumnBg.Size = new Size(576, 306);
            this.Panel_ColumnBg.TabIndex = 0;
            // 
            // DataGridView_Column
            // 
            this.DataGridView_Column.AllowUserToAddRows = false;
            this.DataGridView_Column.AllowUserToDeleteRows = false;
            this.DataGridView_Column.AllowUserToResizeColumns = false;
            this.DataGridView_Column.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(234, 234, 234);
            this.DataGridView_Column.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_Column.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.DataGridView_Column.BackgroundColor = Color.White;
            this.DataGridView_Column.BorderStyle = BorderStyle.None;
            this.DataGridView_Column.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.DataGridView_Column.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.DataGridView_Column.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_Column.ColumnHeadersHeight = 37;
            this.DataGridView_Column.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.DataGridView_Column.DefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_Column.Dock = DockStyle.Fill;
            this.DataGridView_Column.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_Column.EnableHeadersVisualStyles = false;
            this.DataGridView_Column.Location = new Point(0, 0);
            this.DataGridView_Column.Margin = new Padding(0);
            this.DataGridView_Column.MultiSelect = false;
            this.DataGridView_Column.Name = StringTable.Resolve(189031);
            this.DataGridView_Column.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.DataGridView_Column.RowHeadersVisible = false;
            this.DataGridView_Column.RowHeadersWidth = 51;
            this.DataGridView_Column.RowTemplate.Height = 37;
            this.DataGridView_Column.RowTemplate.ReadOnly = true;
            this.DataGridView_Column.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Column.Size = new Size(576, 306);
            this.DataGridView_Column.TabIndex = 4;
            this.DataGridView_Column.SelectionChanged += new EventHandler(this.DataGridView_Setting_SelectionChanged);
            // 
            // TableLayoutPanel_Setting
            // 
            this.TableLayoutPanel_Setting.ColumnCount = 1;
            this.TableLayoutPanel_Setting.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Setting.Controls.Add(this.DataGridView_Setting, 0, 0);
            this.TableLayoutPanel_Setting.Dock = DockStyle.Fill;
            this.TableLayoutPanel_Setting.Location = new Point(616, 0);
            this.TableLayoutPanel_Setting.Margin = new Padding(0);
            this.TableLayoutPanel_Setting.Name = StringTable.Resolve(5576);
            this.TableLayoutPanel_Setting.RowCount = 1;
            this.TableLayoutPanel_Setting.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Setting.RowStyles.Add(new RowStyle(SizeType.Absolute, 306F));
            this.TableLayoutPanel_Setting.Size = new Size(576, 306);
            this.TableLayoutPanel_Setting.TabIndex = 1;
            // 
            // DataGridView_Setting
            // 
            this.DataGridView_Setting.AllowUserToAddRows = false;
            this.DataGridView_Setting.AllowUserToDeleteRows = false;
            this.DataGridView_Setting.AllowUserToResizeColumns = false;
            this.DataGridView_Setting.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(234, 234, 234);
            this.DataGridView_Setting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.DataGridView_Setting.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Setting.BackgroundColor = Color.White;
            this.DataGridView_Setting.BorderStyle = BorderStyle.None;
            this.DataGridView_Setting.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.DataGridView_Setting.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.DataGridView_Setting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DataGridView_Setting.ColumnHeadersHeight = 37;
            this.DataGridView_Setting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGridView_Setting.ColumnHeadersVisible = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font(StringTable.Resolve(335), 9F);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.Padding = new Padding(10, 0, 0, 0);
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.DataGridView_Setting.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataGridView_Setting.Dock = DockStyle.Fill;
            this.DataGridView_Setting.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_Setting.EnableHeadersVisualStyles = false;
            this.DataGridView_Setting.Location = new Point(0, 0);
            this.DataGridView_Setting.Margin = new Padding(0);
            this.DataGridView_Setting.MultiSelect = false;
            this.DataGridView_Setting.Name = StringTable.Resolve(189050);
            this.DataGridView_Setting.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.DataGridView_Setting.RowHeadersVisible = false;
            this.DataGridView_Setting.RowHeadersWidth = 51;
            this.DataGridView_Setting.RowTemplate.DividerHeight = 1;
            this.DataGridView_Setting.RowTemplate.Height = 60;
            this.DataGridView_Setting.RowTemplate.ReadOnly = true;
            this.DataGridView_Setting.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Setting.Size = new Size(576, 306);
            this.DataGridView_Setting.TabIndex = 5;
            this.DataGridView_Setting.SelectionChanged += new EventHandler(this.DataGridView_Setting_SelectionChanged);
            // 
            // Panel_Filter
            // 
            this.Panel_Filter.Controls.Add(this.cbb_Filter);
            this.Panel_Filter.Controls.Add(this.Lbl_Filter);
            this.Panel_Filter.Dock = DockStyle.Fill;
            this.Panel_Filter.Location = new Point(7, 213);
            this.Panel_Filter.Margin = new Padding(0);
            this.Panel_Filter.Name = StringTable.Resolve(6462);
            this.Panel_Filter.Size = new Size(1198, 40);
            this.Panel_Filter.TabIndex = 4;
            // 
            // cbb_Filter
            // 
            this.cbb_Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbb_Filter.FormattingEnabled = true;
            this.cbb_Filter.Location = new Point(166, 10);
            this.cbb_Filter.Name = StringTable.Resolve(189101);
            this.cbb_Filter.Size = new Size(169, 22);
            this.cbb_Filter.TabIndex = 1;
            this.cbb_Filter.SelectedIndexChanged += new EventHandler(this.cbb_Filter_SelectedIndexChanged);
            // 
            // Lbl_Filter
            // 
            this.Lbl_Filter.AutoSize = true;
            this.Lbl_Filter.Location = new Point(5, 13);
            this.Lbl_Filter.Name = StringTable.Resolve(189136);
            this.Lbl_Filter.Size = new Size(79, 14);
            this.Lbl_Filter.TabIndex = 0;
            this.Lbl_Filter.Text = StringTable.Resolve(189173);
            // 
            // Panel_Header
            // 
            this.Panel_Header.Controls.Add(this.Pic_Header);
            this.Panel_Header.Dock = DockStyle.Fill;
            this.Panel_Header.Location = new Point(7, 0);
            this.Panel_Header.Margin = new Padding(0);
            this.Panel_Header.Name = StringTable.Resolve(6545);
            this.Panel_Header.Size = new Size(1198, 100);
            this.Panel_Header.TabIndex = 5;
            // 
            // Pic_Header
            // 
            this.Pic_Header.Dock = DockStyle.Top;
            this.Pic_Header.ErrorImage = null;
            this.Pic_Header.Location = new Point(0, 0);
            this.Pic_Header.Margin = new Padding(0);
            this.Pic_Header.Name = StringTable.Resolve(964);
            this.Pic_Header.Padding = new Padding(26, 0, 0, 0);
            this.Pic_Header.Size = new Size(1198, 140);
            this.Pic_Header.TabIndex = 44;
            this.Pic_Header.TabStop = false;
            // 
            // TableLayoutPanel_Info
            // 
            this.TableLayoutPanel_Info.ColumnCount = 2;
            this.TableLayoutPanel_Info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Info.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 113F));
            this.TableLayoutPanel_Info.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanel_Info.Controls.Add(this.TableLayoutPanel_Fields, 0, 0);
            this.TableLayoutPanel_Info.Controls.Add(this.Panel_ColumnSettingArea, 1, 0);
            this.TableLayoutPanel_Info.Dock = DockStyle.Fill;
            this.TableLayoutPanel_Info.Location = new Point(7, 100);
            this.TableLayoutPanel_Info.Margin = new Padding(0);
            this.TableLayoutPanel_Info.Name = StringTable.Resolve(5754);
            this.TableLayoutPanel_Info.RowCount = 1;
            this.TableLayoutPanel_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Info.Size = new Size(1198, 113);
            this.TableLayoutPanel_Info.TabIndex = 6;
            // 
            // TableLayoutPanel_Fields
            // 
            this.TableLayoutPanel_Fields.BackColor = Color.White;
            this.TableLayoutPanel_Fields.ColumnCount = 6;
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 122F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.22223F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77.77777F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 134F));
            this.TableLayoutPanel_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanel_Fields.Controls.Add(this.Lbl_SecondValue, 3, 1);
            this.TableLayoutPanel_Fields.Controls.Add(this.Lbl_FirstValue, 0, 1);
            this.TableLayoutPanel_Fields.Controls.Add(this.TableLayoutPanel_Code, 4, 2);
            this.TableLayoutPanel_Fields.Controls.Add(this.FirstValueBox, 1, 1);
            this.TableLayoutPanel_Fields.Controls.Add(this.TableLayoutPanel_CodeLabel, 3, 2);
            this.TableLayoutPanel_Fields.Controls.Add(this.SecondValueBox, 4, 1);
            this.TableLayoutPanel_Fields.Controls.Add(this.Lbl_Name, 0, 2);
            this.TableLayoutPanel_Fields.Controls.Add(this.NameBox, 1, 2);
            this.TableLayoutPanel_Fields.Controls.Add(this.TableLayoutPanel_Extra, 4, 3);
            this.TableLayoutPanel_Fields.Dock = DockStyle.Top;
            this.TableLayoutPanel_Fields.Location = new Point(3, 3);
            this.TableLayoutPanel_Fields.MinimumSize = new Size(583, 0);
            this.TableLayoutPanel_Fields.Name = StringTable.Resolve(7936);
            this.TableLayoutPanel_Fields.RowCount = 4;
            this.TableLayoutPanel_Fields.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.TableLayoutPanel_Fields.RowStyles.Add(new RowStyle(SizeType.Percent, 33.55704F));
            this.TableLayoutPanel_Fields.RowStyles.Add(new RowStyle(SizeType.Percent, 33.22148F));
            this.TableLayoutPanel_Fields.RowStyles.Add(new RowStyle(SizeType.Percent, 33.22148F));
            this.TableLayoutPanel_Fields.Size = new Size(1079, 96);
            this.TableLayoutPanel_Fields.TabIndex = 3;
            // 
            // Lbl_SecondValue
            // 
            this.Lbl_SecondValue.Dock = DockStyle.Fill;
            this.Lbl_SecondValue.Font = new Font(StringTable.Resolve(335), 9F);
            this.Lbl_SecondValue.Location = new Point(296, 5);
            this.Lbl_SecondValue.Margin = new Padding(0);
            this.Lbl_SecondValue.Name = StringTable.Resolve(188445);
            this.Lbl_SecondValue.Size = new Size(120, 30);
            this.Lbl_SecondValue.TabIndex = 90;
            this.Lbl_SecondValue.Text = StringTable.Resolve(8299);
            this.Lbl_SecondValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Lbl_FirstValue
            // 
            this.Lbl_FirstValue.Dock = DockStyle.Fill;
            this.Lbl_FirstValue.Font = new Font(StringTable.Resolve(335), 9F);
            this.Lbl_FirstValue.ImageAlign = ContentAlignment.MiddleLeft;
            this.Lbl_FirstValue.Location = new Point(0, 5);
            this.Lbl_FirstValue.Margin = new Padding(0);
            this.Lbl_FirstValue.Name = StringTable.Resolve(31486);
            this.Lbl_FirstValue.Size = new Size(122, 30);
            this.Lbl_FirstValue.TabIndex = 88;
            this.Lbl_FirstValue.Text = StringTable.Resolve(7998);
            this.Lbl_FirstValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TableLayoutPanel_Code
            // 
            this.TableLayoutPanel_Code.ColumnCount = 3;
            this.TableLayoutPanel_Code.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.TableLayoutPanel_Code.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.TableLayoutPanel_Code.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Code.Controls.Add(this.TitleBox, 0, 0);
            this.TableLayoutPanel_Code.Controls.Add(this.Lbl_Title, 0, 0);
            this.TableLayoutPanel_Code.Controls.Add(this.CodeBox, 0, 0);
            this.TableLayoutPanel_Code.Dock = DockStyle.Top;
            this.TableLayoutPanel_Code.Location = new Point(416, 35);
            this.TableLayoutPanel_Code.Margin = new Padding(0);
            this.TableLayoutPanel_Code.Name = StringTable.Resolve(8090);
            this.TableLayoutPanel_Code.RowCount = 1;
            this.TableLayoutPanel_Code.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Code.Size = new Size(528, 29);
            this.TableLayoutPanel_Code.TabIndex = 92;
            // 
            // TitleBox
            // 
            this.TitleBox.BackColor = Color.White;
            this.TitleBox.Location = new Point(253, 3);
            this.TitleBox.MinimumSize = new Size(53, 4);
            this.TitleBox.Name = StringTable.Resolve(188488);
            this.TitleBox.ReadOnly = true;
            this.TitleBox.Size = new Size(156, 22);
            this.TitleBox.TabIndex = 93;
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.Dock = DockStyle.Fill;
            this.Lbl_Title.Font = new Font(StringTable.Resolve(335), 9F);
            this.Lbl_Title.Location = new Point(120, 0);
            this.Lbl_Title.Margin = new Padding(0);
            this.Lbl_Title.Name = StringTable.Resolve(188519);
            this.Lbl_Title.Size = new Size(130, 29);
            this.Lbl_Title.TabIndex = 92;
            this.Lbl_Title.Text = StringTable.Resolve(188550);
            this.Lbl_Title.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CodeBox
            // 
            this.CodeBox.BackColor = Color.White;
            this.CodeBox.Dock = DockStyle.Fill;
            this.CodeBox.Location = new Point(3, 3);
            this.CodeBox.MinimumSize = new Size(53, 4);
            this.CodeBox.Name = StringTable.Resolve(8153);
            this.CodeBox.ReadOnly = true;
            this.CodeBox.Size = new Size(114, 22);
            this.CodeBox.TabIndex = 29;
            // 
            // FirstValueBox
            // 
            this.FirstValueBox.BackColor = Color.White;
            this.FirstValueBox.Dock = DockStyle.Fill;
            this.FirstValueBox.Location = new Point(125, 8);
            this.FirstValueBox.Name = StringTable.Resolve(26061);
            this.FirstValueBox.ReadOnly = true;
            this.FirstValueBox.Size = new Size(145, 22);
            this.FirstValueBox.TabIndex = 26;
            // 
            // TableLayoutPanel_CodeLabel
            // 
            this.TableLayoutPanel_CodeLabel.ColumnCount = 1;
            this.TableLayoutPanel_CodeLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_CodeLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_CodeLabel.Controls.Add(this.Lbl_Code, 0, 0);
            this.TableLayoutPanel_CodeLabel.Dock = DockStyle.Fill;
            this.TableLayoutPanel_CodeLabel.Location = new Point(296, 35);
            this.TableLayoutPanel_CodeLabel.Margin = new Padding(0);
            this.TableLayoutPanel_CodeLabel.Name = StringTable.Resolve(188573);
            this.TableLayoutPanel_CodeLabel.RowCount = 1;
            this.TableLayoutPanel_CodeLabel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.TableLayoutPanel_CodeLabel.Size = new Size(120, 30);
            this.TableLayoutPanel_CodeLabel.TabIndex = 100;
            // 
            // Lbl_Code
            // 
            this.Lbl_Code.Dock = DockStyle.Fill;
            this.Lbl_Code.Font = new Font(StringTable.Resolve(335), 9F);
            this.Lbl_Code.Location = new Point(0, 0);
            this.Lbl_Code.Margin = new Padding(0);
            this.Lbl_Code.Name = StringTable.Resolve(8127);
            this.Lbl_Code.Size = new Size(120, 30);
            this.Lbl_Code.TabIndex = 91;
            this.Lbl_Code.Text = StringTable.Resolve(8144);
            this.Lbl_Code.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SecondValueBox
            // 
            this.SecondValueBox.BackColor = Color.White;
            this.SecondValueBox.Dock = DockStyle.Fill;
            this.SecondValueBox.Location = new Point(419, 8);
            this.SecondValueBox.Name = StringTable.Resolve(26098);
            this.SecondValueBox.ReadOnly = true;
            this.SecondValueBox.ScrollBars = ScrollBars.Vertical;
            this.SecondValueBox.Size = new Size(522, 22);
            this.SecondValueBox.TabIndex = 101;
            // 
            // Lbl_Name
            // 
            this.Lbl_Name.Dock = DockStyle.Fill;
            this.Lbl_Name.Font = new Font(StringTable.Resolve(335), 9F);
            this.Lbl_Name.ImageAlign = ContentAlignment.MiddleLeft;
            this.Lbl_Name.Location = new Point(0, 35);
            this.Lbl_Name.Margin = new Padding(0);
            this.Lbl_Name.Name = StringTable.Resolve(8040);
            this.Lbl_Name.Size = new Size(122, 30);
            this.Lbl_Name.TabIndex = 89;
            this.Lbl_Name.Text = StringTable.Resolve(8069);
            this.Lbl_Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // NameBox
            // 
            this.NameBox.BackColor = Color.White;
            this.NameBox.Dock = DockStyle.Top;
            this.NameBox.Location = new Point(125, 38);
            this.NameBox.Name = StringTable.Resolve(26148);
            this.NameBox.ReadOnly = true;
            this.NameBox.Size = new Size(145, 22);
            this.NameBox.TabIndex = 27;
            // 
            // TableLayoutPanel_Extra
            // 
            this.TableLayoutPanel_Extra.ColumnCount = 3;
            this.TableLayoutPanel_Extra.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.TableLayoutPanel_Extra.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            this.TableLayoutPanel_Extra.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.TableLayoutPanel_Extra.Dock = DockStyle.Fill;
            this.TableLayoutPanel_Extra.Location = new Point(416, 65);
            this.TableLayoutPanel_Extra.Margin = new Padding(0);
            this.TableLayoutPanel_Extra.Name = StringTable.Resolve(6068);
            this.TableLayoutPanel_Extra.RowCount = 1;
            this.TableLayoutPanel_Extra.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel_Extra.Size = new Size(528, 31);
            this.TableLayoutPanel_Extra.TabIndex = 102;
            // 
            // Panel_ColumnSettingArea
            // 
            this.Panel_ColumnSettingArea.Controls.Add(this.Pic_ColumnSettingArea);
            this.Panel_ColumnSettingArea.Dock = DockStyle.Fill;
            this.Panel_ColumnSettingArea.Location = new Point(1088, 3);
            this.Panel_ColumnSettingArea.Name = StringTable.Resolve(6628);
            this.Panel_ColumnSettingArea.Size = new Size(107, 107);
            this.Panel_ColumnSettingArea.TabIndex = 4;
            // 
            // Pic_ColumnSettingArea
            // 
            this.Pic_ColumnSettingArea.Location = new Point(10, 8);
            this.Pic_ColumnSettingArea.Margin = new Padding(0);
            this.Pic_ColumnSettingArea.Name = StringTable.Resolve(189202);
            this.Pic_ColumnSettingArea.Size = new Size(99, 99);
            this.Pic_ColumnSettingArea.TabIndex = 0;
            this.Pic_ColumnSettingArea.TabStop = false;
            // 
            // MainForm6
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1212, 733);
            this.Controls.Add(this.Panel_ControlBg);
            this.Font = new Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1198, 726);
            this.Name = StringTable.Resolve(174866);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(174866);
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.MainForm6_Load);
            this.SizeChanged += new EventHandler(this.MainForm6_SizeChanged);
            this.Panel_ControlBg.ResumeLayout(false);
            this.TableLayoutPanel_Bg.ResumeLayout(false);
            this.bottomLayout.ResumeLayout(false);
            this.Panel_Buttons.ResumeLayout(false);
            ((ISupportInitialize)this.ExitPicture).EndInit();
            this.titlePanel.ResumeLayout(false);
            this.Panel_Grids.ResumeLayout(false);
            this.TableLayoutPanel_Grids.ResumeLayout(false);
            this.Panel_ColumnBg.ResumeLayout(false);
            ((ISupportInitialize)this.DataGridView_Column).EndInit();
            this.TableLayoutPanel_Setting.ResumeLayout(false);
            ((ISupportInitialize)this.DataGridView_Setting).EndInit();
            this.Panel_Filter.ResumeLayout(false);
            this.Panel_Filter.PerformLayout();
            this.Panel_Header.ResumeLayout(false);
            ((ISupportInitialize)this.Pic_Header).EndInit();
            this.TableLayoutPanel_Info.ResumeLayout(false);
            this.TableLayoutPanel_Fields.ResumeLayout(false);
            this.TableLayoutPanel_Fields.PerformLayout();
            this.TableLayoutPanel_Code.ResumeLayout(false);
            this.TableLayoutPanel_Code.PerformLayout();
            this.TableLayoutPanel_CodeLabel.ResumeLayout(false);
            this.Panel_ColumnSettingArea.ResumeLayout(false);
            ((ISupportInitialize)this.Pic_ColumnSettingArea).EndInit();
            this.ResumeLayout(false);
        }
    }
}
