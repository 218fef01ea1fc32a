/*
 * Implements a WPF debug panel for one dispenser. It loads four configuration sets, creates a
 * DriverDebugController, subscribes to its three events, and sends one CommandType per button
 * click through ExecAction. CanisterSetChanged fills the dispenser combo and the numeric fields
 * from the controller's VMixer and rebuilds one button per canister. The first time it runs, it
 * also starts a background thread that compares queued canister snapshots against the last one and
 * patches changed buttons on the UI thread. Most action buttons set wizardflag before sending.
 * DriverJobDone or DriverInitConnected clears it and returns focus to the issuing button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Threading;

using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility.Log;

using DriverObj = SollaTra.ColorExpert.Driver.Model;
using DriverConfig = SollaTra.ColorExpert.Driver.Config;
using LK = SollaTra.Common.Language.LanguageResourceKeys;
using DriverLogLevel = SollaTra.ColorExpert.Driver.Model.SerialPortLogLevel;
using SollaTra.Common.Language;
using SerialPortCommand = SollaTra.ColorExpert.Driver.Model.SerialPortCommand;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;
using SollaTra.Common.CustomControls;


namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// DispenserDebug.xaml 的交互逻辑
    /// </summary>
    public partial class DispenserDebug : UserControl
    {
        static object lockobj = new object();

        /// <summary>
        /// Created in InitData when the control loads; every handler and button sends through it.
        /// It is null until then, so Unloaded checks it, while the other handlers assume Loaded has
        /// already run.
        /// </summary>
        private DriverDebugController driverdebugcontroller = null;
        /// <summary>
        /// Marks a command as in progress. Most action buttons set it before sending. It is cleared
        /// when InitializeRotary connects or when one of the actions listed in DriverJobDone
        /// succeeds. While it is true, picking another dispenser in the combo does not reach the
        /// controller.
        /// </summary>
        private bool wizardflag = false;
        /// <summary>
        /// Records whether DispenserInfo.IsNormal was true after the last InitializeRotary
        /// connection.
        /// </summary>
        private bool initflag = false;
        /// <summary>
        /// Stays false until the first CanisterSetChanged that has colorants, which builds the
        /// queue and starts the worker. It keeps that setup from running twice, and WriteQueue and
        /// ThreadAction loop only while it is true.
        /// </summary>
        private bool queueflag = false;

        /// <summary>
        /// True only for the moment WriteQueue is enqueuing; CheckQueue then returns false, so the
        /// worker waits 10 ms instead of dequeuing.
        /// </summary>
        private bool newstate = false;
        /// <summary>
        /// Baseline snapshot of the visible canister bars that the worker diffs each queued
        /// snapshot against; it is replaced after every processed snapshot.
        /// </summary>
        private ObservableCollection<CanBarInfo> caniserocset;
        /// <summary>
        /// Snapshots waiting for the worker; WriteQueue holds it to at most six entries.
        /// </summary>
        private Queue<IEnumerable<CanBarInfo>> cachetaskqueue;
        /// <summary>
        /// Runs ThreadAction as a background thread, so it does not keep the process alive on exit.
        /// </summary>
        private Thread cachethread = null;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DispenserDebug()
        {
            // Builds the XAML-declared controls used by the handlers; no data or controller exists
            // until Loaded calls InitData.
            InitializeComponent();
        }

        #endregion

        #region 事件

        #region ucDispenserDebug事件

        /// <summary>
        /// 窗口加载时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucDispenserDebug_Loaded(object sender, RoutedEventArgs e)
        {
            // 初始化数据
            this.InitData();
        }

        /// <summary>
        /// Ends the worker thread and detaches the three controller handlers, so later controller
        /// events no longer reach this control.
        /// </summary>
        private void ucDispenserDebug_Unloaded(object sender, RoutedEventArgs e)
        {
            if (cachethread != null)
            {
                cachethread.Abort();
            }
            // The controller exists only if InitData ran on Loaded.
            if (this.driverdebugcontroller != null)
            {
                this.driverdebugcontroller.CanisterSetChanged -= driverdebugcontroller_CanisterSetChanged;
                this.driverdebugcontroller.DriverInitConnected -= driverdebugcontroller_DriverInitConnected;
                this.driverdebugcontroller.DriverJobDone -= driverdebugcontroller_DriverJobDone;
            }
        }

        #endregion

        #region cbDispenserCode事件

        /// <summary>
        /// Forwards the chosen dispenser code to the controller, which can reload its dispenser
        /// data; the checks below decide when nothing is sent.
        /// </summary>
        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing selected means there is no code to send.
            if (this.cbDispenserCode.SelectedValue == null)
            {
                return;
            }

            // Re-selecting the code that is already active with a valid index would only reload
            // the same dispenser, so it is ignored.
            if (this.cbDispenserCode.SelectedValue.Equals(this.driverdebugcontroller.DispenserCode)
                    && this.cbDispenserCode.SelectedIndex != -1)
            {
                return;
            }

            // While a command is in progress the switch is dropped, although the combo keeps
            // showing the new selection.
            if (!this.wizardflag)
            {
                this.driverdebugcontroller.DispenserCode = (string)this.cbDispenserCode.SelectedValue;
            }
        }

        #endregion

        #region driverdebugcontroller事件

        /// <summary>
        /// 调色器参数发生变化时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void driverdebugcontroller_CanisterSetChanged(object sender, EventArgs e)
        {
            // The controller can raise this from any thread. The call is marshalled synchronously
            // to the UI thread and then returns, so the body runs once, on the UI thread only.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action(() => this.driverdebugcontroller_CanisterSetChanged(sender, e)));
                return;
            }

            // The selection handler is detached while ItemsSource and SelectedValue are set, so
            // this programmatic selection is not written back into DispenserCode; it is registered
            // again at the end of the method.
            this.cbDispenserCode.UnRegistEventNoCascade(ComboBox.SelectionChangedEvent,
                this.cbDispenserCode_SelectionChanged);

            // 将各参数信息提取到界面中
            this.cbDispenserCode.ItemsSource = ((VMixer)this.driverdebugcontroller.DispenserInfo).MixCodes;
            // Shows the controller's current code as selected among the mixer's codes.
            this.cbDispenserCode.SelectedValue = this.driverdebugcontroller.DispenserCode;
            // Copies the mixer's stir, exhaust, round, pump-volume and outside-canister settings
            // into the editable fields through MemValue.
            this.numStirMin.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).TimeStirMinute;
            this.numExhaustWindMin.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).TimeExhaustWindMinute;
            this.numExhaustTimes.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).TimesExhaust;
            this.numRoundCount.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).TimeRoundsForAgitation;
            this.numVolume.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).VolumeSuctionPump;
            this.chkCanOutside.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).IsCanisterOutside;

            // 用调色器转速度转为界面上使用的匝数
            this.numUpSpeed.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepAntiClockSpeed;
            // Speeds are shown unchanged; anticlockwise goes to the up field and clockwise to the
            // down field.
            this.numDownSpeed.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepClockSpeed;
            // 用调色器转匝数为界面上使用的匝数
            this.numUpStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepAntiClockCount / 100;
            // Step counts are shown in hundreds, for example 2500 becomes 25. The ascend and
            // descend handlers multiply by 100 again before sending.
            this.numDownStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepClockCount / 100;

            // 调色器如果有可用的油桶信息，调色器信息界面上包含油桶信息buttons
            if (((VMixer)this.driverdebugcontroller.DispenserInfo).Colorants != null
                    && ((VMixer)this.driverdebugcontroller.DispenserInfo).Colorants.Any())
            {
                // One button per canister: its CommandParameter holds the colorant, its Tag the barrel state.
                VMixerConfig mixconfig = GlobalParam.Instance.MixerDbManage.GetMixerConfigSingle(this.driverdebugcontroller.DispenserCode);
                // The list is rebuilt from scratch on every change, so earlier buttons and their
                // tags are discarded.
                this.lbColorantBarrels.Items.Clear();
                // Each canister gets a ColorantInfo, stored as the button's CommandParameter, and
                // a CanBarInfo, stored as its Tag. BarrelNumber is the 1-based position taken from
                // the running item count: the first canister gets 1, the second 2.
                foreach (CanisterConfig can in ((VMixer)this.driverdebugcontroller.DispenserInfo).Colorants)
                {
                    ColorantInfo colorant = new ColorantInfo { Canister = can, Opened = can.Opened, AlarmExcretaBucket = can.AlarmExcretaBucket };
                    // BindInfo is the mixer's bind entry whose CanisterCode matches this canister,
                    // or null when none matches.
                    CanBarInfo bar = new CanBarInfo { BarrelNumber = this.lbColorantBarrels.Items.Count + 1, CanisterInfo = colorant, Opened = can.Opened, AlarmExcretaBucket = can.AlarmExcretaBucket,
                        BindInfo = mixconfig.BindInfo.Find(b => b.CanisterCode == can.Code) };
                    // Parent points at the bar itself, so ThreadAction can find this button by
                    // comparing its Tag with the Parent of a snapshot entry.
                    bar.Parent = bar;
                    this.lbColorantBarrels.Items.Add(new Button { Content = can.Code, CommandParameter = colorant, Tag = bar });
                }
                // Second pass: decorates each new button from its colorant and canister data.
                foreach (var button in this.lbColorantBarrels.Items.Cast<Button>())
                {
                    Button bu = button;
                    // 获得油桶信息
                    ColorantInfo info = (ColorantInfo)bu.CommandParameter;

                    // A button without a colorant gets the display background and is collapsed.
                    if (info != null)
                    {
                        // Removes every keyed value before refilling, so no key keeps a value from
                        // an earlier setting.
                        bu.DelValue("Motor");
                        bu.DelValue("Drive");
                        bu.DelValue("Position");
                        bu.DelValue("Valve");
                        bu.DelValue("ValveDrive");
                        bu.DelValue("StepMotor");
                        bu.DelValue("Status");
                        bu.DelValue("Error");
                        bu.DelValue("Content");
                        bu.DelValue("Time");
                        bu.DelValue("NCurrent");
                        bu.DelValue("Celsius");
                        bu.DelValue("InstallExcretaBucket");


                        // A button with no canister is collapsed, which also drops it from the
                        // snapshots and from the add-canister check, since both take only visible
                        // buttons.
                        if (info.Canister != null)
                        {
                            bu.SetValue("Position", info.Canister.Code);
                            bu.SetValue("Motor", info.Canister.MotorRotator.Code);
                            bu.SetValue("Drive", info.Canister.DriveRotator.Code);
                            bu.SetValue("Valve", info.Canister.ValveRotator.Code);
                            bu.SetValue("ValveDrive", info.Canister.ValveDriveRotator.Code);
                            bu.SetValue("StepMotor", info.Canister.ElevatorRotator.Code);

                            bu.SetValue("InstallExcretaBucket", info.Canister.InstallExcretaBucket);

                            bu.Visibility = Visibility.Visible;

                            // Cabinets and ordinary canisters use different background resources.
                            if (info.Canister.IsCabinet)
                            {
                                bu.Background = this.FindResource("cabinetButton1Background") as Brush;
                            }
                            else
                            {
                                bu.Background = this.FindResource("canisterButton1Background") as Brush;
                            }
                        }
                        else
                        {
                            bu.Visibility = Visibility.Collapsed;
                        }

                        // 设置盖子的状态
                        bu.SetValue("Lid", info.Opened);
                        // 设置沥液桶状态
                        bu.SetValue("AlarmExcretaBucket", info.AlarmExcretaBucket);
                        // 设置转速和圈数
                        bu.SetValue("Speed", "MIN SPEED");
                        // The placeholders remain when the canister's speed or step is zero or
                        // less.
                        bu.SetValue("Step", "MIN STEP");
                        int speed = 0;
                        int step = 0;

                        if (info.Canister != null)
                        {
                            speed = info.Canister.MotorRotator.RotatorStepSpeed;
                            // The motor step count is shown in hundreds, rounded half to even by
                            // Math.Round: 1250 gives 12.5, which rounds to 12, and 1350 gives
                            // 13.5, which rounds to 14.
                            step = (int)Math.Round(info.Canister.MotorRotator.RotatorStepCount * 0.01);
                        }

                        // Only positive values replace the placeholders.
                        if (speed > 0)
                        {
                            bu.SetValue("Speed", speed);
                        }

                        if (step > 0)
                        {
                            bu.SetValue("Step", step);
                        }
                    }
                    else
                    {
                        bu.Background = this.FindResource("displayButton1Background") as Brush;
                        bu.Visibility = Visibility.Collapsed;
                    }
                }

                // Runs only on the first populated change; later changes only rebuild the buttons.
                if (!queueflag)
                {
                    // The baseline must exist before the worker starts, because ThreadAction
                    // compares every dequeued snapshot with it element by element.
                    InitCanBarSet();
                    this.cachetaskqueue = new Queue<IEnumerable<CanBarInfo>>();
                    queueflag = true;
                    // Seeds the queue with a second cloned snapshot of the visible bars. The queue
                    // has to be created and queueflag set first, because WriteQueue enqueues into
                    // it and loops only while the flag is true.
                    WriteQueue(this.lbColorantBarrels.Items.Cast<Button>().Where(x => x.Visibility == Visibility.Visible).Select(x => ((ICloneable)x.Tag).Clone()).ToList().Cast<CanBarInfo>());
                    cachethread = new Thread(ThreadAction);
                    cachethread.IsBackground = true;
                    cachethread.Start();
                }
            }

            // Reattaches the selection handler that was removed at the top of the method.
            this.cbDispenserCode.RegistEventNoCascade(ComboBox.SelectionChangedEvent,
                this.cbDispenserCode_SelectionChanged, new SelectionChangedEventHandler(cbDispenserCode_SelectionChanged));
        }

        /// <summary>
        /// 调色器初始化后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void driverdebugcontroller_DriverInitConnected(object sender, ResultEventArgs e)
        {
            // Marshals to the UI thread synchronously, then returns, as the other controller
            // handlers do.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action(() => this.driverdebugcontroller_DriverInitConnected(sender, e)));
                return;
            }

            // Only the InitializeRotary result matters here: it ends the in-progress state and
            // records whether the dispenser reports normal.
            if (e != null && e.DriverAction.Equals(CommandType.InitializeRotary))
            {
                if (wizardflag)
                {
                    wizardflag = false;
                }

                if (driverdebugcontroller.DispenserInfo.IsNormal)
                    initflag = true;
                else
                    initflag = false;
            }
        }

        /// <summary>
        /// 调色器单个动作执行后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void driverdebugcontroller_DriverJobDone(object sender, ResultEventArgs e)
        {
            // Marshals to the UI thread synchronously, so the focus and field updates below run on
            // the UI thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action(() => this.driverdebugcontroller_DriverJobDone(sender, e)));
                return;
            }

            // A null or failed result leaves wizardflag, the focus and the step fields as they
            // are.
            if (e != null && e.ExResult.Success)
            {
                // A success of one of these actions ends the in-progress state, so the combo can
                // switch dispensers again.
                if (e.DriverAction.Equals(CommandType.StartRotaryColoring)
                    || e.DriverAction.Equals(CommandType.RotatorStepMotoReverse)
                    || e.DriverAction.Equals(CommandType.CanisterTurnRotator)
                    || e.DriverAction.Equals(CommandType.CanisterTurnRotatorContinual)
                    || e.DriverAction.Equals(CommandType.RotatorValveReverse)
                    || e.DriverAction.Equals(CommandType.RotatorValveOpenClose)
                    || e.DriverAction.Equals(CommandType.CanisterLongRun)
                    || e.DriverAction.Equals(CommandType.ResetFluxValues)
                    || e.DriverAction.Equals(CommandType.RotatorValveOpenClose)
                    || e.DriverAction.Equals(CommandType.StopExhaustAir)
                    || e.DriverAction.Equals(CommandType.CanisterTurnRotator)
                    || e.DriverAction.Equals(CommandType.RotatorStepMotorProductionReset)
                    || e.DriverAction.Equals(CommandType.CanisterTurnRotatorContinual))
                {
                    if (wizardflag)
                    {
                        wizardflag = false;
                    }
                }

                // Moves focus back to the button that issued the completed command.
                switch (e.DriverAction)
                {
                    case CommandType.StartRotaryColoring:
                    case CommandType.ResetFluxValues:
                        this.btnInitDispenser.Focus();
                        break;
                    case CommandType.RotatorStepMotoPositiveBottomInit:
                        // After a stepper-motor initialization the up-step field is refreshed from
                        // the controller's updated anticlockwise count, in hundreds.
                        this.numUpStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepAntiClockCount / 100;
                        this.btnInitializeStepMoto.Focus();
                        break;
                    case CommandType.InitializeValveSwitch:
                        this.btnInitializeValve.Focus();
                        break;
                    case CommandType.RotatorStepMotorProductionReset:
                        // After a lift reset the down-step field is refreshed from the clockwise
                        // count, in hundreds.
                        this.numDownStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepClockCount / 100;
                        this.btnInitializeGrail.Focus();
                        break;
                    case CommandType.RotatorStepMotoReverse:
                        // Ascending moves the anticlockwise count, so the up field is refreshed.
                        this.numUpStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepAntiClockCount / 100;
                        this.btnStepMotorAscend.Focus();
                        break;
                    case CommandType.RotatorStepMotoPositiveRotation:
                        // Descending moves the clockwise count, so the down field is refreshed.
                        this.numDownStep.MemValue = ((VMixer)this.driverdebugcontroller.DispenserInfo).ElevatorStepMotor.RotatorStepClockCount / 100;
                        this.btnStepMotorDescend.Focus();
                        break;
                    case CommandType.RotatorValveOpenClose:
                        this.btnOpenValve.Focus();
                        break;
                    case CommandType.RotatorValveReverse:
                        this.btnCloseValve.Focus();
                        break;
                    case CommandType.CanisterTurnRotator:
                        this.btnCanisterToPosition.Focus();
                        break;
                    case CommandType.CanisterTurnRotatorContinual:
                        this.btnGrailCircumrotate.Focus();
                        break;
                    case CommandType.AgitationStart:
                        this.btnStartArgitation.Focus();
                        break;
                    case CommandType.AgitationStop:
                        this.btnStopAgitation.Focus();
                        break;
                    case CommandType.StartExhaustAir:
                        this.btnStartExhWind.Focus();
                        break;
                    case CommandType.StopExhaustAir:
                        this.btnStopExhWind.Focus();
                        break;
                    case CommandType.OutPour:
                        this.btnOutpour.Focus();
                        break;
                    case CommandType.Exhaust:
                        this.btnExhaustAir.Focus();
                        break;
                    case CommandType.BackFlow:
                        this.btnBackFlow.Focus();
                        break;
                    case CommandType.PressBarrel:
                        this.btnPruge.Focus();
                        break;
                    case CommandType.PressAllBarrel:
                        this.btnPrugeAll.Focus();
                        break;
                    case CommandType.Wash:
                        this.btnClean.Focus();
                        break;
                    case CommandType.CanisterLongRun:
                        this.btnOpenHumidor.Focus();
                        break;
                }
            }
        }

        #endregion

        #region btn事件

        /// <summary>
        /// 初始化调色器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitDispenser_Click(object sender, RoutedEventArgs e)
        {

            // Unlike most action buttons, initialization does not set wizardflag.
            this.btnInitDispenser.Focus();

            // 发送调色信息并且得到返回
            this.driverdebugcontroller.ExecAction(CommandType.StartRotaryColoring);
        }

        /// <summary>
        /// 增加油桶
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddColor_Click(object sender, RoutedEventArgs e)
        {
            // The candidate canisters come from GetColorantWithout on the current mixer.
            var cabinets = ((VMixer)this.driverdebugcontroller.DispenserInfo).GetColorantWithout();

            // The visible buttons' bars. The query is deferred, so it is evaluated again for every
            // candidate tested below.
            IEnumerable<CanBarInfo> caniserocs = this.lbColorantBarrels.Items.Cast<Button>()
                .Where(x => x.Visibility == Visibility.Visible)
                .Select(x => (CanBarInfo)x.Tag);

            // Keeps the candidates whose code no visible bar already has and that are not
            // cabinets.
            var cabinetwithout = cabinets.Where(x => !caniserocs.Any(y => y.CanisterInfo.Code == x.Code) && x.IsCabinet == false);

            // With no candidates left, a message is shown and no dialog opens.
            if (!cabinetwithout.Any())
            {
                CanBox.Show(Tools.GetMessageResources(LK.LG0195));
                return;
            }

            // A tool window sized to its content and capped at 550 px high hosts the picker.
            var dialog = new Window();
            dialog.Title = Tools.GetMessageResources(LK.LG4786);
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.MaxHeight = 550;
            dialog.WindowStyle = WindowStyle.ToolWindow;

            var child = new ucNewCabinet();
            // The picker is 50 px narrower and 200 px shorter than this control.
            child.SetSize(this.ucDispenserDebug.ActualWidth - 50, this.ucDispenserDebug.ActualHeight - 200);
            child.Source = cabinetwithout;
            dialog.Content = child;

            // Reloads all four configuration sets before the dialog, so the lookups after it read
            // the files' current content.
            GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
            GlobalParam.Instance.ExcretaBucketDbManage.LoadOnlyExcretaBucketConfig(CommonMethod.TintPath);
            GlobalParam.Instance.PositionDbManage.LoadOnlyPositionConfig(CommonMethod.TintPath);
            GlobalParam.Instance.MixerDbManage.LoadOnlyMixerConfig(CommonMethod.TintPath);

            // True only when the picker closes with DialogResult true; any other close leaves the
            // configuration untouched.
            if ((bool)dialog.ShowDialog())
            {
                // Mixer configuration for the code now active in the controller.
                VMixerConfig mixconfig = (VMixerConfig)GlobalParam.Instance.MixerDbManage.Find(x => x.Code == driverdebugcontroller.DispenserCode);
                // For each picked canister, a cloned config is added to the mixer and a bind entry
                // is built from the stored values.
                foreach (var can in child.SelectCanisters)
                {
                    var Canisters = GlobalParam.Instance.CanisterDbManage.Find(x => x.Code == can.Code);
                    mixconfig.CanisterInfo.Add(Canisters.Clone() as CanisterConfig);
                    // CabinetIndex and CameraIndex take the count after the add, so with three
                    // canisters already bound the new one gets 4. Code uses int.Parse, which
                    // throws FormatException for a non-numeric canister code.
                    CanisterBindState state = new CanisterBindState
                    {
                        MixCode = mixconfig.Code,
                        CanisterCode = Canisters.Code,
                        CabinetIndex = mixconfig.CanisterInfo.Count,
                        CameraIndex = mixconfig.CanisterInfo.Count,
                        Code = int.Parse(Canisters.Code),
                        MotorCode = Canisters.MotorRotatorCode,
                        MotorRotatorStepCounts = Canisters.MotorRotatorStepCounts,
                        MotorRotatorStepSpeed = Canisters.MotorRotatorStepSpeed,
                        DriveCode = Canisters.DriveRotatorCode,
                        DriveRotatorStepCounts = Canisters.DriveRotatorStepCounts,
                        DriveRotatorStepSpeed = Canisters.DriveRotatorStepSpeed,
                        ValveCode = Canisters.ValveRotatorCode,
                        ValveRotatorStepCounts = Canisters.ValveRotatorStepCounts,
                        ValveRotatorStepSpeed = Canisters.ValveRotatorStepSpeed,
                        StepMotorCode = Canisters.ElevatorRotatorCode,
                        StepRotatorStepCounts = Canisters.ElevatorRotatorStepCounts,
                        StepRotatorStepSpeed = Canisters.ElevatorRotatorStepSpeed,
                        IsCabinet = Canisters.IsCabinet,
                        IsOpen = Canisters.Opened,
                        Volume = Canisters.InitTinterOut,
                        IsExcretaBucket = Canisters.AlarmExcretaBucket,
                        IsInstallExcretaBucket =  Canisters.InstallExcretaBucket
                    };
                    mixconfig.BindInfo.Add(state);
                }
                // The mixer file is saved before the controller re-initializes its barrels.
                GlobalParam.Instance.MixerDbManage.SaveOnlyMixerConfig(CommonMethod.TintPath);
                driverdebugcontroller.StartInitBarrel();
            }
        }

        /// <summary>
        /// 启动调色机运动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbColorantBarrels_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click with no selected button shows a message and stops.
            if (this.lbColorantBarrels.SelectedItem == null)
            {
                CanBox.Show(Tools.GetMessageResources(LK.LG0401));
                return;
            }

            // The selected button's bar supplies the canister code that is looked up in the stored
            // canister configs.
            var barInfo = (CanBarInfo)((Button)this.lbColorantBarrels.SelectedItem).Tag;
            var canConfig = GlobalParam.Instance.CanisterDbManage.Find(x => x.Code == barInfo.CanisterInfo.Code);
            var mixerConfig = GlobalParam.Instance.MixerDbManage.GetMixerConfigSingle(this.driverdebugcontroller.DispenserCode);



            var dialog = new Window();
            dialog.Title = Tools.GetMessageResources(LK.LG4771);
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.MaxHeight = 550;
            dialog.WindowStyle = WindowStyle.ToolWindow;

            var child = new ucUpdateCabinet();
            child.SetSize() ;
            child.DispenserCode = this.driverdebugcontroller.DispenserCode;
            // The dialog receives a clone of the stored canister config, the mixer's rotation
            // value and this bar's bind entry, which is null when the bar had none.
            child.Config = canConfig.Clone() as CanisterConfig;
            child.RotationSpin = mixerConfig.RotationSpin;
            child.BindInfo = barInfo.BindInfo;
            dialog.Content = child;

            if ((bool)dialog.ShowDialog())
            {
                // Bind info is reloaded before the dialog's bind entry is appended; then the mixer
                // file is saved and the barrels are re-initialized.
                mixerConfig.LoadBindInfo();
                mixerConfig.BindInfo.Add(child.SelectBindInfo);
                GlobalParam.Instance.MixerDbManage.SaveOnlyMixerConfig(CommonMethod.TintPath);

                driverdebugcontroller.StartInitBarrel();
            }
        }

        /// <summary>
        /// 限时搅拌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartArgitation_Click(object sender, RoutedEventArgs e)
        {
            // Marks a command as in progress, focuses the button and sends a command with no
            // parameters. Since AgitationStart is not in DriverJobDone's clearing list, only an
            // InitializeRotary connection or a listed action clears the flag afterwards.
            this.wizardflag = true;

            this.btnStartArgitation.Focus();

            // 发送搅拌信息并得到返回
            this.driverdebugcontroller.ExecAction(CommandType.AgitationStart);
        }

        /// <summary>
        /// 结束搅拌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStopAgitation_Click(object sender, RoutedEventArgs e)
        {
            // Stopping does not set wizardflag, so it does not block dispenser switching.
            this.btnStopAgitation.Focus();

            // 发送停止搅拌的指令
            this.driverdebugcontroller.ExecAction(CommandType.AgitationStop);
        }

        /// <summary>
        /// 限时排气
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartExhWind_Click(object sender, RoutedEventArgs e)
        {
            // Marks a command as in progress; a successful StopExhaustAir result clears it, while
            // StartExhaustAir is not in the clearing list.
            this.wizardflag = true;

            this.btnStartExhWind.Focus();

            // 发送排气指令
            this.driverdebugcontroller.ExecAction(CommandType.StartExhaustAir);
        }

        /// <summary>
        /// 停止排气
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStopExhWind_Click(object sender, RoutedEventArgs e)
        {
            this.btnStopExhWind.Focus();

            // 发送停止排气指令
            this.driverdebugcontroller.ExecAction(CommandType.StopExhaustAir);
        }

        /// <summary>
        /// 沥液
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutpour_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern of flag, focus and parameterless command; DriverJobDone later focuses
            // this button again when OutPour succeeds.
            this.wizardflag = true;

            this.btnOutpour.Focus();

            // 发送沥液指令
            this.driverdebugcontroller.ExecAction(CommandType.OutPour);
        }

        /// <summary>
        /// 排气
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExhaustAir_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with the Exhaust command.
            this.wizardflag = true;

            this.btnExhaustAir.Focus();

            // 发送排气指令
            this.driverdebugcontroller.ExecAction(CommandType.Exhaust);
        }

        /// <summary>
        /// 反吸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackFlow_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with the BackFlow command.
            this.wizardflag = true;

            this.btnBackFlow.Focus();

            // 发送反吸指令
            this.driverdebugcontroller.ExecAction(CommandType.BackFlow);
        }

        /// <summary>
        /// 挤压油桶
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPruge_Click(object sender, RoutedEventArgs e)
        {
            // Presses a single barrel with the controller's own parameters; btnPressBarrel sends
            // explicit ones instead.
            this.wizardflag = true;

            this.btnPruge.Focus();
            this.driverdebugcontroller.ExecAction(CommandType.PressBarrel);
        }

        /// <summary>
        /// 挤压所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrugeAll_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with PressAllBarrel.
            this.wizardflag = true;

            this.btnPrugeAll.Focus();
            this.driverdebugcontroller.ExecAction(CommandType.PressAllBarrel);
        }

        /// <summary>
        /// 清洗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClean_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with Wash.
            this.wizardflag = true;

            this.btnClean.Focus();
            this.driverdebugcontroller.ExecAction(CommandType.Wash);
        }

        /// <summary>
        /// 开调色柜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenHumidor_Click(object sender, RoutedEventArgs e)
        {
            // CanisterLongRun is in DriverJobDone's clearing list, so its success clears the flag.
            this.wizardflag = true;

            this.btnOpenHumidor.Focus();

            // 发送开门指令
            this.driverdebugcontroller.ExecAction(CommandType.CanisterLongRun);
        }

        /// <summary>
        /// 挤压油桶按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPressBarrel_Click(object sender, RoutedEventArgs e)
        {
            // Asks for canister code, outpour time, exhaust time and round count, pre-filled with
            // 1, 120, 180 and 3. On confirm it sends them as four strings in that order, and does
            // not set wizardflag.
            var paramlist = new List<string>();

            var alert = new MessageBoxWindow();
            alert.Width = 300;
            alert.Height = 100;
            alert.Message = Tools.GetMessageResources(LK.LG1199);
            alert.SetResource("DialogInputBoxControl");

            // The input control is created by SetResource and read back through UC; the cast
            // assumes that resource builds a DialogInputBoxControl.
            var inputBoxChoose = (DialogInputBoxControl)alert.UC;

            inputBoxChoose.LabelName1 = Tools.GetMessageResources(LK.LG1200);
            inputBoxChoose.LabelName2 = Tools.GetMessageResources(LK.LG1201);
            inputBoxChoose.LabelName3 = Tools.GetMessageResources(LK.LG1202);
            inputBoxChoose.LabelName4 = Tools.GetMessageResources(LK.LG1203);

            inputBoxChoose.CaniserCode = "1";
            inputBoxChoose.OutpourTime = 120;
            inputBoxChoose.ExhaustTime = 180;
            inputBoxChoose.RoundTimes = 3;

            if ((bool)alert.ShowDialog())
            {
                this.btnPressBarrel.Focus();
                paramlist.Add(inputBoxChoose.CaniserCode);
                paramlist.Add(inputBoxChoose.OutpourTime.ToString());
                paramlist.Add(inputBoxChoose.ExhaustTime.ToString());
                paramlist.Add(inputBoxChoose.RoundTimes.ToString());

                this.driverdebugcontroller.ExecAction(CommandType.PressBarrelWithParam, paramlist);
            }
        }

        /// <summary>
        /// 松开油桶按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoosenBucket_Click(object sender, RoutedEventArgs e)
        {
            // Same dialog and parameter order as the press dialog, but sends
            // LoosenBarrelWithParam.
            var paramlist = new List<string>();

            var alert = new MessageBoxWindow();
            alert.Width = 300;
            alert.Height = 100;
            alert.Message = Tools.GetMessageResources(LK.LG1199);
            alert.SetResource("DialogInputBoxControl");

            var inputBoxChoose = (DialogInputBoxControl)alert.UC;

            inputBoxChoose.LabelName1 = Tools.GetMessageResources(LK.LG1200);
            inputBoxChoose.LabelName2 = Tools.GetMessageResources(LK.LG1201);
            inputBoxChoose.LabelName3 = Tools.GetMessageResources(LK.LG1202);
            inputBoxChoose.LabelName4 = Tools.GetMessageResources(LK.LG1203);

            inputBoxChoose.CaniserCode = "1";
            inputBoxChoose.OutpourTime = 120;
            inputBoxChoose.ExhaustTime = 180;
            inputBoxChoose.RoundTimes = 3;

            if ((bool)alert.ShowDialog())
            {
                this.btnLoosenBucket.Focus();
                paramlist.Add(inputBoxChoose.CaniserCode);
                paramlist.Add(inputBoxChoose.OutpourTime.ToString());
                paramlist.Add(inputBoxChoose.ExhaustTime.ToString());
                paramlist.Add(inputBoxChoose.RoundTimes.ToString());

                this.driverdebugcontroller.ExecAction(CommandType.LoosenBarrelWithParam, paramlist);
            }
        }

        /// <summary>
        /// 自动搅拌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTurnRound_Click(object sender, RoutedEventArgs e)
        {
            // Sends AgitationRotation without setting wizardflag; DriverJobDone has no focus case
            // for it.
            this.btnTurnRound.Focus();

            // 发送自动搅拌指令
            this.driverdebugcontroller.ExecAction(CommandType.AgitationRotation);
        }

        /// <summary>
        /// 进入电机调零模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitializeStepMoto_Click(object sender, RoutedEventArgs e)
        {
            // When this succeeds, DriverJobDone refreshes the up-step field from the controller.
            this.wizardflag = true;

            this.btnInitializeStepMoto.Focus();

            // 发送初始化步进电机指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorStepMotoPositiveBottomInit);
        }

        /// <summary>
        /// 打开电控阀到初始状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitializeValve_Click(object sender, RoutedEventArgs e)
        {
            // InitializeValveSwitch is not in the clearing list; DriverJobDone only returns focus
            // here.
            this.wizardflag = true;

            this.btnInitializeValve.Focus();
            this.driverdebugcontroller.ExecAction(CommandType.InitializeValveSwitch);
        }

        /// <summary>
        /// 复位升降装置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitializeGrail_Click(object sender, RoutedEventArgs e)
        {
            // Its success both clears wizardflag and refreshes the down-step field.
            this.wizardflag = true;

            this.btnInitializeGrail.Focus();

            // 发送初始化升降装置指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorStepMotorProductionReset);
        }

        /// <summary>
        /// 步进电机上升
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStepMotorAscend_Click(object sender, RoutedEventArgs e)
        {
            // Parameters are speed first, then the step count converted back from hundreds.
            var paramlist = new List<string>();

            this.wizardflag = true;

            this.btnStepMotorAscend.Focus();

            // 设置速度
            paramlist.Add(((int)this.numUpSpeed.MemValue).ToString());
            // The speed is truncated to an integer, so 3.9 becomes 3. Steps are multiplied by 100
            // and rounded half away from zero, so 0.125 gives 12.5, which becomes 13.
            paramlist.Add(Math.Round((this.numUpStep.MemValue * 100), MidpointRounding.AwayFromZero).ToString());

            // 发送上升指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorStepMotoReverse, paramlist);
        }

        /// <summary>
        /// 步进电机下降
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStepMotorDescend_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors ascend, using the down fields and RotatorStepMotoPositiveRotation.
            var paramlist = new List<string>();

            this.wizardflag = true;

            this.btnStepMotorDescend.Focus();

            // 设置速度
            paramlist.Add(((int)this.numDownSpeed.MemValue).ToString());
            // The same conversion from hundreds as in ascend: a displayed 25 is sent as 2500.
            paramlist.Add(Math.Round((this.numDownStep.MemValue * 100), MidpointRounding.AwayFromZero).ToString());

            // 发送下降指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorStepMotoPositiveRotation, paramlist);
        }

        /// <summary>
        /// 电控阀打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenValve_Click(object sender, RoutedEventArgs e)
        {
            // RotatorValveOpenClose is in the clearing list, so its success clears the flag and
            // returns focus here.
            this.wizardflag = true;

            this.btnOpenValve.Focus();

            // 发送阀门控制指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorValveOpenClose);
        }

        /// <summary>
        /// 电控阀关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseValve_Click(object sender, RoutedEventArgs e)
        {
            // RotatorValveReverse success clears the flag and returns focus here.
            this.wizardflag = true;

            this.btnCloseValve.Focus();

            // 发送关闭阀门指令
            this.driverdebugcontroller.ExecAction(CommandType.RotatorValveReverse);
        }

        /// <summary>
        /// 将调色码对准升降装置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCanisterToPosition_Click(object sender, RoutedEventArgs e)
        {
            // Sends CanisterTurnRotator with two parameters, both "0".
            var paramlist = new List<string>();

            this.wizardflag = true;

            this.btnCanisterToPosition.Focus();

            paramlist.Add("0");
            paramlist.Add("0");
            // 发送将色码对准升降装置指令
            this.driverdebugcontroller.ExecAction(CommandType.CanisterTurnRotator, paramlist);
        }

        /// <summary>
        /// 保持转动到升降装置下方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGrailCircumrotate_Click(object sender, RoutedEventArgs e)
        {
            // CanisterTurnRotatorContinual success clears the flag and focuses this button again.
            this.wizardflag = true;

            this.btnGrailCircumrotate.Focus();

            // 发送将色码保持旋转指令
            this.driverdebugcontroller.ExecAction(CommandType.CanisterTurnRotatorContinual);
        }

        #endregion

        #endregion

        #region 方法

        #region InitData

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // 加载4个配置
            GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
            // All four sets are loaded from TintPath before the controller exists;
            // CanisterSetChanged later reads the mixer set through GetMixerConfigSingle.
            GlobalParam.Instance.ExcretaBucketDbManage.LoadOnlyExcretaBucketConfig(CommonMethod.TintPath);
            GlobalParam.Instance.PositionDbManage.LoadOnlyPositionConfig(CommonMethod.TintPath);
            GlobalParam.Instance.MixerDbManage.LoadOnlyMixerConfig(CommonMethod.TintPath);

            // Each load creates a new controller; Unloaded detaches the handlers from the previous
            // one.
            this.driverdebugcontroller = new DriverDebugController();

            // 初始化command
            this.driverdebugcontroller.InitCommand = new InitializeCommand(this.driverdebugcontroller);

            // Attaching the handlers before the code assignment below lets that assignment's
            // events reach this control.
            this.driverdebugcontroller.CanisterSetChanged += this.driverdebugcontroller_CanisterSetChanged;

            this.driverdebugcontroller.DriverInitConnected += this.driverdebugcontroller_DriverInitConnected;

            this.driverdebugcontroller.DriverJobDone += this.driverdebugcontroller_DriverJobDone;

            // 设置调色器参数 (after the handlers are attached, so that the page shows the mixer it loads)
            this.driverdebugcontroller.DispenserCode = GlobalParam.Instance.MixerDbManage.MixerConfig.Code;
        }

        #endregion

        /// <summary>
        /// Baseline for the worker: clones of the Tag bars of every visible button, in list order.
        /// </summary>
        private void InitCanBarSet()
        {
            caniserocset = new ObservableCollection<CanBarInfo>(this.lbColorantBarrels.Items.Cast<Button>()
                .Where(x => x.Visibility == Visibility.Visible)
                .Select(x => ((ICloneable)x.Tag).Clone()).ToList().Cast<CanBarInfo>());
        }

        /// <summary>
        /// Returns true unless WriteQueue is in the middle of an enqueue.
        /// </summary>
        private bool CheckQueue()
        {
            if (!this.newstate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Blocks while more than five snapshots are pending, checking every 100 ms, then enqueues
        /// with newstate raised. If queueflag is false it returns without enqueuing.
        /// </summary>
        private void WriteQueue(IEnumerable<CanBarInfo> canset)
        {
            while (queueflag)
            {
                // The check is more than five, so an entry still goes in when five are pending,
                // which makes six the maximum.
                if (cachetaskqueue.Count > 5)
                {
                    try
                    {
                        Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteDevLog("Thread.SleepException", ex);
                    }
                    continue;
                }
                newstate = true;
                this.cachetaskqueue.Enqueue(canset);
                newstate = false;
                break;
            }
        }

        /// <summary>
        /// Returns null when the queue is empty.
        /// </summary>
        private IEnumerable<CanBarInfo> ReadQueue()
        {
            return this.cachetaskqueue.Any() ? this.cachetaskqueue.Dequeue() : (IEnumerable<CanBarInfo>)null;
        }

        /// <summary>
        /// Worker loop that runs until queueflag is false. Each pass reads the pending count, then
        /// processes that many snapshots one at a time with a 10 ms pause between them. A snapshot
        /// entry that differs from the baseline at the same index is applied to its button on the
        /// UI thread.
        /// </summary>
        private void ThreadAction()
        {
            while (true)
            {
                if (!queueflag)
                {
                    break;
                }
                // The count is taken once, so snapshots enqueued during a pass wait for the next
                // outer iteration.
                int zcount = this.cachetaskqueue.Count;
                while (zcount > 0)
                {
                    // When the writer is mid-enqueue the loop sleeps 10 ms and retries, without
                    // consuming an entry or decrementing the count.
                    if (CheckQueue())
                    {
                        var canset = ReadQueue();
                        // Indexes run over the baseline's length, pairing the snapshot's i-th
                        // entry with the baseline's i-th.
                        for (int i = 0; i < caniserocset.Count; i++)
                        {
                            if (canset.ElementAt(i).Equals(caniserocset[i]))
                            {
                                continue;
                            }
                            // The lambda captures i; because Dispatcher.Invoke below waits for it
                            // to finish, i does not advance while it runs.
                            Action AreaDelegate = new Action(() =>
                            {
                                Button canbutton;
                                // Three cases. An entry that lost its canister collapses every
                                // button whose Tag equals its Parent. An entry whose baseline had
                                // no canister reveals the first such collapsed button. Otherwise
                                // the button whose Tag equals the baseline entry gets the new
                                // entry as its Tag.
                                if (canset.ElementAt(i).CanisterInfo == null)
                                {
                                    this.lbColorantBarrels.Items
                                    .Cast<Button>().Where(b => b.Tag.Equals(canset.ElementAt(i).Parent))
                                        .ToList()
                                        .ForEach(r => r.Visibility = Visibility.Collapsed);
                                    return;
                                }
                                else if (caniserocset[i].CanisterInfo == null)
                                {
                                    // First throws InvalidOperationException when no matching
                                    // collapsed button exists.
                                    canbutton = this.lbColorantBarrels.Items
                                        .Cast<Button>().Where(b => b.Tag.Equals(canset.ElementAt(i).Parent))
                                        .ToList()
                                        .First(r => r.Visibility == Visibility.Collapsed);
                                    canbutton.Visibility = Visibility.Visible;
                                    canbutton.Tag = canset.ElementAt(i);
                                    canbutton.Background = this.FindResource("canisterButton1Background") as Brush;
                                }
                                else
                                {
                                    // The button is located through its current Tag, which must
                                    // equal the baseline entry at the same index.
                                    canbutton = this.lbColorantBarrels.Items
                                        .Cast<Button>().Where(b => b.Tag.Equals(canset.ElementAt(i).Parent))
                                        .ToList()
                                        .First(r => r.Tag.Equals(caniserocset[i]));
                                    canbutton.Tag = canset.ElementAt(i);
                                }
                                // After the Tag is set, the button's keyed values are refreshed
                                // from the new entry's canister and motor codes.
                                var canCanisterInfo = canset.ElementAt(i).CanisterInfo.Canister;
                                    canbutton.SetValue("Position", canCanisterInfo.Code);
                                    canbutton.SetValue("Motor", canCanisterInfo.MotorRotator.Code);
                                    canbutton.SetValue("Drive", canCanisterInfo.DriveRotator.Code);
                                    canbutton.SetValue("Valve", canCanisterInfo.ValveRotator.Code);
                                    canbutton.SetValue("ValveDrive", canCanisterInfo.ValveDriveRotator.Code);
                                    canbutton.SetValue("StepMotor", canCanisterInfo.ElevatorRotator.Code);

                                    canbutton.SetValue("InstallExcretaBucket", canCanisterInfo.InstallExcretaBucket);
                                // 设置盖子的状态
                                canbutton.SetValue("Lid", canset.ElementAt(i).Opened);
                                // 设置沥液桶状态
                                canbutton.SetValue("AlarmExcretaBucket", canset.ElementAt(i).AlarmExcretaBucket);
                            });
                            // Runs synchronously on the list's dispatcher, so buttons are updated
                            // one entry at a time, in order.
                            this.lbColorantBarrels.Dispatcher.Invoke(AreaDelegate);
                        }
                        // This snapshot becomes the baseline, so the next one is diffed against
                        // it.
                        caniserocset = new ObservableCollection<CanBarInfo>(canset);
                        zcount--;
                    }

                    else
                    {
                        // The writer is busy; waits 10 ms and retries.
                        Thread.Sleep(10);
                        
                            continue;
                        
                    }

                    // Pauses 10 ms between snapshots.
                    try
                    {
                        Thread.Sleep(10);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteDevLog("Thread.SleepException", ex);
                    }
                }
            }
        }

        /// <summary>
        /// 按钮睡眠
        /// </summary>
        /// <param name="button">按钮info</param>
        /// <param name="sleeptime">睡眠时间</param>
        private void ButtonSleep(Button button, int sleeptime)
        {
            // Enables each action button only when the given button's Content equals a particular
            // resource key. Most buttons test the same key; some also accept a second key, and
            // Clean tests a different one.
            this.btnInitDispenser.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnAddColor.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnStartArgitation.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnStopAgitation.IsEnabled = button.Content.Equals(LK.LG0893) || button.Content.Equals(LK.LG0733);
            this.btnStartExhWind.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnStopExhWind.IsEnabled = button.Content.Equals(LK.LG0893) || button.Content.Equals(LK.LG0756);
            this.btnBackFlow.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnExhaustAir.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnPruge.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnPrugeAll.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnOutpour.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnClean.IsEnabled = button.Content.Equals(LK.LG0725);
            this.btnOpenHumidor.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnPressBarrel.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnLoosenBucket.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnTurnRound.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnInitializeStepMoto.IsEnabled = button.Content.Equals(LK.LG5595) || button.Content.Equals(LK.LG0893);
            this.btnInitializeValve.IsEnabled = button.Content.Equals(LK.LG5595) || button.Content.Equals(LK.LG0893);
            this.btnInitializeGrail.IsEnabled = button.Content.Equals(LK.LG5595) || button.Content.Equals(LK.LG0893);
            this.btnStepMotorAscend.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnStepMotorDescend.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnCanisterToPosition.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnOpenValve.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnCloseValve.IsEnabled = button.Content.Equals(LK.LG0893);
            this.btnGrailCircumrotate.IsEnabled = button.Content.Equals(LK.LG0893) || button.Content.Equals(LK.LG0379);

            // Convert.ToInt32 throws FormatException when Content is not numeric. For a value of 1
            // or more, all buttons are re-enabled after the delay.
            if (Convert.ToInt32(button.Content) >= 1)
            {
                var dtimer = new DispatcherTimer();
                // The interval is sleeptime milliseconds; for example, 1500 gives 1.5 s.
                dtimer.Interval = new TimeSpan(0, 0, 0, 0, sleeptime);
                dtimer.Tick += (s, e) =>
                {
                    this.btnInitDispenser.IsEnabled = true;
                    this.btnAddColor.IsEnabled = true;
                    this.btnStartArgitation.IsEnabled = true;
                    this.btnStopAgitation.IsEnabled = true;
                    this.btnStartExhWind.IsEnabled = true;
                    this.btnStopExhWind.IsEnabled = true;
                    this.btnBackFlow.IsEnabled = true;
                    this.btnExhaustAir.IsEnabled = true;
                    this.btnPruge.IsEnabled = true;
                    this.btnPrugeAll.IsEnabled = true;
                    this.btnOutpour.IsEnabled = true;
                    this.btnClean.IsEnabled = true;
                    this.btnOpenHumidor.IsEnabled = true;
                    this.btnPressBarrel.IsEnabled = true;
                    this.btnLoosenBucket.IsEnabled = true;
                    this.btnTurnRound.IsEnabled = true;
                    this.btnInitializeStepMoto.IsEnabled = true;
                    this.btnInitializeValve.IsEnabled = true;
                    this.btnInitializeGrail.IsEnabled = true;
                    this.btnStepMotorAscend.IsEnabled = true;
                    this.btnStepMotorDescend.IsEnabled = true;
                    this.btnCanisterToPosition.IsEnabled = true;
                    this.btnOpenValve.IsEnabled = true;
                    this.btnCloseValve.IsEnabled = true;
                    this.btnGrailCircumrotate.IsEnabled = true;
                    // Stopping in the first tick makes the timer fire only once.
                    dtimer.Stop();
                };

                dtimer.Start();
            }
        }

        #endregion
    }
}
