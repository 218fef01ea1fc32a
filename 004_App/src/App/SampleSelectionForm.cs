/*
 * Lets the user pick one measurement for a given record, either by double-clicking a grid row or
 * by choosing the record whose date lies nearest before a picked date and time. The constructor
 * fills a four-column table and the records list in the same order: the passed record first, then
 * loaded SettingRecords, then related PageRecord4 entries. Both pick paths close the form, and
 * callers read SelectedMeasurement and Cancelled afterwards. The closing handler sets Cancelled
 * whenever no measurement was chosen. IsRecordApplicable is a static check on whether showing this
 * form applies at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace App
{
    internal partial class SampleSelectionForm : Form
    {
        /// <summary>
        /// Set by either pick path. It stays null when the first row is picked, no earlier record
        /// exists, or the form is closed some other way.
        /// </summary>
        internal SettingRecord SelectedMeasurement;

        internal ReportTextModel SelectedRecord;

        private PageRecord5 searchCriteria;

        /// <summary>
        /// True after close whenever no measurement was chosen; the grid path also writes it
        /// directly through bool.TryParse.
        /// </summary>
        internal bool Cancelled;

        /// <summary>
        /// Items sit in the same order as the grid rows, so index 0 is the record passed to the
        /// constructor.
        /// </summary>
        private List<ReportTextModel> records;

        /// <summary>
        /// Builds the grid table row by row. The column filled with true only on the first row
        /// marks the passed record, and the column filled with true only in the second loop marks
        /// rows that came from LoadRelated.
        /// </summary>
        internal SampleSelectionForm(PageRecord4 equationInfo, PageRecord5 searchCriteria)
        {
            records = new List<ReportTextModel>();
            this.searchCriteria = searchCriteria;
            this.InitializeComponent();
            this.buttonSelect.Text = Localizer.TranslateWithFallback(StringTable.Resolve(187922), true);
            this.Text = Localizer.TranslateWithFallback(StringTable.Resolve(188072), true);
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(StringTable.Resolve(175385));
            dataTable.Columns.Add(StringTable.Resolve(187884));
            DataColumn dataColumn = dataTable.Columns.Add(StringTable.Resolve(2175));
            dataColumn = dataTable.Columns.Add(StringTable.Resolve(188143));
            DataRow dataRow = dataTable.NewRow();
            dataRow[StringTable.Resolve(2175)] = equationInfo.Id2;
            dataRow[StringTable.Resolve(187884)] = true;
            dataRow[StringTable.Resolve(188143)] = false;
            if (!string.IsNullOrEmpty(equationInfo.Suffix))
            {
                // Only the first row gets the extra translated text appended, which sets it apart
                // from the loaded rows; an empty Suffix shows a translated placeholder instead of
                // a date.
                dataRow[StringTable.Resolve(175385)] = DateHelper.NormalizeDateString(equationInfo.Suffix) + StringTable.Resolve(45927) + Localizer.TranslateWithFallback(StringTable.Resolve(188162), true) + StringTable.Resolve(38755);
            }
            else
            {
                dataRow[StringTable.Resolve(175385)] = Localizer.LookupTranslation(StringTable.Resolve(3878), false) + StringTable.Resolve(45927) + Localizer.TranslateWithFallback(StringTable.Resolve(188162), true) + StringTable.Resolve(38755);
            }
            dataTable.Rows.Add(dataRow);
            records.Add(equationInfo);
            List<SettingRecord> list = SettingRecord.LoadList(equationInfo, searchCriteria);
            List<PageRecord4> list2 = SettingRecord.LoadRelated(equationInfo, searchCriteria);
            foreach (SettingRecord item in list)
            {
                records.Add(item);
                DataRow dataRow2 = dataTable.NewRow();
                if (!string.IsNullOrEmpty(item.Suffix))
                {
                    dataRow2[StringTable.Resolve(175385)] = DateHelper.NormalizeDateString(item.Suffix);
                }
                else
                {
                    dataRow2[StringTable.Resolve(175385)] = Localizer.LookupTranslation(StringTable.Resolve(3878), false);
                }
                dataRow2[StringTable.Resolve(187884)] = false;
                dataRow2[StringTable.Resolve(188143)] = false;
                dataRow2[StringTable.Resolve(2175)] = item.Id2;
                dataTable.Rows.Add(dataRow2);
            }
            foreach (PageRecord4 item2 in list2)
            {
                records.Add(item2);
                DataRow dataRow3 = dataTable.NewRow();
                if (!string.IsNullOrEmpty(item2.Suffix))
                {
                    dataRow3[StringTable.Resolve(175385)] = DateHelper.NormalizeDateString(item2.Suffix);
                }
                else
                {
                    dataRow3[StringTable.Resolve(175385)] = Localizer.LookupTranslation(StringTable.Resolve(3878), false);
                }
                dataRow3[StringTable.Resolve(187884)] = false;
                dataRow3[StringTable.Resolve(188143)] = true;
                dataRow3[StringTable.Resolve(2175)] = item2.Id2;
                dataTable.Rows.Add(dataRow3);
            }
            this.dataGridViewSamples.DataSource = dataTable;
            GridLayout.ConfigureColumns(ref this.dataGridViewSamples);
            // Replaces the fixed designer date, so the nearest-before search starts from the
            // current time.
            this.dateTimePicker.Value = DateTime.Now;
        }

        /// <summary>
        /// Picks the record whose parsed Suffix date is closest to, and strictly before, the picker
        /// value; equal or later dates fail the &gt; 0 test. Example: with the picker at 12:00 and
        /// records at 11:00, 11:30 and 12:30, the gaps are 3600, 1800 and -1800 seconds, so the
        /// 11:30 record wins.
        /// </summary>
        private void buttonSelect_Click(object sender = null, EventArgs e = null)
        {
            DateTime value = this.dateTimePicker.Value;
            double num = double.MaxValue;
            ReportTextModel nearest = null;
            foreach (ReportTextModel item in records)
            {
                DateTime value2 = DateHelper.ParseFlexibleDate(item.Suffix);
                double totalSeconds = (value - value2).TotalSeconds;
                if (totalSeconds < num && totalSeconds > 0.0)
                {
                    nearest = item;
                    num = totalSeconds;
                }
            }
            // If no record is earlier than the picker, nothing is set here, and FormClosing then
            // marks the form cancelled.
            if (nearest != null)
            {
                // A record carrying this key counts as no choice rather than as a selection.
                if (nearest.Key2 == StringTable.Resolve(65335))
                {
                    Cancelled = true;
                }
                else
                {
                    // Any other nearest record is a SettingRecord: the first entry and the
                    // related records carry the key above.
                    SelectedMeasurement = (SettingRecord)(object)nearest;
                }
            }
            this.Close();
        }

        /// <summary>
        /// Reads two cells of the selected row, the first-row flag and Id2. Picking the first row
        /// closes the form with Cancelled true. Any other row loads a fresh SettingRecord by that
        /// id.
        /// </summary>
        private void SelectFromGrid()
        {
            if (this.dataGridViewSamples.SelectedRows.Count == 0)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(174912), false), Localizer.TranslateWithFallback(StringTable.Resolve(30270), false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int result = -1;
            // TryParse writes Cancelled itself, and a failed parse leaves it false while nothing
            // is selected.
            if (bool.TryParse(this.dataGridViewSamples.SelectedRows[0].Cells[StringTable.Resolve(187884)].Value.ToString(), out Cancelled))
            {
                if (!Cancelled)
                {
                    // If Id2 is not an integer, the form still closes with no measurement, so
                    // FormClosing sets Cancelled.
                    if (int.TryParse(this.dataGridViewSamples.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString(), out result))
                    {
                        this.SelectedMeasurement = new SettingRecord((DataAccessBase)Program.PrimaryFlags);
                        this.SelectedMeasurement.LoadById(result);
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// Returns false at once when the report is disabled. With CheckUpdates on, either
        /// PrefixText or LinkText is enough; otherwise PrefixText is required. Both branches also
        /// need non-null arguments and a match from SettingRecord.Exists.
        /// </summary>
        internal static bool IsRecordApplicable(PageRecord5 searchCriteria, PageRecord4 equationInfo)
        {
            if (!StartupConfig.IsReportEnabledD())
            {
                return false;
            }
            if (Program.CheckUpdates)
            {
                if (searchCriteria != null && (!string.IsNullOrEmpty(searchCriteria.PrefixText) || !string.IsNullOrEmpty(searchCriteria.LinkText)) && equationInfo != null && SettingRecord.Exists(equationInfo, searchCriteria))
                {
                    return true;
                }
            }
            else if (searchCriteria != null && !string.IsNullOrEmpty(searchCriteria.PrefixText) && equationInfo != null && SettingRecord.Exists(equationInfo, searchCriteria))
            {
                return true;
            }
            return false;
        }

        private void dataGridViewSamples_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.SelectFromGrid();
        }

        /// <summary>
        /// Runs on every close, including the Close calls above, so Cancelled always tells whether
        /// a measurement was chosen.
        /// </summary>
        private void SampleSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.SelectedMeasurement == null)
            {
                this.Cancelled = true;
            }
        }
    }
}
