using System.Windows;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// The bucket (pump) type of each position of the dispenser whose parameters are open. The types are edited in
    /// the shared device configuration, which the parameter page writes back.
    /// </summary>
    public partial class SetBucketTypesView : Window
    {
        public SetBucketTypesView()
        {
            InitializeComponent();
            tlTitle.Title = LanguageUtil.GetValue("SetBucketTypes");
            colPosition.Header = LanguageUtil.GetValue("Position");
            colPumpType.Header = LanguageUtil.GetValue("PumpType");
            colPumpModel.Header = LanguageUtil.GetValue("PumpModel");
        }

        /// <summary>Shows the positions of the device chosen on the parameter page (DeviceConfigure.xml).</summary>
        public void ReadData()
        {
            dgBucketTypes.ItemsSource = netConfigureConvert.cfgDevice[netConfigureConvert.ConfigureDeviceIndex].PumpPosParam;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
