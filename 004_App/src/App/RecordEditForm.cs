/*
 * Edits one record of a scale job. The constructor builds a ScaleJob from the job and record ids,
 * localizes the labels and binds the insurance list to the combo box. RecordEditForm_Load then
 * reads an existing record back into the fields. Save updates that record, or inserts a new one
 * when recordId is empty, and closes the form. Pressing Enter in the register, mobile or kilometer
 * box runs the same save. The combo box is bound in the constructor, before Load runs, because
 * Load searches its items to reselect the stored insurance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using RallaFen.Model.ScaleJobs;

namespace App
{
    partial class RecordEditForm : Form
    {
        string jobId;
        ScaleJob job;
        
        /// <summary>
        /// An empty recordId means the form creates a new record; any other value must be an
        /// integer string, because the Load handler parses it with int.Parse.
        /// </summary>
        internal RecordEditForm(string jobId, string recordId = "")
        {
            this.recordId = recordId;
            this.jobId = jobId;

            this.job = new ScaleJob((DataAccessBase)Program.SecondaryFlags, this.jobId, this.recordId);

            this.InitializeComponent();

            this.saveBtn.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31131));

            this.labelRegister.Text = Localizer.LookupTranslation(StringTable.Resolve(31794), false); ;
            this.labelMobile.Text = Localizer.LookupTranslation(StringTable.Resolve(16987), false); ;
            this.labelKilometer.Text = Localizer.LookupTranslation(StringTable.Resolve(31819), false); ;
            this.labelRemarks.Text = Localizer.LookupTranslation(StringTable.Resolve(1290), false); ;
            this.labelUrgency.Text = Localizer.LookupTranslation(StringTable.Resolve(31846), false); ;
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(31867), false); ;

            List<Insurance> insurances = Insurance.LoadAll();
            this.comboBoxInsType.DataSource = insurances;
            this.comboBoxInsType.DisplayMember = StringTable.Resolve(31914);
            this.comboBoxInsType.ValueMember = StringTable.Resolve(31935);
        }

        string recordId = "";
        void Save(object sender = null, EventArgs e = null)
        {
            
            Insurance selIsCd = (Insurance)this.comboBoxInsType.SelectedItem;
            // This code is sent when no insurance is selected; otherwise the selected item's Id2
            // is used.
            string insCode = StringTable.Resolve(31318); ;
            if (selIsCd != null)
            {
                insCode = selIsCd.Id2.ToString();
            }
            

            if (this.recordId != "")
            {
                //Update
                this.job.UpdateRecord(this.recordId, this.jobId, this.textKilometer.Text, this.textRegister.Text, this.textMobile.Text, this.textRemarks.Text, this.textUrgency.Text, insCode, this.textPolicyNo.Text);
            }
            else
            {
                //Insert
                this.recordId = this.job.BuildInsertSql(this.jobId, this.textKilometer.Text, this.textRegister.Text, this.textMobile.Text, this.textRemarks.Text, this.textUrgency.Text, insCode, this.textPolicyNo.Text);
            }
            this.Close();
        }

        void RecordEditForm_Load(object sender, EventArgs e)
        {
            //If Update then fill data
            if (this.recordId != "")
            {
                this.job = new ScaleJob((DataAccessBase)Program.SecondaryFlags, this.jobId, this.recordId);
                bool x = this.job.LoadById(int.Parse(recordId));
                // An Id2 above -1 is taken to mean the load found a row; otherwise the fields stay
                // empty.
                if (this.job.Id2 > -1)
                {
                    this.textKilometer.Text = this.job.label; ;
                    this.textMobile.Text = this.job.Code;
                    this.textUrgency.Text = this.job.Notes;
                    this.textRemarks.Text = this.job.Description;
                    this.textRegister.Text = this.job.Name;
                    this.textPolicyNo.Text = this.job.Comment;
                    int i = 0;
                    // The loop compares each item's ID with the job's Rank and selects the first
                    // match; if none matches, the combo keeps its default selection.
                    foreach (Insurance item in this.comboBoxInsType.Items)
                    {
                        if (item.ID == this.job.Rank)
                        {
                            this.comboBoxInsType.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                }
            }
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Save();
                // Suppressing the key stops the Enter press from reaching the text box after Save
                // has already closed the form.
                e.SuppressKeyPress = true;
            }
        }
    }
}
