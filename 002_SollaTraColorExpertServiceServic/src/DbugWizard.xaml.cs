/*
 * Runs a debug wizard whose frame shows one page per step, each page taken by index from
 * ServicePageDatas.ServiceDriverDebugInfos. NextStep and GoBackStep move one index at a time
 * through SetWizardStep. SetWizardStep runs a cancel hook for the current step before moving back,
 * or a save hook before moving forward or staying. It then navigates and records the page id in
 * ServicePageDatas.PreServiceStep, which unloading resets to 0.
 */
using System.Windows;
using System.Windows.Controls;
using SollaTra.Common.CustomControls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// DbugWizard.xaml 的交互逻辑
    /// </summary>
    public partial class DbugWizard
    {
        /// <summary>
        /// Index of the current page in ServiceDriverDebugInfos; only SetWizardStep changes it.
        /// </summary>
        private int wizardstep = 0;

        public DbugWizard()
        {
            InitializeComponent();
        }

        public void NextStep()
        {
            SetWizardStep(wizardstep + 1);
        }

        public void GoBackStep()
        {
            SetWizardStep(wizardstep - 1);
        }

        /// <summary>
        /// With exit true this returns true at once; otherwise it returns true only when the user
        /// answers OK in the dialog.
        /// </summary>
        public bool ExitDebugWizard(bool exit)
        {
            //询问用户是否确认退出
            if (!exit)
            {
                LangexBoxShow msg = new LangexBoxShow();
                MessageBoxResult result = msg.AddMessage("4000A3", Application.Current.MainWindow).DisplayDialog();
                if (result == MessageBoxResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            WizardFrame.Navigate(ServicePageDatas.ServiceDriverDebugInfos[0].PageUri);
            // wizardstep is still 0 here, so this takes the forward branch, runs SaveConfig(0),
            // navigates to page 0 again and stores its page id.
            SetWizardStep(0);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ServicePageDatas.PreServiceStep = 0;
        }

        private bool SaveConfig(int step)
        {

            return true;
        }

        private bool CancelConfig(int step)
        {
            switch (step)
            {
                default:
                    return true;
            }
        }

        /// <summary>
        /// There is no bounds check, so step must be a valid index into ServiceDriverDebugInfos;
        /// GoBackStep at step 0 would index -1. Both hooks return true as written, so every call
        /// moves.
        /// </summary>
        private void SetWizardStep(int step)
        {
            bool gostep = false;

            if (step < wizardstep)
            {
                if (CancelConfig(wizardstep))
                {
                    wizardstep = step;
                    gostep = true;
                }
            }
            else
            {
                if (SaveConfig(wizardstep))
                {
                    wizardstep = step;
                    gostep = true;
                }
            }

            if (gostep)
            {
                WizardFrame.Navigate(ServicePageDatas.ServiceDriverDebugInfos[step].PageUri);
                ServicePageDatas.PreServiceStep = ServicePageDatas.ServiceDriverDebugInfos[step].PageId;

            }
        }

    }
}
