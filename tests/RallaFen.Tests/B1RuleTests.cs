using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App;
using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;
using Xunit;

/// <summary>
/// Rules the formula jobs rest on: the swatch and chart colours, the template of the PDF label,
/// the confirmation of corrected amounts and the copies the previews work on.
/// </summary>
public class B1RuleTests
{
    // Swatches and Lab charts turn stored CIELAB (D65) into sRGB, clipping what sRGB can't show.
    [Theory]
    [InlineData(53.2408, 80.0925, 67.2032, 255, 0, 0)]
    [InlineData(50, 0, -200, 0, 160, 255)]
    public void LabComponentsGiveTheSwatchColour(double l, double a, double b, int red, int green, int blue)
    {
        ColorValue colour = ColorFactory.FromComponents(l, a, b);

        Assert.Equal(new[] { red, green, blue }, new[] { colour.R, colour.G, colour.B });
    }

    [Fact]
    public void RgbGivesHslHsvAndCmyk()
    {
        var rgb = new Rgb { R = 51, G = 102, B = 153 };
        var hsl = new Hsl();
        var hsv = new Hsv();
        var cmyk = new Cmyk();
        hsl.Initialize(rgb);
        hsv.Initialize(rgb);
        cmyk.Initialize(rgb);

        Assert.Equal(new[] { 210, 0.5, 0.4 }, hsl.ToArray(), new Near());
        Assert.Equal(new[] { 210, 2 / 3.0, 0.6 }, hsv.ToArray(), new Near());
        Assert.Equal(new[] { 2 / 3.0, 1 / 3.0, 0, 0.4 }, cmyk.ToArray(), new Near());

        cmyk.Initialize(new Rgb());
        Assert.Equal(new double[] { 0, 0, 0, 1 }, cmyk.ToArray());
    }

    // A swatch is filled with its colour; -1 marks a row without colour and gives a blank image.
    [Fact]
    public void SwatchBitmapIsFilledUnlessItHasNoColour()
    {
        Bitmap swatch = TilePager.CreateBitmap(new ColorValue(10, 20, 30), false, 4, 4, false);
        Bitmap blank = TilePager.CreateBitmap(new ColorValue(-1, -1, -1), false, 4, 4, false);

        Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), swatch.GetPixel(2, 2).ToArgb());
        Assert.Equal(0, blank.GetPixel(2, 2).A);
    }

    // The PDF label's template gets every [Key] replaced; without wkhtmltopdf no PDF is made and
    // nothing is thrown.
    [Fact]
    public void LabelTemplateIsFilledAndRenderedWithoutTheConverter()
    {
        string template = Path.GetTempFileName();
        File.WriteAllText(template, "<p>[Code] [Name] [Code]</p>");
        var values = new Dictionary<string, string> { { "Code", "C7" }, { "Name", "Red" } };
        string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

        string content = TemplateLoader.LoadTemplate(template, values);
        new ChartRenderer().Render(pdf, content);

        Assert.Equal("<p>C7 Red C7</p>", content);
        Assert.Equal("", TemplateLoader.LoadTemplate(template + ".missing", values));
        Assert.False(File.Exists(pdf));
        File.Delete(template);
    }

    // Yes switches the outputs to the corrected amounts; No keeps the plain ones.
    [Fact]
    public void ConfirmDialogReportsTheAnswer()
    {
        foreach (string answer in new[] { "yesButton", "noButton" })
        {
            using (var dialog = new ConfirmDialog())
            {
                dialog.Shown += (s, e) => Harness.Get<Button>(dialog, answer).PerformClick();
                dialog.ShowDialog();
                Assert.Equal(answer == "yesButton", dialog.Confirmed);
            }
        }
    }

    // Previews and editors work on a copy, so the grid's own rows never change.
    [Fact]
    public void PreviewCopyLeavesTheGridTableAlone()
    {
        var table = new DataTable();
        table.Columns.Add("amount");
        table.Rows.Add("5");

        DataTable copy = DataTableConverter.CloneTable(table);
        copy.Rows[0][0] = "7";

        Assert.Equal("5", table.Rows[0][0]);
        Assert.Equal(1, copy.Rows.Count);
    }

    class Near : IEqualityComparer<double>
    {
        public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-9;

        public int GetHashCode(double value) => 0;
    }
}
