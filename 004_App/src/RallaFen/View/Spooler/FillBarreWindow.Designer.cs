using App;

namespace RallaFen.View.Spooler
{
    partial class FillBarreWindow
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

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.label_ComponentCodeTitle = new System.Windows.Forms.Label();
            this.label_AddingAmountTitle = new System.Windows.Forms.Label();
            this.label_WarningAmountTitle = new System.Windows.Forms.Label();
            this.label_MinAmountTitle = new System.Windows.Forms.Label();
            this.label_CanisterIdTitle = new System.Windows.Forms.Label();
            this.label_MaxAmountTitle = new System.Windows.Forms.Label();
            this.label_CurrentAmountTitle = new System.Windows.Forms.Label();
            this.label_DispenserName = new System.Windows.Forms.Label();
            this.label_canisterId = new System.Windows.Forms.Label();
            this.label_ComponentCode = new System.Windows.Forms.Label();
            this.label_WarningAmunt = new System.Windows.Forms.Label();
            this.label_MinAmount = new System.Windows.Forms.Label();
            this.label_CurrentAmount = new System.Windows.Forms.Label();
            this.label_MaxAmount = new System.Windows.Forms.Label();
            this.textBox_AddingAmount = new System.Windows.Forms.TextBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font(StringTable.GetString(22946), 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.Location = new System.Drawing.Point(53, 22);
            this.label_Title.Name = StringTable.GetString(177936);
            this.label_Title.Size = new System.Drawing.Size(46, 18);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = StringTable.GetString(177953);
            // 
            // label_ComponentCodeTitle
            // 
            this.label_ComponentCodeTitle.AutoSize = true;
            this.label_ComponentCodeTitle.Location = new System.Drawing.Point(307, 85);
            this.label_ComponentCodeTitle.Name = StringTable.GetString(2688);
            this.label_ComponentCodeTitle.Size = new System.Drawing.Size(77, 13);
            this.label_ComponentCodeTitle.TabIndex = 1;
            this.label_ComponentCodeTitle.Text = StringTable.GetString(177966);
            // 
            // label_AddingAmountTitle
            // 
            this.label_AddingAmountTitle.AutoSize = true;
            this.label_AddingAmountTitle.Location = new System.Drawing.Point(53, 235);
            this.label_AddingAmountTitle.Name = StringTable.GetString(6184);
            this.label_AddingAmountTitle.Size = new System.Drawing.Size(54, 13);
            this.label_AddingAmountTitle.TabIndex = 2;
            this.label_AddingAmountTitle.Text = StringTable.GetString(177995);
            // 
            // label_WarningAmountTitle
            // 
            this.label_WarningAmountTitle.AutoSize = true;
            this.label_WarningAmountTitle.Location = new System.Drawing.Point(53, 183);
            this.label_WarningAmountTitle.Name = StringTable.GetString(154752);
            this.label_WarningAmountTitle.Size = new System.Drawing.Size(71, 13);
            this.label_WarningAmountTitle.TabIndex = 3;
            this.label_WarningAmountTitle.Text = StringTable.GetString(178018);
            // 
            // label_MinAmountTitle
            // 
            this.label_MinAmountTitle.AutoSize = true;
            this.label_MinAmountTitle.Location = new System.Drawing.Point(53, 132);
            this.label_MinAmountTitle.Name = StringTable.GetString(8499);
            this.label_MinAmountTitle.Size = new System.Drawing.Size(48, 13);
            this.label_MinAmountTitle.TabIndex = 4;
            this.label_MinAmountTitle.Text = StringTable.GetString(178043);
            // 
            // label_CanisterIdTitle
            // 
            this.label_CanisterIdTitle.AutoSize = true;
            this.label_CanisterIdTitle.Location = new System.Drawing.Point(53, 85);
            this.label_CanisterIdTitle.Name = StringTable.GetString(19840);
            this.label_CanisterIdTitle.Size = new System.Drawing.Size(62, 13);
            this.label_CanisterIdTitle.TabIndex = 5;
            this.label_CanisterIdTitle.Text = StringTable.GetString(178060);
            // 
            // label_MaxAmountTitle
            // 
            this.label_MaxAmountTitle.AutoSize = true;
            this.label_MaxAmountTitle.Location = new System.Drawing.Point(307, 132);
            this.label_MaxAmountTitle.Name = StringTable.GetString(19808);
            this.label_MaxAmountTitle.Size = new System.Drawing.Size(51, 13);
            this.label_MaxAmountTitle.TabIndex = 6;
            this.label_MaxAmountTitle.Text = StringTable.GetString(178085);
            // 
            // label_CurrentAmountTitle
            // 
            this.label_CurrentAmountTitle.AutoSize = true;
            this.label_CurrentAmountTitle.Location = new System.Drawing.Point(307, 183);
            this.label_CurrentAmountTitle.Name = StringTable.GetString(163505);
            this.label_CurrentAmountTitle.Size = new System.Drawing.Size(67, 13);
            this.label_CurrentAmountTitle.TabIndex = 7;
            this.label_CurrentAmountTitle.Text = StringTable.GetString(178102);
            // 
            // label_DispenserName
            // 
            this.label_DispenserName.AutoSize = true;
            this.label_DispenserName.Location = new System.Drawing.Point(450, 22);
            this.label_DispenserName.Name = StringTable.GetString(178129);
            this.label_DispenserName.Size = new System.Drawing.Size(0, 13);
            this.label_DispenserName.TabIndex = 8;
            // 
            // label_canisterId
            // 
            this.label_canisterId.AutoSize = true;
            this.label_canisterId.Location = new System.Drawing.Point(133, 85);
            this.label_canisterId.Name = StringTable.GetString(178148);
            this.label_canisterId.Size = new System.Drawing.Size(0, 13);
            this.label_canisterId.TabIndex = 9;
            // 
            // label_ComponentCode
            // 
            this.label_ComponentCode.AutoSize = true;
            this.label_ComponentCode.Location = new System.Drawing.Point(403, 85);
            this.label_ComponentCode.Name = StringTable.GetString(178169);
            this.label_ComponentCode.Size = new System.Drawing.Size(0, 13);
            this.label_ComponentCode.TabIndex = 10;
            // 
            // label_WarningAmunt
            // 
            this.label_WarningAmunt.AutoSize = true;
            this.label_WarningAmunt.Location = new System.Drawing.Point(133, 183);
            this.label_WarningAmunt.Name = StringTable.GetString(178196);
            this.label_WarningAmunt.Size = new System.Drawing.Size(0, 13);
            this.label_WarningAmunt.TabIndex = 11;
            // 
            // label_MinAmount
            // 
            this.label_MinAmount.AutoSize = true;
            this.label_MinAmount.Location = new System.Drawing.Point(133, 132);
            this.label_MinAmount.Name = StringTable.GetString(178221);
            this.label_MinAmount.Size = new System.Drawing.Size(0, 13);
            this.label_MinAmount.TabIndex = 12;
            // 
            // label_CurrentAmount
            // 
            this.label_CurrentAmount.AutoSize = true;
            this.label_CurrentAmount.Location = new System.Drawing.Point(403, 183);
            this.label_CurrentAmount.Name = StringTable.GetString(178246);
            this.label_CurrentAmount.Size = new System.Drawing.Size(0, 13);
            this.label_CurrentAmount.TabIndex = 13;
            // 
            // label_MaxAmount
            // 
            this.label_MaxAmount.AutoSize = true;
            this.label_MaxAmount.Location = new System.Drawing.Point(403, 132);
            this.label_MaxAmount.Name = StringTable.GetString(178271);
            this.label_MaxAmount.Size = new System.Drawing.Size(0, 13);
            this.label_MaxAmount.TabIndex = 14;
            // 
            // textBox_AddingAmount
            // 
            this.textBox_AddingAmount.Location = new System.Drawing.Point(136, 233);
            this.textBox_AddingAmount.Name = StringTable.GetString(178296);
            this.textBox_AddingAmount.Size = new System.Drawing.Size(100, 20);
            this.textBox_AddingAmount.TabIndex = 15;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(310, 229);
            this.button_Ok.Name = StringTable.GetString(178319);
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 16;
            this.button_Ok.Text = StringTable.GetString(177953);
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(406, 230);
            this.button_Cancel.Name = StringTable.GetString(175014);
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = StringTable.GetString(175035);
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // FillBarreWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 285);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.textBox_AddingAmount);
            this.Controls.Add(this.label_MaxAmount);
            this.Controls.Add(this.label_CurrentAmount);
            this.Controls.Add(this.label_MinAmount);
            this.Controls.Add(this.label_WarningAmunt);
            this.Controls.Add(this.label_ComponentCode);
            this.Controls.Add(this.label_canisterId);
            this.Controls.Add(this.label_DispenserName);
            this.Controls.Add(this.label_CurrentAmountTitle);
            this.Controls.Add(this.label_MaxAmountTitle);
            this.Controls.Add(this.label_CanisterIdTitle);
            this.Controls.Add(this.label_MinAmountTitle);
            this.Controls.Add(this.label_WarningAmountTitle);
            this.Controls.Add(this.label_AddingAmountTitle);
            this.Controls.Add(this.label_ComponentCodeTitle);
            this.Controls.Add(this.label_Title);
            this.Name = StringTable.GetString(178340);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString(178371);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_ComponentCodeTitle;
        private System.Windows.Forms.Label label_AddingAmountTitle;
        private System.Windows.Forms.Label label_WarningAmountTitle;
        private System.Windows.Forms.Label label_MinAmountTitle;
        private System.Windows.Forms.Label label_CanisterIdTitle;
        private System.Windows.Forms.Label label_MaxAmountTitle;
        private System.Windows.Forms.Label label_CurrentAmountTitle;
        private System.Windows.Forms.Label label_DispenserName;
        private System.Windows.Forms.Label label_canisterId;
        private System.Windows.Forms.Label label_ComponentCode;
        private System.Windows.Forms.Label label_WarningAmunt;
        private System.Windows.Forms.Label label_MinAmount;
        private System.Windows.Forms.Label label_CurrentAmount;
        private System.Windows.Forms.Label label_MaxAmount;
        private System.Windows.Forms.TextBox textBox_AddingAmount;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Title;
    }
}
