using System.Drawing;
using System.Windows.Forms;

namespace App
{
    partial class MainForm5
    {
        /// <summary>
        /// The three sections of the content area that PanelSwitcher switches between: the start
        /// page, the result list of a search and the formula of the selected row.
        /// </summary>
        internal Panel defaultPanel, comboPanel, gridPanel;
        /// <summary>
        /// Hidden when the form opens (PanelSwitcher.HideAllPanels); nothing shows them again.
        /// </summary>
        internal Panel optionPanel1, optionPanel2, optionPanel3, optionPanel4, optionPanel5, optionPanel6, optionPanel7;

        #region Designer Code
        /// <summary>
        /// Left: the search filters (PanelSearch). Right (PanelContent): defaultPanel, comboPanel
        /// (DetailGrid or its tile view PanelRoot, with the selected record's summary and category
        /// buttons) and gridPanel (the formula: tree, result grids, amounts and actions).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpToolTip = new ToolTip(this.components);
            this.toolTipStatus = new ToolTip(this.components);
            this.toolTipMain = new ToolTip(this.components);
            this.LayoutMain = new TableLayoutPanel();
            this.LayoutCommands = new TableLayoutPanel();
            this.LayoutLeft = new TableLayoutPanel();
            this.LayoutProgress = new TableLayoutPanel();
            this.LayoutRight = new TableLayoutPanel();
            this.LayoutStatusBar = new TableLayoutPanel();
            this.LayoutTags = new TableLayoutPanel();
            this.layoutResultsFooter = new TableLayoutPanel();
            this.PanelSearch = new Panel();
            this.PanelContent = new Panel();
            this.PanelRoot = new Panel();
            this.PanelProgress = new Panel();
            this.panelGridHost = new Panel();
            this.PanelTree = new Panel();
            this.defaultPanel = new Panel();
            this.comboPanel = new Panel();
            this.gridPanel = new Panel();
            this.panelSearchActions = new FlowLayoutPanel();
            this.panelLeft = new FlowLayoutPanel();
            this.PanelIdle = new Panel();
            this.PanelActive = new FlowLayoutPanel();
            this.PanelHover = new Panel();
            this.PanelFocus = new FlowLayoutPanel();
            this.PanelBorder = new FlowLayoutPanel();
            this.PanelShadow = new Panel();
            this.PanelGlow = new FlowLayoutPanel();
            this.PanelPi = new FlowLayoutPanel();
            this.PanelRho = new FlowLayoutPanel();
            this.PanelSigma = new FlowLayoutPanel();
            this.PanelTau = new FlowLayoutPanel();
            this.optionPanel1 = new Panel();
            this.optionPanel2 = new Panel();
            this.optionPanel3 = new Panel();
            this.optionPanel4 = new Panel();
            this.optionPanel5 = new Panel();
            this.optionPanel6 = new Panel();
            this.optionPanel7 = new Panel();
            this.DetailGrid = new DataGridView();
            this.GridHistory = new DataGridView();
            this.GridResults = new DataGridView();
            this.resultsGrid = new DataGridView();
            this.FolderTree = new TreeView();
            this.DescriptionBox = new RichTextBox();
            this.ComboProfile = new ComboBox();
            this.FilterComboBox = new ComboBox();
            this.ComboOrder = new ComboBox();
            this.ComboMode = new ComboBox();
            this.ComboFormat = new ComboBox();
            this.comboLanguage = new ComboBox();
            this.comboTheme = new ComboBox();
            this.checkAutoRefresh = new CheckBox();
            this.checkEnableCache = new CheckBox();
            this.pictureIcon = new PictureBox();
            this.pictureLogo = new PictureBox();
            this.PictureBanner = new PictureBox();
            this.PictureMark = new PictureBox();
            this.PictureOverlay = new PictureBox();
            this.PictureProgress = new PictureBox();
            this.PictureSpinner = new PictureBox();
            this.ButtonAdd = new Button();
            this.ButtonApply = new Button();
            this.ButtonClose = new Button();
            this.ButtonCopy = new Button();
            this.ButtonDelete = new Button();
            this.ButtonEdit = new Button();
            this.ButtonExport = new Button();
            this.ButtonFirst = new Button();
            this.ButtonHelp = new Button();
            this.ButtonImport = new Button();
            this.ButtonInfo = new Button();
            this.ButtonLast = new Button();
            this.ButtonLoad = new Button();
            this.ButtonNext = new Button();
            this.ButtonNextPage = new Button();
            this.ButtonOk = new Button();
            this.ButtonOpen = new Button();
            this.ButtonPaste = new Button();
            this.ButtonPrevious = new Button();
            this.ButtonRedo = new Button();
            this.ButtonRefresh = new Button();
            this.ButtonRemove = new Button();
            this.ButtonReset = new Button();
            this.ButtonSave = new Button();
            this.ButtonSearch = new Button();
            this.ButtonSort = new Button();
            this.ButtonUndo = new Button();
            this.buttonCancel = new Button();
            this.buttonDiscard = new Button();
            this.buttonSettings = new Button();
            this.buttonRevert = new Button();
            this.AmountBox = new TextBox();
            this.ApprovalBox = new TextBox();
            this.CaptionBox = new TextBox();
            this.CategoryBox = new TextBox();
            this.CodeBox = new TextBox();
            this.DefinitionTextBox = new TextBox();
            this.FilterTextBox = new TextBox();
            this.NoteBox = new TextBox();
            this.OwnerBox = new TextBox();
            this.ReferenceBox = new TextBox();
            this.RequesterBox = new TextBox();
            this.SearchTextBox = new TextBox();
            this.SecondAmountBox = new TextBox();
            this.SubtitleBox = new TextBox();
            this.TextKappa = new TextBox();
            this.TextLog = new TextBox();
            this.TextTheta = new TextBox();
            this.pathTextBox = new TextBox();
            this.textHidden = new TextBox();
            this.textName = new TextBox();
            this.textQuaternary = new TextBox();
            this.textSenary = new TextBox();
            this.CaptionLabel = new Label();
            this.HintLabel = new Label();
            this.LabelAlpha2 = new Label();
            this.LabelBeta = new Label();
            this.LabelBeta2 = new Label();
            this.LabelChi = new Label();
            this.LabelCount = new Label();
            this.LabelDelta = new Label();
            this.LabelDelta2 = new Label();
            this.LabelDetails = new Label();
            this.LabelEpsilon = new Label();
            this.LabelEpsilon2 = new Label();
            this.LabelFilterOwner = new Label();
            this.LabelFilterTags = new Label();
            this.LabelGamma = new Label();
            this.LabelGamma2 = new Label();
            this.LabelIota = new Label();
            this.LabelLambda = new Label();
            this.LabelLanguage = new Label();
            this.LabelNu = new Label();
            this.LabelOmega = new Label();
            this.LabelOmicron = new Label();
            this.LabelPhi = new Label();
            this.LabelProgress = new Label();
            this.LabelPsi = new Label();
            this.LabelStatusText = new Label();
            this.LabelTotal = new Label();
            this.LabelUpsilon = new Label();
            this.LabelVersion = new Label();
            this.LabelXi = new Label();
            this.LabelZeta = new Label();
            this.LabelZeta2 = new Label();
            this.LoadingLabel = new Label();
            this.connectionStatusLabel = new Label();
            this.countLabel = new Label();
            this.helpLabel = new Label();
            this.labelCounter = new Label();
            this.labelDate = new Label();
            this.labelFilterDate = new Label();
            this.labelFilterLeft = new Label();
            this.labelFilterNotes = new Label();
            this.labelFilterPath = new Label();
            this.labelFilterSize = new Label();
            this.labelFilterType = new Label();
            this.labelFooter = new Label();
            this.labelHidden = new Label();
            this.labelName = new Label();
            this.labelNotes = new Label();
            this.labelQuinary = new Label();
            this.labelResultsCount = new Label();
            this.labelResultsTitle = new Label();
            this.labelRevert = new Label();
            this.labelSeptenary = new Label();
            this.labelSize = new Label();
            this.labelStatus = new Label();
            this.labelStatusNote = new Label();
            this.labelSubtitle = new Label();
            this.labelTags = new Label();
            this.labelTertiary = new Label();
            this.labelType = new Label();
            this.statusLabel = new Label();
            this.SuspendLayout();
            // 
            // Root: search filters on the left, the switched sections on the right.
            // 
            this.LayoutMain.Dock = DockStyle.Fill;
            this.LayoutMain.ColumnCount = 2;
            this.LayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.LayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutMain.RowCount = 1;
            this.LayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutMain.Controls.Add(this.PanelSearch, 0, 0);
            this.LayoutMain.Controls.Add(this.PanelContent, 1, 0);
            this.PanelSearch.Dock = DockStyle.Fill;
            this.PanelContent.Dock = DockStyle.Fill;
            // 
            // Search filters. The Name of each linked filter list holds the word RebindComboBoxes
            // looks for, so the list that raised the change is not rebound.
            // 
            this.ComboProfile.Name = "comboProfile";
            this.FilterComboBox.Name = "comboSystem";
            this.ComboOrder.Name = "comboClient";
            this.ComboMode.Name = "comboLayout";
            this.ComboFormat.Name = "comboProduct";
            this.FilterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (Control c in new Control[] { this.ComboProfile, this.FilterComboBox, this.ComboOrder, this.ComboMode, this.ComboFormat,
                this.comboLanguage, this.comboTheme, this.FilterTextBox, this.TextKappa, this.TextTheta })
                c.Width = 260;
            this.checkAutoRefresh.AutoSize = this.checkEnableCache.AutoSize = true;
            this.checkEnableCache.Checked = true;
            this.panelSearchActions.AutoSize = true;
            this.panelSearchActions.Controls.AddRange(new Control[] { this.ButtonOpen, this.ButtonUndo, this.buttonSettings,
                this.buttonDiscard, this.ButtonSearch, this.ButtonOk, this.helpLabel });
            foreach (Panel p in new Panel[] { this.optionPanel1, this.optionPanel2, this.optionPanel3, this.optionPanel4, this.optionPanel5,
                this.optionPanel6, this.optionPanel7 })
                p.Size = new Size(260, 24);
            this.PanelSearch.Controls.Add(Flow(FlowDirection.TopDown, DockStyle.Fill,
                this.pictureIcon, this.labelStatus,
                this.LabelNu, this.ComboProfile, this.LabelXi, this.FilterComboBox, this.LabelOmicron, this.ComboOrder,
                this.LabelIota, this.ComboMode, this.LabelTotal, this.ComboFormat, this.LabelLanguage, this.comboLanguage,
                this.LabelCount, this.comboTheme, this.LabelLambda, this.FilterTextBox, this.LabelEpsilon, this.TextKappa,
                this.LabelProgress, this.TextTheta, this.checkAutoRefresh, this.checkEnableCache, this.panelSearchActions,
                this.optionPanel1, this.optionPanel2, this.optionPanel3, this.optionPanel4, this.optionPanel5, this.optionPanel6, this.optionPanel7));
            // 
            // Content area: only the three sections, so sending one to the back keeps the others filling it.
            // 
            this.PanelContent.Controls.AddRange(new Control[] { this.gridPanel, this.comboPanel, this.defaultPanel });
            this.defaultPanel.Dock = this.comboPanel.Dock = this.gridPanel.Dock = DockStyle.Fill;
            // 
            // defaultPanel: the start page.
            // 
            this.PanelProgress.Dock = DockStyle.Fill;
            this.pictureLogo.Dock = DockStyle.Fill;
            this.PanelProgress.Controls.Add(this.pictureLogo);
            this.defaultPanel.Controls.Add(this.PanelProgress);
            // 
            // comboPanel: the rows found (DetailGrid, or the tile view PanelRoot) and the selected
            // record's summary with the category buttons.
            // 
            this.DetailGrid.Dock = this.PanelRoot.Dock = this.panelGridHost.Dock = DockStyle.Fill;
            this.DetailGrid.AllowUserToAddRows = false;
            this.DetailGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DetailGrid.RowHeadersVisible = false;
            this.PanelRoot.AutoScroll = true;
            this.panelGridHost.Controls.AddRange(new Control[] { this.DetailGrid, this.PanelRoot });
            this.panelLeft.Dock = DockStyle.Top;
            this.panelLeft.AutoSize = true;
            this.panelLeft.Controls.AddRange(new Control[] { this.buttonCancel, this.ButtonNext, this.PictureMark, this.PictureSpinner,
                this.labelSubtitle, this.statusLabel, this.connectionStatusLabel, this.LabelStatusText, this.LabelVersion,
                this.labelFilterLeft, this.LabelDetails, this.HintLabel });
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonReset.Name = StringTable.Resolve(17888);
            this.ButtonExport.Name = StringTable.Resolve(17944);
            this.ButtonCopy.Name = StringTable.Resolve(17996);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonSave.Name = StringTable.Resolve(17913);
            this.ButtonPaste.Name = StringTable.Resolve(17967);
            this.ButtonInfo.Name = StringTable.Resolve(18025);
            this.LayoutCommands.AutoSize = true;
            this.LayoutCommands.ColumnCount = 4;
            for (int i = 0; i < 4; i++)
                this.LayoutCommands.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.LayoutCommands.Controls.AddRange(new Control[] { this.ButtonRefresh, this.ButtonReset, this.ButtonExport, this.ButtonCopy,
                this.ButtonDelete, this.ButtonSave, this.ButtonPaste, this.ButtonInfo });
            this.DescriptionBox.Size = new Size(300, 60);
            foreach (TextBox t in new TextBox[] { this.textName, this.CategoryBox, this.pathTextBox, this.textHidden, this.textQuaternary,
                this.textSenary })
            {
                t.Width = 300;
                t.ReadOnly = true;
            }
            this.textQuaternary.Multiline = this.textSenary.Multiline = true;
            this.textQuaternary.Height = this.textSenary.Height = 60;
            this.LayoutRight.Dock = DockStyle.Right;
            this.LayoutRight.Width = 340;
            this.LayoutRight.ColumnCount = 3;
            this.LayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
            this.LayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
            this.LayoutRight.RowCount = 1;
            this.LayoutRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutRight.Controls.Add(Flow(FlowDirection.TopDown, DockStyle.Fill,
                this.PictureBanner, this.ButtonLoad, this.PictureProgress, this.labelCounter, this.ButtonImport,
                this.labelName, this.textName, this.labelSize, this.CategoryBox, this.labelDate, this.pathTextBox,
                this.labelTags, this.textHidden, this.labelHidden, this.textQuaternary, this.labelTertiary, this.textSenary,
                this.labelSeptenary, this.DescriptionBox, this.LayoutCommands), 1, 0);
            this.LayoutStatusBar.Dock = DockStyle.Bottom;
            this.LayoutStatusBar.AutoSize = true;
            this.LayoutStatusBar.ColumnCount = 2;
            this.LayoutStatusBar.Controls.Add(this.LayoutProgress);
            this.LayoutProgress.AutoSize = true;
            this.LayoutProgress.Controls.Add(this.labelResultsCount);
            this.comboPanel.Controls.AddRange(new Control[] { this.panelGridHost, this.LayoutRight, this.LayoutStatusBar, this.panelLeft });
            // 
            // gridPanel: the formula of the selected row.
            // 
            this.CaptionBox.Width = 300;
            this.DefinitionTextBox.Width = 400;
            this.PanelPi.Controls.AddRange(new Control[] { this.ButtonClose, this.CaptionLabel, this.CaptionBox, this.labelQuinary,
                this.DefinitionTextBox });
            this.PanelRho.Controls.AddRange(new Control[] { this.labelFilterPath, this.CodeBox, this.labelFilterType, this.ReferenceBox });
            this.PanelTau.Controls.AddRange(new Control[] { this.labelFilterDate, this.NoteBox, this.labelStatusNote, this.SubtitleBox });
            this.PanelSigma.Controls.AddRange(new Control[] { this.labelResultsTitle, this.ApprovalBox });
            this.PanelBorder.Controls.AddRange(new Control[] { this.labelFilterNotes, this.RequesterBox });
            this.PanelFocus.Controls.AddRange(new Control[] { this.labelFilterSize, this.AmountBox, this.LabelZeta, this.SecondAmountBox });
            this.PanelGlow.Controls.AddRange(new Control[] { this.LabelFilterOwner, this.OwnerBox });
            this.PanelActive.Controls.AddRange(new Control[] { this.LabelEpsilon2, this.LabelZeta2, this.LabelBeta2, this.LabelAlpha2,
                this.LabelGamma2, this.LabelOmega, this.LabelDelta2, this.LabelChi, this.LabelPsi, this.LabelPhi, this.LabelUpsilon,
                this.ButtonApply });
            foreach (Panel p in new Panel[] { this.PanelPi, this.PanelRho, this.PanelTau, this.PanelSigma, this.PanelBorder, this.PanelFocus,
                this.PanelGlow, this.PanelActive })
                p.AutoSize = true;
            var detailFields = Flow(FlowDirection.LeftToRight, DockStyle.Top, this.PanelPi, this.PanelRho, this.PanelTau, this.PanelSigma,
                this.PanelBorder, this.PanelFocus, this.PanelGlow, this.PanelActive);
            this.FolderTree.Dock = DockStyle.Fill;
            this.FolderTree.HideSelection = false;
            this.LoadingLabel.Dock = DockStyle.Top;
            this.PanelTree.Dock = DockStyle.Fill;
            this.PanelTree.Controls.AddRange(new Control[] { this.FolderTree, this.LoadingLabel });
            this.PanelIdle.Dock = DockStyle.Fill;
            this.PanelIdle.Controls.Add(this.PanelTree);
            foreach (DataGridView g in new DataGridView[] { this.resultsGrid, this.GridHistory, this.GridResults })
            {
                g.Dock = DockStyle.Fill;
                g.AllowUserToAddRows = false;
                g.RowHeadersVisible = false;
            }
            this.GridResults.ReadOnly = true;
            this.PanelHover.Dock = this.PanelShadow.Dock = DockStyle.Fill;
            this.LabelGamma.Dock = this.LabelBeta.Dock = DockStyle.Top;
            this.PanelHover.Controls.AddRange(new Control[] { this.GridHistory, this.LabelGamma });
            this.PanelShadow.Controls.AddRange(new Control[] { this.GridResults, this.LabelBeta });
            this.LayoutLeft.Dock = DockStyle.Fill;
            this.LayoutLeft.ColumnCount = 1;
            this.LayoutLeft.Controls.AddRange(new Control[] { this.ButtonSort, this.ButtonAdd, this.ButtonNextPage, this.ButtonLast,
                this.ButtonFirst, this.ButtonPrevious, this.ButtonEdit, this.ButtonHelp, this.ButtonRemove, this.ButtonRedo,
                this.buttonRevert, this.PictureOverlay });
            this.LayoutTags.Dock = DockStyle.Fill;
            this.LayoutTags.ColumnCount = 5;
            this.LayoutTags.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.LayoutTags.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75F));
            this.LayoutTags.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.LayoutTags.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.LayoutTags.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.LayoutTags.RowCount = 1;
            this.LayoutTags.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutTags.Controls.Add(this.PanelIdle, 0, 0);
            this.LayoutTags.Controls.Add(this.resultsGrid, 1, 0);
            this.LayoutTags.Controls.Add(this.PanelHover, 2, 0);
            this.LayoutTags.Controls.Add(this.PanelShadow, 3, 0);
            this.LayoutTags.Controls.Add(this.LayoutLeft, 4, 0);
            this.layoutResultsFooter.Dock = DockStyle.Bottom;
            this.layoutResultsFooter.AutoSize = true;
            this.layoutResultsFooter.ColumnCount = 9;
            this.layoutResultsFooter.Controls.AddRange(new Control[] { this.LabelDelta, this.SearchTextBox, this.labelRevert, this.labelType,
                this.TextLog, this.labelNotes, this.labelFooter, this.countLabel, this.LabelFilterTags });
            this.gridPanel.Controls.AddRange(new Control[] { this.LayoutTags, this.layoutResultsFooter, detailFields });
            // 
            // Buttons: a plain size (their captions and images are set by the form's code).
            // 
            foreach (Button b in new Button[] { this.ButtonAdd, this.ButtonApply, this.ButtonCopy, this.ButtonDelete, this.ButtonEdit,
                this.ButtonExport, this.ButtonFirst, this.ButtonHelp, this.ButtonImport, this.ButtonInfo, this.ButtonLast, this.ButtonLoad,
                this.ButtonNext, this.ButtonNextPage, this.ButtonOk, this.ButtonOpen, this.ButtonPaste, this.ButtonPrevious, this.ButtonRedo,
                this.ButtonRefresh, this.ButtonRemove, this.ButtonReset, this.ButtonSave, this.ButtonSearch, this.ButtonSort,
                this.ButtonUndo, this.buttonCancel, this.buttonDiscard, this.buttonSettings, this.buttonRevert })
            {
                b.Size = new Size(110, 32);
                b.BackgroundImageLayout = ImageLayout.Zoom;
            }
            foreach (PictureBox p in new PictureBox[] { this.pictureIcon, this.PictureBanner, this.PictureMark, this.PictureOverlay,
                this.PictureProgress, this.PictureSpinner })
            {
                p.Size = new Size(48, 32);
                p.BackgroundImageLayout = ImageLayout.Zoom;
            }
            this.ButtonClose.Size = new Size(32, 32);
            // Hidden until a search, a selection or a loaded formula shows them.
            foreach (Control c in new Control[] { this.buttonCancel, this.ButtonClose, this.ButtonNext, this.PictureMark, this.ButtonSearch,
                this.ButtonOk, this.buttonDiscard,
                this.PanelRoot, this.LabelDetails, this.HintLabel, this.LoadingLabel, this.CaptionLabel, this.CaptionBox, this.ButtonSort,
                this.GridHistory, this.GridResults, this.LabelGamma, this.LabelBeta, this.labelRevert, this.labelFooter, this.countLabel,
                this.LabelZeta, this.SecondAmountBox, this.labelFilterSize, this.AmountBox, this.labelCounter, this.PictureProgress,
                this.ButtonFirst, this.ButtonPrevious, this.PictureBanner, this.ButtonReset, this.ButtonSave, this.ButtonExport, this.ButtonPaste,
                this.ButtonLoad, this.ButtonImport, this.ButtonCopy, this.ButtonInfo, this.ButtonRefresh, this.ButtonDelete, this.ButtonLast,
                    this.ButtonNextPage })
                c.Visible = false;
            foreach (Label l in new Label[] { this.CaptionLabel, this.HintLabel, this.LabelAlpha2, this.LabelBeta, this.LabelBeta2,
                this.LabelChi, this.LabelCount, this.LabelDelta, this.LabelDelta2, this.LabelDetails, this.LabelEpsilon, this.LabelEpsilon2,
                this.LabelFilterOwner, this.LabelFilterTags, this.LabelGamma, this.LabelGamma2, this.LabelIota, this.LabelLambda,
                this.LabelLanguage, this.LabelNu, this.LabelOmega, this.LabelOmicron, this.LabelPhi, this.LabelProgress, this.LabelPsi,
                this.LabelStatusText, this.LabelTotal, this.LabelUpsilon, this.LabelVersion, this.LabelXi, this.LabelZeta, this.LabelZeta2,
                this.LoadingLabel, this.connectionStatusLabel, this.countLabel, this.helpLabel, this.labelCounter, this.labelDate,
                this.labelFilterDate, this.labelFilterLeft, this.labelFilterNotes, this.labelFilterPath, this.labelFilterSize,
                this.labelFilterType, this.labelFooter, this.labelHidden, this.labelName, this.labelNotes, this.labelQuinary,
                this.labelResultsCount, this.labelResultsTitle, this.labelRevert, this.labelSeptenary, this.labelSize, this.labelStatus,
                this.labelStatusNote, this.labelSubtitle, this.labelTags, this.labelTertiary, this.labelType, this.statusLabel })
                l.AutoSize = true;
            // 
            // Events
            // 
            this.ComboProfile.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
            this.ComboProfile.DropDownClosed += new System.EventHandler(this.OnComboBoxEntered);
            this.ComboProfile.Click += new System.EventHandler(this.OpenSourceDropDown);
            this.ComboProfile.KeyPress += new KeyPressEventHandler(this.HandleComboKeyPress);
            this.FilterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSecondComboBoxChanged);
            this.FilterComboBox.KeyPress += new KeyPressEventHandler(this.OnFilterKeyPress);
            this.ComboOrder.SelectedIndexChanged += new System.EventHandler(this.OnFilterTextChanged);
            this.ComboOrder.KeyPress += new KeyPressEventHandler(this.OnKeyPressForward);
            this.ComboMode.SelectedIndexChanged += new System.EventHandler(this.OnFilterIndexChanged);
            this.ComboMode.KeyPress += new KeyPressEventHandler(this.OnKeyPressForward);
            this.ComboFormat.SelectedIndexChanged += new System.EventHandler(this.OnFilterValueChanged);
            this.ComboFormat.KeyPress += new KeyPressEventHandler(this.OnComboKeyPress);
            this.FilterTextBox.KeyDown += new KeyEventHandler(this.HandleEnterKey);
            this.FilterTextBox.KeyPress += new KeyPressEventHandler(this.OnKeyPressFilter);
            this.TextKappa.KeyDown += new KeyEventHandler(this.HandleEnterKey);
            this.TextKappa.KeyPress += new KeyPressEventHandler(this.HandleTitleKeyPress);
            this.TextTheta.KeyDown += new KeyEventHandler(this.HandleEnterKey);
            this.ButtonOpen.Click += new System.EventHandler(this.OnRunSearchClicked);
            this.ButtonUndo.Click += new System.EventHandler(this.ResetForm);
            this.buttonSettings.Click += new System.EventHandler(this.OpenColumnSettings);
            this.buttonDiscard.Click += new System.EventHandler(this.OnNavigateClick);
            this.ButtonSearch.Click += new System.EventHandler(this.ConfirmAndOpenHistory);
            this.ButtonOk.Click += new System.EventHandler(this.ShowMatchingRecords);
            this.helpLabel.Click += new System.EventHandler(this.ToggleHelpText);
            this.toolTipMain.Popup += new PopupEventHandler(this.OnFilterPopup);
            this.PanelSearch.Paint += new PaintEventHandler(this.HandlePaint);
            this.PanelContent.Paint += new PaintEventHandler(this.OnPanelPaint);
            this.DetailGrid.CellClick += new DataGridViewCellEventHandler(this.HandleGridCellActivation);
            this.DetailGrid.CellContentClick += new DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.DetailGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.OpenDetailDialog);
            this.DetailGrid.KeyDown += new KeyEventHandler(this.OnGridEnterKey);
            this.DetailGrid.KeyUp += new KeyEventHandler(this.OnGridArrowKey);
            this.DetailGrid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.OnRowPrePaint);
            this.DetailGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnGridRowsAdded);
            this.DetailGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.OnDataBindingComplete);
            this.DetailGrid.DataError += new DataGridViewDataErrorEventHandler(this.SuppressDataError);
            this.buttonCancel.Click += new System.EventHandler(this.OnCloseClick);
            this.ButtonNext.Click += new System.EventHandler(this.OnEditSelectedClick);
            this.PictureMark.Click += new System.EventHandler(this.OnEditSelectedClick);
            this.PictureSpinner.Click += new System.EventHandler(this.StopWorker);
            this.PictureBanner.Click += new System.EventHandler(this.ToggleSidePanel);
            this.ButtonLoad.Click += new System.EventHandler(this.OnGridSelectionChanged);
            this.PictureProgress.Click += new System.EventHandler(this.OnGridSelectionChanged);
            this.ButtonImport.Click += new System.EventHandler(this.OpenCommentDialog);
            this.DescriptionBox.DoubleClick += new System.EventHandler(this.OpenCommentDialog);
            this.ButtonRefresh.Click += new System.EventHandler(this.OnUpperCaseButtonClick);
            this.ButtonReset.Click += new System.EventHandler(this.OnUpperCaseButtonClick);
            this.ButtonExport.Click += new System.EventHandler(this.OnUpperCaseButtonClick);
            this.ButtonCopy.Click += new System.EventHandler(this.OnUpperCaseButtonClick);
            this.ButtonDelete.Click += new System.EventHandler(this.OnLowerCaseButtonClick);
            this.ButtonSave.Click += new System.EventHandler(this.OnLowerCaseButtonClick);
            this.ButtonPaste.Click += new System.EventHandler(this.OnLowerCaseButtonClick);
            this.ButtonInfo.Click += new System.EventHandler(this.OnLowerCaseButtonClick);
            this.ButtonClose.Click += new System.EventHandler(this.OnResetClick);
            this.gridPanel.Click += new System.EventHandler(this.OnClearSelectionClick);
            this.FolderTree.BeforeSelect += new TreeViewCancelEventHandler(this.HandleShowLoading);
            this.FolderTree.AfterSelect += new TreeViewEventHandler(this.TreeSelectionChanged);
            this.FolderTree.AfterSelect += new TreeViewEventHandler(this.HandleHideLoading);
            this.resultsGrid.MouseClick += new MouseEventHandler(this.ShowGridContextMenu);
            this.resultsGrid.ColumnAdded += new DataGridViewColumnEventHandler(this.DisableColumnSort);
            this.resultsGrid.Paint += new PaintEventHandler(this.OnGridPaint);
            this.resultsGrid.DataError += new DataGridViewDataErrorEventHandler(this.SuppressDataError);
            this.GridHistory.CellEndEdit += new DataGridViewCellEventHandler(this.OnGridCellClick);
            this.SearchTextBox.TextChanged += new System.EventHandler(this.OnQuantityChanged);
            this.TextLog.TextChanged += new System.EventHandler(this.OnAmountLeave);
            this.ButtonSort.Click += new System.EventHandler(this.EditSelectedRecord);
            this.ButtonAdd.Click += new System.EventHandler(this.OpenPreview);
            this.ButtonNextPage.Click += new System.EventHandler(this.HandleLoadRequested);
            this.ButtonLast.Click += new System.EventHandler(this.HandleLoadRequested);
            this.ButtonFirst.Click += new System.EventHandler(this.OnRefreshClick);
            this.ButtonPrevious.Click += new System.EventHandler(this.OnReloadClick);
            this.ButtonEdit.Click += new System.EventHandler(this.OnEditClick);
            this.ButtonHelp.Click += new System.EventHandler(this.OpenDetailsForm);
            this.ButtonRemove.Click += new System.EventHandler(this.OpenSelectedRecord);
            this.ButtonRedo.Click += new System.EventHandler(this.RunSearch);
            this.buttonRevert.Click += new System.EventHandler(this.OpenReport);
            this.ButtonApply.Click += new System.EventHandler(this.ChooseAction);
            this.PictureOverlay.Click += new System.EventHandler(this.ShowDataTable);
            this.KeyDown += new KeyEventHandler(this.OnExportKeyDown);
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            // 
            // MainForm5
            // 
            this.ClientSize = new Size(1200, 760);
            this.Controls.Add(this.LayoutMain);
            this.KeyPreview = true;
            this.Name = "MainForm5";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A FlowLayoutPanel holding the given controls in order.
        /// </summary>
        private static FlowLayoutPanel Flow(FlowDirection direction, DockStyle dock, params Control[] controls)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.FlowDirection = direction;
            flow.WrapContents = direction == FlowDirection.LeftToRight;
            flow.AutoScroll = direction == FlowDirection.TopDown;
            flow.AutoSize = dock != DockStyle.Fill;
            flow.Dock = dock;
            flow.Controls.AddRange(controls);
            return flow;
        }
        #endregion
    }
}
