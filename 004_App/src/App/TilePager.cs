/*
 * Shows the rows bound to a grid as clickable color tiles in a panel, 300 per page, and builds
 * tiles and bitmaps for other callers. Bind stores the panel, grid and data table in static fields
 * and resets to the first page. RenderPage reads those fields, rebuilds the panel's contents, and
 * wires each tile's click to select its grid row through WindowManager.detailForm. The Next and
 * Back buttons change pageIndex and render again. Bitmaps made with the cache flag set stay in a
 * shared list until ClearBitmapCache disposes them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;

namespace App
{
    static class TilePager
    {
        /// <summary>
        /// Shared by every render; set only by Bind, so RenderPage must not run before Bind.
        /// </summary>
        static DataTable dataTable;
        static DataGridView grid;
        static Panel panel = null;
        /// <summary>
        /// Zero-based page number; page n covers grid rows 300*n up to 300*n+299.
        /// </summary>
        static int pageIndex = 0;
        private static List<Bitmap> bitmapCache = new List<Bitmap>();
        /// <summary>
        /// The ref on panel has no effect on the caller, because the parameter is never reassigned.
        /// </summary>
        internal static void Bind(ref Panel panel, DataGridView grid)
        {
            TilePager.panel = panel;
            dataTable = App.GridHelper.GetDataTable(ref grid);
            TilePager.grid = grid;

            pageIndex = 0;

            RenderPage();
        }

        private static void RenderPage()
        {
            // The controls are copied out before Clear so that each old tile and button can still
            // be disposed after it has left the panel.
            List<Control> oldControls = new List<Control>();
            foreach (Control oldControl in panel.Controls)
            {
                oldControls.Add(oldControl);
            }
            panel.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            int left = 0, top = 0;

            // With pageIndex 1 this visits rows 300 to 599, and stops early at the end of
            // grid.Rows.
            for (int rowIndex = 300 * pageIndex; rowIndex < grid.Rows.Count &&
                rowIndex < 300 * (pageIndex + 1); rowIndex++)
            {
                // Reads through the grid row's bound DataRowView, so the tiles follow the grid's
                // current sort and filter order.
                DataRow dr = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;

                double r = 0;
                double g = 0;
                double b = 0;

                ColorTile panel3 = new ColorTile(true);

                string stoneText = dr[StringTable.Resolve(1249)].ToString() + StringTable.Resolve(10539)
                    + dr[StringTable.Resolve(51326)].ToString() + StringTable.Resolve(10539)
                    + dr[StringTable.Resolve(1308)].ToString() + StringTable.Resolve(10539)
                    + dr[StringTable.Resolve(1290)].ToString();
                // A blank flag cell counts as false, while a non-blank cell must parse with
                // bool.Parse or an exception is thrown.
                bool matchImageColor = false;
                if (dr[StringTable.Resolve(1273)].ToString().Trim() != "")
                {
                    if(bool.Parse(dr[StringTable.Resolve(1273)].ToString()))
                    {
                        matchImageColor = true;
                    }
                }

                bool hasColor = false;

                // The flag chooses which of two column triples supplies the color, and all three
                // cells of that triple must be non-empty; otherwise the tile gets text only.
                if (matchImageColor)
                {
                    if (dr[StringTable.Resolve(51333)].ToString() != "")
                    {
                        if (dr[StringTable.Resolve(51340)].ToString() != "")
                        {
                            if (dr[StringTable.Resolve(51347)].ToString() != "")
                            {
                                hasColor = true;
                                r = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51333)].ToString(), "");
                                g = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51340)].ToString(), "");
                                b = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51347)].ToString(), "");
                            }
                        }
                    }
                }
                else
                {
                    if (dr[StringTable.Resolve(51354)].ToString() != "")
                    {
                        if (dr[StringTable.Resolve(51361)].ToString() != "")
                        {
                            if (dr[StringTable.Resolve(51368)].ToString() != "")
                            {
                                hasColor = true;
                                r = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51354)].ToString(), "");
                                g = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51361)].ToString(), "");
                                b = App.NumberUtils.ParseLocalized(dr[StringTable.Resolve(51368)].ToString(), "");
                            }
                        }
                    }
                }
                if (hasColor)
                {
                    ColorValue del = App.ColorFactory.FromComponents(r, g, b);
                    panel3 = new ColorTile(del.R, del.G, del.B, stoneText, matchImageColor, true, true);
                }
                else
                {
                    panel3 = new ColorTile(stoneText, true);

                }
                panel.Controls.Add(panel3);
                // Tile width is a third of the panel minus 20. For a 920-pixel panel that is 286,
                // so lefts run 0, 286 and 572; after the third tile 858 + 286 exceeds 920, so the
                // next tile wraps to a new row.
                panel3.SetBounds(left, top
                    , panel.Width / 3 - 20, panel3.Height);

                left = panel3.Location.X + panel3.Size.Width;
                panel3.Click += new EventHandler(panel3_Click);
                panel3.Cursor = Cursors.Hand;
                // SwatchIndex holds the absolute grid row index, not the position on the page, so
                // SelectTile can pass it straight to SelectRow.
                panel3.SwatchIndex = rowIndex;
                if (left + panel3.Size.Width > panel.Width)
                {
                    top = panel3.Location.Y + panel3.Size.Height;
                    left = 0;
                }

                panel.AutoScroll = true;
            }
            // Uses the data table's row count, not the grid's, to decide whether a later page
            // exists.
            if (dataTable.Rows.Count > 300 * (pageIndex + 1))
            {
                Button nextButton = new Button();
                nextButton.Text = StringTable.Resolve(51375);
                // Both buttons sit at the current top, which after a wrap is the row just below
                // the last tiles.
                nextButton.SetBounds(panel.Width - nextButton.Width - 100, top, nextButton.Width, 30);
                panel.Controls.Add(nextButton);
                nextButton.Click += new EventHandler(NextPage_Click);
            }
            if (pageIndex > 0)
            {
                Button backButton = new Button();
                backButton.Text = StringTable.Resolve(51394);
                backButton.SetBounds(panel.Width - 300, top, backButton.Width, 30);
                panel.Controls.Add(backButton);
                backButton.Click += new EventHandler(PreviousPage_Click);
            }
        }


        /// <summary>
        /// Builds a single tile for a record, outside the paged panel; its text is the translated
        /// description and code, or the table, culture, filter and code when showDetails is set.
        /// </summary>
        internal static ColorTile CreateTile(PageRecord5 record, bool showDetails)
        {
            double r = 0;
            double g = 0;
            double b = 0;
            ColorTile del = new ColorTile(false);

            FormulaTranslator translator = new FormulaTranslator(record.Description);

            string colorBoxText = translator.Translate() + StringTable.Resolve(10539)
                + record.Code;
            if (showDetails)
            {
                colorBoxText = record.TableName
                    + StringTable.Resolve(10539) + record.Culture
                    + StringTable.Resolve(10539) + record.FilterExpression
                    + StringTable.Resolve(10539) + record.Code;
            }

            bool found = false;

            // ShowOption17 chooses whether the record's Path is looked up as a PanelRecord or a
            // DimensionRecord. The Width, Height and Depth found there become the three color
            // components.
            if (record.ShowOption17)
            {
                App.PanelRecord panelRecord = new App.PanelRecord((DataAccessBase)Program.PrimaryFlags);
                if (panelRecord.LoadWhere(StringTable.Resolve(3472), record.Path))
                {
                    found = true;
                    r = panelRecord.Width;
                    g = panelRecord.Height;
                    b = panelRecord.Depth;
                }
            }
            else
            {
                DimensionRecord dimensionRecord = new DimensionRecord((DataAccessBase)Program.PrimaryFlags);
                if (dimensionRecord.LoadWhere(StringTable.Resolve(3472), record.Path))
                {
                    found = true;
                    r = dimensionRecord.Width;
                    g = dimensionRecord.Height;
                    b = dimensionRecord.Depth;
                }
            }

            if (found)
            {
                ColorValue color = App.ColorFactory.FromComponents(r, g, b);
                del = new ColorTile(
                    color.R
                    , color.G
                    , color.B, colorBoxText, record.ShowOption17, false, false);
            }
            else
            {
                // When no row matches the path, the tile shows the text with no color.
                del = new ColorTile(colorBoxText, false);
            }

            return del;

        }


        static void panel3_Click(object sender, EventArgs e)
        {
            SelectTile((ColorTile)sender);
        }

        internal static void SelectTile(ColorTile tile)
        {
            WindowManager.detailForm.SelectRow(tile.SwatchIndex, true);
        }

        static void PreviousPage_Click(object sender, EventArgs e)
        {
            // No bound check here, because the Back button exists only when pageIndex is above
            // zero, and Next only when more rows remain.
            pageIndex -= 1;
            RenderPage();
        }

        static void NextPage_Click(object sender, EventArgs e)
        {
            pageIndex += 1;
            RenderPage();
        }


        /// <summary>
        /// Returns a width by height bitmap filled with the color, or shaded by
        /// ColorTile.CreateGradientBitmap when gradient is set.
        /// </summary>
        internal static Bitmap CreateBitmap(ColorValue color,
            bool gradient, int width, int height, bool cache)
        {

            Bitmap png1 = new Bitmap(width, height);

            // A -1 component gives back the new, unpainted bitmap, and that early return skips the
            // cache even when cache is true.
            if (color.R == -1 ||
                color.G == -1 ||
                color.B == -1)
            {
                return png1;
            }



            if (gradient)
            {
                png1 = ColorTile.CreateGradientBitmap(color.R,
                    color.G,
                    color.B, width, height);

            }
            else
            {
                int r = color.R;
                int g = color.G;
                int b = color.B;

                using (Graphics objGraphics = Graphics.FromImage(png1))
                {
                    Color color1 = Color.FromArgb(r, g, b);

                    // A linear brush whose start and end colors are equal paints a solid fill.
                    // Color.FromArgb throws if any component lies outside 0 to 255.
                    System.Drawing.Drawing2D.LinearGradientBrush ir2 = new global::System.Drawing.Drawing2D.LinearGradientBrush(
                        new Rectangle(0, 0, width, height), color1, color1, 0.0f, false);
                    Pen pen = new Pen(ir2);

                    objGraphics.FillRectangle(pen.Brush, 0, 0, png1.Width, png1.Height);

                    objGraphics.Dispose();
                    ir2.Dispose();
                    pen.Dispose();

                }
            }


            // Cached bitmaps are owned by the cache, and ClearBitmapCache disposes them. Uncached
            // ones belong to the caller.
            if (cache)
            {
                bitmapCache.Add(png1);
            }
            return png1;

        }


        /// <summary>
        /// Disposes every cached bitmap, empties the list and forces a collection; any bitmap from
        /// the cache that is still in use becomes invalid.
        /// </summary>
        internal static void ClearBitmapCache()
        {
            for (int i = 0; i < bitmapCache.Count; i++)
            {
                Bitmap bitmap = bitmapCache[i];
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }
            }

            bitmapCache.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Casting the Rgb components to int truncates them, so 127.9 becomes 127 before the main
        /// overload runs.
        /// </summary>
        internal static Bitmap CreateBitmap(Rgb color, bool gradient, int width, int height, bool cache)
        {
            Bitmap bitmap = CreateBitmap(new ColorValue()
            {
                R = (int)color.R,
                G = (int)color.G,
                B = (int)color.B
            }, gradient, width, height, cache);

            return bitmap;
        }
    }
}
