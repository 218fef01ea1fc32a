using System.Windows;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Corrects the weight of one calibration point (a sample of a channel); OK writes it into the calibration data.
    /// </summary>
    public partial class PopupWindow_InputCorrectValue : Window
    {
        private readonly int sampleid;
        private readonly int channelid;

        public PopupWindow_InputCorrectValue(int sampleid, double weight, int channelid)
        {
            InitializeComponent();
            this.sampleid = sampleid;
            this.channelid = channelid;
            tlTitle.Title = LanguageUtil.GetValue("InputCorrectValue");
            tbPoint.Text = LanguageUtil.GetValue("Sample") + " " + sampleid + ", " + LanguageUtil.GetValue("Channel") + " " + channelid;
            numWeight.LabelText = LanguageUtil.GetValue("Weight");
            numWeight.Value = weight;
        }

        /// <summary>True when a corrected weight was entered.</summary>
        public bool ShowWindow()
        {
            // ShowDialog gives null when the window is closed from its frame, and that counts as
            // no correction.
            return ShowDialog() == true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty field leaves the window open and nothing is written.
            if (numWeight.Value == null)
                return;
            // Every point with this sample and channel gets the weight. If none match, nothing
            // changes, yet the result is still true.
            foreach (var point in CalibrateManage.Instance.cp_all.FindAll(k => k.cp.SampleId == sampleid && k.cp.ChannelID == channelid))
                point.cp.Weight = numWeight.Value.Value;
            this.DialogResult = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
