/*
 * Draws a Button as a round face made of concentric ellipses, each inset 2 px on every side and
 * shifted by 2 per color channel from the last, so the shading runs toward the center. OnPaint
 * passes Pen1 and Brush1 to stepTypeWithScaleRound, which changes their colors ring by ring and
 * restores them afterward. It then centers Image and clips the control's Region to the client
 * ellipse. Mouse and color events set the base color held in Pen1/Brush1: ControlDark on hover,
 * BackColor otherwise. Enter and Leave toggle ReDoIsLost, which makes later paints add a black
 * outer ring and a dotted focus ring.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RallaFen.AdvButton
{
    public class RoundButton : Button
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Pen1 and Brush1 carry the base color of the outermost ring, and every paint starts from
        /// their current color, so the handlers always set both together.
        /// </summary>
        private Pen Pen1;
        private SolidBrush Brush0;
        private SolidBrush Brush1;

        /// <summary>
        /// Chooses the shading direction of the rings: true lightens each ring, false darkens it.
        /// </summary>
        private bool IsDark;
        /// <summary>
        /// Set on Enter and cleared on Leave; it is read only while painting, where it adds the
        /// black outline and the dotted focus ring.
        /// </summary>
        private bool ReDoIsLost;

        private Pen Pen2;
        private Pen Pen3;
        private Pen Pen4;
        private SolidBrush Brush2;

        /// <summary>
        /// Amount added to or subtracted from each RGB channel per ring; with 2, a (240,240,240)
        /// base gives rings of 238, 236, 234 and so on.
        /// </summary>
        private byte stepColor = 2;

        private Point eye = new Point(0, 0);

        /// <summary>
        /// Inset in pixels on each side per ring, so each ring's width and height shrink by twice
        /// this.
        /// </summary>
        private byte stepRoundProgress = 2;
        private Color MouseMoveColor = Color.FromKnownColor(KnownColor.ControlDark);

        public RoundButton()
        {
            this.InitializeComponent();
            Pen1 = new Pen(this.BackColor);
            Brush1 = new SolidBrush(this.BackColor);
            Brush0 = new SolidBrush(this.ForeColor);
            Pen3 = new Pen(MouseMoveColor);
            Brush2 = new SolidBrush(MouseMoveColor);
            // Pen2 draws the 2 px black outer outline and Pen4 the 1 px dotted focus ring; both
            // are used only while ReDoIsLost is set.
            Pen2 = new Pen(Color.FromKnownColor(KnownColor.Black), 2);
            Pen4 = new Pen(Color.FromKnownColor(KnownColor.Black), 1);
            Pen4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks the color, focus and mouse events that keep Pen1, Brush1, Brush0 and ReDoIsLost in
        /// step with the control's state; called once from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ForeColorChanged += new System.EventHandler(this.RoundButtonForeColor_Changed);
            this.Enter += new EventHandler(this.RoundButton_GetFocus);
            this.MouseEnter += new EventHandler(this.RoundButton_MouseEnter);
            this.BackColorChanged += new EventHandler(this.MouseFeature_Changed);
            this.Leave += new EventHandler(this.RoundButton_LostFocus);
            this.MouseLeave += new EventHandler(this.RoundButton_MouseLeave);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // Button's own painting is not run here, so the face shows only the rings and Image.
            DrawRound(g);
            // The Region is rebuilt after drawing on every paint, cutting the window down to the
            // ellipse that fills the client area.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddEllipse(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            Region = new Region(path);
        }

        private void DrawRound(Graphics g)
        {
            stepTypeWithScaleRound(g, Pen1, Brush1);
        }

        /// <summary>
        /// Draws a single flat ellipse in the base color, with no rings and no image.
        /// </summary>
        private void DrawStbleRound(Graphics g)
        {
            g.DrawEllipse(Pen1, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
            g.FillEllipse(Brush1, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
        }

        /// <summary>
        /// Draws full-size ellipses shifted 2 px right and down per step, darkening the color each
        /// time, until the offset passes half the client width or height; the ellipses keep their
        /// size, so later ones run past the lower-right edge.
        /// </summary>
        private void stepTypeRound(Graphics g)
        {
            int i = 0;
            int j = 0;

            Color oldColor = Pen1.Color;
            Color oldColor2 = Brush1.Color;

            while (i <= this.ClientSize.Width / 2 && j <= this.ClientSize.Height / 2)
            {
                g.DrawEllipse(Pen1, i, j, this.ClientSize.Width, this.ClientSize.Height);
                g.FillEllipse(Brush1, i, j, this.ClientSize.Width, this.ClientSize.Height);

                //获取相邻圆的画刷的颜色
                byte r = (byte)(Pen1.Color.R - stepColor) <= 0 ? Pen1.Color.R : (byte)(Pen1.Color.R - stepColor);
                byte g1 = (byte)(Pen1.Color.G - stepColor) > 0 ? (byte)(Pen1.Color.G - stepColor) : Pen1.Color.G;
                byte b = (byte)(Pen1.Color.B - stepColor) > 0 ? (byte)(Pen1.Color.B - stepColor) : Pen1.Color.B;

                Color newColor = Color.FromArgb(r, g1, b);
                Pen1.Color = newColor;
                Brush1.Color = newColor;
                i += stepRoundProgress;
                j += stepRoundProgress;
            }
            // Restoring matters because Pen1 and Brush1 persist across paints; without it each
            // paint would start from the last ring's color.
            Pen1.Color = oldColor;
            Brush1.Color = oldColor2;
        }

        /// <summary>
        /// Same shrinking rings as the three-argument overload, but fixed to Pen1/Brush1, always
        /// darkening, and without focus rings.
        /// </summary>
        private void stepTypeWithScaleRound(Graphics g)
        {

            int i = 0;
            int j = 0;

            Color oldColor = Pen1.Color;
            Color oldColor2 = Brush1.Color;

            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;

            while (i <= width / 2 && j <= height / 2)
            {
                g.DrawEllipse(Pen1, i, j, width, height);
                g.FillEllipse(Brush1, i, j, width, height);

                //获取相邻圆的画刷的颜色
                byte r = (byte)(Pen1.Color.R - stepColor) <= 0 ? Pen1.Color.R : (byte)(Pen1.Color.R - stepColor);
                byte g1 = (byte)(Pen1.Color.G - stepColor) <= 0 ? Pen1.Color.G : (byte)(Pen1.Color.G - stepColor);
                byte b = (byte)(Pen1.Color.B - stepColor) > 0 ? (byte)(Pen1.Color.B - stepColor) : Pen1.Color.B;
                Color newColor = Color.FromArgb(r, g1, b);
                Pen1.Color = newColor;
                Brush1.Color = newColor;

                i += stepRoundProgress;
                j += stepRoundProgress;
                width -= 2 * stepRoundProgress;
                height -= 2 * stepRoundProgress;
            }
            Pen1.Color = oldColor;
            Brush1.Color = oldColor2;

            DrawImageCenter(g);
        }

        /// <summary>
        /// Like the one-argument stepTypeWithScaleRound, except IsDark picks lightening or
        /// darkening and each channel stops instead of crossing 0 or 255.
        /// </summary>
        private void stepTypeWithScaleDarkRound(Graphics g)
        {
            int i = 0;
            int j = 0;

            Color oldColor = Pen1.Color;
            Color oldColor2 = Brush1.Color;

            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;

            while (i <= width / 2 && j <= height / 2)
            {
                g.DrawEllipse(Pen1, i, j, width, height);
                g.FillEllipse(Brush1, i, j, width, height);

                //获取相邻圆的画刷的颜色
                byte r = Pen1.Color.R;
                byte g1 = Pen1.Color.G;
                byte b = Pen1.Color.B;
                if (IsDark)
                {
                    if (Pen1.Color.R + stepColor <= 255) r = (byte)(Pen1.Color.R + stepColor);
                    if (Pen1.Color.G + stepColor <= 255) g1 = (byte)(Pen1.Color.G + stepColor);
                    if (Pen1.Color.B + stepColor <= 255) b = (byte)(Pen1.Color.B + stepColor);
                }
                else
                {
                    if (Pen1.Color.R - stepColor >= 0) r = (byte)(Pen1.Color.R - stepColor);
                    if (Pen1.Color.G - stepColor >= 0) g1 = (byte)(Pen1.Color.G - stepColor);
                    if (Pen1.Color.B - stepColor >= 0) b = (byte)(Pen1.Color.B - stepColor);
                }
                Color newColor = Color.FromArgb(r, g1, b);
                Pen1.Color = newColor;
                Brush1.Color = newColor;

                i += stepRoundProgress;
                j += stepRoundProgress;
                width -= 2 * stepRoundProgress;
                height -= 2 * stepRoundProgress;
            }
            Pen1.Color = oldColor;
            Brush1.Color = oldColor2;

            DrawImageCenter(g);
        }

        /// <summary>
        /// Rings stay centered because the offset grows by 2 while the size shrinks by 4. The loop
        /// ends once the offset exceeds half the current size. For a 40x40 client, offsets 0 to 10
        /// are drawn with sizes 40 down to 20; at offset 12 the size is 16, and 12 &gt; 8 stops it.
        /// </summary>
        private void stepTypeWithScaleRound(Graphics g, Pen pen, SolidBrush brush)
        {

            int i = 0;
            int j = 0;

            Color oldColor = pen.Color;
            Color oldColor2 = brush.Color;

            int width = ClientSize.Width;
            int height = ClientSize.Height;

            while (i <= width / 2 && j <= height / 2)
            {
                // With focus, the first pass draws the 2 px black outline and insets twice by 1
                // px, so it fills at offset 2 and the next pass starts at 4; later passes outline
                // in the ring color.
                if (ReDoIsLost)
                {
                    if (i == 0)
                    {
                        g.DrawEllipse(Pen2, i, j, width, height);
                        i++;
                        j++;
                        width -= 2;
                        height -= 2;
                        g.FillEllipse(brush, i, j, width, height);
                        g.DrawEllipse(Pen2, i, j, width, height);
                        i++;
                        j++;
                        width -= 2;
                        height -= 2;
                        g.FillEllipse(brush, i, j, width, height);
                    }
                    else
                    {
                        g.DrawEllipse(pen, i, j, width, height);
                    }
                }
                else
                {
                    g.DrawEllipse(pen, i, j, width, height);
                }

                // With focus the passes run at offsets 0, 4, 6, 9, 11 and so on, so offset 6
                // occurs once and the dotted ring is drawn once; the 1 px inset that follows keeps
                // the rings centered.
                if (ReDoIsLost && i == 6)
                {
                    g.DrawEllipse(Pen4, i, j, width, height);
                    i++;
                    j++;
                    width -= 2;
                    height -= 2;
                }

                g.FillEllipse(brush, i, j, width, height);

                //获取相邻圆的画刷的颜色
                byte r = (byte)(pen.Color.R) ;
                byte g1 = (byte)(pen.Color.G);
                byte b = (byte)(pen.Color.B);
                // Channels are compared as int, so a channel keeps its value rather than wrapping
                // when a step would pass 0 or 255; for example, R=1 stays 1 when darkening by 2.
                // The three-argument FromArgb makes every ring fully opaque.
                if (IsDark)
                {
                    if (pen.Color.R + stepColor <= 255) r = (byte)(pen.Color.R + stepColor);
                    if (pen.Color.G + stepColor <= 255) g1 = (byte)(pen.Color.G + stepColor);
                    if (pen.Color.B + stepColor <= 255) b = (byte)(pen.Color.B + stepColor);
                    
                }
                else
                {
                    if (pen.Color.R - stepColor >= 0) r = (byte)(pen.Color.R - stepColor);
                    if (pen.Color.G - stepColor >= 0) g1 = (byte)(pen.Color.G - stepColor);
                    if (pen.Color.B - stepColor >= 0) b = (byte)(pen.Color.B - stepColor);
                }
                Color newColor = Color.FromArgb(r, g1, b);
                pen.Color = newColor;
                brush.Color = newColor;

                i += stepRoundProgress;
                j += stepRoundProgress;
                width -= 2 * stepRoundProgress;
                height -= 2 * stepRoundProgress;
            }
            // pen and brush are the caller's objects (Pen1/Brush1 from DrawRound), so their base
            // color must be put back for the next paint and for the hover handlers.
            pen.Color = oldColor;
            brush.Color = oldColor2;

            DrawImageCenter(g);
        }

        /// <summary>
        /// Uses the control's outer Width and Height rather than ClientSize, and draws Image at its
        /// own size, so a larger image is not scaled down; it is drawn after the rings, so it stays
        /// on top.
        /// </summary>
        private void DrawImageCenter(Graphics g)
        {
            if (Image == null) return;
            Rectangle rect = new Rectangle(new Point((Width - Image.Width) / 2, (Height - Image.Height) / 2),
                new Size(Image.Width, Image.Height));

            g.DrawImage(Image, rect);
        }

        /// <summary>
        /// Repaints so that the whole ring shading starts from the hover color.
        /// </summary>
        private void RoundButton_MouseEnter(object sender, EventArgs e)
        {
            Pen1.Color = MouseMoveColor;
            Brush1.Color = MouseMoveColor;

            Invalidate();
        }

        private void RoundButton_MouseLeave(object sender, EventArgs e)
        {
            Pen1.Color = BackColor;
            Brush1.Color = BackColor;
            Invalidate();
        }

        /// <summary>
        /// Only sets the flag; the focus rings show up at whatever paint comes next.
        /// </summary>
        private void RoundButton_GetFocus(object sender, EventArgs e)
        {
            ReDoIsLost = true;
        }

        private void RoundButton_LostFocus(object sender, EventArgs e)
        {
            ReDoIsLost = false;
        }

        /// <summary>
        /// Keeps the base color in step with a new BackColor; if this runs while hovered, the hover
        /// color is replaced until the next MouseEnter.
        /// </summary>
        private void MouseFeature_Changed(object sender, EventArgs e)
        {
            Pen1.Color = BackColor;
            Brush1.Color = BackColor;
        }

        private void RoundButtonForeColor_Changed(object sender, EventArgs e)
        {
            Brush0.Color = ForeColor;
        }
    }
}
