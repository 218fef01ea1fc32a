/*
 * A WPF page for editing the canister settings of one dispenser at a time. Picking a dispenser in
 * cbDispenserCode loads its canister set from the CanisterConfigController singleton into
 * currentcansconfig, which feeds the dgCanister grid. Picking a row fills the editor fields
 * through InitCanisterSet. Field handlers write density, volume and flag edits straight into the
 * controller's config for canister copycanid, and into every canister when chkAll is ticked; batch
 * mode numbers positions and colorants by double-click, and SetCanInfo stores the editor when
 * batch mode is left. The copy and paste buttons and copycandict record canister exchanges, which
 * UpdateCopyDalDatas carries out by swapping CanAdd and CanisterInfo between rows. ConfirmExit
 * asks about changes found by CheckDatasChanged, and SaveConfig refreshes default canisters from
 * CansStateModel and the General values before writing the set to the database; both act only for
 * user right values at most Super.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SollaTra.Common.CustomControls;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using Microsoft.Win32;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Interaction logic for CanisterConfigurations.xaml
    /// </summary>
    public partial class CanisterConfigurations : UserControl
    {
        /// <summary>
        /// Singleton taken from CanisterConfigController.Instance; it supplies the canister sets
        /// per dispenser, the CansStateModel densities and colours, and the General default
        /// volumes.
        /// </summary>
        CanisterConfigController canisterconfigcontroller;
        /// <summary>
        /// Canister set of the selected dispenser, reloaded on each dispenser change and bound to
        /// dgCanister. Its Values list is indexed by the 1-based canister number minus one, and
        /// SaveConfig writes it to the database.
        /// </summary>
        CanistersConfig currentcansconfig = null;
        /// <summary>
        /// Row currently shown in the editor, set by InitBaseData and InitCanisterSet. The
        /// FixedState radio buttons write into it, and leaving batch mode is refused unless its
        /// FixedState is 0.
        /// </summary>
        CanisterConfig currentcanconfig = null;


        /// <summary>
        /// 是否为日志查询等不可修改状态。
        /// </summary>
        private bool islogtest = false;
        /// <summary>
        /// 标识是否赋值单个桶推荐体积。
        /// </summary>
        private bool isupdateall = false;
        /// <summary>
        /// 标识快速递增设置的位置计数
        /// </summary>
        private int poscount = 0;

        //copy canister相关变量
        private int copycanid = 0;
        /// <summary>
        /// Pending canister exchanges, with key and value both 1-based canister numbers. An entry
        /// whose key equals its value only marks copycanid; UpdateCopyDalDatas swaps the two rows
        /// of every other pair.
        /// </summary>
        private Dictionary<int, int> copycandict = new Dictionary<int, int>();



        /// <summary>
        /// Order matters here: the controller is assigned before the dispenser list is bound, and
        /// index 0 is selected before InitBaseData, which reads the selected index to pick the
        /// canister set.
        /// </summary>
        public CanisterConfigurations()
        {
            InitializeComponent();
            InitUserRight();

            canisterconfigcontroller = CanisterConfigController.Instance;
            // The dispensers in use, in the order of the controller's canister sets.
            cbDispenserCode.ItemsSource = ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2").Select(d => d.DispenserCode).ToList();
            cbDispenserCode.comboBox.SelectedIndex = 0;


            //初始化配件配置变量
            InitBaseData();

            //加载罐槽数据
            dgCanister.ItemsSource = currentcansconfig.Values;
        }
       

        /// <summary>
        /// Returns false without touching any data when the user right value exceeds Super.
        /// Otherwise it first rebuilds canisters still at their state and General defaults
        /// (UpdateBaseData), then applies the pending exchanges except those pointing at copycanid,
        /// and returns whatever UpdateCanistersData reports for currentcansconfig.
        /// </summary>
        public bool SaveConfig()
        {
            if (IndexConstValues.UserRight <= (short)UserRightManager.UserRightEnum.Super)
            {
                UpdateBaseData();
                UpdateCopyDalDatas(copycanid);

                return CanisterDatabaseManager.Instance.UpdateCanistersData(currentcansconfig);
            }

            return false;
        }

        /// <summary>
        /// True only when the user right allows it, CheckDatasChanged finds a difference and the
        /// user answers Yes to the save question. An answer of No, an unchanged page or a right
        /// value above Super all give false.
        /// </summary>
        public bool ConfirmExit()
        {
            if (IndexConstValues.UserRight <= (short)UserRightManager.UserRightEnum.Super)
            {
                if (CheckDatasChanged())
                {
                    return MessageWindow.ShowMessageBox(translator.Instance.Translate(LanguageItems.WINDOW_QUESTION_SAVE_CANISTERCONFIGDATAS),
                                       MessageWindow.MsgType.YESNO, MessageWindow.MsgIcon.WARNING) == MessageWindow.RetCode.YES;
                }
            }

            return false;
        }

        private void CanisterConfigUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Copy and paste start from the first canister, whose settings are shown.
            InitCopyDalDatas();
            InitCanisterSet(1);
        }

        private void CanisterConfigUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A copy not pasted before the page is left is dropped.
            CanisterConfigController.Instance.CopyDalDatasFlag = false;
        }

        

        /// <summary>
        /// Reloads the canister set for the newly chosen dispenser and rebinds the grid. With no
        /// grid row selected, chkAll is disabled and the editor is left as it was. Otherwise the
        /// copy state is reset when the copy panel is enabled, and the editor shows the selected
        /// row again, now taken from the new set.
        /// </summary>
        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            currentcansconfig = canisterconfigcontroller.GetCansConfigData(canisterconfigcontroller.SysConfigManage.CanisterConfig.CanisterConfigs[cbDispenserCode.comboBox.SelectedIndex]);
            dgCanister.ItemsSource = currentcansconfig.Values;

            if(dgCanister.SelectedIndex < 0)
            {
                chkAll.IsEnabled = false;
                return;
            }
            else
            {
                chkAll.IsEnabled = true;
            }

            if (spCopyDalDatas.IsEnabled)
            {
                InitCopyDalDatas();
            }

            InitCanisterSet(dgCanister.SelectedIndex + 1);
        }

        /// <summary>
        /// The button label is the mode flag: the translated str_batchsetting text means normal
        /// mode, and anything else means batch mode. Entering batch mode zeroes poscount, disables
        /// the mixing-cabinet button and selects the first row. Leaving it stores the editor
        /// through SetCanInfo only when the current row's FixedState is 0; otherwise a warning is
        /// shown and the button stays in save mode. The grid is refreshed in both cases.
        /// </summary>
        private void btnAddSetting_Click(object sender, RoutedEventArgs e)
        {
            if (!btnAddSetting.IsEnabled) return;

            if (btnAddSetting.Content.ToString() == translator.Instance.Translate("str_batchsetting"))
            {
                poscount = 0;
                btnAddSetting.Content = translator.Instance.Translate("str_save");
                btnMCsSetting.IsEnabled = false;
                // When the selection actually changes, the grid's SelectionChanged handler loads
                // the first canister into the editor.
                dgCanister.SelectedIndex = 0;
            }
            else
            {
                if (currentcanconfig.FixedState == 0)
                {
                    btnAddSetting.Content = translator.Instance.Translate("str_batchsetting");
                    btnMCsSetting.IsEnabled = true;
                    SetCanInfo();
                }
                else
                {
                    MessageWindow.ShowMessageBox(translator.Instance.Translate(LanguageItems.WINDOW_WARNING_DISABLE_MODIFY),
                                                  MessageWindow.MsgType.OK, MessageWindow.MsgIcon.WARNING);
                }
            }

            dgCanister.Items.Refresh(); 
        }

        private void btnMCsSetting_Click(object sender, RoutedEventArgs e)
        {
            // The dialog receives the dispenser code and the live canister set. The grid is
            // refreshed afterwards so that any change the dialog made to that set is shown.
            MixingCabinetsSettingWindow mcwindow = new MixingCabinetsSettingWindow(Convert.ToString(cbDispenserCode.comboBox.SelectedItem), currentcansconfig);
            mcwindow.Owner = Window.GetWindow(this);
            mcwindow.ShowDialog();
            dgCanister.Items.Refresh();
        }

        private void btnColorantGroups_Click(object sender, RoutedEventArgs e)
        {
            // Opens the colorant grouping dialog modally with a fresh AssignColorController;
            // nothing on this page is refreshed afterwards.
            ColorantGroupingWindow groupwindow = new ColorantGroupingWindow(new AssignColorController());
            groupwindow.Owner = Window.GetWindow(this);
            groupwindow.ShowDialog();
        }

        private void dgCanister_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored in the read-only log-query state. The selected 1-based position is matched
            // by PosID in the CanisterInfo map of the entry at the dispenser combo's index. The
            // editor is refilled only when a match with a non-null CanisterCode exists; otherwise
            // it keeps showing the previous canister.
            if (islogtest) return;
            Dictionary<int, Driver.Model.CanisterInfo> ss = currentcansconfig.Values[cbDispenserCode.comboBox.SelectedIndex].Values;
            KeyValuePair<int, Driver.Model.CanisterInfo> s = ss.FirstOrDefault(k => k.Value.PosID == dgCanister.SelectedIndex + 1);

            if (s.Value != null)
            {
                string info = s.Value.CanisterCode;

                if (info == null) return;

                InitCanisterSet(dgCanister.SelectedIndex + 1);
            }
        }

        private void chkAll_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Density edit: double.Parse throws on empty or non-numeric text. The stored density
        /// changes only when it differs. With chkAll ticked, every CanisterConfig in the system
        /// canister config that has a CanisterInfo gets it too. The max-barrel box is recalculated
        /// even when nothing was stored.
        /// </summary>
        private void numComponentDensity_LostFocus(object sender, RoutedEventArgs e)
        {
            // Field handlers edit canister copycanid (1-based, so at index copycanid - 1) of the
            // controller's dispenser config, the canister CheckDatasChanged compares.
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            double density = double.Parse(numComponentDensity.numberBox.Text);

            if (caninfo != null && caninfo.Density != density)
            {
                caninfo.Density = density;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.Density = density;
                        }
                    }
                }
            }

            // Max barrel is the truncated max volume divided by the truncated value of (density ×
            // OZ_PER_MILLILITERE + 1). Adding 1 before truncating keeps the divisor at least 1 for
            // any non-negative density. Example: with a max volume of 3000 and density ×
            // OZ_PER_MILLILITERE = 49.3, the divisor is 50 and the box shows 60.
            numMaxBarrel.numberBox.Text = ((int)numMaxVolume.numberBox.Text.ConvertToDouble() / (int)(density * IndexConstValues.OZ_PER_MILLILITERE + 1)).ToString();
        }

        /// <summary>
        /// Max volume edit, following the density handler: parse (throws on bad text), store only
        /// if the value differs, copy to all canisters when chkAll is ticked, then recompute max
        /// barrel.
        /// </summary>
        private void numMaxVolume_LostFocus(object sender, RoutedEventArgs e)
        {
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            double maxlevel = double.Parse(numMaxVolume.numberBox.Text);

            if (caninfo != null && caninfo.MaxLevel != maxlevel)
            {
                caninfo.MaxLevel = maxlevel;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.MaxLevel = maxlevel;
                        }
                    }
                }
            }

            // Same formula as in the density handler, here using the new max level and the density
            // text. Keep the four copies of this formula in line with each other.
            numMaxBarrel.numberBox.Text = ((int)maxlevel / (int)(numComponentDensity.numberBox.Text.ConvertToDouble() * IndexConstValues.OZ_PER_MILLILITERE + 1)).ToString();
        }

        /// <summary>
        /// Min volume edit: stores into canister copycanid of the controller's config and, with
        /// chkAll ticked, into every system canister config that has a CanisterInfo. No derived box
        /// depends on this value.
        /// </summary>
        private void numMinVolume_LostFocus(object sender, RoutedEventArgs e)
        {
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            double minlevel = double.Parse(numMinVolume.numberBox.Text);

            if (caninfo != null && caninfo.MinLevel != minlevel)
            {
                caninfo.MinLevel = minlevel;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.MinLevel = minlevel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Warning volume edit, with the same parse, compare, store and chkAll pattern as the min
        /// volume handler.
        /// </summary>
        private void numWarningVolume_LostFocus(object sender, RoutedEventArgs e)
        {
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            double warnlevel = double.Parse(numWarningVolume.numberBox.Text);

            if (caninfo != null && caninfo.WarnLevel != warnlevel)
            {
                caninfo.WarnLevel = warnlevel;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.WarnLevel = warnlevel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the shield flag as ShieldBS 0 or 1, with the same chkAll fan-out. InitCanisterSet
        /// and SetCanInfo instead read and write the stateCanister_ShieldBS bit of CanisterState.
        /// </summary>
        private void chkShieldBS_Click(object sender, RoutedEventArgs e)
        {
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            int shieldbs = chkShieldBS.checkBox.IsChecked == true ? 1 : 0;

            if (caninfo != null && caninfo.ShieldBS != shieldbs)
            {
                caninfo.ShieldBS = shieldbs;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.ShieldBS = shieldbs;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores HasManyPos as 0 or 1 on canister copycanid, and on every system canister config
        /// that has a CanisterInfo when chkAll is ticked.
        /// </summary>
        private void chkHasManyPos_Click(object sender, RoutedEventArgs e)
        {
            Driver.Model.CanisterInfo caninfo = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1].CanisterInfo;
            int hasmanypos = chkHasManyPos.checkBox.IsChecked == true ? 1 : 0;

            if (caninfo != null && caninfo.HasManyPos != hasmanypos)
            {
                caninfo.HasManyPos = hasmanypos;

                if (chkAll.checkBox.IsChecked == true)
                {
                    foreach (CanisterConfig s in CanisterConfigController.Instance.SysConfigManage.CanisterConfig.CanisterConfigs)
                    {
                        if (s.CanisterInfo != null)
                        {
                            s.CanisterInfo.HasManyPos = hasmanypos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only raises the controller's CopyDalDatasFlag; the copy source stays copycanid. The flag
        /// is cleared on paste or when the page unloads.
        /// </summary>
        private void btnCopyDalData_Click(object sender, RoutedEventArgs e)
        {
            CanisterConfigController.Instance.CopyDalDatasFlag = true;
        }

        /// <summary>
        /// Paste clears the flag and applies the exchanges in copycandict, passing the number shown
        /// in tbCanisterCode. The SIGN_PAGE_CANISTER prefix written by InitCanisterSet is stripped
        /// and the rest is parsed, so any other text in that box makes int.Parse throw. Pairs whose
        /// second number equals that target are left out of the swap.
        /// </summary>
        private void btnPasteDalData_Click(object sender, RoutedEventArgs e)
        {
            CanisterConfigController.Instance.CopyDalDatasFlag = false;
            UpdateCopyDalDatas(int.Parse(tbCanisterCode.textBox.Text.Replace(IndexConstValues.SIGN_PAGE_CANISTER, "")));
            MessageWindow.ShowMessageBox(translator.Instance.Translate(LanguageItems.WINDOW_INFORMATION_MODIFY_SUCC), 
                                          MessageWindow.MsgType.OK, MessageWindow.MsgIcon.INFORMATION);


            // Moves the selection back to canister copycanid. If that row is already selected, no
            // SelectionChanged event fires, so the editor is refilled directly to show the swapped
            // data.
            if (dgCanister.SelectedIndex != copycanid - 1)
            {
                dgCanister.SelectedIndex = copycanid - 1;
            }
            else
            {
                InitCanisterSet(dgCanister.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// Ignored while the page is hidden. Both radio handlers read only rbEnabled, so whichever
        /// one fires, a checked rbEnabled sets FixedState 0 on the current row and an unchecked one
        /// sets 1. The grid is then refreshed.
        /// </summary>
        private void rbEnabled_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsVisible) return;

            if (currentcanconfig != null && currentcansconfig != null)
            {
                if (rbEnabled.radioBut.IsChecked == true)
                {
                    currentcanconfig.FixedState = 0;
                }
                else
                {
                    currentcanconfig.FixedState = 1;
                }

                dgCanister.Items.Refresh();
            }
        }

        /// <summary>
        /// Same logic as rbEnabled_Checked, so the result does not depend on which button raised
        /// the event.
        /// </summary>
        private void rbDisabled_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsVisible) return;

            if (currentcanconfig != null && currentcansconfig != null)
            {
                if (rbEnabled.radioBut.IsChecked == true)
                {
                    currentcanconfig.FixedState = 0;
                }
                else
                {
                    currentcanconfig.FixedState = 1;
                }

                dgCanister.Items.Refresh();
            }
        }

        private void dgCanister_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // In batch mode a double-click on a canister's position or colorant cell gives it the
            // next number of the quick count (poscount); CheckClickCell lets each cell be numbered once.
            if (btnAddSetting.Content.ToString() != translator.Instance.Translate("str_save") || dgCanister.SelectedIndex < 0)
                return;
            // The row needs a CanisterInfo, because non-position columns write its ComponentID and
            // every accepted click writes its StateSwiths.
            CanisterConfig can = currentcansconfig.Values[dgCanister.SelectedIndex];
            DataGridCell cell = (e.OriginalSource as DependencyObject).TryFindVisualParent<DataGridCell>();
            if (cell == null || !CheckClickCell(e))
                return;
            poscount++;
            // Column display index 0 numbers the canister position (CanAdd); any other accepted
            // column numbers the colorant (ComponentID). Example: the third accepted double-click
            // since batch mode began writes 3.
            if (cell.Column.DisplayIndex == 0)
                can.CanAdd = poscount;
            else
                can.CanisterInfo.ComponentID = poscount;
            // Marks the cell's column as numbered by setting bit DisplayIndex in StateSwiths; for
            // example, column 1 ORs in 2. CheckClickCell then rejects that cell, and SetCanInfo
            // and UpdateBaseData reset the mask to unset.
            can.CanisterInfo.StateSwiths = (StateSwiths)((int)can.CanisterInfo.StateSwiths | 1 << cell.Column.DisplayIndex);
            dgCanister.Items.Refresh();
        }

        private void InitUserRight()
        {
            switch (IndexConstValues.UserRight)
            {
                default:
                    break;
            };

            return;
        }

        /// <summary>
        /// Loads the canister set of the selected dispenser and makes its first entry current; the
        /// set must hold at least one canister.
        /// </summary>
        private void InitBaseData()
        {
            currentcansconfig = canisterconfigcontroller.GetCansConfigData(canisterconfigcontroller.SysConfigManage.CanisterConfig.CanisterConfigs[cbDispenserCode.comboBox.SelectedIndex]);
            currentcanconfig = currentcansconfig.Values[0];
        }

        /// <summary>
        /// 初始化复制数据标介
        /// </summary>
        private void InitCopyDalDatas()
        {
            // copycanid becomes the first entry's CanAdd, and this is the only place it is set, so
            // the field handlers keep editing that canister until the copy state is reset. Passing
            // each number as both key and value leaves only copycanid→copycanid in the dictionary,
            // because SetCopyDict drops self-pairs for any other number.
            copycanid = currentcansconfig.Values.FirstOrDefault().CanAdd;
            copycandict.Clear();
            
            foreach (CanisterConfig s in currentcansconfig.Values)
            {
                SetCopyDict(s.CanAdd, s.CanAdd);
            }

            tbCanisterCode.textBox.Text = IndexConstValues.SIGN_PAGE_CANISTER + copycanid.ToString();
        }

        /// <summary>
        /// Fills the editor from the row at 1-based index and makes that row current. A row with a
        /// CanisterInfo shows its stored values. A row without one shows ComponentID 0, the colour
        /// from the row's CansStateModel, the density from the controller's CansStateModel and the
        /// General default volumes. It does not change copycanid.
        /// </summary>
        private void InitCanisterSet(int index)
        {
            #region 设置CanisterCode相关
            CanisterConfig canconfig = currentcansconfig.Values[index - 1];
            currentcanconfig = canconfig;
            tbCanisterCode.textBox.Text = IndexConstValues.SIGN_PAGE_CANISTER + (index).ToString();
            Driver.Model.CanisterInfo caninfo = canconfig.CanisterInfo;

            if (caninfo != null)
            {
                tbComponentID.textBox.Text = caninfo.ComponentID.ToString();
                tbComponentRGB.textBox.Text = caninfo.ComponentRGB;
                numComponentDensity.numberBox.Text = caninfo.Density.ToString();
                numMaxVolume.numberBox.Text = caninfo.MaxLevel.ToString();
                numMinVolume.numberBox.Text = caninfo.MinLevel.ToString();
                numWarningVolume.numberBox.Text = caninfo.WarnLevel.ToString();
                ulong componentstate = (ulong)caninfo.CanisterState;
                // The shield box reflects only bit stateCanister_ShieldBS of CanisterState,
                // shifted down and masked with 1.
                chkShieldBS.checkBox.IsChecked = Convert.ToBoolean((ulong)(componentstate >> (int)Service_States.ServiceStates.stateCanister_ShieldBS & 1));
                chkHasManyPos.checkBox.IsChecked = caninfo.HasManyPos == 1 ? true : false;
                
                tbComponentName.textBox.Text = !string.IsNullOrEmpty(caninfo.ComponentName)
                                                        ? caninfo.ComponentName
                                                        : IndexConstValues.COLORANT_NAME_NULL;
                numMaxBarrel.numberBox.Text = ((int)caninfo.MaxLevel / (int)(caninfo.Density * IndexConstValues.OZ_PER_MILLILITERE + 1)).ToString();
            }
            else
            {
                tbComponentID.textBox.Text = "0";

                tbComponentRGB.textBox.Text = currentcansconfig.Values[index - 1].CansStateModel.RColor + ","
                                            + currentcansconfig.Values[index - 1].CansStateModel.GColor + ","
                                            + currentcansconfig.Values[index - 1].CansStateModel.BColor;

                // The raw state density is divided by 15 and shown with two decimals; for example,
                // a raw 30 shows "2.00".
                numComponentDensity.numberBox.Text = ((double)canisterconfigcontroller.CansStateModel[index - 1].Density / 15).ToString("f2");
                numMaxVolume.numberBox.Text = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MaxCans.ToString();
                numMinVolume.numberBox.Text = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MinCans.ToString();
                numWarningVolume.numberBox.Text = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.WarningCans.ToString();
                chkShieldBS.checkBox.IsChecked = false;
                chkHasManyPos.checkBox.IsChecked = false;

                tbComponentName.textBox.Text = IndexConstValues.COLORANT_NAME_NULL;
                // Same max-barrel formula, using the General max volume and the same density
                // divided by 15.
                numMaxBarrel.numberBox.Text = ((int)canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MaxCans 
                                               / (int)((double)canisterconfigcontroller.CansStateModel[index - 1].Density / 15 * IndexConstValues.OZ_PER_MILLILITERE + 1)).ToString();
            }

            // rbEnabled is checked only when FixedState equals SetCanFixedCancmd.
            rbEnabled.radioBut.IsChecked = canconfig.FixedState == (int)Service_States.ServiceStates.SetCanFixedCancmd ? true : false;
            dgCanister.Items.Refresh();
            #endregion
        }

        /// <summary>
        /// 设置参数信息
        /// </summary>
        private void SetCanInfo()
        {
            // Builds a new CanisterInfo from the editor text; each int.Parse or double.Parse
            // throws on empty or non-numeric input. Fields not read here, such as ComponentName
            // and PosID, are not carried over from the previous object.
            Driver.Model.CanisterInfo caninfo = new Driver.Model.CanisterInfo();
            caninfo.ComponentID = int.Parse(tbComponentID.textBox.Text);
            caninfo.ComponentRGB = tbComponentRGB.textBox.Text;
            caninfo.Density = double.Parse(numComponentDensity.numberBox.Text);
            caninfo.MaxLevel = double.Parse(numMaxVolume.numberBox.Text);
            caninfo.MinLevel = double.Parse(numMinVolume.numberBox.Text);
            caninfo.WarnLevel = double.Parse(numWarningVolume.numberBox.Text);

            // CanisterState is rebuilt from scratch. Only the stateCanister_ShieldBS bit can be
            // set here, so any other bits of the old state are not kept.
            ulong componentstate = 0;
            componentstate |= chkShieldBS.checkBox.IsChecked == true ? 
                              ((ulong)1 << (int)Service_States.ServiceStates.stateCanister_ShieldBS) : 
                              (ulong)0;
            caninfo.CanisterState = (uint)componentstate;
            caninfo.HasManyPos = chkHasManyPos.checkBox.IsChecked == true ? 1 : 0;
            // Clears the batch-numbering mask, so every cell can be numbered again.
            caninfo.StateSwiths = StateSwiths.unset;
            // Stored at the entry for canister copycanid in the current set.
            currentcansconfig.Values[copycanid - 1].CanisterInfo = caninfo;

            // With chkAll ticked, the density and the three volumes are copied into every canister
            // of the current set that has a CanisterInfo, including the one just stored.
            if (chkAll.checkBox.IsChecked == true)
            {
                foreach (CanisterConfig s in currentcansconfig.Values)
                {
                    if (s.CanisterInfo != null)
                    {
                        s.CanisterInfo.Density = caninfo.Density;
                        s.CanisterInfo.MaxLevel = caninfo.MaxLevel;
                        s.CanisterInfo.MinLevel = caninfo.MinLevel;
                        s.CanisterInfo.WarnLevel = caninfo.WarnLevel;
                    }
                }
            }
        }

        /// <summary>
        /// 维护copydict信息
        /// <para>param.Key：要copy的罐槽号</para>
        /// <para>param.Value：被copy的罐槽号</para>
        /// </summary>
        private void SetCopyDict(int key, int value)
        {
            // A self-pair is kept only for copycanid, so that entry records the copy source; a
            // self-pair for any other number removes that key.
            if (key == value)
            {
                if (value != copycanid)
                {
                    copycandict.Remove(key);
                }
                else
                {
                    copycandict[key] = value;
                }
            }
            else
            {
                // A pair is added only if its reverse is not already present: FirstOrDefault finds
                // an entry whose value is key and compares that entry's key with value. Example:
                // with {5:3}, SetCopyDict(3,5) adds nothing, so one exchange is never recorded
                // twice. With no match, the default pair has key 0, which never equals a 1-based
                // canister number, so the pair is stored.
                if (copycandict.FirstOrDefault(k => k.Value == key).Key != value)
                {
                    copycandict[key] = value;
                }
            }
        }

        /// <summary>
        /// 每次copy罐槽时，将两个罐槽的代码和密度信息交换
        /// </summary>
        /// <param name="canid"></param>
        private void UpdateCopyDalDatas(int canid)
        {
            // Every pair not pointing at canid swaps CanAdd and CanisterInfo between rows Key-1
            // and Value-1; self-pairs swap a row with itself and change nothing. Example: {2:4}
            // exchanges the contents of the second and fourth rows. ToList takes a snapshot before
            // the loop.
            copycandict.Where(k => k.Value != canid).ToList().ForEach(s => 
            {
                int temp = currentcansconfig.Values[s.Key - 1].CanAdd;
                Driver.Model.CanisterInfo tempcan = currentcansconfig.Values[s.Key - 1].CanisterInfo;

                currentcansconfig.Values[s.Key - 1].CanAdd = currentcansconfig.Values[s.Value - 1].CanAdd;
                currentcansconfig.Values[s.Key - 1].CanisterInfo = currentcansconfig.Values[s.Value - 1].CanisterInfo;
                currentcansconfig.Values[s.Value - 1].CanAdd = temp;
                currentcansconfig.Values[s.Value - 1].CanisterInfo = tempcan;
            });
        }

        /// <summary>
        /// 更新罐槽代码密度信息
        /// </summary>
        private void UpdateBaseData()
        {
            // The Where predicate always returns false, so it serves only as a loop. ToList forces
            // it to run over every canister, and the result is discarded.
            currentcansconfig.Values.Where(s =>
            {
                Driver.Model.CanisterInfo caninfo = s.CanisterInfo == null ? new Driver.Model.CanisterInfo() : s.CanisterInfo;
                // CansStateModel is indexed by the canister's CanAdd here, whereas InitCanisterSet
                // indexes it by row. The raw density is divided by 15 as elsewhere.
                double density = (double)canisterconfigcontroller.CansStateModel[s.CanAdd - 1].Density / 15;

                //若设置了不同于物理状态的密度或桶体积等信息，则以设置存储为准
                if (caninfo.ComponentID != 0)
                {
                    // Example: a canister with ComponentID 7, density 2, raw state density 30 and
                    // the General default volumes matches on every test, so it is rebuilt below
                    // with ComponentID -1. A canister with ComponentID 0 is always rebuilt.
                    if ((double)canisterconfigcontroller.CansStateModel[s.CanAdd - 1].Density != caninfo.Density * 15
                        || canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MaxCans != caninfo.MaxLevel
                        || canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MinCans != caninfo.MinLevel
                        || canisterconfigcontroller.SysConfigManage.CanisterConfig.General.WarningCans != caninfo.WarnLevel)
                    {
                        return false;
                    }
                }

                // A zero state density marks an empty canister, which gets ComponentID 0 and
                // COLORANT_NAME_NULL; otherwise the canister gets ComponentID -1 and a null name.
                caninfo.ComponentID = density == 0 ? 0 : -1;
                caninfo.ComponentName = density == 0 ? IndexConstValues.COLORANT_NAME_NULL : null;
                caninfo.ComponentRGB = canisterconfigcontroller.CansStateModel[s.CanAdd - 1].RColor + ","
                                     + canisterconfigcontroller.CansStateModel[s.CanAdd - 1].GColor + ","
                                     + canisterconfigcontroller.CansStateModel[s.CanAdd - 1].BColor;
                caninfo.Density = density;
                caninfo.MaxLevel = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MaxCans;
                caninfo.MinLevel = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.MinCans;
                caninfo.WarnLevel = canisterconfigcontroller.SysConfigManage.CanisterConfig.General.WarningCans;
                // Only CanisterState and HasManyPos are kept from an existing CanisterInfo; PosID
                // follows CanAdd, and the batch mask is cleared.
                caninfo.CanisterState = s.CanisterInfo == null ? 0 : s.CanisterInfo.CanisterState;
                caninfo.HasManyPos = s.CanisterInfo == null ? 0 : s.CanisterInfo.HasManyPos;
                caninfo.PosID = s.CanAdd;
                caninfo.StateSwiths = StateSwiths.unset;
                s.CanisterInfo = caninfo;

                return false;
            }).ToList();
        }

        /// <summary>
        /// 检查界面参数的合规性
        /// </summary>
        /// <returns></returns>
        private KeyValuePair<string, string> CheckCanParams()
        {
            // Returns the first empty editor field as a pair of language key and remark node
            // constant, checked in the order ID, RGB, density, max, min, warning.
            if (tbComponentID.textBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_COLORANTID, IndexConstValues.NODE_REMARKS_COLORANTID);
            }
            if (tbComponentRGB.textBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_COLORANTRGB, IndexConstValues.NODE_REMARKS_COLORANTRGB);
            }
            if (numComponentDensity.numberBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_COLORANTDENSITY, IndexConstValues.NODE_REMARKS_COLORANTDENSITY);
            }
            if (numMaxVolume.numberBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_MAXCANS, IndexConstValues.NODE_REMARKS_MAXCANS);
            }
            if (numMinVolume.numberBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_MINCANS, IndexConstValues.NODE_REMARKS_MINCANS);
            }
            if (numWarningVolume.numberBox.Text.Length == 0)
            {
                return new KeyValuePair<string, string>(LanguageItems.WINDOW_WARNING_INPUT_WARNINGCANS, IndexConstValues.NODE_REMARKS_WARNINGCANS);
            }

            // When all fields are filled, the default pair is returned, with both key and value
            // null.
            return new KeyValuePair<string, string>();
        }

        /// <summary>
        /// 检查配置数据是否有更新
        /// </summary>
        /// <returns></returns>
        private bool CheckDatasChanged()
        {
            // With copycanid not positive, nothing is compared and false is returned. Any pair
            // whose key differs from its value is a pending exchange; FirstOrDefault yields key 0
            // when none exists, which the > 0 test treats as no exchange.
            if (copycanid > 0)
            {
                //检查对换问题
                if (copycandict.FirstOrDefault(k => k.Key != k.Value).Key > 0)
                {
                    return true;
                }

                //检查数据值是否有变化
                else
                {
                    // Compares the editor with canister copycanid in the controller's config for
                    // the selected dispenser, the same object the field handlers write into.
                    CanisterConfig canconfig = CanisterConfigController.Instance.Dispensers[cbDispenserCode.comboBox.SelectedIndex].CanisterConfig.CanisterConfigs[copycanid - 1];
                    double maxvalue = CanisterConfigController.Instance.SysConfigManage.CanisterConfig.General.MaxCans;
                    double minvalue = CanisterConfigController.Instance.SysConfigManage.CanisterConfig.General.MinCans;
                    double warnvalue = CanisterConfigController.Instance.SysConfigManage.CanisterConfig.General.WarningCans;

                    // FixedState is compared with the radio choice, where a checked rbEnabled maps
                    // to SetCanFixedCancmd and an unchecked one to 0.
                    if (canconfig.FixedState != (rbEnabled.radioBut.IsChecked == true ? (int)Service_States.ServiceStates.SetCanFixedCancmd : 0))
                    {
                        return true;
                    }
                    if (canconfig.CanisterInfo == null)
                    {
                        // These comparisons are on text, so a box holding "3000.0" differs from a
                        // default whose ToString gives "3000".
                        if (numMaxVolume.numberBox.Text != maxvalue.ToString()
                            || numMinVolume.numberBox.Text != minvalue.ToString()
                            || numWarningVolume.numberBox.Text != warnvalue.ToString())
                        {
                            return true;
                        }
                    }
                    else if (canconfig.CanisterInfo.ComponentID == 0)
                    {
                        // For ComponentID 0, the volumes are checked against the General defaults,
                        // not the stored levels. !IsChecked == stored is true exactly when the box
                        // differs from the stored flag; an indeterminate (null) box never counts
                        // as a change.
                        if (numMaxVolume.numberBox.Text != maxvalue.ToString()
                            || numMinVolume.numberBox.Text != minvalue.ToString()
                            || numWarningVolume.numberBox.Text != warnvalue.ToString()
                            || !chkShieldBS.checkBox.IsChecked == Convert.ToBoolean(canconfig.CanisterInfo.CanisterState >> (int)Service_States.ServiceStates.stateCanister_ShieldBS & 1)
                            || !chkHasManyPos.checkBox.IsChecked == Convert.ToBoolean(canconfig.CanisterInfo.HasManyPos))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // With a colorant ID, every field is compared: ID and name as text, and
                        // the numbers after ConvertToDouble.
                        if (canconfig.CanisterInfo.ComponentID.ToString() != tbComponentID.textBox.Text
                            || canconfig.CanisterInfo.ComponentName != tbComponentName.textBox.Text
                            || canconfig.CanisterInfo.Density != numComponentDensity.numberBox.Text.ConvertToDouble()
                            || canconfig.CanisterInfo.MaxLevel != numMaxVolume.numberBox.Text.ConvertToDouble()
                            || canconfig.CanisterInfo.MinLevel != numMinVolume.numberBox.Text.ConvertToDouble()
                            || canconfig.CanisterInfo.WarnLevel != numWarningVolume.numberBox.Text.ConvertToDouble()
                            || !chkShieldBS.checkBox.IsChecked == Convert.ToBoolean(canconfig.CanisterInfo.CanisterState >> (int)Service_States.ServiceStates.stateCanister_ShieldBS & 1)
                            || !chkHasManyPos.checkBox.IsChecked == Convert.ToBoolean(canconfig.CanisterInfo.HasManyPos))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 检查点击的Cell是否有效
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool CheckClickCell(MouseButtonEventArgs e)
        {
            // Starts at the element directly under the mouse and walks up the visual tree to the
            // enclosing DataGridCell.
            IInputElement element = e.MouseDevice.DirectlyOver;
            if (element is FrameworkElement && ((FrameworkElement)element).IsVisible)
            {
                var parent = VisualTreeHelper.GetParent(element as DependencyObject);
                    
                while (parent != null)
                {
                    if (parent is DataGridCell)
                    {
                        DataGridCell cell = (DataGridCell)parent;
                        
                        //当列为密度或禁用时返回false
                        if (cell.Column == dgCanister.Columns[2] || cell.Column == dgCanister.Columns[3])
                        {
                            return false;
                        }

                        // The row index picks the canister whose StateSwiths bit for this column's
                        // DisplayIndex records whether the cell was already numbered.
                        DataGridRow row = DataGridRow.GetRowContainingElement(cell);

                        //当前栏位已经被置位则不再置位
                        if (Convert.ToBoolean(Convert.ToInt32(currentcansconfig.Values[row.GetIndex()].CanisterInfo.StateSwiths) & 1 << cell.Column.DisplayIndex))
                        {
                            return false;
                        }
                        
                        return  true;
                    }

                    parent = VisualTreeHelper.GetParent(parent);
                }
            }
        
            // An invisible target or a missing enclosing cell is not rejected here; the
            // double-click handler separately requires a cell.
            return true;
        }
    }
}
