using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// StepSpeedPopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StepSpeedPopupWindow : Window
    {
        private int selpumpmodel;
        private Driver.Config.PumpTypeConfig selpumptype;

        private int _editstepspeed = 0;
        /// <summary>
        /// Stays 0 when the window is closed with the close button; only OK sets it.
        /// </summary>
        public int EditStepSpeed
        {
            get { return _editstepspeed; }
            private set { _editstepspeed = value; }
        }
        /// <summary>
        /// The step and speeds typed into the three boxes; null until OK is pressed.
        /// </summary>
        public Driver.Config.StepSpeed StepSpeed { get; private set; }

        public StepSpeedPopupWindow(int pumpmodel, Driver.Config.PumpTypeConfig pumptype)
        {
            InitializeComponent();

            selpumpmodel = pumpmodel;
            // A null pump type is replaced with a default config, so OK never dereferences null.
            selpumptype = pumptype ?? new Driver.Config.PumpTypeConfig();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK returns the pump type's iCalibrateStep and the values typed into the three numeric
            // boxes (an empty box is 0).
            EditStepSpeed = selpumptype.iCalibrateStep;
            StepSpeed = new Driver.Config.StepSpeed { Step = Convert.ToInt32(numStep.IntNumValue), UpSpeed = Convert.ToInt32(numUpSpeed.IntNumValue), DownSpeed = Convert.ToInt32(numDownSpeed.IntNumValue) };
            PopupWindowStepSpeed.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            PopupWindowStepSpeed.Close();
        }
    }
}
