/*
 * Lab colour space exposing L, A and B as read-write doubles.
 */
namespace App
{
    internal interface ILabColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
    {
        double L { get; set; }
        double A { get; set; }
        double B { get; set; }
    }
}
