using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm3 : Form
    {
        /// <summary>
        /// Header row and menu column around the sections; RallaFen.View.Labels.Dramevo.Parameters
        /// resizes its first row and column.
        /// </summary>
        internal TableLayoutPanel LayoutRoot;
        private TableLayoutPanel layoutTable;
        private Panel headerPanel;
        private ListBox menuListBox;
        private ContextMenuStrip trayMenu;
        // The sections; OnMenuSelected and the buttons bring one of them to the front.
        private FlowLayoutPanel mixerPanel, machinePanel, programPanel, usersPanel, statusPanel, settingsPanel, colorsPanel,
            foldersPanel, installPanel, classCheckPanel, translationPanel, backupRestorePanel, socketPanel,
            colorTranslationPanel, conversionPanel, advancedPanel, gridPanel, homePanel, resultsPanel, overlayPanel;
        private FlowLayoutPanel stockInputA, stockInputB;
        private DataGridView stockGrid, ratesGrid, colorsGrid, foldersGrid, insuranceGrid, reportGrid;
        private ColorComboBox stockTable;
        private ComboBox firstComboBox, secondFieldComboBox, thirdComboBox, fourthComboBox, hintComboBox, modeComboBox,
            regionComboBox, unitComboBox;
        private TextBox searchBox, codeTextBox, colorSearchTextBox, filterTextBox, installPathTextBox, firstTextBox,
            folderTextBox, separatorTextBox, decimalSymbolTextBox, counterTextBox, limitTextBox, deviceAddressTextBox;
        private CheckBox activatedCheckBox, offlineCheckBox, syncPendingCheckBox, dirtyCheckBox, autoStartCheckBox,
            autoSyncCheckBox, retryCheckBox, pauseCheckBox, verboseCheckBox, autoSaveCheckBox, advancedModeCheckBox,
            backupCheckBox, oldFormulaPopupCheckBox, reportCheckBox, wifiCheckBox, ipAddressCheckBox;
        private Button applyButton, commitButton, licenseButton, uninstallButton, stockButtonA, stockButtonB, stockButtonC,
            styledButton1, styledButton2, styledButton3, styledButton4, iconButtonA, iconButtonB, iconButtonC,
            iconButtonA2, iconButtonB2, iconButtonC2, iconButtonA3, iconButtonB3, iconButtonC3;
        private Label headerLabel, modelsLabel, primaryLabel, secondaryLabel, warningLabel, readOnlyLabel, remotePathLabel,
            localPathLabel, captionLabel1, captionLabel2, captionLabel3, captionLabel4, captionLabel5, captionLabel6,
            captionLabel7, captionLabel8, captionLabel9, captionLabel10, captionLabel11, captionLabel12, captionLabel13,
            captionLabel14, captionLabel15, captionLabel16, captionLabel17, captionLabel18, captionLabel19, captionLabel20,
            captionLabel21, captionLabel22, captionLabel23, captionLabel24, captionLabel25, captionLabel26, captionLabel27,
            captionLabel28, captionLabel29, captionLabel30, captionLabel31, captionLabel32, captionLabel33, captionLabel34,
            captionLabel35, captionLabel36;

        #region Designer Code
        /// <summary>
        /// Header on top, the menu on the left and the sections stacked in the rest; every section
        /// fills the same area and the one brought to the front is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LayoutRoot = new TableLayoutPanel();
            this.layoutTable = new TableLayoutPanel();
            this.headerPanel = new Panel();
            this.headerLabel = new Label();
            this.menuListBox = new ListBox();
            this.trayMenu = new ContextMenuStrip(this.components);
            this.stockGrid = new DataGridView();
            this.ratesGrid = new DataGridView();
            this.colorsGrid = new DataGridView();
            this.foldersGrid = new DataGridView();
            this.insuranceGrid = new DataGridView();
            this.reportGrid = new DataGridView();
            this.stockTable = new ColorComboBox();
            this.primaryComboBox = new ComboBox();
            this.secondaryComboBox = new ComboBox();
            this.firstComboBox = new ComboBox();
            this.secondFieldComboBox = new ComboBox();
            this.thirdComboBox = new ComboBox();
            this.fourthComboBox = new ComboBox();
            this.hintComboBox = new ComboBox();
            this.modeComboBox = new ComboBox();
            this.regionComboBox = new ComboBox();
            this.unitComboBox = new ComboBox();
            this.searchBox = new TextBox();
            this.codeTextBox = new TextBox();
            this.colorSearchTextBox = new TextBox();
            this.filterTextBox = new TextBox();
            this.installPathTextBox = new TextBox();
            this.firstTextBox = new TextBox();
            this.folderTextBox = new TextBox();
            this.separatorTextBox = new TextBox();
            this.decimalSymbolTextBox = new TextBox();
            this.counterTextBox = new TextBox();
            this.limitTextBox = new TextBox();
            this.deviceAddressTextBox = new TextBox();
            this.activatedCheckBox = new CheckBox();
            this.offlineCheckBox = new CheckBox();
            this.syncPendingCheckBox = new CheckBox();
            this.dirtyCheckBox = new CheckBox();
            this.autoStartCheckBox = new CheckBox();
            this.autoSyncCheckBox = new CheckBox();
            this.retryCheckBox = new CheckBox();
            this.pauseCheckBox = new CheckBox();
            this.verboseCheckBox = new CheckBox();
            this.autoSaveCheckBox = new CheckBox();
            this.advancedModeCheckBox = new CheckBox();
            this.backupCheckBox = new CheckBox();
            this.oldFormulaPopupCheckBox = new CheckBox();
            this.reportCheckBox = new CheckBox();
            this.wifiCheckBox = new CheckBox();
            this.ipAddressCheckBox = new CheckBox();
            this.applyButton = new Button();
            this.commitButton = new Button();
            this.licenseButton = new Button();
            this.uninstallButton = new Button();
            this.stockButtonA = new Button();
            this.stockButtonB = new Button();
            this.stockButtonC = new Button();
            this.styledButton1 = new Button();
            this.styledButton2 = new Button();
            this.styledButton3 = new Button();
            this.styledButton4 = new Button();
            this.iconButtonA = new Button();
            this.iconButtonB = new Button();
            this.iconButtonC = new Button();
            this.iconButtonA2 = new Button();
            this.iconButtonB2 = new Button();
            this.iconButtonC2 = new Button();
            this.iconButtonA3 = new Button();
            this.iconButtonB3 = new Button();
            this.iconButtonC3 = new Button();
            this.modelsLabel = new Label();
            this.primaryLabel = new Label();
            this.secondaryLabel = new Label();
            this.warningLabel = new Label();
            this.readOnlyLabel = new Label();
            this.remotePathLabel = new Label();
            this.localPathLabel = new Label();
            this.captionLabel1 = new Label();
            this.captionLabel2 = new Label();
            this.captionLabel3 = new Label();
            this.captionLabel4 = new Label();
            this.captionLabel5 = new Label();
            this.captionLabel6 = new Label();
            this.captionLabel7 = new Label();
            this.captionLabel8 = new Label();
            this.captionLabel9 = new Label();
            this.captionLabel10 = new Label();
            this.captionLabel11 = new Label();
            this.captionLabel12 = new Label();
            this.captionLabel13 = new Label();
            this.captionLabel14 = new Label();
            this.captionLabel15 = new Label();
            this.captionLabel16 = new Label();
            this.captionLabel17 = new Label();
            this.captionLabel18 = new Label();
            this.captionLabel19 = new Label();
            this.captionLabel20 = new Label();
            this.captionLabel21 = new Label();
            this.captionLabel22 = new Label();
            this.captionLabel23 = new Label();
            this.captionLabel24 = new Label();
            this.captionLabel25 = new Label();
            this.captionLabel26 = new Label();
            this.captionLabel27 = new Label();
            this.captionLabel28 = new Label();
            this.captionLabel29 = new Label();
            this.captionLabel30 = new Label();
            this.captionLabel31 = new Label();
            this.captionLabel32 = new Label();
            this.captionLabel33 = new Label();
            this.captionLabel34 = new Label();
            this.captionLabel35 = new Label();
            this.captionLabel36 = new Label();
            this.mixerPanel = new FlowLayoutPanel();
            this.machinePanel = new FlowLayoutPanel();
            this.programPanel = new FlowLayoutPanel();
            this.usersPanel = new FlowLayoutPanel();
            this.statusPanel = new FlowLayoutPanel();
            this.settingsPanel = new FlowLayoutPanel();
            this.colorsPanel = new FlowLayoutPanel();
            this.foldersPanel = new FlowLayoutPanel();
            this.installPanel = new FlowLayoutPanel();
            this.classCheckPanel = new FlowLayoutPanel();
            this.translationPanel = new FlowLayoutPanel();
            this.backupRestorePanel = new FlowLayoutPanel();
            this.socketPanel = new FlowLayoutPanel();
            this.colorTranslationPanel = new FlowLayoutPanel();
            this.conversionPanel = new FlowLayoutPanel();
            this.advancedPanel = new FlowLayoutPanel();
            this.gridPanel = new FlowLayoutPanel();
            this.homePanel = new FlowLayoutPanel();
            this.resultsPanel = new FlowLayoutPanel();
            this.overlayPanel = new FlowLayoutPanel();
            this.stockInputA = new FlowLayoutPanel { AutoSize = true };
            this.stockInputB = new FlowLayoutPanel { AutoSize = true };
            this.SuspendLayout();
            foreach (ComboBox c in new ComboBox[] { this.firstComboBox, this.secondFieldComboBox, this.thirdComboBox, this.fourthComboBox,
                this.hintComboBox, this.modeComboBox, this.regionComboBox, this.unitComboBox })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Width = 250;
            }
            foreach (TextBox t in new TextBox[] { this.searchBox, this.codeTextBox, this.colorSearchTextBox, this.filterTextBox,
                this.installPathTextBox, this.firstTextBox, this.folderTextBox, this.separatorTextBox, this.decimalSymbolTextBox,
                this.counterTextBox, this.limitTextBox, this.deviceAddressTextBox })
                t.Width = 250;
            foreach (CheckBox c in new CheckBox[] { this.activatedCheckBox, this.offlineCheckBox, this.syncPendingCheckBox,
                this.dirtyCheckBox, this.autoStartCheckBox, this.autoSyncCheckBox, this.retryCheckBox, this.pauseCheckBox,
                this.verboseCheckBox, this.autoSaveCheckBox, this.advancedModeCheckBox, this.backupCheckBox, this.oldFormulaPopupCheckBox,
                this.reportCheckBox, this.wifiCheckBox, this.ipAddressCheckBox })
                c.AutoSize = true;
            foreach (Button b in new Button[] { this.applyButton, this.commitButton, this.licenseButton, this.uninstallButton,
                this.stockButtonA, this.stockButtonB, this.stockButtonC, this.styledButton1, this.styledButton2, this.styledButton3,
                this.styledButton4, this.iconButtonA, this.iconButtonB, this.iconButtonC, this.iconButtonA2, this.iconButtonB2,
                this.iconButtonC2, this.iconButtonA3, this.iconButtonB3, this.iconButtonC3 })
                b.Size = new Size(110, 32);
            foreach (Label l in new Label[] { this.modelsLabel, this.primaryLabel, this.secondaryLabel, this.warningLabel,
                this.readOnlyLabel, this.remotePathLabel, this.localPathLabel, this.captionLabel1, this.captionLabel2, this.captionLabel3,
                this.captionLabel4, this.captionLabel5, this.captionLabel6, this.captionLabel7, this.captionLabel8, this.captionLabel9,
                this.captionLabel10, this.captionLabel11, this.captionLabel12, this.captionLabel13, this.captionLabel14, this.captionLabel15,
                this.captionLabel16, this.captionLabel17, this.captionLabel18, this.captionLabel19, this.captionLabel20, this.captionLabel21,
                this.captionLabel22, this.captionLabel23, this.captionLabel24, this.captionLabel25, this.captionLabel26, this.captionLabel27,
                this.captionLabel28, this.captionLabel29, this.captionLabel30, this.captionLabel31, this.captionLabel32, this.captionLabel33,
                this.captionLabel34, this.captionLabel35, this.captionLabel36 })
                l.AutoSize = true;
            foreach (FlowLayoutPanel p in new FlowLayoutPanel[] { this.mixerPanel, this.machinePanel, this.programPanel, this.usersPanel,
                this.statusPanel, this.settingsPanel, this.colorsPanel, this.foldersPanel, this.installPanel, this.classCheckPanel,
                this.translationPanel, this.backupRestorePanel, this.socketPanel, this.colorTranslationPanel, this.conversionPanel,
                this.advancedPanel, this.gridPanel, this.homePanel, this.resultsPanel, this.overlayPanel })
            {
                p.Dock = DockStyle.Fill;
                p.FlowDirection = FlowDirection.TopDown;
                p.WrapContents = false;
                p.AutoScroll = true;
            }
            // 
            // LayoutRoot: header row, menu column and the section area.
            // 
            Panel sections = new Panel { Dock = DockStyle.Fill };
            this.LayoutRoot.Dock = DockStyle.Fill;
            this.LayoutRoot.ColumnCount = 2;
            this.LayoutRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
            this.LayoutRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutRoot.RowCount = 3;
            this.LayoutRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.LayoutRoot.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.LayoutRoot.Controls.Add(this.headerPanel, 0, 0);
            this.LayoutRoot.SetColumnSpan(this.headerPanel, 2);
            this.LayoutRoot.Controls.Add(this.menuListBox, 0, 1);
            this.LayoutRoot.Controls.Add(sections, 1, 1);
            // The overlay (home, results and insurance buttons) has its own bottom row, so no section
            // brought to the front covers it.
            this.LayoutRoot.Controls.Add(this.overlayPanel, 0, 2);
            this.LayoutRoot.SetColumnSpan(this.overlayPanel, 2);
            this.overlayPanel.FlowDirection = FlowDirection.LeftToRight;
            this.headerPanel.Dock = DockStyle.Fill;
            this.headerLabel.Dock = DockStyle.Fill;
            this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.headerPanel.Controls.Add(this.headerLabel);
            this.menuListBox.Dock = DockStyle.Fill;
            this.menuListBox.BorderStyle = BorderStyle.None;
            this.menuListBox.ItemHeight = 24;
            this.trayMenu.Items.Add("", null, new EventHandler(this.HideTrayMenu));
            sections.Controls.AddRange(new Control[] { this.mixerPanel, this.machinePanel, this.programPanel, this.usersPanel, this.statusPanel,
                this.settingsPanel, this.colorsPanel, this.foldersPanel, this.installPanel, this.classCheckPanel, this.translationPanel,
                this.backupRestorePanel, this.socketPanel, this.colorTranslationPanel, this.conversionPanel, this.advancedPanel, this.gridPanel,
                this.homePanel, this.resultsPanel });
            // 
            // Grids: the list grids select whole rows; stock, rates and report cells are edited in place.
            // 
            foreach (DataGridView g in new DataGridView[] { this.stockGrid, this.ratesGrid, this.colorsGrid, this.foldersGrid,
                this.insuranceGrid, this.reportGrid })
                g.Size = new Size(760, 420);
            foreach (DataGridView g in new DataGridView[] { this.colorsGrid, this.foldersGrid, this.insuranceGrid })
            {
                g.ReadOnly = true;
                g.AllowUserToAddRows = false;
                g.MultiSelect = false;
                g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            this.reportGrid.AllowUserToAddRows = false;
            this.stockGrid.AllowUserToAddRows = false;
            // 
            // Sections
            // 
            this.stockTable.Width = 250;
            this.readOnlyLabel.Visible = false;
            this.stockInputA.Controls.AddRange(new Control[] { this.captionLabel28, this.stockTable, this.stockButtonA, this.stockButtonB,
                this.stockButtonC });
            this.stockInputB.Controls.AddRange(new Control[] { this.captionLabel29, this.searchBox });
            this.mixerPanel.Controls.AddRange(new Control[] { this.captionLabel30, this.readOnlyLabel, this.stockInputA, this.stockInputB,
                this.stockGrid,
                Row(this.applyButton, this.styledButton1, this.styledButton2) });
            this.machinePanel.Controls.AddRange(new Control[] { this.captionLabel27, this.ratesGrid, Row(this.commitButton,
                this.styledButton3, this.styledButton4) });
            // Choice lists of the licence fields that SaveAll logs: the edition, channel and tier
            // values, the two renewal states, and the serial ports for the remote connection.
            this.firstComboBox.Items.AddRange(new object[] { VolumeUnit.Metric, VolumeUnit.Imperial, VolumeUnit.Legacy });
            this.secondFieldComboBox.Items.AddRange(new object[] { Category.Primary.ToString(), Category.Secondary.ToString(),
                Category.Tertiary.ToString() });
            this.thirdComboBox.Items.AddRange(new object[] { MassUnit.Kilogram.ToString(), MassUnit.Pound.ToString(), MassUnit.Gram.ToString() });
            this.regionComboBox.Items.AddRange(new object[] { StringTable.Resolve(111172), StringTable.Resolve(126262) });
            foreach (string port in new RallaFen.Utils.IO.COM.COMPorts().getCOMPorts().TakeWhile(p => p != null))
                this.hintComboBox.Items.Add(port);
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 2;
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.layoutTable.Controls.AddRange(new Control[] { this.captionLabel11, this.regionComboBox, this.captionLabel1, this.firstComboBox,
                this.captionLabel2, this.secondFieldComboBox, this.captionLabel3, this.thirdComboBox, this.captionLabel4, this.fourthComboBox,
                this.captionLabel5, this.modeComboBox, this.secondaryLabel, this.secondaryComboBox, this.primaryLabel, this.primaryComboBox,
                this.captionLabel9, this.hintComboBox, this.captionLabel10, this.unitComboBox, this.captionLabel13, this.warningLabel });
            this.programPanel.Controls.AddRange(new Control[] { this.layoutTable, this.modelsLabel, this.verboseCheckBox, this.autoSaveCheckBox,
                Row(NewButton(this.SaveAll), NewButton(this.ConnectButton_Click), this.licenseButton) });
            this.usersPanel.Controls.AddRange(new Control[] { this.captionLabel20, this.activatedCheckBox, this.offlineCheckBox,
                this.syncPendingCheckBox,
                this.dirtyCheckBox, this.autoStartCheckBox, this.autoSyncCheckBox, this.retryCheckBox, this.pauseCheckBox,
                this.captionLabel21, this.separatorTextBox, this.decimalSymbolTextBox, this.captionLabel33, this.counterTextBox,
                this.captionLabel34, this.limitTextBox, Row(NewButton(this.SaveSettings), NewButton(this.ResetDefaults)) });
            this.statusPanel.Controls.AddRange(new Control[] { this.captionLabel6, this.captionLabel7, this.captionLabel8 });
            this.settingsPanel.Controls.AddRange(new Control[] { this.captionLabel14, this.codeTextBox, NewButton(this.CopyTextToClipboard),
                this.captionLabel15, this.captionLabel16 });
            this.colorsPanel.Controls.AddRange(new Control[] { Row(this.colorSearchTextBox, this.advancedModeCheckBox), this.colorsGrid,
                Row(this.iconButtonA, this.iconButtonB, this.iconButtonC) });
            this.foldersPanel.Controls.AddRange(new Control[] { this.foldersGrid, Row(this.iconButtonA2, this.iconButtonB2, this.iconButtonC2) });
            this.installPanel.Controls.AddRange(new Control[] { this.remotePathLabel, this.localPathLabel,
                Row(this.installPathTextBox, NewButton(this.BrowseFolderButton_Click)),
                Row(NewButton(this.MoveInstallButton_Click), NewButton(this.CreateShortcutsButton_Click),
                    this.uninstallButton) });
            this.classCheckPanel.Controls.Add(this.captionLabel12);
            this.translationPanel.Controls.AddRange(new Control[] { this.captionLabel24, NewButton(this.LanguageButton_Click) });
            this.backupRestorePanel.Controls.AddRange(new Control[] { this.captionLabel31, this.backupCheckBox,
                NewButton(this.ImportColorsButton_Click) });
            this.socketPanel.Controls.AddRange(new Control[] { this.captionLabel32, Row(this.deviceAddressTextBox, NewButton(this.SaveTextValue)),
                this.wifiCheckBox, this.ipAddressCheckBox });
            this.colorTranslationPanel.Controls.Add(this.captionLabel25);
            this.conversionPanel.Controls.Add(this.captionLabel26);
            this.advancedPanel.Controls.AddRange(new Control[] { this.captionLabel35, this.oldFormulaPopupCheckBox });
            this.gridPanel.Controls.AddRange(new Control[] { this.filterTextBox, this.insuranceGrid, Row(this.iconButtonA3,
                this.iconButtonB3, this.iconButtonC3) });
            this.homePanel.Controls.AddRange(new Control[] { this.captionLabel22, this.firstTextBox, this.captionLabel23,
                Row(this.folderTextBox, NewButton(this.BrowseClick)), NewButton(this.SaveClick) });
            this.resultsPanel.Controls.AddRange(new Control[] { this.captionLabel36, this.reportCheckBox, this.reportGrid,
                NewButton(this.CheckGridSelection) });
            this.overlayPanel.Controls.AddRange(new Control[] { this.captionLabel17, this.captionLabel18, this.captionLabel19,
                Row(NewButton(this.ShowHomePanel), NewButton(this.ShowResultsPanel), NewButton(this.OnReloadAndShowGrid)) });
            // 
            // Events
            // 
            this.menuListBox.SelectedIndexChanged += new EventHandler(this.OnMenuSelected);
            this.menuListBox.Click += new EventHandler(this.Control_Click);
            this.headerPanel.Paint += new PaintEventHandler(this.Panel_Paint);
            this.headerLabel.Click += new EventHandler(this.ShowTrayMenu);
            this.stockTable.SelectedIndexChanged += new EventHandler(this.RefreshStock);
            this.stockButtonA.Click += new EventHandler(this.EnableSelectedItem);
            this.stockButtonB.Click += new EventHandler(this.DisableSelectedItem);
            this.stockButtonC.Click += new EventHandler(this.EditItemDetails);
            this.searchBox.TextChanged += new EventHandler(this.ApplySearchFilter);
            this.stockGrid.CellValueChanged += new DataGridViewCellEventHandler(this.OnStockCellValueChanged);
            this.stockGrid.CellValidating += new DataGridViewCellValidatingEventHandler(this.OnStockCellValidating);
            this.applyButton.Click += new EventHandler(this.ResetStockData);
            this.styledButton1.Click += new EventHandler(this.ExportButton_Click);
            this.styledButton2.Click += new EventHandler(this.ExportReport);
            this.ratesGrid.CellValueChanged += new DataGridViewCellEventHandler(this.OnRatesCellValueChanged);
            this.ratesGrid.CellValidating += new DataGridViewCellValidatingEventHandler(this.OnRatesCellValidating);
            this.commitButton.Click += new EventHandler(this.ValidateAndCommitRates);
            this.styledButton3.Click += new EventHandler(this.ReloadRates);
            this.styledButton4.Click += new EventHandler(this.ExportResultsReport);
            this.licenseButton.Click += new EventHandler(this.OpenSettingsDialog);
            this.colorSearchTextBox.TextChanged += new EventHandler(this.SearchColors_TextChanged);
            this.advancedModeCheckBox.CheckedChanged += new EventHandler(this.AdvancedModeCheckBox_CheckedChanged);
            this.colorsGrid.KeyDown += new KeyEventHandler(this.ColorsGrid_KeyDown);
            this.colorsGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.EditColor);
            this.iconButtonA.Click += new EventHandler(this.AddColorButton_Click);
            this.iconButtonB.Click += new EventHandler(this.EditColorButton_Click);
            this.iconButtonC.Click += new EventHandler(this.DeleteColor);
            this.foldersGrid.CellClick += new DataGridViewCellEventHandler(this.HandlePageGridCellClick);
            this.foldersGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.EditUser);
            this.iconButtonA2.Click += new EventHandler(this.AddUserButton_Click);
            this.iconButtonB2.Click += new EventHandler(this.EditUser);
            this.iconButtonC2.Click += new EventHandler(this.DeleteUserButton_Click);
            this.uninstallButton.Click += new EventHandler(this.UninstallButton_Click);
            // CheckBoxes that save on the spot react to the user's click only, not to the form
            // setting Checked while it opens.
            this.backupCheckBox.Click += new EventHandler(this.OnEnableOptionChanged);
            this.wifiCheckBox.Click += new EventHandler(this.SetAutoSaveEnabled);
            this.ipAddressCheckBox.Click += new EventHandler(this.SetVerboseLogging);
            this.oldFormulaPopupCheckBox.Click += new EventHandler(this.CheckAndReportSelection);
            this.reportCheckBox.Click += new EventHandler(this.OnCheckOptionChanged);
            this.filterTextBox.TextChanged += new EventHandler(this.ApplyTextFilter);
            this.insuranceGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.OnGridCellActivated);
            this.insuranceGrid.CellEnter += new DataGridViewCellEventHandler(this.OnRowSelectionChanged);
            this.iconButtonA3.Click += new EventHandler(this.AddRecord);
            this.iconButtonB3.Click += new EventHandler(this.EditSelectedRecord);
            this.iconButtonC3.Click += new EventHandler(this.DeleteSelectedRecord);
            this.reportGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.OnEditingControlShowing);
            this.Load += new EventHandler(this.OnFormLoad);
            this.Load += new EventHandler(this.CheckLicenseOnLoad);
            this.KeyDown += new KeyEventHandler(this.OnShortcutKeyDown);
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            // 
            // MainForm3
            // 
            this.ClientSize = new Size(1100, 720);
            this.Controls.Add(this.LayoutRoot);
            this.KeyPreview = true;
            this.Name = "MainForm3";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The given controls side by side.
        /// </summary>
        private static FlowLayoutPanel Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        /// <summary>
        /// A button for an action that has no button field of its own.
        /// </summary>
        private static Button NewButton(EventHandler click)
        {
            Button button = new Button { AutoSize = true };
            button.Click += click;
            return button;
        }
        #endregion
    }
}
