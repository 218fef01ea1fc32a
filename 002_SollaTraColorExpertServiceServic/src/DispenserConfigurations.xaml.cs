/*
 * Backs a settings panel for a dispenser and its scale. The constructor reads the stored
 * DispenserConfig through DriverConfigController and fills the dispenser and port lists. On Loaded
 * the weighing lists are filled, every stored value is copied into the controls and the user right
 * is applied. The tolerance and repair ratio tables are edited in memory through
 * ParamKeyValueWindow dialogs on toleranceset and repairratioset, and each change rebinds the
 * matching grid. SaveDispenserConfig writes the controls and both lists back into the same
 * DispenserConfig object and hands it to the controller to store; scale test progress is shown
 * through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Config;
using System.Windows.Threading;
using System.Threading;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Utility;
using SollaTra.Common.Log;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using System.Windows.Media.Effects;
using System.Windows.Converters;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 配方维护参数类
    /// </summary>
    public class ParamKeyValue
    {
        /// <summary>
        /// Key and value are held as doubles. ParamKey and ParamValue expose them as numbers for
        /// saving and sorting, while Val and RepairRatio expose the same two fields as text, so
        /// both views always show the same data.
        /// </summary>
        double _paramkey;
        /// <summary>
        /// key值
        /// </summary>
        public double ParamKey
        {
            get { return _paramkey; }
            set { _paramkey = value; }
        }
        double _paramvalue;
        /// <summary>
        /// value值
        /// </summary>
        public double ParamValue
        {
            get { return _paramvalue; }
            set { _paramvalue = value; }
        }

        public ParamKeyValue() { }

        /// <summary>
        /// Parses val and repairratio with double.Parse under the current culture, so text that is
        /// not a number throws here. Accuracy is kept as plain text.
        /// </summary>
        public ParamKeyValue(string val, string accuracy, string repairratio)
        {
            Val = val;
            Accuracy = accuracy;
            RepairRatio = repairratio;
        }

        /// <summary>The key as ParamKeyValueWindow edits it.</summary>
        public string Val
        {
            // Formatting and parsing both use the current culture, so 0.5 shows as "0.5" or "0,5"
            // depending on the machine, and the setter reads it back the same way.
            get { return _paramkey.ToString(); }
            set { _paramkey = double.Parse(value); }
        }
        /// <summary>
        /// Accuracy is plain text beside the pair; SaveDispenserConfig converts only ParamKey and
        /// ParamValue, so this text is not written back.
        /// </summary>
        public string Accuracy { get; set; }
        /// <summary>The value as ParamKeyValueWindow edits it.</summary>
        public string RepairRatio
        {
            get { return _paramvalue.ToString(); }
            set { _paramvalue = double.Parse(value); }
        }
    }
    /// <summary>
    /// DispenserConfigurations.xaml 的交互逻辑
    /// </summary>
    public partial class DispenserConfigurations : UserControl
    {
        /// <summary>
        /// Reads, stores and tests the configuration; created in InitData, where its
        /// TestScaleProgress event is also hooked.
        /// </summary>
        DriverConfigController driverconfigcontroller;
        /// <summary>
        /// The one configuration object behind the panel: SetData reads from it, and
        /// SaveDispenserConfig writes the controls into this same object before storing it, so a
        /// later reload shows the last saved values.
        /// </summary>
        DispenserConfig driverconfig;
        /// <summary>
        /// Serial ports found when the control was built, filled only once in InitData; both the
        /// dispenser port list and the scale port list use this same list as their items.
        /// </summary>
        List<PortTypeInfo> porttypeset;
        /// <summary>
        /// 误差表
        /// </summary>
        List<ParamKeyValue> toleranceset;
        /// <summary>
        /// 补漆系数比率表
        /// </summary>
        List<ParamKeyValue> repairratioset;
        bool driverflag;
        //repair type 少于，高于
        int repairtype = -1;
        string scalename;
        string scaleport;
        /// <summary>
        /// InitData runs here, before Loaded, so the controller and driverconfig exist by the time
        /// SetData and SaveDispenserConfig use them.
        /// </summary>
        public DispenserConfigurations()
        {
            InitializeComponent();
            InitData();
        }
        /// <summary>
        /// 保存配置参数
        /// </summary>
        /// <returns>true 成功 false 失败</returns>
        public bool SaveDispenserConfig()
        {
            // Convert.ToString turns an empty selection into an empty string rather than throwing,
            // so lists with no selection are saved as "".
            driverconfig.DispenserCode = Convert.ToString(cbDispenserCode.cbList.SelectedValue);
            driverconfig.PortType = Convert.ToString(cbDispesnerProtocal.cbList.SelectedValue);
            driverconfig.PortName = Convert.ToString(cbPortNames.cbList.SelectedValue);
            // The session key and password are typed into the boxes named tbDispenserCode and
            // tbDispesnerModel; SetData fills the same two boxes, so the pairing must match in
            // both places.
            driverconfig.SessionKey = tbDispenserCode.Text;
            driverconfig.SessionPw = tbDispesnerModel.Text;
            driverconfig.Ip = tbIP.Text;
            driverconfig.MaintenanceInterval = numMaintenanceInterval.Value;
            // Stored as hour and minute text joined by a colon, e.g. "08" and "30" give "08:30";
            // GetBackflowTimeInfo splits it again on load.
            driverconfig.SpargeTime = ntbHour.Text + ":" + ntbMinute.Text;
            driverconfig.IsInstalledLaser = chkLaser.Checked;
            driverconfig.IsInstalledBrush = chkBrush.Checked;
            driverconfig.BrushTurns = numBrushTurns.Value;
            driverconfig.IsInstalledAgitation = cbInstallAgitation.Checked;
            driverconfig.AgitationInterval = numAgitationInterval.Value;
            driverconfig.AgitationDuration = numAgitationDuration.Value;
            driverconfig.DensityVolume = numDensityVolume.Value;
            driverconfig.DensityTimes = numDensityTimes.Value;
            driverconfig.DensitySpeed = numDensitySpeed.Value;
            driverconfig.DensityBeforeDelay = numDensityBeforeDelay.Value;
            driverconfig.DensityAfterDelay = numDensityAfterDelay.Value;
            driverconfig.IsInstalledInstrument = chkInstallScale.Checked;
            driverconfig.IsPreRepair = chkPreRepair.Checked;
            driverconfig.RepairType = Convert.ToString(cbRepairType.cbList.SelectedValue);
            driverconfig.RepairThreshold = numRepairThreshold.Value;
            driverconfig.StopThreshold = numStopThreshold.Value;
            driverconfig.RepairVolume = numRepairAmount.Value;
            driverconfig.RepairPrecision = numRepairPercent.Value;
            driverconfig.IsPreWarning = numWarningPercent.Value;
            driverconfig.ScaleCode = Convert.ToString(cbScaleType.cbList.SelectedValue);
            // The scale's port is kept on the COM entry of the calibration scales, as SetData reads it.
            driverconfig.ScaleConfigs.Find(s => s.PortType == DispenserCode.COM).PortName = Convert.ToString(cbScalePorts.cbList.SelectedValue);
            driverconfig.ReadingDelay = numDelayed.Value;
            driverconfig.UnderloadAdjust = chkSmallNozzle.Checked;
            driverconfig.RepairScene = Convert.ToString(cbRepairScene.cbList.SelectedValue);
            // A table that was never created stays null in the config rather than becoming empty;
            // each row becomes a (ParamKey, ParamValue) pair in the list's current order.
            driverconfig.ToleranceSettings = toleranceset == null ? null : toleranceset.ConvertAll(s => new KeyValuePair<double, double>(s.ParamKey, s.ParamValue));
            driverconfig.RepairRatioSettings = repairratioset == null ? null : repairratioset.ConvertAll(s => new KeyValuePair<double, double>(s.ParamKey, s.ParamValue));
            driverconfigcontroller.SaveDispenserConfig(driverconfig);
            return true;
        }
        /// <summary>
        /// 退出提示信息
        /// </summary>
        /// <returns>true删除成功 false删除失败</returns>
        public bool ConfirmExit()
        {
            return true;
        }
        /// <summary>
        /// Order matters: IntWeighingDatas must give the repair, scene, time and scale lists their
        /// items before SetData selects the stored values in them. WPF raises Loaded each time the
        /// control joins a visual tree, so returning to the panel refills the controls from
        /// driverconfig.
        /// </summary>
        void DispenserUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            IntWeighingDatas();
            SetData();
            InitUserRight();
        }
        void DispenserUserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// This works because both lists are filled from the same DispenserCode list and use the
        /// same Key path, so any key chosen in one exists in the other.
        /// </summary>
        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The dispenser's code names its link, so the protocol follows it.
            cbDispesnerProtocal.cbList.SelectedValue = cbDispenserCode.cbList.SelectedValue;
        }

        private void chkInstallScale_Click(object sender, RoutedEventArgs e)
        {
            bool enabled = chkInstallScale.Checked;
            panelWeighing.IsEnabled = enabled;
            btnTestScale.IsEnabled = enabled;
        }

        /// <summary>
        /// Only the repair mode, the two thresholds and the repair amount depend on pre-repair; the
        /// repair precision and warning percentage stay editable either way.
        /// </summary>
        private void chkPreRepair_Click(object sender, RoutedEventArgs e)
        {
            bool checkflag = chkPreRepair.Checked;
            cbRepairType.IsEnabled = checkflag;
            numRepairThreshold.IsEnabled = checkflag;
            numStopThreshold.IsEnabled = checkflag;
            numRepairAmount.IsEnabled = checkflag;
        }
        /// <summary>
        /// cbRepairType_SelectionChanged lays the panel out by SelectedIndex, so the order of the
        /// items returned here decides which mode gets the narrow layout.
        /// </summary>
        private List<Common.Language.KeyValueInfo> GetRepairModes()
        {
            return LangTranslation.TranslationKeyValues(LanguageKeys_Service.repair_mode, LanguageKeys_Service.more_shao, LanguageKeys_Service.more_yu);
        }

        private List<Common.Language.KeyValueInfo> GetRepairScenes()
        {
            return LangTranslation.TranslationKeyValues(LanguageKeys_Service.repair_scene_refinish, LanguageKeys_Service.repair_scene_tinting);
        }

        private void btnMoreWheighParams_Click(object sender, RoutedEventArgs e)
        {
            // Opens the panel of the other weighing parameters; its close button hides it again.
            if (!gdOtherWParams.IsVisible)
                btnModeClose_Click(sender, e);
        }

        /// <summary>
        /// Toggles the panel. When opening, it copies the height of whichever table is shown, the
        /// repair ratios if their panel is visible and otherwise the tolerances; ActualHeight is 0
        /// until that grid has been laid out.
        /// </summary>
        private void btnModeClose_Click(object sender, RoutedEventArgs e)
        {
            if (!gdOtherWParams.IsVisible)
            {//显示
                double height = spRepairRatios.IsVisible ? gdRepairRatios.ActualHeight : gdTolerances.ActualHeight;
                gdOtherWParams.Height = height;
                gdOtherWParams.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {//隐藏
                // Hidden, unlike Collapsed, keeps the panel's space in the layout, so the
                // neighbouring controls do not shift when it closes.
                gdOtherWParams.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// timestrs
        /// </summary>
        /// <param name="timestr">保存的字符串</param>
        /// <returns>list tim key value 第一个值是时 第二个值是分</returns>
        private KeyValuePair<string, string> GetBackflowTimeInfo(string timestr)
        {
            // Falls back to ("0","0") for null, empty, or any text that does not split into
            // exactly two parts: "8:30" gives ("8","30"), while "8" or "8:30:00" give ("0","0").
            // The parts are not checked to be numbers.
            KeyValuePair<string, string> list = new KeyValuePair<string, string>("0", "0");
            if (!string.IsNullOrEmpty(timestr))
            {
                string[] times = timestr.Split(':');
                if (times.Length == 2)
                {
                    list = new KeyValuePair<string, string>(times[0], times[1]);
                }
            }
            return list;
        }

        /// <summary>
        /// Makes labels from 0 up to maxvalue-1, padding values below 10 with a zero: 24 gives "00"
        /// to "23" and 60 gives "00" to "59"; maxvalue itself is not included.
        /// </summary>
        private List<string> GetTimeInfos(int maxvalue)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < maxvalue; i++)
            {
                if (i < 10)
                {
                    list.Add("0" + i);
                }
                else
                {
                    list.Add(i.ToString());
                }
            }
            return list;
        }

        private void cbDispesnerProtocal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty selection is looked up as "-1". The port list is enabled only for COM and
            // the IP box only for EA, so any other code leaves both disabled.
            string curcode = cbDispesnerProtocal.cbList.SelectedValue == null ? "-1" : cbDispesnerProtocal.cbList.SelectedValue.ToString();
            DispenserCode currentcode = ConfigSI.GetDispenserCode(curcode);
            cbPortNames.IsEnabled = currentcode == DispenserCode.COM;
            tbIP.IsEnabled = currentcode == DispenserCode.EA;
        }

        private void cbRepairType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 with no selection, which takes the default layout below, as does
            // any index other than 1.
            repairtype = cbRepairType.cbList.SelectedIndex;
            if (repairtype == 1)//高于
            {
                gdOtherWParams.Width = 190;
                Grid.SetColumn(gdOtherWParams, 2);
                Grid.SetRow(gdOtherWParams, 2);
                gdOtherWParams.Margin = new Thickness(5, 0, 0, 0);
            }
            else
            {//默认值
                gdOtherWParams.Width = 380;
                Grid.SetColumn(gdOtherWParams, 1);
                Grid.SetRow(gdOtherWParams, 0);
                gdOtherWParams.Margin = new Thickness(0, 5, 0, 0);
            }
            // Gives the weighing panel what is left of gdWeighing after each visible side panel
            // plus a gap of 5: with 900 wide, ratios 300 wide and the other parameters 380 wide,
            // that is 900-305-385 = 210. ActualWidth changes only after the next layout pass, so
            // the width just set above does not yet count in this sum.
            panelWeighing.Width = gdWeighing.ActualWidth - (gdRepairRatios.Visibility == System.Windows.Visibility.Visible ? (gdRepairRatios.ActualWidth + 5) : 0) - (gdOtherWParams.IsVisible ? (gdOtherWParams.ActualWidth + 5) : 0);
        }

        private void cbScaleType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty selection becomes "" here, unlike the "-1" used for the protocol; the scale
            // port list is enabled only for a COM scale.
            string scalecode = cbScaleType.cbList.SelectedValue == null ? "" : cbScaleType.cbList.SelectedValue.ToString();
            DispenserCode currentcode = ConfigSI.GetDispenserCode(scalecode);
            cbScalePorts.IsEnabled = currentcode == DispenserCode.COM;
        }

        private void cbScalePorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string scalecode = cbScaleType.cbList.SelectedValue == null ? "" : cbScaleType.cbList.SelectedValue.ToString();
            DispenserCode currentcode = ConfigSI.GetDispenserCode(scalecode);
            // The test button stays enabled unless the scale is COM and no port is chosen, since
            // other scales need no port. chkInstallScale_Click also sets this button, and
            // whichever of the two ran last decides its state.
            btnTestScale.IsEnabled = !((currentcode == DispenserCode.COM) && (cbScalePorts.cbList.SelectedValue == null));
        }

        private void btnTestScale_Click(object sender, RoutedEventArgs e)
        {
            // The test overlay is shown before the test starts and stays until BtnClose_Click
            // hides it; progress text reaches it through Driverconfigcontroller_TestScaleProgress.
            gdScaleTest.Visibility = System.Windows.Visibility.Visible;
            driverconfigcontroller.TestScale(Convert.ToString(cbScaleType.cbList.SelectedValue), Convert.ToString(cbScalePorts.cbList.SelectedValue));
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            gdScaleTest.Visibility = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// 增加误差表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The list is created here on first use, because a config with no stored table leaves
            // it null.
            if (toleranceset == null)
                toleranceset = new List<ParamKeyValue>();
            ParamKeyValue pkv = new ParamKeyValue();
            // A new tolerance row starts at key 0.01 and value 0.0.
            pkv.ParamKey = 0.01;
            pkv.ParamValue = 0.0;
            ParamKeyValueWindow pkvwindow = new ParamKeyValueWindow(toleranceset, pkv);
            pkvwindow.Owner = Window.GetWindow(this);
            pkvwindow.TitleHead = LangTranslation.Translation(LanguageKeys_Service.tolerance_title_head);
            pkvwindow.Title3Parts(LanguageKeys_Service.tolerance_title_title1, LanguageKeys_Service.tolerance_title_title2, LanguageKeys_Service.tolerance_title_title3);
            pkvwindow.Left = pkvwindow.Owner.Left + 100;
            pkvwindow.Top = pkvwindow.Owner.Top;
            pkvwindow.ShowDialog();
            // ShowDialog blocks until the dialog closes. The row is added only on OK and only if
            // no row already has the same key, so a cancelled entry or one with a duplicate key is
            // not added.
            if (pkvwindow.DialogResult == true)
            {
                if (toleranceset.Exists(s => s.ParamKey == pkv.ParamKey))
                {
                }
                else
                {
                    toleranceset.Add(pkv);
                }
            }
            // Setting ItemsSource to null first makes the grid rebuild its rows; List<T> raises no
            // change notifications, and assigning the same list again would not refresh it.
            dgTolerances.ItemsSource = null;
            dgTolerances.ItemsSource = toleranceset;
        }
        /// <summary>
        /// 删除误差表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelTolerance_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, which shows an error instead of
            // deleting.
            int index = dgTolerances.SelectedIndex;
            if (index < 0)
            {
                MessageDialog.ShowMessage(LanguageKeys_Service.tolerance_title_no, MessageType.Error);
            }
            else
            {
                toleranceset.RemoveAt(index);
                dgTolerances.ItemsSource = null;
                dgTolerances.ItemsSource = toleranceset;
            }
        }
        /// <summary>
        /// 修改误差表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgTolerances_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Resolves the double-clicked element to its row; a click on a header or on empty
            // space gives null and opens nothing.
            ParamKeyValue pkv = GetParamKeyValue(e, dgTolerances);
            if (pkv == null)
                return;
            // Passes the row object that is already in toleranceset, so any change the dialog
            // makes to it is a change to the list; the grid is rebound whatever the dialog result.
            ParamKeyValueWindow pkvwindow = new ParamKeyValueWindow(toleranceset, pkv);
            pkvwindow.Owner = Window.GetWindow(this);
            pkvwindow.TitleHead = LangTranslation.Translation(LanguageKeys_Service.tolerance_title_head);
            pkvwindow.Title3Parts(LanguageKeys_Service.tolerance_title_title1, LanguageKeys_Service.tolerance_title_title2, LanguageKeys_Service.tolerance_title_title3);
            pkvwindow.Left = pkvwindow.Owner.Left + 100;
            pkvwindow.Top = pkvwindow.Owner.Top;
            pkvwindow.ShowDialog();
            dgTolerances.ItemsSource = null;
            dgTolerances.ItemsSource = toleranceset;
        }
        /// <summary>
        /// 增加补漆系数比率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddRepairRatio_Click(object sender, RoutedEventArgs e)
        {
            if (repairratioset == null)
                repairratioset = new List<ParamKeyValue>();
            ParamKeyValue pkv = new ParamKeyValue();
            pkv.ParamKey = 0.01;
            // Ratio rows start at value 1.0, unlike tolerance rows at 0.0.
            pkv.ParamValue = 1.0;
            ParamKeyValueWindow pkvwindow = new ParamKeyValueWindow(repairratioset, pkv);
            pkvwindow.Owner = Window.GetWindow(this);
            pkvwindow.TitleHead = LangTranslation.Translation(LanguageKeys_Service.repair_ratio_title_head);
            pkvwindow.Title3Parts(LanguageKeys_Service.repair_ratio_title_title1, LanguageKeys_Service.repair_ratio_title_title2, LanguageKeys_Service.repair_ratio_title_title3);
            pkvwindow.Left = pkvwindow.Owner.Left + 100;
            pkvwindow.Top = pkvwindow.Owner.Top;
            pkvwindow.ShowDialog();
            if (pkvwindow.DialogResult == true)
            {
                // Same rule as the tolerance table: a row is added only on OK and only for a key
                // not already present.
                if (repairratioset.Exists(s => s.ParamKey == pkv.ParamKey))
                {
                }
                else
                {
                    repairratioset.Add(pkv);
                }
            }
            dgRepairRatios.ItemsSource = null;
            dgRepairRatios.ItemsSource = repairratioset;
        }
        /// <summary>
        /// Walks up the visual tree from the clicked element until it meets a DataGridCell or
        /// reaches the grid itself. The cell is focused and its DataContext, the row item, is
        /// returned. The type test matches DataGridCell exactly, and null comes back when no cell
        /// is found or the row item is not a ParamKeyValue.
        /// </summary>
        private ParamKeyValue GetParamKeyValue(MouseButtonEventArgs e, DataGrid dg)
        {
            DependencyObject obj = (DependencyObject)e.OriginalSource;

            while (obj != null && obj != dg)
            {
                if (obj.GetType() == typeof(DataGridCell))
                {
                    DataGridCell cell = (DataGridCell)obj;
                    cell.Focus();
                    return cell.DataContext as ParamKeyValue;
                }
                else
                    obj = VisualTreeHelper.GetParent(obj);
            }
            return null;
        }
        /// <summary>
        /// 删除补漆系数比率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelRepairRatio_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, which shows the ratio error message
            // instead of deleting.
            int index = dgRepairRatios.SelectedIndex;
            if (index < 0)
            {
                MessageDialog.ShowMessage(LanguageKeys_Service.repair_ratio_title_no, MessageType.Error);
            }
            else
            {
                repairratioset.RemoveAt(index);
                dgRepairRatios.ItemsSource = null;
                dgRepairRatios.ItemsSource = repairratioset;
            }
        }
        /// <summary>
        /// 修改补漆系数比率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgRepairRatios_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same flow as the tolerance double click, working on repairratioset and its grid.
            ParamKeyValue pkv = GetParamKeyValue(e, dgRepairRatios);
            if (pkv == null)
                return;
            ParamKeyValueWindow pkvwindow = new ParamKeyValueWindow(repairratioset, pkv);
            pkvwindow.Owner = Window.GetWindow(this);
            pkvwindow.TitleHead = LangTranslation.Translation(LanguageKeys_Service.repair_ratio_title_head);
            pkvwindow.Title3Parts(LanguageKeys_Service.repair_ratio_title_title1, LanguageKeys_Service.repair_ratio_title_title2, LanguageKeys_Service.repair_ratio_title_title3);
            pkvwindow.Left = pkvwindow.Owner.Left + 100;
            pkvwindow.Top = pkvwindow.Owner.Top;
            pkvwindow.ShowDialog();
            dgRepairRatios.ItemsSource = null;
            dgRepairRatios.ItemsSource = repairratioset;
        }

        #region 配方维护参数 误差表 补漆比率系数
        /// <summary>
        /// 生成误差表和补漆比率系统的字符串
        /// </summary>
        /// <param name="pkvlist">字符串</param>
        /// <param name="flag">true 误差表 false 补漆比例系数</param>
        /// <returns></returns>
        private string CreateKeyValuesStr(List<ParamKeyValue> pkvlist, bool flag)
        {
            // A null list is treated as empty and gives ";". The list is sorted in place, so the
            // caller's own list, and the grid showing it, change order too: tolerances ascending
            // by key, ratios descending.
            if (pkvlist == null)
                pkvlist = new List<ParamKeyValue>();
            if (flag)
            {//true 误差表 high;low;number;number;number;
                pkvlist.Sort(delegate(ParamKeyValue s1, ParamKeyValue s2)
                {
                    return s1.ParamKey.CompareTo(s2.ParamKey);
                });
            }
            else
            {//false 补漆比例系数
                pkvlist.Sort(delegate(ParamKeyValue s1, ParamKeyValue s2)
                {
                    return s2.ParamKey.CompareTo(s1.ParamKey);
                });
            }
            // Builds "keys;values" with commas inside each half. Ratio rows with keys 0.1 and 0.5
            // and values 1 and 2 sort to 0.5 then 0.1 and give "0.5,0.1;2,1".
            string keystr = "", valuestr = "";

            pkvlist.ForEach(si =>
            {
                keystr = keystr + si.ParamKey + ",";
                valuestr = valuestr + si.ParamValue + ",";
            });
            // Trim removes the trailing comma left by the loop; with no rows both halves stay
            // empty.
            keystr = keystr.Trim(',');
            valuestr = valuestr.Trim(',');
            return keystr + ";" + valuestr;
        }
        #endregion
        
        #region 界面展示及文件保存
        /// <summary>
        /// 初始化界面内容
        /// </summary>
        private void InitData()
        {
            driverconfigcontroller = new DriverConfigController();
            // The handler is attached before any scale test can start; it updates
            // tbProgressMessage through the dispatcher.
            driverconfigcontroller.TestScaleProgress += new DriverConfigController.TestProgressHandler(Driverconfigcontroller_TestScaleProgress);
            driverconfig = driverconfigcontroller.ReadDispenserConfig();
            porttypeset = GetPortTypes();

            // The chained assignment gives both lists the same Key and Value paths, which
            // cbDispenserCode_SelectionChanged relies on when it copies one selection into the
            // other.
            cbDispenserCode.cbList.SelectedValuePath = cbDispesnerProtocal.cbList.SelectedValuePath = "Key";
            cbDispenserCode.cbList.DisplayMemberPath = cbDispesnerProtocal.cbList.DisplayMemberPath = "Value";
            cbDispenserCode.ItemsSource = ConfigSI.GetConfigList(typeof(DispenserCode));
            // Index 0 is only a starting choice; SetData replaces it with the stored codes on
            // Loaded.
            cbDispenserCode.cbList.SelectedIndex = 0;
            cbDispesnerProtocal.ItemsSource = ConfigSI.GetConfigList(typeof(DispenserCode));
            cbDispesnerProtocal.cbList.SelectedIndex = 0;
            cbPortNames.ItemsSource = porttypeset;
            cbPortNames.cbList.SelectedValuePath = "PortName";
            cbPortNames.cbList.DisplayMemberPath = "DisplayName";
            cbPortNames.cbList.SelectedIndex = 0;
        }
        /// <summary>
        /// 称重参数规则，初始化设置
        /// </summary>
        private void IntWeighingDatas()
        {
            cbRepairScene.ItemsSource = GetRepairScenes();
            cbRepairScene.cbList.SelectedValuePath = "Key";
            cbRepairScene.cbList.DisplayMemberPath = "Value";
            cbRepairScene.cbList.SelectedIndex = 0;
            cbRepairType.ItemsSource = GetRepairModes();
            cbRepairType.cbList.SelectedValuePath = "Key";
            cbRepairType.cbList.DisplayMemberPath = "Value";
            cbRepairType.cbList.SelectedIndex = 0;
            // Hours run "00" to "23" and minutes "00" to "59". SetData writes the stored parts
            // straight into Text, so a stored "8" shows as "8" and not "08".
            ntbHour.ItemsSource = GetTimeInfos(24);
            ntbMinute.ItemsSource = GetTimeInfos(60);

            cbScaleType.cbList.SelectedValuePath = "Key";
            cbScaleType.cbList.DisplayMemberPath = "Value";
            cbScaleType.ItemsSource = ConfigSI.GetConfigList(typeof(DispenserCode));
            cbScaleType.cbList.SelectedIndex = 0;
            cbScalePorts.cbList.SelectedValuePath = "PortName";
            cbScalePorts.cbList.DisplayMemberPath = "DisplayName";
            // The scale ports share porttypeset with the dispenser ports.
            cbScalePorts.ItemsSource = porttypeset;
            cbScalePorts.cbList.SelectedIndex = 0;
        }
        /// <summary>
        /// 读取填充界面数据
        /// </summary>
        private void SetData()
        {
            driverflag = driverconfig.IsInstalled;
            cbDispenserCode.cbList.SelectedValue = driverconfig.DispenserCode;
            tbDispenserType.Text = driverconfig.DispenserType;
            cbDispesnerProtocal.cbList.SelectedValue = driverconfig.PortType;
            cbPortNames.cbList.SelectedValue = driverconfig.PortName;
            tbDispenserCode.Text = driverconfig.SessionKey;
            tbDispesnerModel.Text = driverconfig.SessionPw;
            tbIP.Text = driverconfig.Ip;
            numMaintenanceInterval.Value = driverconfig.MaintenanceInterval;
            // Splits SpargeTime back into hour and minute; anything not of the form "h:m" shows as
            // "0" and "0".
            KeyValuePair<string, string> kpbackflow = GetBackflowTimeInfo(driverconfig.SpargeTime);

            ntbHour.Text = kpbackflow.Key;
            ntbMinute.Text = kpbackflow.Value;
            chkLaser.Checked = driverconfig.IsInstalledLaser;
            chkBrush.Checked = driverconfig.IsInstalledBrush;
            numBrushTurns.Value = driverconfig.BrushTurns;
            cbInstallAgitation.Checked = driverconfig.IsInstalledAgitation;
            numAgitationInterval.Value = driverconfig.AgitationInterval;
            numAgitationDuration.Value = driverconfig.AgitationDuration;

            numDensityVolume.Value = driverconfig.DensityVolume;
            numDensityTimes.Value = driverconfig.DensityTimes;
            numDensitySpeed.Value = driverconfig.DensitySpeed;
            numDensityBeforeDelay.Value = driverconfig.DensityBeforeDelay;
            numDensityAfterDelay.Value = driverconfig.DensityAfterDelay;
            {//称重
                chkInstallScale.Checked = driverconfig.IsInstalledInstrument;

                chkPreRepair.Checked = driverconfig.IsPreRepair;
                cbRepairType.cbList.SelectedValue = driverconfig.RepairType;
                numRepairThreshold.Value = driverconfig.RepairThreshold;
                numStopThreshold.Value = driverconfig.StopThreshold;
                numRepairAmount.Value = driverconfig.RepairVolume;
                numRepairPercent.Value = driverconfig.RepairPrecision;
                numWarningPercent.Value = driverconfig.IsPreWarning;

                cbScaleType.cbList.SelectedValue = driverconfig.ScaleCode;

                // The scale port comes from the COM entry in ScaleConfigs; with no list, or no COM
                // entry, the port list is left with no selection.
                if (driverconfig.ScaleConfigs != null)
                {
                    if (driverconfig.ScaleConfigs.Exists(s => s.PortType == DispenserCode.COM))
                    {
                        cbScalePorts.cbList.SelectedValue = driverconfig.ScaleConfigs.Find(s => s.PortType == DispenserCode.COM).PortName;
                    }
                    else
                    {
                        cbScalePorts.cbList.SelectedValue = null;
                    }
                }
                else
                {
                    cbScalePorts.cbList.SelectedValue = null;
                }

                numDelayed.Value = driverconfig.ReadingDelay;
                chkSmallNozzle.Checked = driverconfig.UnderloadAdjust;
                cbRepairScene.cbList.SelectedValue = driverconfig.RepairScene;
                if (driverconfig.ToleranceSettings != null)
                {
                    // Each stored pair is copied into a new ParamKeyValue, so edits stay in this
                    // list until SaveDispenserConfig writes them back into the config.
                    toleranceset = driverconfig.ToleranceSettings.ConvertAll(s => new ParamKeyValue() { ParamKey = s.Key, ParamValue = s.Value });
                    dgTolerances.ItemsSource = null;
                    dgTolerances.ItemsSource = toleranceset;
                }
                else
                {
                    // A missing table stays null until the first add creates the list.
                    toleranceset = null;
                }

                if (driverconfig.RepairRatioSettings != null)
                {
                    repairratioset = driverconfig.RepairRatioSettings.ConvertAll(s => new ParamKeyValue() { ParamKey = s.Key, ParamValue = s.Value });
                    dgRepairRatios.ItemsSource = null;
                    dgRepairRatios.ItemsSource = repairratioset;
                }
                else
                {
                    repairratioset = null;
                }
            }
        }

        private List<PortTypeInfo> GetPortTypes()
        {
            // SerialPort.GetPortNames lists the machine's serial ports, and each one is shown
            // under its own name.
            var ports = System.IO.Ports.SerialPort.GetPortNames();
            List<PortTypeInfo> porttypeset = new List<PortTypeInfo>();
            if (ports != null && ports.Length > 0)
            {
                ports.ToList().ForEach(si =>
                {
                    porttypeset.Add(new PortTypeInfo()
                    {
                        PortName = si,
                        DisplayName = si
                    });
                });
            }
            // String.CompareTo compares by culture, character by character, so "COM10" sorts
            // before "COM2".
            porttypeset.Sort(delegate(PortTypeInfo s1, PortTypeInfo s2)
            {
                if (s1 == null && s2 == null)
                    return 0;
                if (s1 == null)
                    return -1;
                if (s2 == null)
                    return 1;
                return s1.PortName.CompareTo(s2.PortName);
            });
            return porttypeset;
        }

        private void InitUserRight()
        {
            // Passes the panel's current enabled state to UserRightControl.Equals and uses the
            // result as the new enabled state of the whole svConfigs panel.
            svConfigs.IsEnabled = UserRightControl.Equals(svConfigs.IsEnabled);
        }
        /// <summary>
        /// 检查配置参数是否修改
        /// </summary>
        /// <returns>true 修改False 没修改</returns>
        private bool CheckDatasChanged()
        {
            if (driverconfigcontroller.CheckDispenserConfigsChanged(driverconfig.IsInstalled, cbDispenserCode.cbList.SelectedValue.ToString(), cbDispesnerProtocal.cbList.SelectedValue.ToString(), Convert.ToString(cbPortNames.cbList.SelectedValue), tbIP.Text, tbDispesnerModel.Text, numMaintenanceInterval.Value,
                ntbHour.Text + ":" + ntbMinute.Text, numBrushTurns.Value, chkLaser.Checked, chkBrush.Checked, cbInstallAgitation.Checked, numAgitationInterval.Value, numAgitationDuration.Value, numDensityVolume.Value, numDensityTimes.Value, numDensitySpeed.Value, numDensityBeforeDelay.Value,
                numDensityAfterDelay.Value, null, chkShowDlg.Checked, chkInstallScale.Checked, chkPreRepair.Checked, cbRepairType.cbList.SelectedValue.ToString(), numRepairThreshold.Value, numStopThreshold.Value, numRepairAmount.Value, numRepairPercent.Value,
                numWarningPercent.Value, cbScaleType.cbList.SelectedValue.ToString(), Convert.ToString(cbScalePorts.cbList.SelectedValue), numDelayed.Value, chkSmallNozzle.Checked, cbRepairScene.cbList.SelectedValue.ToString(), CreateKeyValuesStr(toleranceset, true), CreateKeyValuesStr(repairratioset, false), scalename, scaleport))
            {//返回false,数据没变化 
                return false;
            }
            else
            {//返回true，数据被修改
                return true;
            }
        }
        #endregion
        
        #region 多语言
        private void Driverconfigcontroller_TestScaleProgress(object sender, TestProgressEventArgs e)
        {
            // Queues the update on the dispatcher of tbRemind, which owns the UI thread, since
            // controls can be changed only from that thread; BeginInvoke returns at once without
            // waiting.
            tbRemind.Dispatcher.BeginInvoke(
                        DispatcherPriority.Normal, new ThreadStart
                        (delegate()
                        {
                            // The text is the two translated codes followed by paramvalues, joined
                            // with no separator.
                            tbProgressMessage.Text = LangTranslation.Translation(e.CodeList) + LangTranslation.Translation(e.CodeList2) + e.paramvalues;
                        }
                        ));
        }
        #endregion

    }


   
}
