/*
 * Shows a colour swatch with a title as a tile that can be hovered and selected, with one selected
 * tile shared by all instances. The constructors fill the swatch with a flat colour or with a
 * shaded, speckled bitmap from CreateGradientBitmap, or leave it empty with a border. A click
 * moves the highlight from the previous selection to this tile and reports it to TilePager.
 * Hovering lights a tile, and leaving restores it unless it is the selected one.
 */
namespace App
{
    using RallaFen.Utils.Drawing;
    using AForge.Imaging.Filters;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    internal class ColorTile : UserControl
    {
        internal int SwatchIndex;
        private bool useGradient;
        /// <summary>
        /// Static, so one selection spans every tile, and a click on any tile clears the previous
        /// tile's highlight.
        /// </summary>
        private static ColorTile selectedTile;
        private IContainer components;
        internal PictureBox swatchPicture;
        internal Label titleLabel;
        private Label emptyLabel;
        private bool selectable;
        /// <summary>
        /// Swatch bitmaps are 147 x 108, larger than the 110 x 88 picture box, so with the box's
        /// default sizing the bitmap is cut off at the right and bottom.
        /// </summary>
        private int swatchWidth;
        private int swatchHeight;

        /// <summary>
        /// Leaves the tile blank with the empty label showing and no mouse handlers, because
        /// InitializeTitle is not called.
        /// </summary>
        internal ColorTile(bool selectable = true)
        {
            this.selectable = true;
            this.swatchWidth = 0x93;
            this.swatchHeight = 0x6c;
            this.selectable = selectable;
            this.InitializeComponent();
            this.emptyLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
        }

        internal ColorTile(int red, int green, int blue, string title, bool useGradient = false, bool clickable = true, bool selectable = true)
        {
            this.selectable = true;
            this.swatchWidth = 0x93;
            this.swatchHeight = 0x6c;
            this.selectable = selectable;
            this.InitializeComponent();
            this.emptyLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
            this.useGradient = useGradient;
            if (this.useGradient)
            {
                this.swatchPicture.Image = CreateGradientBitmap(red, green, blue, this.swatchWidth, this.swatchHeight);
            }
            else
            {
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(red, green, blue));
                Bitmap bitmap = new Bitmap(this.swatchWidth, this.swatchHeight);
                this.swatchPicture.Image = bitmap;
                using (Graphics graphics = Graphics.FromImage(this.swatchPicture.Image))
                {
                    using (LinearGradientBrush brush2 = new LinearGradientBrush(new Rectangle(0, 0, this.swatchWidth, this.swatchHeight), Color.Blue, Color.Red, LinearGradientMode.Vertical))
                    {
                        brush2.SetSigmaBellShape(0.5f);
                        graphics.FillRectangle(solidBrush, new Rectangle(0, 0, this.swatchWidth, this.swatchHeight));
                    }
                }
            }
            // Very light colours get a border to stand out on the light tile. For example, (255,
            // 250, 240) gets one, while (255, 255, 180) does not, since its blue is not above 200.
            if ((red > 200) && ((green > 200) && (blue > 200)))
            {
                this.swatchPicture.BorderStyle = BorderStyle.FixedSingle;
            }
            this.InitializeTitle(title, clickable);
            this.emptyLabel.Visible = false;
        }

        /// <summary>
        /// Here selectable keeps its default of true, so clickable alone decides the handlers. The
        /// swatch stays empty but bordered, and the empty label stays visible.
        /// </summary>
        internal ColorTile(string title, bool clickable = true)
        {
            this.selectable = true;
            this.swatchWidth = 0x93;
            this.swatchHeight = 0x6c;
            this.InitializeComponent();
            this.emptyLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(236384), false);
            this.InitializeTitle(title, clickable);
            this.swatchPicture.BorderStyle = BorderStyle.FixedSingle;
        }

        private void InitializeTitle(string title, bool clickable = true)
        {
            this.titleLabel.Text = title;
            this.BackColor = SystemColors.Control;
            // Handlers go on the picture and the title as well as the tile, because child controls
            // receive the mouse events over their own area.
            if (clickable && this.selectable)
            {
                this.Cursor = Cursors.Hand;
                this.titleLabel.Cursor = Cursors.Hand;
                this.emptyLabel.Cursor = Cursors.Hand;
                this.swatchPicture.Cursor = Cursors.Hand;
                this.swatchPicture.MouseLeave += new EventHandler(this.Tile_MouseLeave);
                this.swatchPicture.MouseHover += new EventHandler(this.Tile_MouseHover);
                this.swatchPicture.Click += new EventHandler(this.Tile_Click);
                base.MouseHover += new EventHandler(this.Tile_MouseHover);
                base.MouseLeave += new EventHandler(this.Tile_MouseLeave);
                base.Click += new EventHandler(this.Tile_Click);
                this.titleLabel.MouseHover += new EventHandler(this.Tile_MouseHover);
                this.titleLabel.MouseLeave += new EventHandler(this.Tile_MouseLeave);
                this.titleLabel.Click += new EventHandler(this.Tile_Click);
            }
        }

        /// <summary>
        /// The old tile must be unhighlighted before selectedTile is overwritten, since that field
        /// is the only reference to it.
        /// </summary>
        private void Tile_Click(object sender, EventArgs e)
        {
            if (selectedTile != null)
            {
                selectedTile.BackColor = SystemColors.Control;
            }
            this.BackColor = SystemColors.ControlLight;
            selectedTile = this;
            TilePager.SelectTile(this);
        }

        private void Tile_MouseLeave(object sender, EventArgs e)
        {
            if (selectedTile != this)
            {
                this.BackColor = SystemColors.Control;
            }
        }

        private void Tile_MouseHover(object sender, EventArgs e)
        {
            this.BackColor = SystemColors.ControlLight;
        }

        /// <summary>
        /// Builds a shaded swatch: a horizontal dark-light-dark blend with random light speckles,
        /// then dilated. It returns a new 24 bpp bitmap of the requested size (Mono's GDI+ has no 48 bpp format).
        /// </summary>
        internal static Bitmap CreateGradientBitmap(int red, int green, int blue, int width, int height)
        {
            // a and b are the ControlPaint.Light and Dark fractions for the blend colours, and
            // brightness caps the random speckle lightening.
            float a = 0.6f;
            float b = 0.4f;
            float brightness = 0.4f;
            Bitmap srcBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(srcBitmap))
            {
                LinearGradientBrush brush2;
                Pen pen;
                Color color = Color.FromArgb(0xff, red, green, blue);
                brush2 = new LinearGradientBrush(new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), Color.Black, Color.Black, 0f, false);
                ColorBlend blend = new ColorBlend();
                // The 0-degree brush blends left to right, with dark edges and the lightest colour
                // at two thirds of the width, which is column 98 on a 147-pixel swatch.
                blend.Positions = new float[] { 0f, 2f / 3f, 1f };
                Color color2 = ControlPaint.Light(color, a);
                Color color3 = ControlPaint.Dark(color, b);
                blend.Colors = new Color[] { color3, color2, color3 };
                brush2.InterpolationColors = blend;
                pen = new Pen(brush2);
                {
                    graphics.FillRectangle(pen.Brush, 0, 0, srcBitmap.Width, srcBitmap.Height);
                }
            }
            PixelBuffer data = new PixelBuffer(srcBitmap);
            data.LockPixels();
            for (int i = 0; i < srcBitmap.Height; i++)
            {
                for (int j = 0; j < srcBitmap.Width; j++)
                {
                    PixelData pixelData = data.GetPixel(j, i);
                    Color c = Color.FromArgb(pixelData.red, pixelData.green, pixelData.blue);
                    int num4 = 0;
                    // The test compares the column with half the width and five sixths of the
                    // height. On a 147 x 108 swatch, columns 74 to 89 draw from the wider range.
                    if ((j > ((0.5 * srcBitmap.Width))) && (j < ((0.8333333333333334 * srcBitmap.Height))))
                    {
                        num4 = NumberUtils2.NextRandomInt(0.0, 4.0);
                    }
                    else
                    {
                        num4 = NumberUtils2.NextRandomInt(0.0, 2.0);
                    }
                    // A draw of 2 or more lightens the pixel by a random amount from 0.1 up to
                    // brightness, which scatters light speckles.
                    if (num4 >= 2)
                    {
                        c = ControlPaint.Light(c, (float) NumberUtils.RandomBetween(0.1, brightness));
                    }
                    pixelData.blue = c.B;
                    pixelData.red = c.R;
                    pixelData.green = c.G;
                    data.SetPixel(j, i, pixelData);
                }
            }
            data.UnlockPixels();
            Bitmap image = data.ResultBitmap;
            // AForge's Dilatation sets each pixel to the brightest value in its neighbourhood,
            // which spreads the speckles into small patches.
            image = new Dilatation().Apply(image);
            Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
            return image.Clone(rect, PixelFormat.Format24bppRgb);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 291 x 89 tile with the title to the right of the swatch. The placeholder
        /// texts are replaced later: the empty label's always, and the title's when InitializeTitle
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.swatchPicture = new PictureBox();
            this.titleLabel = new Label();
            this.emptyLabel = new Label();
            ((ISupportInitialize) this.swatchPicture).BeginInit();
            base.SuspendLayout();
            this.swatchPicture.Location = new Point(0, 0);
            this.swatchPicture.Name = StringTable.Resolve(236203);
            this.swatchPicture.Size = new Size(110, 0x58);
            this.swatchPicture.TabIndex = 0;
            this.swatchPicture.TabStop = false;
            this.titleLabel.AutoSize = true;
            this.titleLabel.Cursor = Cursors.Default;
            this.titleLabel.Location = new Point(0x74, 6);
            this.titleLabel.Name = StringTable.Resolve(174866);
            this.titleLabel.Size = new Size(0x45, 13);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = StringTable.Resolve(236220);
            this.emptyLabel.Cursor = Cursors.Default;
            this.emptyLabel.Font = new Font(StringTable.Resolve(335), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.emptyLabel.Location = new Point(6, 9);
            this.emptyLabel.Margin = new Padding(0);
            this.emptyLabel.Name = StringTable.Resolve(236247);
            this.emptyLabel.Size = new Size(0x62, 0x47);
            this.emptyLabel.TabIndex = 2;
            this.emptyLabel.Text = StringTable.Resolve(236260);
            this.emptyLabel.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xd7, 0xd7, 0xd7);
            base.Controls.Add(this.emptyLabel);
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.swatchPicture);
            this.Cursor = Cursors.Default;
            base.Name = StringTable.Resolve(236477);
            base.Size = new Size(0x123, 0x59);
            ((ISupportInitialize) this.swatchPicture).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
