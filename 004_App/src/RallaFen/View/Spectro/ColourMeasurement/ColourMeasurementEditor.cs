/*
 * Runs a data-entry form for a colour standard and exports what was entered to an Excel worksheet
 * through Office COM automation. The constructor replaces the designer's texts with localized
 * strings. Rows added through VariantFormulation dialogs are kept in variants, and bindVariants
 * copies them into the ExcelVariants array snapshot. That snapshot feeds the grid and is also what
 * the export reads. button1_Click collects every control's value, flags empty required inputs,
 * then builds the sheet cell by cell, adds check-box form controls that mirror the form's ticks,
 * and saves to a path the user picks. The Shown handler disables the export when Excel is not
 * registered.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using App;

namespace RallaFen.View.Spectro.ColourMeasurement
{
    public partial class ColourMeasurementEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Array copy of variants, rebuilt by every bindVariants call; it stays null until the
        /// first add, so the export checks for null before writing the table.
        /// </summary>
        string[][] ExcelVariants;
        /// <summary>
        /// Master list of variant rows in grid order: index i here is row i of dataGridView1, which
        /// the edit and delete handlers rely on. Each inner list must hold at least two strings,
        /// because bindVariants reads x[0] and x[1].
        /// </summary>
        List<List<string>> variants;

        public ColourMeasurementEditor()
        {
            // Must run first: it creates the controls whose Text is overwritten below, and the
            // designer's fixed texts are replaced right after.
            InitializeComponent();
            variants = new List<List<string>>();

            // The five labels that get the extra StringTable.Get(186845) suffix (label1, label12,
            // label15, label16, label19) sit beside the five inputs that button1_Click treats as
            // required.
            label1.Text = Localizer.LookupTranslation(StringTable.Get(30507), false) + StringTable.Get(186845);
            scheduled_date_label.Text = Localizer.LookupTranslation(StringTable.Get(30458), false);
            label11.Text = Localizer.LookupTranslation(StringTable.Get(2905), false);
            label12.Text = Localizer.LookupTranslation(StringTable.Get(7998), false) + StringTable.Get(186845);
            label15.Text = Localizer.LookupTranslation(StringTable.Get(22578), false) + StringTable.Get(186845);
            label13.Text = Localizer.LookupTranslation(StringTable.Get(26688), false);
            label14.Text = Localizer.LookupTranslation(StringTable.Get(186850), false);
            label16.Text = Localizer.LookupTranslation(StringTable.Get(186903), false) + StringTable.Get(186845);
            label19.Text = Localizer.LookupTranslation(StringTable.Get(186918), false) + StringTable.Get(186845);
            // labels -- Variants
            checkedVariants.Items.Clear();
            // Replaces the designer's three items with four localized ones. The export later
            // writes one Excel check box per item here, so the item count sets how many boxes
            // appear in that row.
            checkedVariants.Items.AddRange(new object[] {
                Localizer.LookupTranslation(StringTable.Get(186989), false), Localizer.LookupTranslation(StringTable.Get(187022), false),
                Localizer.LookupTranslation(StringTable.Get(187043), false), Localizer.LookupTranslation(StringTable.Get(187064), false)
            });
            // Six localized dye-position items. The export lays them out four to a row, so a
            // different count changes the second row of boxes.
            checkedDyePositions.Items.Clear();
            checkedDyePositions.Items.AddRange(new object[] { 
                Localizer.LookupTranslation(StringTable.Get(184362), false), Localizer.LookupTranslation(StringTable.Get(187075), false),
                Localizer.LookupTranslation(StringTable.Get(187126), false), Localizer.LookupTranslation(StringTable.Get(184391), false),
                Localizer.LookupTranslation(StringTable.Get(184400), false), Localizer.LookupTranslation(StringTable.Get(187181), false)
            });
            label2.Text = Localizer.LookupTranslation(StringTable.Get(187234), false);
            checkBox3.Text = Localizer.LookupTranslation(StringTable.Get(187253), false);
            checkBox2.Text = Localizer.LookupTranslation(StringTable.Get(184594), false);
            // Built from four pieces: two translated parts joined by the untranslated StringTable
            // entries 47825 and 38755.
            checkBox1.Text = Localizer.LookupTranslation(StringTable.Get(187262), false) + StringTable.Get(47825) + Localizer.LookupTranslation(StringTable.Get(187275), false) + StringTable.Get(38755);
            label22.Text = Localizer.LookupTranslation(StringTable.Get(187304), false);
            label23.Text = Localizer.LookupTranslation(StringTable.Get(77760), false);
            label24.Text = Localizer.LookupTranslation(StringTable.Get(187329), false);
            btnAddVariant.Text = Localizer.LookupTranslation(StringTable.Get(187370), false);
            btnDeleteVariant.Text = Localizer.LookupTranslation(StringTable.Get(164624), false);
            btnEditVariant.Text = Localizer.LookupTranslation(StringTable.Get(36888), false);
            label31.Text = Localizer.LookupTranslation(StringTable.Get(187377), false);
            // The same key serves both "remake" buttons, and 185217 serves both match/ok buttons.
            // The export falls back to these texts when nothing in a panel is checked.
            remark_match_remake_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(185277), false);
            remark_approvalnotok_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(185277), false);
            remark_match_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(185217), false);
            remark_approvalok_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(185217), false);
            this.label27.Text = Localizer.LookupTranslation(StringTable.Get(187412), false);
            remark_approval_satus_tick_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(183071), false);
            this.remark_approval_satus_exact_match_radioBtn.Text = Localizer.LookupTranslation(StringTable.Get(187427), false);
            label10.Text = Localizer.LookupTranslation(StringTable.Get(187454), false);
            label32.Text = Localizer.LookupTranslation(StringTable.Get(187503), false);
            button1.Text = Localizer.LookupTranslation(StringTable.Get(144911), false);
            this.label19a.Text = Localizer.LookupTranslation(StringTable.Get(187570), false);
            this.label28.Text = Localizer.LookupTranslation(StringTable.Get(187595), false);
            this.label29.Text = Localizer.LookupTranslation(StringTable.Get(187595), false);
        }

        /// <summary>
        /// Columns are generated when DataSource is set, so headers can only be renamed after
        /// binding. Index 0 and 1 must exist or this throws.
        /// </summary>
        private void refreshDataGridView()
        {
            dataGridView1.Columns[0].HeaderText = Localizer.LookupTranslation(StringTable.Get(182917), false);
            dataGridView1.Columns[1].HeaderText = Localizer.LookupTranslation(StringTable.Get(182950), false);
        }

        /// <summary>
        /// Rebuilds the grid from scratch after every add, edit or delete, so the grid rows and
        /// ExcelVariants always follow the order of variants.
        /// </summary>
        private void bindVariants()
        {
            // Takes a fresh snapshot; later changes to variants are not seen by the grid or the
            // export until the next bind.
            ExcelVariants = variants.Select(x => x.ToArray()).ToArray();
            // Only the first two strings of each row are shown. For example, ["A","B","C"] appears
            // as the pair (A, B), and "C" is dropped from the grid.
            dataGridView1.DataSource = ExcelVariants.Select(x => new PanelDeviationPair<string, string>(x[0], x[1])).ToList();
            refreshDataGridView();
        }

        /// <summary>
        /// The dialog's DialogResult is ignored. A row is added only when the dialog leaves
        /// variant_data non-null with at least one element.
        /// </summary>
        private void btnAddVariant_Click(object sender, EventArgs e)
        {
            VariantFormulation frm = new VariantFormulation(null);
            DialogResult dr = frm.ShowDialog();

            // Guards both null and empty, so closing the dialog without data adds nothing.
            if (frm.variant_data != null)
            {
                if (frm.variant_data.Count() > 0)
                {
                    variants.Add(frm.variant_data);
                    bindVariants();
                }
            }
        }

        /// <summary>
        /// Works on the first selected row; with FullRowSelect and a read-only grid, that row's
        /// index is also its position in variants.
        /// </summary>
        private void btnEditVariant_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }
            int dr_index = dataGridView1.SelectedRows[0].Index;
            // Passes the stored list for that row into the dialog, then replaces the entry at the
            // same index with whatever variant_data holds afterwards.
            VariantFormulation frm = new VariantFormulation(variants[dr_index]);
            DialogResult dr = frm.ShowDialog();
            // An empty result leaves the stored row as it was.
            if (frm.variant_data.Count() > 0)
            {
                variants[dr_index] = frm.variant_data;
                bindVariants();
            }
        }

        /// <summary>
        /// Asks for a Yes/No confirmation before removing the selected row and rebinding.
        /// </summary>
        private void btnDeleteVariant_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }
            int dr_index = dataGridView1.SelectedRows[0].Index;
            if (System.Windows.Forms.MessageBox.Show(StringTable.Get(182969), StringTable.Get(17055), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // List.Remove deletes the first element equal to the chosen one. Inner lists
                // compare by reference, so this is the instance at dr_index unless the same list
                // object occurs earlier.
                bool _ = variants.Remove(variants[dr_index]);
                bindVariants();
            }
        }

        /// <summary>
        /// Reads all inputs into locals, validates the required ones, and only then starts Excel.
        /// Any failure while building or saving is shown as a message box, and Excel is always quit
        /// in finally.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //Gather Basic Information from the form
            String costumer_text = txtCustomer.Text;
            String sales_code_text = txtSalesCode.Text;
            String remarks_text = remarks_txt.Text;

            String brand_text = txtBrand.Text;
            String customer_item_text = txtArticleCode.Text;
            String colour_code_text = txtColourCode.Text;
            String vendor_color_text = txtVendorColor.Text;

            // Set by any failed check below. All checks still run, so every missing field is
            // marked in one pass rather than one per click.
            bool isMissing = false;

            //Gather Variants and Dyeposition information
            List<String> Variants = new List<String>();
            // Collects the text of each ticked item in list order; for example, ticking items 0
            // and 2 gives two strings.
            for (int i = 0; i < checkedVariants.Items.Count; i++)
            {
                if (checkedVariants.GetItemChecked(i))
                {
                    String Variant = (String)checkedVariants.Items[i];
                    Variants.Add(Variant);
                }
            }
            List<String> DyePositions = new List<String>();

            for (int i = 0; i < checkedDyePositions.Items.Count; i++)
            {
                if (checkedDyePositions.GetItemChecked(i))
                {
                    String DyePosition = (String)checkedDyePositions.Items[i];
                    DyePositions.Add(DyePosition);
                }
            }

            String buyer_text = txtBuyer.Text;
            String season_text = txtSeason.Text;

            //Get Check Boxes
            String match_status = "";
            // Radio buttons inside one panel form their own group, so each panel yields at most
            // one choice. The loop keeps the text of the last checked button it visits, and leaves
            // "" when none is checked.
            foreach (System.Windows.Forms.Control c in panel1.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Checked)
                    {
                        match_status = ((RadioButton)c).Text;
                    }
                }
            }
            String match_condition = "";
            String match_condition_name = "";
            // Also keeps the checked button's Name, which is used below to decide which of the two
            // date pickers supplies the date.
            foreach (System.Windows.Forms.Control c in panel2.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Checked)
                    {
                        match_condition = ((RadioButton)c).Text;
                        match_condition_name = ((RadioButton)c).Name;
                    }
                }
            }
            String match_condition_text = "";
            if (!match_condition_name.Equals(""))
            {
                // Only a name that becomes exactly "10" after removing "radioButton" reads
                // pickerTRFReceivedDate. Any other checked name reads
                // remark_approval_standard_date_picker. When nothing is checked, the text stays
                // "".
                if (match_condition_name.Replace("radioButton", "").Equals("10"))
                {
                    match_condition_text = pickerTRFReceivedDate.Text;
                }
                else
                {
                    match_condition_text = remark_approval_standard_date_picker.Text;
                }
            }

            // panel4 holds the second match/remake pair; an empty result falls back to the remake
            // text when written.
            String remarks_radio = "";
            foreach (System.Windows.Forms.Control c in panel4.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Checked)
                    {
                        remarks_radio = ((RadioButton)c).Text;
                    }
                }
            }

            String remake_reason_text = remark_remake_reason_txt.Text;

            //Check if required fields are filled..
            if (costumer_text == "")
            {
                isMissing = true;
                errorProvider1.SetError(txtCustomer, StringTable.Get(183084));
            }
            else
            {
                errorProvider1.Clear();
            }

            if (brand_text == "")
            {
                isMissing = true;
                errorProvider2.SetError(txtBrand, StringTable.Get(183131));
            }
            else
            {
                errorProvider2.Clear();
            }

            if (customer_item_text == "")
            {
                isMissing = true;
                errorProvider3.SetError(txtArticleCode, StringTable.Get(183196));
            }
            else
            {
                errorProvider3.Clear();
            }

            if (Variants.Count < 1)
            {
                isMissing = true;
                errorProvider4.SetError(checkedVariants, StringTable.Get(183243));
            }
            else
            {
                errorProvider4.Clear();
            }

            if (DyePositions.Count < 1)
            {
                isMissing = true;
                errorProvider5.SetError(checkedDyePositions, StringTable.Get(183296));
            }
            else
            {
                errorProvider5.Clear();
            }

            // Each required input has its own ErrorProvider, because Clear removes every error on
            // a provider; one shared provider would wipe the other fields' markers whenever one
            // field passes.
            if (isMissing)
            {
                return;
            }
            // Declared outside try so finally can quit and release Excel even if creating the
            // workbook or saving throws.
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                excelApp.Visible = false;
                // With alerts off, Excel shows no prompts; a workbook left unsaved after a
                // cancelled save dialog is simply dropped by Quit.
                excelApp.DisplayAlerts = false;
                Workbook excel_workbook = excelApp.Workbooks.Add(Type.Missing);
                Worksheet excel_worksheet = (Worksheet)excel_workbook.ActiveSheet;

                // The image path is resolved relative to the folder of the running assembly, not
                // the current working directory.
                String picName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), AppState.GetImagePath(StringTable.Get(183365)));
                // Embeds the picture in the workbook (not linked) at left 25, top 17, size 150×65
                // points.
                excel_worksheet.Shapes.AddPicture(picName,
                                            Microsoft.Office.Core.MsoTriState.msoFalse,
                                            Microsoft.Office.Core.MsoTriState.msoCTrue, 25F, 17F, 150F, 65F
                                            );

                // -- title
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[4, 6],
                    excel_worksheet.Cells[4, 9]).Merge(Type.Missing);
                // Rows and columns are 1-based. The title fills merged cells in row 4, columns
                // 6–9, and the next statements make it bold, red and 16 pt.
                excel_worksheet.Cells[4, 6] = Localizer.LookupTranslation(StringTable.Get(181347), false);

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[4, 6],
                    excel_worksheet.Cells[4, 9]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[4, 6],
                    excel_worksheet.Cells[4, 9]).Font.Color = System.Drawing.Color.Red;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[4, 6],
                    excel_worksheet.Cells[4, 9]).Font.Size = 16;

                Borders border = excel_worksheet.get_Range(StringTable.Get(183386), StringTable.Get(183391)).Borders;
                border[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                border[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;

                //Set Header Info
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[8, 1],
                    excel_worksheet.Cells[8, 3]).Merge(Type.Missing);
                // Each header field uses one of rows 8, 10, …, 18: a bold label in merged columns
                // 1–3 and its value in merged columns 4–5, leaving a blank row between entries.
                excel_worksheet.Cells[8, 1] = scheduled_date_label.Text;

                excel_worksheet.get_Range(
                        excel_worksheet.Cells[8, 1],
                        excel_worksheet.Cells[8, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[8, 4],
                    excel_worksheet.Cells[8, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[8, 4] = remarks_text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[10, 1],
                    excel_worksheet.Cells[10, 3]).Merge(Type.Missing);
                excel_worksheet.Cells[10, 1] = label11.Text;

                excel_worksheet.get_Range(
                        excel_worksheet.Cells[10, 1],
                        excel_worksheet.Cells[10, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[10, 4],
                    excel_worksheet.Cells[10, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[10, 4] = sales_code_text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[12, 1],
                    excel_worksheet.Cells[12, 3]).Merge(Type.Missing);
                excel_worksheet.Cells[12, 1] = label12.Text;

                excel_worksheet.get_Range(
                        excel_worksheet.Cells[12, 1],
                        excel_worksheet.Cells[12, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[12, 4],
                    excel_worksheet.Cells[12, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[12, 4] = brand_text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[14, 1],
                    excel_worksheet.Cells[14, 3]).Merge(Type.Missing);
                excel_worksheet.Cells[14, 1] = label15.Text;

                excel_worksheet.get_Range(
                        excel_worksheet.Cells[14, 1],
                        excel_worksheet.Cells[14, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[14, 4],
                    excel_worksheet.Cells[14, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[14, 4] = customer_item_text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[16, 1],
                    excel_worksheet.Cells[16, 3]).Merge(Type.Missing);
                excel_worksheet.Cells[16, 1] = label13.Text;

                excel_worksheet.get_Range(
                        excel_worksheet.Cells[16, 1],
                        excel_worksheet.Cells[16, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[16, 4],
                    excel_worksheet.Cells[16, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[16, 4] = vendor_color_text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[18, 1],
                    excel_worksheet.Cells[18, 3]).Merge(Type.Missing);
                excel_worksheet.Cells[18, 1] = label14.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[18, 1],
                        excel_worksheet.Cells[18, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[18, 4],
                    excel_worksheet.Cells[18, 5]).Merge(Type.Missing);
                excel_worksheet.Cells[18, 4] = colour_code_text;

                // Left-aligns the value block, rows 8–18 in columns 4–5, which covers all six
                // values written above.
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[8, 4],
                    excel_worksheet.Cells[18, 5]).HorizontalAlignment = (int)XlHAlign.xlHAlignLeft;

                //Set Detection Info
                excel_worksheet.Cells[20, 1] = label16.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[20, 1],
                        excel_worksheet.Cells[20, 1]).Font.Bold = true;

                //Make each variant a check box
                int BtnPositionY = 0;
                int BtnPositionX = 0;

                // Boxes are placed in points, not cells: Y=307, X starting at 60 and moving 70 per
                // item, all on one line. With four items the boxes start at X 60, 130, 200 and
                // 270.
                if (checkedVariants.Items.Count > 0)
                {
                    BtnPositionY = 307;
                    BtnPositionX = 60;
                    for (int Variant = 0; Variant < checkedVariants.Items.Count; Variant++)
                    {
                        Microsoft.Office.Interop.Excel.Shape Run = excel_worksheet.Shapes.AddFormControl(Microsoft.Office.Interop.Excel.XlFormControl.xlCheckBox, BtnPositionX, BtnPositionY, 50, 10);
                        BtnPositionX = BtnPositionX + 70;
                        Run.TextFrame.Characters().Text = (String)checkedVariants.Items[Variant];
                        // Ticks a box when any checked text contains the item's text, so an item
                        // whose text is part of another checked item's text is ticked as well.
                        if (Variants.Any(x => x.Contains((String)checkedVariants.Items[Variant])))
                        {
                            Run.ControlFormat.Value = 1;
                        }
                    }
                }

                excel_worksheet.Cells[22, 1] = label19.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[22, 1],
                        excel_worksheet.Cells[22, 1]).Font.Bold = true;

                if (checkedDyePositions.Items.Count > 0)
                {
                    // Placed 33 points below the variants row, with the same 70-point step.
                    int BtnPositionY2 = 340;
                    int BtnPositionX2 = 60;
                    for (int dye = 0; dye < checkedDyePositions.Items.Count; dye++)
                    {
                        Microsoft.Office.Interop.Excel.Shape Run2 = excel_worksheet.Shapes.AddFormControl(Microsoft.Office.Interop.Excel.XlFormControl.xlCheckBox, BtnPositionX2, BtnPositionY2, 50, 10);
                        BtnPositionX2 = BtnPositionX2 + 70;
                        // Starts a second line after the fourth box. Trace: dye 0–3 go to X 60,
                        // 130, 200, 270 at Y 340; then Y becomes 360 and X returns to 60, so dye 4
                        // and 5 land at 60 and 130.
                        if (dye == 3)
                        {
                            BtnPositionY2 = BtnPositionY2 + 20;
                            BtnPositionX2 = 60;
                        }
                        Run2.TextFrame.Characters().Text = (String)checkedDyePositions.Items[dye];
                        if (DyePositions.Any(x => x.Contains((String)checkedDyePositions.Items[dye])))
                        {
                            Run2.ControlFormat.Value = 1;
                        }
                    }
                }
                //Make the dyeing options check boxes
                excel_worksheet.Cells[27, 1] = label2.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[27, 1],
                        excel_worksheet.Cells[27, 1]).Font.Bold = true;

                // The three dyeing-method boxes share Y 395, with X at 60, 120 and 180. Each is
                // explicitly set to 1 or 0 from the matching form check box.
                int BtnProcParamPositionY = 395;
                int BtnProcParamPositionX = 60;

                Microsoft.Office.Interop.Excel.Shape Run4 = excel_worksheet.Shapes.AddFormControl(Microsoft.Office.Interop.Excel.XlFormControl.xlCheckBox, BtnProcParamPositionX, BtnProcParamPositionY, 50, 10);
                Run4.TextFrame.Characters().Text = checkBox3.Text;
                if (checkBox3.Checked)
                {
                    Run4.ControlFormat.Value = 1;
                }
                else
                {
                    Run4.ControlFormat.Value = 0;
                }

                BtnProcParamPositionX = BtnProcParamPositionX + 60;

                Microsoft.Office.Interop.Excel.Shape Run5 = excel_worksheet.Shapes.AddFormControl(Microsoft.Office.Interop.Excel.XlFormControl.xlCheckBox, BtnProcParamPositionX, BtnProcParamPositionY, 50, 10);
                Run5.TextFrame.Characters().Text = checkBox2.Text;
                if (checkBox2.Checked)
                {
                    Run5.ControlFormat.Value = 1;
                }
                else
                {
                    Run5.ControlFormat.Value = 0;
                }

                BtnProcParamPositionX = BtnProcParamPositionX + 60;
                Microsoft.Office.Interop.Excel.Shape Run6 = excel_worksheet.Shapes.AddFormControl(Microsoft.Office.Interop.Excel.XlFormControl.xlCheckBox, BtnProcParamPositionX, BtnProcParamPositionY, 50, 10);
                Run6.TextFrame.Characters().Text = checkBox1.Text;
                if (checkBox1.Checked)
                {
                    Run6.ControlFormat.Value = 1;
                }
                else
                {
                    Run6.ControlFormat.Value = 0;
                }

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[27, 6],
                    excel_worksheet.Cells[27, 9]).Merge(Type.Missing);
                // Merged columns 6–9 of the same row as the dyeing-method label.
                excel_worksheet.Cells[27, 6] = buyer_text;

                //Set Supplemental Info
                excel_worksheet.Cells[29, 1] = label23.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[29, 1],
                        excel_worksheet.Cells[29, 1]).Font.Bold = true;


                // The multiline text fills a merged block of rows 30–32 and columns 1–6. The next
                // two lines turn on wrapping and top alignment for the range named by StringTable
                // entry 183396.
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[30, 1],
                    excel_worksheet.Cells[32, 6]).Merge(Type.Missing);
                excel_worksheet.Cells[30, 1] = season_text;
                excel_worksheet.Cells.get_Range(StringTable.Get(183396), Type.Missing).WrapText = true;
                excel_worksheet.Cells.get_Range(StringTable.Get(183396), Type.Missing).VerticalAlignment = (int)XlVAlign.xlVAlignTop;

                excel_worksheet.Cells[34, 1] = label24.Text;
                excel_worksheet.get_Range(
                        excel_worksheet.Cells[34, 1],
                        excel_worksheet.Cells[34, 1]).Font.Bold = true;
                // Row cursor for the variant table and every section after it, so everything below
                // moves down by one row per variant.
                int tableSizeY = 36;
                if (ExcelVariants != null && ExcelVariants.Length > 0)
                {
                    excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 2]).Merge(Type.Missing);
                    excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 3],
                    excel_worksheet.Cells[tableSizeY, 4]).Merge(Type.Missing);

                    excel_worksheet.Cells[tableSizeY, 1] = Localizer.LookupTranslation(StringTable.Get(182917), false);
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY, 1]).HorizontalAlignment = (int)XlHAlign.xlHAlignCenter;
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY, 1]).Font.Bold = true;

                    excel_worksheet.Cells[tableSizeY, 3] = Localizer.LookupTranslation(StringTable.Get(182950), false);
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 3],
                        excel_worksheet.Cells[tableSizeY, 3]).HorizontalAlignment = (int)XlHAlign.xlHAlignCenter;
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 3],
                        excel_worksheet.Cells[tableSizeY, 3]).Font.Bold = true;

                    // Borders and centring cover the header row plus one row per variant. For
                    // example, two variants give rows 36–38, columns 1–4.
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY + ExcelVariants.Length, 4]).Borders.Color = System.Drawing.Color.Black;
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY + ExcelVariants.Length, 4]).HorizontalAlignment = (int)XlHAlign.xlHAlignCenter;
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY + ExcelVariants.Length, 4]).Borders.LineStyle = XlLineStyle.xlContinuous;
                    excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY + ExcelVariants.Length, 4]).Borders.Weight = XlBorderWeight.xlThin;

                    // Data rows start under the header. Each row merges columns 1–2 for the first
                    // value and 3–4 for the second, matching the two values shown in the grid.
                    tableSizeY = tableSizeY + 1;

                    for (int i = 0; i < ExcelVariants.Length; i++)
                    {
                        excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 1],
                        excel_worksheet.Cells[tableSizeY, 2]).Merge(Type.Missing);
                        excel_worksheet.get_Range(
                        excel_worksheet.Cells[tableSizeY, 3],
                        excel_worksheet.Cells[tableSizeY, 4]).Merge(Type.Missing);

                        excel_worksheet.Cells[tableSizeY, 1] = ExcelVariants[i][0];
                        excel_worksheet.Cells[tableSizeY, 3] = ExcelVariants[i][1];

                        tableSizeY = tableSizeY + 1;
                    }
                }

                // Leaves one empty row after the table. With two variants the cursor reaches 39
                // after the loop, so this section starts at 40. With no variants nothing is
                // written at 36 and it starts at 37.
                tableSizeY = tableSizeY + 1;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 2]).Merge(Type.Missing);
                excel_worksheet.Cells[tableSizeY, 1] = label31.Text;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 1]).Font.Bold = true;

                // An empty choice in panel1 is written as the remake button's text, so the cell is
                // never blank.
                excel_worksheet.Cells[tableSizeY, 3] = match_status != "" ? match_status : remark_match_remake_radioBtn.Text;

                tableSizeY = tableSizeY + 1;
                excel_worksheet.Cells[tableSizeY, 1] = label27.Text;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 1]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 2],
                    excel_worksheet.Cells[tableSizeY, 3]).Merge(Type.Missing);

                // Falls back to the exact-match button's text when nothing in panel2 is checked.
                excel_worksheet.Cells[tableSizeY, 2] = match_condition != "" ? match_condition : remark_approval_satus_exact_match_radioBtn.Text;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 4],
                    excel_worksheet.Cells[tableSizeY, 5]).Merge(Type.Missing);
                // Fixed label from StringTable 183411 in merged columns 4–5, followed by the
                // chosen date text in merged columns 6–8. That date text is "" when no radio in
                // panel2 was checked.
                excel_worksheet.Cells[tableSizeY, 4] = StringTable.Get(183411);
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 6],
                    excel_worksheet.Cells[tableSizeY, 8]).Merge(Type.Missing);
                excel_worksheet.Cells[tableSizeY, 6] = match_condition_text;

                tableSizeY = tableSizeY + 1;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 4]).Merge(Type.Missing);
                excel_worksheet.Cells[tableSizeY, 1] = label32.Text;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 1]).Font.Bold = true;
                // Falls back to the remake button's text when nothing in panel4 is checked.
                excel_worksheet.Cells[tableSizeY, 5] = remarks_radio != "" ? remarks_radio : remark_approvalnotok_radioBtn.Text;

                tableSizeY = tableSizeY + 1;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 9]).Merge(Type.Missing);
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 1]).Font.Bold = true;
                excel_worksheet.Cells[tableSizeY, 1] = label10.Text;

                tableSizeY = tableSizeY + 1;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 1],
                    excel_worksheet.Cells[tableSizeY, 9]).Merge(Type.Missing);
                // The remake-reason text gets a full-width row (columns 1–9) under the label10
                // heading.
                excel_worksheet.Cells[tableSizeY, 1] = remake_reason_text;

                tableSizeY = tableSizeY + 1;
                // The customer entry comes last, with a bold label in column 6 and the value in
                // merged columns 7–8.
                excel_worksheet.Cells[tableSizeY, 6] = label1.Text;
                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 6],
                    excel_worksheet.Cells[tableSizeY, 6]).Font.Bold = true;

                excel_worksheet.get_Range(
                    excel_worksheet.Cells[tableSizeY, 7],
                    excel_worksheet.Cells[tableSizeY, 8]).Merge(Type.Missing);
                excel_worksheet.Cells[tableSizeY, 7] = costumer_text;


                // The two top-edge borders use fixed ranges from the string table, so they do not
                // move with tableSizeY.
                Borders border2 = excel_worksheet.get_Range(StringTable.Get(183436), StringTable.Get(183443)).Borders;
                border2[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                border2[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;


                Borders border3 = excel_worksheet.get_Range(StringTable.Get(183450), StringTable.Get(183457)).Borders;
                border3[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                border3[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;

                // Opens in the Desktop folder and asks before overwriting an existing file.
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.InitialDirectory = Convert.ToString(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                // The suggested name starts with the customer text, then StringTable 2149, the
                // translated title, and StringTable 183464.
                saveFileDialog1.FileName = costumer_text + StringTable.Get(2149) +
                    Localizer.LookupTranslation(StringTable.Get(181347), false) +
                    StringTable.Get(183464);
                saveFileDialog1.OverwritePrompt = true;
                // Cancelling skips saving; finally still quits Excel, and the unsaved workbook is
                // dropped.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    excel_workbook.SaveAs(saveFileDialog1.FileName,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing,
                    XlSaveAsAccessMode.xlNoChange,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing,
                    Type.Missing);

                    // The workbook has just been saved, so closing it leaves no pending changes.
                    excel_workbook.Close(Type.Missing, Type.Missing, Type.Missing);
                    // Closes the form before the confirmation appears; the remaining statements
                    // and the finally block still run.
                    Close();
                    DialogResult resultant = MessageBox.Show(StringTable.Get(183475));
                }
            }
            catch (Exception ex)
            {
                // Any COM or file error is shown as its message only, and the form stays open.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Quit plus ReleaseComObject frees the Excel process this method started, on
                // success, cancel or exception alike.
                if (excelApp != null)
                {
                    excelApp.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
                }
            }


        }

        private void ColourMeasurementEditor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs once the form is visible. A failed lookup shows a message and disables the export
        /// button, so button1_Click is never reached without an Excel COM registration.
        /// </summary>
        private void ColourMeasurementEditor_Shown(object sender, EventArgs e)
        {
            // GetTypeFromProgID returns null when the ProgID is not registered.
            if (Type.GetTypeFromProgID("Excel.Application") == null)
            {
                DialogResult dr = MessageBox.Show(Localizer.LookupTranslation(StringTable.Get(183557), false));
                button1.Enabled = false;
            }
        }
    }
}
