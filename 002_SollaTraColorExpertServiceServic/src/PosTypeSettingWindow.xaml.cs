/*
 * Lets the user choose, for each pump model that supports several position types, whether its
 * maximum pump flow setting is enabled, and offers an All box that sets every shown model at once.
 * The window works directly on the PumpParam objects it is given, so every change is already in
 * the caller's list when the window closes. When a model's box loses focus, the window turns the
 * box back on if it was the last enabled model of its pump type. It then recomputes the All box
 * from the whole list.
 */
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Language;
using SollaTra.Common.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// PosTypeSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PosTypeSettingWindow : Window
    {
        /// <summary>
        /// Starts false so the first click on the All box after the window opens is acted on; Loaded
        /// keeps it false, and each checkbox LostFocus sets it back to false.
        /// </summary>
        private bool ismodifyall;
        /// <summary>
        /// The passed models that support several position types, sorted by pump type. They are the
        /// same objects as in the caller's list, because PumpParam is used with "as" and so must be
        /// a reference type.
        /// </summary>
        private List<PumpParam> showpostypeslist;

        public PosTypeSettingWindow(List<PumpParam> postypeslist)
        {
            InitializeComponent();

            showpostypeslist = postypeslist.Where(s => s.IsSupportMulPosType).OrderBy(s => s.PumpType).ToList();
            lbPumpTypes.ItemsSource = showpostypeslist;
        }

        private void WindowPosTypeSetting_Loaded(object sender, RoutedEventArgs e)
        {
            Title = LanguageUtil.GetValue("PosTypeSettings");

            tbToolTipBack.Text = LanguageUtil.GetValue("ToolTipBack");
            tlPosTypes.Title = LanguageUtil.GetValue("PosTypes");
            chkAll.Content = LanguageUtil.GetValue("All");
            // All is checked only when every shown model has maximum flow enabled. With an empty
            // list both counts are 0, so All starts checked.
            chkAll.IsChecked = showpostypeslist.Count(s => s.IsCheckPumpFlowMax) == showpostypeslist.Count();
            ismodifyall = false;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void chkAll_Click(object sender, RoutedEventArgs e)
        {
            if (!ismodifyall)
            {

                ismodifyall = true;
                var val = chkAll.IsChecked.Value;

                // Setting ItemsSource to null and then back to the list makes the list box rebuild
                // its items, so the boxes show the new values.
                showpostypeslist.ForEach(s => { s.IsCheckPumpFlowMax = val; });
                lbPumpTypes.ItemsSource = null;
                lbPumpTypes.ItemsSource = showpostypeslist;
            }
        }

        private void numPumpType_LostFocus(object sender, RoutedEventArgs e)
        {
            var pump = (((sender as CheckBox).DataContext as PumpParam));
            if (!pump.IsCheckPumpFlowMax)
            {
                var type = pump.PumpType;

                //需要检测是否存在 该类型的泵型号处于启用泵最大流量
                if (showpostypeslist.Count(s => s.PumpType == type && s.IsCheckPumpFlowMax) == 0)
                {
                    // No model of this pump type would stay enabled, so this one is turned back
                    // on. Each pump type keeps at least one enabled model.
                    pump.IsCheckPumpFlowMax = true;
                    MessageBox.Show($"No pump models of pump type【{type}】enable setting of pump maximum flow.\n    At least one pump model is needed.",
                        "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }

            var isexist = showpostypeslist.Exists(s => !s.IsCheckPumpFlowMax == true);
            // All is checked when no shown model is left disabled.
            chkAll.IsChecked = !isexist;
            ismodifyall = false;


        }
    }
}
