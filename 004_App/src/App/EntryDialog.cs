/*
 * A modal Windows Forms dialog that creates or edits one page record. The constructor fills the
 * lookup combo boxes and sets localized captions. A caller may then call FillFields or FillFromRow
 * to load an existing record before showing the form. RefreshSubtypes reruns whenever the
 * visibility or the code changes, and shows a linked-page picker only for visibility values that
 * CodeTables treats as group codes. Saving validates the fields, builds the record through
 * RecordHelper, and optionally runs statements that link it to the chosen page. It then closes
 * with DialogResult.OK, while any other close yields Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App {
    /// <summary>
    /// The fields below are the designer-created controls, and each ErrorProvider marks one input
    /// during validation.
    /// </summary>
    internal class EntryDialog : Form {
        private IContainer components;
        private Label labelSubtitle;
        private TextBox textSubtitle;
        private Label labelCode;
        private TextBox textCode;
        private ComboBox comboVisibility;
        private Label labelPageTo;
        private ComboBox comboGroup;
        private Label labelPageFrom;
        private ComboBox comboTableName;
        private TextBox textTitle;
        private TextBox textPageFrom;
        private Label labelTitle;
        private TextBox textPageTo;
        private Label labelVisibility;
        private Label labelGroup;
        private Button buttonSave;
        private Label labelTableName;
        private ErrorProvider errorTableName;
        private ErrorProvider errorTitle;
        private ErrorProvider errorGroup;
        private ErrorProvider errorSubtitle;
        private ErrorProvider errorVisibility;
        private ErrorProvider errorPageFrom;
        private ErrorProvider errorPageTo;
        private Label labelOption15;
        private Label labelOption06;
        private Label labelOption09;
        private Label labelOption07;
        private Label labelOption02;
        private Label labelOption08;
        private Label labelOption03;
        private Label labelOption01;
        private CheckBox checkOption15;
        private CheckBox checkOption09;
        private CheckBox checkOption08;
        private CheckBox checkOption07;
        private CheckBox checkOption06;
        private CheckBox checkOption03;
        private CheckBox checkOption02;
        private CheckBox checkOption01;
        private ComboBox comboCategory;
        private Label labelCategory;
        private Label labelRemarks;
        private TextBox textRemarks;
        private ErrorProvider errorCode;
        private CheckBox checkOption10;
        private Label labelOption10;
        private CheckBox checkOption13;
        private Label labelOption13;
        private CheckBox checkOption12;
        private Label labelOption12;
        private CheckBox checkOption11;
        private Label labelOption11;
        private CheckBox checkOption14;
        private Label labelOption14;
        private ComboBox comboLinkedPage;
        private Label labelLinkedPage;
        /// <summary>
        /// Holds -1 until FillFields stores a real id, and save uses that value to choose between
        /// building a new record and updating an existing one.
        /// </summary>
        private int recordId = -1;
        /// <summary>
        /// Set only after a successful save, and read by EntryDialog_FormClosed to pick the dialog
        /// result.
        /// </summary>
        private bool saved;
        /// <summary>
        /// Takes the cleaned code text in FillFields, and each save call prepends the same prefix
        /// that is added to the code.
        /// </summary>
        internal string accumulatedNotes = "";
        internal EntryDialog() {
            // Runs first because every statement below dereferences controls that
            // InitializeComponent creates.
            InitializeComponent();
            ComboBoxBinder2.BindTableNames(ref comboTableName);
            RecordHelper.FillComboBox(ref comboCategory);
            SubtypeCache.FillComboBox(ref comboVisibility);
            ButtonStyler.SetToolTip(buttonSave, StringTable.Resolve(144911));
            // These captions replace the designer's default texts with translated lookups, so
            // edits to caption text belong here rather than in InitializeComponent.
            labelOption07.Text = Localizer.LookupTranslation(StringTable.Resolve(138074), false);
            labelGroup.Text = Localizer.LookupTranslation(StringTable.Resolve(31458), false);
            labelOption06.Text = Localizer.LookupTranslation(StringTable.Resolve(137719), false);
            labelTitle.Text = Localizer.LookupTranslation(StringTable.Resolve(144134), false);
            labelRemarks.Text = Localizer.LookupTranslation(StringTable.Resolve(143944), false);
            labelOption08.Text = Localizer.LookupTranslation(StringTable.Resolve(138087), false);
            labelCategory.Text = Localizer.LookupTranslation(StringTable.Resolve(144309), false);
            labelOption02.Text = Localizer.LookupTranslation(StringTable.Resolve(196124), false);
            labelTableName.Text = Localizer.LookupTranslation(StringTable.Resolve(143887), false);
            labelVisibility.Text = Localizer.LookupTranslation(StringTable.Resolve(143999), false);
            labelOption15.Text = Localizer.LookupTranslation(StringTable.Resolve(137880), false);
            labelCode.Text = Localizer.LookupTranslation(StringTable.Resolve(9031), false);
            labelOption03.Text = Localizer.LookupTranslation(StringTable.Resolve(195318), false);
            labelOption10.Text = Localizer.LookupTranslation(StringTable.Resolve(73307), false);
            labelOption11.Text = Localizer.LookupTranslation(StringTable.Resolve(18177), false);
            labelOption12.Text = Localizer.LookupTranslation(StringTable.Resolve(18206), false);
            labelOption13.Text = Localizer.LookupTranslation(StringTable.Resolve(18229), false);
            labelOption14.Text = Localizer.LookupTranslation(StringTable.Resolve(18242), false);
            labelSubtitle.Text = Localizer.LookupTranslation(StringTable.Resolve(144175), false);
            labelOption01.Text = Localizer.LookupTranslation(StringTable.Resolve(137616), false);
            labelOption09.Text = Localizer.LookupTranslation(StringTable.Resolve(137824), false);
            labelPageTo.Text = Localizer.LookupTranslation(StringTable.Resolve(196159), false);
            labelPageFrom.Text = Localizer.LookupTranslation(StringTable.Resolve(196210), false);
            Text = Localizer.LookupTranslation(StringTable.Resolve(26895), false);
            // Replaces the image that InitializeComponent loaded from the form resources with an
            // application-cached one.
            buttonSave.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31131));
        }
        /// <summary>
        /// Loads an existing record into the controls, and must be called before the form loads,
        /// because EntryDialog_Load only looks for the linked page when recordId is above -1. The
        /// parameter order is not numeric: showOption15 comes before remarks, and showOption14 is
        /// last.
        /// </summary>
        internal void FillFields(int id, string group, string tableName, string visibility, string title, string pageNumbers, string subtitle, string code, string category, string showOption01, string showOption02, string showOption03, string showOption06, string showOption07, string showOption08, string showOption09, string showOption10, string showOption11, string showOption12, string showOption13, string showOption15, string remarks, string showOption14) {
            recordId = id;
            // Choosing the table can raise comboTableName_SelectedIndexChanged, which refills
            // comboGroup, and the DataTable cast below depends on comboGroup being bound to a
            // DataTable at that point.
            ComboBoxHelper.SelectItem(ref comboTableName, tableName, true);
            DataTable groupTable = (DataTable)comboGroup.DataSource;
            // Appends the stored group as a new row and selects that last item, so the record's
            // group appears even when it is missing from the refilled list.
            DataRow groupRow = groupTable.NewRow();
            groupRow[StringTable.Resolve(16987)] = group;
            groupTable.Rows.Add(groupRow);
            comboGroup.SelectedIndex = comboGroup.Items.Count - 1;
            ComboBoxHelper.SelectItem(ref comboVisibility, visibility, true);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption07, showOption07);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption06, showOption06);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption08, showOption08);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption02, showOption02);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption15, showOption15);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption03, showOption03);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption01, showOption01);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption09, showOption09);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption10, showOption10);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption11, showOption11);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption12, showOption12);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption13, showOption13);
            CheckBoxHelper.SetCheckedFromValue(ref checkOption14, showOption14);
            ComboBoxHelper.SelectItem(ref comboCategory, category, false);
            textTitle.Text = title;
            // Strips matches of the pattern from StringTable entry 193881. Save prepends the same
            // string again, so the box holds the code without that part on a load and save round
            // trip.
            accumulatedNotes = textCode.Text = Regex.Replace(code, StringTable.Resolve(193881), "");
            textSubtitle.Text = subtitle;
            // Only elements 0 and 1 are read, so the split result needs at least two parts.
            string[] pageParts = DateHelper.SplitRangeParts(pageNumbers);
            textPageFrom.Text = pageParts[0];
            textPageTo.Text = pageParts[1];
            textRemarks.Text = remarks;
            // Called explicitly because the linked-page list depends on the visibility and code
            // values that were just set.
            RefreshSubtypes();
        }
        /// <summary>
        /// Maps a grid row to FillFields by column name. The id cell is used twice: it is parsed as
        /// the record id and also passed to RecordHelper.LookupRecordName to produce the category.
        /// </summary>
        internal void FillFromRow(DataGridViewRow row) {
            string recordName = RecordHelper.LookupRecordName(row.Cells[StringTable.Resolve(2175)].Value.ToString());
            string showOption14 = "";
            // Only this cell is guarded: a missing column or null value leaves showOption14 empty,
            // while a failure on any other cell propagates to the caller.
            try {
                showOption14 = row.Cells[StringTable.Resolve(116027)].Value.ToString();
            } catch (System.Exception) {
            }
            FillFields(int.Parse(row.Cells[StringTable.Resolve(2175)].Value.ToString()), row.Cells[StringTable.Resolve(16987)].Value.ToString(), row.Cells[StringTable.Resolve(1249)].Value.ToString(), row.Cells[StringTable.Resolve(1334)].Value.ToString(), row.Cells[StringTable.Resolve(51326)].Value.ToString(), row.Cells[StringTable.Resolve(1290)].Value.ToString(), row.Cells[StringTable.Resolve(1299)].Value.ToString(), row.Cells[StringTable.Resolve(1258)].Value.ToString(), recordName, row.Cells[StringTable.Resolve(73175)].Value.ToString(), row.Cells[StringTable.Resolve(73194)].Value.ToString(), row.Cells[StringTable.Resolve(73211)].Value.ToString(), row.Cells[StringTable.Resolve(73260)].Value.ToString(), row.Cells[StringTable.Resolve(18065)].Value.ToString(), row.Cells[StringTable.Resolve(73275)].Value.ToString(), row.Cells[StringTable.Resolve(73296)].Value.ToString(), row.Cells[StringTable.Resolve(73307)].Value.ToString(), row.Cells[StringTable.Resolve(73316)].Value.ToString(), row.Cells[StringTable.Resolve(73345)].Value.ToString(), row.Cells[StringTable.Resolve(18229)].Value.ToString(), row.Cells[StringTable.Resolve(73368)].Value.ToString(), row.Cells[StringTable.Resolve(1308)].Value.ToString(), showOption14);
        }
        /// <summary>
        /// The default parameters let ProcessCmdKey call this handler directly when Return is
        /// pressed.
        /// </summary>
        private void buttonSave_Click(object sender = null, EventArgs e = null) {
            string group = "";
            if (comboGroup.SelectedItem != null) {
                group = comboGroup.Text;
                // A selection equal to the StringTable 2122 text is stored as an empty group, and
                // the lines below treat that text as empty for every other field too.
                if (group == StringTable.Resolve(2122)) {
                    group = "";
                }
            }
            string tableName = "";
            if (comboTableName.SelectedItem != null) {
                tableName = comboTableName.SelectedItem.ToString() != StringTable.Resolve(2122) ? comboTableName.SelectedItem.ToString() : "";
            }
            // Visibility reads SelectedItem without the null check used for the table name, so
            // this line expects comboVisibility to already have a selection.
            string visibility = comboVisibility.SelectedItem.ToString() != StringTable.Resolve(2122) ? comboVisibility.SelectedItem.ToString() : "";
            string category = comboCategory.Text != StringTable.Resolve(2122) ? comboCategory.Text : "";
            string pageFrom = textPageFrom.Text != StringTable.Resolve(2122) ? textPageFrom.Text : "";
            string pageTo = textPageTo.Text != StringTable.Resolve(2122) ? textPageTo.Text : "";
            string subtitle = textSubtitle.Text != StringTable.Resolve(2122) ? textSubtitle.Text : "";
            string code = textCode.Text != StringTable.Resolve(2122) ? textCode.Text : "";
            // The prefix is added before the length test, so the minimum of 5 counts the prefix
            // plus the typed code, which the text box caps at 5 characters.
            code = StringTable.Resolve(193881) + code;
            accumulatedNotes = StringTable.Resolve(193881) + accumulatedNotes;
            if (code.Length < 5) {
                MessageBox.Show(StringTable.Resolve(193888));
                return;
            }
            // A page value fails only with 1 to 3 characters: "12" is rejected, while "" and
            // "1234" pass, since both page boxes cap input at 4 characters. Table name, title and
            // visibility must be non-empty.
            if (tableName == "" || textTitle.Text == "" || visibility == "" || (pageFrom.Length < 4 && pageFrom.Length > 0) || (pageTo.Length < 4 && pageTo.Length > 0)) {
                // The message box appears once for any bad page value, and the providers below
                // then mark each field separately.
                if ((pageFrom.Length < 4 && pageFrom.Length > 0) || (pageTo.Length < 4 && pageTo.Length > 0)) {
                    MessageBox.Show(StringTable.Resolve(193973));
                }
                if (pageFrom.Length < 4 && pageFrom.Length > 0) {
                    errorPageFrom.SetError(textPageFrom, StringTable.Resolve(193973));
                } else {
                    errorPageFrom.Clear();
                }
                if (pageTo.Length < 4 && pageTo.Length > 0) {
                    errorPageTo.SetError(textPageTo, StringTable.Resolve(193973));
                } else {
                    errorPageTo.Clear();
                }
                if (tableName == "") {
                    errorTableName.SetError(comboTableName, StringTable.Resolve(194042));
                } else {
                    errorTableName.Clear();
                }
                // Code errors are always cleared here, because a too-short code has already
                // returned through the message box above.
                errorCode.Clear();
                if (textTitle.Text == "") {
                    errorTitle.SetError(textTitle, StringTable.Resolve(194130));
                } else {
                    errorTitle.Clear();
                }
                // Both branches return, so nothing is saved while any check in the outer condition
                // still fails.
                if (visibility == "") {
                    errorVisibility.SetError(comboVisibility, StringTable.Resolve(194193));
                    return;
                }
                errorVisibility.Clear();
                return;
            }
            PageRecord5 record = null;
            // A new record takes the options as booleans, while an update takes them as strings,
            // except option 14, which stays a boolean.
            if (recordId == -1) {
                record = RecordHelper.BuildRecord(tableName, group, textTitle.Text, visibility, pageFrom, pageTo, code, category, subtitle, checkOption01.Checked, checkOption02.Checked, checkOption03.Checked, checkOption06.Checked, checkOption07.Checked, checkOption08.Checked, checkOption09.Checked, checkOption10.Checked, checkOption11.Checked, checkOption12.Checked, checkOption13.Checked, checkOption14.Checked, checkOption15.Checked, textRemarks.Text.ToString());
            } else {
                record = RecordHelper.BuildRecordWithDetails(recordId, tableName, group, textTitle.Text, visibility, pageFrom, pageTo, code, category, subtitle, checkOption01.Checked.ToString(), checkOption02.Checked.ToString(), checkOption03.Checked.ToString(), checkOption06.Checked.ToString(), checkOption07.Checked.ToString(), checkOption08.Checked.ToString(), checkOption09.Checked.ToString(), checkOption10.Checked.ToString(), checkOption11.Checked.ToString(), checkOption12.Checked.ToString(), checkOption13.Checked.ToString(), checkOption14.Checked, checkOption15.Checked.ToString(), textRemarks.Text.ToString());
            }
            // Index 0 holds the key-0 entry that RefreshSubtypes inserts, so choosing it skips
            // linking, just as having no selection does.
            if (comboLinkedPage.SelectedIndex > -1) {
                var selected = (KeyValuePair<int, string>)comboLinkedPage.SelectedItem;
                if (selected.Key != 0) {
                    PageRecord5 linkedPage = new PageRecord5((DataAccessBase)Program.PrintFlags);
                    if (linkedPage.LoadById(selected.Key)) {
                        // Both statements share one parameter set holding the linked page's Path
                        // and the saved record's Path. The record's Id2 is appended to the text of
                        // the first statement.
                        Dictionary<string, string> parameters = new Dictionary<string, string>(){{StringTable.Resolve(114362), linkedPage.Path}, {StringTable.Resolve(194242), record.Path}};
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194251) + record.Id2.ToString(), parameters);
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194334), parameters);
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194443), parameters);
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194552), parameters);
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194645), parameters);
                        Program.PrintFlags.ExecuteNonQuery2(StringTable.Resolve(194645), parameters);
                    }
                }
            }
            // The flag must be set before Close, because FormClosed reads it while Close runs.
            saved = true;
            Close();
        }
        /// <summary>
        /// Any close that did not go through a successful save, including Escape or the window's
        /// close button, yields Cancel.
        /// </summary>
        private void EntryDialog_FormClosed(object sender, FormClosedEventArgs e) {
            if (saved) {
                DialogResult = DialogResult.OK;
            } else {
                DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Filters the keys typed into both page boxes through FilterSanitizer.
        /// </summary>
        private void textPage_KeyPress(object sender, KeyPressEventArgs e) {
            FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }
        /// <summary>
        /// This handler is shared by the table, group, visibility and category combos, and it opens
        /// the table-name dropdown whichever combo raised the event. It then passes the key to an
        /// upper-casing helper.
        /// </summary>
        private void combo_KeyPress(object sender, KeyPressEventArgs e) {
            if (!comboTableName.DroppedDown) {
                comboTableName.DroppedDown = true;
            }
            ComboBoxHelper.ConvertKeyToUpper(sender, e);
        }
        /// <summary>
        /// Return triggers a save attempt and Escape closes the form, but the base result is still
        /// returned, so this override does not mark either key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.Return:
                    buttonSave_Click();
                    break;
                case Keys.Escape:
                    Close();
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Each new table selection rebuilds the group list through ItemRecord2, which is why
        /// FillFields selects the table before it touches the groups.
        /// </summary>
        private void comboTableName_SelectedIndexChanged(object sender, EventArgs e) {
            ItemRecord2.FillComboBox(comboTableName, comboGroup);
        }
        private void comboVisibility_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshSubtypes();
        }
        private void textCode_TextChanged(object sender, EventArgs e) {
            RefreshSubtypes();
        }
        /// <summary>
        /// The visibility is normalized by SubtypeCache.Transform before the group-code test. For a
        /// group code, the label comes from the first code in the list, and the picker is refilled
        /// only when the code box holds non-blank text and the list is non-empty. Otherwise the
        /// picker stays visible but unbound.
        /// </summary>
        public void RefreshSubtypes() {
            string visibility = comboVisibility.SelectedItem.ToString() != StringTable.Resolve(2122) ? comboVisibility.SelectedItem.ToString() : "";
            visibility = SubtypeCache.Transform(visibility, false);
            if (CodeTables.IsAnyGroupCode(visibility)) {
                labelLinkedPage.Visible = true;
                comboLinkedPage.Visible = true;
                List<string> codes = CodeTables.GetCodeList(visibility);
                if (codes.Count > 0) {
                    labelLinkedPage.Text = CodeTables.MapCodeToLabel(codes[0]);
                }
                // Unbinds the old list first, so a query that finds no pages leaves the picker
                // empty rather than stale.
                comboLinkedPage.DataSource = null;
                if (textCode.Text.Trim() != "") {
                    if (codes.Count > 0) {
                        Dictionary<string, string> parameters = new Dictionary<string, string>(){{StringTable.Resolve(1249), comboTableName.Text}, {StringTable.Resolve(1325), textTitle.Text}};
                        // The query text is assembled by joining the codes between two fixed
                        // fragments, while the table name and title are passed as parameters.
                        List<PageRecord5> pages = RallaFen.DAO.MVC.SqliteBaseModel.FetchList<PageRecord5>((DataAccessBase)Program.PrintFlags, StringTable.Resolve(194750) + string.Join(StringTable.Resolve(71681), codes) + StringTable.Resolve(194833), parameters);
                        if (pages.Count > 0) {
                            // Key 0 sorts ahead of the page ids and serves as the entry that means
                            // no link. Keys must be unique, because SortedDictionary.Add rejects a
                            // repeated key.
                            SortedDictionary<int, string> items = new SortedDictionary<int, string>(){{0, StringTable.Resolve(2122)}};
                            foreach (PageRecord5 page in pages) {
                                items.Add(page.Id2, page.TableName + StringTable.Resolve(3483) + page.Culture + StringTable.Resolve(3483) + page.FilterExpression + StringTable.Resolve(3483) + page.Description + StringTable.Resolve(3483) + page.Code + StringTable.Resolve(3483) + CodeTables.MapCodeToLabel(page.Visibility));
                            }
                            // Binding the dictionary makes each item a KeyValuePair<int, string>,
                            // which is the type that the save handler and EntryDialog_Load cast
                            // items back to.
                            comboLinkedPage.DataSource = new BindingSource(items, null);
                            comboLinkedPage.DisplayMember = StringTable.Resolve(28277);
                        }
                        pages = null;
                        return;
                    }
                }
            } else {
                labelLinkedPage.Visible = false;
                comboLinkedPage.Visible = false;
                comboLinkedPage.DataSource = null;
            }
        }
        private void comboLinkedPage_SelectedIndexChanged(object sender, EventArgs e) {
        }
        /// <summary>
        /// Load runs after FillFields has set recordId and RefreshSubtypes has filled the picker.
        /// The handler reloads the current record, then walks the items with a positive key and
        /// selects the first page whose Path equals the current record's Path. When nothing
        /// matches, the selection is left unchanged.
        /// </summary>
        private void EntryDialog_Load(object sender, EventArgs e) {
            if (recordId > -1) {
                SubtypeCache.Transform(comboVisibility.SelectedItem.ToString() != StringTable.Resolve(2122) ? comboVisibility.SelectedItem.ToString() : "", false);
                PageRecord5 current = new PageRecord5((DataAccessBase)Program.PrintFlags);
                if (current.LoadById(recordId)) {
                    if (comboLinkedPage.Items.Count > 0) {
                        for (int i = 0; i < comboLinkedPage.Items.Count; i++) {
                            KeyValuePair<int, string> item = (KeyValuePair<int, string>)comboLinkedPage.Items[i];
                            if (item.Key > 0) {
                                PageRecord5 candidate = new PageRecord5((DataAccessBase)Program.PrintFlags);
                                if (candidate.LoadById(item.Key) && candidate.Path == current.Path) {
                                    comboLinkedPage.SelectedIndex = i;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        private void labelLinkedPage_Click(object sender, EventArgs e) {
        }
        /// <summary>
        /// Disposing the container also disposes the ErrorProviders that were created with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and positions the controls and wires every event handler used above. The captions
        /// set here are overwritten by the localized texts in the constructor.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryDialog));
            labelSubtitle = new Label();
            textSubtitle = new TextBox();
            labelCode = new Label();
            textCode = new TextBox();
            comboVisibility = new ComboBox();
            labelPageTo = new Label();
            comboGroup = new ComboBox();
            labelPageFrom = new Label();
            comboTableName = new ComboBox();
            textTitle = new TextBox();
            textPageFrom = new TextBox();
            labelTitle = new Label();
            textPageTo = new TextBox();
            labelVisibility = new Label();
            labelGroup = new Label();
            buttonSave = new Button();
            labelTableName = new Label();
            errorTableName = new ErrorProvider(components);
            errorTitle = new ErrorProvider(components);
            errorGroup = new ErrorProvider(components);
            errorSubtitle = new ErrorProvider(components);
            errorVisibility = new ErrorProvider(components);
            errorPageFrom = new ErrorProvider(components);
            errorPageTo = new ErrorProvider(components);
            labelOption01 = new Label();
            labelOption03 = new Label();
            labelOption08 = new Label();
            labelOption02 = new Label();
            labelOption07 = new Label();
            labelOption09 = new Label();
            labelOption06 = new Label();
            labelOption15 = new Label();
            checkOption01 = new CheckBox();
            checkOption02 = new CheckBox();
            checkOption03 = new CheckBox();
            checkOption06 = new CheckBox();
            checkOption07 = new CheckBox();
            checkOption08 = new CheckBox();
            checkOption09 = new CheckBox();
            checkOption15 = new CheckBox();
            comboCategory = new ComboBox();
            labelCategory = new Label();
            labelRemarks = new Label();
            textRemarks = new TextBox();
            errorCode = new ErrorProvider(components);
            checkOption10 = new CheckBox();
            labelOption10 = new Label();
            checkOption11 = new CheckBox();
            labelOption11 = new Label();
            checkOption12 = new CheckBox();
            labelOption12 = new Label();
            checkOption13 = new CheckBox();
            labelOption13 = new Label();
            checkOption14 = new CheckBox();
            labelOption14 = new Label();
            comboLinkedPage = new ComboBox();
            labelLinkedPage = new Label();
            ((System.ComponentModel.ISupportInitialize)errorTableName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorSubtitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorVisibility).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorPageFrom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorPageTo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorCode).BeginInit();
            SuspendLayout();
            labelSubtitle.AutoSize = true;
            labelSubtitle.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSubtitle.Location = new Point(424, 74);
            labelSubtitle.Margin = new Padding(4, 0, 4, 0);
            labelSubtitle.Name = StringTable.Resolve(8385);
            labelSubtitle.Size = new Size(42, 18);
            labelSubtitle.TabIndex = 71;
            labelSubtitle.Text = StringTable.Resolve(8402);
            textSubtitle.CharacterCasing = CharacterCasing.Upper;
            textSubtitle.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textSubtitle.Location = new Point(568, 70);
            textSubtitle.Margin = new Padding(4);
            textSubtitle.MaxLength = 26700;
            textSubtitle.Name = StringTable.Resolve(194896);
            textSubtitle.Size = new Size(396, 24);
            textSubtitle.TabIndex = 4;
            labelCode.AutoSize = true;
            labelCode.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCode.Location = new Point(424, 119);
            labelCode.Margin = new Padding(4, 0, 4, 0);
            labelCode.Name = StringTable.Resolve(194919);
            labelCode.Size = new Size(68, 18);
            labelCode.TabIndex = 69;
            labelCode.Text = StringTable.Resolve(8193);
            textCode.CharacterCasing = CharacterCasing.Upper;
            textCode.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textCode.Location = new Point(568, 116);
            textCode.Margin = new Padding(4);
            textCode.MaxLength = 5;
            textCode.Name = StringTable.Resolve(194944);
            textCode.Size = new Size(396, 24);
            textCode.TabIndex = 6;
            textCode.Text = StringTable.Resolve(194967);
            textCode.TextChanged += textCode_TextChanged;
            comboVisibility.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboVisibility.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboVisibility.DropDownStyle = ComboBoxStyle.DropDownList;
            comboVisibility.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboVisibility.FormattingEnabled = true;
            comboVisibility.Location = new Point(568, 25);
            comboVisibility.Margin = new Padding(4);
            comboVisibility.Name = StringTable.Resolve(194978);
            comboVisibility.Size = new Size(396, 25);
            comboVisibility.TabIndex = 2;
            comboVisibility.SelectedIndexChanged += comboVisibility_SelectedIndexChanged;
            comboVisibility.KeyPress += combo_KeyPress;
            labelPageTo.AutoSize = true;
            labelPageTo.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPageTo.Location = new Point(424, 165);
            labelPageTo.Margin = new Padding(4, 0, 4, 0);
            labelPageTo.Name = StringTable.Resolve(194999);
            labelPageTo.Size = new Size(68, 18);
            labelPageTo.TabIndex = 67;
            labelPageTo.Text = StringTable.Resolve(195024);
            comboGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboGroup.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboGroup.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboGroup.FormattingEnabled = true;
            comboGroup.Location = new Point(188, 73);
            comboGroup.Margin = new Padding(4);
            comboGroup.Name = StringTable.Resolve(195041);
            comboGroup.Size = new Size(160, 25);
            comboGroup.TabIndex = 3;
            comboGroup.KeyPress += combo_KeyPress;
            labelPageFrom.AutoSize = true;
            labelPageFrom.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPageFrom.Location = new Point(35, 164);
            labelPageFrom.Margin = new Padding(4, 0, 4, 0);
            labelPageFrom.Name = StringTable.Resolve(195058);
            labelPageFrom.Size = new Size(75, 18);
            labelPageFrom.TabIndex = 66;
            labelPageFrom.Text = StringTable.Resolve(195087);
            comboTableName.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboTableName.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboTableName.FormattingEnabled = true;
            comboTableName.Location = new Point(188, 27);
            comboTableName.Margin = new Padding(4);
            comboTableName.Name = StringTable.Resolve(19785);
            comboTableName.Size = new Size(160, 25);
            comboTableName.TabIndex = 1;
            comboTableName.SelectedIndexChanged += comboTableName_SelectedIndexChanged;
            comboTableName.KeyPress += combo_KeyPress;
            textTitle.CharacterCasing = CharacterCasing.Upper;
            textTitle.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textTitle.Location = new Point(188, 114);
            textTitle.Margin = new Padding(4);
            textTitle.Name = StringTable.Resolve(34085);
            textTitle.Size = new Size(160, 24);
            textTitle.TabIndex = 5;
            textPageFrom.CharacterCasing = CharacterCasing.Upper;
            textPageFrom.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textPageFrom.Location = new Point(188, 161);
            textPageFrom.Margin = new Padding(4);
            textPageFrom.MaxLength = 4;
            textPageFrom.Name = StringTable.Resolve(195108);
            textPageFrom.Size = new Size(160, 24);
            textPageFrom.TabIndex = 7;
            textPageFrom.KeyPress += textPage_KeyPress;
            labelTitle.AutoSize = true;
            labelTitle.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTitle.Location = new Point(35, 119);
            labelTitle.Margin = new Padding(4, 0, 4, 0);
            labelTitle.Name = StringTable.Resolve(16479);
            labelTitle.Size = new Size(41, 18);
            labelTitle.TabIndex = 54;
            labelTitle.Text = StringTable.Resolve(22578);
            textPageTo.CharacterCasing = CharacterCasing.Upper;
            textPageTo.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textPageTo.Location = new Point(568, 161);
            textPageTo.Margin = new Padding(4);
            textPageTo.MaxLength = 4;
            textPageTo.Name = StringTable.Resolve(195135);
            textPageTo.Size = new Size(396, 24);
            textPageTo.TabIndex = 8;
            textPageTo.KeyPress += textPage_KeyPress;
            labelVisibility.AutoSize = true;
            labelVisibility.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelVisibility.Location = new Point(424, 28);
            labelVisibility.Margin = new Padding(4, 0, 4, 0);
            labelVisibility.Name = StringTable.Resolve(195158);
            labelVisibility.Size = new Size(59, 18);
            labelVisibility.TabIndex = 57;
            labelVisibility.Text = StringTable.Resolve(195181);
            labelGroup.AutoSize = true;
            labelGroup.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelGroup.Location = new Point(35, 78);
            labelGroup.Margin = new Padding(4, 0, 4, 0);
            labelGroup.Name = StringTable.Resolve(7973);
            labelGroup.Size = new Size(46, 18);
            labelGroup.TabIndex = 58;
            labelGroup.Text = StringTable.Resolve(31458);
            buttonSave.Cursor = Cursors.Hand;
            buttonSave.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonSave.Image = ((Image)(resources.GetObject(StringTable.Resolve(195196))));
            buttonSave.Location = new Point(895, 548);
            buttonSave.Margin = new Padding(4);
            buttonSave.Name = StringTable.Resolve(195239);
            buttonSave.Size = new Size(69, 69);
            buttonSave.TabIndex = 50;
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += buttonSave_Click;
            labelTableName.AutoSize = true;
            labelTableName.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTableName.Location = new Point(35, 32);
            labelTableName.Margin = new Padding(4, 0, 4, 0);
            labelTableName.Name = StringTable.Resolve(179699);
            labelTableName.Size = new Size(95, 18);
            labelTableName.TabIndex = 59;
            labelTableName.Text = StringTable.Resolve(19853);
            errorTableName.BlinkRate = 500;
            errorTableName.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorTableName.ContainerControl = this;
            errorTitle.BlinkRate = 500;
            errorTitle.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorTitle.ContainerControl = this;
            errorGroup.BlinkRate = 500;
            errorGroup.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorGroup.ContainerControl = this;
            errorSubtitle.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorSubtitle.ContainerControl = this;
            errorVisibility.BlinkRate = 500;
            errorVisibility.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorVisibility.ContainerControl = this;
            errorPageFrom.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorPageFrom.ContainerControl = this;
            errorPageTo.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorPageTo.ContainerControl = this;
            labelOption01.AutoSize = true;
            labelOption01.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption01.Location = new Point(35, 359);
            labelOption01.Margin = new Padding(4, 0, 4, 0);
            labelOption01.Name = StringTable.Resolve(195270);
            labelOption01.Size = new Size(79, 18);
            labelOption01.TabIndex = 72;
            labelOption01.Text = StringTable.Resolve(20297);
            labelOption03.AutoSize = true;
            labelOption03.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption03.Location = new Point(35, 433);
            labelOption03.Margin = new Padding(4, 0, 4, 0);
            labelOption03.Name = StringTable.Resolve(195297);
            labelOption03.Size = new Size(44, 18);
            labelOption03.TabIndex = 73;
            labelOption03.Text = StringTable.Resolve(195318);
            labelOption08.AutoSize = true;
            labelOption08.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption08.Location = new Point(424, 396);
            labelOption08.Margin = new Padding(4, 0, 4, 0);
            labelOption08.Name = StringTable.Resolve(195331);
            labelOption08.Size = new Size(94, 18);
            labelOption08.TabIndex = 74;
            labelOption08.Text = StringTable.Resolve(138087);
            labelOption02.AutoSize = true;
            labelOption02.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption02.Location = new Point(35, 394);
            labelOption02.Margin = new Padding(4, 0, 4, 0);
            labelOption02.Name = StringTable.Resolve(195362);
            labelOption02.Size = new Size(55, 18);
            labelOption02.TabIndex = 75;
            labelOption02.Text = StringTable.Resolve(20507);
            labelOption07.AutoSize = true;
            labelOption07.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption07.Location = new Point(424, 359);
            labelOption07.Margin = new Padding(4, 0, 4, 0);
            labelOption07.Name = StringTable.Resolve(195387);
            labelOption07.Size = new Size(59, 18);
            labelOption07.TabIndex = 76;
            labelOption07.Text = StringTable.Resolve(138074);
            labelOption09.AutoSize = true;
            labelOption09.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption09.Location = new Point(424, 435);
            labelOption09.Margin = new Padding(4, 0, 4, 0);
            labelOption09.Name = StringTable.Resolve(195408);
            labelOption09.Size = new Size(48, 18);
            labelOption09.TabIndex = 77;
            labelOption09.Text = StringTable.Resolve(138110);
            labelOption06.AutoSize = true;
            labelOption06.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption06.Location = new Point(35, 474);
            labelOption06.Margin = new Padding(4, 0, 4, 0);
            labelOption06.Name = StringTable.Resolve(195427);
            labelOption06.Size = new Size(56, 18);
            labelOption06.TabIndex = 78;
            labelOption06.Text = StringTable.Resolve(138059);
            labelOption15.AutoSize = true;
            labelOption15.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption15.Location = new Point(424, 476);
            labelOption15.Margin = new Padding(4, 0, 4, 0);
            labelOption15.Name = StringTable.Resolve(195450);
            labelOption15.Size = new Size(66, 18);
            labelOption15.TabIndex = 79;
            labelOption15.Text = StringTable.Resolve(20644);
            checkOption01.AutoSize = true;
            checkOption01.Location = new Point(253, 359);
            checkOption01.Margin = new Padding(4);
            checkOption01.Name = StringTable.Resolve(195477);
            checkOption01.Size = new Size(18, 17);
            checkOption01.TabIndex = 11;
            checkOption01.UseVisualStyleBackColor = true;
            checkOption02.AutoSize = true;
            checkOption02.Location = new Point(253, 396);
            checkOption02.Margin = new Padding(4);
            checkOption02.Name = StringTable.Resolve(195504);
            checkOption02.Size = new Size(18, 17);
            checkOption02.TabIndex = 13;
            checkOption02.UseVisualStyleBackColor = true;
            checkOption03.AutoSize = true;
            checkOption03.Location = new Point(253, 436);
            checkOption03.Margin = new Padding(4);
            checkOption03.Name = StringTable.Resolve(195529);
            checkOption03.Size = new Size(18, 17);
            checkOption03.TabIndex = 15;
            checkOption03.UseVisualStyleBackColor = true;
            checkOption06.AutoSize = true;
            checkOption06.Location = new Point(253, 477);
            checkOption06.Margin = new Padding(4);
            checkOption06.Name = StringTable.Resolve(195550);
            checkOption06.Size = new Size(18, 17);
            checkOption06.TabIndex = 17;
            checkOption06.UseVisualStyleBackColor = true;
            checkOption07.AutoSize = true;
            checkOption07.Location = new Point(603, 360);
            checkOption07.Margin = new Padding(4);
            checkOption07.Name = StringTable.Resolve(195573);
            checkOption07.Size = new Size(18, 17);
            checkOption07.TabIndex = 12;
            checkOption07.UseVisualStyleBackColor = true;
            checkOption08.AutoSize = true;
            checkOption08.Location = new Point(603, 397);
            checkOption08.Margin = new Padding(4);
            checkOption08.Name = StringTable.Resolve(195594);
            checkOption08.Size = new Size(18, 17);
            checkOption08.TabIndex = 14;
            checkOption08.UseVisualStyleBackColor = true;
            checkOption09.AutoSize = true;
            checkOption09.Location = new Point(603, 436);
            checkOption09.Margin = new Padding(4);
            checkOption09.Name = StringTable.Resolve(195625);
            checkOption09.Size = new Size(18, 17);
            checkOption09.TabIndex = 16;
            checkOption09.UseVisualStyleBackColor = true;
            checkOption15.AutoSize = true;
            checkOption15.Location = new Point(603, 477);
            checkOption15.Margin = new Padding(4);
            checkOption15.Name = StringTable.Resolve(195644);
            checkOption15.Size = new Size(18, 17);
            checkOption15.TabIndex = 18;
            checkOption15.UseVisualStyleBackColor = true;
            comboCategory.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboCategory.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboCategory.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboCategory.FormattingEnabled = true;
            comboCategory.Location = new Point(188, 204);
            comboCategory.Margin = new Padding(4);
            comboCategory.Name = StringTable.Resolve(5611);
            comboCategory.Size = new Size(160, 25);
            comboCategory.TabIndex = 9;
            comboCategory.KeyPress += combo_KeyPress;
            labelCategory.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCategory.Location = new Point(35, 204);
            labelCategory.Margin = new Padding(4, 0, 4, 0);
            labelCategory.Name = StringTable.Resolve(5649);
            labelCategory.Size = new Size(139, 44);
            labelCategory.TabIndex = 89;
            labelCategory.Text = StringTable.Resolve(19535);
            labelRemarks.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelRemarks.Location = new Point(424, 208);
            labelRemarks.Margin = new Padding(4, 0, 4, 0);
            labelRemarks.Name = StringTable.Resolve(8268);
            labelRemarks.Size = new Size(136, 41);
            labelRemarks.TabIndex = 91;
            labelRemarks.Text = StringTable.Resolve(9048);
            textRemarks.CharacterCasing = CharacterCasing.Upper;
            textRemarks.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textRemarks.Location = new Point(568, 207);
            textRemarks.Margin = new Padding(4);
            textRemarks.MaxLength = 26700;
            textRemarks.Name = StringTable.Resolve(146011);
            textRemarks.Size = new Size(396, 24);
            textRemarks.TabIndex = 10;
            errorCode.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorCode.ContainerControl = this;
            checkOption10.AutoSize = true;
            checkOption10.Location = new Point(253, 519);
            checkOption10.Margin = new Padding(4);
            checkOption10.Name = StringTable.Resolve(195671);
            checkOption10.Size = new Size(18, 17);
            checkOption10.TabIndex = 92;
            checkOption10.UseVisualStyleBackColor = true;
            labelOption10.AutoSize = true;
            labelOption10.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption10.Location = new Point(35, 497);
            labelOption10.Margin = new Padding(4, 0, 4, 0);
            labelOption10.Name = StringTable.Resolve(195686);
            labelOption10.Size = new Size(38, 18);
            labelOption10.TabIndex = 93;
            labelOption10.Text = StringTable.Resolve(195703);
            checkOption11.AutoSize = true;
            checkOption11.Location = new Point(253, 561);
            checkOption11.Margin = new Padding(4);
            checkOption11.Name = StringTable.Resolve(195712);
            checkOption11.Size = new Size(18, 17);
            checkOption11.TabIndex = 94;
            checkOption11.UseVisualStyleBackColor = true;
            labelOption11.AutoSize = true;
            labelOption11.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption11.Location = new Point(35, 557);
            labelOption11.Margin = new Padding(4, 0, 4, 0);
            labelOption11.Name = StringTable.Resolve(195747);
            labelOption11.Size = new Size(88, 18);
            labelOption11.TabIndex = 95;
            labelOption11.Text = StringTable.Resolve(195784);
            checkOption12.AutoSize = true;
            checkOption12.Location = new Point(253, 600);
            checkOption12.Margin = new Padding(4);
            checkOption12.Name = StringTable.Resolve(195813);
            checkOption12.Size = new Size(18, 17);
            checkOption12.TabIndex = 96;
            checkOption12.UseVisualStyleBackColor = true;
            labelOption12.AutoSize = true;
            labelOption12.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption12.Location = new Point(35, 598);
            labelOption12.Margin = new Padding(4, 0, 4, 0);
            labelOption12.Name = StringTable.Resolve(195842);
            labelOption12.Size = new Size(88, 18);
            labelOption12.TabIndex = 97;
            labelOption12.Text = StringTable.Resolve(195873);
            checkOption13.AutoSize = true;
            checkOption13.Location = new Point(603, 519);
            checkOption13.Margin = new Padding(4);
            checkOption13.Name = StringTable.Resolve(195896);
            checkOption13.Size = new Size(18, 17);
            checkOption13.TabIndex = 98;
            checkOption13.UseVisualStyleBackColor = true;
            labelOption13.AutoSize = true;
            labelOption13.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption13.Location = new Point(424, 518);
            labelOption13.Margin = new Padding(4, 0, 4, 0);
            labelOption13.Name = StringTable.Resolve(195915);
            labelOption13.Size = new Size(45, 18);
            labelOption13.TabIndex = 99;
            labelOption13.Text = StringTable.Resolve(195936);
            checkOption14.AutoSize = true;
            checkOption14.Location = new Point(603, 557);
            checkOption14.Margin = new Padding(4);
            checkOption14.Name = StringTable.Resolve(195949);
            checkOption14.Size = new Size(18, 17);
            checkOption14.TabIndex = 100;
            checkOption14.UseVisualStyleBackColor = true;
            labelOption14.AutoSize = true;
            labelOption14.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOption14.Location = new Point(424, 556);
            labelOption14.Margin = new Padding(4, 0, 4, 0);
            labelOption14.Name = StringTable.Resolve(195964);
            labelOption14.Size = new Size(38, 18);
            labelOption14.TabIndex = 101;
            labelOption14.Text = StringTable.Resolve(195981);
            comboLinkedPage.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboLinkedPage.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboLinkedPage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLinkedPage.Font = new Font(StringTable.Resolve(335), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboLinkedPage.FormattingEnabled = true;
            comboLinkedPage.Location = new Point(568, 253);
            comboLinkedPage.Margin = new Padding(4);
            comboLinkedPage.Name = StringTable.Resolve(195990);
            comboLinkedPage.Size = new Size(396, 25);
            comboLinkedPage.TabIndex = 102;
            comboLinkedPage.Visible = false;
            comboLinkedPage.SelectedIndexChanged += comboLinkedPage_SelectedIndexChanged;
            labelLinkedPage.AutoSize = true;
            labelLinkedPage.Font = new Font(StringTable.Resolve(335), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelLinkedPage.Location = new Point(424, 256);
            labelLinkedPage.Margin = new Padding(4, 0, 4, 0);
            labelLinkedPage.Name = StringTable.Resolve(196033);
            labelLinkedPage.Size = new Size(87, 18);
            labelLinkedPage.TabIndex = 103;
            labelLinkedPage.Text = StringTable.Resolve(196064);
            labelLinkedPage.Visible = false;
            labelLinkedPage.Click += labelLinkedPage_Click;
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1051, 651);
            Controls.Add(comboLinkedPage);
            Controls.Add(labelLinkedPage);
            Controls.Add(checkOption14);
            Controls.Add(labelOption14);
            Controls.Add(checkOption13);
            Controls.Add(labelOption13);
            Controls.Add(checkOption12);
            Controls.Add(labelOption12);
            Controls.Add(checkOption11);
            Controls.Add(labelOption11);
            Controls.Add(checkOption10);
            Controls.Add(labelOption10);
            Controls.Add(labelRemarks);
            Controls.Add(textRemarks);
            Controls.Add(comboCategory);
            Controls.Add(labelCategory);
            Controls.Add(checkOption15);
            Controls.Add(checkOption09);
            Controls.Add(checkOption08);
            Controls.Add(checkOption07);
            Controls.Add(checkOption06);
            Controls.Add(checkOption03);
            Controls.Add(checkOption02);
            Controls.Add(checkOption01);
            Controls.Add(labelOption15);
            Controls.Add(labelOption06);
            Controls.Add(labelOption09);
            Controls.Add(labelOption07);
            Controls.Add(labelOption02);
            Controls.Add(labelOption08);
            Controls.Add(labelOption03);
            Controls.Add(labelOption01);
            Controls.Add(labelSubtitle);
            Controls.Add(textSubtitle);
            Controls.Add(labelCode);
            Controls.Add(textCode);
            Controls.Add(comboVisibility);
            Controls.Add(labelPageTo);
            Controls.Add(comboGroup);
            Controls.Add(labelPageFrom);
            Controls.Add(comboTableName);
            Controls.Add(textTitle);
            Controls.Add(textPageFrom);
            Controls.Add(labelTitle);
            Controls.Add(textPageTo);
            Controls.Add(labelVisibility);
            Controls.Add(labelGroup);
            Controls.Add(buttonSave);
            Controls.Add(labelTableName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Resolve(196087);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.Resolve(26895);
            FormClosed += EntryDialog_FormClosed;
            Load += EntryDialog_Load;
            ((System.ComponentModel.ISupportInitialize)errorTableName).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorSubtitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorVisibility).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorPageFrom).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorPageTo).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorCode).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
