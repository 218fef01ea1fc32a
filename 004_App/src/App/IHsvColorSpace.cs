
/*
 * HSV colour space exposing H, S and V as read-write doubles.
 */
namespace App
{
    internal interface IHsvColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
    {
        double H { get; set; }
        double S { get; set; }
        double V { get; set; }
    }
}
