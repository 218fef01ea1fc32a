using System;
using System.Windows.Forms;

namespace RallaFen.View.Spectro
{
    /// <summary>
    /// Modal progress window for a task that runs on a worker thread. The worker only sets the
    /// fields below through IProgressCallback; a timer on the window's own thread shows them and
    /// closes the window once End has been called, even when End came before the window was shown.
    /// Cancel, or closing the window by hand, sets IsAborting.
    /// </summary>
    public partial class ProgressWindow : Form, IProgressCallback
    {
        private volatile int minimum;
        private volatile int maximum = 100;
        private volatile int position;
        private volatile string text = "";
        private volatile bool ended;
        private volatile bool aborting;

        public ProgressWindow()
        {
            InitializeComponent();
        }

        public void Begin(int minimum, int maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.position = minimum;
            this.ended = false;
            this.aborting = false;
        }

        public void StepTo(int position)
        {
            this.position = position;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public void End()
        {
            this.ended = true;
        }

        public bool IsAborting
        {
            get { return this.aborting; }
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            if (this.ended)
            {
                this.updateTimer.Stop();
                Close();
                return;
            }
            this.progressBar.Minimum = Math.Min(this.minimum, this.maximum);
            this.progressBar.Maximum = Math.Max(this.minimum, this.maximum);
            this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, this.position));
            this.messageLabel.Text = this.text;
        }

        private void ProgressWindow_Shown(object sender, EventArgs e)
        {
            this.updateTimer.Start();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ProgressWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.updateTimer.Stop();
            // Any close that End did not ask for stops the task.
            if (!this.ended)
            {
                this.aborting = true;
            }
        }
    }
}
