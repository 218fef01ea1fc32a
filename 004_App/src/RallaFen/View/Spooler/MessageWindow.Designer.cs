namespace RallaFen.View.Spooler
{
    partial class MessageWindow
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Abort;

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
            this.label_Message = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Abort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.Location = new System.Drawing.Point(12, 12);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(336, 60);
            this.label_Message.TabIndex = 0;
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(80, 84);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(90, 30);
            this.button_Ok.TabIndex = 1;
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Abort
            // 
            this.button_Abort.Location = new System.Drawing.Point(190, 84);
            this.button_Abort.Name = "button_Abort";
            this.button_Abort.Size = new System.Drawing.Size(90, 30);
            this.button_Abort.TabIndex = 2;
            this.button_Abort.UseVisualStyleBackColor = true;
            this.button_Abort.Click += new System.EventHandler(this.button_Abort_Click);
            // 
            // MessageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 128);
            this.Controls.Add(this.button_Abort);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
