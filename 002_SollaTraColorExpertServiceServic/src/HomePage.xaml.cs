/*
 * Shows the canister levels of a dispenser in a grid. On Loaded it lists the dispensers whose
 * DispenserState is not "2", preselects the session's dispenser and asks HomeController for that
 * dispenser's canister set; choosing another dispenser asks again. The controller answers through
 * CanisterSetChanged, and the handler rebinds the grid on the UI dispatcher.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Windows.Documents;
using System.Windows.Media;
using SollaTra.ColorExpert.Service.Manage;
using System.Windows.Threading;
using SollaTra.ColorExpert.Driver.Config;
using System.Threading;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Utility;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using System.Windows.Media.Effects;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// HomePage.xaml 的交互逻辑
    /// </summary>
    public partial class HomePage : UserControl
    {
        HomeController homecontroller;
        public HomePage()
        {
            InitializeComponent();
            // The handler is attached in the constructor, before Loaded sends the first request,
            // so that answer reaches it.
            homecontroller = new HomeController();
            homecontroller.CanisterSetChanged += new HomeController.CanisterSetChangeHandler(homecontroller_CanisterSetChanged);
        }

        private void ucHome_Loaded(object sender, RoutedEventArgs e)
        {
            // The dispensers in use; the session's dispenser is shown first.
            cbDefaultDispenser.SelectionChanged -= cbDefaultDispenser_SelectionChanged;
            // The selection handler is off while the list is filled and the session dispenser
            // preselected, so neither step sends a request; InitCanisterSet sends the first one
            // instead.
            cbDefaultDispenser.ItemsSource = ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2").Select(d => d.DispenserCode).ToList();
            cbDefaultDispenser.SelectedItem = SessionCode.GetSessionCode();
            cbDefaultDispenser.SelectionChanged += cbDefaultDispenser_SelectionChanged;
            InitCanisterSet();
        }

        private void cbDefaultDispenser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The levels of the chosen dispenser's canisters.
            homecontroller.GetCanisterBasicSet(cbDefaultDispenser.SelectedItem.ToString());
        }
        /// <summary>
        /// 更改罐中容量接收到信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void homecontroller_CanisterSetChanged(object sender, ResultEventArgs e)
        {
            // Runs on the UI thread. After binding the result list it queues one Items.Refresh per
            // entry in ResultListSet, each running later on the same dispatcher.
            ucHome.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(
                     delegate
                     {
                         dgCanisters.ItemsSource = e.ResultListSet;
                         e.ResultListSet.ForEach(s => dgCanisters.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
                         {
                             dgCanisters.Items.Refresh();
                         })));
                     }));
        }
        void ToolBarDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Takes the grid's first visual child as a ToolBar; when it is one, its OverflowGrid
            // template part is collapsed. The column headers are hidden by giving them zero
            // height.
            var toolBar = (VisualTreeHelper.GetChild((dgCanisters as DataGrid), 0) as Visual) as ToolBar;
            if (toolBar != null)
            {
                var overFlowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
                if (overFlowGrid != null)
                {
                    overFlowGrid.Visibility = Visibility.Collapsed;
                }
            }
            dgCanisters.ColumnHeaderHeight = 0;
        }
        /// <summary>
        /// 初始化罐中容量
        /// </summary>
        private void InitCanisterSet()
        {
            // Requests the session dispenser's canisters; the result reaches the grid through
            // CanisterSetChanged.
            homecontroller.GetCanisterBasicSet(SessionCode.GetSessionCode());//获取罐中余量信息
            StackPanel sppos = tbhead_Pos.Parent as StackPanel;
            var spposlist = sppos.Children.OfType<TextBlock>().ToList();
            StackPanel spchannelid = tbhead_ChannelId.Parent as StackPanel;
            var spchannelidlist = spchannelid.Children.OfType<TextBlock>().ToList();
            int maxcount = RepairConstant.MAXPOSCOUNT;
            List<ChannelConfig> channelconfigs = null;
            // With more position labels in the header row than RepairConstant.MAXPOSCOUNT, the
            // user must confirm a warning box; Cancel leaves the method here.
            if (spposlist.Count > maxcount)
            {
                if (MessageBoxResult.Cancel == MessageBox.Show(LangTranslation.Translation(ExceptionConstant.POSITION_OVER) + "\r\n" + LangTranslation.Translation(ExceptionConstant.CONTINUE_GET), LangTranslation.Translation(CommonMesKeys.Warning), MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    return;
            }
            if (spposlist.Count > maxcount || spchannelidlist.Count > maxcount)
            {
                channelconfigs = HomeController.Instance.GetChannelConfigs();
            }
        }
    }
}
