using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using System;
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
        /// <summary>
        /// The wizard's pages in step order: link, dispenser settings, device parameters, canisters, pump types,
        /// scale, and the finished page.
        /// </summary>
        private readonly Func<UserControl>[] steps = { () => new DebugWizardConn(), () => new DispenserConfigurations(), () => new ModifyDeviceParams(),
            () => new CanisterConfigurations(), () => new PumpTypeConfiguration(), () => new CalibrateDeviceParams(), () => new NewWizardCompleted() };
        /// <summary>The weight the check weighing of the scale step gave.</summary>
        private double checkweight;

        public NewWizard()
        {
            InitializeComponent();
        }
              
        public void NextStep()
        {
            if (wizardstep < steps.Length - 1)
                SetWizardStep(wizardstep + 1);
        }

        public void GoBackStep()
        {
            if (wizardstep > 0)
                SetWizardStep(wizardstep - 1);
        }
        /// <summary>
        /// Returns true whatever flag is passed. A wizard left before its finished page takes its new dispenser out of
        /// the list again.
        /// </summary>
        public bool ExitNewWizard(bool flag)
        {
            DeleteDispenser(wizardstep != steps.Length - 1);
            return true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (cccontroller != null)
                return;
            cccontroller = new CreateDriverController();
            cccontroller.CreateDispenser();
            SetWizardStep(0);
        }

        /// <summary>
        /// Going on from a step: the link must be one the wizard can use, the device parameters are written, the
        /// other pages save; the scale step ends with a check weighing.
        /// </summary>
        private bool SaveConfig(int step)
        {
            object page = WizardFrame.Content;
            if (page is DebugWizardConn conn)
                return conn.LinkTestCompleted();
            if (page is ModifyDeviceParams device)
                device.WriteDispenserParams();
            else if (MainWindow.PageActions(page).save?.Invoke() == false)
                return false;
            if (page is CalibrateDeviceParams)
            {
                ScaleWeightPopupWindow weighing = new ScaleWeightPopupWindow { Owner = Application.Current.MainWindow };
                if (weighing.ShowDialog() != true)
                    return false;
                checkweight = weighing.Weight;
            }
            return true;
        }

        /// <summary>Going back leaves the step's page as the main window leaves a page.</summary>
        private bool CancelConfig(int step)
        {
            return MainWindow.LeavePage(WizardFrame.Content);
        }

        /// <summary>
        /// Starts at 0, the first wizard step.
        /// </summary>
        private int wizardstep = 0;

        /// <summary>Going back cancels the step, going on saves it; the step changes only when that succeeds.</summary>
        private void SetWizardStep(int step)
        {
            if (step < wizardstep ? !CancelConfig(wizardstep) : !SaveConfig(wizardstep))
                return;
            UserControl page = steps[step]();
            wizardstep = step;
            if (page is NewWizardCompleted completed)
                completed.tbFinish.Text = $"{LanguageUtil.GetValue("NewDispenserCompleted")} {cccontroller.Dispenser.DispenserCode} ({checkweight} g)";
            WizardFrame.Navigate(page);
            tb1.Text = $"{step + 1} / {steps.Length}";
        }

        private void DeleteDispenser(bool del)
        {
            if (del)
                cccontroller.DeleteDispenser();
        }
    }//end of NewWizard class

}
