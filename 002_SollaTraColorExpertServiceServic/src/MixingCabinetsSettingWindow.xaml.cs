/*
 * Edits the mixing-cabinet settings of one dispenser: the global enable switch, the reminder,
 * light and layer-order options, and which canister sits at each layer and column of the selected
 * cabinet. The constructor binds the canister list. On Loaded, InitUserRight reads the options and
 * enables the controls, then InitData fills the cabinet combo. The combo's selection sets
 * currentmc and currentmlset, the shared state that every position handler reads. Positions change
 * when a canister is dragged onto a selected slot, a slot is double-clicked to empty it, or the
 * cabinet is cleared or auto-assigned through DriverManager, after which the layer view is rebuilt
 * from the driver's positions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using System.Windows.Input;
using System.Windows.Media;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.CustomControls;
using System.Windows.Media.Imaging;
using SollaTra.ColorExpert.Driver.Common;
using SollaTra.Common.Log;
using System.Windows.Threading;
using System.Linq;
namespace SollaTra.ColorExpert.Service.ServiceUI
    {
        public partial class MixingCabinetsSettingWindow : Window
    {
        #region 私有属性
        /// <summary>
        /// Code of the dispenser whose equipment settings are read and written by the option
        /// handlers.
        /// </summary>
        private string dispensercode;
        /// <summary>
        /// Canister configuration the draggable canister list is built from; it is read once, in
        /// the constructor.
        /// </summary>
        private CanistersConfig canistersconfig;
        /// <summary>
        /// Canisters shown in listCanisters, sorted by id; null when the configuration has no
        /// entries.
        /// </summary>
        private List<BarrelInfo> defbarrelset;
        /// <summary>
        /// Cabinet chosen in the combo; null means no selection, and the position handlers then
        /// return without doing anything.
        /// </summary>
        private MixingCabinet currentmc;
        /// <summary>
        /// Layers of currentmc as bound to listMixingCabinet, highest LayerIndex first; null when
        /// the cabinet has no stored positions.
        /// </summary>
        private List<MixingLayerInfo> currentmlset;
        #endregion
        #region 构造方法
        public MixingCabinetsSettingWindow(string drivercode,CanistersConfig cansconfig)
        {
            InitializeComponent();

            dispensercode = drivercode;
            canistersconfig = cansconfig;
            // GetBarrelList reads canistersconfig, so that field must be assigned before this
            // call.
            defbarrelset = GetBarrelList();
            listCanisters.ItemsSource = defbarrelset;
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// 窗口加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MixingCabinetsSetting_Loaded(object sender, RoutedEventArgs e)
		{
            // Options and enable states are set before the cabinet list is filled, because filling
            // the list selects a cabinet, which then loads its layers.
            InitUserRight();
            InitData();
		}
 
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hide leaves the window object and its fields intact, unlike Close.
            this.ShowInTaskbar = false;
            this.Hide();
        }

        /// <summary>
        /// 调试layout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrapPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            WrapPanel wp = (WrapPanel)sender;

            // The usable width is split into ten columns; the cast applies to the difference, and
            // integer division then truncates. For example, width 515 with margins of 10 and 10
            // gives 495 / 10 = 49.
            int colsize = (int)(wp.ActualWidth - wp.Margin.Left - wp.Margin.Right) / 10;

            // Each size change appends ten more borders; the borders added by earlier calls
            // remain.
            for (int i = 0; i < 10; i++)
            {
                wp.Children.Add(new Border() 
                { 
                    Width = colsize,
                    BorderBrush = (SolidColorBrush)FindResource("Brush_3")
                });
            }
        }

        /// <summary>
        /// 是否启用配方合并功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMCEnable_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkbox = (System.Windows.Controls.CheckBox)sender;
            // Only a definite checked or unchecked state is applied; an indeterminate check box
            // changes nothing.
            if (chkbox.IsChecked != null)
            {
                // Setting DialogResult tells the caller that settings changed; WPF closes a modal
                // window when it is first set, and it throws unless the window was opened with ShowDialog.
                base.DialogResult = new bool?(true);

                // Persists the switch through the helper; every cabinet and option control below
                // is then enabled or disabled to match the same value.
                MixingCabinetHelper.SetMixingCabinetEnable(chkbox.IsChecked.Value);

                listMixingCabinet.IsEnabled = chkbox.IsChecked.Value;

                BtnNewMC.IsEnabled = chkbox.IsChecked.Value;

                BtnDelMC.IsEnabled = chkbox.IsChecked.Value;

                BtnClearPosition.IsEnabled = chkbox.IsChecked.Value;

                BtnSettingPosition.IsEnabled = chkbox.IsChecked.Value;

                chkSBReminder.IsEnabled = chkbox.IsChecked.Value;

                chkLightUp.IsEnabled = chkbox.IsChecked.Value;

                rbDescending.IsEnabled = chkbox.IsChecked.Value;

                rbAscending.IsEnabled = chkbox.IsChecked.Value;

                // LoadingGrid is shown, and a 100 ms timer hides it again; the Tick handler stops
                // its own timer, so it fires only once.
                LoadingGrid.Visibility = Visibility.Visible;

                DispatcherTimer dtimer = new DispatcherTimer();
                dtimer.Interval = TimeSpan.FromMilliseconds(100);
                dtimer.Tick += delegate(object s, EventArgs e1)
                {
                    LoadingGrid.Visibility = Visibility.Hidden;
                    dtimer.Stop();
                };
                dtimer.Start();

                
            }
        }

        /// <summary>
        /// 是否启用颜料桶提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSBReminder_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkbox = (System.Windows.Controls.CheckBox)sender;
            if (chkbox.IsChecked != null)
            {
                base.DialogResult = new bool?(true);

                // The flag is stored as text from bool.ToString, so it is either "True" or
                // "False".
                DriverManager.EditEquipmentConfig_Setting_Value(dispensercode,
                                                                MixingCabinetHelper.EQUIPMENTCONFIG_KEY_SBREMINDER,
                                                                chkbox.IsChecked.Value.ToString());
            }
        }

        /// <summary>
        /// 是否启用警示灯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkLightUp_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox chkbox = (System.Windows.Controls.CheckBox)sender;
            if (chkbox.IsChecked != null)
            {
                base.DialogResult = new bool?(true);

                // Stored as "True" or "False" under the light-up key of this dispenser.
                DriverManager.EditEquipmentConfig_Setting_Value(dispensercode,
                                                                MixingCabinetHelper.EQUIPMENTCONFIG_KEY_LIGHTUP,
                                                                chkbox.IsChecked.Value.ToString());
            }
        }

        /// <summary>
        /// 配方合并规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbLayerOrderRule_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.RadioButton rb = (RadioButton)sender;
            if (rb.IsChecked != null)
            {
                base.DialogResult = new bool?(true);

                // The stored rule depends on rbDescending, not on the clicked button: false gives
                // ascending, while true or null gives descending.
                DriverManager.EditEquipmentConfig_Setting_Value(dispensercode,
                                                                MixingCabinetHelper.EQUIPMENTCONFIG_KEY_LAYERORDERRULE,
                                                                rbDescending.IsChecked == false ? MixingCabinetHelper.LAYERORDERRULE_ASCENDING
                                                                                                : MixingCabinetHelper.LAYERORDERRULE_DESCENDING);
            }
        }

        #region 混排柜和位置设置

        private void BtnNewMC_Click(object sender, RoutedEventArgs e)
        {
            MixingCabinet newmc = new MixingCabinet();

            base.DialogResult = new bool?(true);

            // The new cabinet is saved, then the combo is rebound and the cabinet with the new
            // name is selected; if no cabinet in the global set has that name, FindIndex yields -1
            // and the selection is cleared.
            MixingCabinetHelper.SaveMixingCabinetConfigXmlFile(newmc);

            SetMixingCabinetList(newmc.MixingCabinetName);
        }

        private void BtnDelMC_Click(object sender, RoutedEventArgs e)
        {
            if (currentmc != null)
            {
                // The cabinet is deleted in the driver and removed from the global set, and the
                // set is saved; the combo is then rebound, and GetSelectedIndex picks the next
                // selection.
                DriverManager.DeleteMixingCabinet(currentmc.MixingCabinetCode);
                MixingCabinetHelper.GlobalMixingCabinetSet.Remove(currentmc);
                MixingCabinetHelper.SaveMixingCabinetConfigXmlFile(null);

                SetMixingCabinetList(null);
            }
        }

        private void cbMixingCabinets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // -1 occurs when the combo is unbound or no index matched; the shared state is reset
            // so the position handlers see no cabinet.
            if (cbMixingCabinets.SelectedIndex == -1)
            {
                currentmc = null;
                currentmlset = null;
                listMixingCabinet.ItemsSource = null;
                return;
            }
            else
            {
                base.DialogResult = new bool?(true);
                // Marks positions as changed in the helper's shared flag, as every position
                // handler does.
                MixingCabinetHelper.isPositionChanged = true;
            }

            // The items are the cabinets of the global set (shown by their names).
            string selectedvalue = ((MixingCabinet)cbMixingCabinets.SelectedItem).MixingCabinetCode;

            // The cabinet is looked up in the global set by code, so currentmc is the object held
            // in that set, which BtnDelMC_Click later removes.
            currentmc = MixingCabinetHelper.GlobalMixingCabinetSet.Find(md => 
                                                                        { 
                                                                            return md.MixingCabinetCode.Equals(selectedvalue); 
                                                                        });
            if (currentmc != null)
            {
                // GetMixingLayerSet returns null for a cabinet without stored positions, which
                // leaves the view unbound.
                currentmlset = GetMixingLayerSet();
                listMixingCabinet.ItemsSource = currentmlset;
            }
        }

        /// <summary>
        /// Drags the canister under the press; the press that starts the drag has not yet changed
        /// the selection.
        /// </summary>
        private void listCanisters_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.ListBox lb = (System.Windows.Controls.ListBox)sender;
            // ContainerFromElement walks up from the pressed element to its ListBoxItem; a press
            // on empty space yields null and starts no drag.
            ListBoxItem pressed = ItemsControl.ContainerFromElement(lb, e.OriginalSource as DependencyObject) as ListBoxItem;

            if (pressed != null)
            {
                // DoDragDrop blocks until the drop completes or is cancelled; the BarrelInfo
                // behind the pressed item is the drag data.
                DragDrop.DoDragDrop(lb, pressed.DataContext, System.Windows.DragDropEffects.Copy);
            }
        }

        private void listMixingCabinet_Drop(object sender, DragEventArgs e)
        {
            if (currentmc == null)
            {
                return;
            }
            else
            {
                base.DialogResult = new bool?(true);
                MixingCabinetHelper.isPositionChanged = true;
            }

            System.Windows.Controls.ListBox lb = (System.Windows.Controls.ListBox)sender;

            try
            {
                // The drop target is the position currently selected in the list, not the one
                // under the pointer; with no selection, nothing is assigned.
                if (lb.SelectedItem != null)
                {
                    // GetData returns null when the data is not a BarrelInfo; the exception from
                    // using that null, like a failed cast, ends in the catch below.
                    BarrelInfo bfrom = (BarrelInfo)e.Data.GetData(typeof(BarrelInfo));

                    PositionInfo bp = (PositionInfo)lb.SelectedItem;

                    // The driver receives the dropped canister and the slot's previous canister
                    // id; the bound position is updated only after the call returns.
                    DriverManager.UpdateMixingCabinetBarrelPosition(currentmc.MixingCabinetCode, PositionActionEnums.Add.ToString(), bfrom.CanisterId, bp.CanisterId);

                    // Setting CanisterId raises PropertyChanged, so the slot shows the new
                    // canister without a rebind.
                    bp.CanisterId = bfrom.CanisterId;
                }
            }
            catch (Exception ex)
            {
                // Any failure during the assignment shows a localized message, owned by this
                // window's owner, and is then logged.
                SollaTraImageMessageBox simb = new SollaTraImageMessageBox(LanguageService.GetString(Window_key.MixingCabinetsSetting_WindowAssignBarrel, "DragDropExceptionMessage"),
                                                                            new BitmapImage(new Uri("/UI/Images/Prompt_1.100.100.png", UriKind.Relative)),
                                                                             true
                                                                        );

                simb.Owner = this.Owner;
                simb.ShowDialog();

                LoggerService.GlobalLogger.Error(ex.Message, ex);
            }
        }

        private void listMixingCabinet_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (currentmc == null)
            {
                return;
            }
            else
            {
                base.DialogResult = new bool?(true);
                MixingCabinetHelper.isPositionChanged = true;
            }

            System.Windows.Controls.ListBox lb = (System.Windows.Controls.ListBox)sender;

            if (lb.SelectedItem != null)
            {
                PositionInfo bp = (PositionInfo)lb.SelectedItem;

                // The slot's current canister id is sent with no source canister; the slot is then
                // set to -1, the value used for an empty slot throughout this window.
                DriverManager.UpdateMixingCabinetBarrelPosition(currentmc.MixingCabinetCode, PositionActionEnums.Add.ToString(), null, bp.CanisterId);

                bp.CanisterId = -1;
            }
        }

        private void BtnClearPosition_Click(object sender, RoutedEventArgs e)
        {
            if (currentmc == null)
            {
                return;
            }
            else
            {
                base.DialogResult = new bool?(true);
                MixingCabinetHelper.isPositionChanged = true;
            }

            // All positions of the cabinet are cleared in the driver, then AotuSetting reloads the
            // layers from the driver.
            DriverManager.UpdateMixingCabinetBarrelPosition(currentmc.MixingCabinetCode, PositionActionEnums.Clear.ToString(), null, null);

            AotuSetting();
        }

        private void BtnSettingPosition_Click(object sender, RoutedEventArgs e)
        {
            if (currentmc == null)
            {
                return;
            }
            else
            {
                base.DialogResult = new bool?(true);
                MixingCabinetHelper.isPositionChanged = true;
            }

            // Auto-assignment returns the positions it produced; when it returns none, a message
            // is shown and the view is left unchanged.
            List<BarrelPosition> ret = DriverManager.AotuSettingMixingCabinetBarrelPosition(currentmc.MixingCabinetCode);

            if (ret == null || ret.Count == 0)
            {
                SollaTraImageMessageBox simb = new SollaTraImageMessageBox(LanguageService.GetString(Window_key.MixingCabinetsSetting_WindowAssignBarrel, "LightUpBarrelMessage"),
                                                                            new BitmapImage(new Uri("/UI/Images/Prompt_1.100.100.png", UriKind.Relative)),
                                                                             true
                                                                        );

                simb.Owner = this.Owner;
                simb.ShowDialog();

                return;
            }

            List<PositionInfo> mcbpset = new List<PositionInfo>();
            // The grid spans the largest returned layer and column. For example, layers 0 to 2 and
            // columns 0 to 3 give 3 × 4 = 12 slots, and every layer gets the same column count.
            int layercount = ret.Max(s => s.LayerIndex) + 1;
            int colcount = ret.Max(s => s.ColumnIndex) + 1;
            for (int i = 0; i < layercount; i++)
            {
                for (int j = 0; j < colcount; j++)
                {
                    mcbpset.Add(new PositionInfo() 
                    {
                        LayerIndex = i,
                        ColumnIndex = j
                    });
                }
            }

            // Each slot takes the first returned position at its layer and column, or -1 when
            // there is none.
            mcbpset.ForEach(b => 
                            {
                                var q = from p in ret
                                        where (p.LayerIndex == b.LayerIndex) && (p.ColumnIndex == b.ColumnIndex)
                                        select p;
                                b.CanisterId = q.Any() ? q.First().CanisterId
                                                       : -1;
                            }
                           );

            // A cabinet that held no positions has no layers in the view yet: they are read back as
            // assigned. Then each layer is refilled.
            if (currentmlset == null)
            {
                currentmlset = GetMixingLayerSet();
                listMixingCabinet.ItemsSource = currentmlset;
            }
            currentmlset.ForEach(s => 
                                {
                                    // MixingLayerInfo raises no change notification, so the list
                                    // is refreshed below to show an already bound layer's new set.
                                    s.PositionSet = mcbpset.Where(m => m.LayerIndex == s.LayerIndex).ToList();
                                }
                                );
            // Items.Refresh redraws the list, so layers that were already bound show their new
            // PositionSet lists.
            listMixingCabinet.Items.Refresh();

            // Only the temporary grid list is emptied; each layer's PositionSet was copied out by
            // ToList, so the PositionInfo objects stay bound.
            mcbpset.Clear();
            mcbpset = null;
        }
        #endregion
        #endregion

        #region 界面初始化
        /// <summary>
        /// 界面权限
        /// </summary>
        private void InitUserRight()
        {
            // Check boxes and radio buttons get their stored values first, since every enable
            // state below copies chkMCEnable, which holds a bool just assigned and is never null.
            chkMCEnable.IsChecked = MixingCabinetHelper.IsMixingCabinetEnabled();

            chkSBReminder.IsChecked = MixingCabinetHelper.IsSBReminderEnabled(dispensercode);

            chkLightUp.IsChecked = MixingCabinetHelper.IsLightUpEnabled(dispensercode);

            // Any rule other than ascending, including an unknown value, is shown as descending.
            rbDescending.IsChecked = !(MixingCabinetHelper.GetLayerOrderRule(dispensercode).Equals(MixingCabinetHelper.LAYERORDERRULE_ASCENDING));

            rbAscending.IsChecked = (MixingCabinetHelper.GetLayerOrderRule(dispensercode).Equals(MixingCabinetHelper.LAYERORDERRULE_ASCENDING));

            listMixingCabinet.IsEnabled = chkMCEnable.IsChecked.Value;

            BtnNewMC.IsEnabled = chkMCEnable.IsChecked.Value; 

            BtnDelMC.IsEnabled = chkMCEnable.IsChecked.Value; 

            BtnClearPosition.IsEnabled = chkMCEnable.IsChecked.Value;

            BtnSettingPosition.IsEnabled = chkMCEnable.IsChecked.Value;

            chkSBReminder.IsEnabled = chkMCEnable.IsChecked.Value;

            chkLightUp.IsEnabled = chkMCEnable.IsChecked.Value;

            rbDescending.IsEnabled = chkMCEnable.IsChecked.Value;

            rbAscending.IsEnabled = chkMCEnable.IsChecked.Value;

            // LoadingGrid is visible while the feature is disabled and hidden while it is enabled.
            if (!MixingCabinetHelper.IsMixingCabinetEnabled())
            {
                LoadingGrid.Visibility = Visibility.Visible;
            }
            else
            {
                LoadingGrid.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 界面内容
        /// </summary>
        private void InitData()
		{
            // A null name lets GetSelectedIndex choose which cabinet is selected.
            SetMixingCabinetList(null);
		}

        private void SetMixingCabinetList(string selmcname)
        {
            // With no cabinets, both lists are unbound and the shared state is reset.
            if (MixingCabinetHelper.GlobalMixingCabinetSet == null || MixingCabinetHelper.GlobalMixingCabinetSet.Count == 0)
            {
                cbMixingCabinets.ItemsSource = null;
                listMixingCabinet.ItemsSource = null;
                currentmc = null;
                currentmlset = null;

                return;
            }
			else
			{
                // The combo shows the global set itself; a changed SelectedIndex raises
                // SelectionChanged, which loads the layers.
                cbMixingCabinets.ItemsSource = MixingCabinetHelper.GlobalMixingCabinetSet;

                if (selmcname == null)
                {
                    cbMixingCabinets.SelectedIndex = GetSelectedIndex(MixingCabinetHelper.GlobalMixingCabinetSet);
                }
                else
                {
                    cbMixingCabinets.SelectedIndex = MixingCabinetHelper.GlobalMixingCabinetSet.FindIndex(m =>
                                                     {
                                                         return m.MixingCabinetName.Equals(selmcname);
                                                     });
                }
			}
        }
        #endregion

        #region 位置设置相关方法

        private void AotuSetting()
        {
            // The cabinet is found again by the combo's displayed text, matched against
            // MixingCabinetName rather than the code.
            currentmc = MixingCabinetHelper.GlobalMixingCabinetSet.Find(md =>
                                                                        {
                                                                            return md.MixingCabinetName.Equals(cbMixingCabinets.Text);
                                                                        });
            if (currentmc == null)
            {
                listMixingCabinet.ItemsSource = null;
                currentmlset = null;
                return;
            }

            currentmlset = GetMixingLayerSet();

            // If GetMixingLayerSet returns null, listMixingCabinet keeps its current source.
            if (currentmlset != null)
            {
                listMixingCabinet.ItemsSource = currentmlset;
            }
        }

        private List<BarrelPosition> AotuAssignBarrels()
        {
            // Runs auto-assignment, ignores its result, and returns the positions read back for
            // the cabinet; currentmc must be set.
            DriverManager.AotuSettingMixingCabinetBarrelPosition(currentmc.MixingCabinetCode);
            return DriverManager.GetMixingCabinetBarrelPositionsByMixingCabinetCode(currentmc.MixingCabinetCode);
        }
        #endregion

        #region 实用方法
        /// <summary>
        /// 获取颜料桶列表
        /// </summary>
        /// <returns></returns>
        private List<BarrelInfo> GetBarrelList()
        {
            // Copies every entry of canistersconfig into a new list.
            List<CanisterConfig> cconfigset = canistersconfig.Where(s => true).ToList();
            if (cconfigset == null || cconfigset.Count == 0)
            {
                // An empty configuration yields null rather than an empty list, so listCanisters
                // gets no source.
                return null;
            }

            List<BarrelInfo> ret = cconfigset.Select(s => new BarrelInfo()
                                                            {
                                                                CanisterId = s.Id,
                                                                ComponentCode = s.Material
                                                            }
                                                    ).OrderBy(s => s.CanisterId)
                                             .ToList();

            return ret;
        }

        /// <summary>
        /// 获取混排柜列表
        /// </summary>
        /// <returns></returns>
        private List<MixingLayerInfo> GetMixingLayerSet()
        {
            // currentmc must be set; the cabinet's stored positions are the only source of the
            // layers.
            List<BarrelPosition> ret = DriverManager.GetMixingCabinetBarrelPositionsByMixingCabinetCode(currentmc.MixingCabinetCode);

            if (ret == null || ret.Count == 0)
            {
                return null;
            }

            // Positions are grouped by layer; each layer's column count is its largest column plus
            // one, so layers can differ in width.
            List<MixingLayerInfo> mlset = ret.GroupBy(s => s.LayerIndex)
                                             .Select(s => new MixingLayerInfo()
                                                        {
                                                            LayerIndex = s.First().LayerIndex,
                                                            ColumnCount = s.Max(m => m.ColumnIndex) + 1,
                                                        }
                                                    ).OrderBy(s => s.LayerIndex)
                                                     .ToList();
            mlset.ForEach(s => 
                           { 
                              List<PositionInfo> bpset = new List<PositionInfo>();
                              // Each layer gets one slot per column. For example, a layer with
                              // entries at columns 0 and 2 has ColumnCount 3 and slots [id, -1,
                              // id]; when several entries share a slot, the first one wins.
                              for (int j = 0; j < s.ColumnCount; j++)
                              {
                                var q = from p in ret
                                        where (p.LayerIndex == s.LayerIndex) && (p.ColumnIndex == j)
                                        select p;

                                    bpset.Add(new PositionInfo()
                                    {
                                        LayerIndex = s.LayerIndex,
                                        ColumnIndex = j,
                                        CanisterId = q.Any() ? q.First().CanisterId
                                                             : -1
                                    });
                               }

                               s.PositionSet = bpset;
                            }
                           );

            // The final order is by LayerIndex descending, which replaces the ascending sort
            // above.
            var mlsetdesc = from m in mlset
                        orderby m.LayerIndex descending
                        select m;
            List<MixingLayerInfo> ret1 = mlsetdesc.ToList();

            return ret1;
        }


        /// <summary>
        /// 获取当前混排柜
        /// </summary>
        /// <param name="mcset"></param>
        /// <returns></returns>
        private int GetSelectedIndex(List<MixingCabinet> mcset)
        {
            // If any cabinet has stored positions, the cabinet that owns the first one is selected
            // (-1 if it is not in mcset). Otherwise a single cabinet is selected, and with several
            // cabinets none is.
            List<BarrelPosition> bpset = DriverManager.GetAllMixingCabinetBarrelPositions();

            if (bpset != null && bpset.Count > 0)
            {
                int mcindex = mcset.FindIndex(m => { return m.MixingCabinetCode.Equals(bpset[0].MixingCabinetCode); });
                return mcindex;
            }
            else if (mcset.Count == 1)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        #endregion
    }

    #region 内部类
    /// <summary>
    /// 颜料桶
    /// </summary>
    internal class BarrelInfo
    {
        /// <summary>
        /// Taken from CanisterConfig.Id; this is the value a drop writes into a slot.
        /// </summary>
        public int CanisterId { get; set; }

        public string ComponentCode { get; set; }
    }

    /// <summary>
    /// 位置
    /// </summary>
    internal class PositionInfo : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing field of CanisterId; -1 marks an empty slot in this window.
        /// </summary>
        private int canisterid;

        /// <summary>
        /// Layer and column are set at creation and raise no notification; only CanisterId
        /// notifies.
        /// </summary>
        public int LayerIndex { get; set; }

        public int ColumnIndex { get; set; }

        /// <summary>
        /// Because this property notifies, a drop or a double-click updates the shown slot in
        /// place.
        /// </summary>
        public int CanisterId 
        { 
            get { return canisterid; } 
            set 
            {
                canisterid = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanisterId"));
                }
            } 
        }
    }

    /// <summary>
    /// 混排柜
    /// </summary>
    internal class MixingLayerInfo
    {
        public int LayerIndex { get; set; }

        public int ColumnCount { get; set; }

        /// <summary>
        /// Slots of this layer in column order, one for each column from 0 to ColumnCount - 1.
        /// </summary>
        public List<PositionInfo> PositionSet { get; set; }

    }
    #endregion
}
