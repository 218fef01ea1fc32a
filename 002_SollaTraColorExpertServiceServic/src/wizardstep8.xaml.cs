/*
 * The wizard's finished page, whose text block the wizard fills with the new dispenser's code and
 * check weight.
 */
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Service.Manage;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// wizardstep8.xaml 的交互逻辑
    /// </summary>
    public partial class NewWizardCompleted : UserControl
    {
        public NewWizardCompleted()
        {
            // Creates tbFinish, which the wizard writes right after constructing this page.
            InitializeComponent();
        }
       
    }
}
