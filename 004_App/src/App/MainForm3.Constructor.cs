/*
 * Builds a settings form whose constructor first checks access for OptionKind.Option1 and, if that
 * check fails, disposes the form and does nothing else. Otherwise it fills combo boxes from the
 * device bridge, colours the header and menu, and sets captions by resolving StringTable ids
 * through Localizer. It loads checkbox and text box values from StartupConfig, displayPreferences
 * and themeSettings, and selects combo items from LicenseManager. It collects menu entries into
 * menuEntries, some only when an access check, owner check or file check passes. Last, it copies
 * those entries into menuListBox and selects the first one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
	internal partial class MainForm3 : Form
	{
		internal MainForm3()
		{
			// If this check fails, the caller still receives a MainForm3 instance, but it is
			// disposed and none of its controls were created by InitializeComponent.
			if (!LoginForm2.RequireAccess(OptionKind.Option1, true))
			{
				base.Dispose();
			}
			else
			{
				// The wait cursor stays on through the control setup below and is set back to the
				// default further down, before the button images are loaded.
				this.Cursor = Cursors.WaitCursor;
				WindowManager.logForm = this;
				this.InitializeComponent();
				// Model names go into fourthComboBox before BindComboBoxes runs and before the
				// extra item is appended further down. When at least one name exists, index 0 is
				// therefore the first model name, which the ProductKey fallback below selects.
				foreach (string item in DeviceBridge.GetModelNames())
				{
					this.fourthComboBox.Items.Add(item);
				}
				this.primaryLabel.Visible = true;
				this.primaryComboBox.Visible = true;
				// Chained assignment: headerLabel, headerPanel, menuListBox and the form itself
				// all end up with the same background colour.
				Color color = this.headerPanel.BackColor = (this.headerLabel.BackColor = ResourceCache.GetColor(StringTable.Resolve(169519)));
				this.menuListBox.BackColor = color;
				base.BackColor = color;
				ListBox menuList = this.menuListBox;
				// The same chaining gives headerLabel and menuListBox one shared foreground
				// colour.
				color = (this.headerLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(169558)));
				menuList.ForeColor = color;
				this.BindStockGrid();
				this.RefreshRatesGrid();
				LanguageOption.FillLanguageList(this.modeComboBox);
				ComboBoxBinder.BindComboBoxes(ref this.firstComboBox, ref this.secondFieldComboBox, ref this.fourthComboBox);
				this.captionLabel1.Text = Localizer.LookupTranslation(StringTable.Resolve(161174), false);
				this.captionLabel2.Text = Localizer.LookupTranslation(StringTable.Resolve(165808), false);
				List<string> list = PageRecord4.GetSortedNames(Program.PrimaryFlags);
				// The label is the translated prefix followed by the sorted names, each passed
				// through ConvertPrimary and joined with the resolved separator string.
				this.modelsLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(169611), false) + string.Join(StringTable.Resolve(47810), list.ConvertAll<string>(Converters.Instance.ConvertPrimary));
				this.licenseButton.Text = Localizer.LookupTranslation(StringTable.Resolve(169738), false);
				this.captionLabel3.Text = Localizer.LookupTranslation(StringTable.Resolve(169777), false);
				this.captionLabel4.Text = Localizer.LookupTranslation(StringTable.Resolve(162532), false);
				this.captionLabel5.Text = Localizer.LookupTranslation(StringTable.Resolve(3756), false);
				Label label = this.captionLabel6;
				// captionLabel6, captionLabel7 and captionLabel8 all get the same translated text.
				this.captionLabel7.Text = (this.captionLabel8.Text = Localizer.LookupTranslation(StringTable.Resolve(149546), false));
				label.Text = this.captionLabel7.Text;
				this.captionLabel9.Text = Localizer.LookupTranslation(StringTable.Resolve(169800), false);
				this.Text = Localizer.LookupTranslation(StringTable.Resolve(169481), false);
				this.captionLabel10.Text = Localizer.LookupTranslation(StringTable.Resolve(2905), false);
				this.captionLabel11.Text = Localizer.LookupTranslation(StringTable.Resolve(169819), false);
				this.captionLabel12.Text = Localizer.LookupTranslation(StringTable.Resolve(169852), false);
				this.verboseCheckBox.Text = Localizer.TranslateWithFallback(StringTable.Resolve(161403), true);
				this.verboseCheckBox.Checked = StartupConfig.IsReportEnabledD();
				this.secondaryLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(169905), false);
				this.primaryLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(169952), false);
				this.captionLabel13.Text = Localizer.LookupTranslation(StringTable.Resolve(169999), false);
				this.warningLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(170046), false);
				this.captionLabel14.Text = Localizer.LookupTranslation(StringTable.Resolve(170117), false);
				this.captionLabel15.Text = Localizer.LookupTranslation(StringTable.Resolve(94543), false);
				this.captionLabel16.Text = Localizer.LookupTranslation(StringTable.Resolve(170192), false);
				this.headerLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(170271), false);
				this.captionLabel17.Text = Localizer.LookupTranslation(StringTable.Resolve(163012), false);
				this.captionLabel18.Text = Localizer.Translate(StringTable.Resolve(170318), false);
				this.captionLabel19.Text = Localizer.LookupTranslation(StringTable.Resolve(157616), false);
				// The list box is emptied here and refilled at the end of the constructor from
				// menuEntries, so entries added in between appear only then.
				this.menuListBox.Items.Clear();
				// menuEntries maps a resolved key to its displayed text. Dictionary.Add throws if
				// two resolved keys are equal, so every key string must be distinct. This first
				// entry is added unconditionally, so the list is never empty when index 0 is
				// selected at the end.
				this.menuEntries.Add(StringTable.Resolve(157514), Localizer.LookupTranslation(StringTable.Resolve(170361), false));
				if (LoginForm2.RequireAccess(OptionKind.Option14, false))
				{
					this.menuEntries.Add(StringTable.Resolve(157562), Localizer.LookupTranslation(StringTable.Resolve(170402), false));
				}
				if (LoginForm2.RequireAccess(OptionKind.Option13, false))
				{
					this.menuEntries.Add(StringTable.Resolve(157529), Localizer.LookupTranslation(StringTable.Resolve(170455), false));
				}
				if (!AppState.IsOwnerUser())
				{
					this.menuEntries.Add(StringTable.Resolve(157635), Localizer.LookupTranslation(StringTable.Resolve(170492), false));
				}
				this.menuEntries.Add(StringTable.Resolve(157616), Localizer.LookupTranslation(StringTable.Resolve(170553), false));
				// Without a license file, two more menu entries are added. With one, the secondary
				// label and combo box are hidden, and primaryComboBox is hidden again after being
				// made visible at the top, while primaryLabel stays visible.
				if (!AppState.HasLicenseFile())
				{
					this.menuEntries.Add(StringTable.Resolve(157551), Localizer.LookupTranslation(StringTable.Resolve(170598), false));
					this.menuEntries.Add(StringTable.Resolve(152084), Localizer.LookupTranslation(StringTable.Resolve(152084), false));
				}
				else
				{
					this.secondaryLabel.Visible = false;
					this.secondaryComboBox.Visible = false;
					this.primaryComboBox.Visible = false;
				}
				this.menuEntries.Add(StringTable.Resolve(109812), Localizer.LookupTranslation(StringTable.Resolve(170635), false));
				if (LoginForm2.RequireAccess(OptionKind.Option15, false))
				{
					this.menuEntries.Add(StringTable.Resolve(157670), Localizer.LookupTranslation(StringTable.Resolve(157670), false));
				}
				this.menuEntries.Add(StringTable.Resolve(157589), Localizer.LookupTranslation(StringTable.Resolve(170674), false));
				if (SettingsLoader.SettingsFileExists())
				{
					// These two entries use the resolved strings directly as display text, with no
					// Localizer call.
					this.menuEntries.Add(StringTable.Resolve(157505), StringTable.Resolve(170701));
				}
				this.menuEntries.Add(StringTable.Resolve(157540), StringTable.Resolve(170710));
				this.menuEntries.Add(StringTable.Resolve(157728), Localizer.TranslateWithFallback(StringTable.Resolve(170721), true));
				this.activatedCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(170750), false);
				this.captionLabel20.Text = Localizer.LookupTranslation(StringTable.Resolve(170882), false);
				this.dirtyCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(167423), false);
				this.autoStartCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(170943), false);
				this.autoSyncCheckBox.Text = Localizer.Translate(StringTable.Resolve(166608), false);
				// displayPreferences is created by its field initializer, which C# runs before the
				// constructor body, so it is ready to read here.
				this.activatedCheckBox.Checked = this.displayPreferences.IsActivated();
				this.dirtyCheckBox.Checked = this.displayPreferences.IsDirty();
				this.autoStartCheckBox.Checked = this.displayPreferences.IsAutoStart();
				this.autoSyncCheckBox.Checked = this.displayPreferences.IsAutoSync();
				this.retryCheckBox.Checked = this.displayPreferences.IsRetryEnabled();
				this.retryCheckBox.Text = Localizer.Translate(StringTable.Resolve(171006), false);
				this.captionLabel21.Text = Localizer.Translate(StringTable.Resolve(166738), false);
				this.separatorTextBox.Text = this.displayPreferences.GetSeparator(StringTable.Resolve(46529));
				this.decimalSymbolTextBox.Text = this.displayPreferences.GetDecimalSymbol(StringTable.Resolve(46529));
				string b = StartupConfig.GetSetting(StringTable.Resolve(157757));
				// The folder box shows the stored setting when it is non-empty, and ReleaseTag
				// otherwise. For example, a stored value of "" makes folderTextBox show
				// ReleaseTag.
				b = ((!(b != "")) ? ReleaseTag : StartupConfig.GetSetting(StringTable.Resolve(157757)));
				this.firstTextBox.Text = StartupConfig.GetSetting(StringTable.Resolve(161054));
				this.folderTextBox.Text = b;
				this.captionLabel22.Text = Localizer.LookupTranslation(StringTable.Resolve(161054), false);
				this.captionLabel23.Text = Localizer.LookupTranslation(StringTable.Resolve(171055), false);
				this.captionLabel24.Text = Localizer.LookupTranslation(StringTable.Resolve(171086), false);
				this.captionLabel25.Text = Localizer.LookupTranslation(StringTable.Resolve(171107), false);
				this.captionLabel26.Text = Localizer.LookupTranslation(StringTable.Resolve(9437), false);
				this.oldFormulaPopupCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(171116), false);
				this.oldFormulaPopupCheckBox.Checked = StartupConfig.IsOldFormulaPopupEnabled();
				this.captionLabel27.Text = Localizer.LookupTranslation(StringTable.Resolve(171159), false);
				this.captionLabel28.Text = Localizer.LookupTranslation(StringTable.Resolve(168117), false);
				this.captionLabel29.Text = Localizer.LookupTranslation(StringTable.Resolve(168307), false);
				// This item is appended after the model names, so it sits at index 0 only when
				// GetModelNames returned nothing.
				this.fourthComboBox.Items.Add(StringTable.Resolve(171194));
				this.fourthComboBox.SelectedItem = LicenseManager.ProductKey;
				this.secondaryComboBox.SelectedItem = LicenseManager.ProductName;
				this.hintComboBox.SelectedItem = LicenseManager.StatusText;
				this.secondFieldComboBox.SelectedItem = LicenseManager.Channel.ToString().ToUpper();
				this.firstComboBox.SelectedItem = LicenseManager.Edition;
				this.thirdComboBox.SelectedItem = LicenseManager.Tier.ToString().ToUpper();
				ComboBox modeBox = this.modeComboBox;
				// The same upper-case code is kept in lastSelectedCode and selected in
				// modeComboBox.
				string upperCode = LicenseManager.Checker.GetUpperCode();
				this.lastSelectedCode = upperCode;
				modeBox.SelectedItem = upperCode;
				this.autoSaveCheckBox.Text = Localizer.Translate(StringTable.Resolve(162466), false);
				this.autoSaveCheckBox.Checked = StartupConfig.IsReportEnabledA();
				this.captionLabel30.Text = Localizer.LookupTranslation(StringTable.Resolve(171205), false);
				// The stock table is enabled and loaded first. The settings-file check below may
				// then disable it again.
				this.stockTable.Enabled = true;
				ComboBoxHelper2.LoadItems(this.stockTable);
				// When the settings file exists, the stock inputs, buttons and table are disabled,
				// the grid is made read-only, applyButton is hidden and the read-only notice is
				// shown.
				if (SettingsLoader.SettingsFileExists())
				{
					this.readOnlyLabel.Text = Localizer.TranslateWithFallback(StringTable.Resolve(171226), true);
					this.readOnlyLabel.Visible = true;
					this.stockInputA.Enabled = false;
					this.stockTable.Enabled = false;
					this.stockInputB.Enabled = false;
					this.stockButtonB.Enabled = false;
					this.stockButtonA.Enabled = false;
					this.stockGrid.ReadOnly = true;
					this.applyButton.Visible = false;
					this.stockButtonC.Enabled = false;
				}
				// These checks run after the SelectedItem assignments and fall back to the first
				// item when the license value is empty or null.
				if (LicenseManager.ProductKey == "")
				{
					this.fourthComboBox.SelectedIndex = 0;
				}
				if (LicenseManager.Channel.ToString() == "")
				{
					this.secondFieldComboBox.SelectedIndex = 0;
				}
				if (LicenseManager.Edition == null)
				{
					this.firstComboBox.SelectedIndex = 0;
				}
				if (LicenseManager.Tier == null)
				{
					this.thirdComboBox.SelectedIndex = 0;
				}
				// regionComboBox needs at least two items. It selects index 1 when RenewalFlag
				// equals the resolved string, and index 0 otherwise.
				if (LicenseManager.RenewalFlag == StringTable.Resolve(126262))
				{
					this.regionComboBox.SelectedIndex = 1;
				}
				else
				{
					this.regionComboBox.SelectedIndex = 0;
				}
				// Five buttons share one tooltip string; commitButton and applyButton share
				// another.
				ButtonStyler.SetToolTip(this.styledButton1, StringTable.Resolve(144911));
				ButtonStyler.SetToolTip(this.styledButton2, StringTable.Resolve(144911));
				ButtonStyler.SetToolTip(this.styledButton3, StringTable.Resolve(144911));
				ButtonStyler.SetToolTip(this.stockButtonC, StringTable.Resolve(144911));
				ButtonStyler.SetToolTip(this.styledButton4, StringTable.Resolve(144911));
				ButtonStyler.SetToolTip(this.commitButton, StringTable.Resolve(149048));
				ButtonStyler.SetToolTip(this.applyButton, StringTable.Resolve(149048));
				this.Cursor = Cursors.Default;
				this.commitButton.Image = ResourceCache.LoadBitmap(StringTable.Resolve(171263), false, false);
				this.applyButton.Image = ResourceCache.LoadBitmap(StringTable.Resolve(171263), false, false);
				this.UpdateStatusVisibility();
				this.captionLabel17.Visible = true;
				// Each source button and its "2" partner get the same image from one assignment.
				Button pairedButtonA = this.iconButtonA2;
				Button sourceButtonA = this.iconButtonA;
				Image image = (pairedButtonA.Image = (sourceButtonA.Image = ResourceCache.LoadBitmap(StringTable.Resolve(171280), false, false)));
				Button pairedButtonB = this.iconButtonB2;
				Button sourceButtonB = this.iconButtonB;
				image = (sourceButtonB.Image = AppState.GetCachedImage(StringTable.Resolve(31165)));
				Image image2 = (pairedButtonB.Image = image);
				Button pairedButtonC = this.iconButtonC2;
				Button sourceButtonC = this.iconButtonC;
				image = (sourceButtonC.Image = AppState.GetCachedImage(StringTable.Resolve(31180)));
				image2 = (pairedButtonC.Image = image);
				// The "3" buttons are set by reassigning the source buttons' images. iconButtonA
				// therefore ends up with the second loaded bitmap, shared with iconButtonA3, while
				// iconButtonA2 keeps the first.
				Button thirdButtonA = this.iconButtonA3;
				Button sourceButtonA2 = this.iconButtonA;
				Image image3 = (sourceButtonA2.Image = ResourceCache.LoadBitmap(StringTable.Resolve(171280), false, false));
				image3 = (thirdButtonA.Image = image3);
				Button thirdButtonB = this.iconButtonB3;
				Button sourceButtonB2 = this.iconButtonB;
				image = (sourceButtonB2.Image = AppState.GetCachedImage(StringTable.Resolve(31165)));
				image2 = (thirdButtonB.Image = image);
				Button thirdButtonC = this.iconButtonC3;
				Button sourceButtonC2 = this.iconButtonC;
				image = (sourceButtonC2.Image = AppState.GetCachedImage(StringTable.Resolve(31180)));
				image2 = (thirdButtonC.Image = image);
				this.captionLabel31.Text = Localizer.LookupTranslation(StringTable.Resolve(171299), false);
				this.backupCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(171344), false);
				Localizer.FillLanguageList(ref this.unitComboBox, LicenseManager.ActivationCode);
				this.overlayPanel.BringToFront();
				this.backupCheckBox.Checked = this.themeSettings.IsBackupEnabled();
				this.primaryComboBox.Items.Clear();
				ScaleType.FillComboBox(this.primaryComboBox);
				this.primaryComboBox.SelectedItem = LicenseManager.Log.GetTypeName().ToUpper();
				// Row 0 of layoutTable is given a height of 0.
				TableLayoutHelper.SetRowHeight(0, this.layoutTable, 0f);
				IntroWindowActions.ApplyDramevoParameters(this);
				this.stockButtonA.Text = Localizer.Translate(StringTable.Resolve(164670), false);
				this.stockButtonB.Text = Localizer.Translate(StringTable.Resolve(164624), false);
				this.captionLabel32.Text = Localizer.TranslateWithFallback(StringTable.Resolve(168795), true);
				this.deviceAddressTextBox.Text = StartupConfig.GetSetting(StringTable.Resolve(3986));
				this.wifiCheckBox.Text = Localizer.LookupTranslation(StringTable.Resolve(163419), false);
				this.wifiCheckBox.Checked = StartupConfig.IsTopazWifiEnabled();
				this.ipAddressCheckBox.Text = Localizer.TranslateWithFallback(StringTable.Resolve(163231), false);
				this.ipAddressCheckBox.Checked = StartupConfig.IsTopazIpAddressSet();
				this.captionLabel33.Text = Localizer.TranslateWithFallback(StringTable.Resolve(166178), true);
				this.captionLabel34.Text = Localizer.TranslateWithFallback(StringTable.Resolve(166484), true);
				this.captionLabel35.Text = Localizer.TranslateWithFallback(StringTable.Resolve(166406), true);
				// An empty box stands for a null counter. Otherwise the box shows the value's
				// ToString text, and the limit box below follows the same rule.
				this.counterTextBox.Text = ((this.displayPreferences.GetCounter() == null) ? "" : this.displayPreferences.GetCounter().ToString());
				this.limitTextBox.Text = ((this.displayPreferences.GetLimit() == null) ? "" : this.displayPreferences.GetLimit().ToString());
				this.pauseCheckBox.Text = Localizer.TranslateWithFallback(StringTable.Resolve(171492), true);
				this.pauseCheckBox.Checked = this.displayPreferences.IsPaused();
				// For unverified users the two checkboxes are only hidden. Their checked states
				// are still loaded just below.
				if (!LoginForm2.CurrentUser.IsVerified)
				{
					this.syncPendingCheckBox.Visible = false;
					this.offlineCheckBox.Visible = false;
				}
				this.offlineCheckBox.Checked = this.displayPreferences.IsOfflineMode();
				this.syncPendingCheckBox.Checked = this.displayPreferences.IsSyncPending();
				// This entry is added after all the others but before the list box is filled, so
				// it is still shown.
				if (LoginForm2.RequireAccess(OptionKind.Option16, false))
				{
					this.menuEntries.Add(StringTable.Resolve(144857), Localizer.LookupTranslation(StringTable.Resolve(8699), true));
				}
				this.captionLabel36.Text = Localizer.TranslateWithFallback(StringTable.Resolve(8699), true);
				GridExporter.ExportToDataTable(this.reportGrid);
				DataGridInitializer.ConfigureColumns(this.reportGrid);
				this.reportCheckBox.Checked = StartupConfig.IsReportEnabledC();
				this.reportCheckBox.Text = Localizer.TranslateWithFallback(StringTable.Resolve(171543), true);
				// Only the values are shown. The list box rows follow the dictionary's enumeration
				// order, and the keys stay in menuEntries.
				foreach (KeyValuePair<string, string> keyValuePair in this.menuEntries)
				{
					this.menuListBox.Items.Add(keyValuePair.Value);
				}
				// At least one entry was always added above, so index 0 exists.
				this.menuListBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Starts empty and is set in the constructor to the code selected in modeComboBox.
		/// </summary>
		private string lastSelectedCode = "";

		private RallaFen.Model.UserManagement.User currentUser = new RallaFen.Model.UserManagement.User();

		private RecordModel resourceLocator = new RecordModel("");

		private AccessRepository viewState = new AccessRepository();

		private MeasurementController controlBinder = new MeasurementController();

		private ScanImporter colorPreset = new ScanImporter();

		/// <summary>
		/// Holds each menu key with its display text, filled in the constructor. Only the texts are
		/// copied into menuListBox.
		/// </summary>
		private Dictionary<string, string> menuEntries = new Dictionary<string, string>();

		/// <summary>
		/// Provides the initial checked state of backupCheckBox.
		/// </summary>
		private FileBackup themeSettings = new FileBackup();

		/// <summary>
		/// Supplies the initial checkbox states, the separator and decimal symbol text, and the
		/// counter and limit values read in the constructor.
		/// </summary>
		private AppSettings displayPreferences = new AppSettings();
	}
}
