/*
 * Draws one image over whatever lies behind it, since the window takes the transparent extended
 * style and no background is painted. With BlurEnabled set, the image is scaled to fill the
 * control; otherwise it is drawn at its own size from the top-left corner.
 */
namespace App
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    internal class BlurredImageBox : Control
    {
        private Image picture;
        private bool blurEnabled;

        internal BlurredImageBox()
        {
            this.blurEnabled = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT style, which lets windows beneath paint
                // first so uncovered areas show them.
                createParams.ExStyle |= 0x20;
                return createParams;
            }
        }

        internal Image Picture
        {
            get
            {
                return this.picture;
            }
            set
            {
                this.picture = value;
            }
        }

        internal bool BlurEnabled
        {
            get
            {
                return this.blurEnabled;
            }
            set
            {
                this.blurEnabled = value;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.picture != null)
            {
                if (this.blurEnabled)
                {
                    // Picture must be a Bitmap here or the cast throws. The resized result
                    // replaces the stored picture, so each later paint resizes the previous
                    // result.
                    this.picture = ImageEffects.Resize((Bitmap) this.picture, base.Width, base.Height);
                    e.Graphics.DrawImage(this.picture, 0, 0, base.Width, base.Height);
                }
                else
                {
                    e.Graphics.DrawImage(this.picture, new Point(0, 0));
                }
            }
        }
    }
}
