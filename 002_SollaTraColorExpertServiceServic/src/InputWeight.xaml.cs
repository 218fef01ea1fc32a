using System.Linq;
using System.Windows;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Asks for the weight the scale shows for the job's current sample (the controller's current point; the
    /// callers' step is the job's current one); OK gives that sample the weight and hands it back to the job,
    /// which writes it into the sample's rows of the calibration data.
    /// </summary>
    public partial class InputWeight : Window
    {
        private readonly CalibrationController controller;
        private readonly CalPointModel sample;

        public InputWeight(CalibrationController controller, CalculationFlow flow)
        {
            InitializeComponent();
            this.controller = controller;
            this.sample = controller.LastCalibrationList.First(p => p.Point == controller.CurrentPoint);
            tlTitle.Title = LanguageUtil.GetValue("InputWeight");
            numWeight.LabelText = LanguageUtil.GetValue("Weight") + " (" + LanguageUtil.GetValue("Sample") + " " + sample.Point + ")";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (numWeight.Value == null)
                return;
            sample.cp.Weight = numWeight.Value.Value;
            controller.ModifyCalibrationSamples(sample);
            this.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
