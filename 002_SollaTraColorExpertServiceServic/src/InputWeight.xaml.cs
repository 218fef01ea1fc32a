using System.Linq;
using System.Windows;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Asks for the weight the scale shows for a calibration sample; OK gives the controller's sample that weight.
    /// </summary>
    public partial class InputWeight : Window
    {
        private readonly CalibrationController controller;
        private readonly CalculationFlow flow;

        public InputWeight(CalibrationController controller, CalculationFlow flow)
        {
            InitializeComponent();
            this.controller = controller;
            this.flow = flow;
            tlTitle.Title = LanguageUtil.GetValue("InputWeight");
            numWeight.LabelText = LanguageUtil.GetValue("Weight") + " (" + LanguageUtil.GetValue("Sample") + " " + (flow.SampleID + 1) + ")";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (numWeight.Value == null)
                return;
            CalPointModel sample = controller.LastCalibrationList.FirstOrDefault(p => p.SampleID == flow.SampleID);
            if (sample != null)
                sample.cp.Weight = numWeight.Value.Value;
            this.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
