/*
 * Delegate for any function that scores two colour-space values as one double.
 */
namespace App
{
    internal delegate double ColorSpaceDistance(RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace a, RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace b);
}
