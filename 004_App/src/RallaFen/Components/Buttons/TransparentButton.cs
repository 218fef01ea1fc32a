/*
 * A hand-cursor control that paints only its background image, centred, and its text, centred. It
 * never fills its own background, so what lies beneath shows through. The Opaque style suppresses
 * the normal background fill, and the extended style 0x20 (WS_EX_TRANSPARENT) asks Windows to
 * paint siblings underneath first. On each paint, OnPaint copies BackgroundImage into BackImage
 * and then calls DrawImage. DrawImage is public, so any Graphics can be handed to it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace RallaFen.Components.Buttons
{
    public class TransparentButton : Control
    {
        private Container components;

        public TransparentButton()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, true);
            // Repaints the whole control on resize, so the centred image and text stay centred.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
        }

        private void InitializeComponent()
        {
        }

        public void DrawImage(Graphics g)
        {
            if (this.BackImage != null)
            {
                // The offsets use integer division: a 101-pixel-wide control with a 40-pixel-wide
                // image gives x = 30. An image larger than the control gets a negative offset and
                // is clipped on both sides.
                Rectangle r = new Rectangle(new Point((this.Width - this.BackImage.Width) / 2, (this.Height - this.BackImage.Height) / 2), new Size(this.BackImage.Width, this.BackImage.Height));
                g.DrawImage(this.BackImage, r);
            }

            // Empty text skips the string drawing.
            if (Text != "")
            {
                DrawControlString(Text, g);
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // Copying BackgroundImage afresh on each paint means a changed background image shows
            // up at the next repaint.
            this.BackImage = BackgroundImage;
            DrawImage(g);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds WS_EX_TRANSPARENT to the window's extended styles.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void DrawControlString(string s, Graphics g)
        {
            Font drawFont = this.Font;
            SolidBrush drawBrush = new SolidBrush(this.ForeColor);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            float x = 0;
            float y = 0;
            float width = this.Width;
            float height = this.Height;
            // The layout rectangle covers the whole control, so the centred alignment places the
            // text in the middle both ways.
            RectangleF drawRect = new RectangleF(x, y, width, height);

            g.DrawString(s, drawFont, drawBrush, drawRect, drawFormat);
        }

        private Image BackImage;
    }
}
