/*
 * Shows and edits a dispenser's driver parameters. A combo lists the configured devices, many
 * numeric and check editors hold the misc values, and a grid lists the pump positions of the
 * chosen pump model. On load, InitData sets the editor ranges and fetches the pump types. Reads go
 * through DriverParamsController, whose done event calls SetData on the UI thread; SetData binds
 * the device list through BindData and fills the editors from miscParams_sn by fixed index. Header
 * and column check boxes set enabled, blocking, backflow and priority on many positions at once,
 * and on unload the device configuration is rewritten to its XML file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SollaTra.ColorExpert.Service.Manage;
using ColorExpertService.CommClient;
using ColorExpertService.Parameters;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.DriverVersion;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.LanguageKeys;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// ModifyDeviceParams.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyDeviceParams : UserControl
    {
        /// <summary>
        /// Created anew in each Loaded; every read, write and controller event handler here goes
        /// through it.
        /// </summary>
        DriverParamsController driverparamscontroller;
        /// <summary>
        /// The pump position entries of the checked device, set by SetData. It is null until a read
        /// succeeds, which makes cbDispenserCode_SelectionChanged stop before it touches the grid.
        /// </summary>
        List<PumpParam> posparamlist;
        /// <summary>
        /// The list the header check-all boxes change. SetData points it at the same list as
        /// posparamlist, and InitData replaces it with an empty list.
        /// </summary>
        List<PumpParam> showposparams;
        /// <summary>
        /// The pump types with their positions, fetched in InitData. A pump model taken from
        /// posparamlist is looked up here to find the positions to show.
        /// </summary>
        List<PumpParam> postypeslist;

        public ModifyDeviceParams()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads only when InitDriver accepts the configured devices; the results arrive through
        /// ReadDriverParamsDone, not as a return value.
        /// </summary>
        public void ReadDispenserParams()
        {
            if (driverparamscontroller.InitDriver(netConfigureConvert.cfgDevice, false))
            {
                driverparamscontroller.ReadDriverParams();
            }
        }
        /// <summary>
        /// Same guard as ReadDispenserParams; the outcome is shown by
        /// driverparamscontroller_WriteDriverParamsDone.
        /// </summary>
        public void WriteDispenserParams()
        {
            if (driverparamscontroller.InitDriver(netConfigureConvert.cfgDevice, false))
            {
                driverparamscontroller.WriteDriverParams();
            }
        }

        private void ucDeviceParam_Loaded(object sender, RoutedEventArgs e)
        {
            // Each load builds a new controller and subscribes its three events before any read
            // can start.
            driverparamscontroller = new DriverParamsController();
            driverparamscontroller.DriverInitConnected += new EventHandler<ResultEventArgs>(driverparamscontroller_DriverInitConnected);
            driverparamscontroller.ReadDriverParamsDone += new EventHandler<ResultEventArgs>(driverparamscontroller_ReadDriverParamsDone);
            driverparamscontroller.WriteDriverParamsDone += new EventHandler<ResultEventArgs>(driverparamscontroller_WriteDriverParamsDone);
            // InitData runs before the combo is bound, so the panel starts disabled and
            // postypeslist is loaded by the time the selection set below raises
            // cbDispenserCode_SelectionChanged.
            InitData();
            // The configured devices (DeviceConfigure.xml): choosing one enables the panel before its
            // parameters are read.
            this.cbDispenserCode.comBox.ItemsSource = netConfigureConvert.cfgDevice;
            this.cbDispenserCode.comBox.SelectedIndex = netConfigureConvert.ConfigureDeviceIndex;


            // The parameter editors and the bucket-types button are gathered into one list for
            // BasicController.TransferColor; numPosCount is not among them.
            List<Control> yellowControls = new List<Control>();
            yellowControls.Add(btnSetBucketTypes);
            yellowControls.Add(numMotorDelay);
            yellowControls.Add(numCleanInterval);
            yellowControls.Add(numCleanMotorSpeed);
            yellowControls.Add(numBackFlowUpSpeed);
            yellowControls.Add(numBackFlowDownSpeed);
            yellowControls.Add(numBackFlowSteps);
            yellowControls.Add(numOpenValveSpeed);
            yellowControls.Add(numCloseValveSpeed);
            yellowControls.Add(numCloseValveDelay);
            yellowControls.Add(numGrailLowSpeed);
            yellowControls.Add(numGrailMiddleSpeed);
            yellowControls.Add(numGrailHighSpeed);
            yellowControls.Add(numGrailEmptyPosSpeed);
            yellowControls.Add(numGrailSpeedUpTime);
            yellowControls.Add(chkGrailReversal);
            yellowControls.Add(numReversalPos);
            yellowControls.Add(numStirTime);
            yellowControls.Add(numStirDuration);
            yellowControls.Add(numExhtAirTime);
            yellowControls.Add(numExhtAirInterval);
            yellowControls.Add(numMinTemp);
            yellowControls.Add(numAlarmTemp);
            yellowControls.Add(numMaxTemp);
            yellowControls.Add(numWaterCycleInterval);
            yellowControls.Add(numStirTime1);
            yellowControls.Add(numStirDuration1);
            yellowControls.Add(numNozzleType);
            yellowControls.Add(numOutpourPumpNum);
            yellowControls.Add(chkLaserLight);
            yellowControls.Add(chkLifting);
            yellowControls.Add(chkDisplayScreen);
            yellowControls.Add(chkDripBox);
            yellowControls.Add(numSwingGroupTimes);
            yellowControls.Add(chkMaxFirst);
            yellowControls.Add(numBackFlowType);
            yellowControls.Add(chkTempEnable);
            yellowControls.Add(chkShieldhumidor);
            yellowControls.Add(chkBase);
            yellowControls.Add(chkPunch);
            yellowControls.Add(chkShiftGear);
            yellowControls.Add(chkBackFlow);
            yellowControls.Add(numBackFlowInterval);
            yellowControls.Add(numCloseHumidorDelay);
            yellowControls.Add(numBeforeSuckBackDelay);
            yellowControls.Add(numSingleOutpourNumm);

            BasicController.TransferColor(yellowControls);
        }

        private void ucDeviceParam_Unloaded(object sender, RoutedEventArgs e)
        {
            // Saves netConfigureConvert, including the ConfigureDeviceIndex that each selection
            // change stores, when the control leaves the tree.
            netConfigureConvert.ReWriteXmlFile();
        }

        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Splits the sequence grid's height, less 20, into sixths for the five rows tl1 to tl4
            // and tl6; a grid 620 high gives rows of 100.
            double height = (SequenceGrid.ActualHeight - 20) / 6;
            tl1.Height = tl2.Height = tl3.Height = tl4.Height = tl6.Height = height;
        }
        private void WrapPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Gives four items per row in each wrap panel, all sized from WP1; a WP1 800 wide
            // gives items 200 wide.
            double width = WP1.ActualWidth / 4;
            WP1.ItemWidth = WP2.ItemWidth = WP3.ItemWidth = WP4.ItemWidth = WPOthers.ItemWidth = width;
        }

        private void driverparamscontroller_DriverInitConnected(object sender, ResultEventArgs e)
        {
            // A successful connect goes straight on to reading the parameters; a failed one does
            // nothing here.
            if (e.Success)
            {
                driverparamscontroller.ReadDriverParams();
            }
        }

        private void driverparamscontroller_ReadDriverParamsDone(object sender, ResultEventArgs e)
        {
            if (e.Success)
            {
                // Dispatcher.Invoke runs the update on the control's UI thread, which WPF controls
                // require, and the handler waits until it finishes.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    SetData();
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // On failure InitData resets the ranges and disables RootGrid before the
                    // message, whose text joins the read-error text with the text for the event's
                    // key.
                    InitData();
                    MessageBoxX.Show(LanguageHelper.helper.Get(SystemExceptionMessage.SystemReadError) +
                           LanguageHelper.helper.Get(e.LanguageKey));
                }));
            }
        }

        private void driverparamscontroller_WriteDriverParamsDone(object sender, ResultEventArgs e)
        {
                // The message is shown for success and failure alike; only e.LanguageKey tells
                // them apart.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBoxX.Show(LanguageHelper.helper.Get(e.LanguageKey));
                }));
        }

        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A negative index, meaning nothing is chosen or the list is empty, disables the whole
            // panel.
            if (this.cbDispenserCode.comBox.SelectedIndex < 0)
            {
                this.RootGrid.IsEnabled = false;
                return;
            }
            else
            {
                this.RootGrid.IsEnabled = true;
            }
            int value = this.cbDispenserCode.comBox.SelectedIndex;
            // The chosen index is stored in netConfigureConvert so that ReWriteXmlFile keeps it.
            netConfigureConvert.ConfigureDeviceIndex = value;

            // Before a successful read, posparamlist is null, so only the enabling and the stored
            // index take effect.
            if (posparamlist == null || postypeslist == null)
            {
                return;
            }

            string posStr = string.Empty;
            string modelStr = string.Empty;

            // The first position entry whose DeviceIndex equals the selected index gives the pump
            // model to look for.
            foreach (PumpParam s in posparamlist)
            {
                if (s.DeviceIndex == value)
                {
                    posStr = s.PosNum;
                    modelStr = s.PumpModel;
                    break;
                }
            }

            // The first pump type with that model supplies the grid rows. With no match, or an
            // empty modelStr, dgCanister keeps what it showed.
            foreach (PumpParam s in postypeslist)
            {
                if (s.PumpModel == modelStr)
                {
                    this.dgCanister.ItemsSource = s.PumpPositions;
                    break;
                }
            }
        }

        private void chkDefault_Click(object sender, RoutedEventArgs e)
        {
            // The driver parameters file sits under the shared path. Its DriverPath is set to the
            // shared path joined with DriverManager.DriverRelativePath and then written back.
            string path = netConfigureConvert.GetValue(NetPathNames.SharedPath) + NetPathNames.DataService + NetPathNames.DriverParamsXml;

            DriverParamsHelper helper = new DriverParamsHelper(path, "B1");
            helper.Read();

            helper.DriverParams.DriverPath = netConfigureConvert.GetValue(NetPathNames.SharedPath) + DriverManager.DriverRelativePath;
            helper.Write();
            MessageBoxX.Show(this.RootGrid, LanguageHelper.helper.Get(CommonKeys.CommonWriteSucceedKey), 2000, false, TooltipPopup.PopupImageType.Correct);
        }

        private void btnSetBucketTypes_Click(object sender, RoutedEventArgs e)
        {
            // The popup is owned by the application's main window and loads its data before
            // ShowDialog blocks until it closes.
            SetBucketTypesView _popupWindow = new SetBucketTypesView();
            _popupWindow.Owner = Application.Current.MainWindow;
            _popupWindow.ReadData();
            _popupWindow.ShowDialog();
            return;
        }

        private void btnPosTypes_Click(object sender, RoutedEventArgs e)
        {
            // The pump models of the device's pump types, as InitData fetched them.
            PosTypeSettingWindow postypewindow = new PosTypeSettingWindow(postypeslist);
            postypewindow.Owner = Window.GetWindow(this);
            postypewindow.ShowDialog();
        }

        private void btnPosSetting_Click(object sender, RoutedEventArgs e)
        {
            // The dispensing position on the turntable sets the fill offset (DCP) of the dispenser.
            AdvParms advparms = DCPCache.GetDriverConfig.AdvParms;
            AddPosSettingWindow poswindow = new AddPosSettingWindow(DCPCache.GetDriverConfig.Pumps.Count, advparms.DCP);
            poswindow.Owner = Window.GetWindow(this);
            // Only a true result from ShowDialog writes the new offset and saves DCPCache;
            // cancelling leaves DCP as it was.
            if (poswindow.ShowDialog() == true)
            {
                advparms.DCP = poswindow.FillOffset;
                DCPCache.Save();
            }
        }

        private void numMinTemp_LostFocus(object sender, RoutedEventArgs e)
        {
            double numMinTempValue = double.Parse(numMinTemp.txtboxnumberic.Text);
            double numMaxTempValue = double.Parse(numMaxTemp.txtboxnumberic.Text);
            // Keeps max above min: a min of 50 with a max of 40 makes the max 51.
            if (numMinTempValue >= numMaxTempValue)
            {
                numMaxTemp.numBox.Value = numMinTempValue + 1;
            }
        }

        private void numAlarmTemp_LostFocus(object sender, RoutedEventArgs e)
        {
            double numMinTempValue = double.Parse(numMinTemp.txtboxnumberic.Text);
            double numMaxTempValue = double.Parse(numMaxTemp.txtboxnumberic.Text);
            double numAlarmTempValue = double.Parse(numAlarmTemp.txtboxnumberic.Text);
            // An alarm value not strictly between min and max is moved to their midpoint; min 20,
            // max 60 and alarm 70 give 40.
            if (numAlarmTempValue >= numMaxTempValue || numAlarmTempValue <= numMinTempValue)
            {
                numAlarmTemp.numBox.Value = (numMinTempValue + numMaxTempValue) / 2;
            }
        }

        #region "Simult Events"
        /// <summary>
        /// The header boxes act on showposparams, so every position entry and each entry's nested
        /// positions change, not only the rows shown. Nothing happens until SetData has set
        /// dgCanister.Tag.
        /// </summary>
        private void cbCheckAll1_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                // Checking or clearing Enabled also resets blocking and backflow to 0.
                bool isCheck = (cbCheckAll1.IsChecked == true);
                foreach (PumpParam s in showposparams)
                {
                    s.Enabled = isCheck;
                    s.Blocking = 0;
                    s.BackFlow = 0;
                    s.PumpPositions.ForEach(p => { p.Enabled = isCheck; p.Blocking = 0; p.BackFlow = 0; });
                }
            }
        }
        private void cbCheckAll2_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                bool isCheck = (cbCheckAll2.IsChecked == true);
                foreach (PumpParam s in showposparams)
                {
                    // Setting blocking forces Enabled on, while clearing it leaves Enabled
                    // unchanged.
                    s.Blocking = isCheck ? 1 : 0;
                    s.Enabled = isCheck ? true : s.Enabled;
                    s.PumpPositions.ForEach(p => { p.Blocking = isCheck ? 1 : 0; p.Enabled = isCheck ? true : p.Enabled; });
                }
            }
        }
        private void cbCheckAll3_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                bool isCheck = (cbCheckAll3.IsChecked == true);
                int iBackFlow = isCheck ? 1 : 0;
                foreach (PumpParam s in showposparams)
                {
                    // Only backflow changes here; Enabled and blocking stay as they are.
                    s.BackFlow = iBackFlow;
                    s.PumpPositions.ForEach(p => p.BackFlow = iBackFlow);
                }
            }
        }
        private void cbCheckAll4_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                foreach (PumpParam s in showposparams)
                {
                    // The check state is ignored: each click sets both sequences to -1.
                    s.Sequence1 = -1;
                    s.Sequence2 = -1;
                    s.PumpPositions.ForEach(p => { p.Sequence1 = -1; p.Sequence2 = -1; });
                }
            }
        }

        /// <summary>
        /// Column check boxes change only the rows in dgCanister.Items, with the same rules as
        /// cbCheckAll1 to cbCheckAll3. OfType keeps PumpParam rows and leaves out any other item,
        /// such as a new-row placeholder, and ToList takes a copy before the loop.
        /// </summary>
        private void chkEnabled_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                CheckBox cb = (CheckBox)sender;
                bool isChecked = cb.IsChecked == true;
                dgCanister.Items.OfType<PumpParam>().ToList().ForEach(p =>
                {
                    p.Enabled = isChecked;
                    p.Blocking = 0;
                    p.BackFlow = 0;
                    p.PumpPositions.ForEach(s => { s.Enabled = isChecked; s.Blocking = 0; s.BackFlow = 0; });
                });
            }
        }
        private void chkBlockingStatus_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                CheckBox cb = (CheckBox)sender;
                bool isChecked = cb.IsChecked == true;
                dgCanister.Items.OfType<PumpParam>().ToList().ForEach(p =>
                {
                    p.Blocking = isChecked ? 1 : 0;
                    p.Enabled = isChecked ? true : p.Enabled;
                    p.PumpPositions.ForEach(s => { s.Blocking = isChecked ? 1 : 0; s.Enabled = isChecked ? true : s.Enabled; });
                });
            }
        }
        private void chkBackFlowStatus_Click(object sender, RoutedEventArgs e)
        {
            PumpParam pumpparam = (PumpParam)dgCanister.Tag;
            if (pumpparam != null)
            {
                CheckBox cb = (CheckBox)sender;
                bool isChecked = cb.IsChecked == true;
                dgCanister.Items.OfType<PumpParam>().ToList().ForEach(p =>
                {
                    p.BackFlow = isChecked ? 1 : 0;
                    p.PumpPositions.ForEach(s => s.BackFlow = isChecked ? 1 : 0);
                });
            }
        }
        #endregion

        private void InitData()
        {
            // Called on load and after a failed read; it disables RootGrid, which a selection
            // change or BindData enables again.
            this.RootGrid.IsEnabled = false;
            numMotorDelay.SetRange(0, 10000);

            numCleanInterval.SetRange(0, 100000);
            numCleanMotorSpeed.SetRange(40, 1000);
            numBackFlowUpSpeed.SetRange(40, 1000);
            numBackFlowDownSpeed.SetRange(40, 1000);
            numBackFlowSteps.SetRange(0, 100);

            numOpenValveSpeed.SetRange(40, 1000);
            numCloseValveSpeed.SetRange(40, 1000);
            // The (int) cast binds before the division, so an InitialValue of 301.7 gives a
            // maximum of 150.
            numCloseValveDelay.SetRange(0, (int)numCloseValveDelay.InitialValue / 2);

            numGrailLowSpeed.SetRange(10, 100);
            // The three speed ranges do not overlap: low is 10 to 100, middle 101 to 200 and high
            // 201 to 1000.
            numGrailMiddleSpeed.SetRange(101, 200);
            numGrailHighSpeed.SetRange(201, 1000);
            numGrailEmptyPosSpeed.SetRange(1, 1000);
            numGrailSpeedUpTime.SetRange(1, 1000);
            numReversalPos.SetRange(1, 50);

            numStirTime.SetRange(1, 10);
            numStirDuration.SetRange(1, 500);

            numExhtAirTime.SetRange(0, 65535);
            numExhtAirInterval.SetRange(0, 65535);
            numMinTemp.SetRange(15, 80);
            numAlarmTemp.SetRange(20, 75);
            numMaxTemp.SetRange(25, 85);

            numWaterCycleInterval.SetRange(0, 65535);

            numStirTime1.SetRange(0, 10);
            numStirDuration1.SetRange(0, 500);
            // These defaults, 3 and 15, are the same values SetData falls back to when the read
            // list is short.
            numStirTime1.numBox.Value = 3;
            numStirDuration1.numBox.Value = 15;

            numNozzleType.SetRange(0, 65535);
            numSingleOutpourNumm.SetRange(0, 1000);

            numOutpourPumpNum.SetRange(0, 100);
            numCloseHumidorDelay.SetRange(0, 1500);

            numBeforeSuckBackDelay.SetRange(0, 5000);

            numBackFlowInterval.SetRange(0, 65535);
            numPosCount.SetRange(1, 48);

            // These check editors take values up to 16; chkMaxFirst takes values up to 2 and
            // starts at 0.
            chkLaserLight.txtboxnumberic.Maximum = 16;
            chkLifting.txtboxnumberic.Maximum = 16;
            chkDripBox.txtboxnumberic.Maximum = 16;

            chkMaxFirst.txtboxnumberic.Maximum = 2;
            chkMaxFirst.txtboxnumberic.Text = "0";

            numBackFlowType.SetRange(0, 65535);

            chkTempEnable.txtboxnumberic.Maximum = 16;
            chkShieldhumidor.txtboxnumberic.Maximum = 16;
            chkBase.txtboxnumberic.Maximum = 16;
            chkPunch.txtboxnumberic.Maximum = 16;
            chkShiftGear.txtboxnumberic.Maximum = 16;
            chkBackFlow.txtboxnumberic.Maximum = 16;
            chkDisplayScreen.txtboxnumberic.Maximum = 16;

            // With no pump type info the method stops here, so the header tags are not set and
            // showposparams keeps its earlier value.
            postypeslist = DriverAdapter.Instance.GetPumpPositionsInfo();
            if (postypeslist == null)
            {
                return;
            }

            cbCheckAll1.Tag = CommonKeys.Position;
            cbCheckAll2.Tag = LanguageHelper.helper.Get(KeyText.Blocking);
            cbCheckAll3.Tag = LanguageHelper.helper.Get(KeyText.BackFlow);
            cbCheckAll4.Tag = LanguageHelper.helper.Get(KeyText.ClearPriority);

            showposparams = new List<PumpParam>();
        }

        private void BindData()
        {
            // Enables the panel and copies the controller's device list, selected index and driver
            // version into netConfigureConvert, which the unload handler later writes out.
            this.RootGrid.IsEnabled = true;
            netConfigureConvert.cfgDevice = driverparamscontroller.DispenserParams;
            netConfigureConvert.ConfigureDeviceIndex = driverparamscontroller.SelDeviceIndex;
            netConfigureConvert.ConfigureDriverVersion = DriverAdapter.DriverVersion;

            ObservableCollection<DriverParams> driverparams = driverparamscontroller.DispenserParams;

            this.cbDispenserCode.comBox.ItemsSource = driverparams;

            // At most one device may be IsChecked, as SingleOrDefault throws on two. With none
            // checked the first device is chosen, and with an empty list nothing is chosen.
            DriverParams s = driverparams.SingleOrDefault(p => p.IsChecked);

            if (s != null)
            {
                // Setting SelectedValue raises cbDispenserCode_SelectionChanged, which stores the
                // index again; SetData then sets dgCanister's rows itself.
                this.cbDispenserCode.comBox.SelectedValue = s;
            }
            else
            {
                if (driverparams.Count > 0)
                {
                    //默认选择第一个
                    this.cbDispenserCode.comBox.SelectedValue = driverparams[0];
                }
            }
        }

        private void SetSelectAll(List<PumpParam> pumpparams, bool flag, params int[] types)
        {
            // Each code in types sets its header box to flag, and the attribute of the last known
            // code wins, or PumpPosition if there is none. For example, types (0, 2) checks
            // cbCheckAll1 and cbCheckAll3 and raises change notices for BackFlow.
            PumpParam.Attribute sequenceAttri = PumpParam.Attribute.PumpPosition;
            foreach (var i in types)
            {
                switch (i)
                {
                    case 0:
                        cbCheckAll1.IsChecked = flag;
                        sequenceAttri = PumpParam.Attribute.Enabled;
                        break;
                    case 1:
                        cbCheckAll2.IsChecked = flag;
                        sequenceAttri = PumpParam.Attribute.Blocking;
                        break;
                    case 2:
                        cbCheckAll3.IsChecked = flag;
                        sequenceAttri = PumpParam.Attribute.BackFlow;
                        break;
                    case 3:
                        cbCheckAll4.IsChecked = flag;
                        sequenceAttri = PumpParam.Attribute.Sequence;
                        break;
                }
            }

            foreach (var s in pumpparams)
            {
                // Notices go to each nested position first and then to the entry itself.
                s.PumpPositions.ForEach(p => p.AllPropertyChanged(sequenceAttri));
                s.AllPropertyChanged(sequenceAttri);
            }
        }

        private void SetData()
        {
            // BindData runs first, so the device list and selection are in place before the
            // checked device's values are read.
            BindData();

            DriverParams driverparams = driverparamscontroller.DispenserParams.SingleOrDefault(p => p.IsChecked);
            if (driverparams == null)
            {
                return;
            }

            posparamlist = driverparams.PumpPosParam;

            numMotorDelay.numBox.Value = driverparams.WaterMotorDelay;

            // An empty misc list leaves every editor except the motor delay as InitData set it,
            // though posparamlist is already updated.
            if (driverparams.miscParams_sn.Count == 0)
            {
                return;
            }

            // Once the list holds any value, indexes 0 to 39 are read directly, so it must then
            // hold at least 40 entries.
            numCleanInterval.numBox.Value = driverparams.miscParams_sn[0];
            numCleanMotorSpeed.numBox.Value = driverparams.miscParams_sn[1];
            numBackFlowUpSpeed.numBox.Value = driverparams.miscParams_sn[2];
            numBackFlowDownSpeed.numBox.Value = driverparams.miscParams_sn[3];
            numBackFlowSteps.numBox.Value = driverparams.miscParams_sn[4];

            numOpenValveSpeed.numBox.Value = driverparams.miscParams_sn[5];
            numCloseValveSpeed.numBox.Value = driverparams.miscParams_sn[6];
            numCloseValveDelay.numBox.Value = driverparams.miscParams_sn[7];

            numGrailLowSpeed.numBox.Value = driverparams.miscParams_sn[8];
            numGrailMiddleSpeed.numBox.Value = driverparams.miscParams_sn[9];
            numGrailHighSpeed.numBox.Value = driverparams.miscParams_sn[10];
            numGrailEmptyPosSpeed.numBox.Value = driverparams.miscParams_sn[11];
            numGrailSpeedUpTime.numBox.Value = driverparams.miscParams_sn[12];

            numStirTime.numBox.Value = driverparams.miscParams_sn[13];
            numStirDuration.numBox.Value = driverparams.miscParams_sn[14];
            // numSwingGroupTimes is set again below, either from index 43 or to 10.
            numSwingGroupTimes.numBox.Value = driverparams.miscParams_sn[15];

            // The check editors show the text LanguageHelper gives for the device and the raw
            // value.
            chkLaserLight.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[16]);
            chkLifting.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[17]);
            chkDisplayScreen.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[18]);
            chkDripBox.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[19]);

            // Only a value of 1 is looked up against the device; every other value shows the text
            // under the key IndexGroup2 + 0.
            chkMaxFirst.txtboxnumberic.Text = driverparams.miscParams_sn[20] == 1 ? LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[20]) :
                LanguageHelper.helper.Get(IndexGroup.IndexGroup2 + 0);

            numBackFlowType.numBox.Value = driverparams.miscParams_sn[21];
            chkTempEnable.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[22]);

            numExhtAirTime.numBox.Value = driverparams.miscParams_sn[23];
            numExhtAirInterval.numBox.Value = driverparams.miscParams_sn[24];
            numMinTemp.numBox.Value = driverparams.miscParams_sn[25];
            numAlarmTemp.numBox.Value = driverparams.miscParams_sn[26];
            numMaxTemp.numBox.Value = driverparams.miscParams_sn[27];
            numWaterCycleInterval.numBox.Value = driverparams.miscParams_sn[28];

            numReversalPos.numBox.Value = driverparams.miscParams_sn[29];
            numOutpourPumpNum.numBox.Value = driverparams.miscParams_sn[30];

            chkShieldhumidor.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[31]);
            chkBase.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[32]);
            chkPunch.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[33]);
            chkShiftGear.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[34]);
            chkBackFlow.txtboxnumberic.Text = LanguageHelper.helper.Get(driverparams, driverparams.miscParams_sn[35]);

            numNozzleType.numBox.Value = driverparams.miscParams_sn[36];
            numSingleOutpourNumm.numBox.Value = driverparams.miscParams_sn[37];
            numCloseHumidorDelay.numBox.Value = driverparams.miscParams_sn[38];
            numBeforeSuckBackDelay.numBox.Value = driverparams.miscParams_sn[39];

            // Indexes 40 to 42 are optional, and each missing one falls back to 0, 3 or 15. A list
            // of 42 entries reads indexes 40 and 41 and gives a stir duration of 15.
            if (driverparams.miscParams_sn.Count > 40)
            {
                numBackFlowInterval.numBox.Value = driverparams.miscParams_sn[40];
                numStirTime1.numBox.Value = driverparams.miscParams_sn.Count > 41 ? driverparams.miscParams_sn[41] : 3;
                numStirDuration1.numBox.Value = driverparams.miscParams_sn.Count > 42 ? driverparams.miscParams_sn[42] : 15;

            }
            else
            {
                numBackFlowInterval.numBox.Value = 0;
                numStirTime1.numBox.Value = 3;
                numStirDuration1.numBox.Value = 15;
            }
            // Indexes 43 and 45 are read only when the list has more than 45 entries, and index 44
            // is not read here. A shorter list leaves numPosCount as it was.
            if (driverparams.miscParams_sn.Count > 45)
            {
                numSwingGroupTimes.numBox.Value = driverparams.miscParams_sn[43];

                numPosCount.numBox.Value = driverparams.miscParams_sn[45];
            }
            else
            {
                numSwingGroupTimes.numBox.Value = 10;
            }

            // Takes the first position; null if posparamlist is empty.
            PumpParam pumpparam = posparamlist.FirstOrDefault();

            if (pumpparam!=null)
            {
                // Both priority sequences of the first entry's positions are cleared to -1 before
                // they are shown.
                pumpparam.PumpPositions.ForEach(p => p.Sequence1 = -1);
                pumpparam.PumpPositions.ForEach(p => p.Sequence2 = -1);
            }

            // The check-all handlers test this Tag for null before they act.
            this.dgCanister.Tag = pumpparam;

            this.dgCanister.ItemsSource = pumpparam == null ? null : pumpparam.PumpPositions;

            showposparams = posparamlist;
        }

        private System.Nullable<bool> SetBooleant(bool value, bool hasvalue)
        {
            if (!hasvalue)
            {
                return null;
            }
            return value;
        }
    }
}
