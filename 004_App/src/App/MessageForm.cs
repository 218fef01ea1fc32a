/*
 * Shows a single message in a topmost, fixed-size window and keeps a static table of open forms by
 * non-empty key. Opening a new form with a key closes the earlier one, and CloseByKey can close it
 * from elsewhere. RequestClose marks the form as closing before it closes and moves Close onto the
 * form's own thread when needed. The closing callback runs with true only when the form closes
 * some other way, such as by the user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal class MessageForm : Form
    {
        private IContainer components; //required designer variable.
        internal bool IsClosing;
        private Label messageLabel;
        private string key = "";
        private Func<bool, bool> closingCallback = null;
        /// <summary>
        /// Shared by all instances, and forms created with an empty key are never added.
        /// </summary>
        private static Dictionary<string, MessageForm> openForms = new Dictionary<string, MessageForm>();

        internal MessageForm(string message = "", string caption = "", string key = "", Func<bool, bool> closingCallback = null)
        {
            this.closingCallback = closingCallback;

            InitializeComponent();
            this.key = key;
            Text = caption;
            messageLabel.Text = message;
            if (key != "")
            {
                //Close previously opened form with same key
                if (openForms.ContainsKey(key))
                {
                    // The old form is closed and removed before Add, because Add throws when the
                    // key is already present.
                    openForms[key].RequestClose();
                    openForms.Remove(key);
                }
                openForms.Add(key, this);
            }
        }
        internal static void CloseByKey(string key)
        {
            for (int i = 0; i < openForms.Count; i++)
            {
                if (openForms.Keys.ElementAt(i) == key)
                {
                    openForms.Values.ElementAt(i).RequestClose();
                    openForms.Remove(openForms.Keys.ElementAt(i));
                }
            }
        }
        internal void RequestClose()
        {
            if (IsClosing)
            {
                return;
            }
            IsClosing = true;

            if (!InvokeRequired)
            {
                Close();
            }
            else
            {
                // Invoke blocks until CloseOnUiThread has run on the thread that owns the form.
                MethodInvoker invoker = new MethodInvoker(CloseOnUiThread);
                Invoke(invoker);
            }
        }
        internal void ShowAsDialog()
        {
            // A form already closed through its key before being shown is not shown.
            if (IsClosing)
            {
                return;
            }

            DialogResult result = ShowDialog();
        }
        private void OnFormClosingHandler(object sender, FormClosingEventArgs e)
        {
            if (!IsClosing)
            {
                if (closingCallback != null)
                {
                    bool result = closingCallback(true);
                }
            }
        }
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = StringTable.Resolve(143376);
            this.messageLabel.Size = new System.Drawing.Size(323, 96);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = StringTable.Resolve(2009);
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(323, 96);
            this.Controls.Add(this.messageLabel);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(143399);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(143399);
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosingHandler);
            this.ResumeLayout(false);

        }
        private void CloseOnUiThread()
        {
            Close();
        }
    }
}
