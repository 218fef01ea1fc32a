


/*
 * Yxy colour space exposing Y1, X and Y2 as read-write doubles.
 */
namespace App
{
    internal interface IYxyColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
    {
        double Y1 { get; set; }
        double X { get; set; }
        double Y2 { get; set; }
    }
	
}
