using System.Drawing;
using App;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// Rules the formula jobs rest on: the swatch bitmaps.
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
    }
}
