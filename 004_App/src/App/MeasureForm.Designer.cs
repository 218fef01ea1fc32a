using System;


namespace App
{
    partial class MeasureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMeasurement = new System.Windows.Forms.Panel();
            this.STR_TopazDisplay = new System.Windows.Forms.DataGridView();
            this.STR_TopazDisplay_Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STR_TopazDisplay_Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STR_TopazDisplay_Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpLayoutMeasurementLeft = new System.Windows.Forms.TableLayoutPanel();
            this.measureLabel = new System.Windows.Forms.Label();
            this.pnlBlockLeft = new System.Windows.Forms.Panel();
            this.measureButton = new System.Windows.Forms.Button();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlConnect = new System.Windows.Forms.Panel();
            this.btnConnect = new System.Windows.Forms.Button();
            this.pnlJobName = new System.Windows.Forms.Panel();
            this.lblAngleSelect = new System.Windows.Forms.Label();
            this.lblJobSelect = new System.Windows.Forms.Label();
            this.cmbAngle = new System.Windows.Forms.ComboBox();
            this.cmbJobName = new System.Windows.Forms.ComboBox();
            this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.cmbSpectroModel = new System.Windows.Forms.ComboBox();
            this.illuminantLabel = new System.Windows.Forms.Label();
            this.warningLabel = new System.Windows.Forms.Label();
            this.instrumentLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.deviceLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.COMPortSelect = new System.Windows.Forms.ComboBox();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.mainLayout.SuspendLayout();
            this.pnlMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.STR_TopazDisplay)).BeginInit();
            this.tlpLayoutMeasurementLeft.SuspendLayout();
            this.pnlBlockLeft.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlConnect.SuspendLayout();
            this.pnlJobName.SuspendLayout();
            this.rootLayout.SuspendLayout();
            this.inputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 3;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayout.Controls.Add(this.pnlMeasurement, 2, 0);
            this.mainLayout.Controls.Add(this.tlpLayoutMeasurementLeft, 0, 0);
            this.mainLayout.Controls.Add(this.pnlLeft, 1, 0);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 291);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.mainLayout.Name = StringTable.Resolve(498);
            this.mainLayout.RowCount = 1;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Size = new System.Drawing.Size(884, 292);
            this.mainLayout.TabIndex = 46;
            // 
            // pnlMeasurement
            // 
            this.pnlMeasurement.Controls.Add(this.STR_TopazDisplay);
            this.pnlMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMeasurement.Location = new System.Drawing.Point(592, 4);
            this.pnlMeasurement.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlMeasurement.Name = StringTable.Resolve(6628);
            this.pnlMeasurement.Size = new System.Drawing.Size(288, 284);
            this.pnlMeasurement.TabIndex = 2;
            // 
            // STR_TopazDisplay
            // 
            this.STR_TopazDisplay.AllowUserToAddRows = false;
            this.STR_TopazDisplay.AllowUserToDeleteRows = false;
            this.STR_TopazDisplay.AllowUserToResizeRows = false;
            this.STR_TopazDisplay.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.STR_TopazDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.STR_TopazDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.STR_TopazDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.STR_TopazDisplay_Column1,
            this.STR_TopazDisplay_Column2,
            this.STR_TopazDisplay_Column3,
            this.JobID});
            this.STR_TopazDisplay.Location = new System.Drawing.Point(8, 22);
            this.STR_TopazDisplay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.STR_TopazDisplay.Name = StringTable.Resolve(11227);
            this.STR_TopazDisplay.ReadOnly = true;
            this.STR_TopazDisplay.RowHeadersVisible = false;
            this.STR_TopazDisplay.RowHeadersWidth = 51;
            this.STR_TopazDisplay.Size = new System.Drawing.Size(272, 185);
            this.STR_TopazDisplay.TabIndex = 43;
            this.STR_TopazDisplay.Visible = false;
            // 
            // STR_TopazDisplay_Column1
            // 
            this.STR_TopazDisplay_Column1.HeaderText = StringTable.Resolve(10530);
            this.STR_TopazDisplay_Column1.MinimumWidth = 6;
            this.STR_TopazDisplay_Column1.Name = StringTable.Resolve(10530);
            this.STR_TopazDisplay_Column1.ReadOnly = true;
            this.STR_TopazDisplay_Column1.Width = 50;
            // 
            // STR_TopazDisplay_Column2
            // 
            this.STR_TopazDisplay_Column2.HeaderText = StringTable.Resolve(10533);
            this.STR_TopazDisplay_Column2.MinimumWidth = 6;
            this.STR_TopazDisplay_Column2.Name = StringTable.Resolve(11250);
            this.STR_TopazDisplay_Column2.ReadOnly = true;
            this.STR_TopazDisplay_Column2.Width = 50;
            // 
            // STR_TopazDisplay_Column3
            // 
            this.STR_TopazDisplay_Column3.HeaderText = StringTable.Resolve(10536);
            this.STR_TopazDisplay_Column3.MinimumWidth = 6;
            this.STR_TopazDisplay_Column3.Name = StringTable.Resolve(11255);
            this.STR_TopazDisplay_Column3.ReadOnly = true;
            this.STR_TopazDisplay_Column3.Width = 50;
            // 
            // JobID
            // 
            this.JobID.HeaderText = StringTable.Resolve(11260);
            this.JobID.MinimumWidth = 6;
            this.JobID.Name = StringTable.Resolve(11271);
            this.JobID.ReadOnly = true;
            this.JobID.Width = 50;
            // 
            // tlpLayoutMeasurementLeft
            // 
            this.tlpLayoutMeasurementLeft.ColumnCount = 1;
            this.tlpLayoutMeasurementLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayoutMeasurementLeft.Controls.Add(this.measureLabel, 0, 1);
            this.tlpLayoutMeasurementLeft.Controls.Add(this.pnlBlockLeft, 0, 0);
            this.tlpLayoutMeasurementLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayoutMeasurementLeft.Location = new System.Drawing.Point(0, 0);
            this.tlpLayoutMeasurementLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayoutMeasurementLeft.Name = StringTable.Resolve(5576);
            this.tlpLayoutMeasurementLeft.RowCount = 2;
            this.tlpLayoutMeasurementLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.05907F));
            this.tlpLayoutMeasurementLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.94093F));
            this.tlpLayoutMeasurementLeft.Size = new System.Drawing.Size(294, 292);
            this.tlpLayoutMeasurementLeft.TabIndex = 0;
            // 
            // measureLabel
            // 
            this.measureLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measureLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.measureLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.measureLabel.Location = new System.Drawing.Point(4, 227);
            this.measureLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.measureLabel.Name = StringTable.Resolve(11282);
            this.measureLabel.Size = new System.Drawing.Size(286, 65);
            this.measureLabel.TabIndex = 51;
            this.measureLabel.Text = StringTable.Resolve(11317);
            this.measureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measureLabel.Click += new System.EventHandler(this.measureButton_Click);
            // 
            // pnlBlockLeft
            // 
            this.pnlBlockLeft.Controls.Add(this.measureButton);
            this.pnlBlockLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBlockLeft.Location = new System.Drawing.Point(4, 4);
            this.pnlBlockLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlBlockLeft.Name = StringTable.Resolve(462);
            this.pnlBlockLeft.Size = new System.Drawing.Size(286, 219);
            this.pnlBlockLeft.TabIndex = 52;
            // 
            // measureButton
            // 
            this.measureButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.measureButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measureButton.Location = new System.Drawing.Point(24, 10);
            this.measureButton.Margin = new System.Windows.Forms.Padding(0);
            this.measureButton.Name = StringTable.Resolve(11358);
            this.measureButton.Size = new System.Drawing.Size(237, 196);
            this.measureButton.TabIndex = 0;
            this.measureButton.Text = StringTable.Resolve(11317);
            this.measureButton.UseVisualStyleBackColor = true;
            this.measureButton.Click += new System.EventHandler(this.measureButton_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.pnlConnect);
            this.pnlLeft.Controls.Add(this.pnlJobName);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(298, 4);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlLeft.Name = StringTable.Resolve(6545);
            this.pnlLeft.Size = new System.Drawing.Size(286, 284);
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlConnect
            // 
            this.pnlConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConnect.Controls.Add(this.btnConnect);
            this.pnlConnect.Location = new System.Drawing.Point(27, 10);
            this.pnlConnect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlConnect.Name = StringTable.Resolve(11393);
            this.pnlConnect.Size = new System.Drawing.Size(220, 199);
            this.pnlConnect.TabIndex = 61;
            this.pnlConnect.Visible = false;
            // 
            // btnConnect
            // 
            this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnect.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(25, 50);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnConnect.Name = StringTable.Resolve(11416);
            this.btnConnect.Size = new System.Drawing.Size(168, 97);
            this.btnConnect.TabIndex = 42;
            this.btnConnect.Text = StringTable.Resolve(11431);
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pnlJobName
            // 
            this.pnlJobName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlJobName.Controls.Add(this.lblAngleSelect);
            this.pnlJobName.Controls.Add(this.lblJobSelect);
            this.pnlJobName.Controls.Add(this.cmbAngle);
            this.pnlJobName.Controls.Add(this.cmbJobName);
            this.pnlJobName.Location = new System.Drawing.Point(27, 11);
            this.pnlJobName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlJobName.Name = StringTable.Resolve(11458);
            this.pnlJobName.Size = new System.Drawing.Size(220, 199);
            this.pnlJobName.TabIndex = 60;
            this.pnlJobName.Visible = false;
            // 
            // lblAngleSelect
            // 
            this.lblAngleSelect.AutoSize = true;
            this.lblAngleSelect.Location = new System.Drawing.Point(25, 98);
            this.lblAngleSelect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAngleSelect.Name = StringTable.Resolve(11495);
            this.lblAngleSelect.Size = new System.Drawing.Size(105, 17);
            this.lblAngleSelect.TabIndex = 46;
            this.lblAngleSelect.Text = StringTable.Resolve(11530);
            // 
            // lblJobSelect
            // 
            this.lblJobSelect.AutoSize = true;
            this.lblJobSelect.Location = new System.Drawing.Point(25, 21);
            this.lblJobSelect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblJobSelect.Name = StringTable.Resolve(11557);
            this.lblJobSelect.Size = new System.Drawing.Size(97, 17);
            this.lblJobSelect.TabIndex = 45;
            this.lblJobSelect.Text = StringTable.Resolve(11590);
            // 
            // cmbAngle
            // 
            this.cmbAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAngle.FormattingEnabled = true;
            this.cmbAngle.Location = new System.Drawing.Point(25, 127);
            this.cmbAngle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbAngle.Name = StringTable.Resolve(11615);
            this.cmbAngle.Size = new System.Drawing.Size(160, 24);
            this.cmbAngle.TabIndex = 44;
            this.cmbAngle.SelectedIndexChanged += new System.EventHandler(this.STR_Topaz_cmbAngle_SelectedIndexChanged);
            // 
            // cmbJobName
            // 
            this.cmbJobName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJobName.FormattingEnabled = true;
            this.cmbJobName.Location = new System.Drawing.Point(25, 50);
            this.cmbJobName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbJobName.Name = StringTable.Resolve(11636);
            this.cmbJobName.Size = new System.Drawing.Size(160, 24);
            this.cmbJobName.TabIndex = 43;
            this.cmbJobName.SelectedIndexChanged += new System.EventHandler(this.STR_Topaz_cmbJobName_SelectedIndexChanged);
            // 
            // rootLayout
            // 
            this.rootLayout.ColumnCount = 1;
            this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.rootLayout.Controls.Add(this.mainLayout, 0, 1);
            this.rootLayout.Controls.Add(this.inputPanel, 0, 0);
            this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootLayout.Location = new System.Drawing.Point(0, 0);
            this.rootLayout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rootLayout.Name = StringTable.Resolve(563);
            this.rootLayout.RowCount = 2;
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.rootLayout.Size = new System.Drawing.Size(884, 583);
            this.rootLayout.TabIndex = 62;
            // 
            // inputPanel
            // 
            this.inputPanel.Controls.Add(this.cmbSpectroModel);
            this.inputPanel.Controls.Add(this.illuminantLabel);
            this.inputPanel.Controls.Add(this.warningLabel);
            this.inputPanel.Controls.Add(this.instrumentLabel);
            this.inputPanel.Controls.Add(this.statusLabel);
            this.inputPanel.Controls.Add(this.deviceLabel);
            this.inputPanel.Controls.Add(this.titleLabel);
            this.inputPanel.Controls.Add(this.COMPortSelect);
            this.inputPanel.Controls.Add(this.logoPictureBox);
            this.inputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputPanel.Location = new System.Drawing.Point(4, 4);
            this.inputPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.inputPanel.Name = StringTable.Resolve(11655);
            this.inputPanel.Size = new System.Drawing.Size(876, 283);
            this.inputPanel.TabIndex = 47;
            // 
            // cmbSpectroModel
            // 
            this.cmbSpectroModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpectroModel.FormattingEnabled = true;
            this.cmbSpectroModel.Location = new System.Drawing.Point(524, 171);
            this.cmbSpectroModel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbSpectroModel.Name = StringTable.Resolve(11674);
            this.cmbSpectroModel.Size = new System.Drawing.Size(209, 24);
            this.cmbSpectroModel.TabIndex = 61;
            // 
            // illuminantLabel
            // 
            this.illuminantLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.illuminantLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.illuminantLabel.Location = new System.Drawing.Point(79, 171);
            this.illuminantLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.illuminantLabel.Name = StringTable.Resolve(11699);
            this.illuminantLabel.Size = new System.Drawing.Size(427, 26);
            this.illuminantLabel.TabIndex = 60;
            this.illuminantLabel.Text = StringTable.Resolve(11746);
            this.illuminantLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // warningLabel
            // 
            this.warningLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.warningLabel.Location = new System.Drawing.Point(520, 82);
            this.warningLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.warningLabel.Name = StringTable.Resolve(11791);
            this.warningLabel.Size = new System.Drawing.Size(135, 26);
            this.warningLabel.TabIndex = 59;
            this.warningLabel.Text = StringTable.Resolve(11830);
            this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warningLabel.Visible = false;
            // 
            // instrumentLabel
            // 
            this.instrumentLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instrumentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.instrumentLabel.Location = new System.Drawing.Point(79, 127);
            this.instrumentLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.instrumentLabel.Name = StringTable.Resolve(11837);
            this.instrumentLabel.Size = new System.Drawing.Size(427, 26);
            this.instrumentLabel.TabIndex = 57;
            this.instrumentLabel.Text = StringTable.Resolve(11886);
            this.instrumentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.statusLabel.Location = new System.Drawing.Point(79, 225);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusLabel.Name = StringTable.Resolve(11933);
            this.statusLabel.Size = new System.Drawing.Size(712, 26);
            this.statusLabel.TabIndex = 58;
            this.statusLabel.Text = StringTable.Resolve(11954);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // deviceLabel
            // 
            this.deviceLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.deviceLabel.Location = new System.Drawing.Point(79, 82);
            this.deviceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.deviceLabel.Name = StringTable.Resolve(11963);
            this.deviceLabel.Size = new System.Drawing.Size(427, 26);
            this.deviceLabel.TabIndex = 56;
            this.deviceLabel.Text = StringTable.Resolve(12002);
            this.deviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.titleLabel.Location = new System.Drawing.Point(79, 36);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleLabel.Name = StringTable.Resolve(12071);
            this.titleLabel.Size = new System.Drawing.Size(563, 26);
            this.titleLabel.TabIndex = 47;
            this.titleLabel.Text = StringTable.Resolve(12096);
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // COMPortSelect
            // 
            this.COMPortSelect.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.5F, System.Drawing.FontStyle.Bold);
            this.COMPortSelect.FormattingEnabled = true;
            this.COMPortSelect.Location = new System.Drawing.Point(524, 82);
            this.COMPortSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.COMPortSelect.Name = StringTable.Resolve(12207);
            this.COMPortSelect.Size = new System.Drawing.Size(116, 25);
            this.COMPortSelect.TabIndex = 39;
            this.COMPortSelect.SelectedIndexChanged += new System.EventHandler(this.COMPortSelect_SelectedIndexChanged);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.logoPictureBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.logoPictureBox.Name = StringTable.Resolve(12222);
            this.logoPictureBox.Size = new System.Drawing.Size(876, 283);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 46;
            this.logoPictureBox.TabStop = false;
            // 
            // MeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(884, 583);
            this.Controls.Add(this.rootLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(12237);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(12262);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MeasureForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MeasureForm_FormClosed);
            this.Load += new System.EventHandler(this.MeasureForm_Load);
            this.mainLayout.ResumeLayout(false);
            this.pnlMeasurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.STR_TopazDisplay)).EndInit();
            this.tlpLayoutMeasurementLeft.ResumeLayout(false);
            this.pnlBlockLeft.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlConnect.ResumeLayout(false);
            this.pnlJobName.ResumeLayout(false);
            this.pnlJobName.PerformLayout();
            this.rootLayout.ResumeLayout(false);
            this.inputPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLayoutMeasurementLeft;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlConnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Panel pnlJobName;
        private System.Windows.Forms.Label lblAngleSelect;
        private System.Windows.Forms.Label lblJobSelect;
        private System.Windows.Forms.ComboBox cmbAngle;
        private System.Windows.Forms.ComboBox cmbJobName;
        private System.Windows.Forms.Panel pnlMeasurement;
        private System.Windows.Forms.DataGridView STR_TopazDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn STR_TopazDisplay_Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn STR_TopazDisplay_Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn STR_TopazDisplay_Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobID;
        internal System.Windows.Forms.TableLayoutPanel rootLayout;
        private System.Windows.Forms.ComboBox COMPortSelect;
        internal System.Windows.Forms.PictureBox logoPictureBox;
        internal System.Windows.Forms.Panel inputPanel;
        internal System.Windows.Forms.Label warningLabel;
        internal System.Windows.Forms.Label instrumentLabel;
        internal System.Windows.Forms.Label statusLabel;
        internal System.Windows.Forms.Label deviceLabel;
        internal System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.Panel pnlBlockLeft;
        internal System.Windows.Forms.Label measureLabel;
        internal System.Windows.Forms.Button measureButton;
        internal System.Windows.Forms.Label illuminantLabel;
        private System.Windows.Forms.ComboBox cmbSpectroModel;
    }
}
