/*
 * Runs a WPF calibration page for colorant dispensers. The user's choice of dispenser, channel,
 * position and scheme becomes commands on a CalibrationController, and the controller's events
 * come back to update the sample grids, the progress bar and the button states. Each controller
 * event handler moves onto the UI thread with Dispatcher.Invoke before it touches any control.
 * ControUIState turns a numeric flag into the set of enabled buttons and selectors, and the
 * handlers choose that flag from the result code and the platform. Sample rows live in the
 * controller's LastCalibrationList and DataHandle, which the page saves, backs up and resets after
 * the last point of a run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;

using Microsoft.Win32;
using System.Data;
using System.Windows.Controls.Primitives;
using System.Threading.Tasks;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Utility;
using SollaTra.Common.Log;
using SollaTra.Common.Language;
using SollaTra.ColorExpert.LanguageKeys;

using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;


namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Interaction logic for Calibrate.xaml
    /// </summary>
    public partial class Calibrate : UserControl
    {
        /// <summary>
        /// The page keeps a reference to the object returned by CalibrationController.GetInstance;
        /// the unload handler detaches from that same reference.
        /// </summary>
        private CalibrationController calibrationcontroller = null;
        /// <summary>
        /// Set from the result of DriverInitConnected and passed on to CalRecordManageWindow.
        /// </summary>
        private bool isconnected = false;
        /// <summary>
        /// Loaded from the OverlappingCalibrate setting and cleared by the ascending and descending
        /// radio buttons.
        /// </summary>
        private bool isoverlap = false;
        private bool islogtest = false;
        /// <summary>
        /// Mirrors the suspend button: toggled by btnSuspend_Click and forced to true when a single
        /// pump test is continued from the records window.
        /// </summary>
        private bool issuspend = false;
        /// <summary>
        /// Set by ShowMessage for every code other than 3, 4 and 10302, and cleared by a progress
        /// report of 0. While it is set, CalJobProgress scrolls to the row held in scrollindex, and
        /// the else branch of ControUIState disables the Expert button.
        /// </summary>
        private bool wizardflag = false;
        /// <summary>
        /// allpumpflag and autosingle mirror the two pump checkboxes, which exclude each other.
        /// ControUIState writes them back to the checkboxes for flags 0 and 6.
        /// </summary>
        private bool allpumpflag = false;
        private bool autosingle = false;

        /// <summary>
        /// Grid row recorded by btnAutoDel_Click and used as the scroll target while wizardflag is
        /// set.
        /// </summary>
        private int scrollindex=0;
        private string exportpath = "";

        public Calibrate()
        {
            InitializeComponent();

            // Every controller handler below relies on this instance, so it must be set before any
            // event can fire.
            this.calibrationcontroller = CalibrationController.GetInstance();
            // The controller outlives the page: its events are given back on unload.
            this.calibrationcontroller.DriverInitConnected += calibrationcontroller_DriverInitConnected;
            this.calibrationcontroller.CalibrationDone += calibrationcontroller_CalibrationDone;
            this.calibrationcontroller.VerifingDone += calibrationcontroller_VerifingDone;
            this.calibrationcontroller.DeterDensityDone += calibrationcontroller_DeterDensityDone;
            this.calibrationcontroller.CalJobProgress += calibrationcontroller_CalJobProgress;
            this.calibrationcontroller.ShowMessage += calibrationcontroller_ShowMessage;
            this.calibrationcontroller.NoticeInputWeight += calibrationcontroller_NoticeInputWeight;
            // The handler is attached to the inner TextBox, so the sender it receives is that
            // TextBox and not the wrapper control.
            this.tbColorantDensity.inputText.LostFocus += tbColorantDensity_LostFocus;
        }

        /// <summary>The samples the sample grid shows.</summary>
        private List<CalPointModel> DisplayCalGraph => this.calibrationcontroller.LastCalibrationList;

        /// <summary>
        /// Labels are localised on each load. The three calibration modes are then restored from
        /// the expert parameters, where only the exact string "1" counts as on.
        /// </summary>
        private void ucCalibrateManage_Loaded(object sender, RoutedEventArgs e)
        {
            InitUserRight();

            cbDispenserCode.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_DISPENSER_CODE);
            cbChannelID.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_CHANNEL_ID);
            tbPosID.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_POS_ID);
            cbScheme.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SCHEME);
            tbColorantID.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_COLORANTID);
            tbColorantDensity.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_COLORANTDENSITY);
            chkAutoCalSinglePump.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_AUTO_CAL_SINGLE_PUMP);
            chkCalAllSmallPumps.lable.Text = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_CAL_ALL_SMALL_PUMPS);
            if (calibrationcontroller != null)
            {
                // The unload handler sets ToRemoteControl back to false, so the flag is true only
                // while the page is loaded.
                calibrationcontroller.ToRemoteControl = true;

                Parameter epara = SollaTra.ColorExpert.Service.Manage.ParameterManage.GetExpertParameter();
                allpumpflag = epara.CalibrateAllSmallPumps == "1";
                chkCalAllSmallPumps.choose.IsChecked = allpumpflag;
                autosingle = epara.AutoCaliSinglePump == "1";
                chkAutoCalSinglePump.choose.IsChecked = autosingle;
                // When overlapping mode is stored, the sort radios are left untouched, because
                // overlap takes the place of a sort order.
                isoverlap = epara.OverlappingCalibrate == "1";
                if(isoverlap)
                {
                    this.radioOverlapping.choose.IsChecked = true;
                    this.SetOverlapUI(isoverlap);
                }
                else
                {
                    // CalibrateSamplesSort "1" selects descending order; any other value selects
                    // ascending. radioAsendOrder_Click and radioDesendOrder_Click store the same
                    // mapping.
                    if (epara.CalibrateSamplesSort == "1")
                        this.radioDesendOrder.choose.IsChecked = true;
                    else
                        this.radioAsendOrder.choose.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Undoes each subscription made in the constructor, except the LostFocus handler on the
        /// density box.
        /// </summary>
        private void ucCalibrateManage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.calibrationcontroller.ToRemoteControl = false;
            this.calibrationcontroller.DriverInitConnected -= calibrationcontroller_DriverInitConnected;
            this.calibrationcontroller.CalibrationDone -= calibrationcontroller_CalibrationDone;
            this.calibrationcontroller.VerifingDone -= calibrationcontroller_VerifingDone;
            this.calibrationcontroller.DeterDensityDone -= calibrationcontroller_DeterDensityDone;
            this.calibrationcontroller.CalJobProgress -= calibrationcontroller_CalJobProgress;
            this.calibrationcontroller.ShowMessage -= calibrationcontroller_ShowMessage;
            this.calibrationcontroller.NoticeInputWeight -= calibrationcontroller_NoticeInputWeight;
        }

        /// <summary>
        /// A new dispenser resets the channel list to that canister's ChannelIDs and the colorant
        /// ID to its BaseColorantCode. First throws if no canister or scheme matches, so the combo
        /// items must come from the controller's Canisters.
        /// </summary>
        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbDispenserCode.cb.SelectedItem != null)
            {
                string dcode = this.cbDispenserCode.cb.SelectedItem.ToString();

                CanisterConfig cancfg = this.calibrationcontroller.Canisters.First(s => s.Code == dcode);
                cbChannelID.cb.DataContext = cancfg.ChannelIDs;
                tbColorantID.inputText.Text = cancfg.BaseColorantCode;

                // The correction scheme is looked up by the canister's BaseColorantCode, so a
                // scheme must share its name with the colorant code.
                CorrectionScheme cs = this.calibrationcontroller.Schemes.First(s => s.Name == cancfg.BaseColorantCode);
                int value = ColorimetricAndDensitometricParameters.ConvertDigitValueToRealValue(cancfg.MaxDensity, ColorexpertConfigTypes.COLORANTCODEMAXDENSITY);
                value = ColorimetricAndDensitometricParameters.ConvertDigitValueToRealValue(cancfg.InitDensity, ColorexpertConfigTypes.COLORANTCODEMINDENSITY);
                // Only this assignment reaches the text box: the density shown comes from the
                // scheme's MaxDensity, converted from its digit value.
                value = ColorimetricAndDensitometricParameters.ConvertDigitValueToRealValue(cs.MaxDensity, ColorexpertConfigTypes.COLORANTCODEMAXDENSITY);
                tbColorantDensity.inputText.Text = value.ToString();
                // Tag keeps the last value set in code. tbColorantDensity_LostFocus passes it to
                // ControlHelper.TextBoxCheckNumber as its second argument.
                tbColorantDensity.inputText.Tag = value.ToString();
            }
        }

        private void cbChannelID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbChannelID.cb.SelectedItem != null)
            {
                int channelid = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());

                // The scheme list is narrowed to the names this canister allows. The canister is
                // found again by the selected dispenser code.
                CanisterConfig cancfg = this.calibrationcontroller.Canisters.First(s => s.Code == this.cbDispenserCode.cb.SelectedItem.ToString());
                this.cbScheme.cb.DataContext = cancfg.AllowedSchemeNames;
            }
        }

        private void cbPosId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbPosId.SelectedItem != null)
            {
                int posid = Convert.ToInt32(this.cbPosId.SelectedItem.ToString());
                // The position selection goes straight to the controller. HandleLastPoint sets
                // CurrentSensorY back to 0 after a run.
                this.calibrationcontroller.CurrentSensorY = posid;
            }
        }

        private void cbScheme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbScheme.cb.SelectedItem != null)
            {
                // Picking a scheme by hand overwrites the density that the dispenser selection
                // filled in, so the box always shows the MaxDensity of the last scheme chosen.
                CorrectionScheme cs = this.calibrationcontroller.Schemes.First(s => s.Name == this.cbScheme.cb.SelectedItem.ToString());
                int value = ColorimetricAndDensitometricParameters.ConvertDigitValueToRealValue(cs.MaxDensity, ColorexpertConfigTypes.COLORANTCODEMAXDENSITY);
                tbColorantDensity.inputText.Text = value.ToString();
                tbColorantDensity.inputText.Tag = value.ToString();
            }
        }

        /// <summary>
        /// Persists the checkbox at once. Turning it on also clears the single-pump option and
        /// stores that as well, so the two options are never both on in the settings.
        /// </summary>
        private void chkCalAllSmallPumps_Click(object sender, RoutedEventArgs e)
        {
            this.allpumpflag = (bool)this.chkCalAllSmallPumps.choose.IsChecked;
            Parameter para = ParameterManage.GetExpertParameter();
            para.CalibrateAllSmallPumps = allpumpflag ? "1" : "0";
            ParameterManage.SetExpertParameter(para);

            if (allpumpflag)
            {
                this.autosingle = false;
                this.chkAutoCalSinglePump.choose.IsChecked = autosingle;
                para.AutoCaliSinglePump = this.autosingle ? "1" : "0";
                ParameterManage.SetExpertParameter(para);
            }
        }

        /// <summary>
        /// Mirror of chkCalAllSmallPumps_Click: enabling single-pump auto calibration clears the
        /// all-small-pumps option in the UI and in the stored parameters.
        /// </summary>
        private void chkAutoCalSinglePump_Click(object sender, RoutedEventArgs e)
        {
            this.autosingle = (bool)this.chkAutoCalSinglePump.choose.IsChecked;
            Parameter para = ParameterManage.GetExpertParameter();
            para.AutoCaliSinglePump = this.autosingle?"1":"0";
            ParameterManage.SetExpertParameter(para);

            if(this.autosingle)
            {
                this.allpumpflag = false;
                this.chkCalAllSmallPumps.choose.IsChecked = allpumpflag;
                para.CalibrateAllSmallPumps = this.allpumpflag ? "1" : "0";
                ParameterManage.SetExpertParameter(para);
            }
        }

        /// <summary>
        /// Ascending and descending each clear overlap mode in both the field and the stored
        /// settings, then restore the localised grid headers through SetOverlapUI.
        /// </summary>
        private void radioAsendOrder_Click(object sender, RoutedEventArgs e)
        {
            isoverlap = false;
            Parameter para = ParameterManage.GetExpertParameter();
            para.OverlappingCalibrate = "0";
            para.CalibrateSamplesSort = "0";
            ParameterManage.SetExpertParameter(para);
            SetOverlapUI(isoverlap);
        }

        private void radioDesendOrder_Click(object sender, RoutedEventArgs e)
        {
            isoverlap = false;
            Parameter para = ParameterManage.GetExpertParameter();
            para.OverlappingCalibrate = "0";
            para.CalibrateSamplesSort = "1";
            ParameterManage.SetExpertParameter(para);
            SetOverlapUI(isoverlap);
        }

        private void radioOverlapping_Click(object sender, RoutedEventArgs e)
        {
            bool isoverlap = (bool)this.radioOverlapping.choose.IsChecked;
            this.SetOverlapUI(isoverlap);
        }

        private void tbColorantDensity_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tbx = sender as TextBox;
            // tbx.Tag is set in cbDispenserCode_SelectionChanged and cbScheme_SelectionChanged, so
            // the check runs with the density last filled in by code.
            ControlHelper.TextBoxCheckNumber(tbx.Text, tbx.Tag.ToString(), tbx);
        }

        private void cbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            List<CalPointModel> calpoints = this.calibrationcontroller.LastCalibrationList;
            // The header checkbox state is pushed into every sample and the whole list is handed
            // to the controller.
            this.SetSelectAll(calpoints);
        }

        private void chkPointStatus_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cbx = sender as CheckBox;

            // The row comes from the grid's CurrentItem, so clicking a checkbox changes the row
            // the grid regards as current.
            CalPointModel calpoint = this.dgSampleData.CurrentItem as CalPointModel;
            calpoint.PointStatus = (bool)cbx.IsChecked;
            this.calibrationcontroller.ModifyPointSamples(calpoint);

            List<CalPointModel> calpoints = this.calibrationcontroller.LastCalibrationList;
            // The header box is checked only when every point is checked. An empty list counts as
            // all checked, because 0 equals 0.
            bool select = calpoints.Where(s => s.PointStatus).Count() == calpoints.Count;
            this.cbCheckAll.IsChecked = select;
        }

        /// <summary>
        /// Does nothing unless dispenser, channel and scheme are all selected. Convert.ToInt32 on
        /// the density text throws on a non-numeric entry, before any command is sent.
        /// </summary>
        private void btnCalibrate_Click(object sender, RoutedEventArgs e)
        {
            if (this.cbDispenserCode.cb.SelectedItem == null)
                return;
            if (this.cbChannelID.cb.SelectedItem == null)
                return;
            if (this.cbScheme.cb.SelectedItem == null)
                return;

            string dispensercode = this.cbDispenserCode.cb.SelectedItem.ToString();
            int channelid = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());
            string scheme = this.cbScheme.cb.SelectedItem.ToString();
            int density = Convert.ToInt32(this.tbColorantDensity.inputText.Text);

            //Install Colorant
            this.calibrationcontroller.InstallColorant(dispensercode, channelid);

            //Get Default Values 
            CanisterConfig cancfg = this.calibrationcontroller.Canisters.First(s => s.Code == this.cbDispenserCode.cb.SelectedItem.ToString());
            int volume =  cancfg.InstalledVolume;

            // The mode is read from the controls, not from the cached flags. All small pumps wins
            // over single pump, and only the plain start uses the overlap and descending radios.
            bool issingle = (bool)this.chkAutoCalSinglePump.choose.IsChecked;
            bool isall = (bool)this.chkCalAllSmallPumps.choose.IsChecked;
            bool isoverlap = (bool)this.radioOverlapping.choose.IsChecked;
            bool isdesend = (bool)this.radioDesendOrder.choose.IsChecked;
            //Start to Calibrate
            if (!isall)
            {
                if (issingle)
                {
                    this.calibrationcontroller.CmdSingleAutoCalibration();
                }
                else
                    this.calibrationcontroller.CmdCalibrationStart(isoverlap, isdesend);
            }
            else
            {
                this.calibrationcontroller.CmdAllSmallPumpAutoCalibration();
            }
        }

        /// <summary>
        /// Verification also needs a position ID. The same colorant install as calibration runs
        /// first, then CmdVerificationStart is sent with no arguments.
        /// </summary>
        private void btnVerify_Click(object sender, RoutedEventArgs e)
        {
            if (this.cbDispenserCode.cb.SelectedItem == null)
                return;
            if (this.cbChannelID.cb.SelectedItem == null)
                return;
            if (this.cbPosId.SelectedItem == null)
                return;
            if (this.cbScheme.cb.SelectedItem == null)
                return;

            string dispensercode = this.cbDispenserCode.cb.SelectedItem.ToString();
            int channelid = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());
            string scheme = this.cbScheme.cb.SelectedItem.ToString();
            int density = Convert.ToInt32(this.tbColorantDensity.inputText.Text);

            //Install Colorant
            this.calibrationcontroller.InstallColorant(dispensercode, channelid);
            
            CanisterConfig cancfg = this.calibrationcontroller.Canisters.First(s => s.Code == this.cbDispenserCode.cb.SelectedItem.ToString());
            int volume = cancfg.InstalledVolume;

            bool issingle = (bool)this.chkAutoCalSinglePump.choose.IsChecked;
            bool isall = (bool)this.chkCalAllSmallPumps.choose.IsChecked;
            //Start to Verify
            this.calibrationcontroller.CmdVerificationStart();
        }

        /// <summary>
        /// Density determination needs only dispenser and channel. Its result comes back through
        /// DeterDensityDone.
        /// </summary>
        private void btnAutoDensity_Click(object sender, RoutedEventArgs e)
        {
            if (this.cbDispenserCode.cb.SelectedItem == null)
                return;
            if (this.cbChannelID.cb.SelectedItem == null)
                return;

            string dispensercode = this.cbDispenserCode.cb.SelectedItem.ToString();
            int channelid = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());

            this.calibrationcontroller.CmdDeterDensity(dispensercode, channelid);
        }

        private void btnSuspend_Click(object sender, RoutedEventArgs e)
        {
            // The same CmdSuspend call is sent whether the button pauses or resumes. Only the
            // label and the AutoDel button differ: AutoDel is disabled while suspended.
            this.issuspend = !this.issuspend;
            if(this.issuspend)
            {
                this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_RESUME);
                this.btnAutoDel.IsEnabled = false;
            }
            else
            {
                this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
                this.btnAutoDel.IsEnabled = true;
            }
            this.calibrationcontroller.CmdSuspend();
        }

        private void btnAbort_Click(object sender, RoutedEventArgs e)
        {
            this.calibrationcontroller.CmdAbort();
        }

        private void btnDelCalibratorData_Click(object sender, RoutedEventArgs e)
        {
            // The list is cleared in place and is a plain List, which raises no change events.
            // Setting DataContext to null and back makes the grid rebuild its rows from the now
            // empty list.
            this.calibrationcontroller.LastCalibrationList.Clear();
            this.dgSampleData.DataContext = null;
            this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;
        }

        /// <summary>
        /// Only unchecked points open the weight dialog; a double click on a checked row or on
        /// empty space does nothing.
        /// </summary>
        private void dgSampleData_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CalPointModel calpoint = this.dgSampleData.CurrentItem as CalPointModel;
            if(calpoint==null || calpoint.PointStatus)
                return;

            CalculationFlow calcflow = new CalculationFlow() { CurrentState = 2, OptionCalOrVerifyMode = 0 };
            // The requested amount is spread evenly over the samples with integer division. For
            // example, SampleID 1, density 400 and 4 samples give (1+1)*400/4 = 200, and the last
            // sample gets the full 400.
            calpoint.SingleDispensingAmount = (calpoint.SampleID + 1) * Convert.ToInt32(this.tbColorantDensity.inputText.Text) / this.calibrationcontroller.LastCalibrationList.Count;
            // The last sample of the list gets CalType 1, every other sample gets 0.
            if (calpoint.SampleID == this.calibrationcontroller.LastCalibrationList.Count - 1)
                calcflow.CalType = 1;
            else
                calcflow.CalType = 0;
            // The controller receives the point with its new amount before the modal InputWeight
            // dialog opens on the new flow object.
            this.calibrationcontroller.ModifyCalibrationSamples(calpoint);


            InputWeight input_wight = new InputWeight(this.calibrationcontroller, calcflow);
            input_wight.ShowDialog();
        }

        private void btnAutoDel_Click(object sender, RoutedEventArgs e)
        {
            // Remembered so that CalJobProgress can keep this row in view while the wizard runs.
            // The value is -1 if no row is selected.
            this.scrollindex = this.dgSampleData.SelectedIndex;
            this.calibrationcontroller.CmdWeighAutoWithoutHost();
            string result = "";
            // The suspend state is recognised by the button's text. If it reads Resume, the run is
            // resumed with code 0 and an empty action name, and the label goes back to Suspend.
            if (btnSuspend.Content.ToString() == UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_RESUME))
            {
                result = this.calibrationcontroller.CmdResume(0, "");
                btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
            }
        }

        private void btnExpert_Click(object sender, RoutedEventArgs e)
        {
            this.calibrationcontroller.CmdConmmunicationTest();
        }

        private void btnSaveCalibratData_Click(object sender, RoutedEventArgs e)
        {
            this.SaveCalData();
        }

        /// <summary>
        /// With autoflag false, the checked points decide the scope: none means nothing is saved,
        /// exactly one saves only that point's row, and more than one saves all points above 0 for
        /// the scheme and channel. With autoflag true the checks are ignored and every point is
        /// saved.
        /// </summary>
        private void SaveCalData(bool autoflag = false)
        {
            bool saveonlyone = false;
            CalPointModel pointmodel = null;
            List<CalPointModel> calpoints = this.calibrationcontroller.LastCalibrationList;
            if (!autoflag)
            {
                if (calpoints.Where(s => s.PointStatus).Count() == 0)
                    return;

                if (calpoints.Where(s => s.PointStatus).Count() == 1)
                {
                    saveonlyone = true;
                    pointmodel = calpoints.Where(s => s.PointStatus).First();
                }
            }
            // Nothing is saved without a scheme, because the row filter is built from it. Single
            // quotes in the name are doubled to fit the filter syntax.
            if (this.cbScheme.cb.SelectedItem == null)
                return;
            string scheme = this.cbScheme.cb.SelectedItem.ToString();
            // The filter uses the selected channel, or 1 when none is selected. GetDataSet then
            // assigns channel through out.
            int channel = 1;
            if (this.cbChannelID.cb.SelectedItem != null)
                channel = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());
            DataSet ds = null;
            if (saveonlyone)
            {
                ds = this.calibrationcontroller.DataHandle.GetDataSet(this.cbDispenserCode.cb.SelectedItem.ToString(), out channel, "scheme = '" + scheme.Replace("'", "''") + "' and channelid = " + channel.ToString() + " and point = " + pointmodel.Point.ToString());
                // From here channel holds the value GetDataSet assigned through out, not the one
                // used in the filter.
                CalculationFlow calcflow = CalibrationData.GetCalculationFlowFromPointModel(pointmodel, this.cbDispenserCode.cb.SelectedItem.ToString(), channel, "", 0, 0);
                // The column number is SampleID + 1, so sample 0 writes column 1.
                this.calibrationcontroller.DataHandle.SetColumn(calcflow, pointmodel.SampleID+1);
                ds.Tables[0].Rows[0].AcceptChanges();
            }
            else
                ds = this.calibrationcontroller.DataHandle.GetDataSet(this.cbDispenserCode.cb.SelectedItem.ToString(), out channel, "scheme = '" + scheme.Replace("'", "''") + "' and channelid = " + channel.ToString() + " and point > 0 ");
            
            if (ds == null)
                return;
            // The selected rows are handed to DataHandle before Submit, which works on this data
            // set.
            this.calibrationcontroller.DataHandle.SetFineTunningDataSet = ds;

            Parameter para = ParameterManage.GetGeneralParameter();
            bool isBackup = para.DataBackup == "1";

            // A successful save with backup enabled goes to DataHandle.Backup with no message box.
            // Without backup, the success message is shown. A failed Submit shows the failure
            // message in both cases.
            if (this.calibrationcontroller.DataHandle.Submit())
            {
                if (isBackup)
                    this.calibrationcontroller.DataHandle.Backup();
                else
                {
                    MsgBox.Warn(UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_MSG_SAVESUCCESS));
                }
            }
            else
                MsgBox.Warn(UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_MSG_SAVEFAIL));
            
        }

        /// <summary>
        /// Falls back to the root of drive C when DbExportPath is empty or names a folder that does
        /// not exist.
        /// </summary>
        private string GetExportPath()
        {
            Parameter para = ParameterManage.GetSettingsParameter();
            string folder = para.DbExportPath;
            if (string.IsNullOrEmpty(folder))
                folder = "C:\\";
            else
            {
                if (!Directory.Exists(folder))
                    folder = "C:\\";
            }
            return folder;
        }

        /// <summary>
        /// Each row is joined with a comma after every field, so ["1","2"] becomes "1,2,". The file
        /// name is appended directly to csvpath, so the path needs a trailing separator. A second
        /// export on the same day overwrites the file, because File.WriteAllLines replaces it.
        /// </summary>
        private void ExportCSV(string csvpath, List<string[]> caldatas)
        {
            List<string> strs = new List<string>();
            caldatas.ForEach(m =>
            {
                string str = "";
                for (int i = 0; i < m.Length; i++)
                    str += m[i]+",";
                strs.Add(str);
            });

            string filepath = csvpath + "CalibrationData_" + DateTime.Now.ToString("yyyyMMdd") + ".csv";
            File.WriteAllLines(filepath, strs);
        }

        /// <summary>
        /// Runs after the last point of a run. It deletes expired data, optionally asks to save and
        /// back up, then queues the reset of the controller state and grids on the UI thread. The
        /// returned value is always false, and it is returned before the reset runs.
        /// </summary>
        private bool HandleLastPoint(Action setuiaction)
        {
            //Delete First Point Data
            this.calibrationcontroller.DataHandle.DeleteExpireData();

            //Save to DB
            Parameter gpara = ParameterManage.GetGeneralParameter();
            // Both settings are read once per call, so a change made while the save prompt is open
            // has no effect on this run.
            bool isAutoSave = gpara.AutoSaveCalibrationData == "1";
            bool isBackup = gpara.DataBackup == "1";
            // Saving here is only offered when auto-save is enabled. Even then the user must
            // confirm with Yes. Backup and the success message follow only a successful Submit.
            if (isAutoSave)
            {
                // The prompt is modal, so the reset queued below does not start until the user has
                // answered.
                if (MessageBox.Show(UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_MSG_SAVE), UILanguageService.GetInstance().TitlesString, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (this.calibrationcontroller.DataHandle.Submit())
                    {
                        if (isBackup)
                            this.BackupCalibrateData();
                        else
                        {
                            MsgBox.Warn(UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_MSG_SAVESUCCESS));
                        }
                    }
                    else
                        MsgBox.Warn(UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_MSG_SAVEFAIL));
                }
            }

            // result is never changed; callers drop the returned value.
            bool result = false;
            // The reset runs on the UI thread through Dispatcher.BeginInvoke, once the caller has
            // finished, so a CmdWizardContinue of the caller still goes to this run's dispenser.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                //Clear Control State
                this.Dispatcher.Invoke(setuiaction);

                //Reset Data
                this.calibrationcontroller.LastCalibrationList.ForEach(m => { if (m.PointStatus) m.PointStatus = false; });
                // The fields are cleared in this order after setuiaction has run. The next job
                // starts with no dispenser, scheme or channel and with point, sensor and step back
                // at 0, so CmdWizardContinue must have been sent before this runs.
                this.calibrationcontroller.DataHandle.Datas.Clear();
                this.calibrationcontroller.ColorantID = "";
                this.calibrationcontroller.ColorantDensity = 0;
                this.calibrationcontroller.DispenserCode = "";
                this.calibrationcontroller.Scheme = "";
                this.calibrationcontroller.ChannelID = 0;
                this.calibrationcontroller.CurrentPoint = 0;
                this.calibrationcontroller.CurrentSensorY = 0;
                this.calibrationcontroller.CurrentStep = 0;

                //Refresh Data Grid
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.dgCheckData.DataContext = null;
                    this.dgCheckData.DataContext = this.calibrationcontroller.DataHandle.Datas;
                    this.dgSampleData.DataContext = null;
                    this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;
                }));
            }));
            return result;
        }

        /// <summary>
        /// Finishes the fine-tuning run through the last-point path. The button reset is queued,
        /// and the wizard continue command goes out before the reset.
        /// </summary>
        private void btnFineTurnData_Click(object sender, RoutedEventArgs e)
        {
            this.HandleLastPoint(delegate ()
            {
                this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
                this.btnAutoDel.IsEnabled = false;
                this.btnCalibrate.IsEnabled = true;
                this.btnVerify.IsEnabled = true;
                this.btnSaveCalibratData.IsEnabled = false;
                this.btnFineTurnData.IsEnabled = false;
                this.btnExpert.IsEnabled = true;
            });

            // Continues the wizard right away. The reset of HandleLastPoint runs after this handler.
            string result = this.calibrationcontroller.CmdWizardContinue();
        }

        /// <summary>
        /// The window receives the controller's current dispenser code, which is an empty string
        /// after HandleLastPoint has reset it. The handler is attached to each new window instance.
        /// </summary>
        private void btnCalRecords_Click(object sender, RoutedEventArgs e)
        {
            CalRecordManageWindow win = new CalRecordManageWindow(this.calibrationcontroller.DispenserCode, 0, this.isconnected);
            win.ContinueTestEvent += Popupwindow_ContinueTestEvent;
            win.ShowDialog();
        }

        private void Popupwindow_ContinueTestEvent(object sender, ContinueTestEventArgs e)
        {
            // A single pump test puts the page into the suspended state first, with the Resume
            // label, and sends CmdSuspend before the test command.
            this.issuspend = true;
            this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_RESUME);
            string result = this.calibrationcontroller.CmdSuspend();
            Parameter para = ParameterManage.GetSettingsParameter();
            // SinglePumpTestWeightRequest must hold an integer string, or Convert.ToInt32 throws.
            int weight = Convert.ToInt32(para.SinglePumpTestWeightRequest);
            // The support value is formatted as four uppercase hex digits: 26 becomes
            // "Support=0x001A".
            string support = "Support=0x" + e.Support.ToString("X4");
            // Only the first selected item's code is sent, with the channel and weight as strings.
            result = calibrationcontroller.CmdCustomer((byte)CalCommandType.SinglePumpTest, e.SelectedItems[0].Code, e.ChannelID.ToString(), weight.ToString(), support);
        }

        /// <summary>
        /// The combos are filled from the controller whether or not the connection succeeded. The
        /// first entries are selected only after a successful connect.
        /// </summary>
        private void calibrationcontroller_DriverInitConnected(object sender, ResultEventArgs e)
        {
            Dispatcher.Invoke(new Action(delegate ()
            {
                this.isconnected = e.Result;
                this.cbDispenserCode.cb.ItemsSource = calibrationcontroller.Canisters.Select(s => s.Code);
                this.cbPosId.ItemsSource = calibrationcontroller.SensorYs;
                this.cbScheme.cb.ItemsSource = calibrationcontroller.Schemes.Select(s => s.Name);

                if (e.Result)
                {
                    // Selecting the first dispenser triggers cbDispenserCode_SelectionChanged,
                    // which loads that canister's channels and density.
                    if (this.cbDispenserCode.cb.Items.Count > 0)
                        this.cbDispenserCode.cb.SelectedIndex = 0;
                    if (this.cbChannelID.cb.Items.Count > 0)
                        this.cbChannelID.cb.SelectedIndex = 0;
                    if (this.cbPosId.Items.Count > 0)
                        this.cbPosId.SelectedIndex = 0;
                }
            }));
        }

        /// <summary>
        /// Chooses the UI state by outcome and platform: failure gives 2 on CRAPCIHN and CRAPCITW,
        /// otherwise 0; success gives 3 or 5. Both grids are then rebound, and a successful run is
        /// saved automatically when AutoSaveCalibrationData is "1".
        /// </summary>
        private void calibrationcontroller_CalibrationDone(object sender, ResultEventArgs e)
        {
            try
            {
                Dispatcher.Invoke(new Action(delegate ()
                {
                    // The constructor already attached these handlers, so attaching them again
                    // here adds a second subscription unless the controller removed the first.
                    if (!e.Result)
                    {
                        // A job the dispenser did not take has let go of the progress, message and
                        // weight handlers, so they are attached again here for the next job.
                        calibrationcontroller.CalJobProgress += calibrationcontroller_CalJobProgress;
                        calibrationcontroller.ShowMessage += calibrationcontroller_ShowMessage;
                        calibrationcontroller.NoticeInputWeight += calibrationcontroller_NoticeInputWeight;

                        if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            ControUIState(2);
                        else
                            ControUIState(0);
                    }
                    else
                    {
                        if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            ControUIState(3);
                        else
                            ControUIState(5);
                    }

                    this.dgCheckData.DataContext = null;
                    this.dgCheckData.DataContext = this.calibrationcontroller.DataHandle.Datas;
                    this.dgSampleData.DataContext = null;
                    this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;

                    bool isautosave = ParameterManage.GetGeneralParameter().AutoSaveCalibrationData == "1";
                    // SaveCalData(true) saves every point above 0 whatever the checkboxes show,
                    // and still needs a selected scheme.
                    if (e.Result && isautosave)
                        this.SaveCalData(true);
                }));
            }
            catch(Exception ex)
            {
                // An exception thrown inside the dispatched delegate propagates out of
                // Dispatcher.Invoke to this catch. It is logged with its stack trace and then
                // handed to the main window.
                Logger.GetInstance().Info("DriverLogInfo", "ERROR:" + ex.Message + "\r\n" + ex.StackTrace);
                MainWindow.GetInstance().ExceptionProcess(ex);
            }
        }

        /// <summary>
        /// Failure gives state 8, success gives state 9. Both paths rebind the two grids, with the
        /// rebinding done before the state change on success and after it on failure.
        /// </summary>
        private void calibrationcontroller_VerifingDone(object sender, ResultEventArgs e)
        {
            try
            {
                Dispatcher.Invoke(new Action(delegate ()
                {
                    if(!e.Result)
                    {
                        calibrationcontroller.CalJobProgress += calibrationcontroller_CalJobProgress;
                        calibrationcontroller.ShowMessage += calibrationcontroller_ShowMessage;
                        calibrationcontroller.NoticeInputWeight += calibrationcontroller_NoticeInputWeight;

                        ControUIState(8);

                        this.dgCheckData.DataContext = null;
                        this.dgCheckData.DataContext = this.calibrationcontroller.DataHandle.Datas;
                        this.dgSampleData.DataContext = null;
                        this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;
                    }
                    else
                    {
                        this.dgCheckData.DataContext = null;
                        this.dgCheckData.DataContext = this.calibrationcontroller.DataHandle.Datas;
                        this.dgSampleData.DataContext = null;
                        this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;
                        ControUIState(9);
                    }
                }));
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Info("DriverLogInfo", "ERROR:" + ex.Message + "\r\n" + ex.StackTrace);
                MainWindow.GetInstance().ExceptionProcess(ex);
            }
        }

        private void calibrationcontroller_DeterDensityDone(object sender, ResultEventArgs e)
        {
            try
            {
                Dispatcher.Invoke(new Action(delegate ()
                {
                    // The density determined by the controller replaces whatever the user typed in
                    // the density box.
                    int initdensity = Convert.ToInt32(this.calibrationcontroller.ColorantDensity);
                    tbColorantDensity.inputText.Text = initdensity.ToString();
                    this.dgCheckData.DataContext = null;
                    this.dgCheckData.DataContext = this.calibrationcontroller.DataHandle.Datas;
                    this.dgSampleData.DataContext = null;
                    // On CRAPCIHN and CRAPCITW the grid is bound to four generated samples.
                    // Elsewhere it gets an empty list. Either way the grid is not bound to
                    // LastCalibrationList until a later rebind.
                    if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                    {
                        ControUIState(1);
                        this.dgSampleData.DataContext = this.CreatSampleData(initdensity);
                    }
                    else
                    {
                        ControUIState(10);
                        this.dgSampleData.DataContext = new List<CalPointModel>();
                    }
                }));
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Info("DriverLogInfo", "ERROR:" + ex.Message + "\r\n" + ex.StackTrace);
                MainWindow.GetInstance().ExceptionProcess(ex);
            }
        }

        private void calibrationcontroller_CalJobProgress(object sender, CalJobProgressEventArgs e)
        {
            Dispatcher.Invoke(new Action(delegate ()
            {
                // In wizard mode a progress of 0 only clears the flag and does not scroll. Any
                // other value keeps the row from scrollindex in view. Outside wizard mode the row
                // reported by the event is scrolled to.
                if (wizardflag)
                {
                    if (Convert.ToInt32(e.CompletedPercentage) == 0)
                        wizardflag = false;
                    else
                        this.dgSampleData.ScrollIntoView(DisplayCalGraph[scrollindex]);
                }
                else
                {
                    this.dgSampleData.ScrollIntoView(e.Point);
                }
                this.probar.Value = e.CompletedPercentage;
            }));
        }

        private void calibrationcontroller_ShowMessage(object sender, ResultEventArgs e)
        {
            Dispatcher.Invoke(new Action(delegate ()
            {
                // State 7 disables suspend, calibrate, verify and most data buttons before the
                // message is handled. The branches below then set the final state.
                this.ControUIState(7);
                // When MainWindow.ExecuteCommand is false, only the state 7 change happens and the
                // message is not shown.
                if (MainWindow.GetInstance().ExecuteCommand)
                {
                    MessageBoxResult mre;
                    if (Convert.ToInt32(e.Result) == 3)   //Comunication error
                    {
                        if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            this.ControUIState(2);
                        else
                            this.ControUIState(3);

                        // Yes resumes with the same code and the action name from the event. Any
                        // other answer aborts the run.
                        mre = MsgBox.Ask(e.Msg);

                        if (mre == MessageBoxResult.Yes)
                            this.calibrationcontroller.CmdResume(Convert.ToInt32(e.Result), e.ActionName);
                        else
                            this.calibrationcontroller.CmdAbort();
                        return;
                    }
                    else if (Convert.ToInt32(e.Result) == 4)   //ErrorMsg
                    {
                        this.ControUIState(2);
                        MsgBox.Error(e.Msg);
                        return;
                    }
                    else if (Convert.ToInt32(e.Result) == 10302)
                    {
                        if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            this.ControUIState(2);
                        else
                            this.ControUIState(8);

                        MsgBox.Warn(e.Msg);
                        this.calibrationcontroller.CmdResume(0, e.ActionName);
                        return;
                    }

                    // From here on the page is in wizard mode, which changes how CalJobProgress
                    // scrolls and whether ControUIState enables the Expert button.
                    wizardflag = true;
                    int result = Convert.ToInt32(e.Result);

                    MsgBox.Warn(e.Msg);
                    // Code 10013 sets state 5 and, when DataBackup is "1", backs up through
                    // BackupCalibrateData. That path sends the inserted and updated rows to the
                    // controller.
                    if (result == 10013)
                    {
                        this.ControUIState(5);
                        Parameter para = ParameterManage.GetGeneralParameter();
                        bool isBackup = para.DataBackup == "1";
                        if (isBackup)
                            this.BackupCalibrateData();
                    }
                    else if (result == 10029 || result == 10014)
                    {
                        // The record is taken at CurrentStep, and its SampleID selects the
                        // matching grid row. Code 10029 also backs up through DataHandle.Backup
                        // when backup is enabled; code 10014 does not.
                        CalculationFlow cal = this.calibrationcontroller.AutoCalRecords[this.calibrationcontroller.CurrentStep];
                        this.dgSampleData.SelectedIndex = cal.SampleID;
                        if(calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            this.ControUIState(1);
                        else if (result == 10014)
                            this.ControUIState(2);
                        else
                            this.ControUIState(5);

                        if (result != 10014)
                        {
                            Parameter para = ParameterManage.GetGeneralParameter();
                            bool isBackup = para.DataBackup == "1";
                            if (isBackup)
                                this.calibrationcontroller.DataHandle.Backup();
                        }
                    }
                    else if (result == 10033)    //Discover Overflow
                    {
                        // The record for this code is indexed by CurrentPoint, not by CurrentStep
                        // as in the other branches.
                        CalculationFlow cal = this.calibrationcontroller.AutoCalRecords[this.calibrationcontroller.CurrentPoint];
                        this.dgSampleData.SelectedIndex = cal.SampleID;
                        if(calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            this.ControUIState(4);
                        else
                            this.ControUIState(6);
                    }
                    else if (result == 10028 || result == 10025 || result == 10032)
                    {
                        // For code 10028 only the buttons are reset. For 10025 and 10032 the
                        // sample grid is also rebound inside the queued action.
                        bool verifyflag = result == 10028;

                        if(verifyflag)
                            this.HandleLastPoint(delegate ()
                            {
                                this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
                                this.btnAutoDel.IsEnabled = false;
                                this.btnCalibrate.IsEnabled = true;
                                this.btnVerify.IsEnabled = true;
                                this.btnSaveCalibratData.IsEnabled = false;
                                this.btnFineTurnData.IsEnabled = false;
                                this.btnExpert.IsEnabled = true;
                            });
                        else
                            this.HandleLastPoint(delegate ()
                            {
                                this.dgSampleData.DataContext = null;
                                this.dgSampleData.DataContext = this.calibrationcontroller.LastCalibrationList;
                                this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
                                this.btnAutoDel.IsEnabled = false;
                                this.btnCalibrate.IsEnabled = true;
                                this.btnVerify.IsEnabled = true;
                                this.btnSaveCalibratData.IsEnabled = false;
                                this.btnFineTurnData.IsEnabled = false;
                                this.btnExpert.IsEnabled = true;
                            });

                        // This runs before the reset queued by HandleLastPoint, so the controller
                        // still holds the dispenser, scheme and step of the run that is ending.
                        string result1 = this.calibrationcontroller.CmdWizardContinue();
                    }
                    else if (result == 10030 || result == 10031)
                    {
                        // Codes 10030 and 10031 end the run the same way as 10028: the buttons are
                        // reset and the wizard is continued.
                        this.HandleLastPoint(delegate ()
                        {
                            this.btnSuspend.Content = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SUSUPEND);
                            this.btnAutoDel.IsEnabled = false;
                            this.btnCalibrate.IsEnabled = true;
                            this.btnVerify.IsEnabled = true;
                            this.btnSaveCalibratData.IsEnabled = false;
                            this.btnFineTurnData.IsEnabled = false;
                            this.btnExpert.IsEnabled = true;
                        });

                        string result1 = this.calibrationcontroller.CmdWizardContinue();
                    }
                    else
                    {
                        if (calibrationcontroller.Platform == Model.Platform.CRAPCIHN || calibrationcontroller.Platform == Model.Platform.CRAPCITW)
                            this.ControUIState(3);
                        else
                            this.ControUIState(8);
                    }
                }
            }));
        }

        private void calibrationcontroller_NoticeInputWeight(object sender, EventArgs e)
        {
            Dispatcher.Invoke(new Action(delegate ()
            {
                // In one-step flow a new flow at state 0 is registered and the weight dialog opens
                // at once, with no grid lookup.
                if (this.calibrationcontroller.FlowType == EnumFlowType.OneStepFlow)
                {
                    CalculationFlow calcflow = new CalculationFlow() { CurrentState = 0, OptionCalOrVerifyMode = 0 };
                    this.calibrationcontroller.ModifyCalibrationSamples(calcflow);
                    this.ControUIState(0);

                    InputWeight input_wight = new InputWeight(this.calibrationcontroller, calcflow);
                    input_wight.ShowDialog();
                    return;
                }

                // A negative step means there is no record to show, so only state 4 is set.
                if (calibrationcontroller.CurrentStep < 0)
                {
                    ControUIState(4);
                    return;
                }
                // The record at CurrentStep decides the state: CurrentState 0 gives state 0, any
                // other value gives state 4. Its SampleID selects and scrolls to the grid row.
                CalculationFlow cal = this.calibrationcontroller.AutoCalRecords[this.calibrationcontroller.CurrentStep];
                if (cal.CurrentState == 0)
                    this.ControUIState(0);
                else
                    this.ControUIState(4);

                this.dgSampleData.SelectedIndex = cal.SampleID;
                this.dgSampleData.ScrollIntoView(cal);

                Parameter para = ParameterManage.GetGeneralParameter();
                if (para.AutoInputWeight == "1")
                {
                    // With AutoInputWeight "1", the weight is taken automatically through the
                    // AutoDel button's handler. Passing nulls works because that handler reads
                    // neither argument.
                    this.btnAutoDel_Click(null, null);
                }
                else     //Popup
                {
                    InputWeight input_wight = new InputWeight(this.calibrationcontroller, cal);
                    input_wight.ShowDialog();
                }
            }));
        }

        /// <summary>
        /// Only the Operator level is restricted: save, delete and Expert are disabled. Every other
        /// level keeps the buttons as they are.
        /// </summary>
        private void InitUserRight()
        {
            if (LoginedUserService.GetInstance().CurrentLevel == LoginedUserLevel.Operator)
            {
                this.btnSaveCalibratData.IsEnabled = false;
                this.btnDelCalibratorData.IsEnabled = false;
                this.btnExpert.IsEnabled = false;
            }
        }

        /// <summary>
        /// Groups of flags share control settings, and the three blocks run in order, so a later
        /// block can override an earlier one. Flags 5, 0xc and 0xf fall into the else branch of
        /// the second block, which disables most buttons. The third block then re-enables some of
        /// them on CRAPCIN and CRAPCRN.
        /// </summary>
        private void ControUIState(int flag)
        {
            /*
             * Flag: 
             *  0: When click Verify Button. The controls need to be disabled.
             *  1: When cillent call the Driver.Calibrator function press the fineturn button
             *  2: When cillent call the Driver.Calibrator function press the goon button and then suspend
             *  3: When cillent call the Driver.Calibrator function press the goon button and then finished
             *  4: When cillent call the Driver.Calibrator function press the discover button
             *  5, 0x14: When Abort
             *  6: When the function finished and occur errors
             *  7: ShowMessage
             *  8: When press the Verify button and then suspend
             *  9: When press the Verify button and then finished
             * 10: When press the In Place button and then finished
             * 11: When press the Calibrate turning completed
             * 0xc: Disable TopFrame
             * 0xd: Enable TopFrame
             * 0xf: ClearDataGrid
             * 0x10: Verify Success
             * 0x11: FineTurn Success
             * 0x12: Abort Success
             * 0x13: Calibrate Completely
             */
            if (flag == 0 || flag == 6)
            {
                // Flags 0 and 6 set the selector labels to the 234 grey and lock dispenser,
                // channel, scheme, position and density. They also switch the tolerance column
                // back to an editable tolerance header, hide the degree column, and restore both
                // pump checkboxes from the cached flags.
                cbDispenserCode.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                cbChannelID.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                cbPosId.IsEnabled = false;
                cbPosId.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                tbPosID.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                cbScheme.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                tbColorantID.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                tbColorantDensity.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));

                this.cbDispenserCode.cb.IsEnabled = false;
                this.cbChannelID.cb.IsEnabled = false;
                this.cbScheme.cb.IsEnabled = false;
                this.tbColorantDensity.inputText.IsEnabled = false;
                this.tbhead_Tolerance.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_TOLERANCE);
                this.tbhead_Tolerance.IsReadOnly = false;
                this.tbhead_Degree.Visibility = Visibility.Collapsed;

                this.chkAutoCalSinglePump.choose.IsChecked = autosingle;
                this.chkCalAllSmallPumps.choose.IsChecked = allpumpflag;
            }

            // This list leaves out 0 and 5, so flag 0 passes the first block, then falls into the
            // else branch here. On platforms other than CRAPCIN and CRAPCRN it ends with every
            // action button disabled.
            if (flag == 1 || flag == 2 || flag == 3 || flag == 4 || flag == 6 || flag == 7 || flag == 8 || flag == 9 || flag == 10)
            {
                if (flag == 3)
                    btnSuspend.IsEnabled = false;
                else
                    btnSuspend.IsEnabled = true;
                if (flag == 4)
                    btnCalibrate.IsEnabled = false;
                else
                    btnCalibrate.IsEnabled = true;
                if (flag == 1)
                    btnVerify.IsEnabled = false;
                else
                    btnVerify.IsEnabled = true;

                // Flag 7 first gets suspend, calibrate and verify enabled by the three checks
                // above, and this block then disables all three.
                if (flag == 7)
                {
                    btnSuspend.IsEnabled = false;
                    btnCalibrate.IsEnabled = false;
                    btnVerify.IsEnabled = false;
                }

                // Auto density is disabled for every flag in this list, and the position selector
                // is locked further down.
                btnAutoDensity.IsEnabled = false;
                if (flag == 1 || flag == 2 || flag == 4 || flag == 6 || flag == 7)
                {
                    btnAutoDel.IsEnabled = true;
                    btnSaveCalibratData.IsEnabled = false;
                    btnFineTurnData.IsEnabled = false;
                    this.btnDelCalibratorData.IsEnabled = false;
                }
                else if (flag == 3 || flag == 8 || flag == 9 || flag == 10)
                {
                    this.btnDelCalibratorData.IsEnabled = false;
                    this.btnSaveCalibratData.IsEnabled = true;
                    btnFineTurnData.IsEnabled = false;
                    // Flags 9 and 10 turn the tolerance column into a read-only error column with
                    // the degree column shown. Flag 9 then enables fine-tuning and flag 10
                    // disables it; save stays disabled for both.
                    if (flag == 9 || flag == 10)
                    {
                        this.btnSaveCalibratData.IsEnabled = false;

                        this.tbhead_Tolerance.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_COLORANTDISPENSER_ERROR);
                        this.tbhead_Tolerance.IsReadOnly = true;
                        this.tbhead_Degree.Visibility = Visibility.Visible;
                    }
                    if (flag == 10)
                        this.btnFineTurnData.IsEnabled = false;
                    else
                        btnFineTurnData.IsEnabled = true;
                }

                this.cbPosId.IsEnabled = false;
                this.cbPosId.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                this.tbPosID.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                this.chkCalAllSmallPumps.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                this.chkAutoCalSinglePump.lable.Foreground = new SolidColorBrush(Color.FromRgb(234, 234, 234));
                if (flag != 8)
                    btnExpert.IsEnabled = true;
                else
                    btnExpert.IsEnabled = false;

                this.btnCalRecords.IsEnabled = true;
            }
            else
            {
                // Abort and the records button are disabled here too, and Expert is enabled only
                // outside wizard mode.
                btnSuspend.IsEnabled = false;
                btnCalibrate.IsEnabled = false;
                btnVerify.IsEnabled = false;
                btnAutoDensity.IsEnabled = false;
                btnFineTurnData.IsEnabled = false;
                btnSaveCalibratData.IsEnabled = false;
                btnAbort.IsEnabled = false;

                btnAutoDel.IsEnabled = false;
                if (wizardflag)
                    btnExpert.IsEnabled = false;
                else
                    btnExpert.IsEnabled = true;

                this.btnCalRecords.IsEnabled = false;
            }
            // For flag 3 this block runs after the second block, so Abort ends disabled. On
            // CRAPCIN and CRAPCRN, calibrate, verify, auto density and save are enabled again,
            // while suspend, fine-tuning and AutoDel are disabled.
            if (flag <= 5 || flag == 8 || flag == 9 || flag == 10 || flag == 0xc || flag == 0xf)
            {
                this.btnAbort.IsEnabled = false;

                if(this.calibrationcontroller.Platform == Model.Platform.CRAPCIN || this.calibrationcontroller.Platform == Model.Platform.CRAPCRN)
                {
                    this.btnSuspend.IsEnabled = false;
                    this.btnCalibrate.IsEnabled = true;
                    this.btnVerify.IsEnabled = true;
                    this.btnAutoDensity.IsEnabled = true;
                    this.btnFineTurnData.IsEnabled = false;
                    this.btnSaveCalibratData.IsEnabled = true;
                    this.btnAutoDel.IsEnabled = false;
                }

                // Flags 3, 5, 8, 10 and 0xf recolour the labels to the 57,112,82 colour and enable
                // the scheme combo, on every platform except CRAPCIN.
                if((flag == 3|| flag == 5 || flag == 8 || flag == 10 || flag == 0xf) && this.calibrationcontroller.Platform != Model.Platform.CRAPCIN)
                {
                    cbDispenserCode.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    cbChannelID.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    cbPosId.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    tbPosID.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    cbScheme.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    tbColorantID.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    tbColorantDensity.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    chkCalAllSmallPumps.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));
                    chkAutoCalSinglePump.lable.Foreground = new SolidColorBrush(Color.FromRgb(57, 112, 82));

                    this.cbScheme.cb.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Overlapping mode blanks every sample grid header. Otherwise each header is reloaded from
        /// the language service, including the tolerance header that flags 9 and 10 replace.
        /// </summary>
        private void SetOverlapUI(bool overlap)
        {
            if(overlap)
            {
                this.dgtcChoose.Header = "";
                this.tbhead_SampleId.Header = "";
                this.tbhead_ChannelId.Header = "";
                this.tbhead_Step.Header = "";
                this.tbhead_RequenstAmount.Header = "";
                this.tbhead_DispenserAmount.Header = "";
                this.tbhead_DValue.Header = "";
                this.tbhead_Tolerance.Header = "";
            }
            else
            {
                this.dgtcChoose.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_CHOOSE);
                this.tbhead_SampleId.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_SAMPLEID);
                this.tbhead_ChannelId.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_CHANNELID);
                this.tbhead_Step.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_STEP);
                this.tbhead_RequenstAmount.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_REQUENSTAMOUNT);
                this.tbhead_DispenserAmount.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_TITLELABEL_CALIBRATE_PRE_DISPENSERAMOUNT);
                this.tbhead_DValue.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_DVALUE);
                this.tbhead_Tolerance.Header = UILanguageService.GetInstance().GetResourceString(LanguageResourceKeys.STR_CALIBRATE_TOLERANCE);
            }
        }

        /// <summary>
        /// Toggles the twelfth grid column. Hidden keeps the column's width in the layout, while
        /// Collapsed would remove it.
        /// </summary>
        private void SetManyPosUI(bool ismanypos)
        {
            if(ismanypos)
            {
                this.dgSampleData.Columns[11].Visibility = Visibility.Visible;
            }
            else
            {
                this.dgSampleData.Columns[11].Visibility = Visibility.Hidden;
            }
        }

        private void SetSelectAll(List<CalPointModel> calpoints)
        {
            bool select = (bool)this.cbCheckAll.IsChecked;
            calpoints.ForEach(s =>
            {
                s.PointStatus = select;
            });
            this.calibrationcontroller.ModifyPointSamples(calpoints);
        }

        /// <summary>
        /// Each group of inserted rows becomes one CalCurveData built from its first row. Column 5
        /// gives the dispenser code and column 6 the channel, and every row adds columns 15-&gt;16,
        /// 17 and 18 to the curve arrays. SetCalibratorResult must be assigned before each command,
        /// because the command follows that property.
        /// </summary>
        private void BackupCalibrateData(bool autoflag = false)
        {
            List<DataRow[]> insertrows = this.calibrationcontroller.DataHandle.InsertRows;
            foreach (DataRow[] inrws in insertrows)
            {
                CalCurveData caldata = CalibrationData.GetCalCurveDataFromDataRow(inrws[0]);
                caldata.DispenserCode = inrws[0][5].ToString();
                caldata.ChannelID = Convert.ToInt32(inrws[0][6]);
                caldata.CurveUnitArray = new List<string>();
                caldata.CurveDValueArray = new List<string>();
                caldata.CurveToleranceArray = new List<string>();
                foreach (DataRow dr in inrws)
                {
                    caldata.CurveUnitArray.Add(dr[15].ToString() + "->" + dr[16].ToString());
                    caldata.CurveDValueArray.Add(dr[17].ToString());
                    caldata.CurveToleranceArray.Add(dr[18].ToString());
                }
                this.calibrationcontroller.SetCalibratorResult = caldata;
                this.calibrationcontroller.CmdSaveToDbCmd();
            }
            List<DataRow[]> updaterows = this.calibrationcontroller.DataHandle.UpdateRows;
            foreach (DataRow[] uprws in updaterows)
            {
                // Updated groups keep the dispenser and channel that GetCalCurveDataFromDataRow
                // reads. They are marked with ImportFilePath "Modified" and go to the
                // compressed-file backup instead of the database save.
                CalCurveData caldata = CalibrationData.GetCalCurveDataFromDataRow(uprws[0]);
                caldata.CurveUnitArray = new List<string>();
                caldata.CurveDValueArray = new List<string>();
                caldata.CurveToleranceArray = new List<string>();
                foreach (DataRow dr in uprws)
                {
                    caldata.CurveUnitArray.Add(dr[15].ToString() + "->" + dr[16].ToString());
                    caldata.CurveDValueArray.Add(dr[17].ToString());
                    caldata.CurveToleranceArray.Add(dr[18].ToString());
                }
                caldata.ImportFilePath = "Modified";
                this.calibrationcontroller.SetCalibratorResult = caldata;
                this.calibrationcontroller.CmdBackupToCompresFile();
            }
        }

        /// <summary>
        /// Builds four checked sample points, numbered 0 to 3 with points 1 to 4, for the selected
        /// channel. The tolerance is a random value from 6 to 9, because the upper bound of
        /// Random.Next is exclusive.
        /// </summary>
        private List<CalPointModel> CreatSampleData(int initdensity)
        {
            Random rd = new Random();
            int channelid = Convert.ToInt32(this.cbChannelID.cb.SelectedItem.ToString());
            CanisterConfig con = calibrationcontroller.Canisters.First(s => s.Code == cbDispenserCode.cb.SelectedItem.ToString());

            int count = calibrationcontroller.LastCalibrationList.Count;
            List<CalPointModel> samples = new List<CalPointModel>();
            double verifyweight = 0.0;
            double volumerate = 0.0;
            for (int i = 0; i < 4; i++)
            {
                // On CRAPCIRN with a non-zero density, each sample's weight comes from the
                // converted digit value of i+1, and its rate is that digit value divided by the
                // density. A zero density takes the fallback branch instead of dividing by it.
                if(calibrationcontroller.Platform == Model.Platform.CRAPCIRN && initdensity!=0)
                {
                    int digitvalue = ColorimetricAndDensitometricParameters.ConvertRealValueToDigitValueAbs(i + 1, ColorexpertConfigTypes.DENSITYTVALUE);
                    verifyweight = this.calibrationcontroller.GetModelWeightRequestOfKgmRealValue(digitvalue);
                    volumerate = digitvalue / (initdensity * 1.0);
                }
                else
                {
                    // Fallback: every sample uses the canister's cleaning volume at rate 0.99. A
                    // cleaning volume of 1000 gives (int)(1000*0.99) = 990 for each volume field.
                    verifyweight = con.CleaningVolume;
                    volumerate = 0.99;
                }

                CalPointModel sm = new CalPointModel
                {
                    SampleID = i,
                    Point = i + 1,
                    EnableDrawOrNot = false,
                    ChannelID = channelid,
                    Step = 0,
                    PointStatus = true,
                    DispensingVolume = (int)(verifyweight * volumerate),
                    VerifyDispensingVolume = (int)(verifyweight * volumerate),
                    SingleDispensingAmount = (int)(verifyweight * volumerate),
                    ToleranceValue = rd.Next(6, 10),
                    UsingRemoteControl = true
                };
                samples.Add(sm);
            }
            return samples;
        }
    }
}
