using SollaTra.ColorExpert.Service.Manage;
using System.Windows;
using System.Windows.Controls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Interaction logic for NewWizard.xaml
    /// </summary>
    public partial class NewWizard : UserControl
    {
        private CreateDriverController cccontroller; 
        public NewWizard()
        {
            InitializeComponent();
        }
              
        public void NextStep()
        {

        }

        public void GoBackStep()
        {

        }
        /// <summary>
        /// Returns true whatever flag is passed.
        /// </summary>
        public bool ExitNewWizard(bool flag)
        {
            return true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private bool SaveConfig(int step)
        {

            return true;
        }

        private bool CancelConfig(int step)
        {

            return true;

        }

        /// <summary>
        /// Starts at 0, the first wizard step.
        /// </summary>
        private int wizardstep = 0;

        private void SetWizardStep(int step)
        {
            
        }

        private void DeleteDispenser(bool del)
        {

        }
    }//end of NewWizard class

}
