// Replacement for AForge.Imaging.Filters.Dilatation (assembly AForge.Imaging), which no registry here serves: a 3x3
// dilation. Each channel of every pixel becomes the largest value of that channel in the pixel's 3x3 neighbourhood
// (cut at the image edges); the result is a new 32bpp ARGB bitmap of the same size.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging.Filters
{
    public class Dilatation
    {
        public Bitmap Apply(Bitmap image)
        {
            int width = image.Width, height = image.Height, stride = width * 4;
            var rect = new Rectangle(0, 0, width, height);
            var source = new byte[stride * height];
            var target = new byte[source.Length];

            BitmapData data = image.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, source, y * stride, stride);
            image.UnlockBits(data);

            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    for (int c = 0; c < 4; c++)
                    {
                        byte max = 0;
                        for (int ny = Math.Max(y - 1, 0); ny <= Math.Min(y + 1, height - 1); ny++)
                            for (int nx = Math.Max(x - 1, 0); nx <= Math.Min(x + 1, width - 1); nx++)
                                max = Math.Max(max, source[ny * stride + nx * 4 + c]);
                        target[y * stride + x * 4 + c] = max;
                    }

            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            data = result.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(target, y * stride, data.Scan0 + y * data.Stride, stride);
            result.UnlockBits(data);
            return result;
        }
    }
}
