/*
 * Sets up WinForms DataGridView columns for three grids: a formula list with an added image
 * column, a color-line grid whose rows get a swatch drawn from Lab values stored as XML, and a
 * numbered code-entry grid. It also reads the entered codes back from that last grid. Each setup
 * hides every column through GridHelper, then shows the named ones again with a header, fill
 * weight and display position. Columns are found by name, so each method expects the bound data to
 * already supply those columns. SetupColorColumns reads cell values, so rows must be bound before
 * it runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;
using RallaFen.Utils.Spectro.LAB;

namespace App
{
    internal static class GridColumnLayout
    {
        /// <summary>
        /// Hides and locks every column first, inserts the image column at the front, then shows a
        /// fixed set of named columns with weights and headers. Each of those names must exist in
        /// the bound data.
        /// </summary>
        internal static void SetupImageColumns(ref DataGridView dgv)
        {
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.AutoGenerateColumns = false;
            GridHelper.HideEveryColumn(ref dgv);
            GridHelper.MakeColumnsReadOnly(ref dgv);

            DataGridViewImageColumn imgsample = new DataGridViewImageColumn
            {
                Name = "COT_SAMPLE",
                HeaderText = "Approved",
                Resizable = DataGridViewTriState.False,
                DisplayIndex = 0,
                FillWeight = 5
            };


            // Inserting at index 0 shifts every other column's index, which is why everything
            // after this is addressed by name.
            dgv.Columns.Insert(0, imgsample);
            dgv.Columns["COT_ID"].Visible = true;
            dgv.Columns["COT_ID"].FillWeight = 10;
            dgv.Columns["COT_ID"].DisplayIndex = 1;
            dgv.Columns["COT_ID"].HeaderText = Localizer.LookupTranslation("Formula", false);

            dgv.Columns["COT_DESC"].Visible = true;
            dgv.Columns["COT_DESC"].HeaderText = Localizer.LookupTranslation("Description", false);
            dgv.Columns["COT_DESC"].FillWeight = 7;
            dgv.Columns["COT_DESC"].DisplayIndex = 2;

            dgv.Columns["COT_APPRO_NAME"].Visible = true;
            dgv.Columns["COT_APPRO_NAME"].HeaderText = Localizer.LookupTranslation("Approved By", false);
            dgv.Columns["COT_APPRO_NAME"].FillWeight = 4;
            dgv.Columns["COT_APPRO_NAME"].DisplayIndex = 3;

            dgv.Columns["COT_STATUS"].Visible = true;
            dgv.Columns["COT_STATUS"].HeaderText = Localizer.LookupTranslation("Status", false);
            dgv.Columns["COT_STATUS"].FillWeight = 7;
            dgv.Columns["COT_STATUS"].DisplayIndex = 4;

            dgv.Columns["COT_CREATED_BY"].Visible = true;
            dgv.Columns["COT_CREATED_BY"].HeaderText = "Encoder";
            dgv.Columns["COT_CREATED_BY"].FillWeight = 5;
            dgv.Columns["COT_CREATED_BY"].DisplayIndex = 5;

            dgv.Columns["COT_CREATED_DATE"].Visible = true;
            dgv.Columns["COT_CREATED_DATE"].HeaderText = "Created Date";
            dgv.Columns["COT_CREATED_DATE"].FillWeight = 5;
            dgv.Columns["COT_CREATED_DATE"].DisplayIndex = 6;

            dgv.Columns["COT_UPDATED_BY"].Visible = true;
            dgv.Columns["COT_UPDATED_BY"].HeaderText = "Updated By";
            dgv.Columns["COT_UPDATED_BY"].FillWeight = 5;
            dgv.Columns["COT_UPDATED_BY"].DisplayIndex = 7;

            dgv.Columns["COT_UPDATED_DATE"].Visible = true;
            dgv.Columns["COT_UPDATED_DATE"].HeaderText = "Updated Date";
            dgv.Columns["COT_UPDATED_DATE"].FillWeight = 5;
            dgv.Columns["COT_UPDATED_DATE"].DisplayIndex = 8;

            dgv.Columns["COT_APPROVED_DATE"].Visible = true;
            dgv.Columns["COT_APPROVED_DATE"].HeaderText = "Approved Date";
            dgv.Columns["COT_APPROVED_DATE"].FillWeight = 5;
            dgv.Columns["COT_APPROVED_DATE"].DisplayIndex = 9;

            dgv.Columns["COT_POSTED_BY"].Visible = true;
            dgv.Columns["COT_POSTED_BY"].HeaderText = "Posted By";
            dgv.Columns["COT_POSTED_BY"].FillWeight = 5;
            dgv.Columns["COT_POSTED_BY"].DisplayIndex = 13;

            dgv.Columns["FixAngle"].Visible = true;
            dgv.Columns["FixAngle"].HeaderText = Localizer.TranslateWithFallback("Fixed Angle(°)", false);
            dgv.Columns["FixAngle"].FillWeight = 5;
            dgv.Columns["FixAngle"].DisplayIndex = 14;
        }
    }

    internal static class ColorGridBuilder
    {
        /// <summary>
        /// angle1 picks the measurement angle for rows whose MEA_INST_TYPE is "D65" or "device"
        /// (any case), and angle2 picks it for all other rows.
        /// </summary>
        internal static void SetupColorColumns(
         ref DataGridView dgv, int angle1, int angle2)
        {
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.AutoGenerateColumns = false;
            GridHelper.HideEveryColumn(ref dgv);


            dgv.Columns["COL_LINE_CODE"].Visible = true;
            dgv.Columns["COL_LINE_CODE"].FillWeight = 30;
            dgv.Columns["COL_LINE_CODE"].DisplayIndex = 0;
            dgv.Columns["COL_LINE_CODE"].HeaderText = Localizer.LookupTranslation("Color Line Code", false);

            dgv.Columns["COL_STD_BATCH"].Visible = true;
            dgv.Columns["COL_STD_BATCH"].FillWeight = 15;
            dgv.Columns["COL_STD_BATCH"].DisplayIndex = 1;
            dgv.Columns["COL_STD_BATCH"].HeaderText = Localizer.LookupTranslation("COL_STD_BATCH", false);

            dgv.Columns["COL_LINE_DESC"].Visible = true;
            dgv.Columns["COL_LINE_DESC"].FillWeight = 15;
            dgv.Columns["COL_LINE_DESC"].DisplayIndex = 2;
            dgv.Columns["COL_LINE_DESC"].HeaderText = Localizer.LookupTranslation("COL_LINE_DESC", false);

            DataGridViewImageColumn img;
            // The image column is created only once, so calling this again on the same grid does
            // not add a second visualization column.
            if (!dgv.Columns.Contains("COL_LINE_IMAGE"))
            {
                img = new DataGridViewImageColumn
                {
                    DisplayIndex = 3,
                    HeaderText = Localizer.LookupTranslation("VISUALIZATION", false),
                    Visible = true,
                    FillWeight = 15,
                    Name = "COL_LINE_IMAGE"
                };
                var imgapp = dgv.Columns.Add(img);

                // The blank bitmap is made transparent and set as the column's NullValue. Rows
                // that never get a swatch then show an empty image instead of the default
                // missing-image placeholder.
                Bitmap bmp = new Bitmap(img.Width, 200);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                    bmp.MakeTransparent();
                    g.DrawImage(bmp, bmp.Width, 0, bmp.Width, bmp.Height);
                }
                img.DefaultCellStyle.NullValue = bmp;
            }

            dgv.Columns["COL_LINE_IMAGE"].Visible = true;

            foreach (DataGridViewRow item in dgv.Rows)
            {
                // Each parsed angle entry carries its L, a and b values at positions 0, 1 and 2 of
                // values. Only entries whose angle matches the selected angle for the row's
                // instrument type produce a swatch.
                foreach (var ang in LABData.FromXml(item.Cells["COL_LABVALUE"].Value.ToString()).angles)
                {
                    bool ex = false;
                    // Example: with angle1 = 45 and angle2 = 15, a "Device" row keeps only its 45
                    // entry and draws with ex = true. A row of another type keeps only its 15
                    // entry and draws with ex = false. If several entries match, the last one wins
                    // because each overwrites the cell.
                    if (item.Cells["MEA_INST_TYPE"].Value.ToString() == "D65" ||
                     item.Cells["MEA_INST_TYPE"].Value.ToString().ToLower() == "device")
                    {
                        ex = true;
                        if (angle1 != ang.angle)
                            continue;

                    }
                    else if (angle2 != ang.angle)
                        continue;

                    DataGridViewImageCell cell = new DataGridViewImageCell();
                    IRgb irgb = ColorConverter2.ToRgb(new Lab
                    {
                        L = ang.values[0],
                        A = ang.values[1],
                        B = ang.values[2]
                    });

                    // The Lab triple is converted to RGB and drawn as a 200x200 tile. That tile is
                    // then shown inside a 30-pixel row.
                    item.Cells["COL_LINE_IMAGE"].Value = TilePager.CreateBitmap((Rgb)irgb, ex, 200, 200, false);
                }

            }

            // The template height covers rows added later, and the loop resizes the rows that
            // already exist.
            dgv.RowTemplate.Height = 30;
            foreach (DataGridViewRow item in dgv.Rows)
            {
                item.Height = 30;
            }

            // Sorting is turned off for every column, including the image column added above.
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Builds a new two-column table with one row per color numbered from 1, then blank
        /// numbered rows up to count. Example: colors {"A","B"} and count 4 give rows 1 A, 2 B, 3
        /// and 4 blank. If count is below the number of colors, no blank rows are added and every
        /// color still appears.
        /// </summary>
        internal static void BindValuesWithRowNumbers(
         DataGridView dgv, List<string> colors, int count)
        {
            DataTable dataSource = new DataTable();

            DataColumn no = new DataColumn("COL_NO");
            dataSource.Columns.Add(no);

            DataColumn lineCode = new DataColumn("COL_LINE_CODE");
            dataSource.Columns.Add(lineCode);

            int i = 1;
            foreach (string item in colors)
            {
                DataRow dr = dataSource.NewRow();
                dr["COL_NO"] = i.ToString();
                dr["COL_LINE_CODE"] = item;
                i++;
                dataSource.Rows.Add(dr);
            }

            for (; i <= count; i++)
            {
                DataRow dr = dataSource.NewRow();
                dr["COL_NO"] = i.ToString();
                dataSource.Rows.Add(dr);
            }

            // Binding replaces any earlier source. The name lookups below rely on the grid having
            // columns named after the table's two columns.
            dgv.DataSource = dataSource;

            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.AutoGenerateColumns = false;
            GridHelper.HideEveryColumn(ref dgv);

            dgv.Columns["COL_NO"].Visible = true;
            dgv.Columns["COL_NO"].FillWeight = 20;
            dgv.Columns["COL_NO"].DisplayIndex = 0;
            // Only the number column is made read-only, so users can type codes into the blank
            // padding rows.
            dgv.Columns["COL_NO"].ReadOnly = true;
            dgv.Columns["COL_NO"].HeaderText = Localizer.LookupTranslation("#", false);

            dgv.Columns["COL_LINE_CODE"].Visible = true;
            dgv.Columns["COL_LINE_CODE"].FillWeight = 80;
            dgv.Columns["COL_LINE_CODE"].DisplayIndex = 1;
            dgv.Columns["COL_LINE_CODE"].HeaderText = Localizer.LookupTranslation("Color Line Code", false);

            // Selects the first code cell so editing can start there. When there are no colors and
            // count is below 1, the table is empty and nothing is selected.
            if (dgv.Rows.Count > 0)
            {
                dgv.Rows[0].Cells["COL_LINE_CODE"].Selected = true;
            }
        }

        /// <summary>
        /// Walks the rows in order and returns each code as typed, untrimmed. Codes that are empty
        /// or whitespace only are skipped.
        /// </summary>
        internal static List<string> ReadNonEmptyValues(DataGridView dgv)
        {

            List<string> codes = new List<string>();

            foreach (DataGridViewRow drow in dgv.Rows)
            {
                // Padding rows from BindValuesWithRowNumbers hold DBNull. Its ToString gives an
                // empty string, so the check below drops those rows.
                string code = drow.Cells["COL_LINE_CODE"].Value.ToString();

                if (code.Trim() == "")
                    continue;
                codes.Add(code);
            }
            return codes;
        }
    }
}
