/*
 * Wizard page that shows and tests the dispenser's connection settings through a
 * DebugConnController. Loaded creates the controller, subscribes to its DispenserChanged and
 * DriverInitConnected events and initializes it. It then picks a picture by equipment type, opens
 * the driver port and fills the code, protocol, port and IP controls from DispenserConnInfo. User
 * edits in those controls are written straight back into DispenserConnInfo. The event handlers
 * detach the matching SelectionChanged handler before selecting an item themselves, so a
 * programmatic change is not written back as a user edit. The Test button reopens the port,
 * queries the model and starts driver init; Unloaded closes the port only if Loaded opened it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using SollaTra.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using SollaTra.Service.Manage.LanguageResource.ResourceMg;
using SollaTra.ColorExpert.LanguageKeys;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Interaction logic for DebugWizardConn.xaml
    /// </summary>
    public partial class DebugWizardConn : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Created in UserControl_Loaded. Every other member that reads it, LinkTestCompleted
        /// included, may run only after the control has loaded outside the designer.
        /// </summary>
        private DebugConnController debugconncontroller;

        /// <summary>
        /// True only after DriverSerialPortInit returned ErrorCode.NONE during Loaded; Unloaded
        /// uses it to decide whether there is a port to close.
        /// </summary>
        private bool drivserinitstate = false;


        /// <summary>
        /// Port choices shown in cbPort. The list is rebuilt on Loaded and on each dispenser
        /// change, and both places that select the entry matching PORT_FLAG search it.
        /// </summary>
        private System.Collections.Generic.List<PortTypeInfo> porttypes;
        public DebugWizardConn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the wizard ask whether a usable link is configured. The result is true only when
        /// connection info exists and LINKTYPE is serial or TCP; LINK_REAL_TCP gives false here,
        /// although btnTest_Click accepts it.
        /// </summary>
        public bool LinkTestCompleted()
        {
            //Dispenser
            if (this.debugconncontroller.DispenserConnInfo == null) return false;
            if (this.debugconncontroller.DispenserConnInfo.LINKTYPE != (int)LINK_TYPE.LINK_SERIAL
                && this.debugconncontroller.DispenserConnInfo.LINKTYPE != (int)LINK_TYPE.LINK_TCP) return false;

            return true;
        }

        #region GUI openSerialport

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {


            // Skips all controller and hardware work while the control is rendered in the
            // designer.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            debugconncontroller = new DebugConnController();
            // Both handlers are attached before Initialize, so any event the controller raises
            // from then on reaches them.
            debugconncontroller.DispenserChanged += new EventHandler<ResultEventArgs>(debugconncontroller_DispenserChanged);

            debugconncontroller.DriverInitConnected += new EventHandler<ResultEventArgs>(debugconncontroller_DriverInitConnected);


            debugconncontroller.Initialize(true);
            // Item1 of the returned configuration picks the dispenser picture. A null
            // configuration, and any equipment type without its own branch, fall back to the X99
            // picture.
            var all = MappingDescription.getMachConfig(((App)System.Windows.Application.Current).ConfigFolder);
            if (all != null) {
                if (all.Item1 == EnumEquipment.X77) {
                    this.imgDispenser.Source = new BitmapImage(new Uri(@"../resource/pic/DWIZARDSTEP3_X77.jpg", UriKind.Relative));
                } else if (all.Item1 == EnumEquipment.X99) {
                    this.imgDispenser.Source = new BitmapImage(new Uri(@"../resource/pic/DWIZARDSTEP3_X99.jpg", UriKind.Relative));
                } else if (all.Item1 == EnumEquipment.M16) {
                    this.imgDispenser.Source = new BitmapImage(new Uri(@"../resource/pic/DWIZARDSTEP3_M16.jpg", UriKind.Relative));
                } else {
                    this.imgDispenser.Source = new BitmapImage(new Uri(@"../resource/pic/DWIZARDSTEP3_X99.jpg", UriKind.Relative));
                }

            } else {
                this.imgDispenser.Source = new BitmapImage(new Uri(@"../resource/pic/DWIZARDSTEP3_X99.jpg", UriKind.Relative));
            }
           
            //此窗口调用DriverSerialPortInit
            int r = this.debugconncontroller.DriverSerialPortInit();
            // On failure the error text is shown, drivserinitstate stays false and the method
            // returns before any combo is filled. The page stays empty and Unloaded will not close
            // the port.
            if (r != (int)ErrorCode.NONE) {
                //错误码
                MessageBox.Show(LocalizationHelper.GetString(c.ce) + ErrorCodeLanguageReasource.GetErrorCodeDescription(r));
                drivserinitstate = false;
                return;
            }
            drivserinitstate = true;
            if (this.debugconncontroller.DispenserConnInfo != null) {
                // The code and protocol combos list every value of their enums, and the stored
                // ints are cast to the enum so that SelectedItem matches one of the listed values.
                this.cbDispenserCode.ItemsSource =
                    Enum.GetValues(typeof(DispenserDesc));
                this.cbDispenserCode.SelectedItem = (DispenserDesc)this.debugconncontroller.DispenserConnInfo.CODE;


                this.cbDispesnerProtocal.ItemsSource =
                   Enum.GetValues(typeof(LinkProtocol));
                this.cbDispesnerProtocal.SelectedItem = (LinkProtocol)this.debugconncontroller.DispenserConnInfo.PROTOCOL;

                this.porttypes = GetPortTypes();
                // The port combo is display-only on this page. The loop selects the entry whose
                // PortType equals PORT_FLAG; if none matches, nothing is selected.
                this.cbPort.IsEnabled = false;
                this.cbPort.DisplayMemberPath = "TypeName";
                this.cbPort.SelectedValuePath = "PortType";
                this.cbPort.ItemsSource = this.porttypes;
                foreach (var s in this.porttypes) {
                    if (s.PortType == this.debugconncontroller.DispenserConnInfo.PORT_FLAG) {
                        this.cbPort.SelectedItem = s;
                    }
                }



                // Both TCP link types show the IP box filled from MACHINE_IP. Every other link
                // type hides it, and Hidden keeps its layout space.
                if (this.debugconncontroller.DispenserConnInfo.LINKTYPE == (int)LINK_TYPE.LINK_TCP) {
                    this.tbIP.Visibility = Visibility.Visible;

                    this.tbIP.TextValue = this.debugconncontroller.DispenserConnInfo.MACHINE_IP;
                }
                else if (this.debugconncontroller.DispenserConnInfo.LINKTYPE == (int)LINK_TYPE.LINK_REAL_TCP) {
                    this.tbIP.Visibility = Visibility.Visible;
                    this.tbIP.TextValue = this.debugconncontroller.DispenserConnInfo.MACHINE_IP;
                }
                else {
                    this.tbIP.Visibility = Visibility.Hidden;
                }

            }


        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e){
            if (this.drivserinitstate)
                this.debugconncontroller.DriverClosePort();
        }


        #endregion

        #region Combox 選項與設備數目變更後

        private void debugconncontroller_DispenserChanged(object sender, ResultEventArgs e){
            // Marshals onto the dispatcher thread so the controls can be touched whatever thread
            // raises the event; Invoke blocks the raising thread until the body finishes.
            this.Dispatcher.Invoke(new Action(() => {
                //切換  只能檢查到機器並切換成tcpip; 要測試 需有LINKTYPE
                Console.WriteLine(e.ToString());
                // A null Error is ignored. A result other than NONE only shows a message and
                // leaves the selection as it was.
                if (e.Error != null) {
                    if (e.Error.Result == (int)ErrorCode.NONE) {
                        //成功 通知
                        this.cbDispenserCode.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.cbDispenserCode_SelectionChanged);
                        this.cbDispenserCode.SelectedItem =
                        (DispenserDesc)this.debugconncontroller.DispenserConnInfo.CODE;

                        this.cbDispenserCode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbDispenserCode_SelectionChanged);

                    } else {
                        //錯誤 通知
                        MessageBox.Show(LocalizationHelper.GetString(c.ce) + ErrorCodeLanguageReasource.GetErrorCodeDescription(e.Error.Result));
                    }

                }
            }));

        }

        private void debugconncontroller_DriverInitConnected(object sender, ResultEventArgs e) {
            this.Dispatcher.Invoke(new Action(() => {
                if (e.Error != null) {
                    if (e.Error.Result == (int)ErrorCode.NONE) {
                        // Detached while the port matching the new PORT_FLAG is selected, so that
                        // cbPort_SelectionChanged does not write the selection back into
                        // PORT_FLAG.
                        this.cbPort.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.cbPort_SelectionChanged);
                        foreach (var s in this.porttypes) {
                            if (s.PortType == this.debugconncontroller.DispenserConnInfo.PORT_FLAG) {
                                this.cbPort.SelectedItem = s;
                            }
                        }
                        this.cbPort.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbPort_SelectionChanged);
                    } else if (e.Error.Result == (int)ErrorCode.SERVICE_NOT_ALLOWED) {
                        MessageBox.Show(LocalizationHelper.GetString(c.eD) + ErrorCodeLanguageReasource.GetErrorCodeDescription(e.Error.Result));
                    } else if (e.Error.Result == (int)ErrorCode.INSTRUCTION_REPEATED) {
                    } else {


                        MessageBox.Show(LocalizationHelper.GetString(c.ce) + ErrorCodeLanguageReasource.GetErrorCodeDescription(e.Error.Result));
                    }

                }
            }));
        }

        /// <summary>
        /// Runs when the user picks a dispenser code. The existing connection info is reset first,
        /// then a new InstallWizard is built for the chosen code and CODE is stored. The other
        /// controls are then reloaded from that connection info. This handler relies on
        /// DispenserConnInfo existing, which holds because the combo is filled only when it does.
        /// </summary>
        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e){
            //保持原設備連線
            if (this.debugconncontroller.DispenserConnInfo != null)this.debugconncontroller.DispenserConnInfo.Reset();
            this.debugconncontroller.InstallWizard = new InstallWizard((int)this.cbDispenserCode.SelectedItem);

            this.debugconncontroller.DispenserConnInfo.CODE = (int)((DispenserDesc)this.cbDispenserCode.SelectedItem);


            // The protocol combo is detached, cleared and refilled so its selection reflects
            // PROTOCOL after the reset, without that refresh being written back as a user choice.
            this.cbDispesnerProtocal.SelectionChanged -= new SelectionChangedEventHandler(cbDispesnerProtocal_SelectionChanged);
            this.cbDispesnerProtocal.ItemsSource = null;
            this.cbDispesnerProtocal.ItemsSource =
                    Enum.GetValues(typeof(LinkProtocol));
            this.cbDispesnerProtocal.SelectedItem = (LinkProtocol)this.debugconncontroller.DispenserConnInfo.PROTOCOL;
            this.cbDispesnerProtocal.SelectionChanged += new SelectionChangedEventHandler(cbDispesnerProtocal_SelectionChanged);

            // Same port-list rebuild as in Loaded, so the shown port follows PORT_FLAG after the
            // reset.
            this.porttypes = GetPortTypes();
            this.cbPort.IsEnabled = false;
            this.cbPort.DisplayMemberPath = "TypeName";
            this.cbPort.SelectedValuePath = "PortType";
            this.cbPort.ItemsSource = this.porttypes;
            foreach (var s in this.porttypes) {
                if (s.PortType == this.debugconncontroller.DispenserConnInfo.PORT_FLAG) {
                    this.cbPort.SelectedItem = s;
                }
            }

            // Same IP-box rule as in Loaded.
            if (this.debugconncontroller.DispenserConnInfo.LINKTYPE == (int)LINK_TYPE.LINK_TCP) {
                this.tbIP.Visibility = Visibility.Visible;

                this.tbIP.TextValue = this.debugconncontroller.DispenserConnInfo.MACHINE_IP;
            }
            else if (this.debugconncontroller.DispenserConnInfo.LINKTYPE == (int)LINK_TYPE.LINK_REAL_TCP) {
                this.tbIP.Visibility = Visibility.Visible;
                this.tbIP.TextValue = this.debugconncontroller.DispenserConnInfo.MACHINE_IP;
            }
            else {
                this.tbIP.Visibility = Visibility.Hidden;
            }
        }
        private void cbDispesnerProtocal_SelectionChanged(object sender, SelectionChangedEventArgs e){
            // Ignored until connection info exists; otherwise the chosen enum value is stored as
            // its int.
            if (this.debugconncontroller.DispenserConnInfo != null) {
                this.debugconncontroller.DispenserConnInfo.PROTOCOL = (int)(LinkProtocol)this.cbDispesnerProtocal.SelectedItem;
            }
        }

        private void cbPort_SelectionChanged(object sender, SelectionChangedEventArgs e){
            // The type test also filters out a null selection.
            if (this.debugconncontroller.DispenserConnInfo != null && this.cbPort.SelectedItem is PortTypeInfo) {
                this.debugconncontroller.DispenserConnInfo.PORT_FLAG =  ((PortTypeInfo)this.cbPort.SelectedItem).PortType;
            }
        }
        private void tbIP_LostFocus(object sender, RoutedEventArgs e){
            // The IP is copied only when the box loses focus, not on each keystroke.
            this.debugconncontroller.DispenserConnInfo.MACHINE_IP = this.tbIP.TextValue;
        }

        #endregion

        #region GUI Test
        /// <summary>
        /// Tests only serial, TCP and real TCP links; for any other LINKTYPE the method returns
        /// without doing anything.
        /// </summary>
        private void btnTest_Click(object sender, RoutedEventArgs e) {
            //Only Test COM tcpip
            if (this.debugconncontroller.DispenserConnInfo.LINKTYPE !=  (int)LINK_TYPE.LINK_SERIAL && this.debugconncontroller.DispenserConnInfo.LINKTYPE != (int)LINK_TYPE.LINK_TCP && this.debugconncontroller.DispenserConnInfo.LINKTYPE != (int)LINK_TYPE.LINK_REAL_TCP) {
                return;
            }

            

            int r = (int)ErrorCode.NONE;
        //   If ANY IP COM change, CLOSE AND REOPEN.
            r = this.debugconncontroller.DriverSerialPortInit();
            // A failed reopen shows its message but does not stop the test; the model query still
            // runs.
            if (r != (int)ErrorCode.NONE) {
                //錯誤碼
                MessageBox.Show(LocalizationHelper.GetString(c.ce) + ErrorCodeLanguageReasource.GetErrorCodeDescription(r));
            }


            r = this.debugconncontroller.GetDispenserModel();
            // DriverInit is started only when the model query succeeds; its return value is not
            // examined in this method.
            if (r != (int)ErrorCode.NONE) {
                //錯誤碼
                MessageBox.Show(LocalizationHelper.GetString(c.ce) + ErrorCodeLanguageReasource.GetErrorCodeDescription(r));
            }
            else//連線INIT 
            {
                r = this.debugconncontroller.DriverInit();
            }



        }
        #endregion


        #region for wizard
        
        /// <summary>
        /// Builds a new list of 32 entries, COM1 to COM32, on each call. Each entry is paired with
        /// its own localized label, looked up at that moment, so the labels follow the current
        /// language.
        /// </summary>
        private System.Collections.Generic.List<PortTypeInfo> GetPortTypes()
        {

            System.Collections.Generic.List<PortTypeInfo> infos = new System.Collections.Generic.List<PortTypeInfo>();
            infos.Add(new PortTypeInfo { PortType = "COM1", TypeName = LocalizationHelper.GetString(c.fb) });
            infos.Add(new PortTypeInfo { PortType = "COM2", TypeName = LocalizationHelper.GetString(c.fd) });
            infos.Add(new PortTypeInfo { PortType = "COM3", TypeName = LocalizationHelper.GetString(c.fe) });
            infos.Add(new PortTypeInfo { PortType = "COM4", TypeName = LocalizationHelper.GetString(c.fg) });
            infos.Add(new PortTypeInfo { PortType = "COM5", TypeName = LocalizationHelper.GetString(c.fh) });
            infos.Add(new PortTypeInfo { PortType = "COM6", TypeName = LocalizationHelper.GetString(c.fz) });
            infos.Add(new PortTypeInfo { PortType = "COM7", TypeName = LocalizationHelper.GetString(c.ja) });
            infos.Add(new PortTypeInfo { PortType = "COM8", TypeName = LocalizationHelper.GetString(c.jb) });
            infos.Add(new PortTypeInfo { PortType = "COM9", TypeName = LocalizationHelper.GetString(c.jc) });
            infos.Add(new PortTypeInfo { PortType = "COM10", TypeName = LocalizationHelper.GetString(c.jd) });
            infos.Add(new PortTypeInfo { PortType = "COM11", TypeName = LocalizationHelper.GetString(c.je) });
            infos.Add(new PortTypeInfo { PortType = "COM12", TypeName = LocalizationHelper.GetString(c.jg) });
            infos.Add(new PortTypeInfo { PortType = "COM13", TypeName = LocalizationHelper.GetString(c.jh) });
            infos.Add(new PortTypeInfo { PortType = "COM14", TypeName = LocalizationHelper.GetString(c.jz) });
            infos.Add(new PortTypeInfo { PortType = "COM15", TypeName = LocalizationHelper.GetString(c.ka) });
            infos.Add(new PortTypeInfo { PortType = "COM16", TypeName = LocalizationHelper.GetString(c.kb) });
            infos.Add(new PortTypeInfo { PortType = "COM17", TypeName = LocalizationHelper.GetString(c.kc) });
            infos.Add(new PortTypeInfo { PortType = "COM18", TypeName = LocalizationHelper.GetString(c.kd) });
            infos.Add(new PortTypeInfo { PortType = "COM19", TypeName = LocalizationHelper.GetString(c.ke) });
            infos.Add(new PortTypeInfo { PortType = "COM20", TypeName = LocalizationHelper.GetString(c.kg) });
            infos.Add(new PortTypeInfo { PortType = "COM21", TypeName = LocalizationHelper.GetString(c.kh) });
            infos.Add(new PortTypeInfo { PortType = "COM22", TypeName = LocalizationHelper.GetString(c.kz) });
            infos.Add(new PortTypeInfo { PortType = "COM23", TypeName = LocalizationHelper.GetString(c.la) });
            infos.Add(new PortTypeInfo { PortType = "COM24", TypeName = LocalizationHelper.GetString(c.lb) });
            infos.Add(new PortTypeInfo { PortType = "COM25", TypeName = LocalizationHelper.GetString(c.lc) });
            infos.Add(new PortTypeInfo { PortType = "COM26", TypeName = LocalizationHelper.GetString(c.ld) });
            infos.Add(new PortTypeInfo { PortType = "COM27", TypeName = LocalizationHelper.GetString(c.le) });
            infos.Add(new PortTypeInfo { PortType = "COM28", TypeName = LocalizationHelper.GetString(c.lg) });
            infos.Add(new PortTypeInfo { PortType = "COM29", TypeName = LocalizationHelper.GetString(c.lh) });
            infos.Add(new PortTypeInfo { PortType = "COM30", TypeName = LocalizationHelper.GetString(c.lz) });
            infos.Add(new PortTypeInfo { PortType = "COM31", TypeName = LocalizationHelper.GetString(c.ma) });
            infos.Add(new PortTypeInfo { PortType = "COM32", TypeName = LocalizationHelper.GetString(c.mb) });
            return infos;
        }
        #endregion
    }

}
