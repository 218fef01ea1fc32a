/*
 * Three-byte pixel whose fields are laid out in blue, green, red order.
 */
namespace RallaFen.Utils.Drawing
{
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }
}
