namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces
{
    /// <summary>
    /// CIELAB colour: L from 0 to 100, A green (-) to red (+), B blue (-) to yellow (+).
    /// </summary>
    public class Lab : App.ILabColorSpace
    {
        public double L { get; set; }
        public double A { get; set; }
        public double B { get; set; }

        public double[] ToArray()
        {
            return new double[] { L, A, B };
        }
    }
}
