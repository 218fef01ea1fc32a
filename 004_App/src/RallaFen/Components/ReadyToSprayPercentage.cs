/*
 * Shows a percentage as a bar filled from the bottom, with the number centred on top.
 * SetPercentage stores the value and calls SetBar to redraw, and SetBar also runs on every resize.
 * ColorMe and Reset only change stored state, so their effect appears at the next SetBar.
 */
namespace RallaFen.Components
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class ReadyToSprayPercentage : UserControl
    {
        public double fullPercentage;
        private double barPercentage;
        private Color barColor;
        private IContainer components;
        private PictureBox barPicture;
        private Label percentageLabel;

        /// <summary>
        /// The label is moved onto the picture box, keeping its position by converting through
        /// screen coordinates, so its transparent background shows the bar rather than the control
        /// behind it.
        /// </summary>
        public ReadyToSprayPercentage()
        {
            this.barColor = Color.Tomato;
            this.InitializeComponent();
            Point point = base.PointToScreen(this.percentageLabel.Location);
            point = this.barPicture.PointToClient(point);
            this.percentageLabel.Parent = this.barPicture;
            this.percentageLabel.Location = point;
            this.percentageLabel.BackColor = Color.Transparent;
        }

        public void ColorMe(Color backgroundColor, Color barColor)
        {
            this.BackColor = backgroundColor;
            this.barPicture.BackColor = backgroundColor;
            this.barColor = barColor;
        }

        /// <summary>
        /// The fill runs from y down to height + y, past the bitmap's bottom edge, so everything
        /// below y is coloured and the area above stays transparent.
        /// </summary>
        public Bitmap Draw(int x, int y, int width, int height)
        {
            Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(image);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.FillRectangle(new SolidBrush(this.barColor), x, y, width, height + y);
            return image;
        }

        public void Reset()
        {
            this.fullPercentage = 0.0;
            this.barPercentage = 0.0;
        }

        public bool SetPercentage(double percentage)
        {
            this.fullPercentage = percentage;
            this.barPercentage = percentage;
            return this.SetBar();
        }

        public bool SetBar()
        {
            Image oldImage = this.barPicture.Image;
            this.barPicture.Image = null;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            // Zero or negative values leave no image, and values above 100 draw a full bar. For a
            // height of 137 and 40.7 percent, the value is cut to 40, 137 * 40 / 100 = 54, and the
            // bar starts at y = 83 in the 1000 x 1000 bitmap.
            if (this.barPercentage > 0.0)
            {
                if (this.barPercentage > 100.0)
                {
                    this.barPicture.Image = this.Draw(0, this.Height - (((this.Height * 100) / 100)), 0x3e8, 0x3e8);
                }
                else
                {
                    this.barPicture.Image = this.Draw(0, this.Height - (((this.Height * ((int) this.barPercentage)) / 100)), 0x3e8, 0x3e8);
                }
            }
            this.percentageLabel.Text = this.barPercentage.ToString();
            // Returns false only when the value is over 100, and the label shows the value without
            // clamping.
            return !(this.barPercentage > 100.0);
        }

        private void PercentageLabel_Resize(object sender, EventArgs e)
        {
        }

        private void ReadyToSprayPercentage_Resize(object sender, EventArgs e)
        {
            bool flag = this.SetBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.barPicture = new PictureBox();
            this.percentageLabel = new Label();
            ((ISupportInitialize) this.barPicture).BeginInit();
            base.SuspendLayout();
            this.barPicture.Dock = DockStyle.Fill;
            this.barPicture.Location = new Point(0, 0);
            this.barPicture.Margin = new Padding(0);
            this.barPicture.Name = App.StringTable.Resolve(236502);
            this.barPicture.Size = new Size(0x63, 0x89);
            this.barPicture.TabIndex = 0;
            this.barPicture.TabStop = false;
            this.percentageLabel.Dock = DockStyle.Fill;
            this.percentageLabel.Font = new Font(App.StringTable.Resolve(335), 20.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.percentageLabel.Location = new Point(0, 0);
            this.percentageLabel.Name = App.StringTable.Resolve(2009);
            this.percentageLabel.Size = new Size(0x63, 0x89);
            this.percentageLabel.TabIndex = 1;
            this.percentageLabel.Text = App.StringTable.Resolve(2009);
            this.percentageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.percentageLabel.Resize += new EventHandler(this.PercentageLabel_Resize);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.percentageLabel);
            base.Controls.Add(this.barPicture);
            base.Name = App.StringTable.Resolve(236515);
            base.Size = new Size(0x63, 0x89);
            base.Resize += new EventHandler(this.ReadyToSprayPercentage_Resize);
            ((ISupportInitialize) this.barPicture).EndInit();
            base.ResumeLayout(false);
        }
    }
}
