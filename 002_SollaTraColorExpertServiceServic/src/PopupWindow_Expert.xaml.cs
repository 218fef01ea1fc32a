using System;
using System.Collections.Generic;
using System.Windows;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// The expert's confirmation before the calibration test goes on with the given effect (such as deleting the
    /// selected points); Continue raises ContinueTestEvent and closes.
    /// </summary>
    public partial class PopupWindow_Expert : Window
    {
        public event EventHandler<ContinueTestEventArgs> ContinueTestEvent;

        public PopupWindow_Expert(ContinueEffect effect)
        {
            InitializeComponent();
            tlTitle.Title = LanguageUtil.GetValue("Expert");
            tbMessage.Text = LanguageUtil.GetValue(effect.ToString());
            btnContinue.Content = LanguageUtil.GetValue("Continue");
            btnCancel.Content = LanguageUtil.GetValue("Cancel");
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            ContinueTestEvent?.Invoke(this, new ContinueTestEventArgs(null, new List<CalResultData>()));
            this.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
