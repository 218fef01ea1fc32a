using System.Data;
using System.Windows.Forms;
using RallaFen.Components;

namespace App
{
    internal partial class ReportForm3 : Form
    {
        #region Designer fields
        // The controls that InitializeComponent (ReportForm3.InitializeComponent.cs) creates and lays out.
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        private TableLayoutPanel rootLayout, mainLayout, headerLayout, contentLayout, productSelectLayout, listsLayout,
            bottomLayout, gaugesLayout, ratioLayout, resultLayout, gridLayout, actionsLayout, inputLayout, fieldsLayout,
            matchLayout, groupLayout, clauseLayout, referenceLayout;
        private Panel headerPanel, headerSeparator, scrollPanel, modelPanel, colorPanel, shadePanel, finishPanel,
            resultPanel, detailsPanel, optionsPanel, saveButtonPanel, inputPanel, notePanel, selectButtonsPanel,
            matchPanel, subGroupPanel, timePanel;
        private PictureBox bannerPictureBox, mainWarningIcon, firstWarningIcon, secondWarningIcon, thirdWarningIcon;
        private ComboBox baseComboBox, makeComboBox;
        private ListBox categoryListBox, productListBox, colorListBox, secondaryListBox, finishListBox;
        private ReadyToSprayPercentage basePercentage, firstPercentageGauge, primerPercentage, clearPercentage;
        private DataGridView resultGrid;
        private Button saveButton, printButton, checkButton, columnsButton;
        private TextBox percentInput, noteTextBox, PrimaryValueBox, noteBox, amountInput, percentTextBox, ReferenceBox,
            NoteBox, baseGroupNameBox, nameBox, clauseBox, lotBox, baseGroupBox, descriptionBox, referenceBox, dateBox;
        private Label analogousColorsLabel, productCaptionLabel, baseUpcCaptionLabel, authorizeWarningLabel,
            categoryCaptionLabel, skuColourCaptionLabel, tintableBaseCaptionLabel, baseUpcsCaptionLabel,
            variantsCaptionLabel, modelDetailLabel, modelNameLabel, ratioLabel, amountLabel, selectedColorLabel,
            shadeDetailLabel, shadeNameLabel, finishDetailLabel, finishNameLabel, notesLabel, shapeLabel,
            destinationTankLabel, directionLabel, commitLabel, statusLabel, sourceTankLabel, countCaptionLabel,
            countLabel, matchTitleLabel, baseGroupLabel, subGroupLabel, baseGroupNameLabel, groupNumberLabel,
            clauseLabel, lotLabel, matchCaptionLabel, matchNameLabel, timeLabel, dateLabel;
        #endregion

        // The calculation this window works on (a new empty one when the caller passes none).
        private CostReport session;
        // The tick-list chosen in the selection dialog; null until the caller or SelectColumns sets one.
        private SelectionForm buffer;
        private VolumeUnit currentBatch;
        private PageRecord5 printSettings;
        private PageRecord4 filter;
        private DocumentStatusView exportFormat;
        private bool useSecondaryPrices;
        private SampleRecord3 configReader;
        private ReportBuilder calculation;
        private SessionForm reportForm;
        // Set from the record editor's saved flag; dispensing and the scale job need it.
        private bool authorized;
        // The base amount and the two ratio parts remembered for the total recalculation.
        private double baseTotal, ratioNumerator, ratioDenominator;
        private DataTable pageTable;
    }
}
