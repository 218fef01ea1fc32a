namespace App
{
    partial class LookupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button BtnPaint;
        private System.Windows.Forms.Label LblPaint;
        private System.Windows.Forms.ComboBox CBColorFamily;
        private System.Windows.Forms.Button BtnBrushRMD;
        private System.Windows.Forms.Label LblBrush;
        private System.Windows.Forms.ComboBox CBBrushType;

        internal LookupForm()
        {
            InitializeComponent();
            Text = StringTable.Resolve(172964) + StringHelper.CapitalizeFirstLetter(Localizer.LookupTranslation(StringTable.Resolve(169738), false));
            LblPaint.Text = Localizer.LookupTranslation("PAINT", false);
            BtnPaint.Text = Localizer.LookupTranslation("送る", false);
            BtnBrushRMD.Text = Localizer.LookupTranslation("送る", false);
            LblBrush.Text = Localizer.LookupTranslation("Brush Data　", false);
        }

        #region " Dispose "

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region " InitializeComponent "

        private void InitializeComponent()
        {
            this.BtnPaint = new System.Windows.Forms.Button();
            this.LblPaint = new System.Windows.Forms.Label();
            this.CBColorFamily = new System.Windows.Forms.ComboBox();
            this.BtnBrushRMD = new System.Windows.Forms.Button();
            this.LblBrush = new System.Windows.Forms.Label();
            this.CBBrushType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // BtnPaint
            // 
            this.BtnPaint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnPaint.Location = new System.Drawing.Point(105, 90);
            this.BtnPaint.Name = "BtnPaint";
            this.BtnPaint.Size = new System.Drawing.Size(83, 27);
            this.BtnPaint.TabIndex = 39;
            this.BtnPaint.Text = "送る";
            this.BtnPaint.UseVisualStyleBackColor = true;
            this.BtnPaint.Click += new System.EventHandler(this.BtnPaint_Click);
            // 
            // LblPaint
            // 
            this.LblPaint.AutoSize = true;
            this.LblPaint.Font = new System.Drawing.Font("MS Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblPaint.Location = new System.Drawing.Point(27, 36);
            this.LblPaint.Name = "LblPaint";
            this.LblPaint.Size = new System.Drawing.Size(60, 14);
            this.LblPaint.TabIndex = 38;
            this.LblPaint.Text = "配合元　";
            // 
            // CBColorFamily
            // 
            this.CBColorFamily.Font = new System.Drawing.Font("MS Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBColorFamily.FormattingEnabled = true;
            this.CBColorFamily.Items.AddRange(new object[] {
            StringTable.Resolve(348),
            StringTable.Resolve(172581),
            StringTable.Resolve(172596),
            StringTable.Resolve(389),
            StringTable.Resolve(376),
            StringTable.Resolve(172609),
            StringTable.Resolve(172624)});
            this.CBColorFamily.Location = new System.Drawing.Point(23, 61);
            this.CBColorFamily.Name = "CBColorFamily";
            this.CBColorFamily.Size = new System.Drawing.Size(163, 21);
            this.CBColorFamily.TabIndex = 37;
            // 
            // BtnBrushRMD
            // 
            this.BtnBrushRMD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnBrushRMD.Location = new System.Drawing.Point(331, 90);
            this.BtnBrushRMD.Name = "BtnBrushRMD";
            this.BtnBrushRMD.Size = new System.Drawing.Size(83, 27);
            this.BtnBrushRMD.TabIndex = 42;
            this.BtnBrushRMD.Text = "送る";
            this.BtnBrushRMD.UseVisualStyleBackColor = true;
            this.BtnBrushRMD.Click += new System.EventHandler(this.BtnBrushRMD_Click);
            // 
            // LblBrush
            // 
            this.LblBrush.AutoSize = true;
            this.LblBrush.Font = new System.Drawing.Font("MS Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblBrush.Location = new System.Drawing.Point(253, 36);
            this.LblBrush.Name = "LblBrush";
            this.LblBrush.Size = new System.Drawing.Size(124, 14);
            this.LblBrush.TabIndex = 41;
            this.LblBrush.Text = "Brush Data　";
            // 
            // CBBrushType
            // 
            this.CBBrushType.Font = new System.Drawing.Font("MS Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBBrushType.FormattingEnabled = true;
            this.CBBrushType.Items.AddRange(new object[] {
            "BacteriaRemoveData",
            "BacteriaInhibitData",
            "HarmlessSubsitutionData"});
            this.CBBrushType.Location = new System.Drawing.Point(249, 61);
            this.CBBrushType.Name = "CBBrushType";
            this.CBBrushType.Size = new System.Drawing.Size(163, 21);
            this.CBBrushType.TabIndex = 40;
            // 
            // LookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 153);
            this.Controls.Add(this.BtnBrushRMD);
            this.Controls.Add(this.LblBrush);
            this.Controls.Add(this.CBBrushType);
            this.Controls.Add(this.BtnPaint);
            this.Controls.Add(this.LblPaint);
            this.Controls.Add(this.CBColorFamily);
            this.Font = new System.Drawing.Font("MS Gothic", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LookupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "クラウド取出";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
