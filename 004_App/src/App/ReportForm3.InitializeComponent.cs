/*
 * Builds the form's nested layout of lists, gauges, grid and input fields, and connects their
 * events to handlers.
 */
using App;

using System;
using System.Windows.Forms;

using Ionic.Zip;

using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;

using System.Security.Permissions;
using System.Text.RegularExpressions;
using Sp2Lab;

using RallaFen.Components;

namespace App
{
    internal partial class ReportForm3 : Form
    {
        #region Designer Code
        /// <summary>
        /// Layout is suspended on the containers before their properties are set and resumed at the
        /// end, so it isn't recalculated after each change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.analogousColorsLabel = new System.Windows.Forms.Label();
            this.headerSeparator = new System.Windows.Forms.Panel();
            this.bannerPictureBox = new System.Windows.Forms.PictureBox();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.contentLayout = new System.Windows.Forms.TableLayoutPanel();
            this.productSelectLayout = new System.Windows.Forms.TableLayoutPanel();
            this.baseComboBox = new System.Windows.Forms.ComboBox();
            this.makeComboBox = new System.Windows.Forms.ComboBox();
            this.productCaptionLabel = new System.Windows.Forms.Label();
            this.baseUpcCaptionLabel = new System.Windows.Forms.Label();
            this.authorizeWarningLabel = new System.Windows.Forms.Label();
            this.listsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.categoryCaptionLabel = new System.Windows.Forms.Label();
            this.skuColourCaptionLabel = new System.Windows.Forms.Label();
            this.tintableBaseCaptionLabel = new System.Windows.Forms.Label();
            this.baseUpcsCaptionLabel = new System.Windows.Forms.Label();
            this.variantsCaptionLabel = new System.Windows.Forms.Label();
            this.categoryListBox = new System.Windows.Forms.ListBox();
            this.productListBox = new System.Windows.Forms.ListBox();
            this.colorListBox = new System.Windows.Forms.ListBox();
            this.secondaryListBox = new System.Windows.Forms.ListBox();
            this.finishListBox = new System.Windows.Forms.ListBox();
            this.bottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gaugesLayout = new System.Windows.Forms.TableLayoutPanel();
            this.modelPanel = new System.Windows.Forms.Panel();
            this.mainWarningIcon = new System.Windows.Forms.PictureBox();
            this.modelDetailLabel = new System.Windows.Forms.Label();
            this.modelNameLabel = new System.Windows.Forms.Label();
            this.basePercentage = new RallaFen.Components.ReadyToSprayPercentage();
            this.firstPercentageGauge = new RallaFen.Components.ReadyToSprayPercentage();
            this.primerPercentage = new RallaFen.Components.ReadyToSprayPercentage();
            this.clearPercentage = new RallaFen.Components.ReadyToSprayPercentage();
            this.ratioLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ratioLabel = new System.Windows.Forms.Label();
            this.percentInput = new System.Windows.Forms.TextBox();
            this.amountLabel = new System.Windows.Forms.Label();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.firstWarningIcon = new System.Windows.Forms.PictureBox();
            this.selectedColorLabel = new System.Windows.Forms.Label();
            this.shadePanel = new System.Windows.Forms.Panel();
            this.secondWarningIcon = new System.Windows.Forms.PictureBox();
            this.shadeDetailLabel = new System.Windows.Forms.Label();
            this.shadeNameLabel = new System.Windows.Forms.Label();
            this.finishPanel = new System.Windows.Forms.Panel();
            this.thirdWarningIcon = new System.Windows.Forms.PictureBox();
            this.finishDetailLabel = new System.Windows.Forms.Label();
            this.finishNameLabel = new System.Windows.Forms.Label();
            this.resultLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gridLayout = new System.Windows.Forms.TableLayoutPanel();
            this.actionsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.resultPanel = new System.Windows.Forms.Panel();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.saveButtonPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.resultGrid = new System.Windows.Forms.DataGridView();
            this.inputLayout = new System.Windows.Forms.TableLayoutPanel();
            this.fieldsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.noteTextBox = new System.Windows.Forms.TextBox();
            this.notesLabel = new System.Windows.Forms.Label();
            this.PrimaryValueBox = new System.Windows.Forms.TextBox();
            this.shapeLabel = new System.Windows.Forms.Label();
            this.destinationTankLabel = new System.Windows.Forms.Label();
            this.noteBox = new System.Windows.Forms.TextBox();
            this.directionLabel = new System.Windows.Forms.Label();
            this.amountInput = new System.Windows.Forms.TextBox();
            this.percentTextBox = new System.Windows.Forms.TextBox();
            this.commitLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.ReferenceBox = new System.Windows.Forms.TextBox();
            this.sourceTankLabel = new System.Windows.Forms.Label();
            this.notePanel = new System.Windows.Forms.Panel();
            this.printButton = new System.Windows.Forms.Button();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.countCaptionLabel = new System.Windows.Forms.Label();
            this.countLabel = new System.Windows.Forms.Label();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.selectButtonsPanel = new System.Windows.Forms.Panel();
            this.checkButton = new System.Windows.Forms.Button();
            this.columnsButton = new System.Windows.Forms.Button();
            this.matchPanel = new System.Windows.Forms.Panel();
            this.matchTitleLabel = new System.Windows.Forms.Label();
            this.matchLayout = new System.Windows.Forms.TableLayoutPanel();
            this.baseGroupLabel = new System.Windows.Forms.Label();
            this.subGroupPanel = new System.Windows.Forms.Panel();
            this.subGroupLabel = new System.Windows.Forms.Label();
            this.groupLayout = new System.Windows.Forms.TableLayoutPanel();
            this.baseGroupNameLabel = new System.Windows.Forms.Label();
            this.baseGroupNameBox = new System.Windows.Forms.TextBox();
            this.groupNumberLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.clauseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.clauseLabel = new System.Windows.Forms.Label();
            this.clauseBox = new System.Windows.Forms.TextBox();
            this.lotLabel = new System.Windows.Forms.Label();
            this.matchCaptionLabel = new System.Windows.Forms.Label();
            this.lotBox = new System.Windows.Forms.TextBox();
            this.matchNameLabel = new System.Windows.Forms.Label();
            this.baseGroupBox = new System.Windows.Forms.TextBox();
            this.descriptionBox = new System.Windows.Forms.TextBox();
            this.timePanel = new System.Windows.Forms.Panel();
            this.timeLabel = new System.Windows.Forms.Label();
            this.referenceLayout = new System.Windows.Forms.TableLayoutPanel();
            this.referenceBox = new System.Windows.Forms.TextBox();
            this.dateBox = new System.Windows.Forms.TextBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rootLayout.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.headerLayout.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox)).BeginInit();
            this.scrollPanel.SuspendLayout();
            this.contentLayout.SuspendLayout();
            this.productSelectLayout.SuspendLayout();
            this.listsLayout.SuspendLayout();
            this.bottomLayout.SuspendLayout();
            this.gaugesLayout.SuspendLayout();
            this.modelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainWarningIcon)).BeginInit();
            this.ratioLayout.SuspendLayout();
            this.colorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstWarningIcon)).BeginInit();
            this.shadePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondWarningIcon)).BeginInit();
            this.finishPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thirdWarningIcon)).BeginInit();
            this.resultLayout.SuspendLayout();
            this.gridLayout.SuspendLayout();
            this.actionsLayout.SuspendLayout();
            this.saveButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultGrid)).BeginInit();
            this.inputLayout.SuspendLayout();
            this.fieldsLayout.SuspendLayout();
            this.notePanel.SuspendLayout();
            this.selectButtonsPanel.SuspendLayout();
            this.matchPanel.SuspendLayout();
            this.matchLayout.SuspendLayout();
            this.subGroupPanel.SuspendLayout();
            this.groupLayout.SuspendLayout();
            this.clauseLayout.SuspendLayout();
            this.timePanel.SuspendLayout();
            this.referenceLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootLayout
            // 
            this.rootLayout.ColumnCount = 1;
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.rootLayout.Controls.Add(this.mainLayout, 0, 0);
            this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootLayout.Location = new System.Drawing.Point(0, 0);
            this.rootLayout.Margin = new System.Windows.Forms.Padding(0);
            this.rootLayout.Name = "rootLayout";
            this.rootLayout.RowCount = 1;
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootLayout.Size = new System.Drawing.Size(1140, 695);
            this.rootLayout.TabIndex = 37;
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.headerLayout, 0, 0);
            this.mainLayout.Controls.Add(this.scrollPanel, 0, 1);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Size = new System.Drawing.Size(1140, 695);
            this.mainLayout.TabIndex = 42;
            // 
            // headerLayout
            // 
            this.headerLayout.ColumnCount = 1;
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Controls.Add(this.headerPanel, 0, 0);
            this.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Margin = new System.Windows.Forms.Padding(0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.RowCount = 1;
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.headerLayout.Size = new System.Drawing.Size(1140, 148);
            this.headerLayout.TabIndex = 43;
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.analogousColorsLabel);
            this.headerPanel.Controls.Add(this.headerSeparator);
            this.headerPanel.Controls.Add(this.bannerPictureBox);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1140, 148);
            this.headerPanel.TabIndex = 0;
            // 
            // analogousColorsLabel
            // 
            this.analogousColorsLabel.BackColor = System.Drawing.Color.Transparent;
            this.analogousColorsLabel.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Bold);
            this.analogousColorsLabel.ForeColor = System.Drawing.Color.Maroon;
            this.analogousColorsLabel.Location = new System.Drawing.Point(355, 117);
            this.analogousColorsLabel.Name = "analogousColorsLabel";
            this.analogousColorsLabel.Size = new System.Drawing.Size(775, 23);
            this.analogousColorsLabel.TabIndex = 101239;
            this.analogousColorsLabel.Text = "ANALOGOUS SKU COLORS ARE BEING USED:";
            this.analogousColorsLabel.Visible = false;
            // 
            // headerSeparator
            // 
            this.headerSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.headerSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSeparator.Location = new System.Drawing.Point(0, 140);
            this.headerSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.headerSeparator.Name = "headerSeparator";
            this.headerSeparator.Size = new System.Drawing.Size(1140, 8);
            this.headerSeparator.TabIndex = 2;
            // 
            // bannerPictureBox
            // 
            this.bannerPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerPictureBox.ErrorImage = null;
            this.bannerPictureBox.Location = new System.Drawing.Point(0, 0);
            this.bannerPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.bannerPictureBox.Name = "bannerPictureBox";
            this.bannerPictureBox.Size = new System.Drawing.Size(1140, 140);
            this.bannerPictureBox.TabIndex = 43;
            this.bannerPictureBox.TabStop = false;
            // 
            // scrollPanel
            // 
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.AutoScrollMinSize = new System.Drawing.Size(1120, 400);
            this.scrollPanel.Controls.Add(this.contentLayout);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 148);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(1140, 547);
            this.scrollPanel.TabIndex = 45;
            // 
            // contentLayout
            // 
            this.contentLayout.ColumnCount = 3;
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.contentLayout.Controls.Add(this.productSelectLayout, 1, 1);
            this.contentLayout.Controls.Add(this.listsLayout, 1, 2);
            this.contentLayout.Controls.Add(this.bottomLayout, 1, 3);
            this.contentLayout.Controls.Add(this.matchPanel, 1, 0);
            this.contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentLayout.Location = new System.Drawing.Point(0, 0);
            this.contentLayout.Margin = new System.Windows.Forms.Padding(0);
            this.contentLayout.Name = "contentLayout";
            this.contentLayout.RowCount = 4;
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.62162F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.37838F));
            this.contentLayout.Size = new System.Drawing.Size(1140, 547);
            this.contentLayout.TabIndex = 44;
            // 
            // productSelectLayout
            // 
            this.productSelectLayout.ColumnCount = 5;
            this.productSelectLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.productSelectLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.productSelectLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.productSelectLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 395F));
            this.productSelectLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.productSelectLayout.Controls.Add(this.baseComboBox, 1, 0);
            this.productSelectLayout.Controls.Add(this.makeComboBox, 3, 0);
            this.productSelectLayout.Controls.Add(this.productCaptionLabel, 0, 0);
            this.productSelectLayout.Controls.Add(this.baseUpcCaptionLabel, 2, 0);
            this.productSelectLayout.Controls.Add(this.authorizeWarningLabel, 4, 0);
            this.productSelectLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productSelectLayout.Location = new System.Drawing.Point(13, 96);
            this.productSelectLayout.Name = "productSelectLayout";
            this.productSelectLayout.RowCount = 1;
            this.productSelectLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.productSelectLayout.Size = new System.Drawing.Size(1114, 27);
            this.productSelectLayout.TabIndex = 0;
            // 
            // baseComboBox
            // 
            this.baseComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.baseComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.baseComboBox.FormattingEnabled = true;
            this.baseComboBox.Location = new System.Drawing.Point(95, 3);
            this.baseComboBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.baseComboBox.Name = "baseComboBox";
            this.baseComboBox.Size = new System.Drawing.Size(126, 22);
            this.baseComboBox.TabIndex = 6;
            this.baseComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleBlankKeyPress);
            // 
            // makeComboBox
            // 
            this.makeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.makeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.makeComboBox.Enabled = false;
            this.makeComboBox.FormattingEnabled = true;
            this.makeComboBox.Location = new System.Drawing.Point(306, 3);
            this.makeComboBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.makeComboBox.Name = "makeComboBox";
            this.makeComboBox.Size = new System.Drawing.Size(380, 22);
            this.makeComboBox.TabIndex = 5;
            this.makeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnNumericKeyPress);
            // 
            // productCaptionLabel
            // 
            this.productCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productCaptionLabel.Location = new System.Drawing.Point(3, 0);
            this.productCaptionLabel.Name = "productCaptionLabel";
            this.productCaptionLabel.Size = new System.Drawing.Size(89, 27);
            this.productCaptionLabel.TabIndex = 0;
            this.productCaptionLabel.Text = "PRODUCT";
            this.productCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // baseUpcCaptionLabel
            // 
            this.baseUpcCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseUpcCaptionLabel.Location = new System.Drawing.Point(238, 0);
            this.baseUpcCaptionLabel.Name = "baseUpcCaptionLabel";
            this.baseUpcCaptionLabel.Size = new System.Drawing.Size(65, 27);
            this.baseUpcCaptionLabel.TabIndex = 1;
            this.baseUpcCaptionLabel.Text = "BASE UPC";
            this.baseUpcCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // authorizeWarningLabel
            // 
            this.authorizeWarningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.authorizeWarningLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.authorizeWarningLabel.Location = new System.Drawing.Point(704, 0);
            this.authorizeWarningLabel.Name = "authorizeWarningLabel";
            this.authorizeWarningLabel.Size = new System.Drawing.Size(407, 27);
            this.authorizeWarningLabel.TabIndex = 7;
            this.authorizeWarningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.authorizeWarningLabel.Visible = false;
            // 
            // listsLayout
            // 
            this.listsLayout.ColumnCount = 5;
            this.listsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.47099F));
            this.listsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.65093F));
            this.listsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.51721F));
            this.listsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.07375F));
            this.listsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.28712F));
            this.listsLayout.Controls.Add(this.categoryCaptionLabel, 0, 1);
            this.listsLayout.Controls.Add(this.skuColourCaptionLabel, 1, 1);
            this.listsLayout.Controls.Add(this.tintableBaseCaptionLabel, 2, 1);
            this.listsLayout.Controls.Add(this.baseUpcsCaptionLabel, 3, 1);
            this.listsLayout.Controls.Add(this.variantsCaptionLabel, 4, 1);
            this.listsLayout.Controls.Add(this.categoryListBox, 0, 2);
            this.listsLayout.Controls.Add(this.productListBox, 1, 2);
            this.listsLayout.Controls.Add(this.colorListBox, 2, 2);
            this.listsLayout.Controls.Add(this.secondaryListBox, 3, 2);
            this.listsLayout.Controls.Add(this.finishListBox, 4, 2);
            this.listsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listsLayout.Location = new System.Drawing.Point(10, 126);
            this.listsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.listsLayout.Name = "listsLayout";
            this.listsLayout.RowCount = 4;
            this.listsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.listsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.96172F));
            this.listsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.03828F));
            this.listsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.listsLayout.Size = new System.Drawing.Size(1120, 196);
            this.listsLayout.TabIndex = 1;
            // 
            // categoryCaptionLabel
            // 
            this.categoryCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryCaptionLabel.Location = new System.Drawing.Point(3, 11);
            this.categoryCaptionLabel.Name = "categoryCaptionLabel";
            this.categoryCaptionLabel.Size = new System.Drawing.Size(144, 21);
            this.categoryCaptionLabel.TabIndex = 1;
            this.categoryCaptionLabel.Text = "PRODUCT";
            // 
            // skuColourCaptionLabel
            // 
            this.skuColourCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skuColourCaptionLabel.Location = new System.Drawing.Point(153, 11);
            this.skuColourCaptionLabel.Name = "skuColourCaptionLabel";
            this.skuColourCaptionLabel.Size = new System.Drawing.Size(158, 21);
            this.skuColourCaptionLabel.TabIndex = 2;
            this.skuColourCaptionLabel.Text = "SKU COLOUR";
            // 
            // tintableBaseCaptionLabel
            // 
            this.tintableBaseCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tintableBaseCaptionLabel.Location = new System.Drawing.Point(317, 11);
            this.tintableBaseCaptionLabel.Name = "tintableBaseCaptionLabel";
            this.tintableBaseCaptionLabel.Size = new System.Drawing.Size(246, 21);
            this.tintableBaseCaptionLabel.TabIndex = 3;
            this.tintableBaseCaptionLabel.Text = "TINTABLE BASE";
            // 
            // baseUpcsCaptionLabel
            // 
            this.baseUpcsCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseUpcsCaptionLabel.Location = new System.Drawing.Point(569, 11);
            this.baseUpcsCaptionLabel.Name = "baseUpcsCaptionLabel";
            this.baseUpcsCaptionLabel.Size = new System.Drawing.Size(274, 21);
            this.baseUpcsCaptionLabel.TabIndex = 4;
            this.baseUpcsCaptionLabel.Text = "DIFFERENT BASE UPC\'S WITHIN EACH PRODUCT";
            // 
            // variantsCaptionLabel
            // 
            this.variantsCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variantsCaptionLabel.Location = new System.Drawing.Point(849, 11);
            this.variantsCaptionLabel.Name = "variantsCaptionLabel";
            this.variantsCaptionLabel.Size = new System.Drawing.Size(268, 21);
            this.variantsCaptionLabel.TabIndex = 5;
            this.variantsCaptionLabel.Text = "VARIANTS OF THE SKU COLOUR";
            // 
            // categoryListBox
            // 
            this.categoryListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryListBox.FormattingEnabled = true;
            this.categoryListBox.ItemHeight = 14;
            this.categoryListBox.Location = new System.Drawing.Point(0, 32);
            this.categoryListBox.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.categoryListBox.Name = "categoryListBox";
            this.categoryListBox.Size = new System.Drawing.Size(130, 154);
            this.categoryListBox.TabIndex = 6;
            this.categoryListBox.SelectedIndexChanged += new System.EventHandler(this.OnFormLoad);
            // 
            // productListBox
            // 
            this.productListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productListBox.FormattingEnabled = true;
            this.productListBox.ItemHeight = 14;
            this.productListBox.Location = new System.Drawing.Point(150, 32);
            this.productListBox.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.productListBox.Name = "productListBox";
            this.productListBox.Size = new System.Drawing.Size(144, 154);
            this.productListBox.TabIndex = 7;
            // 
            // colorListBox
            // 
            this.colorListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorListBox.FormattingEnabled = true;
            this.colorListBox.ItemHeight = 14;
            this.colorListBox.Location = new System.Drawing.Point(314, 32);
            this.colorListBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colorListBox.Name = "colorListBox";
            this.colorListBox.Size = new System.Drawing.Size(247, 154);
            this.colorListBox.TabIndex = 8;
            // 
            // secondaryListBox
            // 
            this.secondaryListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondaryListBox.FormattingEnabled = true;
            this.secondaryListBox.ItemHeight = 14;
            this.secondaryListBox.Location = new System.Drawing.Point(566, 32);
            this.secondaryListBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.secondaryListBox.Name = "secondaryListBox";
            this.secondaryListBox.Size = new System.Drawing.Size(275, 154);
            this.secondaryListBox.TabIndex = 9;
            // 
            // finishListBox
            // 
            this.finishListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishListBox.FormattingEnabled = true;
            this.finishListBox.ItemHeight = 14;
            this.finishListBox.Location = new System.Drawing.Point(846, 32);
            this.finishListBox.Margin = new System.Windows.Forms.Padding(0);
            this.finishListBox.Name = "finishListBox";
            this.finishListBox.Size = new System.Drawing.Size(274, 154);
            this.finishListBox.TabIndex = 10;
            // 
            // bottomLayout
            // 
            this.bottomLayout.ColumnCount = 2;
            this.bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomLayout.Controls.Add(this.gaugesLayout, 0, 0);
            this.bottomLayout.Controls.Add(this.resultLayout, 1, 0);
            this.bottomLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomLayout.Location = new System.Drawing.Point(10, 322);
            this.bottomLayout.Margin = new System.Windows.Forms.Padding(0);
            this.bottomLayout.Name = "bottomLayout";
            this.bottomLayout.RowCount = 1;
            this.bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.bottomLayout.Size = new System.Drawing.Size(1120, 225);
            this.bottomLayout.TabIndex = 2;
            // 
            // gaugesLayout
            // 
            this.gaugesLayout.ColumnCount = 7;
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gaugesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gaugesLayout.Controls.Add(this.modelPanel, 0, 0);
            this.gaugesLayout.Controls.Add(this.basePercentage, 0, 1);
            this.gaugesLayout.Controls.Add(this.firstPercentageGauge, 2, 1);
            this.gaugesLayout.Controls.Add(this.primerPercentage, 4, 1);
            this.gaugesLayout.Controls.Add(this.clearPercentage, 6, 1);
            this.gaugesLayout.Controls.Add(this.ratioLayout, 6, 2);
            this.gaugesLayout.Controls.Add(this.colorPanel, 2, 0);
            this.gaugesLayout.Controls.Add(this.shadePanel, 4, 0);
            this.gaugesLayout.Controls.Add(this.finishPanel, 6, 0);
            this.gaugesLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugesLayout.Location = new System.Drawing.Point(0, 0);
            this.gaugesLayout.Margin = new System.Windows.Forms.Padding(0);
            this.gaugesLayout.MaximumSize = new System.Drawing.Size(440, 0);
            this.gaugesLayout.MinimumSize = new System.Drawing.Size(440, 0);
            this.gaugesLayout.Name = "gaugesLayout";
            this.gaugesLayout.RowCount = 3;
            this.gaugesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gaugesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gaugesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.gaugesLayout.Size = new System.Drawing.Size(440, 225);
            this.gaugesLayout.TabIndex = 0;
            // 
            // modelPanel
            // 
            this.modelPanel.Controls.Add(this.mainWarningIcon);
            this.modelPanel.Controls.Add(this.modelDetailLabel);
            this.modelPanel.Controls.Add(this.modelNameLabel);
            this.modelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modelPanel.Location = new System.Drawing.Point(0, 0);
            this.modelPanel.Margin = new System.Windows.Forms.Padding(0);
            this.modelPanel.Name = "modelPanel";
            this.modelPanel.Size = new System.Drawing.Size(95, 60);
            this.modelPanel.TabIndex = 12;
            // 
            // mainWarningIcon
            // 
            this.mainWarningIcon.Location = new System.Drawing.Point(0, 40);
            this.mainWarningIcon.Name = "mainWarningIcon";
            this.mainWarningIcon.Size = new System.Drawing.Size(120, 20);
            this.mainWarningIcon.TabIndex = 7;
            this.mainWarningIcon.TabStop = false;
            // 
            // modelDetailLabel
            // 
            this.modelDetailLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.modelDetailLabel.Location = new System.Drawing.Point(0, 37);
            this.modelDetailLabel.Name = "modelDetailLabel";
            this.modelDetailLabel.Size = new System.Drawing.Size(95, 37);
            this.modelDetailLabel.TabIndex = 6;
            // 
            // modelNameLabel
            // 
            this.modelNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.modelNameLabel.Location = new System.Drawing.Point(0, 0);
            this.modelNameLabel.Name = "modelNameLabel";
            this.modelNameLabel.Size = new System.Drawing.Size(95, 37);
            this.modelNameLabel.TabIndex = 5;
            // 
            // basePercentage
            // 
            this.basePercentage.BackColor = System.Drawing.Color.Transparent;
            this.basePercentage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.basePercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePercentage.Location = new System.Drawing.Point(0, 60);
            this.basePercentage.Margin = new System.Windows.Forms.Padding(0);
            this.basePercentage.Name = "basePercentage";
            this.basePercentage.Size = new System.Drawing.Size(95, 125);
            this.basePercentage.TabIndex = 0;
            this.basePercentage.Visible = false;
            // 
            // firstPercentageGauge
            // 
            this.firstPercentageGauge.BackColor = System.Drawing.Color.Transparent;
            this.firstPercentageGauge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.firstPercentageGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstPercentageGauge.Location = new System.Drawing.Point(115, 60);
            this.firstPercentageGauge.Margin = new System.Windows.Forms.Padding(0);
            this.firstPercentageGauge.Name = "firstPercentageGauge";
            this.firstPercentageGauge.Size = new System.Drawing.Size(95, 125);
            this.firstPercentageGauge.TabIndex = 1;
            this.firstPercentageGauge.Visible = false;
            // 
            // primerPercentage
            // 
            this.primerPercentage.BackColor = System.Drawing.Color.Transparent;
            this.primerPercentage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.primerPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primerPercentage.Location = new System.Drawing.Point(230, 60);
            this.primerPercentage.Margin = new System.Windows.Forms.Padding(0);
            this.primerPercentage.Name = "primerPercentage";
            this.primerPercentage.Size = new System.Drawing.Size(95, 125);
            this.primerPercentage.TabIndex = 2;
            this.primerPercentage.Visible = false;
            // 
            // clearPercentage
            // 
            this.clearPercentage.BackColor = System.Drawing.Color.Transparent;
            this.clearPercentage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clearPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearPercentage.Location = new System.Drawing.Point(345, 60);
            this.clearPercentage.Margin = new System.Windows.Forms.Padding(0);
            this.clearPercentage.Name = "clearPercentage";
            this.clearPercentage.Size = new System.Drawing.Size(95, 125);
            this.clearPercentage.TabIndex = 3;
            this.clearPercentage.Visible = false;
            // 
            // ratioLayout
            // 
            this.ratioLayout.ColumnCount = 3;
            this.ratioLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.ratioLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.71428F));
            this.ratioLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.ratioLayout.Controls.Add(this.ratioLabel, 0, 0);
            this.ratioLayout.Controls.Add(this.percentInput, 1, 0);
            this.ratioLayout.Controls.Add(this.amountLabel, 2, 0);
            this.ratioLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ratioLayout.Location = new System.Drawing.Point(345, 185);
            this.ratioLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ratioLayout.Name = "ratioLayout";
            this.ratioLayout.RowCount = 1;
            this.ratioLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ratioLayout.Size = new System.Drawing.Size(95, 40);
            this.ratioLayout.TabIndex = 4;
            // 
            // ratioLabel
            // 
            this.ratioLabel.AutoSize = true;
            this.ratioLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ratioLabel.Font = new System.Drawing.Font("Courier New", 8F);
            this.ratioLabel.Location = new System.Drawing.Point(3, 0);
            this.ratioLabel.Name = "ratioLabel";
            this.ratioLabel.Size = new System.Drawing.Size(24, 40);
            this.ratioLabel.TabIndex = 0;
            this.ratioLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // percentInput
            // 
            this.percentInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.percentInput.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.percentInput.Location = new System.Drawing.Point(30, 0);
            this.percentInput.Margin = new System.Windows.Forms.Padding(0);
            this.percentInput.MaxLength = 5;
            this.percentInput.Multiline = true;
            this.percentInput.Name = "percentInput";
            this.percentInput.Size = new System.Drawing.Size(33, 40);
            this.percentInput.TabIndex = 2;
            this.percentInput.Text = "auto";
            this.percentInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.percentInput.Visible = false;
            this.percentInput.TextChanged += new System.EventHandler(this.RefreshPercentage);
            this.percentInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyDown);
            this.percentInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnAmountKeyPress2);
            // 
            // amountLabel
            // 
            this.amountLabel.AutoSize = true;
            this.amountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.amountLabel.Font = new System.Drawing.Font("Courier New", 8F);
            this.amountLabel.Location = new System.Drawing.Point(66, 0);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(26, 40);
            this.amountLabel.TabIndex = 1;
            this.amountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colorPanel
            // 
            this.colorPanel.Controls.Add(this.firstWarningIcon);
            this.colorPanel.Controls.Add(this.selectedColorLabel);
            this.colorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPanel.Location = new System.Drawing.Point(115, 0);
            this.colorPanel.Margin = new System.Windows.Forms.Padding(0);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(95, 60);
            this.colorPanel.TabIndex = 9;
            // 
            // firstWarningIcon
            // 
            this.firstWarningIcon.Location = new System.Drawing.Point(0, 40);
            this.firstWarningIcon.Name = "firstWarningIcon";
            this.firstWarningIcon.Size = new System.Drawing.Size(120, 20);
            this.firstWarningIcon.TabIndex = 7;
            this.firstWarningIcon.TabStop = false;
            // 
            // selectedColorLabel
            // 
            this.selectedColorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectedColorLabel.Location = new System.Drawing.Point(0, 0);
            this.selectedColorLabel.Name = "selectedColorLabel";
            this.selectedColorLabel.Size = new System.Drawing.Size(95, 37);
            this.selectedColorLabel.TabIndex = 6;
            // 
            // shadePanel
            // 
            this.shadePanel.Controls.Add(this.secondWarningIcon);
            this.shadePanel.Controls.Add(this.shadeDetailLabel);
            this.shadePanel.Controls.Add(this.shadeNameLabel);
            this.shadePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadePanel.Location = new System.Drawing.Point(230, 0);
            this.shadePanel.Margin = new System.Windows.Forms.Padding(0);
            this.shadePanel.Name = "shadePanel";
            this.shadePanel.Size = new System.Drawing.Size(95, 60);
            this.shadePanel.TabIndex = 10;
            // 
            // secondWarningIcon
            // 
            this.secondWarningIcon.Location = new System.Drawing.Point(0, 40);
            this.secondWarningIcon.Name = "secondWarningIcon";
            this.secondWarningIcon.Size = new System.Drawing.Size(120, 20);
            this.secondWarningIcon.TabIndex = 7;
            this.secondWarningIcon.TabStop = false;
            // 
            // shadeDetailLabel
            // 
            this.shadeDetailLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.shadeDetailLabel.Location = new System.Drawing.Point(0, 37);
            this.shadeDetailLabel.Name = "shadeDetailLabel";
            this.shadeDetailLabel.Size = new System.Drawing.Size(95, 37);
            this.shadeDetailLabel.TabIndex = 6;
            // 
            // shadeNameLabel
            // 
            this.shadeNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.shadeNameLabel.Location = new System.Drawing.Point(0, 0);
            this.shadeNameLabel.Name = "shadeNameLabel";
            this.shadeNameLabel.Size = new System.Drawing.Size(95, 37);
            this.shadeNameLabel.TabIndex = 7;
            // 
            // finishPanel
            // 
            this.finishPanel.Controls.Add(this.thirdWarningIcon);
            this.finishPanel.Controls.Add(this.finishDetailLabel);
            this.finishPanel.Controls.Add(this.finishNameLabel);
            this.finishPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishPanel.Location = new System.Drawing.Point(345, 0);
            this.finishPanel.Margin = new System.Windows.Forms.Padding(0);
            this.finishPanel.Name = "finishPanel";
            this.finishPanel.Size = new System.Drawing.Size(95, 60);
            this.finishPanel.TabIndex = 11;
            // 
            // thirdWarningIcon
            // 
            this.thirdWarningIcon.Location = new System.Drawing.Point(0, 40);
            this.thirdWarningIcon.Name = "thirdWarningIcon";
            this.thirdWarningIcon.Size = new System.Drawing.Size(120, 20);
            this.thirdWarningIcon.TabIndex = 7;
            this.thirdWarningIcon.TabStop = false;
            // 
            // finishDetailLabel
            // 
            this.finishDetailLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.finishDetailLabel.Location = new System.Drawing.Point(0, 37);
            this.finishDetailLabel.Name = "finishDetailLabel";
            this.finishDetailLabel.Size = new System.Drawing.Size(95, 37);
            this.finishDetailLabel.TabIndex = 6;
            // 
            // finishNameLabel
            // 
            this.finishNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.finishNameLabel.Location = new System.Drawing.Point(0, 0);
            this.finishNameLabel.Name = "finishNameLabel";
            this.finishNameLabel.Size = new System.Drawing.Size(95, 37);
            this.finishNameLabel.TabIndex = 8;
            // 
            // resultLayout
            // 
            this.resultLayout.ColumnCount = 1;
            this.resultLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.resultLayout.Controls.Add(this.gridLayout, 0, 1);
            this.resultLayout.Controls.Add(this.inputLayout, 0, 0);
            this.resultLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultLayout.Location = new System.Drawing.Point(444, 0);
            this.resultLayout.Margin = new System.Windows.Forms.Padding(0);
            this.resultLayout.Name = "resultLayout";
            this.resultLayout.RowCount = 2;
            this.resultLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.resultLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.resultLayout.Size = new System.Drawing.Size(676, 225);
            this.resultLayout.TabIndex = 1;
            // 
            // gridLayout
            // 
            this.gridLayout.ColumnCount = 2;
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 191F));
            this.gridLayout.Controls.Add(this.actionsLayout, 1, 0);
            this.gridLayout.Controls.Add(this.resultGrid, 0, 0);
            this.gridLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLayout.Location = new System.Drawing.Point(0, 80);
            this.gridLayout.Margin = new System.Windows.Forms.Padding(0);
            this.gridLayout.Name = "gridLayout";
            this.gridLayout.RowCount = 1;
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gridLayout.Size = new System.Drawing.Size(676, 145);
            this.gridLayout.TabIndex = 1;
            // 
            // actionsLayout
            // 
            this.actionsLayout.ColumnCount = 2;
            this.actionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.actionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionsLayout.Controls.Add(this.resultPanel, 1, 0);
            this.actionsLayout.Controls.Add(this.detailsPanel, 0, 0);
            this.actionsLayout.Controls.Add(this.optionsPanel, 0, 2);
            this.actionsLayout.Controls.Add(this.saveButtonPanel, 1, 2);
            this.actionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionsLayout.Location = new System.Drawing.Point(485, 0);
            this.actionsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.actionsLayout.Name = "actionsLayout";
            this.actionsLayout.RowCount = 3;
            this.actionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.46154F));
            this.actionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.actionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.53846F));
            this.actionsLayout.Size = new System.Drawing.Size(191, 145);
            this.actionsLayout.TabIndex = 124;
            // 
            // resultPanel
            // 
            this.resultPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.resultPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultPanel.Location = new System.Drawing.Point(95, 0);
            this.resultPanel.Margin = new System.Windows.Forms.Padding(0);
            this.resultPanel.MinimumSize = new System.Drawing.Size(74, 0);
            this.resultPanel.Name = "resultPanel";
            this.resultPanel.Size = new System.Drawing.Size(96, 67);
            this.resultPanel.TabIndex = 129;
            this.resultPanel.Visible = false;
            this.resultPanel.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // detailsPanel
            // 
            this.detailsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.detailsPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(0, 0);
            this.detailsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.detailsPanel.MinimumSize = new System.Drawing.Size(74, 0);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(95, 67);
            this.detailsPanel.TabIndex = 127;
            this.detailsPanel.Visible = false;
            this.detailsPanel.Click += new System.EventHandler(this.OnPrintRequested);
            // 
            // optionsPanel
            // 
            this.optionsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.optionsPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsPanel.Location = new System.Drawing.Point(0, 72);
            this.optionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(95, 67);
            this.optionsPanel.TabIndex = 129;
            this.optionsPanel.Visible = false;
            this.optionsPanel.Click += new System.EventHandler(this.OnShowOptionsDialog);
            // 
            // saveButtonPanel
            // 
            this.saveButtonPanel.Controls.Add(this.saveButton);
            this.saveButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveButtonPanel.Location = new System.Drawing.Point(95, 72);
            this.saveButtonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.saveButtonPanel.Name = "saveButtonPanel";
            this.saveButtonPanel.Size = new System.Drawing.Size(96, 73);
            this.saveButtonPanel.TabIndex = 130;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.Location = new System.Drawing.Point(16, 1);
            this.saveButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveButton.MaximumSize = new System.Drawing.Size(65, 65);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(65, 65);
            this.saveButton.TabIndex = 131;
            this.saveButton.Text = "Ai";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Visible = false;
            this.saveButton.Click += new System.EventHandler(this.EditRecord);
            // 
            // resultGrid
            // 
            this.resultGrid.AllowUserToAddRows = false;
            this.resultGrid.AllowUserToDeleteRows = false;
            this.resultGrid.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.resultGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultGrid.Location = new System.Drawing.Point(3, 3);
            this.resultGrid.MinimumSize = new System.Drawing.Size(367, 0);
            this.resultGrid.Name = "resultGrid";
            this.resultGrid.ReadOnly = true;
            this.resultGrid.RowHeadersVisible = false;
            this.resultGrid.RowHeadersWidth = 51;
            this.resultGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultGrid.Size = new System.Drawing.Size(479, 139);
            this.resultGrid.TabIndex = 2;
            this.resultGrid.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.OnDataColumnAdded);
            this.resultGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            // 
            // inputLayout
            // 
            this.inputLayout.ColumnCount = 3;
            this.inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.inputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.inputLayout.Controls.Add(this.fieldsLayout, 1, 0);
            this.inputLayout.Controls.Add(this.inputPanel, 0, 0);
            this.inputLayout.Controls.Add(this.selectButtonsPanel, 2, 0);
            this.inputLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputLayout.Location = new System.Drawing.Point(0, 0);
            this.inputLayout.Margin = new System.Windows.Forms.Padding(0);
            this.inputLayout.Name = "inputLayout";
            this.inputLayout.RowCount = 1;
            this.inputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.inputLayout.Size = new System.Drawing.Size(676, 80);
            this.inputLayout.TabIndex = 2;
            // 
            // fieldsLayout
            // 
            this.fieldsLayout.ColumnCount = 6;
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.fieldsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fieldsLayout.Controls.Add(this.noteTextBox, 3, 1);
            this.fieldsLayout.Controls.Add(this.notesLabel, 4, 0);
            this.fieldsLayout.Controls.Add(this.PrimaryValueBox, 5, 0);
            this.fieldsLayout.Controls.Add(this.shapeLabel, 0, 1);
            this.fieldsLayout.Controls.Add(this.destinationTankLabel, 0, 0);
            this.fieldsLayout.Controls.Add(this.noteBox, 5, 1);
            this.fieldsLayout.Controls.Add(this.directionLabel, 0, 2);
            this.fieldsLayout.Controls.Add(this.amountInput, 1, 1);
            this.fieldsLayout.Controls.Add(this.percentTextBox, 1, 2);
            this.fieldsLayout.Controls.Add(this.commitLabel, 2, 0);
            this.fieldsLayout.Controls.Add(this.statusLabel, 4, 2);
            this.fieldsLayout.Controls.Add(this.ReferenceBox, 5, 2);
            this.fieldsLayout.Controls.Add(this.sourceTankLabel, 2, 1);
            this.fieldsLayout.Controls.Add(this.notePanel, 3, 0);
            this.fieldsLayout.Controls.Add(this.countCaptionLabel, 2, 2);
            this.fieldsLayout.Controls.Add(this.countLabel, 3, 2);
            this.fieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsLayout.Location = new System.Drawing.Point(87, 0);
            this.fieldsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.fieldsLayout.MaximumSize = new System.Drawing.Size(600, 0);
            this.fieldsLayout.Name = "fieldsLayout";
            this.fieldsLayout.RowCount = 3;
            this.fieldsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.fieldsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.fieldsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.fieldsLayout.Size = new System.Drawing.Size(511, 80);
            this.fieldsLayout.TabIndex = 0;
            // 
            // noteTextBox
            // 
            this.noteTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteTextBox.Enabled = false;
            this.noteTextBox.Location = new System.Drawing.Point(252, 26);
            this.noteTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.noteTextBox.MinimumSize = new System.Drawing.Size(53, 4);
            this.noteTextBox.Name = "noteTextBox";
            this.noteTextBox.Size = new System.Drawing.Size(84, 22);
            this.noteTextBox.TabIndex = 13;
            this.noteTextBox.Text = "0";
            this.noteTextBox.TextChanged += new System.EventHandler(this.OnTotalTextChanged);
            this.noteTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnNumericKeyPress2);
            // 
            // notesLabel
            // 
            this.notesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.notesLabel.Location = new System.Drawing.Point(336, 0);
            this.notesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Size = new System.Drawing.Size(63, 26);
            this.notesLabel.TabIndex = 95;
            this.notesLabel.Text = "Yellow #";
            this.notesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.notesLabel.Visible = false;
            // 
            // PrimaryValueBox
            // 
            this.PrimaryValueBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PrimaryValueBox.Enabled = false;
            this.PrimaryValueBox.Location = new System.Drawing.Point(399, 0);
            this.PrimaryValueBox.Margin = new System.Windows.Forms.Padding(0);
            this.PrimaryValueBox.MinimumSize = new System.Drawing.Size(40, 4);
            this.PrimaryValueBox.Name = "PrimaryValueBox";
            this.PrimaryValueBox.Size = new System.Drawing.Size(112, 22);
            this.PrimaryValueBox.TabIndex = 32;
            this.PrimaryValueBox.Visible = false;
            // 
            // shapeLabel
            // 
            this.shapeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeLabel.Location = new System.Drawing.Point(3, 26);
            this.shapeLabel.Name = "shapeLabel";
            this.shapeLabel.Size = new System.Drawing.Size(122, 26);
            this.shapeLabel.TabIndex = 1;
            this.shapeLabel.Text = "RECTANGULAR";
            this.shapeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // destinationTankLabel
            // 
            this.destinationTankLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destinationTankLabel.Location = new System.Drawing.Point(3, 0);
            this.destinationTankLabel.Name = "destinationTankLabel";
            this.destinationTankLabel.Size = new System.Drawing.Size(122, 26);
            this.destinationTankLabel.TabIndex = 0;
            this.destinationTankLabel.Text = "Destination Tank #";
            this.destinationTankLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteBox
            // 
            this.noteBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteBox.Enabled = false;
            this.noteBox.Location = new System.Drawing.Point(399, 26);
            this.noteBox.Margin = new System.Windows.Forms.Padding(0);
            this.noteBox.Name = "noteBox";
            this.noteBox.Size = new System.Drawing.Size(112, 22);
            this.noteBox.TabIndex = 97;
            this.noteBox.Visible = false;
            // 
            // directionLabel
            // 
            this.directionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionLabel.Location = new System.Drawing.Point(3, 52);
            this.directionLabel.Name = "directionLabel";
            this.directionLabel.Size = new System.Drawing.Size(122, 28);
            this.directionLabel.TabIndex = 6;
            this.directionLabel.Text = "DIRECTION";
            this.directionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // amountInput
            // 
            this.amountInput.Enabled = false;
            this.amountInput.Location = new System.Drawing.Point(128, 26);
            this.amountInput.Margin = new System.Windows.Forms.Padding(0);
            this.amountInput.MinimumSize = new System.Drawing.Size(53, 4);
            this.amountInput.Name = "amountInput";
            this.amountInput.Size = new System.Drawing.Size(53, 22);
            this.amountInput.TabIndex = 1;
            this.amountInput.Text = "0";
            this.amountInput.TextChanged += new System.EventHandler(this.OnQuantityChanged);
            this.amountInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnRatioKeyPress);
            // 
            // percentTextBox
            // 
            this.percentTextBox.Enabled = false;
            this.percentTextBox.Location = new System.Drawing.Point(128, 52);
            this.percentTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.percentTextBox.MinimumSize = new System.Drawing.Size(53, 4);
            this.percentTextBox.Name = "percentTextBox";
            this.percentTextBox.Size = new System.Drawing.Size(53, 22);
            this.percentTextBox.TabIndex = 1;
            this.percentTextBox.Text = "0";
            this.percentTextBox.TextChanged += new System.EventHandler(this.OnPercentChanged);
            this.percentTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnAmountKeyPress);
            this.percentTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ClearBufferOnKeyUp);
            this.percentTextBox.Leave += new System.EventHandler(this.OnPlaceholderChanged);
            // 
            // commitLabel
            // 
            this.commitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commitLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.commitLabel.Location = new System.Drawing.Point(181, 0);
            this.commitLabel.Margin = new System.Windows.Forms.Padding(0);
            this.commitLabel.Name = "commitLabel";
            this.commitLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.commitLabel.Size = new System.Drawing.Size(71, 26);
            this.commitLabel.TabIndex = 96;
            this.commitLabel.Text = "Container :";
            this.commitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.commitLabel.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.statusLabel.Location = new System.Drawing.Point(336, 52);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(63, 28);
            this.statusLabel.TabIndex = 98;
            this.statusLabel.Text = "Scale";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusLabel.Visible = false;
            // 
            // ReferenceBox
            // 
            this.ReferenceBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReferenceBox.Enabled = false;
            this.ReferenceBox.Location = new System.Drawing.Point(399, 52);
            this.ReferenceBox.Margin = new System.Windows.Forms.Padding(0);
            this.ReferenceBox.MinimumSize = new System.Drawing.Size(40, 4);
            this.ReferenceBox.Name = "ReferenceBox";
            this.ReferenceBox.Size = new System.Drawing.Size(112, 22);
            this.ReferenceBox.TabIndex = 99;
            this.ReferenceBox.Visible = false;
            // 
            // sourceTankLabel
            // 
            this.sourceTankLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceTankLabel.Location = new System.Drawing.Point(181, 26);
            this.sourceTankLabel.Margin = new System.Windows.Forms.Padding(0);
            this.sourceTankLabel.Name = "sourceTankLabel";
            this.sourceTankLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sourceTankLabel.Size = new System.Drawing.Size(71, 26);
            this.sourceTankLabel.TabIndex = 13;
            this.sourceTankLabel.Text = "Source Tank #";
            this.sourceTankLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // notePanel
            // 
            this.notePanel.Controls.Add(this.printButton);
            this.notePanel.Controls.Add(this.NoteBox);
            this.notePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notePanel.Location = new System.Drawing.Point(252, 0);
            this.notePanel.Margin = new System.Windows.Forms.Padding(0);
            this.notePanel.Name = "notePanel";
            this.notePanel.Size = new System.Drawing.Size(84, 26);
            this.notePanel.TabIndex = 100;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.printButton.Location = new System.Drawing.Point(55, 0);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(30, 26);
            this.printButton.TabIndex = 36125;
            this.printButton.Text = "...";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Visible = false;
            this.printButton.Click += new System.EventHandler(this.OpenHistory);
            // 
            // NoteBox
            // 
            this.NoteBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteBox.Enabled = false;
            this.NoteBox.Location = new System.Drawing.Point(0, 0);
            this.NoteBox.MinimumSize = new System.Drawing.Size(60, 4);
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.Size = new System.Drawing.Size(84, 22);
            this.NoteBox.TabIndex = 36;
            this.NoteBox.Visible = false;
            // 
            // countCaptionLabel
            // 
            this.countCaptionLabel.AutoSize = true;
            this.countCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countCaptionLabel.Location = new System.Drawing.Point(181, 52);
            this.countCaptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.countCaptionLabel.Name = "countCaptionLabel";
            this.countCaptionLabel.Size = new System.Drawing.Size(71, 28);
            this.countCaptionLabel.TabIndex = 101;
            this.countCaptionLabel.Text = "Destination";
            this.countCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.countCaptionLabel.Visible = false;
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countLabel.Location = new System.Drawing.Point(255, 52);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(78, 28);
            this.countLabel.TabIndex = 102;
            this.countLabel.Text = "auto";
            this.countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.countLabel.Visible = false;
            // 
            // inputPanel
            // 
            this.inputPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.inputPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputPanel.Location = new System.Drawing.Point(6, 0);
            this.inputPanel.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.inputPanel.Name = "inputPanel";
            this.inputPanel.Size = new System.Drawing.Size(81, 80);
            this.inputPanel.TabIndex = 1;
            this.inputPanel.Click += new System.EventHandler(this.OnProductSelectionChanged);
            this.inputPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
            // 
            // selectButtonsPanel
            // 
            this.selectButtonsPanel.Controls.Add(this.checkButton);
            this.selectButtonsPanel.Controls.Add(this.columnsButton);
            this.selectButtonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectButtonsPanel.Location = new System.Drawing.Point(598, 0);
            this.selectButtonsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.selectButtonsPanel.Name = "selectButtonsPanel";
            this.selectButtonsPanel.Size = new System.Drawing.Size(78, 80);
            this.selectButtonsPanel.TabIndex = 2;
            // 
            // checkButton
            // 
            this.checkButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkButton.Location = new System.Drawing.Point(0, 48);
            this.checkButton.Margin = new System.Windows.Forms.Padding(0);
            this.checkButton.Name = "checkButton";
            this.checkButton.Size = new System.Drawing.Size(78, 26);
            this.checkButton.TabIndex = 141;
            this.checkButton.Text = "check";
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new System.EventHandler(this.ShowSpoolerDialog);
            // 
            // columnsButton
            // 
            this.columnsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.columnsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnsButton.Location = new System.Drawing.Point(0, 0);
            this.columnsButton.Margin = new System.Windows.Forms.Padding(0);
            this.columnsButton.Name = "columnsButton";
            this.columnsButton.Size = new System.Drawing.Size(78, 48);
            this.columnsButton.TabIndex = 140;
            this.columnsButton.UseVisualStyleBackColor = true;
            this.columnsButton.Click += new System.EventHandler(this.SelectColumns);
            // 
            // matchPanel
            // 
            this.matchPanel.Controls.Add(this.matchTitleLabel);
            this.matchPanel.Controls.Add(this.matchLayout);
            this.matchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchPanel.Location = new System.Drawing.Point(13, 3);
            this.matchPanel.Name = "matchPanel";
            this.matchPanel.Size = new System.Drawing.Size(1114, 87);
            this.matchPanel.TabIndex = 3;
            // 
            // matchTitleLabel
            // 
            this.matchTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.matchTitleLabel.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.matchTitleLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.matchTitleLabel.Location = new System.Drawing.Point(0, 0);
            this.matchTitleLabel.Name = "matchTitleLabel";
            this.matchTitleLabel.Size = new System.Drawing.Size(1114, 33);
            this.matchTitleLabel.TabIndex = 4;
            this.matchTitleLabel.Text = "COLOR MATCH";
            this.matchTitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.matchTitleLabel.Visible = false;
            this.matchTitleLabel.Click += new System.EventHandler(this.OnNoOpClick);
            // 
            // matchLayout
            // 
            this.matchLayout.ColumnCount = 10;
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 454F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.matchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.matchLayout.Controls.Add(this.baseGroupLabel, 0, 1);
            this.matchLayout.Controls.Add(this.subGroupPanel, 0, 2);
            this.matchLayout.Controls.Add(this.groupLayout, 3, 2);
            this.matchLayout.Controls.Add(this.clauseLayout, 3, 1);
            this.matchLayout.Controls.Add(this.lotLabel, 5, 1);
            this.matchLayout.Controls.Add(this.matchCaptionLabel, 8, 2);
            this.matchLayout.Controls.Add(this.lotBox, 6, 1);
            this.matchLayout.Controls.Add(this.matchNameLabel, 9, 2);
            this.matchLayout.Controls.Add(this.baseGroupBox, 1, 1);
            this.matchLayout.Controls.Add(this.descriptionBox, 1, 2);
            this.matchLayout.Controls.Add(this.timePanel, 5, 2);
            this.matchLayout.Controls.Add(this.referenceLayout, 6, 2);
            this.matchLayout.Controls.Add(this.dateBox, 9, 1);
            this.matchLayout.Controls.Add(this.dateLabel, 8, 1);
            this.matchLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchLayout.Location = new System.Drawing.Point(0, 0);
            this.matchLayout.MinimumSize = new System.Drawing.Size(300, 0);
            this.matchLayout.Name = "matchLayout";
            this.matchLayout.RowCount = 3;
            this.matchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.matchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.matchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.matchLayout.Size = new System.Drawing.Size(1114, 87);
            this.matchLayout.TabIndex = 3;
            // 
            // baseGroupLabel
            // 
            this.baseGroupLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseGroupLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.baseGroupLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.baseGroupLabel.Location = new System.Drawing.Point(0, 5);
            this.baseGroupLabel.Margin = new System.Windows.Forms.Padding(0);
            this.baseGroupLabel.Name = "baseGroupLabel";
            this.baseGroupLabel.Size = new System.Drawing.Size(93, 27);
            this.baseGroupLabel.TabIndex = 88;
            this.baseGroupLabel.Text = "Base Group:";
            this.baseGroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.baseGroupLabel.Visible = false;
            // 
            // subGroupPanel
            // 
            this.subGroupPanel.Controls.Add(this.subGroupLabel);
            this.subGroupPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.subGroupPanel.Location = new System.Drawing.Point(0, 32);
            this.subGroupPanel.Margin = new System.Windows.Forms.Padding(0);
            this.subGroupPanel.Name = "subGroupPanel";
            this.subGroupPanel.Size = new System.Drawing.Size(93, 25);
            this.subGroupPanel.TabIndex = 91;
            // 
            // subGroupLabel
            // 
            this.subGroupLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subGroupLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.subGroupLabel.Location = new System.Drawing.Point(0, 0);
            this.subGroupLabel.Margin = new System.Windows.Forms.Padding(0);
            this.subGroupLabel.Name = "subGroupLabel";
            this.subGroupLabel.Size = new System.Drawing.Size(93, 25);
            this.subGroupLabel.TabIndex = 89;
            this.subGroupLabel.Text = "Sub Group:";
            this.subGroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.subGroupLabel.Visible = false;
            // 
            // groupLayout
            // 
            this.groupLayout.ColumnCount = 5;
            this.groupLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.groupLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.groupLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.groupLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.groupLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.groupLayout.Controls.Add(this.baseGroupNameLabel, 0, 0);
            this.groupLayout.Controls.Add(this.baseGroupNameBox, 1, 0);
            this.groupLayout.Controls.Add(this.groupNumberLabel, 3, 0);
            this.groupLayout.Controls.Add(this.nameBox, 4, 0);
            this.groupLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLayout.Location = new System.Drawing.Point(235, 32);
            this.groupLayout.Margin = new System.Windows.Forms.Padding(0);
            this.groupLayout.Name = "groupLayout";
            this.groupLayout.RowCount = 2;
            this.groupLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.groupLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.groupLayout.Size = new System.Drawing.Size(454, 52);
            this.groupLayout.TabIndex = 92;
            // 
            // baseGroupNameLabel
            // 
            this.baseGroupNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseGroupNameLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.baseGroupNameLabel.Location = new System.Drawing.Point(3, 0);
            this.baseGroupNameLabel.Name = "baseGroupNameLabel";
            this.baseGroupNameLabel.Size = new System.Drawing.Size(122, 26);
            this.baseGroupNameLabel.TabIndex = 91;
            this.baseGroupNameLabel.Text = "Base Group Name:";
            this.baseGroupNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.baseGroupNameLabel.Visible = false;
            // 
            // baseGroupNameBox
            // 
            this.baseGroupNameBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseGroupNameBox.Location = new System.Drawing.Point(131, 3);
            this.baseGroupNameBox.MinimumSize = new System.Drawing.Size(40, 4);
            this.baseGroupNameBox.Name = "baseGroupNameBox";
            this.baseGroupNameBox.ReadOnly = true;
            this.baseGroupNameBox.Size = new System.Drawing.Size(90, 22);
            this.baseGroupNameBox.TabIndex = 29;
            this.baseGroupNameBox.Visible = false;
            // 
            // groupNumberLabel
            // 
            this.groupNumberLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupNumberLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.groupNumberLabel.Location = new System.Drawing.Point(241, 0);
            this.groupNumberLabel.Margin = new System.Windows.Forms.Padding(0);
            this.groupNumberLabel.Name = "groupNumberLabel";
            this.groupNumberLabel.Size = new System.Drawing.Size(69, 26);
            this.groupNumberLabel.TabIndex = 93;
            this.groupNumberLabel.Text = "Group No.";
            this.groupNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupNumberLabel.Visible = false;
            // 
            // nameBox
            // 
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox.Location = new System.Drawing.Point(313, 3);
            this.nameBox.MinimumSize = new System.Drawing.Size(40, 4);
            this.nameBox.Name = "nameBox";
            this.nameBox.ReadOnly = true;
            this.nameBox.Size = new System.Drawing.Size(138, 22);
            this.nameBox.TabIndex = 31;
            this.nameBox.Visible = false;
            // 
            // clauseLayout
            // 
            this.clauseLayout.ColumnCount = 2;
            this.clauseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.clauseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.clauseLayout.Controls.Add(this.clauseLabel, 0, 0);
            this.clauseLayout.Controls.Add(this.clauseBox, 1, 0);
            this.clauseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clauseLayout.Location = new System.Drawing.Point(235, 5);
            this.clauseLayout.Margin = new System.Windows.Forms.Padding(0);
            this.clauseLayout.Name = "clauseLayout";
            this.clauseLayout.RowCount = 1;
            this.clauseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.clauseLayout.Size = new System.Drawing.Size(454, 27);
            this.clauseLayout.TabIndex = 93;
            // 
            // clauseLabel
            // 
            this.clauseLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clauseLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.clauseLabel.Location = new System.Drawing.Point(3, 0);
            this.clauseLabel.Name = "clauseLabel";
            this.clauseLabel.Size = new System.Drawing.Size(121, 29);
            this.clauseLabel.TabIndex = 90;
            this.clauseLabel.Text = "Clause/Regulation:";
            this.clauseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clauseLabel.Visible = false;
            // 
            // clauseBox
            // 
            this.clauseBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clauseBox.Location = new System.Drawing.Point(130, 3);
            this.clauseBox.Name = "clauseBox";
            this.clauseBox.ReadOnly = true;
            this.clauseBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.clauseBox.Size = new System.Drawing.Size(321, 22);
            this.clauseBox.TabIndex = 28;
            this.clauseBox.Visible = false;
            // 
            // lotLabel
            // 
            this.lotLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lotLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.lotLabel.Location = new System.Drawing.Point(723, 5);
            this.lotLabel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lotLabel.Name = "lotLabel";
            this.lotLabel.Size = new System.Drawing.Size(59, 27);
            this.lotLabel.TabIndex = 92;
            this.lotLabel.Text = "Lot/Batch:";
            this.lotLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lotLabel.Visible = false;
            // 
            // matchCaptionLabel
            // 
            this.matchCaptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.matchCaptionLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.matchCaptionLabel.Location = new System.Drawing.Point(908, 32);
            this.matchCaptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.matchCaptionLabel.Name = "matchCaptionLabel";
            this.matchCaptionLabel.Size = new System.Drawing.Size(87, 26);
            this.matchCaptionLabel.TabIndex = 97;
            this.matchCaptionLabel.Text = "Reciept #:";
            this.matchCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.matchCaptionLabel.Visible = false;
            // 
            // lotBox
            // 
            this.lotBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lotBox.Location = new System.Drawing.Point(785, 8);
            this.lotBox.MinimumSize = new System.Drawing.Size(60, 4);
            this.lotBox.Name = "lotBox";
            this.lotBox.ReadOnly = true;
            this.lotBox.Size = new System.Drawing.Size(105, 22);
            this.lotBox.TabIndex = 30;
            this.lotBox.Visible = false;
            // 
            // matchNameLabel
            // 
            this.matchNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.matchNameLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.matchNameLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.matchNameLabel.Location = new System.Drawing.Point(998, 32);
            this.matchNameLabel.Name = "matchNameLabel";
            this.matchNameLabel.Size = new System.Drawing.Size(113, 26);
            this.matchNameLabel.TabIndex = 35;
            this.matchNameLabel.Text = "OUT OF DATE";
            this.matchNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.matchNameLabel.Visible = false;
            // 
            // baseGroupBox
            // 
            this.baseGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseGroupBox.Location = new System.Drawing.Point(96, 8);
            this.baseGroupBox.Name = "baseGroupBox";
            this.baseGroupBox.ReadOnly = true;
            this.baseGroupBox.Size = new System.Drawing.Size(125, 22);
            this.baseGroupBox.TabIndex = 26;
            this.baseGroupBox.Visible = false;
            // 
            // descriptionBox
            // 
            this.descriptionBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionBox.Location = new System.Drawing.Point(96, 35);
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.ReadOnly = true;
            this.descriptionBox.Size = new System.Drawing.Size(125, 22);
            this.descriptionBox.TabIndex = 27;
            this.descriptionBox.Visible = false;
            // 
            // timePanel
            // 
            this.timePanel.Controls.Add(this.timeLabel);
            this.timePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timePanel.Location = new System.Drawing.Point(723, 32);
            this.timePanel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.timePanel.Name = "timePanel";
            this.timePanel.Size = new System.Drawing.Size(59, 55);
            this.timePanel.TabIndex = 98;
            // 
            // timeLabel
            // 
            this.timeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.timeLabel.Location = new System.Drawing.Point(0, 0);
            this.timeLabel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(59, 25);
            this.timeLabel.TabIndex = 95;
            this.timeLabel.Text = "Time:";
            this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timeLabel.Visible = false;
            // 
            // referenceLayout
            // 
            this.referenceLayout.ColumnCount = 1;
            this.referenceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.referenceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.referenceLayout.Controls.Add(this.referenceBox, 0, 0);
            this.referenceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.referenceLayout.Location = new System.Drawing.Point(785, 35);
            this.referenceLayout.Name = "referenceLayout";
            this.referenceLayout.RowCount = 2;
            this.referenceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.referenceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.referenceLayout.Size = new System.Drawing.Size(105, 49);
            this.referenceLayout.TabIndex = 99;
            // 
            // referenceBox
            // 
            this.referenceBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.referenceBox.Location = new System.Drawing.Point(0, 0);
            this.referenceBox.Margin = new System.Windows.Forms.Padding(0);
            this.referenceBox.MinimumSize = new System.Drawing.Size(60, 4);
            this.referenceBox.Name = "referenceBox";
            this.referenceBox.ReadOnly = true;
            this.referenceBox.Size = new System.Drawing.Size(105, 22);
            this.referenceBox.TabIndex = 34;
            this.referenceBox.Visible = false;
            // 
            // dateBox
            // 
            this.dateBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateBox.Location = new System.Drawing.Point(998, 8);
            this.dateBox.MinimumSize = new System.Drawing.Size(60, 4);
            this.dateBox.Name = "dateBox";
            this.dateBox.ReadOnly = true;
            this.dateBox.Size = new System.Drawing.Size(60, 22);
            this.dateBox.TabIndex = 100;
            this.dateBox.Visible = false;
            // 
            // dateLabel
            // 
            this.dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateLabel.Font = new System.Drawing.Font("Courier New", 9F);
            this.dateLabel.Location = new System.Drawing.Point(908, 5);
            this.dateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(87, 27);
            this.dateLabel.TabIndex = 101;
            this.dateLabel.Text = "Date:";
            this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dateLabel.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.Tag = "hand";
            // 
            // ReportForm3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1140, 695);
            this.Controls.Add(this.rootLayout);
            this.Font = new System.Drawing.Font("Courier New", 9F);
            this.Name = "ColourmatchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DIRECTION";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ResetSelections);
            this.rootLayout.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.headerLayout.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            this.contentLayout.ResumeLayout(false);
            this.productSelectLayout.ResumeLayout(false);
            this.listsLayout.ResumeLayout(false);
            this.bottomLayout.ResumeLayout(false);
            this.gaugesLayout.ResumeLayout(false);
            this.modelPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainWarningIcon)).EndInit();
            this.ratioLayout.ResumeLayout(false);
            this.ratioLayout.PerformLayout();
            this.colorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.firstWarningIcon)).EndInit();
            this.shadePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secondWarningIcon)).EndInit();
            this.finishPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thirdWarningIcon)).EndInit();
            this.resultLayout.ResumeLayout(false);
            this.gridLayout.ResumeLayout(false);
            this.actionsLayout.ResumeLayout(false);
            this.saveButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultGrid)).EndInit();
            this.inputLayout.ResumeLayout(false);
            this.fieldsLayout.ResumeLayout(false);
            this.fieldsLayout.PerformLayout();
            this.notePanel.ResumeLayout(false);
            this.notePanel.PerformLayout();
            this.selectButtonsPanel.ResumeLayout(false);
            this.matchPanel.ResumeLayout(false);
            this.matchLayout.ResumeLayout(false);
            this.matchLayout.PerformLayout();
            this.subGroupPanel.ResumeLayout(false);
            this.groupLayout.ResumeLayout(false);
            this.groupLayout.PerformLayout();
            this.clauseLayout.ResumeLayout(false);
            this.clauseLayout.PerformLayout();
            this.timePanel.ResumeLayout(false);
            this.referenceLayout.ResumeLayout(false);
            this.referenceLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
