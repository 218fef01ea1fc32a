/*
 * Configures and tests a weighing scale through the shared CalibratorConfigController. A combo box
 * picks a scale config, five combo boxes set the serial port, and buttons open, close, zero and
 * read the device. Loaded calls KeepConfig, subscribes to NoticeInputWeight, fills the lists,
 * selects the remembered scale and calls SetData. SetData reloads currentscale from the controller
 * and ChangeData shows it, while TakeData writes the editors back into it before a save. Device
 * results arrive through controller callbacks or background tasks and are moved onto the UI thread
 * with Dispatcher.Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.CustomControls;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Language;
using CommonUtility = SollaTra.Common.Utility.Common;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    // 设备标定参数
    public partial class CalibrateDeviceParams : UserControl
    {
        /// <summary>
        /// Set from CalibratorConfigController.Instance in Loaded, so SaveConfig and ConfirmExit
        /// work only after the control has loaded outside the designer.
        /// </summary>
        private CalibratorConfigController calconfigcontroller;
        private ScaleConfig currentscale;   // 为了刷新页面，及时更新硬件设置，保存当前的标定设备

        // 初始硬件配置是否能打开设备
        private bool preopencanresult;

        public CalibrateDeviceParams()
        {
            InitializeComponent();
        }

        // 保存
        public bool SaveConfig()
        {
            // TakeData runs first so that the editors' values are in currentscale when the
            // controller saves.
            TakeData();
            calconfigcontroller.SaveConfig();
            return true;
        }

        // 退出
        public bool ConfirmExit()
        {
            // 保存设备
            calconfigcontroller.SaveConfig();
            // Unlike SaveConfig, this makes no TakeData call, so the save keeps only what
            // currentscale already holds. The value returned is the revert's result, not the
            // save's.
            return calconfigcontroller.RevertConfigFromBuffer();
        }

        private void ucCalibratorParams_Loaded(object sender, RoutedEventArgs e)
        {
            // In the designer nothing is set up, and calconfigcontroller stays null.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                preopencanresult = false;

                InitUserRight();

                // 初始化
                calconfigcontroller = CalibratorConfigController.Instance;
                // KeepConfig runs before any change made below, including the ChangeScale call for
                // the remembered scale.
                calconfigcontroller.KeepConfig();
                calconfigcontroller.NoticeInputWeight += new EventHandler<EventArgs>(calconfigcontroller_NoticeInputWeight);
                // The remembered scale is read before InitUI, whose first selection chooses none.
                var devices = calconfigcontroller.GetScaleConfigs();
                var lastscale = calconfigcontroller.GetLastScaleConfig();
                InitUI();
                // Without a remembered scale, no scale is made current and ChangeScale is not
                // called.
                if (lastscale == null)
                {
                    currentscale = null;
                }
                else
                {
                    foreach (var scale in devices)
                    {
                        // Configs are matched by device ID. If none matches, currentscale keeps
                        // its previous value, and that value is passed to ChangeScale.
                        if (lastscale.device.ID == scale.device.ID)
                        {
                            currentscale = scale;
                            break;
                        }
                    }
                    // The outcome of this first ChangeScale is kept in preopencanresult.
                    preopencanresult = calconfigcontroller.ChangeScale(currentscale, true);
                }

                SetData();
            }
        }

        private void ucCalibratorParams_Unloaded(object sender, RoutedEventArgs e)
        {
            // The controller is shared, so the handler is removed to stop its notices from
            // reaching this control. The field is null when Loaded ran in the designer, hence the
            // check.
            if (calconfigcontroller != null)
            {
                calconfigcontroller.NoticeInputWeight -= calconfigcontroller_NoticeInputWeight;
            }
        }

        private void calconfigcontroller_NoticeInputWeight(object sender, EventArgs e)
        {
            // Dispatcher.Invoke runs the reset on the control's own thread, whichever thread
            // raises the event.
            Dispatcher.Invoke(new Action(() =>
            {
                tbWeight.Text = "0.0";
            }));
            // The two-second wait runs off the UI thread; ChangeData then refreshes the screen.
            Task.Factory.StartNew(() =>
            {
                // 这事件绑定通知 RqWeight 比下面的等待更快，所以要加上延时
                System.Threading.Thread.Sleep(2000);
                // RqWeight 第一次刷新可能没值, 强制刷新一次
                Dispatcher.Invoke(new Action(ChangeData));
            });
        }
        /// <summary>
        /// When the fields differ from the stored scale, a save runs first, but only when more than
        /// one scale config exists. The combo box lists the scale configs in their order.
        /// </summary>
        private void cbScaleType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CheckDatasChanged())
            {
                if (calconfigcontroller.GetScaleConfigs().Count > 1)
                {
                    var tret = this.SaveConfig();
                }

                // The index maps straight into GetScaleConfigs, which is the combo's ItemsSource:
                // the third entry is index 2, which gives GetScaleConfigs()[2]. A cleared
                // selection (index -1) gives null.
                if (cbScaleType.SelectedIndex < 0)
                    currentscale = null;
                else
                    currentscale = calconfigcontroller.GetScaleConfigs()[cbScaleType.SelectedIndex];

                calconfigcontroller.ChangeScale(currentscale, true);
            }
            else
            {
                calconfigcontroller.ChangeScale(currentscale, false);
            }
            // SetData then replaces currentscale with the controller's last scale config and
            // redraws the fields.
            this.SetData();
        }

        private void cbPortName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no port chosen, nothing is sent to the controller; the other four serial
            // handlers use the same guard.
            if (cbPortName.SelectedIndex < 0)
            {
                return;
            }

            // A change in any one combo sends all five serial values to the controller as strings.
            // The screen is refreshed only when ChangeScale returns true.
            if (calconfigcontroller.ChangeScale(cbPortName.SelectedValue.ToString(), cbBaudRate.SelectedValue.ToString(), cbDataBits.SelectedValue.ToString(), cbStopBit.SelectedValue.ToString(), cbCheckBit.SelectedValue.ToString()))
            {
                this.SetData();
            }
        }

        private void cbBaudRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPortName.SelectedIndex < 0)
            {
                return;
            }

            if (calconfigcontroller.ChangeScale(cbPortName.SelectedValue.ToString(), cbBaudRate.SelectedValue.ToString(), cbDataBits.SelectedValue.ToString(), cbStopBit.SelectedValue.ToString(), cbCheckBit.SelectedValue.ToString()))
            {
                this.SetData();
            }
        }

        private void cbDataBits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPortName.SelectedIndex < 0)
            {
                return;
            }
            if (calconfigcontroller.ChangeScale(cbPortName.SelectedValue.ToString(), cbBaudRate.SelectedValue.ToString(), cbDataBits.SelectedValue.ToString(), cbStopBit.SelectedValue.ToString(), cbCheckBit.SelectedValue.ToString()))
            {
                this.SetData();
            }
        }

        private void cbStopBit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPortName.SelectedIndex < 0)
            {
                return;
            }
            if (calconfigcontroller.ChangeScale(cbPortName.SelectedValue.ToString(), cbBaudRate.SelectedValue.ToString(), cbDataBits.SelectedValue.ToString(), cbStopBit.SelectedValue.ToString(), cbCheckBit.SelectedValue.ToString()))
            {
                this.SetData();
            }
        }

        private void cbCheckBit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPortName.SelectedIndex < 0)
            {
                return;
            }
            if (calconfigcontroller.ChangeScale(cbPortName.SelectedValue.ToString(), cbBaudRate.SelectedValue.ToString(), cbDataBits.SelectedValue.ToString(), cbStopBit.SelectedValue.ToString(), cbCheckBit.SelectedValue.ToString()))
            {
                this.SetData();
            }
        }


        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            // Disabled at once so a second click cannot start another open while this one runs;
            // ChangeData below sets it again from the device state.
            this.btnOpen.IsEnabled = false;
            if (calconfigcontroller.OpenDevice())
            {
                // The device buttons follow CanOpen: once the device is open, Open is disabled and
                // Close, Zero and Get Weight are enabled.
                System.Action setuiaction = () =>
                    {
                        this.btnOpen.IsEnabled = !calconfigcontroller.CanOpen();
                        this.btnClose.IsEnabled = !this.btnOpen.IsEnabled;
                        this.btnZero.IsEnabled = !this.btnOpen.IsEnabled;
                        this.btnGetWeight.IsEnabled = !this.btnOpen.IsEnabled;
                    };
                Task<bool>.Factory.StartNew(() =>
                    {
                        bool result = false;
                        Dispatcher.Invoke(setuiaction);
                        // The loop body runs once, since both paths break. DisposeContinueRead is
                        // called only when CanOpen is true, and the result is true only when both
                        // succeed.
                        while (true)
                        {
                            if (calconfigcontroller.CanOpen() && calconfigcontroller.DisposeContinueRead())
                            {
                                result = true;
                                break;
                            }

                            result = false;
                            break;
                        }

                        Dispatcher.Invoke(setuiaction);
                        return result;
                    }).ContinueWith(t =>
                        {
                            if (t.Result)
                            {
                                System.Windows.MessageBox.Show(LanguageControl.Instance.GetString("settings_scalemanager_open_success_msg"));
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(LanguageControl.Instance.GetString("settings_scalemanager_not_open_msg"));
                            }
                        });
            }

            // Runs right after OpenDevice whether or not it succeeded. When OpenDevice fails, no
            // message is shown and the buttons are set from CanOpen.
            this.SetData();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // SetData sets the buttons from CanOpen again after closing.
            calconfigcontroller.CloseDevice();

            this.SetData();
        }

        private void btnZero_Click(object sender, RoutedEventArgs e)
        {
            // The controller reports through this callback: true refreshes the screen, and false
            // shows the zero-failed message.
            calconfigcontroller.ZeroOperate(new Action<bool>((b) =>
                {
                    if (b)
                    {
                        this.SetData();
                    }
                    else
                    {
                        MessageBox.Show(LanguageControl.Instance.GetString("settings_scalemanager_zero_failed_msg"));
                    }
                }));
        }

        private void btnGetWeight_Click(object sender, RoutedEventArgs e)
        {
            calconfigcontroller.RequireCalibrateWeight(new Action<double>((weight) =>
                {
                    Action setuiaction = () =>
                    {
                        // A negative weight means the read failed; zero or more is shown in the
                        // hardware info's WeightFormat.
                        if (weight >= 0.0)
                        {
                            tbWeight.Text = weight.ToString(CommonUtility.GetHardInfo().WeightFormat);
                        }
                        else
                        {
                            MessageBox.Show(LanguageControl.Instance.GetString("settings_scalemanager_get_weight_failed_msg"));
                        }
                    };
                    // Invoked on the dispatcher so the text box is updated on its own thread,
                    // whichever thread calls back.
                    Dispatcher.Invoke(setuiaction);
                }));

        }

        private void InitUserRight()
        {
            // Each parameter editor's enabled state, starting from its XAML value, is passed
            // through UserRightControl and replaced by the result.
            this.numCanCapacity.IsEnabled = UserRightControl.Equals(this.numCanCapacity.IsEnabled);
            this.numScaleMaxWeight.IsEnabled = UserRightControl.Equals(this.numScaleMaxWeight.IsEnabled);
            this.numPreAmount.IsEnabled = UserRightControl.Equals(this.numPreAmount.IsEnabled);
            this.numScaleReadDelay.IsEnabled = UserRightControl.Equals(this.numScaleReadDelay.IsEnabled);
            this.numReadTimes.IsEnabled = UserRightControl.Equals(this.numReadTimes.IsEnabled);
            this.numDecimalDigits.IsEnabled = UserRightControl.Equals(this.numDecimalDigits.IsEnabled);
        }

        private void InitUI()
        {
            var devices = calconfigcontroller.GetScaleConfigs();
            // The combo keeps the order of GetScaleConfigs, which cbScaleType_SelectionChanged
            // relies on when it indexes that list.
            this.cbScaleType.ItemsSource = devices;
            this.cbScaleType.DisplayMemberPath = "device.DeviceName";
            // Setting index 0 raises cbScaleType_SelectionChanged while the control is still
            // loading.
            this.cbScaleType.SelectedIndex = 0;

            this.cbPortName.ItemsSource = CommonUtility.GetValidPortNames();

            this.cbBaudRate.ItemsSource = GetBaudRates();

            this.cbDataBits.ItemsSource = GetDataBits();

            // Names as in System.IO.Ports.StopBits, leaving out None.
            this.cbStopBit.ItemsSource = new List<string> { "One", "OnePointFive", "Two" };

            // The System.IO.Ports.Parity names: None, Odd, Even, Mark and Space.
            this.cbCheckBit.ItemsSource = Enum.GetNames(typeof(System.IO.Ports.Parity));
        }

        /// <summary>
        /// ChangeData selects by item equality, so a baud rate not in this list leaves the combo
        /// with no selection.
        /// </summary>
        private List<int> GetBaudRates()
        {
            List<int> baudrates = new List<int>();
            baudrates.Add(1200);
            baudrates.Add(2400);
            baudrates.Add(4800);
            baudrates.Add(9600);
            baudrates.Add(19200);
            baudrates.Add(38400);
            baudrates.Add(57600);
            baudrates.Add(115200);
            return baudrates;
        }

        /// <summary>
        /// Data bits 5 to 8, the range a serial port accepts.
        /// </summary>
        private List<int> GetDataBits()
        {
            List<int> databits = new List<int>();
            databits.Add(5);
            databits.Add(6);
            databits.Add(7);
            databits.Add(8);
            return databits;
        }

        private void SetData()
        {
            // currentscale is replaced on each refresh by the controller's last scale config,
            // which can be null; ChangeData then shows the screen for that value.
            this.currentscale = calconfigcontroller.GetLastScaleConfig();
            this.ChangeData();
        }

        /// <summary>
        /// Shows the serial settings, the current scale's settings and port, and the device state;
        /// without a scale no scale is selected, only the serial settings and the can capacity are
        /// shown and the device buttons are disabled. The port is selected after the serial
        /// settings, since its handler sends all five port values.
        /// </summary>
        private void ChangeData()
        {
            ScaleSettings serial = calconfigcontroller.GetSerialSettings();
            cbBaudRate.SelectedItem = serial.BaudRate;
            cbDataBits.SelectedItem = serial.DataBits;
            cbStopBit.SelectedItem = serial.StopBits;
            cbCheckBit.SelectedItem = serial.Parity;
            if (this.currentscale != null)
            {
                chkIsTare.IsChecked = currentscale.IsTare;
                chkOpenState.IsChecked = currentscale.IsOpenState;
                chkIsPreAmount.IsChecked = currentscale.IsPreAmount;
                numScaleMaxWeight.Value = currentscale.MaxWeight;
                numPreAmount.Value = currentscale.PreAmount;
                numScaleReadDelay.Value = currentscale.WeightReadDelay;
                numReadTimes.Value = currentscale.WeightReadTimes;
                numDecimalDigits.Value = currentscale.DecimalDigits;
                cbPortName.SelectedItem = currentscale.PortName;
            }
            // The can capacity is a HardInfo parameter, not a per-scale value, so it is shown even
            // when no scale is current.
            numCanCapacity.Value = GetParamValue("CAN_CAPACITY");
            // When this differs from the shown selection, it raises cbScaleType_SelectionChanged.
            cbScaleType.SelectedItem = currentscale;
            bool open = calconfigcontroller.CanOpen();
            btnOpen.IsEnabled = this.currentscale != null && !open;
            // Close, Zero and Get Weight depend only on the open state, while Open also needs a
            // current scale.
            btnClose.IsEnabled = btnZero.IsEnabled = btnGetWeight.IsEnabled = open;
        }

        /// <summary>
        /// Writes the editors into the current scale (as CheckDatasChanged compares them), so that
        /// the save keeps them.
        /// </summary>
        private void TakeData()
        {
            if (this.currentscale != null)
            {
                currentscale.IsTare = (bool)chkIsTare.IsChecked;
                currentscale.IsPreAmount = (bool)chkIsPreAmount.IsChecked;
                currentscale.MaxWeight = (double)numScaleMaxWeight.Value;
                currentscale.PreAmount = (double)numPreAmount.Value;
                // The int casts drop any fraction; for example, 2.7 becomes 2.
                currentscale.WeightReadDelay = (int)numScaleReadDelay.Value;
                currentscale.WeightReadTimes = (int)numReadTimes.Value;
                currentscale.DecimalDigits = (int)numDecimalDigits.Value;
            }
        }

        /// <summary>
        /// A hardware parameter (HardInfo settings) as a number; 0 when it is not set.
        /// </summary>
        private double GetParamValue(string name)
        {
            double value;
            // Parsed with the invariant culture and the float style: "12.5" gives 12.5, while
            // "12,5" or "abc" fail to parse and give 0.
            return double.TryParse(ConfigurationManager.GetParameterString("HardInfo", name, "0"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Returns true at the first editor that differs from the stored values. The can capacity
        /// is compared with the HardInfo parameter rather than with the scale. With no current
        /// scale, only the five serial combo boxes are compared.
        /// </summary>
        private bool CheckDatasChanged()
        {
            if (this.currentscale != null)
            {
                // The check state is compared as a boxed bool, so an indeterminate box (null)
                // never equals the stored value and counts as a change.
                if (!this.currentscale.IsTare.Equals(chkIsTare.IsChecked))
                    return true;

                if (!this.currentscale.IsOpenState.Equals(chkOpenState.IsChecked))
                    return true;

                if (!this.currentscale.IsPreAmount.Equals(chkIsPreAmount.IsChecked))
                    return true;

                // 同动力头的容器重量相同
                if (!float.Equals((float)GetParamValue("CAN_CAPACITY"), (float)this.numCanCapacity.Value))
                    return true;

                // Doubles are narrowed to float before comparing, so differences below float
                // precision count as equal: 100.0000001 and 100.0 both become 100f.
                if (!float.Equals((float)this.currentscale.MaxWeight, (float)this.numScaleMaxWeight.Value))
                    return true;

                if (!float.Equals((float)this.currentscale.PreAmount, (float)this.numPreAmount.Value))
                    return true;

                if (!int.Equals(this.currentscale.WeightReadDelay, this.numScaleReadDelay.Value))
                    return true;

                if (!int.Equals(this.currentscale.WeightReadTimes, this.numReadTimes.Value))
                    return true;

                if (!int.Equals(this.currentscale.DecimalDigits, this.numDecimalDigits.Value))
                    return true;
            }

            if (cbPortName.SelectedValue != null)
            {
                if (!cbPortName.SelectedValue.ToString().Equals(this.cbPortName.SelectedItem.ToString()))
                    return true;
            }
            else
            {
                if (this.cbPortName.SelectedItem != null)
                    return true;
            }

            if (cbBaudRate.SelectedValue != null)
            {
                if (!int.Parse(cbBaudRate.SelectedValue.ToString()).Equals(int.Parse(this.cbBaudRate.SelectedItem.ToString())))
                    return true;
            }
            else
            {
                if (this.cbBaudRate.SelectedItem != null)
                    return true;
            }

            if (cbDataBits.SelectedValue != null)
            {
                if (!int.Parse(cbDataBits.SelectedValue.ToString()).Equals(int.Parse(this.cbDataBits.SelectedItem.ToString())))
                    return true;
            }
            else
            {
                if (this.cbDataBits.SelectedItem != null)
                    return true;
            }

            if (cbStopBit.SelectedValue != null)
            {
                if (!cbStopBit.SelectedValue.ToString().Equals(this.cbStopBit.SelectedItem.ToString()))
                    return true;
            }
            else
            {
                if (this.cbStopBit.SelectedItem != null)
                    return true;
            }

            if (cbCheckBit.SelectedValue != null)
            {
                if (!cbCheckBit.SelectedValue.ToString().Equals(this.cbCheckBit.SelectedItem.ToString()))
                    return true;
            }
            else
            {
                if (this.cbCheckBit.SelectedItem != null)
                    return true;
            }

            return false;
        }
    }
}
