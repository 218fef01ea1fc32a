using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using App;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// Rules the formula jobs rest on: the swatch bitmaps, the results grid's table, rounded amounts and
    /// unit conversion.
    /// </summary>
    public class B1RuleTests
    {
        // A swatch is filled with its colour; -1 marks a row without colour and gives a blank image.
        [Fact]
        public void SwatchBitmapIsFilledUnlessItHasNoColour()
        {
            Bitmap swatch = TilePager.CreateBitmap(new ColorValue(10, 20, 30), false, 4, 4, false);
            Bitmap blank = TilePager.CreateBitmap(new ColorValue(-1, -1, -1), false, 4, 4, false);

            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), swatch.GetPixel(2, 2).ToArgb());
            Assert.Equal(0, blank.GetPixel(2, 2).A);
        }

        // A gradient swatch is speckled, and the speckles are spread into patches: no pixel is left
        // lighter than all eight around it.
        [Fact]
        public void GradientSwatchSpreadsItsSpeckles()
        {
            Bitmap swatch = TilePager.CreateBitmap(new ColorValue(120, 60, 30), true, 60, 30, false);

            for (int x = 1; x < swatch.Width - 1; x++)
                for (int y = 1; y < swatch.Height - 1; y++)
                {
                    int red = swatch.GetPixel(x, y).R, around = 0;
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                            if (dx != 0 || dy != 0) around = System.Math.Max(around, swatch.GetPixel(x + dx, y + dy).R);
                    Assert.True(red <= around, "single speckle at " + x + "," + y);
                }
        }

        // A grid that lets the user add rows ends in its empty new row, which the table of its rows
        // leaves out (the results grid's copy, MainForm5.GridEvents).
        [Fact]
        public void GridTableLeavesOutTheEmptyNewRow()
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("Code", "");
            grid.Rows.Add("x");

            System.Data.DataTable table = GridHelper.ToDataTable(grid);

            Assert.Equal(1, table.Rows.Count);
            Assert.Equal("x", table.Rows[0]["Code"]);
        }

        // A rounded amount is read back alike in every culture: 1.236 to two places is 1.24, also
        // where the comma is the decimal mark.
        [Fact]
        public void RoundedAmountIsTheSameWhereTheCommaIsTheDecimalMark()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.24, NumberUtils.ParseLocalized("1.236", "0.00"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        // An amount is scaled from its unit into the base and back into the target unit, so a
        // conversion to its own unit keeps it.
        [Fact]
        public void ConversionToTheSameUnitKeepsTheAmount()
        {
            Assert.Equal(10, UnitConversion.ConvertUnitValue("10", "Q", "Q"), 6);
        }

        // Mass units convert through grams: two pounds are 0.907184 kilograms, two kilograms 2000 grams,
        // also in a grid.
        [Fact]
        public void MassConversionGoesThroughGrams()
        {
            Assert.Equal(0.907184, MassUnit.ConvertMass(2, MassUnit.Pound, MassUnit.Kilogram), 6);
            Assert.Equal(2000, MassUnit.ConvertMass(2, MassUnit.Kilogram, MassUnit.Gram), 6);

            // A grid converts every row, its blank new-entry row included.
            DataGridView grid = new DataGridView();
            grid.Columns.Add("Amount", "Amount");
            grid.Rows.Add("2");
            MassUnit.ConvertGridColumns(grid, MassUnit.Kilogram, MassUnit.Gram, new[] { "Amount" });
            Assert.Equal(2000.0, grid.Rows[0].Cells["Amount"].Value);
        }
    }
}
