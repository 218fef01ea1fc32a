/*
 * Gives pointer access to the pixels of a private copy of a bitmap. The constructor copies the
 * input, and LockPixels locks the copy as 24-bit RGB while recording the row stride and base
 * address. GetPixel and SetPixel then read and write PixelData through GetPixelPointer.
 * UnlockPixels releases the lock and clears the pointers, after which ResultBitmap returns the
 * edited copy.
 */
using System.Drawing;
using System.Drawing.Imaging;
using RallaFen.Utils.Drawing;

namespace App
{
    unsafe class PixelBuffer
    {
        public PixelBuffer(Bitmap bitmap)
        {
            this.bitmap = new Bitmap(bitmap);
        }
        public Bitmap
            ResultBitmap
        {
            get
            {
                return bitmap;
            }
        }
        public void LockPixels()
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref unit);
            Rectangle area = new Rectangle(
                (int)bounds.X,
                (int)bounds.Y,
                (int)bounds.Width,
                (int)bounds.Height);
            // Rows are padded to a multiple of four bytes: if PixelData is three bytes, a 5-pixel
            // row takes 15 bytes and the stride becomes 16.
            stride = ((int)bounds.Width) * sizeof(PixelData);
            if (stride % 4 != 0)
                stride = 4 * (stride / 4 + 1);
            bitmapData = bitmap.LockBits(area,
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            basePointer = (byte*)(void*)bitmapData.Scan0;
        }
        public PixelData
            GetPixel(int x, int y)
        {
            return (*GetPixelPointer(x, y));
        }
        public void
            SetPixel(int x, int y, PixelData pixel)
        {
            *GetPixelPointer(x, y) = pixel;
        }
        public void UnlockPixels()
        {
            bitmap.UnlockBits(bitmapData);
            bitmapData = null;
            basePointer = null;
        }
        public PixelData*
            GetPixelPointer(int x, int y)
        {
            // The address is the base plus y whole rows plus x pixels; with stride 16 and 3-byte
            // pixels, pixel (2, 1) starts at byte 22.
            return (PixelData*)(basePointer + y * stride + x * sizeof(PixelData));
        }
        private Bitmap bitmap;
        private int stride;
        private BitmapData bitmapData;
        private byte* basePointer = null;
    }
}
