/*
 * Sets up a cost report form around a CostReport session, creating an empty session when none is
 * given, and builds three helpers from it before the controls are configured. Whether the session
 * has a basis decides which project-detail fields are shown and filled, or whether a single
 * explanatory label appears and the detail rows collapse instead. The license edition and user
 * role decide further captions and which panels are visible. UpdateThresholdWarning and
 * AreEntriesEmpty read the same session and selection buffer, and ResetSelections rebinds the base
 * combo box and empties the dependent lists while their change handlers are detached.
 */
using App;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace App
{
	internal partial class ReportForm3 : Form
	{
		private List<string> percentageValues = new List<string>();
		private string invalidMessage = "";
		/// <summary>
		/// Both report and selection may be null. The buffer field is only assigned when selection
		/// is non-null, so otherwise it keeps whatever value it already had.
		/// </summary>
		internal ReportForm3(CostReport report, PageRecord5 printSettings, PageRecord4 filter, bool useSecondaryPrices, SelectionForm selection, DocumentStatusView exportFormat)
		{
			this.exportFormat = exportFormat;
			// The edition is stored so that it can be compared with VolumeUnit.Metric when the
			// shape caption is chosen further down.
			currentBatch = LicenseManager.Edition;
			if (selection != null)
			{
				buffer = selection;
			}
			this.useSecondaryPrices = useSecondaryPrices;
			this.printSettings = printSettings;
			this.filter = filter;
			session = report;
			// A null report is replaced with a fresh CostReport, so the helpers below and every
			// later HasBasis call always have a session to work with.
			if (session == null)
			{
				session = new CostReport(null);
			}
			session.UserName = LanguageOption.GetLanguagePrefix(true);
			companyInfo = new RecordGateway(session);
			configReader = new SampleRecord3(session);
			calculation = new ReportBuilder(session);
			// The designer-created controls exist only after InitializeComponent, so every control
			// access in the constructor has to come after this call.
			InitializeComponent();
			bannerPictureBox.Image = AppState.GetCachedImage(StringTable.Resolve(2946));
			BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
			// The five list boxes start disabled, and ResetSelections disables and empties them
			// again.
			categoryListBox.Enabled = false;
			productListBox.Enabled = false;
			colorListBox.Enabled = false;
			secondaryListBox.Enabled = false;
			finishListBox.Enabled = false;
			// Each gauge pairs gray with its own color and starts at zero percent.
			basePercentage.ColorMe(Color.Gray, Color.Green);
			var aj = basePercentage.SetPercentage(0.0);
			firstPercentageGauge.ColorMe(Color.Gray, Color.Brown);
			var an = firstPercentageGauge.SetPercentage(0.0);
			primerPercentage.ColorMe(Color.Gray, Color.Red);
			var ar = primerPercentage.SetPercentage(0.0);
			clearPercentage.ColorMe(Color.Gray, Color.Blue);
			clearPercentage.SetPercentage(0.0);
			scrollPanel.VerticalScroll.Visible = true;
			scrollPanel.HorizontalScroll.Visible = true;
			// The professional edition is checked first, so it wins over the metric case. A
			// non-professional edition equal to Metric gets string 8808, and any other edition
			// gets 8847.
			if (LicenseManager.IsProfessionalEdition())
			{
				shapeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8757), false);
			}
			else if (currentBatch == VolumeUnit.Metric)
			{
				shapeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8808), false);
			}
			else
			{
				shapeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8847), false);
			}
			detailsPanel.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(8886));
			resultPanel.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(8903));
			matchNameLabel.Text = "";
			NoteBox.Text = "";
			authorizeWarningLabel.Text = Localizer.TranslateWithFallback(StringTable.Resolve(8946), true);
			// With a basis, the project-detail labels and boxes are shown and filled from the
			// session's fields.
			if (session.HasBasis())
			{
				baseGroupLabel.Visible = true;
				clauseLabel.Visible = true;
				lotLabel.Visible = true;
				dateLabel.Visible = true;
				baseGroupNameLabel.Visible = true;
				groupNumberLabel.Visible = true;
				subGroupLabel.Visible = true;
				timeLabel.Visible = true;
				NoteBox.Visible = true;
				printButton.Visible = true;
				commitLabel.Visible = true;
				nameBox.Visible = true;
				baseGroupNameBox.Visible = true;
				baseGroupBox.Visible = true;
				clauseBox.Visible = true;
				lotBox.Visible = true;
				baseGroupNameBox.Visible = true;
				dateBox.Visible = true;
				referenceBox.Visible = true;
				descriptionBox.Visible = true;
				groupNumberLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9031), false);
				nameBox.Text = session.Notes;
				baseGroupLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);
				baseGroupBox.Text = session.ProjectCode;
				clauseBox.Text = TypeNameMapper.NormalizeCode(session.Basis);
				lotLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(1299), false);
				lotBox.Text = session.Quantity;
				dateLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(1290), false);
				dateBox.Text = session.Unit;
				baseGroupNameLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9048), false);
				baseGroupNameBox.Text = session.Description;
				timeLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(3463), false);
				referenceBox.Text = session.Caption;
				subGroupLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
				descriptionBox.Text = session.ProjectName;
			}
			else
			{
				// Without a basis, only this label is shown. The first rows of the header, clause
				// and content layouts are set to heights of 50, 0 and 0, which collapses the
				// detail area.
				analogousColorsLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9071), false);
				analogousColorsLabel.Visible = true;
				headerLayout.RowStyles[0].Height = 50f;
				clauseLayout.RowStyles[0].Height = 0f;
				contentLayout.RowStyles[0].Height = 0f;
			}
			clauseLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9126), false);
			matchNameLabel.Visible = false;
			matchCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8444), false);
			commitLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(3885), false);
			productCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9147), false);
			baseUpcCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9170), false);
			categoryCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9197), false);
			skuColourCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9218), false);
			tintableBaseCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9243), false);
			baseUpcsCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9272), false);
			variantsCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9301), false);
			inputPanel.Text = Localizer.LookupTranslation(StringTable.Resolve(9328), false);
			notesLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(3756), false);
			destinationTankLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9359), false);
			directionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9400), false);
			Text = Localizer.LookupTranslation(StringTable.Resolve(9437), false);
			modelDetailLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(9460), false);
			sourceTankLabel.Text = MassUnit.UnitLabel(LicenseManager.Tier);
			optionsPanel.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(9467));
			inputPanel.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(7758));
			firstWarningIcon.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(9494));
			secondWarningIcon.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(9494));
			mainWarningIcon.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(9494));
			thirdWarningIcon.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(9494));
			columnsButton.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(9537), false, false);
			firstWarningIcon.Visible = false;
			secondWarningIcon.Visible = false;
			mainWarningIcon.Visible = false;
			thirdWarningIcon.Visible = false;
			saveButton.Visible = true;
			saveButton.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(9590), false, false);
			ButtonStyling.ApplyFlatStyle(new Button[]
			{
				saveButton,
				columnsButton
			}, true);
			// Moderator, read-only and super users do not see the result panel.
			if (AppState.IsModeratorUser() || AppState.IsReadOnlyUser() || AppState.IsSuperUser())
			{
				resultPanel.Visible = false;
			}
			// When CanUseApplication returns false, the notes label, status label and value and
			// note inputs are hidden.
			if (!AppState.CanUseApplication())
			{
				notesLabel.Visible = false;
				statusLabel.Visible = false;
				PrimaryValueBox.Visible = false;
				ReferenceBox.Visible = false;
				noteBox.Visible = false;
			}
			GridHelper.LockSelection(resultGrid);
			// The form is registered with the current user, who adds the user's name to its title,
			// now and after a later login.
			LoginForm2.CurrentUser.RegisterForm(this);
			// AreEntriesEmpty returns false only when there is a basis and at least one non-blank
			// selected item. The shown count includes blank entries, so a selection of "A" and "
			// " displays 2.
			if (!AreEntriesEmpty())
			{
				columnsButton.Visible = false;
				if (buffer != null)
				{
					countLabel.Text = buffer.selectedItems.Count.ToString();
				}
				countCaptionLabel.Visible = true;
				countLabel.Visible = true;
			}
			toolTip.SetToolTip(columnsButton, Localizer.TranslateWithFallback(StringTable.Resolve(8699), true));
			matchTitleLabel.Text = Localizer.TranslateWithFallback(StringTable.Resolve(5310), true);
		}
		/// <summary>
		/// The warning is only updated when there is a basis and the amount box is not empty. A
		/// parsed amount below filter.ComputeAmount shows the warning, so with a computed value of
		/// 10, an input of 7.5 shows it and 12 hides it. Text that does not parse under the current
		/// culture leaves the visibility unchanged.
		/// </summary>
		private void UpdateThresholdWarning()
		{
			if (!session.HasBasis())
			{
				return;
			}
			if (amountInput.Text == "")
			{
				return;
			}
			double num;
			if (double.TryParse(amountInput.Text, out num))
			{
				if (num < filter.ComputeAmount())
				{
					matchTitleLabel.Visible = true;
					return;
				}
				matchTitleLabel.Visible = false;
			}
		}
		/// <summary>
		/// Returns true when there is no basis, when the buffer is null or empty, or when every
		/// item is blank after trimming. For example, "" and "  " give true, while "" and "x" give
		/// false.
		/// </summary>
		private bool AreEntriesEmpty()
		{
			if (session.HasBasis() && buffer != null && buffer.selectedItems.Count > 0)
			{
				foreach (string current in buffer.selectedItems)
				{
					if (current.Trim() != "")
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// The optional parameters let this method be used as an event handler or called directly
		/// without arguments.
		/// </summary>
		private void ResetSelections(object sender = null, EventArgs e = null)
		{
			// LoadRecords receives true when the session has no basis, so the available base
			// records depend on that state.
			ListBinder.BindComboBox(companyInfo.LoadRecords(!session.HasBasis()), ref baseComboBox, StringTable.Resolve(2965), StringTable.Resolve(2965));
			// The dependent handlers are detached before the lists are cleared and their indexes
			// reset, so these changes do not start the cascade of selection handlers.
			colorListBox.SelectedIndexChanged -= OnColorSelectionChanged;
			productListBox.SelectedIndexChanged -= ResetColorOptions;
			finishListBox.SelectedIndexChanged -= OnFinishSelectionChanged;
			categoryListBox.SelectedIndexChanged -= OnStageChanged;
			secondaryListBox.SelectedIndexChanged -= OnShadeSelectionChanged;
			makeComboBox.SelectedIndexChanged -= OnModelChanged;
			baseComboBox.SelectedIndex = -1;
			makeComboBox.SelectedIndex = -1;
			makeComboBox.Enabled = false;
			categoryListBox.Enabled = false;
			productListBox.Enabled = false;
			colorListBox.Enabled = false;
			secondaryListBox.Enabled = false;
			finishListBox.Enabled = false;
			makeComboBox.Items.Clear();
			colorListBox.Items.Clear();
			productListBox.Items.Clear();
			categoryListBox.Items.Clear();
			secondaryListBox.Items.Clear();
			finishListBox.Items.Clear();
			colorListBox.SelectedIndex = -1;
			secondaryListBox.SelectedIndex = -1;
			productListBox.SelectedIndex = -1;
			categoryListBox.SelectedIndex = -1;
			productListBox.SelectedIndex = -1;
			// OnCategoryChanged is attached to the base combo box before the single-item check
			// below, so the automatic selection there runs it.
			baseComboBox.SelectedIndexChanged += OnCategoryChanged;
			colorListBox.SelectedIndexChanged -= OnColorSelectionChanged;
			productListBox.SelectedIndexChanged -= ResetColorOptions;
			finishListBox.SelectedIndexChanged -= OnFinishSelectionChanged;
			categoryListBox.SelectedIndexChanged -= OnStageChanged;
			secondaryListBox.SelectedIndexChanged -= OnShadeSelectionChanged;
			makeComboBox.SelectedIndexChanged -= OnModelChanged;
			// When exactly one base record is bound, it is selected automatically. Moving the
			// index from -1 to 0 raises SelectedIndexChanged and starts the selection chain from
			// that record.
			if (baseComboBox.Items.Count == 1)
			{
				baseComboBox.SelectedIndex = 0;
			}
		}
	}
}
