namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces
{
    /// <summary>
    /// sRGB colour, each component from 0 to 255.
    /// </summary>
    public interface IRgb : IColorSpace
    {
        double R { get; set; }
        double G { get; set; }
        double B { get; set; }
    }
}
