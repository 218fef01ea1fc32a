/*
 * Scales bitmaps, builds a one-colour canvas streaked with randomly lightened vertical bands, and
 * paints a red fill over a copy of an image. ApplyLightBands fills a new 32-bit canvas with the
 * requested colour and hands it to PixelBuffer, which edits its own copy through locked pixel
 * memory. The order of calls matters: LockPixels comes before the per-pixel reads and writes, and
 * UnlockPixels comes after them. The bitmap returned is the buffer's copy. Every method returns a
 * new bitmap owned by the caller and leaves its input images unmodified.
 */
using RallaFen.Model;
using RallaFen.Utils;
using RallaFen.Utils.Drawing;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace App
{
    class ImageEffects
    {
        #region Drawing

        /// <summary>
        /// Stretches the whole source into a new bitmap of the requested size, so the aspect ratio
        /// is not kept when the proportions differ.
        /// </summary>
        public static Bitmap
            Resize(
            Bitmap source,
            double width,
            double height
            )
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 10.5 becomes 10
            // and 11.5 becomes 12; a result of zero or less makes the Bitmap constructor throw
            // ArgumentException.
            int targetWidth = Convert.ToInt32(width);
            int targetHeight = Convert.ToInt32(height);

            Bitmap result = new Bitmap(targetWidth, targetHeight);
            // Disposing the Graphics before returning releases its GDI+ handle while the finished
            // bitmap is handed back.
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.DrawImage(
                    source,
                    0,
                    0,
                    targetWidth,
                    targetHeight
                    );
            }
            return (result);
        }

        /// <summary>
        /// Fills a canvas with one colour, then lightens each pixel by a random amount whose range
        /// depends on which vertical band its column falls in. The result shows soft stripes that
        /// grow lighter towards the middle and fade again at the right.
        /// </summary>
        public static Bitmap
            ApplyLightBands(
            double imageWidth,
            double imageHeight,
            int alpha,
            int red,
            int green,
            int blue
            )
        {
            #region Converting

            // The casts truncate, so a width of 99.9 gives 99 pixels, unlike the rounding used in
            // Resize.
            Bitmap canvas =
                new Bitmap(
                    (int)imageWidth,
                    (int)imageHeight,
                    PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // The fill is opaque, and its red, green and blue channels become the starting
                // colour that every pixel reads back below.
                Pen pen = new Pen(Color.FromArgb(255,
                    red,
                    green,
                    blue));
                graphics.FillRectangle(pen.Brush, 0, 0, canvas.Width, canvas.Height);
            }

            // PixelBuffer works on a copy of canvas, so all edits land in that copy, which is the
            // bitmap the method returns.
            PixelBuffer buffer = new PixelBuffer(canvas);

            #endregion Converting

            #region Processing

            // Locking must happen before GetPixel and SetPixel, because both dereference the
            // locked pixel memory.
            buffer.LockPixels();

            for (int height = 0; height < canvas.Height; height++)
            {
                for (int width = 0; width < canvas.Width; width++)
                {
                    #region Bands

                    RallaFen.Utils.Drawing.PixelData pixel = buffer.GetPixel(width, height);
                    // The colour is rebuilt as opaque from the three channels only, so each pixel
                    // starts from the plain fill colour.
                    Color color = Color.FromArgb(pixel.red, pixel.green, pixel.blue);

                    // Band widths are fractions of the canvas width: 0.28, 0.17, 0.105, 0.127,
                    // 0.097, 0.097 and 0.137. They sum to 1.013, so every column lands in some
                    // band. For a 200-pixel canvas the band edges fall at 56, 90, 111, 136.4,
                    // 155.8, 175.2 and 202.6.
                    if (width >= 0)
                    {
                        if (width <= (canvas.Width * 0.28))
                        {
                            // RandomBetween is called anew for each pixel, so pixels within one
                            // band get differing amounts; the outer bands use 0 to 5 and the
                            // central band rises to 15 to 20.
                            color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)0f, (double)5f)));
                        }
                    }

                    // offset holds the right edge of the band just handled. Both edges are tested
                    // inclusively, so a column exactly on an edge, such as column 56 or 90 of a
                    // 200-pixel canvas, is lightened by both neighbouring bands in turn.
                    double offset = (canvas.Width * 0.28);

                    if (width >= offset)
                    {
                        if (width <= (canvas.Width * 0.17) + offset)
                        {
                            color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)5f, (double)10f)));
                        }
                    }

                    offset = offset + (canvas.Width * 0.17);

                    if (width >= offset)
                    {
                        if (width <= (canvas.Width * 0.105) + offset)
                        {
                            color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)10f, (double)15f)));
                        }
                    }

                    offset = offset + (canvas.Width * 0.105);

                    if (width >= offset)
                    {
                        if (width <= (canvas.Width * 0.127) + offset)
                        {
                            color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)15f, (double)20f)));
                        }
                    }

                    offset = offset + (canvas.Width * 0.127);

                    if (width >= offset && width <= (canvas.Width * 0.097) + offset)
                    {
                        color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)10f, (double)15f)));
                    }

                    offset = offset + (canvas.Width * 0.097);

                    if (width >= offset)
                    {
                        if (width <= (canvas.Width * 0.097) + offset)
                        {
                            color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)5f, (double)10f)));
                        }
                    }

                    offset = offset + (canvas.Width * 0.097);

                    if (width >= offset && width <= (canvas.Width * 0.137) + offset)
                    {
                        color = ControlPaint.Light(color, Convert.ToSingle(NumberUtils.RandomBetween((double)0f, (double)5f)));
                    }

                    #endregion Bands

                    // Only the three colour channels go back, because the buffer is locked as
                    // 24-bit RGB and holds no alpha.
                    pixel.blue = color.B;
                    pixel.red = color.R;
                    pixel.green = color.G;

                    buffer.SetPixel(width, height, pixel);
                }
            }

            #endregion Processing

            #region Release

            // Unlocking writes the edited pixels back into the buffer's bitmap, so ResultBitmap is
            // read only after this call.
            buffer.UnlockPixels();

            return (buffer.ResultBitmap);

            #endregion Release
        }

        #endregion Drawing
        #region Images

        /// <summary>
        /// Copies the source image and paints an opaque red rectangle over its full width and
        /// height, returning the copy and leaving the source unchanged.
        /// </summary>
        public static Image
            OverlayRed(Image source,
                int level,
                int alpha,
                int red,
                int green,
                int blue)
        {
            Bitmap result = new Bitmap(source);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                Pen pen = new Pen(Color.Red);
                graphics.FillRectangle(pen.Brush, 0, 0, source.Width, source.Height);
            }
            return (result);
        }

        #endregion Images
    }
}
