namespace App
{
    partial class RecordEditForm
    {
        private global::System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.textKilometer = new global::System.Windows.Forms.TextBox();
            this.labelKilometer = new global::System.Windows.Forms.Label();
            this.textMobile = new global::System.Windows.Forms.TextBox();
            this.labelMobile = new global::System.Windows.Forms.Label();
            this.textRegister = new global::System.Windows.Forms.TextBox();
            this.labelRegister = new global::System.Windows.Forms.Label();
            this.saveBtn = new global::System.Windows.Forms.Button();
            this.textRemarks = new global::System.Windows.Forms.TextBox();
            this.labelRemarks = new global::System.Windows.Forms.Label();
            this.textUrgency = new global::System.Windows.Forms.TextBox();
            this.labelUrgency = new global::System.Windows.Forms.Label();
            this.labelInsurance = new global::System.Windows.Forms.Label();
            this.comboBoxInsType = new global::System.Windows.Forms.ComboBox();
            this.textPolicyNo = new global::System.Windows.Forms.TextBox();
            this.labelPolicyNo = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textKilometer
            // 
            this.textKilometer.Location = new global::System.Drawing.Point(157, 126);
            this.textKilometer.MaxLength = 99;
            this.textKilometer.Name = StringTable.Resolve(31323);
            this.textKilometer.Size = new global::System.Drawing.Size(216, 22);
            this.textKilometer.TabIndex = 3;
            this.textKilometer.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            // 
            // labelKilometer
            // 
            this.labelKilometer.AutoSize = true;
            this.labelKilometer.Location = new global::System.Drawing.Point(27, 130);
            this.labelKilometer.Name = StringTable.Resolve(31358);
            this.labelKilometer.Size = new global::System.Drawing.Size(78, 14);
            this.labelKilometer.TabIndex = 94;
            this.labelKilometer.Text = StringTable.Resolve(31393);
            // 
            // textMobile
            // 
            this.textMobile.Location = new global::System.Drawing.Point(157, 79);
            this.textMobile.MaxLength = 99;
            this.textMobile.Name = StringTable.Resolve(31420);
            this.textMobile.Size = new global::System.Drawing.Size(216, 22);
            this.textMobile.TabIndex = 2;
            this.textMobile.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            // 
            // labelMobile
            // 
            this.labelMobile.AutoSize = true;
            this.labelMobile.Location = new global::System.Drawing.Point(27, 83);
            this.labelMobile.Name = StringTable.Resolve(31439);
            this.labelMobile.Size = new global::System.Drawing.Size(39, 14);
            this.labelMobile.TabIndex = 93;
            this.labelMobile.Text = StringTable.Resolve(31458);
            // 
            // textRegister
            // 
            this.textRegister.Location = new global::System.Drawing.Point(157, 32);
            this.textRegister.MaxLength = 99;
            this.textRegister.Name = StringTable.Resolve(31469);
            this.textRegister.Size = new global::System.Drawing.Size(216, 22);
            this.textRegister.TabIndex = 1;
            this.textRegister.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            // 
            // labelRegister
            // 
            this.labelRegister.AutoSize = true;
            this.labelRegister.Location = new global::System.Drawing.Point(27, 35);
            this.labelRegister.Name = StringTable.Resolve(31486);
            this.labelRegister.Size = new global::System.Drawing.Size(79, 14);
            this.labelRegister.TabIndex = 87;
            this.labelRegister.Text = StringTable.Resolve(19853);
            // 
            // saveBtn
            // 
            this.saveBtn.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.saveBtn.Font = new global::System.Drawing.Font(StringTable.Resolve(335), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveBtn.Location = new global::System.Drawing.Point(303, 377);
            this.saveBtn.Name = StringTable.Resolve(30516);
            this.saveBtn.Size = new global::System.Drawing.Size(70, 70);
            this.saveBtn.TabIndex = 95;
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new global::System.EventHandler(this.Save);
            // 
            // textRemarks
            // 
            this.textRemarks.Location = new global::System.Drawing.Point(157, 173);
            this.textRemarks.MaxLength = 99;
            this.textRemarks.Name = StringTable.Resolve(8153);
            this.textRemarks.Size = new global::System.Drawing.Size(216, 22);
            this.textRemarks.TabIndex = 4;
            // 
            // labelRemarks
            // 
            this.labelRemarks.AutoSize = true;
            this.labelRemarks.Location = new global::System.Drawing.Point(27, 177);
            this.labelRemarks.Name = StringTable.Resolve(8127);
            this.labelRemarks.Size = new global::System.Drawing.Size(32, 14);
            this.labelRemarks.TabIndex = 97;
            this.labelRemarks.Text = StringTable.Resolve(8144);
            // 
            // textUrgency
            // 
            this.textUrgency.Location = new global::System.Drawing.Point(157, 221);
            this.textUrgency.MaxLength = 99;
            this.textUrgency.Name = StringTable.Resolve(31503);
            this.textUrgency.Size = new global::System.Drawing.Size(216, 22);
            this.textUrgency.TabIndex = 5;
            // 
            // labelUrgency
            // 
            this.labelUrgency.AutoSize = true;
            this.labelUrgency.Location = new global::System.Drawing.Point(27, 225);
            this.labelUrgency.Name = StringTable.Resolve(31532);
            this.labelUrgency.Size = new global::System.Drawing.Size(74, 14);
            this.labelUrgency.TabIndex = 99;
            this.labelUrgency.Text = StringTable.Resolve(31561);
            // 
            // labelInsurance
            // 
            this.labelInsurance.AutoSize = true;
            this.labelInsurance.Location = new global::System.Drawing.Point(27, 278);
            this.labelInsurance.Name = StringTable.Resolve(31582);
            this.labelInsurance.Size = new global::System.Drawing.Size(60, 14);
            this.labelInsurance.TabIndex = 100;
            this.labelInsurance.Text = StringTable.Resolve(31609);
            // 
            // comboBoxInsType
            // 
            this.comboBoxInsType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsType.FormattingEnabled = true;
            this.comboBoxInsType.Location = new global::System.Drawing.Point(157, 274);
            this.comboBoxInsType.Name = StringTable.Resolve(31628);
            this.comboBoxInsType.Size = new global::System.Drawing.Size(216, 22);
            this.comboBoxInsType.TabIndex = 101;
            // 
            // textPolicyNo
            // 
            this.textPolicyNo.Location = new global::System.Drawing.Point(157, 325);
            this.textPolicyNo.MaxLength = 99;
            this.textPolicyNo.Name = StringTable.Resolve(31653);
            this.textPolicyNo.Size = new global::System.Drawing.Size(216, 22);
            this.textPolicyNo.TabIndex = 102;
            // 
            // labelPolicyNo
            // 
            this.labelPolicyNo.AutoSize = true;
            this.labelPolicyNo.Location = new global::System.Drawing.Point(27, 329);
            this.labelPolicyNo.Name = StringTable.Resolve(31688);
            this.labelPolicyNo.Size = new global::System.Drawing.Size(84, 14);
            this.labelPolicyNo.TabIndex = 103;
            this.labelPolicyNo.Text = StringTable.Resolve(31723);
            // 
            // RecordEditForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.ClientSize = new global::System.Drawing.Size(409, 459);
            this.Controls.Add(this.textPolicyNo);
            this.Controls.Add(this.labelPolicyNo);
            this.Controls.Add(this.comboBoxInsType);
            this.Controls.Add(this.labelInsurance);
            this.Controls.Add(this.textUrgency);
            this.Controls.Add(this.labelUrgency);
            this.Controls.Add(this.textRemarks);
            this.Controls.Add(this.labelRemarks);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.textKilometer);
            this.Controls.Add(this.labelKilometer);
            this.Controls.Add(this.textMobile);
            this.Controls.Add(this.labelMobile);
            this.Controls.Add(this.textRegister);
            this.Controls.Add(this.labelRegister);
            this.Font = new global::System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(31750);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringTable.Resolve(31787);
            this.Load += new global::System.EventHandler(this.RecordEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private global::System.Windows.Forms.ComboBox comboBoxInsType;
        private global::System.Windows.Forms.TextBox textPolicyNo;
        private global::System.Windows.Forms.Label labelPolicyNo;
        private global::System.Windows.Forms.Label labelKilometer;
        private global::System.Windows.Forms.Label labelMobile;
        private global::System.Windows.Forms.Label labelRegister;
        private global::System.Windows.Forms.Label labelRemarks;
        private global::System.Windows.Forms.Label labelUrgency;
        private global::System.Windows.Forms.Label labelInsurance;
        private global::System.Windows.Forms.TextBox textKilometer;
        private global::System.Windows.Forms.TextBox textMobile;
        private global::System.Windows.Forms.TextBox textRegister;
        private global::System.Windows.Forms.Button saveBtn;
        private global::System.Windows.Forms.TextBox textRemarks;
        private global::System.Windows.Forms.TextBox textUrgency;

    }
}
