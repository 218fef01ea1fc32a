/*
 * Edits the dispenser set of a DriverManageController taken from the running request, working
 * directly on the shared ConfigHelper.DriverAllDispenserInfos list. Each dispenser carries a
 * DispenserState string: Add sets "1", Del sets "2", and the default checkbox sets "3" or back to
 * "1". InitData is the single refresh point. Every handler changes states or flags and then calls
 * it. It rebuilds ColorDispensers from all dispensers not in state "2", syncs the multi and
 * integrated checkboxes, and decides grid visibility and button enabling. SaveConfig then lets the
 * user pick default dispensers through DispenserListPopupWindow when multiple dispensers are on.
 */
using SollaTra.Common.Log;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Config;
using System.Windows;
using System.Windows.Controls;
using System;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// DispenserConfigManage.xaml 的交互逻辑
    /// </summary>
    public partial class DispenserConfigManage
    {

        /// <summary>
        /// Set on Loaded; every handler and InitData assume it is not null.
        /// </summary>
        private DriverManageController drivermanagecontroller;
        /// <summary>
        /// Same list object as ConfigHelper.DriverAllDispenserInfos once InitData has run, so
        /// changes through it change the shared list.
        /// </summary>
        private List<Manage.DispenserInfo> dispensers = null;
        public DispenserConfigManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dispenser set is kept as it is changed. With several dispensers, the default ones are
        /// ticked in the list (which shows the defaults ticked again); closing the list keeps them as they are.
        /// </summary>
        public bool SaveConfig()
        {
            if (drivermanagecontroller.MultiDispenser)
            {
                DispenserListPopupWindow popupwindow = new DispenserListPopupWindow(drivermanagecontroller);
                popupwindow.Owner = Window.GetWindow(this);
                if (popupwindow.ShowDialog() == true)
                    drivermanagecontroller.DefaultDispensers = string.Join(",", ConfigHelper.DriverAllDispenserInfos.Where(d => d.IsSelected).Select(d => d.DispenserCode));
            }
            return true;
        }

       
        
        public bool ConfirmExit()
        {
            //询问用户是否确认退出
            return (MessageBox.Show("是否保存对喷发器配置的修改？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK);
        }

        private void ucDispenserList_Loaded(object sender, RoutedEventArgs e)
        {
            // Config request wins over service request; with neither set the controller stays null
            // and InitData would fail.
            if (App.Request_Config != null)
                drivermanagecontroller = App.Request_Config.DriverManager;
            else if (App.Request_Service != null)
                drivermanagecontroller = App.Request_Service.DriverManager.drivermanage;
            this.DataContext = drivermanagecontroller;
            InitData();
            drivermanagecontroller.CurrentDriverSetChanged += new System.EventHandler(drivermanagecontroller_CurrentDriverSetChanged);
        }

        private void ucDispenserList_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added on Loaded.
            drivermanagecontroller.CurrentDriverSetChanged -= new System.EventHandler(drivermanagecontroller_CurrentDriverSetChanged);
        }
        private void drivermanagecontroller_CurrentDriverSetChanged(object sender, System.EventArgs e)
        {
            // Queues the refresh on this control's dispatcher, so InitData touches the UI on its
            // thread whatever thread raised the event.
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                 this.InitData();
            }));
         
        }
        private void chkMulti_Click(object sender, RoutedEventArgs e)
        {
            // Turning multi off also turns integrated off, since integrated implies multi below.
            drivermanagecontroller.MultiDispenser = (bool)chkMulti.IsChecked;
            if (!drivermanagecontroller.MultiDispenser)
            {
                chkIntegrated.IsChecked = false;
                drivermanagecontroller.IntegratedDispenser = false;
            }
            InitData();
        }

        private void chkIntegrated_Click(object sender, RoutedEventArgs e)
        {
            // Checking integrated puts every dispenser in state "2" back to "1" and forces multi
            // on; unchecking only clears the flag.
            if ((bool)chkIntegrated.IsChecked)
            {
                foreach (Manage.DispenserInfo d in dispensers)
                {
                    if (d.DispenserState == "2")
                        d.DispenserState = "1";
                }
                chkMulti.IsChecked = true;
                drivermanagecontroller.MultiDispenser = true;
            }
            drivermanagecontroller.IntegratedDispenser = (bool)chkIntegrated.IsChecked;
            InitData();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItems is copied first because UnselectAll empties that live collection
            // before the loop would read it.
            IList select = dgDispenserGroup.SelectedItems;
            List<object> selectitems = new List<object>();
            for (int i = 0; i < select.Count; i++)
            {
                selectitems.Add(select[i]);
            }
            dgDispenserGroup.UnselectAll();
            foreach (object obj in selectitems)
            {
                ((Manage.DispenserInfo)obj).DispenserState = "1";
            }
            InitData();
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            {
                IList select = dgDispenserGroup.SelectedItems;
                List<object> selectitems = new List<object>();
                for (int i = 0; i < select.Count; i++)
                {
                    selectitems.Add(select[i]);
                }
                dgDispenserGroup.UnselectAll();
                foreach (object obj in selectitems)
                {
                    ((Manage.DispenserInfo)obj).DispenserState = "2";
                }
                InitData();
            }
        }

        private void chkDefaultDispenser_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the click has already toggled the box, so this toggles it back
            // and changes nothing.
            if (dgDispenserGroup.SelectedItem == null)
            {
                chkDefaultDispenser.IsChecked = !(bool)chkDefaultDispenser.IsChecked;
                return;
            }
            if ((bool)chkDefaultDispenser.IsChecked)
            {
                ((Manage.DispenserInfo)dgDispenserGroup.SelectedItem).DispenserState = "3";
            }
            else
            {
                ((Manage.DispenserInfo)dgDispenserGroup.SelectedItem).DispenserState = "1";
            }
            string defstr = string.Empty;
            // Builds DefaultDispensers from state "3" dispensers. With two or more, each code gets
            // a trailing comma, e.g. "A,C,". With one, just its code. With none, the first
            // dispenser in state "1", or empty if there is none.
            List<Manage.DispenserInfo> def = ConfigHelper.DriverAllDispenserInfos.FindAll(t => t.DispenserState == "3");
            if (def.Count > 1)
            {
                foreach (Manage.DispenserInfo d in def)
                {
                    defstr += d.DispenserCode + ",";
                }
            }
            else if (def.Count == 1)
            {
                defstr = def[0].DispenserCode;
            }
            else
            {
                Manage.DispenserInfo dft = ConfigHelper.DriverAllDispenserInfos.Find(s => s.DispenserState == "1");
                if (dft != null)
                    defstr = dft.DispenserCode;
            }
            drivermanagecontroller.DefaultDispensers = defstr;
            InitData();
        }

        private void dgDispenserGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection-only changes carry no added items and leave the checkbox and code box as
            // they are.
            if ((e.AddedItems == null) || (e.AddedItems.Count == 0))
                return;
            Manage.DispenserInfo info = (Manage.DispenserInfo)dgDispenserGroup.SelectedItem;
            if (info.DispenserState == "3")
            {
                chkDefaultDispenser.IsChecked = true;
            }
            else
            {
                chkDefaultDispenser.IsChecked = false;
            }
            tbDispenserCode.Text = info.DispenserCode;
        }
        
        private void InitData()
        {
            chkMulti.IsChecked = drivermanagecontroller.MultiDispenser;
            chkIntegrated.IsChecked = drivermanagecontroller.IntegratedDispenser;
            // Same integrated rule as chkIntegrated_Click, applied again so any refresh keeps
            // state "2" out while integrated is on.
            if ((bool)chkIntegrated.IsChecked)
            {
                foreach (Manage.DispenserInfo d in ConfigHelper.DriverAllDispenserInfos)
                {
                    if (d.DispenserState == "2")
                        d.DispenserState = "1";
                }
                chkMulti.IsChecked = true;
                drivermanagecontroller.MultiDispenser = true;
            }
            dispensers = ConfigHelper.DriverAllDispenserInfos;
            string dispensersstr = string.Empty;
            foreach (Manage.DispenserInfo d in dispensers)
            {
                if (d.DispenserState != "2")
                    dispensersstr += d.DispenserCode + ",";
            }
            // Drops the trailing comma: states A="1", B="2", C="3" give "A,C," and then "A,C".
            if (dispensersstr.Length > 0)
            {
                dispensersstr = dispensersstr.Substring(0, dispensersstr.Length - 1);
            }
            drivermanagecontroller.ColorDispensers = dispensersstr;
            // SelectedIndex is -1 with no selection, which only clears the title in SetDispensers.
            SetDispensers(dgDispenserGroup.SelectedIndex);
            if (dispensers.Count > 1)
            {
                dgDispenserGroup.ItemsSource = dispensers;
                dgDispenserGroup.Visibility = Visibility.Visible;
                btnAdd.IsEnabled = false;
                btnDel.IsEnabled = false;
            }
            else
            {
                // With one or no dispensers and multi off, the grid is hidden and the first state
                // "1" dispenser, if any, becomes the default.
                if (drivermanagecontroller.MultiDispenser)
                {
                    dgDispenserGroup.ItemsSource = dispensers;
                    dgDispenserGroup.Visibility = Visibility.Visible;
                    btnAdd.IsEnabled = true;
                    btnDel.IsEnabled = true;
                }
                else
                {
                    string defstr = string.Empty;
                    Manage.DispenserInfo dft = ConfigHelper.DriverAllDispenserInfos.Find(s => s.DispenserState == "1");
                    if (dft != null)
                        defstr = dft.DispenserCode;
                    drivermanagecontroller.DefaultDispensers = defstr;
                    dgDispenserGroup.Visibility = Visibility.Hidden;
                }
            }
            // Final button state: with index 0 selected, Del is enabled only for more than one
            // dispenser. With any other index, including -1, Add is enabled. For example, three
            // dispensers and row 2 selected end with Add on and Del off.
            if (dgDispenserGroup.SelectedIndex == 0)
            {
                btnDel.IsEnabled = (dispensers.Count > 1);
            }
            else
            {
                btnAdd.IsEnabled = true;
            }
        }

        /// <summary>
        /// Fills the title and checkboxes for the dispenser at index; any exception here, such as
        /// an index past the list end, is logged instead of thrown.
        /// </summary>
        private void SetDispensers(int index)
        {
            try
            {
                if (index < 0)
                    tl1.Title = "";
                else
                {
                    tl1.Title = dispensers[index].DispenserCode;
                    chkIntegrated.IsChecked = (bool)dispensers[index].Integration;
                    if ((bool)chkIntegrated.IsChecked)
                    {
                        // An integrated dispenser can only be unticked from the first row.
                        chkIntegrated.IsEnabled = (index == 0);
                    }
                    else
                    {
                        chkIntegrated.IsEnabled = true;
                    }
                    List<Manage.DispenserInfo> defdispo = ConfigHelper.DriverAllDispenserInfos.FindAll(t => t.DispenserState == "3");
                    // The default box is ticked only when exactly one dispenser is in state "3"
                    // and it is this one; it is then disabled, so that sole default cannot be
                    // unticked here.
                    if (defdispo.Count == 1)
                    {
                        if (defdispo[0].DispenserCode == tl1.Title)
                        {
                            chkDefaultDispenser.IsChecked = true;
                        }
                        else
                        {
                            chkDefaultDispenser.IsChecked = false;
                        }
                    }
                    else
                        chkDefaultDispenser.IsChecked = false;
                    if ((bool)chkDefaultDispenser.IsChecked)
                        chkDefaultDispenser.IsEnabled = false;
                    else
                        chkDefaultDispenser.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                SollaTra.Common.Log.LogException.Exception_Logs.WriteExceptionLogMessage(ex);
            }

        }
        
    }
}
