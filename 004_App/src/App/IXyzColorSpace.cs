/*
 * XYZ colour space exposing X, Y and Z as read-write doubles.
 */
namespace App
{
    internal interface IXyzColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
    }
}
