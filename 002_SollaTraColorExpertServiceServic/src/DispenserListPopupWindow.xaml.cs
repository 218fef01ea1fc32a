/*
 * A modal window that lists only the dispensers in state "1" from
 * ConfigHelper.DriverAllDispenserInfos and lets the user tick them through each item's IsSelected
 * flag. On load it ticks all of them when ColorDispensers splits into as many pieces as the list
 * has items. Otherwise it ticks those whose codes appear in DefaultDispensers. OK and Close set
 * DialogResult, which the caller reads from ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SollaTra.Common.Log;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    public partial class DispenserListPopupWindow : Window
    {
        private DriverManageController drivermanagecontroller;
        /// <summary>
        /// Holds the same DispenserInfo objects as the shared list, so IsSelected set here is seen
        /// by the caller.
        /// </summary>
        private List<Manage.DispenserInfo> driverinfos = null;

        public DispenserListPopupWindow(DriverManageController drivermanage)
        {
            InitializeComponent();
            this.drivermanagecontroller = drivermanage;
            this.DataContext = drivermanage;
        }

        private void PopWindowDispenserList_Loaded(object sender, RoutedEventArgs e)
        {
            List<Manage.DispenserInfo> tmp = ConfigHelper.DriverAllDispenserInfos;
            driverinfos = new List<Manage.DispenserInfo>();
            foreach (Manage.DispenserInfo di in tmp)
            {
                if (di.DispenserState == "1")
                {
                    driverinfos.Add(di);
                }
            }
            dgDispensers.ItemsSource = driverinfos;
            // With nothing to choose, OK is hidden so the window can only be closed.
            if (driverinfos.Count == 0)
            {
                btnOK.Visibility = Visibility.Collapsed;
            }
            // Counts pieces, not matches. Splitting an empty string yields one empty piece, so an
            // empty ColorDispensers counts as one.
            string[] dispensers = drivermanagecontroller.ColorDispensers.Split(',');
            if (dispensers.Length == driverinfos.Count)
            {
                cbCheckAll.IsChecked = true;
                foreach (Manage.DispenserInfo d in driverinfos)
                {
                    d.IsSelected = true;
                }
            }
            else
            {
                cbCheckAll.IsChecked = false;
                string[] defs = drivermanagecontroller.DefaultDispensers.Split(',');
                foreach (String s in defs)
                {
                    Manage.DispenserInfo d = driverinfos.Find(dp => dp.DispenserCode == s);
                    if (d != null)
                        d.IsSelected = true;
                }
            }
           
        }

        private void cbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (Manage.DispenserInfo d in driverinfos)
            {
                d.IsSelected = (bool)cbCheckAll.IsChecked;
            }
            dgDispensers.ItemsSource = driverinfos;
        }

        private void chkSelect_Click(object sender, RoutedEventArgs e)
        {
            bool select = driverinfos.Exists(s => s.IsSelected == true);
            if (!select)
            {
                cbCheckAll.IsChecked = false;
                return;
            }
            cbCheckAll.IsChecked = driverinfos.TrueForAll(s=>s.IsSelected==true);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
