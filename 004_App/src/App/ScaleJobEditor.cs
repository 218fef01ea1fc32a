/*
 * Dialog that saves the current page as an item of an estimate tied to a scale job, and creates
 * job, record, insurance or estimate rows when the typed names match none. The constructor checks
 * access, then fills the estimate, job and insurance combos and sets the rate spinner's bounds.
 * Picking an estimate loads its texts, owner, job and batch and locks the job combo. Picking a job
 * loads its label and insurance. The selection dialog returns items whose count sets the rate and
 * whose summed values set the discount, locking both spinners. Save checks the rate, resolves the
 * job, links the insurance, fills and saves the estimate, then adds and updates a formula item,
 * closes, exports and confirms.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using RallaFen.DAO.MVC;
    using RallaFen.Model.ScaleJobs;
    using RallaFen.Model.UserManagement;

    internal class ScaleJobEditor : Form
    {
        /// <summary>
        /// Passed unchanged to Estimate.AddItem when the save succeeds.
        /// </summary>
        private PageStatus status_rp;
        private string density_rp;
        private bool useIndividualPacking_rp;
        internal string FilePath;
        /// <summary>
        /// Starts as the constructor's string; ButtonSave_Click replaces it with the discount text
        /// when the discount is above zero, before it goes to AddItem.
        /// </summary>
        private string waterContent_rp;
        /// <summary>
        /// True when the constructor's water content parses to any value other than exactly 1.
        /// </summary>
        private bool isPowder_rp;
        private string gasline_rp;
        /// <summary>
        /// Set to true only after the estimate saves with a positive Id2, so callers can tell
        /// whether anything was written.
        /// </summary>
        internal bool Saved;
        /// <summary>
        /// The estimate picked in the estimate combo, or null when none is picked; UpdateRateLimits
        /// and LoadBatch read it.
        /// </summary>
        private Estimate currentEstimate_rp;
        private bool isDensity_rp;
        private PageRecord5 pageRecord_rp;
        private RecordGateway gateway_rp;
        private IContainer components_rp;
        private Button buttonSave_rp;
        private Label labelJob_rp;
        private Label labelEstimate_rp;
        private ColorComboBox autoComboBoxEstimate_rp;
        private ColorComboBox autoComboBoxJob_rp;
        private GroupBox groupBoxJob_rp;
        private Label labelJobLabel_rp;
        private TextBox textBoxJobLabel_rp;
        private GroupBox groupBoxEstimate_rp;
        private Label labelRemark_rp;
        private TextBox textBoxRemark_rp;
        private TextBox textBoxCode_rp;
        private Label labelCode_rp;
        private TextBox textBoxStandard_rp;
        private Label labelStandard_rp;
        private TextBox textBoxName_rp;
        private Label labelName_rp;
        private GroupBox groupBoxOrder_rp;
        private Label labelRate_rp;
        private GroupBox groupBoxCustomer_rp;
        private TextBox textBoxNote_rp;
        private Label labelNote_rp;
        private TextBox textBoxColor_rp;
        private Label labelColor_rp;
        private TextBox textBoxShade_rp;
        private Label labelShade_rp;
        private Label labelInsurance_rp;
        private Label labelUser_rp;
        private ColorComboBox comboBoxUser_rp;
        private TextBox textBoxPageCode_rp;
        private Label labelPageCode_rp;
        private Label labelInsuranceName_rp;
        private TextBox textBoxInsuranceName_rp;
        private ColorComboBox autoComboBoxInsurance_rp;
        private Button buttonSelect_rp;
        private NumericUpDown numericUpDownRate_rp;
        private NumericUpDown numericUpDownDiscount_rp;
        private Label labelDiscount_rp;
        private TextBox textBoxTotal_rp;
        private Label labelTotal_rp;
        /// <summary>
        /// The estimate that ButtonSave_Click fills and saves, whether it loads an existing row or
        /// starts a new one.
        /// </summary>
        private Estimate estimate_rp = new Estimate((DataAccessBase)Program.SecondaryFlags);
        /// <summary>
        /// Both limits are replaced by UpdateRateLimits, which the constructor calls last.
        /// </summary>
        private int minRate_rp = int.MinValue;
        private int maxRate_rp = int.MaxValue;
        /// <summary>
        /// ButtonSelect_Click reads the grid from this path, and falls back to FilePath only when
        /// it is empty.
        /// </summary>
        internal string DefaultPath = "";
        private DataTable dataTable_rp = new DataTable();
        private AppSettings settings_rp = new AppSettings();
        /// <summary>
        /// Items returned by the selection dialog; ButtonSave_Click joins them into the estimate's
        /// Batch.
        /// </summary>
        private List<string> selectedItems_rp = new List<string>();

        internal ScaleJobEditor
        (
            string code,
            DataTable dataTable_rp,
            PageStatus status,
            bool userPacking,
            string densityString,
            string waterContentString,
            string gasline,
            PageRecord5 pageRecord,
            RecordGateway gateway,
            string defaultPath,
            bool isDensity_rp
        )
        {
            // These fields are set before InitializeComponent; the rest of the constructor must
            // come after it, because the controls do not exist until then.
            this.isDensity_rp = isDensity_rp;
            this.DefaultPath = defaultPath;
            this.gateway_rp = gateway;
            this.pageRecord_rp = pageRecord;
            this.InitializeComponent();
            this.dataTable_rp = dataTable_rp;
            this.gasline_rp = gasline;
            this.waterContent_rp = waterContentString;

            // double.Parse throws on text that is not a number. For example, "0.8" sets
            // isPowder_rp to true and "1" leaves it false.
            if (double.Parse(waterContentString) != 1)
            {
                isPowder_rp = true;
            }
            FilePath = code;
            useIndividualPacking_rp = userPacking;
            status_rp = status;
            density_rp = densityString;
            // Without access the form disposes itself and the constructor returns early, so no
            // combo is filled and the caller gets a disposed form.
            if (!LoginForm2.RequireAccess(OptionKind.Option9, true))
            {
                base.Dispose();
                return;
            }

            this.groupBoxEstimate_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(32595), false);
            this.labelEstimate_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(3384), false);
            this.labelRemark_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(35371), false);
            this.groupBoxJob_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(32602), false);
            this.labelJobLabel_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(31819), false);
            this.labelJob_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(30507), false);
            Text = Localizer.LookupTranslation(StringTable.Resolve(32619), false);

            ButtonStyling.ApplyFlatStyle(new Button[] { this.buttonSave_rp }, true);
            this.buttonSave_rp.BackgroundImage = (Image)ResourceCache.LoadBitmap(StringTable.Resolve(32813), false, false);
            new ToolTip().SetToolTip(this.buttonSave_rp, Localizer.LookupTranslation(StringTable.Resolve(32448), false));

            // The current user's estimates are sorted by name only when IsPaused returns true;
            // otherwise they keep the order LoadList gives.
            List<Estimate> estimates = Estimate.LoadList(LoginForm2.CurrentUser.Id2, Program.SecondaryFlags);
            if (this.settings_rp.IsPaused())
            {
                estimates = (from u in estimates
                             orderby u.Name
                             select u).ToList<Estimate>();
            }
            // A blank entry with Id2 -1 goes in at index 0, so index 0 means "no estimate" to
            // IsEstimateSelected.
            Estimate item = new Estimate();
            item.Id2 = -1;
            item.Name = "";
            estimates.Insert(0, item);
            this.autoComboBoxEstimate_rp.LoadItems(Estimate.ToLookupRows(estimates));

            List<ScaleJob> jobs = (from u in ScaleJob.LoadAll(Program.SecondaryFlags)
                                   orderby u.Name
                                   select u).ToList<ScaleJob>();
            this.autoComboBoxJob_rp.LoadItems(ScaleJob.ToListItems(jobs));

            List<Insurance> insurances = (from u in Insurance.ListFromRecord(Program.SecondaryFlags)
                                          orderby u.Name
                                          select u).ToList<Insurance>();
            this.autoComboBoxInsurance_rp.LoadItems(Insurance.ToSelectItems(insurances));

            // Both combos start with nothing selected, so the user must pick or type an estimate
            // and a job before saving.
            this.autoComboBoxEstimate_rp.SelectedIndex = -1;
            this.autoComboBoxJob_rp.SelectedIndex = -1;

            this.labelStandard_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            this.labelName_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(7998), false);
            this.labelCode_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(26999), false);
            this.groupBoxOrder_rp.Text = Localizer.LookupTranslation(StringTable.Resolve(35388), false);
            this.labelRate_rp.Text = Localizer.Translate(StringTable.Resolve(34658), false);
            this.labelDiscount_rp.Text = Localizer.Translate(StringTable.Resolve(34352), false);
            this.labelInsurance_rp.Text = Localizer.Translate(StringTable.Resolve(35433), false);
            this.groupBoxCustomer_rp.Text = Localizer.Translate(StringTable.Resolve(35462), false);
            this.labelInsuranceName_rp.Text = Localizer.Translate(StringTable.Resolve(35505), false);
            this.labelTotal_rp.Text = Localizer.Translate(StringTable.Resolve(35540), false);

            // In offline mode a user picker is shown, headed by a blank User with Id2 -1;
            // ButtonSave_Click ignores index 0 and keeps the current user as owner.
            if (this.settings_rp.IsOfflineMode())
            {
                this.labelUser_rp.Visible = true;
                this.comboBoxUser_rp.Visible = true;
                List<User> users = SqliteBaseModel.FetchList<User>((DataAccessBase)Program.SecondaryFlags, StringTable.Resolve(35569), (Dictionary<string, string>)null);
                users.Insert(0, new User());
                users[0].Id2 = -1;
                users[0].LoginName = "";
                this.comboBoxUser_rp.DataSource = users;
                this.comboBoxUser_rp.ValueMember = StringTable.Resolve(31935);
                this.comboBoxUser_rp.DisplayMember = StringTable.Resolve(35668);
            }
            // The page code box is shown only when a sync is pending, and is prefilled from the
            // page record when there is one.
            if (this.settings_rp.IsSyncPending())
            {
                this.labelPageCode_rp.Visible = true;
                this.textBoxPageCode_rp.Visible = true;
                if (this.pageRecord_rp != null)
                {
                    this.textBoxPageCode_rp.Text = this.pageRecord_rp.Code;
                }
            }
            // Name and standard are prefilled from the page record; ButtonSave_Click copies them
            // onto the formula only when they are non-blank.
            if (this.pageRecord_rp != null)
            {
                this.textBoxName_rp.Text = this.pageRecord_rp.TableName;
                this.textBoxStandard_rp.Text = this.pageRecord_rp.Culture;
            }
            LoginForm2.CurrentUser.RegisterForm(this);
            // Sets the rate spinner's bounds and its value to the minimum; with no estimate
            // picked, the minimum is the settings counter or 0.
            this.UpdateRateLimits();
        }

        /// <summary>
        /// Links the job to an insurance through job.Rank. When nothing is selected but a code or
        /// name is typed, a new Insurance is inserted and linked only if it gets an Id2 above -1.
        /// When a list entry is selected, its Insurance is linked. With nothing selected and both
        /// texts empty, the job is left unchanged.
        /// </summary>
        private void SaveInsurance(ScaleJob job)
        {
            if (this.autoComboBoxInsurance_rp.SelectedIndex == -1)
            {
                if (this.autoComboBoxInsurance_rp.Text != "" || this.textBoxInsuranceName_rp.Text != "")
                {
                    Insurance insurance = new Insurance((DataAccessBase)Program.SecondaryFlags);
                    insurance.Code = this.autoComboBoxInsurance_rp.Text;
                    insurance.Name = this.textBoxInsuranceName_rp.Text;
                    insurance.Insert();
                    if (insurance.Id2 <= -1)
                    {
                        return;
                    }
                    job.Rank = insurance.Id2;
                    job.Save();
                    return;
                }
            }
            if (this.autoComboBoxInsurance_rp.SelectedIndex > -1)
            {
                ComboItem selected = this.autoComboBoxInsurance_rp.GetSelectedItem();
                if (selected.Index > -1)
                {
                    Insurance insurance = (Insurance)selected.Data;
                    if (insurance != null)
                    {
                        job.Rank = insurance.Id2;
                        job.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Parses the rate spinner's text. It fails when parsing fails and the minimum is positive,
        /// or when the parsed value is below the minimum. For example, with a minimum of 5, "3.00"
        /// fails, and "7.00" sets Rate to 7 and passes. A failed parse with a minimum of 0 leaves
        /// rate at 0, which passes.
        /// </summary>
        private bool ValidateRate()
        {
            double rate;
            if (!double.TryParse(this.numericUpDownRate_rp.Text, out rate) && this.minRate_rp > 0)
            {
                return false;
            }
            if (this.minRate_rp > rate)
            {
                return false;
            }
            this.estimate_rp.Rate = rate;
            return true;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // Both a job and an estimate name are required; the method returns silently when
            // either is empty.
            if (this.autoComboBoxJob_rp.Text == "" || this.autoComboBoxEstimate_rp.Text == "")
            {
                return;
            }
            if (!this.ValidateRate())
            {
                // The message ends with the current minimum, so the user sees the lowest rate
                // allowed.
                MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(32921), true) + StringTable.Resolve(2149) + this.minRate_rp.ToString(), Localizer.TranslateWithFallback(StringTable.Resolve(17105), false));
                return;
            }
            ScaleJob job = new ScaleJob((DataAccessBase)Program.SecondaryFlags);
            double total;
            // A typed job not in the list is looked up by name first. Only when that lookup fails
            // are a new RecordModel and a ScaleJob saved, with the job's Id set to the record's
            // Id2.
            if (this.autoComboBoxJob_rp.SelectedIndex < 0)
            {
                if (!job.LoadWhere(StringTable.Resolve(33024), this.autoComboBoxJob_rp.Text))
                {
                    RecordModel record = new RecordModel((DataAccessBase)Program.SecondaryFlags);
                    record.Name = this.autoComboBoxJob_rp.Text;
                    record.Save();
                    job.label = this.textBoxJobLabel_rp.Text;
                    job.Id = record.Id2;
                    job.Save();
                }
            }
            else
            {
                ComboItem selectedJob = this.autoComboBoxJob_rp.GetSelectedItem();
                job.LoadById(((ScaleJob)selectedJob.Data).Id2);
            }
            // Stops before anything else is written when no job row with a positive Id2 was found
            // or created.
            if (job.Id2 < 1)
            {
                return;
            }
            this.SaveInsurance(job);
            // The estimate is initialized with the user and table before it is loaded or filled,
            // so the fields set below are not overwritten by that step.
            this.estimate_rp.Initialize(LoginForm2.CurrentUser, this.dataTable_rp);
            // An existing estimate is loaded by the id in its combo item. A new one gets a Unix
            // timestamp string as its Reference.
            if (this.IsEstimateSelected())
            {
                ComboItem selectedEstimate = this.autoComboBoxEstimate_rp.GetSelectedItem();
                this.estimate_rp.LoadById(selectedEstimate.Data.ToString());
            }
            else
            {
                this.estimate_rp.Reference = DateHelper.GetUnixTimestampString();
            }
            // The owner defaults to the logged-in user. In offline mode, a picked user other than
            // the blank first entry replaces it.
            this.estimate_rp.OwnerId = LoginForm2.CurrentUser.Id2;
            if (this.settings_rp.IsOfflineMode())
            {
                if (this.comboBoxUser_rp.SelectedIndex > 0)
                {
                    User user = (User)this.comboBoxUser_rp.SelectedItem;
                    if (user != null)
                    {
                        this.estimate_rp.OwnerId = user.Id2;
                    }
                }
            }
            this.estimate_rp.Rate = (double)this.numericUpDownRate_rp.Value;
            this.estimate_rp.Discount = (double)this.numericUpDownDiscount_rp.Value;
            // A positive discount replaces the water content string passed to AddItem, e.g. a
            // discount of 2.5 becomes "2.5". isPowder_rp keeps the value set in the constructor.
            if (this.estimate_rp.Discount > 0.0)
            {
                this.waterContent_rp = this.estimate_rp.Discount.ToString();
            }
            this.estimate_rp.JobId = job.Id2;
            this.estimate_rp.Name = this.autoComboBoxEstimate_rp.Text;
            this.estimate_rp.Note = this.textBoxNote_rp.Text;
            this.estimate_rp.Shade = this.textBoxShade_rp.Text;
            this.estimate_rp.Color = this.textBoxColor_rp.Text;
            // Runs again after Rate was set from the spinner's Value; its return is not checked
            // here, and on success it sets Rate again from the parsed text.
            this.ValidateRate();
            this.estimate_rp.Batch = string.Join(StringTable.Resolve(33051), this.selectedItems_rp);
            // When the total text does not parse, Total is stored as 0.
            if (double.TryParse(this.textBoxTotal_rp.Text, out total))
            {
                this.estimate_rp.Total = total;
            }
            else
            {
                this.estimate_rp.Total = 0.0;
            }
            this.estimate_rp.Save();
            // Every step below runs only when the save produced a positive Id2; otherwise the form
            // stays open and Saved stays false.
            if (this.estimate_rp.Id2 > 0)
            {
                this.Saved = true;
                if (this.pageRecord_rp != null)
                {
                    this.pageRecord_rp.IsExternalPath();
                }
                // The title stays empty when there is no page record.
                string title = "";
                if (this.pageRecord_rp != null)
                {
                    title = PageRecord4.LookupValue(this.pageRecord_rp.Path, this.pageRecord_rp.Visibility, this.FilePath, this.isDensity_rp);
                }
                if (this.settings_rp.IsSyncPending() && this.pageRecord_rp != null)
                {
                    this.pageRecord_rp.Code = this.textBoxPageCode_rp.Text;
                }
                Formula formula = this.estimate_rp.AddItem(this.status_rp, this.density_rp, this.pageRecord_rp, title, this.FilePath, this.waterContent_rp, this.gasline_rp, this.textBoxRemark_rp.Text, this.isPowder_rp);
                // Each override applies only when the trimmed text is non-blank, and the untrimmed
                // text is stored; blank boxes keep what AddItem set.
                if (this.textBoxName_rp.Text.Trim() != "")
                {
                    formula.PigmentName = this.textBoxName_rp.Text;
                }
                if (this.textBoxCode_rp.Text.Trim() != "")
                {
                    formula.Code = this.textBoxCode_rp.Text;
                }
                if (this.textBoxStandard_rp.Text.Trim() != "")
                {
                    formula.PigmentStandard = this.textBoxStandard_rp.Text;
                }
                formula.Update();
                // The form is closed before the export runs and before the confirmation message
                // appears.
                Close();
                Estimate.ExportToFile(this.estimate_rp, true);
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(32131), false), Localizer.LookupTranslation(StringTable.Resolve(29834), false));
            }
        }

        /// <summary>
        /// Index above 0 is a real estimate. Index below 0 is none. At index 0, blank item text
        /// means none; otherwise the item is cast to Estimate and counts only with Id2 above 0. For
        /// example, the blank entry the constructor inserts has empty text, so it returns false.
        /// </summary>
        private bool IsEstimateSelected()
        {
            if (this.autoComboBoxEstimate_rp.SelectedIndex > 0)
            {
                return true;
            }
            if (this.autoComboBoxEstimate_rp.SelectedIndex < 0)
            {
                return false;
            }
            if (this.autoComboBoxEstimate_rp.SelectedItem.ToString().Trim() == "")
            {
                return false;
            }
            Estimate selected = (Estimate)this.autoComboBoxEstimate_rp.SelectedItem;
            if (selected != null && selected.Id2 > 0)
            {
                return true;
            }
            return false;
        }

        private void AutoComboBoxJob_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change first resets the label and insurance fields to empty and editable, so a
            // previous job's values never carry over.
            this.autoComboBoxJob_rp.Enabled = true;
            this.textBoxJobLabel_rp.Enabled = true;
            this.textBoxJobLabel_rp.Text = "";
            this.autoComboBoxInsurance_rp.SelectedIndex = -1;
            this.textBoxInsuranceName_rp.Text = "";
            this.autoComboBoxInsurance_rp.Enabled = true;
            this.textBoxInsuranceName_rp.Enabled = true;
            // Only indexes above 0 load a job. Its label is shown read-only, and when it has an
            // insurance both insurance fields are filled and locked.
            if (this.autoComboBoxJob_rp.SelectedIndex > 0)
            {
                ComboItem selected = this.autoComboBoxJob_rp.GetSelectedItem();
                if (selected.Index > -1)
                {
                    ScaleJob job = (ScaleJob)selected.Data;
                    this.textBoxJobLabel_rp.Text = job.label;
                    this.textBoxJobLabel_rp.Enabled = false;
                    Insurance insurance = job.GetInsurance();
                    if (insurance != null)
                    {
                        this.autoComboBoxInsurance_rp.Enabled = false;
                        this.textBoxInsuranceName_rp.Enabled = false;
                        this.autoComboBoxInsurance_rp.SelectedItem = insurance;
                        this.textBoxInsuranceName_rp.Text = insurance.Name;
                        // The insurance list is searched from index 1 for the entry whose
                        // Insurance Id2 equals job.Rank; the foreach over Items serves only as a
                        // loop bound.
                        int index = 1;
                        foreach (string entry in this.autoComboBoxInsurance_rp.Items)
                        {
                            ComboItem item = this.autoComboBoxInsurance_rp.GetItemAt(index);
                            if (item != null && item.Index > -1 && ((Insurance)item.Data).Id2 == job.Rank)
                            {
                                this.autoComboBoxInsurance_rp.SelectedIndex = index;
                                break;
                            }
                            index++;
                        }
                    }
                }
            }
            // Whenever any insurance entry ends up selected, its name box stays read-only.
            if (this.autoComboBoxInsurance_rp.SelectedIndex > -1)
            {
                this.textBoxInsuranceName_rp.Enabled = false;
            }
        }

        private void AutoComboBoxEstimate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label box is editable only when no existing estimate is picked.
            bool selectedEstimate = this.IsEstimateSelected();
            this.autoComboBoxJob_rp.Enabled = true;
            this.textBoxJobLabel_rp.Enabled = !selectedEstimate;
            if (selectedEstimate)
            {
                ScaleJob job = new ScaleJob((DataAccessBase)Program.SecondaryFlags);
                ComboItem selected = this.autoComboBoxEstimate_rp.GetSelectedItem();
                this.currentEstimate_rp = new Estimate((DataAccessBase)Program.SecondaryFlags);
                // The estimate is reloaded by its id into currentEstimate_rp, so later rate limits
                // and batch come from the stored row.
                this.currentEstimate_rp.LoadById(selected.Data.ToString());
                this.textBoxNote_rp.Text = this.currentEstimate_rp.Note;
                this.textBoxColor_rp.Text = this.currentEstimate_rp.Color;
                this.textBoxShade_rp.Text = this.currentEstimate_rp.Shade;
                int userIndex = 0;
                // Selects the user whose Id2 matches the estimate's owner. When the user picker
                // was never filled, as outside offline mode, it has no items and nothing is
                // selected.
                foreach (User user in this.comboBoxUser_rp.Items)
                {
                    if (user.Id2 == this.currentEstimate_rp.OwnerId)
                    {
                        this.comboBoxUser_rp.SelectedIndex = userIndex;
                        break;
                    }
                    userIndex++;
                }
                job.LoadWhere(StringTable.Resolve(2175), this.currentEstimate_rp.JobId.ToString());
                this.textBoxJobLabel_rp.Text = job.label;
                // Searches the job combo from index 1 for the estimate's job by Id2. Setting
                // SelectedIndex here can raise the job combo's handler, which fills the label and
                // insurance again.
                int jobIndex = 1;
                foreach (string entry in this.autoComboBoxJob_rp.Items)
                {
                    ComboItem item = this.autoComboBoxJob_rp.GetItemAt(jobIndex);
                    if (item != null && item.Index > -1 && ((ScaleJob)item.Data).Id2 == job.Id2)
                    {
                        this.autoComboBoxJob_rp.SelectedIndex = jobIndex;
                        break;
                    }
                    jobIndex++;
                }
                // When the estimate's job is not in the list, an error is shown and the estimate
                // selection is cleared; the early return skips LoadBatch and UpdateRateLimits for
                // this call.
                if (this.autoComboBoxJob_rp.SelectedIndex < 0)
                {
                    MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(33054), false), Localizer.LookupTranslation(StringTable.Resolve(33151), false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.autoComboBoxEstimate_rp.SelectedIndex = -1;
                    return;
                }
                // The job combo is locked so the saved estimate keeps the job it already belongs
                // to.
                this.autoComboBoxJob_rp.Enabled = false;
            }
            else
            {
                this.currentEstimate_rp = null;
                this.textBoxJobLabel_rp.Text = "";
                this.textBoxRemark_rp.Text = "";
                this.autoComboBoxJob_rp.SelectedIndex = -1;
            }
            // A null estimate or a null batch clears the selection and unlocks the spinners.
            this.LoadBatch(this.currentEstimate_rp);
            // Must run after currentEstimate_rp is set, because the picked estimate's rate raises
            // the minimum.
            this.UpdateRateLimits();
        }

        private void UpdateRateLimits()
        {
            // The minimum comes from the settings counter or 0, and the maximum from the settings
            // limit or int.MaxValue.
            this.minRate_rp = this.settings_rp.GetCounter().HasValue ? this.settings_rp.GetCounter().Value : 0;
            this.maxRate_rp = !this.settings_rp.GetLimit().HasValue ? int.MaxValue : this.settings_rp.GetLimit().Value;
            if (this.currentEstimate_rp != null)
            {
                // A picked estimate raises the minimum to its rate truncated to int, e.g. counter
                // 2 and rate 5.7 give 5. Its discount is copied into the discount spinner, which
                // keeps the 0–100 default range, so values outside it throw.
                if (this.minRate_rp < this.currentEstimate_rp.Rate)
                {
                    this.minRate_rp = (int)this.currentEstimate_rp.Rate;
                }
                this.numericUpDownDiscount_rp.Value = (decimal)this.currentEstimate_rp.Discount;
            }
            this.numericUpDownRate_rp.Minimum = this.minRate_rp;
            this.numericUpDownRate_rp.Maximum = this.maxRate_rp;
            // The rate value always ends at the minimum, including when a batch was applied just
            // before.
            this.numericUpDownRate_rp.Value = this.minRate_rp;
        }

        private void AutoComboBoxInsurance_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves the name box as it is.
            if (this.autoComboBoxInsurance_rp.SelectedIndex == -1)
            {
                return;
            }
            ComboItem selected = this.autoComboBoxInsurance_rp.GetSelectedItem();
            if (selected.Index > -1)
            {
                Insurance insurance = (Insurance)selected.Data;
                if (insurance != null)
                {
                    this.textBoxInsuranceName_rp.Text = insurance.Name;
                    this.textBoxInsuranceName_rp.Enabled = false;
                }
            }
        }

        private void ScaleJobEditor_Load(object sender, EventArgs e)
        {
        }

        private void AutoComboBoxEstimate_Click(object sender, EventArgs e)
        {
        }

        private void AutoComboBoxEstimate_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void AutoComboBoxJob_Click(object sender, EventArgs e)
        {
        }

        private void AutoComboBoxJob_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Used by ButtonSelect_Click; returns false when the item count falls outside the rate
        /// spinner's range.
        /// </summary>
        internal bool SetItems(List<string> selectedItems)
        {
            return this.ApplySelectedItems(selectedItems);
        }

        private void ButtonSelect_Click(object sender, EventArgs e)
        {
            // Runs only after the user answers Yes to the confirmation. The grid values come from
            // DefaultPath, or from FilePath when DefaultPath is empty.
            if (MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(33174), true), Localizer.TranslateWithFallback(StringTable.Resolve(17055), true), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                string path = this.DefaultPath;
                if (path == "")
                {
                    path = this.FilePath;
                }
                SelectionForm selectionForm = new SelectionForm(this.currentEstimate_rp, this.selectedItems_rp);
                selectionForm.SetWeights(GridExporter.GetNumericValues(path, this.gateway_rp));
                selectionForm.ShowSelection();
                // The dialog is modal. Its selectedItems are applied however it was closed.
                selectionForm.ShowDialog();
                this.SetItems(selectionForm.selectedItems);
            }
        }

        /// <summary>
        /// A null estimate or a null Batch both clear the selection through the empty string.
        /// </summary>
        private void LoadBatch(Estimate estimate)
        {
            if (estimate == null)
            {
                this.LoadBatch("");
                return;
            }
            if (estimate.Batch == null)
            {
                this.LoadBatch("");
                return;
            }
            this.LoadBatch(estimate.Batch);
        }

        private void LoadBatch(string batch)
        {
            List<string> items = new List<string>();
            if (batch != null)
            {
                // Splits on commas and drops empty entries, e.g. "a,,b" gives ["a","b"], and ""
                // gives an empty list, which resets the spinners.
                items = batch.Split(new char[] { ',' }).ToList<string>();
                items.RemoveAll(item => item == "");
            }
            this.ApplySelectedItems(items);
        }

        /// <summary>
        /// Non-empty lists are summed: each item has one token removed and is split on another. A
        /// single part counts 1, and otherwise the second part is parsed, with a failed parse
        /// counting 0. For example, items with no separator, "2" and "x" sum to 1+2+0=3.
        /// </summary>
        private bool ApplySelectedItems(List<string> selectedItems)
        {
            if (selectedItems != null)
            {
                if (selectedItems.Count > 0)
                {
                    double total = 0.0;
                    foreach (string item in selectedItems)
                    {
                        string[] parts = item.Replace(StringTable.Resolve(33392), "").Split(new string[] { StringTable.Resolve(33411) }, StringSplitOptions.None);
                        double value = 0.0;
                        if (parts.Length == 1)
                        {
                            value = 1.0;
                        }
                        else
                        {
                            double.TryParse(parts[1], out value);
                        }
                        total += value;
                    }
                    // A count outside the rate spinner's range shows a message, clamps the rate to
                    // that bound and returns false, leaving the stored selection unchanged.
                    if (selectedItems.Count > this.numericUpDownRate_rp.Maximum)
                    {
                        MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(33422), true), Localizer.TranslateWithFallback(StringTable.Resolve(33560), true));
                        this.numericUpDownRate_rp.Value = this.numericUpDownRate_rp.Maximum;
                        return false;
                    }
                    if (selectedItems.Count < this.numericUpDownRate_rp.Minimum)
                    {
                        MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(33583), true), Localizer.TranslateWithFallback(StringTable.Resolve(33560), false));
                        this.numericUpDownRate_rp.Value = this.numericUpDownRate_rp.Minimum;
                        return false;
                    }
                    // The discount spinner keeps its default 0–100 range, so a total above 100
                    // throws when assigned.
                    this.numericUpDownDiscount_rp.Value = (decimal)total;
                    this.numericUpDownRate_rp.Value = selectedItems.Count;
                    this.selectedItems_rp = selectedItems;
                    // Both spinners lock while a selection is applied, so the rate stays the item
                    // count and the discount stays the sum.
                    this.numericUpDownRate_rp.Enabled = false;
                    this.numericUpDownDiscount_rp.Enabled = false;
                    return true;
                }
            }
            // Null or empty input unlocks the spinners, clears the stored selection and resets the
            // rate to its minimum.
            this.numericUpDownDiscount_rp.Enabled = true;
            this.numericUpDownRate_rp.Enabled = true;
            this.selectedItems_rp = new List<string>();
            this.numericUpDownRate_rp.Value = this.numericUpDownRate_rp.Minimum;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components_rp != null)
                {
                    this.components_rp.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, sizes and places them, and wires the event handlers. The user
        /// picker and the page code label and box start hidden; the constructor shows them
        /// depending on the settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSave_rp = new Button();
            this.labelJob_rp = new Label();
            this.labelEstimate_rp = new Label();
            this.groupBoxJob_rp = new GroupBox();
            this.textBoxJobLabel_rp = new TextBox();
            this.labelJobLabel_rp = new Label();
            this.labelInsurance_rp = new Label();
            this.groupBoxEstimate_rp = new GroupBox();
            this.textBoxPageCode_rp = new TextBox();
            this.labelPageCode_rp = new Label();
            this.textBoxCode_rp = new TextBox();
            this.labelCode_rp = new Label();
            this.textBoxStandard_rp = new TextBox();
            this.labelStandard_rp = new Label();
            this.textBoxName_rp = new TextBox();
            this.labelName_rp = new Label();
            this.textBoxRemark_rp = new TextBox();
            this.labelRemark_rp = new Label();
            this.groupBoxOrder_rp = new GroupBox();
            this.numericUpDownDiscount_rp = new NumericUpDown();
            this.labelDiscount_rp = new Label();
            this.numericUpDownRate_rp = new NumericUpDown();
            this.buttonSelect_rp = new Button();
            this.labelUser_rp = new Label();
            this.labelRate_rp = new Label();
            this.groupBoxCustomer_rp = new GroupBox();
            this.textBoxInsuranceName_rp = new TextBox();
            this.textBoxShade_rp = new TextBox();
            this.labelInsuranceName_rp = new Label();
            this.labelShade_rp = new Label();
            this.textBoxColor_rp = new TextBox();
            this.labelColor_rp = new Label();
            this.textBoxNote_rp = new TextBox();
            this.labelNote_rp = new Label();
            this.autoComboBoxInsurance_rp = new ColorComboBox();
            this.comboBoxUser_rp = new ColorComboBox();
            this.autoComboBoxEstimate_rp = new ColorComboBox();
            this.autoComboBoxJob_rp = new ColorComboBox();
            this.textBoxTotal_rp = new TextBox();
            this.labelTotal_rp = new Label();
            this.groupBoxJob_rp.SuspendLayout();
            this.groupBoxEstimate_rp.SuspendLayout();
            this.groupBoxOrder_rp.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownDiscount_rp).BeginInit();
            ((ISupportInitialize)this.numericUpDownRate_rp).BeginInit();
            this.groupBoxCustomer_rp.SuspendLayout();
            this.SuspendLayout();
            // buttonSave_rp
            this.buttonSave_rp.BackgroundImageLayout = ImageLayout.Center;
            this.buttonSave_rp.Cursor = Cursors.Hand;
            this.buttonSave_rp.Location = new Point(749, 487);
            this.buttonSave_rp.Name = StringTable.Resolve(32419);
            this.buttonSave_rp.Size = new Size(71, 65);
            this.buttonSave_rp.TabIndex = 50;
            this.buttonSave_rp.Text = StringTable.Resolve(32448);
            this.buttonSave_rp.UseVisualStyleBackColor = true;
            this.buttonSave_rp.Click += new EventHandler(this.ButtonSave_Click);
            // labelJob_rp
            this.labelJob_rp.AutoSize = true;
            this.labelJob_rp.Location = new Point(9, 29);
            this.labelJob_rp.Name = StringTable.Resolve(32377);
            this.labelJob_rp.Size = new Size(38, 14);
            this.labelJob_rp.TabIndex = 1;
            this.labelJob_rp.Text = StringTable.Resolve(30507);
            // labelEstimate_rp
            this.labelEstimate_rp.AutoSize = true;
            this.labelEstimate_rp.Location = new Point(9, 24);
            this.labelEstimate_rp.Name = StringTable.Resolve(33723);
            this.labelEstimate_rp.Size = new Size(26, 14);
            this.labelEstimate_rp.TabIndex = 2;
            this.labelEstimate_rp.Text = StringTable.Resolve(32199);
            // groupBoxJob_rp
            this.groupBoxJob_rp.Controls.Add(this.textBoxJobLabel_rp);
            this.groupBoxJob_rp.Controls.Add(this.autoComboBoxJob_rp);
            this.groupBoxJob_rp.Controls.Add(this.labelJobLabel_rp);
            this.groupBoxJob_rp.Controls.Add(this.labelJob_rp);
            this.groupBoxJob_rp.Location = new Point(12, 333);
            this.groupBoxJob_rp.Name = StringTable.Resolve(33750);
            this.groupBoxJob_rp.Size = new Size(423, 125);
            this.groupBoxJob_rp.TabIndex = 1;
            this.groupBoxJob_rp.TabStop = false;
            this.groupBoxJob_rp.Text = StringTable.Resolve(33803);
            // textBoxJobLabel_rp
            this.textBoxJobLabel_rp.Location = new Point(138, 62);
            this.textBoxJobLabel_rp.Name = StringTable.Resolve(33844);
            this.textBoxJobLabel_rp.Size = new Size(260, 22);
            this.textBoxJobLabel_rp.TabIndex = 6;
            // labelJobLabel_rp
            this.labelJobLabel_rp.AutoSize = true;
            this.labelJobLabel_rp.Location = new Point(9, 66);
            this.labelJobLabel_rp.Name = StringTable.Resolve(31358);
            this.labelJobLabel_rp.Size = new Size(81, 14);
            this.labelJobLabel_rp.TabIndex = 2;
            this.labelJobLabel_rp.Text = StringTable.Resolve(33877);
            // labelInsurance_rp
            this.labelInsurance_rp.AutoSize = true;
            this.labelInsurance_rp.Location = new Point(12, 159);
            this.labelInsurance_rp.Name = StringTable.Resolve(33902);
            this.labelInsurance_rp.Size = new Size(60, 14);
            this.labelInsurance_rp.TabIndex = 7;
            this.labelInsurance_rp.Text = StringTable.Resolve(31609);
            // groupBoxEstimate_rp
            this.groupBoxEstimate_rp.Controls.Add(this.textBoxPageCode_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelPageCode_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.textBoxCode_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelCode_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.textBoxStandard_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelStandard_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.textBoxName_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelName_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.textBoxRemark_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelRemark_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.autoComboBoxEstimate_rp);
            this.groupBoxEstimate_rp.Controls.Add(this.labelEstimate_rp);
            this.groupBoxEstimate_rp.Location = new Point(12, 12);
            this.groupBoxEstimate_rp.Name = StringTable.Resolve(33939);
            this.groupBoxEstimate_rp.Size = new Size(423, 302);
            this.groupBoxEstimate_rp.TabIndex = 0;
            this.groupBoxEstimate_rp.TabStop = false;
            this.groupBoxEstimate_rp.Text = StringTable.Resolve(32199);
            // textBoxPageCode_rp
            this.textBoxPageCode_rp.Location = new Point(138, 265);
            this.textBoxPageCode_rp.Name = StringTable.Resolve(33958);
            this.textBoxPageCode_rp.Size = new Size(260, 22);
            this.textBoxPageCode_rp.TabIndex = 9;
            this.textBoxPageCode_rp.Visible = false;
            // labelPageCode_rp
            this.labelPageCode_rp.AutoSize = true;
            this.labelPageCode_rp.Location = new Point(9, 269);
            this.labelPageCode_rp.Name = StringTable.Resolve(34009);
            this.labelPageCode_rp.Size = new Size(83, 14);
            this.labelPageCode_rp.TabIndex = 10;
            this.labelPageCode_rp.Text = StringTable.Resolve(34060);
            this.labelPageCode_rp.Visible = false;
            // textBoxCode_rp
            this.textBoxCode_rp.Location = new Point(138, 140);
            this.textBoxCode_rp.Name = StringTable.Resolve(31420);
            this.textBoxCode_rp.Size = new Size(260, 22);
            this.textBoxCode_rp.TabIndex = 3;
            // labelCode_rp
            this.labelCode_rp.AutoSize = true;
            this.labelCode_rp.Location = new Point(9, 144);
            this.labelCode_rp.Name = StringTable.Resolve(31439);
            this.labelCode_rp.Size = new Size(39, 14);
            this.labelCode_rp.TabIndex = 8;
            this.labelCode_rp.Text = StringTable.Resolve(31458);
            // textBoxStandard_rp
            this.textBoxStandard_rp.Location = new Point(138, 98);
            this.textBoxStandard_rp.Name = StringTable.Resolve(34085);
            this.textBoxStandard_rp.Size = new Size(260, 22);
            this.textBoxStandard_rp.TabIndex = 2;
            // labelStandard_rp
            this.labelStandard_rp.AutoSize = true;
            this.labelStandard_rp.Location = new Point(9, 102);
            this.labelStandard_rp.Name = StringTable.Resolve(16479);
            this.labelStandard_rp.Size = new Size(35, 14);
            this.labelStandard_rp.TabIndex = 6;
            this.labelStandard_rp.Text = StringTable.Resolve(22578);
            // textBoxName_rp
            this.textBoxName_rp.Location = new Point(138, 58);
            this.textBoxName_rp.Name = StringTable.Resolve(31469);
            this.textBoxName_rp.Size = new Size(260, 22);
            this.textBoxName_rp.TabIndex = 1;
            // labelName_rp
            this.labelName_rp.AutoSize = true;
            this.labelName_rp.Location = new Point(9, 62);
            this.labelName_rp.Name = StringTable.Resolve(31486);
            this.labelName_rp.Size = new Size(35, 14);
            this.labelName_rp.TabIndex = 4;
            this.labelName_rp.Text = StringTable.Resolve(34102);
            // textBoxRemark_rp
            this.textBoxRemark_rp.Location = new Point(138, 182);
            this.textBoxRemark_rp.Multiline = true;
            this.textBoxRemark_rp.Name = StringTable.Resolve(34111);
            this.textBoxRemark_rp.Size = new Size(260, 68);
            this.textBoxRemark_rp.TabIndex = 4;
            // labelRemark_rp
            this.labelRemark_rp.AutoSize = true;
            this.labelRemark_rp.Location = new Point(9, 182);
            this.labelRemark_rp.Name = StringTable.Resolve(22407);
            this.labelRemark_rp.Size = new Size(65, 14);
            this.labelRemark_rp.TabIndex = 3;
            this.labelRemark_rp.Text = StringTable.Resolve(22432);
            // groupBoxOrder_rp
            this.groupBoxOrder_rp.Controls.Add(this.numericUpDownDiscount_rp);
            this.groupBoxOrder_rp.Controls.Add(this.labelDiscount_rp);
            this.groupBoxOrder_rp.Controls.Add(this.numericUpDownRate_rp);
            this.groupBoxOrder_rp.Controls.Add(this.buttonSelect_rp);
            this.groupBoxOrder_rp.Controls.Add(this.comboBoxUser_rp);
            this.groupBoxOrder_rp.Controls.Add(this.labelUser_rp);
            this.groupBoxOrder_rp.Controls.Add(this.labelRate_rp);
            this.groupBoxOrder_rp.Location = new Point(454, 13);
            this.groupBoxOrder_rp.Name = StringTable.Resolve(34152);
            this.groupBoxOrder_rp.Size = new Size(366, 175);
            this.groupBoxOrder_rp.TabIndex = 7;
            this.groupBoxOrder_rp.TabStop = false;
            this.groupBoxOrder_rp.Text = StringTable.Resolve(34209);
            // numericUpDownDiscount_rp
            this.numericUpDownDiscount_rp.DecimalPlaces = 2;
            this.numericUpDownDiscount_rp.Location = new Point(218, 78);
            this.numericUpDownDiscount_rp.Name = StringTable.Resolve(34254);
            this.numericUpDownDiscount_rp.Size = new Size(61, 22);
            this.numericUpDownDiscount_rp.TabIndex = 15;
            // labelDiscount_rp
            this.labelDiscount_rp.AutoSize = true;
            this.labelDiscount_rp.Location = new Point(12, 82);
            this.labelDiscount_rp.Name = StringTable.Resolve(34303);
            this.labelDiscount_rp.Size = new Size(149, 14);
            this.labelDiscount_rp.TabIndex = 14;
            this.labelDiscount_rp.Text = StringTable.Resolve(34352);
            // numericUpDownRate_rp
            this.numericUpDownRate_rp.DecimalPlaces = 2;
            this.numericUpDownRate_rp.Location = new Point(218, 31);
            this.numericUpDownRate_rp.Name = StringTable.Resolve(34401);
            this.numericUpDownRate_rp.Size = new Size(61, 22);
            this.numericUpDownRate_rp.TabIndex = 13;
            // buttonSelect_rp
            this.buttonSelect_rp.Cursor = Cursors.Hand;
            this.buttonSelect_rp.FlatStyle = FlatStyle.Flat;
            this.buttonSelect_rp.Image = Resources2.car_icon_small;
            this.buttonSelect_rp.Location = new Point(295, 31);
            this.buttonSelect_rp.Name = StringTable.Resolve(34458);
            this.buttonSelect_rp.Size = new Size(65, 26);
            this.buttonSelect_rp.TabIndex = 12;
            this.buttonSelect_rp.UseVisualStyleBackColor = true;
            this.buttonSelect_rp.Click += new EventHandler(this.ButtonSelect_Click);
            // labelUser_rp
            this.labelUser_rp.AutoSize = true;
            this.labelUser_rp.Location = new Point(12, 129);
            this.labelUser_rp.Name = StringTable.Resolve(34507);
            this.labelUser_rp.Size = new Size(130, 14);
            this.labelUser_rp.TabIndex = 10;
            this.labelUser_rp.Text = StringTable.Resolve(34558);
            this.labelUser_rp.Visible = false;
            // labelRate_rp
            this.labelRate_rp.AutoSize = true;
            this.labelRate_rp.Location = new Point(12, 35);
            this.labelRate_rp.Name = StringTable.Resolve(34601);
            this.labelRate_rp.Size = new Size(151, 14);
            this.labelRate_rp.TabIndex = 1;
            this.labelRate_rp.Text = StringTable.Resolve(34658);
            // groupBoxCustomer_rp
            this.groupBoxCustomer_rp.Controls.Add(this.textBoxTotal_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelTotal_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.autoComboBoxInsurance_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.textBoxInsuranceName_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.textBoxShade_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelInsuranceName_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelShade_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelInsurance_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.textBoxColor_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelColor_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.textBoxNote_rp);
            this.groupBoxCustomer_rp.Controls.Add(this.labelNote_rp);
            this.groupBoxCustomer_rp.Location = new Point(454, 194);
            this.groupBoxCustomer_rp.Name = StringTable.Resolve(34707);
            this.groupBoxCustomer_rp.Size = new Size(366, 277);
            this.groupBoxCustomer_rp.TabIndex = 10;
            this.groupBoxCustomer_rp.TabStop = false;
            this.groupBoxCustomer_rp.Text = StringTable.Resolve(34762);
            // textBoxInsuranceName_rp
            this.textBoxInsuranceName_rp.Location = new Point(218, 202);
            this.textBoxInsuranceName_rp.Name = StringTable.Resolve(34805);
            this.textBoxInsuranceName_rp.Size = new Size(142, 22);
            this.textBoxInsuranceName_rp.TabIndex = 10;
            // textBoxShade_rp
            this.textBoxShade_rp.Location = new Point(218, 118);
            this.textBoxShade_rp.Name = StringTable.Resolve(34868);
            this.textBoxShade_rp.Size = new Size(142, 22);
            this.textBoxShade_rp.TabIndex = 12;
            // labelInsuranceName_rp
            this.labelInsuranceName_rp.AutoSize = true;
            this.labelInsuranceName_rp.Location = new Point(12, 202);
            this.labelInsuranceName_rp.Name = StringTable.Resolve(34897);
            this.labelInsuranceName_rp.Size = new Size(64, 14);
            this.labelInsuranceName_rp.TabIndex = 9;
            this.labelInsuranceName_rp.Text = StringTable.Resolve(34960);
            // labelShade_rp
            this.labelShade_rp.AutoSize = true;
            this.labelShade_rp.Location = new Point(12, 121);
            this.labelShade_rp.Name = StringTable.Resolve(6184);
            this.labelShade_rp.Size = new Size(33, 14);
            this.labelShade_rp.TabIndex = 13;
            this.labelShade_rp.Text = StringTable.Resolve(8593);
            // textBoxColor_rp
            this.textBoxColor_rp.Location = new Point(218, 78);
            this.textBoxColor_rp.Name = StringTable.Resolve(34979);
            this.textBoxColor_rp.Size = new Size(142, 22);
            this.textBoxColor_rp.TabIndex = 10;
            // labelColor_rp
            this.labelColor_rp.AutoSize = true;
            this.labelColor_rp.Location = new Point(12, 81);
            this.labelColor_rp.Name = StringTable.Resolve(2009);
            this.labelColor_rp.Size = new Size(53, 14);
            this.labelColor_rp.TabIndex = 11;
            this.labelColor_rp.Text = StringTable.Resolve(35016);
            // textBoxNote_rp
            this.textBoxNote_rp.Location = new Point(218, 39);
            this.textBoxNote_rp.Name = StringTable.Resolve(35033);
            this.textBoxNote_rp.Size = new Size(142, 22);
            this.textBoxNote_rp.TabIndex = 9;
            // labelNote_rp
            this.labelNote_rp.AutoSize = true;
            this.labelNote_rp.Location = new Point(12, 42);
            this.labelNote_rp.Name = StringTable.Resolve(2688);
            this.labelNote_rp.Size = new Size(81, 14);
            this.labelNote_rp.TabIndex = 9;
            this.labelNote_rp.Text = StringTable.Resolve(35066);
            // autoComboBoxInsurance_rp
            this.autoComboBoxInsurance_rp.FormattingEnabled = true;
            this.autoComboBoxInsurance_rp.Location = new Point(218, 159);
            this.autoComboBoxInsurance_rp.MaxDropDownItems = 5;
            this.autoComboBoxInsurance_rp.Name = StringTable.Resolve(35091);
            this.autoComboBoxInsurance_rp.Size = new Size(142, 22);
            this.autoComboBoxInsurance_rp.TabIndex = 7;
            this.autoComboBoxInsurance_rp.SelectedIndexChanged += new EventHandler(this.AutoComboBoxInsurance_SelectedIndexChanged);
            // comboBoxUser_rp
            this.comboBoxUser_rp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUser_rp.FormattingEnabled = true;
            this.comboBoxUser_rp.Location = new Point(218, 126);
            this.comboBoxUser_rp.Name = StringTable.Resolve(35126);
            this.comboBoxUser_rp.Size = new Size(142, 22);
            this.comboBoxUser_rp.TabIndex = 9;
            this.comboBoxUser_rp.Visible = false;
            // autoComboBoxEstimate_rp
            this.autoComboBoxEstimate_rp.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.autoComboBoxEstimate_rp.FormattingEnabled = true;
            this.autoComboBoxEstimate_rp.Location = new Point(138, 21);
            this.autoComboBoxEstimate_rp.Name = StringTable.Resolve(35175);
            this.autoComboBoxEstimate_rp.Size = new Size(260, 22);
            this.autoComboBoxEstimate_rp.TabIndex = 0;
            this.autoComboBoxEstimate_rp.SelectedIndexChanged += new EventHandler(this.AutoComboBoxEstimate_SelectedIndexChanged);
            this.autoComboBoxEstimate_rp.Click += new EventHandler(this.AutoComboBoxEstimate_Click);
            this.autoComboBoxEstimate_rp.KeyPress += new KeyPressEventHandler(this.AutoComboBoxEstimate_KeyPress);
            // autoComboBoxJob_rp
            this.autoComboBoxJob_rp.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.autoComboBoxJob_rp.FormattingEnabled = true;
            this.autoComboBoxJob_rp.Location = new Point(138, 26);
            this.autoComboBoxJob_rp.MaxDropDownItems = 5;
            this.autoComboBoxJob_rp.Name = StringTable.Resolve(35210);
            this.autoComboBoxJob_rp.Size = new Size(260, 22);
            this.autoComboBoxJob_rp.TabIndex = 1;
            this.autoComboBoxJob_rp.SelectedIndexChanged += new EventHandler(this.AutoComboBoxJob_SelectedIndexChanged);
            this.autoComboBoxJob_rp.Click += new EventHandler(this.AutoComboBoxJob_Click);
            this.autoComboBoxJob_rp.KeyPress += new KeyPressEventHandler(this.AutoComboBoxJob_KeyPress);
            // textBoxTotal_rp
            this.textBoxTotal_rp.Location = new Point(218, 241);
            this.textBoxTotal_rp.Name = StringTable.Resolve(35243);
            this.textBoxTotal_rp.Size = new Size(142, 22);
            this.textBoxTotal_rp.TabIndex = 15;
            // labelTotal_rp
            this.labelTotal_rp.AutoSize = true;
            this.labelTotal_rp.Location = new Point(12, 241);
            this.labelTotal_rp.Name = StringTable.Resolve(35280);
            this.labelTotal_rp.Size = new Size(88, 14);
            this.labelTotal_rp.TabIndex = 14;
            this.labelTotal_rp.Text = StringTable.Resolve(35317);
            // ScaleJobEditor
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(832, 564);
            this.Controls.Add(this.groupBoxCustomer_rp);
            this.Controls.Add(this.groupBoxOrder_rp);
            this.Controls.Add(this.groupBoxEstimate_rp);
            this.Controls.Add(this.buttonSave_rp);
            this.Controls.Add(this.groupBoxJob_rp);
            this.Font = new Font(StringTable.Resolve(335), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(35346);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(35346);
            this.Load += new EventHandler(this.ScaleJobEditor_Load);
            this.groupBoxJob_rp.ResumeLayout(false);
            this.groupBoxJob_rp.PerformLayout();
            this.groupBoxEstimate_rp.ResumeLayout(false);
            this.groupBoxEstimate_rp.PerformLayout();
            this.groupBoxOrder_rp.ResumeLayout(false);
            this.groupBoxOrder_rp.PerformLayout();
            ((ISupportInitialize)this.numericUpDownDiscount_rp).EndInit();
            ((ISupportInitialize)this.numericUpDownRate_rp).EndInit();
            this.groupBoxCustomer_rp.ResumeLayout(false);
            this.groupBoxCustomer_rp.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
