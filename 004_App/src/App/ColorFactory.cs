using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;

namespace App
{
    /// <summary>
    /// Swatch colours from stored CIELAB components.
    /// </summary>
    internal static class ColorFactory
    {
        internal static ColorValue FromComponents(double lightness, double greenRed, double blueYellow)
        {
            IRgb rgb = ColorConverter2.ToRgb(new Lab { L = lightness, A = greenRed, B = blueYellow });
            // Math.Round takes halves to the even neighbour, so 126.5 gives 126 and 127.5 gives
            // 128.
            return new ColorValue((int)System.Math.Round(rgb.R), (int)System.Math.Round(rgb.G), (int)System.Math.Round(rgb.B));
        }
    }
}
