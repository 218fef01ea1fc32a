namespace App
{
    /// <summary>
    /// A swatch colour as whole red, green and blue values; -1 in every channel marks no colour.
    /// </summary>
    internal class ColorValue
    {
        internal int R { get; set; }
        internal int G { get; set; }
        internal int B { get; set; }

        internal ColorValue()
        {
        }

        internal ColorValue(int red, int green, int blue)
        {
            R = red;
            G = green;
            B = blue;
        }
    }
}
