using System;
using System.Windows.Forms;
using SollaTra.Driver.Dispensers;

namespace RallaFen.View.Spooler
{
    /// <summary>
    /// Modal window shown while the dispenser waits for the operator. OK closes it and lets the job
    /// go on; Abort stops the current job through the driver. DispenseForm also closes it when the
    /// driver withdraws the message.
    /// </summary>
    public partial class MessageWindow : Form
    {
        private SollaTraDispenser driver;

        public MessageWindow(MessageFeedbackEventArgs message, SollaTraDispenser driver)
        {
            InitializeComponent();
            // The driver's message arguments carry no text of their own (only ShowMessage), and no
            // text of the program names this prompt, so the window shows only its two buttons.
            this.driver = driver;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void button_Abort_Click(object sender, EventArgs e)
        {
            this.driver.AbortJob("");
            this.DialogResult = DialogResult.Abort;
        }
    }
}
