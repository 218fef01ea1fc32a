using System.Windows;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// The steps of the automatic calibration run, as the calibration controller records them.
    /// </summary>
    public partial class CalRecords : Window
    {
        public CalRecords(CalibrationController controller)
        {
            InitializeComponent();
            tlTitle.Title = LanguageUtil.GetValue("CalRecords");
            dgRecords.ItemsSource = controller.AutoCalRecords;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
