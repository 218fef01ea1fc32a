namespace RallaFenFixer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_report = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_report
            // 
            this.lbl_report.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_report.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_report.ForeColor = System.Drawing.Color.Brown;
            this.lbl_report.Location = new System.Drawing.Point(0, 0);
            this.lbl_report.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.lbl_report.Name = "lbl_report";
            this.lbl_report.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.lbl_report.Size = new System.Drawing.Size(661, 286);
            this.lbl_report.TabIndex = 0;
            this.lbl_report.Text = "Generating Report";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 286);
            this.Controls.Add(this.lbl_report);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.Text = "Color Systems Error Fixer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);


        }

        #endregion

        private System.Windows.Forms.Label lbl_report;
    }
}
