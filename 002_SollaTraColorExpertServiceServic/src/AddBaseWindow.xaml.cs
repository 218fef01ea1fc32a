/*
 * Asks for a new colour base code and keeps it in AddDataCode only when the trimmed input is
 * non-empty and contains only ASCII letters and digits. Any failed check shows a tip and leaves
 * the window open. A valid OK closes the window by the same path as the close button, so a caller
 * sees AddDataCode as null unless OK passed.
 */
using System.Windows;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// AddBaseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddBaseWindow : Window
    {
        public string AddDataCode
        {
            get; private set;
        }
        
        
        public AddBaseWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LblTitle.Text = LanguageMng.GetCommLanguage(LanguageKeys.Common.ADD_COLORBASE);
            tbBaseCode.LabelText = LanguageMng.GetCommLanguage(LanguageKeys.Common.COMMON_NAME);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            GUtils.CloseWindow(this, this.btnClose);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string basecode = this.tbBaseCode.Text.Trim();
            if(string.IsNullOrEmpty(basecode))
            {
                SollaTra.Common.CustomControls.MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_EMPTY_INPUT));
                return;
            }
            // Only ASCII 0-9, a-z and A-Z pass, so "Ab12" is kept while "Ab-12" or a code with an
            // accented letter is rejected. Spaces can only sit at the ends, where Trim has already
            // removed them.
            for (int i = 0; i < basecode.Length;i++)
            {
                char ch = basecode[i];
                if (!((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z')))
                {
                    SollaTra.Common.CustomControls.MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_INPUT_INVALID));
                    return;
                }
            }
            this.AddDataCode = basecode;
            this.btnClose_Click(null, null);
        }
    }
    
}
