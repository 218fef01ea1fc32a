/*
 * Constructs a WinForms form after an access check, then sets up its look: colours, fonts,
 * localized captions, button images, role-based visibility, tooltips and two combo boxes. The
 * fields declared here hold row data, per-grid counts and two flags, each with a starting value.
 * ConfirmBeforeUpdate, monitor and gridState are assigned before the access check, so they are set
 * even on an instance that disposes itself. If access is refused, InitializeComponent never runs
 * and the constructor ends with the form disposed. Every step that touches a control comes after
 * InitializeComponent, because that call creates the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm5 : Form
    {
    /// <summary>
    /// Starts as an empty list, not null, so code can enumerate it before any row is added; each
    /// inner list is one row of numbers.
    /// </summary>
    internal List<List<double>> dataRows = new List<List<double>>();
    private ReportLauncher resultFilter = new ReportLauncher();
    private ReportQuery helpState = new ReportQuery();
    /// <summary>
    /// Starts at -1, which no zero-based list index can equal.
    /// </summary>
    private int pendingIndex = -1;
    /// <summary>
    /// Both flags start true, so refresh and edit are on until something turns them off.
    /// </summary>
    private bool autoRefresh = true;
    private bool allowEdit = true;
    /// <summary>
    /// Keyed by the grid control instance itself, so each grid has at most one stored count; it
    /// starts empty.
    /// </summary>
    private Dictionary<DataGridView, int> gridRowCounts = new Dictionary<DataGridView, int>();
    /// <summary>
    /// The argument is stored before anything else, even when access is then refused.
    /// </summary>
    internal MainForm5(bool confirmBeforeUpdate)
        {
            this.ConfirmBeforeUpdate = confirmBeforeUpdate;
            // Both helpers receive this form before its controls exist. monitor only loads its
            // images near the end of the constructor, once the controls have been created.
            monitor = new StatusFlasher(this);
            gridState = new CostReport(this);
            // The check runs before InitializeComponent. A refusal therefore costs no control
            // creation, and the form is never registered as the detail form.
            if (!LoginForm2.RequireAccess(OptionKind.Option2, true))
            {
                // Disposing here leaves the control fields null. Any later use of this instance by
                // the caller meets a disposed form.
                Dispose();
            }
            else
            {
                // The static reference is set only once access has been granted.
                WindowManager.detailForm = this;
                // Creates all designer controls. Every line below reads or writes them and would
                // fail with a null reference if moved above this call.
                InitializeComponent();
                // GetHicon turns the loaded bitmap into a native icon handle, and Icon.FromHandle
                // wraps that handle as the window icon.
                Icon = Icon.FromHandle(ResourceCache.LoadBitmap(StringTable.Resolve(26442), true, false).GetHicon());
                // Having a licence file hides the Add button. It only hides the control.
                if (AppState.HasLicenseFile())
                {
                    ButtonAdd.Visible = false;
                }
                // The first colour is used for the label backgrounds and the second for the panel
                // backgrounds below.
                Color color = AppState.GetCachedColor(StringTable.Resolve(26467));
                Color color2 = AppState.GetCachedColor(StringTable.Resolve(26508));
                // Controls are passed by ref, so the helper receives the field itself rather than
                // a copy of its value.
                SetLabelBackColor(ref labelName, color);
                SetLabelBackColor(ref labelSize, color);
                SetLabelBackColor(ref labelDate, color);
                SetLabelBackColor(ref labelTags, color);
                SetLabelBackColor(ref labelHidden, color);
                SetLabelBackColor(ref labelTertiary, color);
                SetLabelBackColor(ref labelSeptenary, color);
                SetLabelBackColor(ref labelQuinary, color);
                SetPanelBackColor(ref PanelFocus, color2);
                SetPanelBackColor(ref PanelSigma, color2);
                SetPanelBackColor(ref panelLeft, color2);
                SetPanelBackColor(ref PanelBorder, color2);
                SetPanelBackColor(ref PanelRho, color2);
                SetPanelBackColor(ref PanelTau, color2);
                SetPanelBackColor(ref panelSearchActions, color2);
                SetPanelBackColor(ref PanelActive, color2);
                // float.Parse uses the current culture. The setting text must be a number in that
                // culture's format, or construction throws at this point.
                FolderTree.Font = new Font(StringTable.Resolve(335), float.Parse(ResourceCache.GetSettingText(StringTable.Resolve(26559))));
                PanelContent.BackColor = ResourceCache.GetColor(StringTable.Resolve(26612));
                statusLabel.Text = "";
                labelSubtitle.Text = "";
                // The chained assignment sets Visible to false and then assigns that same false to
                // Enabled, so both end up false.
                PanelRoot.HorizontalScroll.Enabled = (PanelRoot.HorizontalScroll.Visible = false);
                PanelRoot.BackColor = SystemColors.Control;
                LabelFilterTags.Text = "";
                // Views are reset before all panels are hidden, so the form opens with no panel
                // showing.
                PanelSwitcher.ResetAllViews();
                PanelSwitcher.HideAllPanels();
                DataGridHelper.InitializeGrid(ref DetailGrid);
                ComboBoxBinder2.Bind(ref ComboProfile);
                ButtonApply.BackColor = Color.Transparent;
                // Each caption is looked up through the localizer, which gives the label its text
                // in the current language.
                labelTags.Text = Localizer.LookupTranslation(StringTable.Resolve(22432), false);
                labelDate.Text = Localizer.LookupTranslation(StringTable.Resolve(24157), false);
                labelSize.Text = Localizer.LookupTranslation(StringTable.Resolve(21785), false);
                labelName.Text = Localizer.LookupTranslation(StringTable.Resolve(21670), false);
                LabelFilterOwner.Text = Localizer.LookupTranslation(StringTable.Resolve(8444), false);
                connectionStatusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(17440), false);
                LabelStatusText.Text = Localizer.LookupTranslation(StringTable.Resolve(26681), false);
                CaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(8593), false);
                // This caption can be replaced further down when the license checker reports
                // support.
                labelFilterSize.Text = Localizer.LookupTranslation(StringTable.Resolve(3756), false);
                labelFilterPath.Text = Localizer.LookupTranslation(StringTable.Resolve(8193), false);
                labelFilterType.Text = Localizer.LookupTranslation(StringTable.Resolve(8402), false);
                labelStatusNote.Text = Localizer.LookupTranslation(StringTable.Resolve(8144), false);
                labelFilterDate.Text = Localizer.LookupTranslation(StringTable.Resolve(26688), false);
                labelResultsTitle.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
                labelResultsCount.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);
                labelType.Text = Localizer.LookupTranslation(StringTable.Resolve(24733), false);
                labelFilterLeft.Text = Localizer.LookupTranslation(StringTable.Resolve(26723), false);
                labelNotes.Text = Localizer.LookupTranslation(StringTable.Resolve(24440), false);
                labelFilterNotes.Text = Localizer.LookupTranslation(StringTable.Resolve(7471), false);
                LabelGamma.Text = Localizer.LookupTranslation(StringTable.Resolve(14294), false);
                // Joins two translated parts with a separator that comes straight from the string
                // table and is not translated.
                LabelDelta.Text = Localizer.LookupTranslation(StringTable.Resolve(26778), false) + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(26793), false);
                LabelEpsilon2.Text = Localizer.LookupTranslation(StringTable.Resolve(20555), false);
                LabelZeta2.Text = Localizer.LookupTranslation(StringTable.Resolve(20507), false);
                LabelDelta2.Text = Localizer.LookupTranslation(StringTable.Resolve(20349), false);
                LabelGamma2.Text = Localizer.LookupTranslation(StringTable.Resolve(20859), false);
                LabelPsi.Text = Localizer.LookupTranslation(StringTable.Resolve(20960), false);
                LabelVersion.Text = Localizer.LookupTranslation(StringTable.Resolve(26822), false);
                LabelOmega.Text = Localizer.LookupTranslation(StringTable.Resolve(20762), false);
                LabelAlpha2.Text = Localizer.LookupTranslation(StringTable.Resolve(20644), false);
                LabelBeta2.Text = Localizer.LookupTranslation(StringTable.Resolve(20401), false);
                LabelChi.Text = Localizer.LookupTranslation(StringTable.Resolve(20297), false);
                // LabelPhi and LabelUpsilon use the same untranslated separator between their two
                // translated halves.
                LabelPhi.Text = Localizer.LookupTranslation(StringTable.Resolve(26853), false) + StringTable.Resolve(10539) + Localizer.LookupTranslation(StringTable.Resolve(26880), false);
                LabelUpsilon.Text = Localizer.LookupTranslation(StringTable.Resolve(26895), false) + StringTable.Resolve(10539) + Localizer.LookupTranslation(StringTable.Resolve(26910), false);
                labelSeptenary.Text = Localizer.LookupTranslation(StringTable.Resolve(22067), false);
                labelQuinary.Text = Localizer.LookupTranslation(StringTable.Resolve(26931), false);
                // labelTertiary and labelHidden reuse the keys already used for labelSize and
                // labelName, so each pair shows the same caption.
                labelTertiary.Text = Localizer.LookupTranslation(StringTable.Resolve(21785), false);
                labelHidden.Text = Localizer.LookupTranslation(StringTable.Resolve(21670), false);
                LabelNu.Text = Localizer.LookupTranslation(StringTable.Resolve(9031), false);
                LabelLanguage.Text = Localizer.LookupTranslation(StringTable.Resolve(22260), false);
                LabelXi.Text = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
                LabelLambda.Text = Localizer.LookupTranslation(StringTable.Resolve(9048), false);
                LabelTotal.Text = Localizer.LookupTranslation(StringTable.Resolve(19535), false);
                LabelCount.Text = Localizer.LookupTranslation(StringTable.Resolve(26966), false);
                LabelOmicron.Text = Localizer.LookupTranslation(StringTable.Resolve(26999), false);
                labelStatus.Text = Localizer.LookupTranslation(StringTable.Resolve(19853), false);
                // The window title is the translated text converted to title case.
                Text = StringHelper.ToTitleCase(Localizer.LookupTranslation(StringTable.Resolve(18414), false));
                checkAutoRefresh.Text = Localizer.LookupTranslation(StringTable.Resolve(27060), false);
                checkEnableCache.Text = Localizer.LookupTranslation(StringTable.Resolve(27125), false);
                buttonCancel.Text = Localizer.LookupTranslation(StringTable.Resolve(27194), false);
                LabelEpsilon.Text = Localizer.LookupTranslation(StringTable.Resolve(9460), false);
                LabelBeta.Text = Localizer.LookupTranslation(StringTable.Resolve(27233), false);
                LoadingLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(25430), false);
                LabelIota.Text = Localizer.LookupTranslation(StringTable.Resolve(22432), false);
                // This caption goes through Translate instead of LookupTranslation.
                LabelProgress.Text = Localizer.Translate(StringTable.Resolve(27308), false);
                // The first entry is added untranslated and the next two are translated. Setting
                // SelectedIndex to 0 selects that first entry and raises SelectedIndexChanged for
                // any handler already attached.
                comboLanguage.Items.Add(StringTable.Resolve(2122));
                comboLanguage.Items.Add(Localizer.Translate(StringTable.Resolve(27321), false));
                comboLanguage.Items.Add(Localizer.Translate(StringTable.Resolve(22394), false));
                comboLanguage.SelectedIndex = 0;
                buttonSettings.Text = Localizer.LookupTranslation(StringTable.Resolve(21257), false);
                ButtonUndo.Text = Localizer.LookupTranslation(StringTable.Resolve(22803), false);
                ButtonOk.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(27332), false, false);
                pictureIcon.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(2946));
                PictureBanner.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27401));
                ButtonApply.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27442));
                ButtonReset.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27511));
                ButtonSave.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27556));
                // Chained assignment: the same image object becomes the background of all three
                // controls.
                PictureProgress.BackgroundImage = (ButtonLoad.BackgroundImage = (PictureSpinner.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27607))));
                ButtonExport.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27652));
                ButtonPaste.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27695));
                ButtonImport.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27744));
                ButtonRefresh.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27789));
                ButtonDelete.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27842));
                ButtonCopy.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27901));
                ButtonInfo.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27901));
                ButtonOpen.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27950));
                ButtonHelp.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27969));
                PictureOverlay.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(27984));
                ButtonAdd.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(8886));
                ButtonEdit.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(28019));
                ButtonNextPage.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(28036));
                ButtonLast.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(28065));
                ButtonRemove.BackgroundImage = AppState.GetCachedImage(StringTable.Resolve(28108));
                ButtonRedo.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(28143), false, false);
                pictureLogo.BackColor = ResourceCache.GetColor(StringTable.Resolve(28184));
                // Order matters. Non-admins first lose Remove and Redo, and the next check gives
                // Redo back. For example, a non-admin guest ends with Remove hidden and Redo
                // visible, and an admin keeps both.
                if (!AppState.IsAdmin)
                {
                    ButtonRemove.Visible = false;
                    ButtonRedo.Visible = false;
                }
                if (AppState.IsOwnerUser() || AppState.IsGuestUser())
                {
                    ButtonRedo.Visible = true;
                }
                // Double buffering is switched on for these three containers.
                EnableDoubleBuffering(PanelContent);
                EnableDoubleBuffering(PanelSearch);
                EnableDoubleBuffering(LayoutMain);
                // When supported, the extra amount boxes and their labels are shown, and
                // labelFilterSize's translated caption from earlier is replaced by a string-table
                // value.
                if (LicenseManager.Checker.IsSupported())
                {
                    LabelZeta.Text = StringTable.Resolve(3245);
                    LabelZeta.Visible = true;
                    SecondAmountBox.Visible = true;
                    labelFilterSize.Text = StringTable.Resolve(3258);
                    labelFilterSize.Visible = true;
                    AmountBox.Visible = true;
                }
                ButtonSort.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(9590), false, false);
                // The ToolTip instance is not stored in any field; it is created only to attach
                // this tooltip text to ButtonSort.
                new ToolTip().SetToolTip(ButtonSort, Localizer.LookupTranslation(StringTable.Resolve(15753), false));
                // OnComboBoxChanged runs when ComboProfile loses focus, in addition to any
                // handlers already attached to it.
                ComboProfile.LostFocus += new EventHandler(OnComboBoxChanged);
                // Selection is locked on all four grids in the same way.
                GridHelper.LockSelection(GridHistory);
                GridHelper.LockSelection(DetailGrid);
                GridHelper.LockSelection(resultsGrid);
                GridHelper.LockSelection(GridResults);
                // Applies one flat style to the whole button array in a single call. The second
                // argument is passed as true.
                ButtonStyling.ApplyFlatStyle(new Button[]
                {
                    ButtonOpen,
                    ButtonApply,
                    ButtonReset,
                    ButtonSave,
                    ButtonLoad,
                    ButtonExport,
                    ButtonPaste,
                    ButtonLoad,
                    ButtonImport,
                    ButtonRefresh,
                    ButtonDelete,
                    ButtonCopy,
                    ButtonInfo,
                    ButtonAdd,
                    ButtonLast,
                    ButtonNextPage,
                    ButtonRemove,
                    ButtonEdit,
                    ButtonSort,
                    ButtonFirst,
                    ButtonPrevious,
                    ButtonRedo,
                    ButtonOk
                }, true);
                // Maximizing comes after all captions and images are set, so the form is laid out
                // at full size with its final content.
                IntroWindowActions.MaximizeIntroWindow(this);
                // Runs only now that InitializeComponent has created the controls monitor works
                // with.
                monitor.LoadImages();
                // LabelDetails starts empty, while ButtonNext gets its translated caption.
                ButtonNext.Text = Localizer.LookupTranslation(StringTable.Resolve(28251), false);
                LabelDetails.Text = "";
                // The seed entry is added first, so it heads the list, and the built map's entries
                // follow in enumeration order. For example, a map of three entries gives four
                // items. Dictionary.Add throws ArgumentException if the map holds a key equal to
                // the seed key.
                Dictionary<string, string> dictionary = new Dictionary<string, string>
                {
                    {
                        StringTable.Resolve(2122),
                        StringTable.Resolve(2122)
                    }
                };
                // The using block disposes the enumerator once the loop ends.
                using (Dictionary<string, string>.Enumerator enumerator = PageRecord5.BuildLabelMap().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, string> current = enumerator.Current;
                        dictionary.Add(current.Key, current.Value);
                    }
                }
                // Binding through a BindingSource makes each dictionary entry, a
                // KeyValuePair<string, string>, one combo item. ValueMember and DisplayMember must
                // name properties of those items.
                comboTheme.DataSource = new BindingSource(dictionary, null);
                comboTheme.ValueMember = StringTable.Resolve(28270);
                comboTheme.DisplayMember = StringTable.Resolve(28277);
                // Sets the title for every tip that helpToolTip shows, including the one on
                // helpLabel.
                helpToolTip.ToolTipTitle = Localizer.LookupTranslation(StringTable.Resolve(26340), false);
                helpToolTip.SetToolTip(helpLabel, Localizer.LookupTranslation(StringTable.Resolve(22888), false));
                // The form is registered with the current user, who adds the user's name to its
                // title, now and after a later login.
                LoginForm2.CurrentUser.RegisterForm(this);
                // Auth is built after the form is registered and takes three controls that
                // already exist, so it must stay after InitializeComponent.
                Auth = new DocumentStatusView(HintLabel, CurrentRecord, DefinitionTextBox);
                // These three texts use TranslateWithFallback with true rather than
                // LookupTranslation. They are set after Auth is created, as the last steps of
                // construction.
                toolTipStatus.SetToolTip(ButtonRedo, Localizer.TranslateWithFallback(StringTable.Resolve(8699), true));
                labelFooter.Text = Localizer.TranslateWithFallback(StringTable.Resolve(7682), true);
                labelRevert.Text = Localizer.TranslateWithFallback(StringTable.Resolve(5310), true);
            }
        }
    }
}
