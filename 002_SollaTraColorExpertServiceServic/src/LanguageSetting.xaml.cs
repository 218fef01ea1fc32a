using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using System.Collections.Generic;
using SollaTra.Common.Log;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// LanguageSetting.xaml 的交互逻辑
    /// </summary>
    public partial class LanguageSetting : UserControl
    {
        public LanguageSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true on every call.
        /// </summary>
        public bool SetLanguage()
        {
            return true;  
        }

        private void WindowLanguage_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Returns a new, empty list on every call, so the combo box has no entries to show.
        /// </summary>
        private List<KeyValueInfo> GetLanguages()
        {
            List<KeyValueInfo> lan = new List<KeyValueInfo>();

            return lan;
        }

        private string GetLangNativeName(string lanname)
        {
            return "";
        }
    }//End of class

    // Key Value Pair
    public class KeyValueInfo
    {
        /// <summary>
        /// Keep the names Key and Value: the language combo box shows Value and returns Key as its
        /// selected value.
        /// </summary>
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
