/*
 * Contract for scoring two colour-space values as one double.
 */
namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces.Comparisons
{
    public interface IColorSpaceComparison
    {
        double Compare(IColorSpace a, IColorSpace b);
    }
}
