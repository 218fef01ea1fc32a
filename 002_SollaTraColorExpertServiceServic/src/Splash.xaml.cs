/*
 * Runs the start-up splash and reports through Result whether the program goes on; App shuts down
 * when Result is false. InitData closes the window at once for Self and Slave runs. For other runs
 * it either waits on a background task for the master service's user data, or, when
 * AutoConnectionMasterService is set, starts this program's own service through a
 * ServiceStartController. That controller's InitProgress and ServiceInited events drive the rest.
 * After a start-up timeout the controller is disposed and Restart gets a retry, which takes a
 * named mutex, logs diagnostics, may rebuild the pump controller card settings from the tables,
 * and starts a new controller. On success the user, group and power lists are loaded into
 * ServiceContext and the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.DriverVersion;
using SollaTra.Common.Log;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using SollaTra.Common.Language;
using SollaTra.Common.CustomControls;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Service.Droplets;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    using Log = SollaTra.Common.Log.Log;

    /// <summary>
    /// Splash.xaml 的交互逻辑
    /// </summary>
    public partial class Splash : Window
    {
        /// <summary>
        /// The controller of the current start attempt. Each retry replaces it, so it always holds
        /// the newest controller.
        /// </summary>
        private ServiceStartController servicestart;
        /// <summary>
        /// The retry that the last start-up timeout put on Restart.
        /// </summary>
        private RoutedEventHandler restartretry;
        /// <summary>
        /// The file read when local user data are sent to the master service. If it does not exist,
        /// an empty serialized user list is sent instead.
        /// </summary>
        private string userdatapath = Environment.CurrentDirectory + @"\\Data\\Users.cfg";
        /// <summary>
        /// The assembly name given to AssemblyHelper; the processes it returns are listed in the
        /// diagnostic log after a timeout.
        /// </summary>
        private string dllassembly = @"SollaTra.ColorExpert.Camera.TDIPuls4K2K.dll";

        private bool _result = true;
        /// <summary>
        /// Read by App after ShowDialog: true opens the main window and false shuts the program
        /// down. It starts true, so the window closing without any handler setting it counts as
        /// success.
        /// </summary>
        public bool Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        public Splash()
        {
            InitializeComponent();
        }

        private void WindowSplash_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Splash_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Restart takes radius 2 on its left corners and copies Close's right corners. Close
            // then takes radius 2 on its right corners and copies Restart's left corners, which
            // are already updated. For example, if Close had radius 5 on every corner, Restart
            // becomes 2,5,5,2 and Close becomes 2,2,2,2.
            RestartBtn.CornerRadius = new CornerRadius(2, CloseBtn.CornerRadius.TopRight, CloseBtn.CornerRadius.BottomRight, 2);
            CloseBtn.CornerRadius = new CornerRadius(RestartBtn.CornerRadius.TopLeft, 2, 2, RestartBtn.CornerRadius.BottomLeft);
        }

        private void WindowSplash_Loaded(object sender, RoutedEventArgs e)
        {
            // The work starts on Loaded, so the window is already shown before the status text
            // begins to change.
            InitData();
        }

        /// <summary>
        /// Raised by the controller while it starts. When the retry's worker task calls Init, this
        /// handler runs off the UI thread, which is why every UI change goes through
        /// Dispatcher.Invoke. An error is split into a timeout and any other fault; no error means
        /// the service connected.
        /// </summary>
        private void servicestart_InitProgress(object sender, ResultEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Error))
            {
                // The error text is matched against the name of the TimeOut code, so any error
                // text that contains that name takes the retry path.
                if (!e.Error.Contains(ServiceResultCode.TimeOut.ToString()))
                {
                    //先关闭动态库
                    ((ServiceStartController)sender).Dispose();

                    // Invoke is synchronous, so this thread waits until the fault window is
                    // closed. If the user does not choose restart, the splash stays open.
                    Dispatcher.Invoke(new Action(delegate
                    {
                        //故障处理提示
                        var wpf = new FaultSolvingDetailsWindow(e.Error);
                        wpf.Owner = this;
                        wpf.ShowDialog();

                        //重启
                        if (wpf.IsRestart)
                        {
                            // Restart in the fault window ends the program, because App shuts down
                            // when Result is false.
                            Result = false;
                            this.Close();
                        }
                    }));
                }
                else
                {
                    //先关闭动态库
                    ((ServiceStartController)sender).Dispose();

                    Dispatcher.Invoke(new Action(delegate
                    {
                        state_text.Text = LanguageUtil.GetValue("InitializingApp");
                    }));

                    // The heading of the diagnostic log entry written by each retry.
                    string errortext = $"{LanguageUtil.GetValue("Connecting")}...";
                    // Captured by the retry closure, so its value carries over between clicks.
                    // While it is true, later retries skip the wait for the mutex. After a failed
                    // Init it holds the return value of the release call.
                    bool mutex = false;

                    // Built here but run only when Restart is clicked. Each run starts a new task,
                    // so the UI thread is never held by the mutex wait, the table reads or Init.
                    Action initaction = new Action(delegate
                        {
                            Task.Factory.StartNew(new Action(delegate
                            {
                                if (!mutex)
                                {
                                    // Repeats until MutexHelper reports that this process has
                                    // taken the named mutex.
                                    do
                                    {
                                        mutex = MutexHelper.Mutex(true, ServiceMutexApartName.SollatraColorExpertTVServiceMutex);
                                    } while (!mutex);
                                }

                                //先关闭动态库
                                ((ServiceStartController)sender).Dispose();

                                Dispatcher.Invoke(new Action(delegate
                                {
                                    state_text.Text = LanguageUtil.GetValue("InitializingApp");
                                }));

                                // Diagnostics are gathered only when PublicHelper.WriteLog returns
                                // true. The processes, the active TCP connections and the day's
                                // debug log are written together as one Debug entry.
                                if (PublicHelper.WriteLog())
                                {
                                    StringBuilder clsstr = new StringBuilder();
                                    clsstr.Append("\r\nprocessname\tProcessId\tThreadsCount\tPriorityClass\tStartTime\tPrivateMemorySize64\n");
                                    foreach (var processs in SollaTra.Common.Utility.AssemblyHelper.GetSameAssemblyProcesses(dllassembly))
                                    {
                                        try
                                        {
                                            // Reading PriorityClass or StartTime throws for a
                                            // process this user may not open. Such a process gets
                                            // a line with its name and a no-permission text
                                            // instead.
                                            clsstr.Append("\r" + processs.ProcessName + "\t" + processs.SessionId + "\t" + processs.Threads.Count + "\t" + processs.PriorityClass + "\t" + processs.StartTime + "\t" + processs.PrivateMemorySize64 + "\t" + "\n");
                                        }
                                        catch (Exception ex)
                                        {
                                            clsstr.Append("\r" + processs.ProcessName + "\t" + LanguageUtil.GetValue("NoPermissionToRead") + "\t" + "\n");
                                        }
                                    }

                                    clsstr.Append("ProcassName\tProcessId\tState\tLocalAddress\tRemoteAddress\n");
                                    var ipglopro = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
                                    if (ipglopro.GetActiveTcpConnections() != null)
                                    {
                                        foreach (var tcp in ipglopro.GetActiveTcpConnections())
                                        {
                                            // AssemblyHelper is given the local port number. When
                                            // it returns null, the name column is left empty.
                                            clsstr.Append("\r" + AssemblyHelper.GetSameAssemblyProcessById(tcp.LocalEndPoint.Port)?.ProcessName + "\t" + tcp.LocalEndPoint.Port + "\t" + tcp.State + "\t" +
                                    tcp.LocalEndPoint.Address + ":" + tcp.LocalEndPoint.Port + "\t" + tcp.RemoteEndPoint.Address + ":" + tcp.RemoteEndPoint.Port + "\n");
                                        }
                                    }

                                    // Appends the current day's log file, whose path is built from
                                    // the current month and day under DebugLogsPath. Nothing is
                                    // appended when that folder does not exist.
                                    clsstr.Append(!Directory.Exists(ServiceContext.DebugLogsPath) ? "" : IOHelper.ReadLogFile($@"{ServiceContext.DebugLogsPath}\\{DateTime.Now.ToString("yyyy-MM")}\\{DateTime.Now.ToString("yyyy-MM-dd")}.log"));
                                    Log.PrintSysLog("Process\t" + errortext + clsstr.ToString(), TraceErrorLevel.Debug);
                                }

                                // The card settings are rebuilt only when SoftType is 0 and no
                                // soft lock code is stored. Otherwise the retry goes straight to
                                // starting the service.
                                if (ServiceContext.ServiceSet.SoftType == 0)
                                {
                                    if (string.IsNullOrEmpty(ServiceContext.ServiceSet.SoftLockCode))
                                    {
                                        Log.PrintProcessLog(LanguageUtil.GetValue("SysInitStart"));

                                        Dispatcher.Invoke(new Action(delegate
                                        {
                                            state_text.Text = $"{LanguageUtil.GetValue(("SysInitStart"))}...";
                                            state_text.UpdateLayout();
                                        }));

                                        // Gathers one serialized card object per device name into
                                        // listOffsetTempMap, keyed by the port returned for that
                                        // device.
                                        RootPumpControllerCardTo_0 PumpControllerCardIo = new RootPumpControllerCardTo_0();
                                        List<string> devicenames = DropletsTableManager.GetAllDeviceNames();

                                        foreach (var item in devicenames)
                                        {
                                            RootPumpControllerCardTo_0 tmR = new RootPumpControllerCardTo_0();
                                            string deviceName = DevicePortTableManager.GetPort(item);
                                            List<RootPumpControllerCardTo_0.SubPump> ListSubPump = new List<RootPumpControllerCardTo_0.SubPump>();

                                            var deviceportlist = DevicePortTableManager.GetPortListByDeviceName(item);
                                            foreach (var thissubPump in deviceportlist)
                                            {

                                                // Null entries in the device's port list are
                                                // skipped.
                                                if (thissubPump != null)
                                                {
                                                    RootPumpControllerCardTo_0.SubPump SubPump = new RootPumpControllerCardTo_0.SubPump();
                                                    SubPump.pumpCfg = new PumpConfig();
                                                    SubPump.pumpCfg.listPumpHead = new List<PumpHeadConfig>();
                                                    // An empty model text maps to PumpModels.None. Any
                                                    // other text must parse as a PumpModels value, or
                                                    // Enum.Parse throws.
                                                    SubPump.pumpCfg.pumpModel = string.IsNullOrEmpty(thissubPump.PumpModel) ? PumpModels.None : (PumpModels)Enum.Parse(typeof(PumpModels), thissubPump.PumpModel);
                                                    PumpGraphTable pumpinfo = PumpGraphTableManager.GetPumpGraph(thissubPump.PumpName);

                                                    // Without a pump graph row for this pump name, the
                                                    // speeds, pump type and head list keep their
                                                    // defaults. Only the model and the image devices are
                                                    // filled.
                                                    if (pumpinfo != null)
                                                    {
                                                        SubPump.pumpCfg.fPumpMinSpeed = pumpinfo.MinSpeed;
                                                        SubPump.pumpCfg.fPumpMaxSpeed = pumpinfo.MaxSpeed;
                                                        SubPump.pumpCfg.fDefaultSpeed = pumpinfo.DefaultSpeed;
                                                        SubPump.pumpCfg.pumpType = pumpinfo.PumpType;
                                                        SubPump.pumpCfg.fPumpLineMax = pumpinfo.PumpLineMax;
                                                        SubPump.pumpCfg.fDefaultCleanUpSpeed = pumpinfo.DefaultCleanUpSpeed;
                                                        SubPump.pumpCfg.uiPumpH = pumpinfo.UiPumpH;
                                                        SubPump.pumpCfg.iPumpPulseEquivalent = pumpinfo.IPumpPulseEquivalent;
                                                        SubPump.pumpCfg.fRevisionVol = pumpinfo.RevisionVol;
                                                        SubPump.pumpCfg.iPumpConfigMaxSpeed = pumpinfo.IPumpConfigMaxSpeed;

                                                        var listHeadInfocfg = PumpHeadTableManager.GetPumpHeadConfigsByPumpName(thissubPump.PumpName);
                                                        if (listHeadInfocfg != null)
                                                        {
                                                            foreach (var itemcfg in listHeadInfocfg)
                                                            {
                                                                PumpHeadConfig headconfig = new PumpHeadConfig();
                                                                headconfig.fPortion = itemcfg.Portion;
                                                                headconfig.iPort = itemcfg.IPort;
                                                                headconfig.pumpHeadModel = itemcfg.PumpHeadModel;
                                                                headconfig.pumpKind = (ePumpKinds)itemcfg.PumpKind;
                                                                SubPump.pumpCfg.listPumpHead.Add(headconfig);
                                                            }
                                                        }
                                                    }


                                                    List<ImageDevice> lisDeviceId = new List<ImageDevice>();


                                                    // The image devices are looked up by the sub pump's
                                                    // port name; a null result leaves the list empty.
                                                    var devicelist = ImagerDeviceInfoTableManager.GetDeviceInfosByPortName(thissubPump.PortName);
                                                    if (devicelist != null)
                                                    {
                                                        foreach (var device in devicelist)
                                                        {
                                                            ImageDevice imageDevice = new ImageDevice();
                                                            // Convert.ToByte throws for any value outside 0 to
                                                            // 255.
                                                            imageDevice.pageNumber = Convert.ToByte(device.PageNumber);
                                                            imageDevice.xCount = Convert.ToByte(device.XCount);
                                                            imageDevice.yCount = Convert.ToByte(device.YCount);
                                                            lisDeviceId.Add(imageDevice);
                                                        }

                                                    }
                                                    SubPump.lisDeviceId = lisDeviceId;

                                                    ListSubPump.Add(SubPump);
                                                }
                                            }
                                            tmR.deviceList = ListSubPump;
                                            // Each device's card object is stored as JSON, keyed
                                            // by the port looked up for the device name.
                                            PumpControllerCardIo.listOffsetTempMap.Add(deviceName, JsonConvert.SerializeRootPumpControllerCardTo_0(tmR));
                                        }

                                        // Without a droplets config row, nothing is copied into
                                        // the stored pump config and nothing is saved.
                                        var config = DropletsTableManager.GetConfig();
                                        if (config != null)
                                        {
                                            PumpControllerCardIo.pumpValveCtrlMode = (ePumpValveCtrlMode)config.iPumpValveCtrlMode;
                                            PumpControllerCardIo.canType = config.iCanteenType;
                                            PumpControllerCardIo.valveDelay = config.fValveDelay;

                                            // The base droplet values are never set by this code, so
                                            // the new card object takes them from the stored
                                            // config and the stored values are kept.
                                            PumpControllerCardIo.iBaseDropletRevisionVol = ConfigTableManager.PumpConfigSet.PumpControllerCardIo.iBaseDropletRevisionVol;
                                            PumpControllerCardIo.iBaseMaxDroplet = ConfigTableManager.PumpConfigSet.PumpControllerCardIo.iBaseMaxDroplet;
                                            // Of the new card object's values, only the valve
                                            // control mode, can type and valve delay are written
                                            // into the stored pump config before it is saved.
                                            ConfigTableManager.PumpConfigSet.PumpControllerCardIo.pumpValveCtrlMode = PumpControllerCardIo.pumpValveCtrlMode;
                                            ConfigTableManager.PumpConfigSet.PumpControllerCardIo.canType = PumpControllerCardIo.canType;
                                            ConfigTableManager.PumpConfigSet.PumpControllerCardIo.valveDelay = PumpControllerCardIo.valveDelay;
                                            ConfigTableManager.SaveConfig(ConfigTableManager.PumpConfigSet);
                                        }
                                        // The soft lock settings are first reset, then filled from
                                        // the stored soft lock row when one exists.
                                        ConfigTableManager.SoftLockConfigSet.Initializer();
                                        var lockconfig = SoftLockCfgTableManager.GetSoftLock();
                                        if (lockconfig != null)
                                        {
                                            ConfigTableManager.SoftLockConfigSet.SoftType = lockconfig.SoftType;
                                            ConfigTableManager.SoftLockConfigSet.SoftLockCode = lockconfig.SoftLockCode;
                                        }
                                        Log.PrintProcessLog(LanguageUtil.GetValue("SysInitEnd"));

                                        Dispatcher.Invoke(new Action(delegate
                                        {
                                            state_text.Text = $"{LanguageUtil.GetValue("SysInitEnd")}...";
                                            state_text.UpdateLayout();
                                        }));
                                    }
                                }



                                Log.PrintProcessLog(LanguageUtil.GetValue("ServiceStart"));

                                Dispatcher.Invoke(new Action(delegate
                                {
                                    state_text.Text = $"{LanguageUtil.GetValue("ServiceStart")}...";
                                    state_text.UpdateLayout();
                                }));


                                // A new controller for this retry, built after the card settings
                                // may have been saved. It therefore receives the pump config set
                                // that was just updated.
                                servicestart = new ServiceStartController(ServiceContext.ServiceConfigSet,
                                    ConfigTableManager.PumpConfigSet,
                                    ConfigTableManager.CntBasicConfigSet,
                                    ConfigTableManager.CollimatorConfigSet,
                                    ConfigTableManager.CameraConfigSet,
                                    null,
                                    null,
                                     ConfigTableManager.ConnectorConfigSet);

                                // The same two handlers as the first start, so a new timeout or
                                // fault on this retry is handled the same way.
                                servicestart.InitProgress += new EventHandler<ResultEventArgs>(servicestart_InitProgress);

                                servicestart.ServiceInited += new EventHandler<ResultEventArgs>(servicestart_ServiceInited);

                                // Init's return value chooses the status text and the log line. On
                                // false the named mutex is released, so the next retry waits for
                                // it again.
                                if (servicestart.Init())
                                {
                                    Dispatcher.Invoke(new Action(delegate
                                    {
                                        state_text.Text = $"{LanguageUtil.GetValue("ServiceStart")}...{LanguageUtil.GetValue("Successfully")}!";
                                        state_text.UpdateLayout();
                                    }));

                                    Log.PrintProcessLog(LanguageUtil.GetValue("ServiceStartSuccessfully"));
                                }
                                else
                                {
                                    mutex = MutexHelper.Mutex(false, ServiceMutexApartName.SollatraColorExpertTVServiceMutex);

                                    Dispatcher.Invoke(new Action(delegate
                                    {
                                        state_text.Text = $"{LanguageUtil.GetValue("ServiceStart")}...{LanguageUtil.GetValue("Failed")}!";
                                        state_text.UpdateLayout();
                                    }));

                                    Log.PrintProcessLog(LanguageUtil.GetValue("ServiceStartFailed"));
                                }
                            }));
                        });

                    // After a timeout Restart retries the start instead of closing the window. Each
                    // timeout's retry replaces the one before, so one click runs one retry.
                    RestartBtn.Click -= RestartBtn_Click;
                    RestartBtn.Click -= restartretry;
                    restartretry = (a, b) =>
                    {
                        if (initaction != null)
                            initaction();
                    };
                    RestartBtn.Click += restartretry;
                    // Each timeout adds one more Close handler. Every one of them sets Result to
                    // false and closes the window.
                    CloseBtn.Click += (a, b) =>
                    {
                        Result = false;
                        this.Close();
                    };
                }
            }
            else
            {
                // No error: the service connected, so the user, group and power lists are loaded
                // into ServiceContext. UserPowerAnalysis reads them later.
                ServiceContext.UserInfos = UsersDataTableManager.GetUserInfos();
                ServiceContext.UserGroupInfos = UserGroupTableManager.SelectAll();
                ServiceContext.UserPowerInfos = UserPowerTableManager.SelectAll();
                Dispatcher.Invoke(new Action(delegate
                {
                    state_text.Text = LanguageUtil.GetValue("ServiceConnectSuccessfully");
                    state_text.UpdateLayout();
                }));
                Log.PrintSysLog(LanguageUtil.GetValue("ServiceConnectSuccessfully"), TraceErrorLevel.Debug);
                // Result is still true, so App goes on to open the main window.
                Dispatcher.Invoke(new Action(delegate { this.Close(); }));
            }
        }

        /// <summary>
        /// An error shows the Failed status and chooses which buttons appear. The controller's
        /// handlers are then removed and the controller is disposed. Success loads the user data
        /// and closes the window, the same as a connection reported by InitProgress.
        /// </summary>
        private void servicestart_ServiceInited(object sender, ResultEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Error))
            {
                Dispatcher.Invoke(new Action(delegate
                {
                    state_text.Text = $"{LanguageUtil.GetValue("ServiceStart")}...{LanguageUtil.GetValue("Failed")}!";
                    state_text.UpdateLayout();
                    // The codes are matched by name inside the error text, and Down is checked
                    // first. For example, a text holding both Down and PumpConfigIsNull shows
                    // Restart. A text naming only a missing config shows only Close, and any other
                    // error shows both buttons.
                    if (e.Error.Contains(ServiceResultCode.Down.ToString()))
                    {
                        RestartBtn.Visibility = Visibility.Visible;
                        CloseBtn.Visibility = Visibility.Visible;
                    }
                    else if (e.Error.Contains(ServiceResultCode.ServiceConfigIsNull.ToString())
                        || e.Error.Contains(ServiceResultCode.PumpConfigIsNull.ToString())
                        || e.Error.Contains(ServiceResultCode.CntBasicConfigIsNull.ToString())
                        || e.Error.Contains(ServiceResultCode.CollimatorConfigIsNull.ToString())
                        || e.Error.Contains(ServiceResultCode.CameraConfigIsNull.ToString()))
                    {
                        RestartBtn.Visibility = Visibility.Hidden;
                        CloseBtn.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RestartBtn.Visibility = Visibility.Visible;
                        CloseBtn.Visibility = Visibility.Visible;
                    }
                }));

                ((ServiceStartController)sender).InitProgress -= new EventHandler<ResultEventArgs>(servicestart_InitProgress);

                ((ServiceStartController)sender).ServiceInited -= new EventHandler<ResultEventArgs>(servicestart_ServiceInited);

                ((ServiceStartController)sender).Dispose();
            }
            else
            {
                ServiceContext.UserInfos = UsersDataTableManager.GetUserInfos();
                ServiceContext.UserGroupInfos = UserGroupTableManager.SelectAll();
                ServiceContext.UserPowerInfos = UserPowerTableManager.SelectAll();
                Dispatcher.Invoke(new Action(delegate
                {
                    state_text.Text = LanguageUtil.GetValue("ServiceConnectSuccessfully");
                    state_text.UpdateLayout();
                }));
                Log.PrintSysLog(LanguageUtil.GetValue("ServiceConnectSuccessfully"), TraceErrorLevel.Debug);
                Dispatcher.Invoke(new Action(delegate { this.Close(); }));
            }
        }

        private void RestartBtn_Click(object sender, RoutedEventArgs e)
        {
            // When no timeout retry is attached, Restart simply ends the program with Result
            // false.
            Result = false;
            this.Close();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            this.Close();
        }

        private void InitData()
        {
            // CurrentVersion is called once for each part; the text reads
            // Major.Minor.Compilation.SVNNumber.
            version_text.Text = $"{VersionParam.CurrentVersion().Major}.{VersionParam.CurrentVersion().Minor}.{VersionParam.CurrentVersion().Compilation}.{VersionParam.CurrentVersion().SVNNumber}";
            state_text.Text = LanguageUtil.GetValue("Connecting");
            // Self and Slave runs close at once with Result true. Other run types wait for user
            // data from the master service, or start their own service when it connects by itself.
            if (ServiceContext.RunType == ServiceRunType.Self)
            {
                // Self runs fill the pump name list from the pump graph table before the window
                // closes.
                ServiceContext.PumpSpeedList = PumpGraphTableManager.SelectPumpType().Select(x => x.PumpName).ToList();
            }
            if (ServiceContext.RunType == ServiceRunType.Self || ServiceContext.RunType == ServiceRunType.Slave)
            {
                Result = true;
                this.Close();
            }
            else
            {
                // Runs on a worker task and loops until one of two exits. Either the master
                // service's user data arrive, in which case the window closes with Result true, or
                // the time runs out and a Failed status is shown.
                Action initaction = () =>
                {
                    Task.Factory.StartNew(new Action(delegate
                    {
                        DateTime dt = DateTime.Now;
                        while (true)
                        {
                            // As long as none of the three lists has come back as a notification,
                            // the request carrying the local users, groups and powers is broadcast
                            // again on every pass.
                            if (string.IsNullOrEmpty(MsgNotifyManage.GetMsg<string>(NotifyType.UserList)) &&
                                string.IsNullOrEmpty(MsgNotifyManage.GetMsg<string>(NotifyType.UserGroupList)) &&
                                string.IsNullOrEmpty(MsgNotifyManage.GetMsg<string>(NotifyType.UserPowerList)))
                            {
                                ServiceContext.ServiceConnector.BroadcastEvent(Event.Request, (UsersDataTableManager.GetDesUserData(File.Exists(userdatapath) ? IOHelper.ReadText(userdatapath) : JsonConvert.SerializeUserList(new List<User>())), UserGroupTableManager.SelectAll(), UserPowerTableManager.SelectAll()));
                            }
                            // Once all three ServiceContext lists are non-null, the same data are
                            // sent through the service proxy and the splash closes with Result
                            // true.
                            if (!(ServiceContext.UserInfos is null) &&
                                !(ServiceContext.UserGroupInfos is null) &&
                                !(ServiceContext.UserPowerInfos is null))
                            {
                                ServiceContext.ServiceProxy.DistrRequest(Event.Request, (UsersDataTableManager.GetDesUserData(File.Exists(userdatapath) ? IOHelper.ReadText(userdatapath) : JsonConvert.SerializeUserList(new List<User>())), UserGroupTableManager.SelectAll(), UserPowerTableManager.SelectAll()));
                                Result = true;
                                Dispatcher.Invoke(new Action(delegate
                                {
                                    this.Close();
                                }));
                                break;
                            }
                            // After 30 seconds without the lists, the loop waits 5 more seconds,
                            // shows Connecting...Failed and ends. The window stays open, and
                            // Result is still true.
                            if (dt.AddSeconds(30) < DateTime.Now)
                            {
                                dt = DateTime.Now;
                                while (true)
                                {
                                    if (DateTime.Now >= dt.AddSeconds(5))
                                    {
                                        break;
                                    }
                                }
                                Dispatcher.Invoke(new Action(delegate
                                {
                                    state_text.Text = string.Format("{0}...{1}", LanguageUtil.GetValue("Connecting"), LanguageUtil.GetValue("Failed"));
                                }));
                                break;
                            }
                        }
                    }));
                };

                // Convert.ToBoolean reads a null value as false and throws on any text other than
                // true or false.
                if (!Convert.ToBoolean(ConfigHelper.GetAppConfig("AutoConnectionMasterService")))
                {
                    initaction();
                }
                else
                {
                    // The master service connects by itself: this program's own service is started here.
                    servicestart = new ServiceStartController(ServiceContext.ServiceConfigSet, ConfigTableManager.PumpConfigSet, ConfigTableManager.CntBasicConfigSet,
                        ConfigTableManager.CollimatorConfigSet, ConfigTableManager.CameraConfigSet, null, null, ConfigTableManager.ConnectorConfigSet);
                    servicestart.InitProgress += new EventHandler<ResultEventArgs>(servicestart_InitProgress);
                    servicestart.ServiceInited += new EventHandler<ResultEventArgs>(servicestart_ServiceInited);
                    // Init's return value is not checked here; the outcome arrives through the two
                    // events.
                    servicestart.Init();
                }
            }
        }

        private bool CheckProcessesIsExist(string processesname)
        {
            bool result = false;

            foreach (var item in Process.GetProcesses())
            {
                if (item.ProcessName == $"{DropletsBoardAssemblyName.SollatraDropletsBoard}" ||
                    item.ProcessName == $"{LuaAssemblyFileName.SollatraLua64}")
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the names of running processes that match any of the five ColorExpert program
        /// names. A name appears once for each matching process.
        /// </summary>
        private List<string> GetMutexSofts()
        {
            List<string> result = new List<string>();
            foreach (var item in Process.GetProcesses())
            {
                if (item.ProcessName == $"{ColorExpertAppName.ColorExpertService}" ||
                    item.ProcessName == $"{ColorExpertAppName.ColorExpertMonitor}" ||
                    item.ProcessName == $"{ColorExpertAppName.ColorExpertProgram}" ||
                    item.ProcessName == $"{ColorExpertAppName.ColorExpertAdmin}" ||
                    item.ProcessName == $"{ColorExpertAppName.ColorExpert}")
                {
                    result.Add(item.ProcessName);
                }
            }

            return result;
        }
    }
}
