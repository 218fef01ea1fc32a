using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Utility;
using System.Linq;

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
        /// Logs the chosen user on when the password's MD5 matches his; he then has his level's right, the Super
        /// right at least when he holds the superuser power.
        /// </summary>
        public bool UserLogon()
        {
            if (!UICommUtility.UserLogon(cbUser.SelectedItem as string, tbPassword.Password))
            {
                MsgBox.Warn(LanguageUtil.GetValue("LogonFailed"));
                return false;
            }
            GlobalContext.LoginUser = ServiceContext.UserInfos.First(u => u.Name == UICommUtility.CurrentUser.UserName);
            if (UserPowerAnalysis.IsSuperuser() && IndexConstValues.UserRight > (short)LoginedUserLevel.Super)
                IndexConstValues.UserRight = (short)LoginedUserLevel.Super;
            return true;
        }

        /// <summary>The users are the service's, which the splash loads from the users table.</summary>
        private void WindowUser_Loaded(object sender, RoutedEventArgs e)
        {
            UICommUtility.TranslateControl(this);
            UICommUtility.LoginUsers = ServiceContext.UserInfos.Select(u => new LoginUser { UserName = u.Name, PassWord = u.PassWord }).ToList();
            cbUser.ItemsSource = UICommUtility.LoginUsers.Select(u => u.UserName).ToList();
            cbUser.SelectedItem = UICommUtility.CurrentUser?.UserName;
        }

        /// <summary>
        /// Named in the XAML SelectionChanged handler of cbUser, so a rename must change both
        /// files.
        /// </summary>
        private void cbUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            tbPassword.Clear();
        }
    }//End of class
}
