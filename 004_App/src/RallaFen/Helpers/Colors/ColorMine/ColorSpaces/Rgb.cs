namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces
{
    /// <summary>
    /// sRGB colour, each component from 0 to 255.
    /// </summary>
    public class Rgb : IRgb
    {
        public double R { get; set; }
        public double G { get; set; }
        public double B { get; set; }

        public double[] ToArray()
        {
            return new double[] { R, G, B };
        }
    }
}
