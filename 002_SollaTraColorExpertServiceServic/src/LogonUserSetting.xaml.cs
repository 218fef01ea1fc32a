using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using SollaTra.Common.Log;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// LogonUserSetting.xaml 的交互逻辑
    /// </summary>
    public partial class LogonUserSetting : UserControl
    {
        public LogonUserSetting()
        {
            InitializeComponent();
        }
 
        /// <summary>
        /// Returns true on every call, whatever user and password are entered.
        /// </summary>
        public bool UserLogon()
        {
            return true;
        }

        private void WindowUser_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Named in the XAML SelectionChanged handler of cbUser, so a rename must change both
        /// files.
        /// </summary>
        private void cbUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }//End of class
}
