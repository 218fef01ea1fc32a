namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces
{
    /// <summary>
    /// A colour in one colour space, read as its components in the space's own order.
    /// </summary>
    public interface IColorSpace
    {
        double[] ToArray();
    }
}
