/*
 * A WinForms tile that shows a colour swatch picture above a caption and acts as a selectable
 * item. Constructors either paint a flat fill, build a textured gradient through
 * CreateGradientImage, or show only the caption and placeholder text. SetupCaption wires hover,
 * leave and click handlers on the control, its picture and its caption, but only when both
 * clickable and interactive are true. The click handler records the tile in a static field shared
 * by every instance, so at most one tile keeps the highlighted background at a time.
 */
using RallaFen.Utils.Drawing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace App
{
    internal class GradientLabel : UserControl
    {

        internal int SpareIndex;
        private bool useGradient;

        /// <summary>
        /// Shared by all instances: it holds the last clicked tile, so that tile's highlight can be
        /// cleared when another is clicked, and its mouse leave does not remove the highlight.
        /// </summary>
        private static GradientLabel selectedLabel;
        private IContainer components;
        internal PictureBox Picture;
        internal Label CaptionLabel;

        private Label placeholderLabel;

        /// <summary>
        /// Defaults to true, so the caption-only constructor, which never assigns it, still wires
        /// the handlers when clickable is true.
        /// </summary>
        private bool interactive = true;

        /// <summary>
        /// Builds a tile with no swatch image and no caption handlers; the localized placeholder
        /// text stays visible.
        /// </summary>
        internal GradientLabel(bool interactive = true)
        {
            this.interactive = interactive;
            this.InitializeComponent();
            // Replaces the designer's default placeholder text with a localized string; every
            // constructor does this after InitializeComponent has created the label.
            this.placeholderLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
        }

        /// <summary>
        /// Size of the swatch bitmaps made by the colour constructor; field initializers run before
        /// any constructor body, so these are set when used.
        /// </summary>
        private int imageWidth = 147;
        private int imageHeight = 108;

        internal GradientLabel(int red, int green, int blue, string caption, bool useGradient = false, bool clickable = true, bool interactive = true)
        {
            this.interactive = interactive;
            this.InitializeComponent();
            this.placeholderLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
            this.useGradient = useGradient;
            if (useGradient)
            {
                this.Picture.Image = (Image)GradientLabel.CreateGradientImage(red, green, blue, this.imageWidth, this.imageHeight);
            }
            else
            {
                // Flat path: the whole 147 by 108 canvas gets one colour from this solid brush.
                SolidBrush fillBrush = new SolidBrush(Color.FromArgb(red, green, blue));
                Bitmap canvas = new Bitmap(this.imageWidth, this.imageHeight);
                this.Picture.Image = (Image)canvas;
                Graphics graphics = Graphics.FromImage(this.Picture.Image);
                try
                {
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(new Rectangle(0, 0, this.imageWidth, this.imageHeight), Color.Blue, Color.Red, LinearGradientMode.Vertical))
                    {
                        gradientBrush.SetSigmaBellShape(0.5f);
                        // Only the solid fill brush paints the canvas, so the result is a single
                        // uniform colour.
                        graphics.FillRectangle(fillBrush, new Rectangle(0, 0, this.imageWidth, this.imageHeight));
                    }
                }
                finally
                {
                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                }
            }
            // Pale swatches get a border so they stay visible against the light background, e.g.
            // (255, 255, 240) gets one, while (255, 255, 200) does not because 200 is not greater
            // than 200.
            if (red > 200 && green > 200 && blue > 200)
            {
                this.Picture.BorderStyle = BorderStyle.FixedSingle;
            }
            this.SetupCaption(caption, clickable);
            // A colour tile has its own image, so the placeholder text is hidden; the caption-only
            // constructor leaves it shown.
            this.placeholderLabel.Visible = false;
        }

        internal GradientLabel(string caption, bool clickable = true)
        {
            this.InitializeComponent();
            this.placeholderLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
            this.SetupCaption(caption, clickable);
            // The caption-only tile has no image, so the border marks out the empty picture area.
            this.Picture.BorderStyle = BorderStyle.FixedSingle;
        }

        private void SetupCaption(string caption, bool clickable = true)
        {
            this.CaptionLabel.Text = caption;
            this.BackColor = SystemColors.Control;
            // Handlers are attached only when both flags are true; otherwise the tile shows its
            // caption but ignores the mouse.
            if (clickable)
            {
                if (this.interactive)
                {
                    this.Cursor = Cursors.Hand;
                    this.CaptionLabel.Cursor = Cursors.Hand;
                    this.placeholderLabel.Cursor = Cursors.Hand;
                    this.Picture.Cursor = Cursors.Hand;
                    this.Picture.MouseLeave += new EventHandler(this.OnItemMouseLeave);
                    this.Picture.MouseHover += new EventHandler(this.OnItemMouseHover);
                    this.Picture.Click += new EventHandler(this.OnItemClick);
                    base.MouseHover += new EventHandler(this.OnItemMouseHover);
                    base.MouseLeave += new EventHandler(this.OnItemMouseLeave);
                    base.Click += new EventHandler(this.OnItemClick);
                    this.CaptionLabel.MouseHover += new EventHandler(this.OnItemMouseHover);
                    this.CaptionLabel.MouseLeave += new EventHandler(this.OnItemMouseLeave);
                    this.CaptionLabel.Click += new EventHandler(this.OnItemClick);
                }
            }
        }

        /// <summary>
        /// Moves the selection: the previously selected tile returns to the normal colour, and this
        /// one takes the light colour and becomes the selected tile. Clicking the selected tile
        /// again leaves it selected.
        /// </summary>
        private void OnItemClick(object sender, EventArgs e)
        {
            if (GradientLabel.selectedLabel != null)
            {
                GradientLabel.selectedLabel.BackColor = SystemColors.Control;
            }
            this.BackColor = SystemColors.ControlLight;
            GradientLabel.selectedLabel = this;
        }

        /// <summary>
        /// The selected tile keeps its highlight when the pointer leaves; any other tile returns to
        /// the normal colour.
        /// </summary>
        private void OnItemMouseLeave(object sender, EventArgs e)
        {
            if (GradientLabel.selectedLabel == this)
            {
                return;
            }
            this.BackColor = SystemColors.Control;
        }

        private void OnItemMouseHover(object sender, EventArgs e)
        {
            this.BackColor = SystemColors.ControlLight;
        }

        /// <summary>
        /// Builds the textured swatch in three passes: a horizontal dark-light-dark gradient fill,
        /// random per-pixel lightening, then an AForge dilatation filter over a 24bpp copy.
        /// </summary>
        internal static Bitmap CreateGradientImage(int red, int green, int blue, int width, int height)
        {
            float lightFactor = 0.6f;
            float darkFactor = 0.4f;
            float sparkleFactor = 0.4f;
            // 24bpp is also kept by the later clone, so the dilatation filter receives the same
            // format.
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            Color color;
            Color color2;
            Color color3;
            try
            {
                color = Color.FromArgb(255, red, green, blue);
                LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, bitmap.Width, bitmap.Height), Color.Black, Color.Black, 0f, false);
                ColorBlend interpolationColors = new ColorBlend();
                // With the angle of 0 the blend runs left to right: dark at x = 0, lightest at two
                // thirds of the width (about x = 98 for width 147), and dark again at the right
                // edge.
                interpolationColors.Positions = new float[]
                {
                    0f,
                    0.6666667f,
                    1f
                };
                // The light stop is the base colour lightened by 0.6 and the dark stops are the
                // base colour darkened by 0.4, both through ControlPaint.
                color2 = ControlPaint.Light(color, lightFactor);
                color3 = ControlPaint.Dark(color, darkFactor);
                interpolationColors.Colors = new Color[]
                {
                    color3,
                    color2,
                    color3
                };
                brush.InterpolationColors = interpolationColors;
                Pen pen = new Pen(brush);
                graphics.FillRectangle(pen.Brush, 0, 0, bitmap.Width, bitmap.Height);
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            PixelBuffer pixelBuffer = new PixelBuffer(bitmap);
            pixelBuffer.LockPixels();
            // j is the column and i is the row, so every pixel is read and written back between
            // LockPixels and UnlockPixels; ResultBitmap is read only after unlocking.
            for (int i = 0; i < bitmap.Height; i++)
            {
                for (int j = 0; j < bitmap.Width; j++)
                {
                    PixelData pixelData = pixelBuffer.GetPixel(j, i);
                    Color color4 = Color.FromArgb((int)pixelData.red, (int)pixelData.green, (int)pixelData.blue);
                    int num = 0;
                    // For a 147 by 108 image, this band is x = 74 to 89, since 0.5 × 147 = 73.5
                    // and 0.8333 × 108 = 90; there the random value is drawn with a wider upper
                    // bound (4 instead of 2).
                    if ((double)j > 0.5 * (double)bitmap.Width && j < 0.8333333333333334 * (double)bitmap.Height)
                    {
                        num = NumberUtils2.NextRandomInt(0.0, 4.0);
                    }
                    else
                    {
                        num = NumberUtils2.NextRandomInt(0.0, 2.0);
                    }
                    // Pixels whose random value is 2 or more are lightened by a random amount
                    // between 0.1 and 0.4, which gives the sparkle specks.
                    if (num >= 2)
                    {
                        color4 = ControlPaint.Light(color4, (float)NumberUtils.RandomBetween(0.1, sparkleFactor));
                    }
                    pixelData.blue = color4.B;
                    pixelData.red = color4.R;
                    pixelData.green = color4.G;
                    pixelBuffer.SetPixel(j, i, pixelData);
                }
            }
            pixelBuffer.UnlockPixels();
            Bitmap bitmap2 = pixelBuffer.ResultBitmap;
            // Dilatation takes the brightest value in each pixel's neighbourhood, so the lightened
            // specks spread into small bright spots.
            AForge.Imaging.Filters.Dilatation dilatation = new AForge.Imaging.Filters.Dilatation();
            Rectangle rect = new Rectangle(0, 0, bitmap2.Width, bitmap2.Height);
            // Cloning rewraps the buffer result as a fresh 24bpp bitmap covering the whole image.
            bitmap2 = bitmap2.Clone(rect, PixelFormat.Format24bppRgb);
            Bitmap image = dilatation.Apply(bitmap2);
            return image;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container, and only when one was
            // created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Picture = new PictureBox();
            this.CaptionLabel = new Label();
            this.placeholderLabel = new Label();
            ((ISupportInitialize)this.Picture).BeginInit();
            base.SuspendLayout();
            this.Picture.Location = new Point(0, 0);
            this.Picture.Name = StringTable.Resolve(236203);
            this.Picture.Size = new Size(150, 70);
            this.Picture.TabIndex = 0;
            this.Picture.TabStop = false;
            this.CaptionLabel.AutoSize = true;
            this.CaptionLabel.Cursor = Cursors.Default;
            this.CaptionLabel.Location = new Point(3, 82);
            this.CaptionLabel.Name = StringTable.Resolve(174866);
            this.CaptionLabel.Size = new Size(69, 13);
            this.CaptionLabel.TabIndex = 1;
            this.CaptionLabel.Text = StringTable.Resolve(236220);
            this.placeholderLabel.Cursor = Cursors.Default;
            this.placeholderLabel.Font = new Font(StringTable.Resolve(335), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.placeholderLabel.Location = new Point(6, 9);
            this.placeholderLabel.Margin = new Padding(0);
            this.placeholderLabel.Name = StringTable.Resolve(236247);
            this.placeholderLabel.Size = new Size(135, 54);
            this.placeholderLabel.TabIndex = 2;
            this.placeholderLabel.Text = StringTable.Resolve(236260);
            this.placeholderLabel.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.FromArgb(215, 215, 215);
            base.Controls.Add(this.placeholderLabel);
            base.Controls.Add(this.CaptionLabel);
            base.Controls.Add(this.Picture);
            base.Cursor = Cursors.Default;
            base.Name = StringTable.Resolve(236325);
            base.Size = new Size(150, 128);
            ((ISupportInitialize)this.Picture).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
