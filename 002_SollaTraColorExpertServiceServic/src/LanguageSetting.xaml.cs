using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using System.Collections.Generic;
using SollaTra.Common.Log;
using System;
using System.Globalization;
using System.IO;
using System.Threading;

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
        /// The chosen language becomes the program's (its texts, and the culture the pages' language file
        /// follows).
        /// </summary>
        public bool SetLanguage()
        {
            if (cbLanguages.SelectedValue is string name)
            {
                UICommUtility.InitLanguage(AppDomain.CurrentDomain.BaseDirectory, name);
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
            }
            return true;  
        }

        private void WindowLanguage_Loaded(object sender, RoutedEventArgs e)
        {
            UICommUtility.TranslateControl(this);
            cbLanguages.ItemsSource = GetLanguages();
            cbLanguages.SelectedValue = UICommUtility.GetCurrentLangName();
        }

        /// <summary>
        /// The languages that have a language file (DACC/Language/&lt;culture&gt;.lang beside the program, the folder of
        /// UICommUtility.InitLanguage), each with
        /// its own name for itself.
        /// </summary>
        private List<KeyValueInfo> GetLanguages()
        {
            List<KeyValueInfo> lan = new List<KeyValueInfo>();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DACC", "Language");
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder, "*.lang"))
                    lan.Add(new KeyValueInfo { Key = Path.GetFileNameWithoutExtension(file), Value = GetLangNativeName(Path.GetFileNameWithoutExtension(file)) });
            return lan;
        }

        /// <summary>The culture's native name; a file name that names no culture stands for itself.</summary>
        private string GetLangNativeName(string lanname)
        {
            try
            {
                return new CultureInfo(lanname).NativeName;
            }
            catch (CultureNotFoundException)
            {
                return lanname;
            }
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
