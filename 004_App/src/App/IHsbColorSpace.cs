/*
 * HSB colour space exposing H, S and B as read-write doubles.
 */
namespace App
{
    internal interface IHsbColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
    {
        double H { get; set; }
        double S { get; set; }
        double B { get; set; }
    }
}
