/*
 * Runs a WPF dispenser calibration page. Its buttons start scale setup, calibration, verification,
 * density, pause, abort, delete and save jobs on a MultiCalibrationController and the shared
 * CalibrateManage singleton. The controller's completion events copy the returned point results
 * into CalibrateManage.Instance.cp_all, which every grid and export reads. Handlers are attached
 * and a point reload started on Loaded, and detached on Unloaded; the reload's finish event fills
 * the grids and unlocks the page. ControUIState(1) locks the page for a job and ControUIState(2)
 * unlocks it. The BtnContent mode decides which buttons each completion re-enables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using SollaTra.Common.CustomControls;
using SollaTra.ColorExpert.LanguageKeys;
using System.IO;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Utility;
using System.Windows.Input;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.DriverVersion;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    public partial class MultiCalibrate : UserControl
    {
        #region Member Data

        /// <summary>
        /// One controller per control instance, created in the constructor and kept across Loaded
        /// and Unloaded. Every job, pause, resume and stop goes through it, and its events come
        /// back to the handlers attached in Loaded.
        /// </summary>
        private MultiCalibrationController calibrationcontroller;
        /// <summary>
        /// Set to true only by a successful DriverInitConnected event and cleared on each Loaded.
        /// While it is false, Calibrate, Verify and AutoDensity show the disconnect message and
        /// start nothing.
        /// </summary>
        private bool isconnected;
        private bool isoverlap;
        private bool islogtest;
        /// <summary>
        /// Copy of the controller's suspend state, refreshed on Loaded and at the start of
        /// Calibrate, Verify and AutoDensity. Calibrate and Verify use it to choose between
        /// starting a fresh job and passing true to continue the suspended one.
        /// </summary>
        private bool issuspend;
        /// <summary>
        /// Passed as the all-pump argument of the calibration and verification jobs; reset to false
        /// on each Loaded.
        /// </summary>
        private bool allpumpflag;
        /// <summary>
        /// Passed as the single-pump argument of InputCollorDensityJob from btnCalibrate_Click;
        /// reset to false on each Loaded.
        /// </summary>
        private bool autosingle;
        private int scrollindex;
        /// <summary>
        /// Path of the dated CSV export file, worked out by GetExportPath on each Loaded.
        /// SaveCalData writes to it and btnCalRecords_Click creates it when it does not exist yet.
        /// </summary>
        private string exportpath;

        #endregion

        #region Constructors

        public MultiCalibrate()
        {
            this.InitializeComponent();
            // Only the controller is built here; event wiring, flag resets and the point reload
            // wait for the Loaded event.
            calibrationcontroller = new MultiCalibrationController();

        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Each load wires the controller and CalibrateManage events, resets the page flags, prunes
        /// the export folder, sets the texts and starts a point reload, in that order.
        /// </summary>
        private void ucMultiCalibrateManage_Loaded(object sender, RoutedEventArgs e)
        {
            ResolutionConvertPop.SetWindow(this, 1024, 600, tl1, tl2);
            // Handlers are attached on every Loaded event and removed in Unloaded.
            calibrationcontroller.DriverInitConnected += new MultiCalibrationController.UpdateNotification(calibrationcontroller_DriverInitConnected);
            calibrationcontroller.InputColorantDensitysDone += new MultiCalibrationController.UpdateNotification(calibrationcontroller_CalibrationDone);
            calibrationcontroller.InputVerifyDone += new MultiCalibrationController.UpdateNotification(calibrationcontroller_VerifingDone);
            calibrationcontroller.InputDeterDensityDone += new MultiCalibrationController.UpdateNotification(calibrationcontroller_DeterDensityDone);
            calibrationcontroller.CalJobProgress += calibrationcontroller_CalJobProgress;
            calibrationcontroller.ShowMessage += calibrationcontroller_ShowMessage;
            calibrationcontroller.NoticeInputWeight += new MultiCalibrationController.UpdateNotification(calibrationcontroller_NoticeInputWeight);
            // The flags are reset on every load, so a reloaded page counts as disconnected until
            // the controller raises DriverInitConnected again.
            isconnected = false;
            islogtest = false;
            issuspend = calibrationcontroller.GetSuspendStatus();
            allpumpflag = false;
            autosingle = false;
            scrollindex = 0;
            // Working out the export path also deletes old files from the calibration folder, so
            // every load prunes it.
            exportpath = GetExportPath();
            // The subscription is made before the reload is started two lines below, so the finish
            // event of this load reaches the page even if it is raised at once.
            CalibrateManage.Instance.DataLoadFinishedEvent += GetCalibrationPointDataFinished;
            // Texts and the small-pump label are built from the points already in cp_all, before
            // the reload below is started.
            InitLanguage();
            // When the reload finishes, GetCalibrationPointDataFinished fills the grids and calls
            // ControUIState(2) to unlock the page.
            CalibrateManage.Instance.GetCalibrationPointDataStart();
        }

        private void ucMultiCalibrateManage_Unloaded(object sender, RoutedEventArgs e)
        {
            // CalibrateManage is a shared singleton and the controller outlives each load, so the
            // calibration is released and every handler attached in Loaded is removed. Otherwise
            // they would keep references to the unloaded page and keep calling into it, and the
            // next Loaded would attach each handler a second time.
            CalibrateManage.Instance.ReleaseCalibration();
            calibrationcontroller.DriverInitConnected -= calibrationcontroller_DriverInitConnected;
            calibrationcontroller.InputColorantDensitysDone -= calibrationcontroller_CalibrationDone;
            calibrationcontroller.InputVerifyDone -= calibrationcontroller_VerifingDone;
            calibrationcontroller.InputDeterDensityDone -= calibrationcontroller_DeterDensityDone;
            calibrationcontroller.CalJobProgress -= calibrationcontroller_CalJobProgress;
            calibrationcontroller.ShowMessage -= calibrationcontroller_ShowMessage;
            calibrationcontroller.NoticeInputWeight -= calibrationcontroller_NoticeInputWeight;
            CalibrateManage.Instance.DataLoadFinishedEvent -= GetCalibrationPointDataFinished;
        }

        /// <summary>
        /// Sets the dispenser scale, then writes the scale weights of the checked correction
        /// schemes into the calibration job. These run as two waiting steps, the second started
        /// from the first one's completion.
        /// </summary>
        private void btnSetScale_Click(object sender, RoutedEventArgs e)
        {
            // Locks every control; each path below ends in ControUIState(2), which unlocks the
            // page again.
            ControUIState(1);
            ShowWaiting(GlobalHelper.LanguageKeys[SetParagramKey.SCALE].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content,
                     new Func<FuncResult>(() =>
                     {
                         // Scale setup comes first, then the full calibration data are read.
                         // Result waits for that task before any point is looked at, and a
                         // non-success read hands its own result to the continuation.
                         CalibrateManage.Instance.SetDispenserScale();
                         var result = TubeStandardController.Instance.GetFullCalibrationData().Result;
                         if (result.ReturnValue.ToInt() != (int)ClosureConstants.Success)
                         {
                             return result;
                         }
                         foreach (var deps in CalibrateManage.Instance.cp_all)
                         {
                             if (deps.cp.Density > 20)
                             {
                                 // Densities above 20, outside the range that Save takes, are
                                 // divided by 1000, so a stored 1200 becomes 1.2; values of 20 or
                                 // less are left as they are, so running this twice does not
                                 // scale them again.
                                 deps.cp.Density = deps.cp.Density / 1000;
                             }
                         }
                         // Collects, for every checked correction scheme, the points on its
                         // channel at Pressure_35, skipping points whose DepenserID is 0. Example:
                         // two checked schemes with two such points each give four ScaleParam
                         // entries, each using the dispenser ID as Index and the point's weight.
                         var scaleparams = new List<ScaleParam>();

                         foreach (var correctionscheme in CalibrateManage.Instance.correctionschemes)
                         {
                             if (correctionscheme.checkedflag == true)
                             {
                                 var cpwhites = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.ChannelID == correctionscheme.ChannelID && k.cp.Preissure == (int)DispenserPressure.Pressure_35);
                                 // A checked scheme with no Pressure_35 point on its channel fails
                                 // the whole step, even when other schemes did have points.
                                 if (cpwhites == null || cpwhites.Count < 1)
                                 {
                                     return new FuncResult(ClosureConstants.Failure);
                                 }
                                 foreach (var cp in cpwhites)
                                 {
                                     if (cp.cp.DepenserID != 0)
                                         scaleparams.Add(new ScaleParam { Index = cp.cp.DepenserID, Weight = cp.cp.Weight });
                                 }
                             }
                         }
                         // Only this typed result carries the list. The plain failure results
                         // above cast to null in the continuation and end in its else branch.
                         return new FuncResult<List<ScaleParam>>(ClosureConstants.Success, scaleparams);

                     }),
                     t =>
                     {
                         // A faulted or cancelled first step only unlocks the page and shows no
                         // message.
                         if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                         {
                             var result = t.Result as FuncResult<List<ScaleParam>>;
                             var scaleparams = result != null ? result.Data : null;
                             if (result != null && result.ReturnValue.ToInt() == (int)ClosureConstants.Success && scaleparams != null)
                             {
                                 // The second step hands the collected list to
                                 // UpdateCalibrationJobScale in a new waiting window.
                                 ShowWaiting(GlobalHelper.LanguageKeys[SetParagramKey.SCALE].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content,
                                     new Func<FuncResult>(() =>
                                     {
                                         return CalibrateManage.Instance.UpdateCalibrationJobScale(scaleparams);
                                     }),
                                     s =>
                                     {
                                         if (s.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                                         {
                                             var result1 = s.Result;
                                             result.ReturnValue = ClosureConstants.Failure;
                                             result.Message = GlobalHelper.LanguageKeys[PromptKeys.UPDATECALRESULTFAILED].Content;
                                             // On success the old points are deleted and a reload
                                             // is started. When the returned message differs from
                                             // the SETDISSCALE text, the ReturnValue is set to
                                             // failure. The returned message is shown either way.
                                             if (result1 != null && result1.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                                             {
                                                 CalibrateManage.Instance.DeletePointBeforeCal(-1);
                                                 CalibrateManage.Instance.GetCalibrationPointDataStart();
                                                 if (result1.Message != GlobalHelper.LanguageKeys[CalibrationKey.SETDISSCALE].Content)
                                                 {
                                                     result1.ReturnValue = ClosureConstants.Failure;
                                                     result1.Message = result1.Message;
                                                 }
                                             }
                                             ShowMessageBox(result1.Message);
                                         }
                                         // The page is unlocked whatever the second step's
                                         // outcome.
                                         ControUIState(2);
                                     });
                             }
                             else
                             {
                                 // Reached for any non-success or untyped first-step result. The
                                 // plain FuncResult cast recovers its message, and an empty
                                 // message is shown when the result is not a FuncResult at all.
                                 var failresult = t.Result as FuncResult;
                                 ShowMessageBox(failresult != null ? failresult.Message : string.Empty);
                                 ControUIState(2);
                             }
                         }
                         else
                         {
                             ControUIState(2);
                         }
                     }
             );
   }
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            //重置按键
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat42");
            calibrationcontroller.CalCreative();
            // BtnContent holds a button name and acts as a mode. When it equals btnReset.Name, it
            // is switched to btnSuspend.Name, the reset-closed flag is cleared and every point is
            // unchecked. From then on the completion handlers enable Expert along with Reset.
            if (calibrationcontroller.BtnContent == btnReset.Name)
            {
                calibrationcontroller.BtnContent = btnSuspend.Name;
                CalibrateManage.Instance.btnResetClosed = false;
                cbCheckAll.IsChecked = false;
                // With cbCheckAll just cleared, SetSelectAll unchecks every point and tells the
                // controller that nothing is checked.
                SetSelectAll(CalibrateManage.Instance.cp_all);
                btnReset.IsEnabled = false;
            }
            // Existing points are deleted and every control is disabled. When the reload started
            // at the end finishes, ControUIState(2) enables the main buttons again if it finds a
            // canister group. Suspend, Abort and Reset stay disabled.
            CalibrateManage.Instance.DeletePointBeforeCal(-1);
            btnSuspend.IsEnabled = false;
            btnAbort.IsEnabled = false;
            btnAutoDensity.IsEnabled = false;
            btnDelCalibratorData.IsEnabled = false;
            btnCalibrate.IsEnabled = false;
            btnVerify.IsEnabled = false;
            btnAutoDel.IsEnabled = false;
            btnExpert.IsEnabled = false;
            btnSaveCalibratData.IsEnabled = false;
            dgCheckData.IsEnabled = false;
            btnSetScale.IsEnabled = false;
            btnCalRecords.IsEnabled = false;
            chkAutoCalSinglePump.IsEnabled = false;
            CalibrateManage.Instance.GetCalibrationPointDataStart();
        }

        /// <summary>
        /// The box's new IsChecked value is applied to every point in cp_all and to the controller.
        /// </summary>
        private void cbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectAll(CalibrateManage.Instance.cp_all);
        }

        private void chkPointStatus_Click(object sender, RoutedEventArgs e)
        {
            // The target row is the check grid's selected item, not the clicked checkbox's own
            // row; with no selection nothing happens.
            var calpoint = (dgCheckData.SelectedItem as CalResultData);
            if (calpoint != null)
            {
                // The controller's checked set and the cp_all flag are both updated, so the two
                // agree.
                calibrationcontroller.SetCheckedPoints(calpoint.channelid, calpoint.point, (bool)(sender as CheckBox).IsChecked);
                var allpoints = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.ChannelID == calpoint.channelid);
                if (allpoints != null && allpoints.Count > 0)
                {
                    // point is a 1-based position among that channel's points in cp_all order. For
                    // point 2, the channel's second point, allpoints[1], gets the new flag.
                    allpoints[calpoint.point - 1].checkflag = (bool)(sender as CheckBox).IsChecked;
                }
                // Expert is enabled exactly while the controller holds at least one checked point.
                if (calibrationcontroller.GetCheckedPoints().Count > 0)
                {
                    btnExpert.IsEnabled = true;
                }
                else
                {
                    btnExpert.IsEnabled = false;
                }
            }
        }

        private void btnCalibrate_Click(object sender, RoutedEventArgs e)
        {
            //校正按钮
            issuspend = calibrationcontroller.GetSuspendStatus();
            // A disconnected driver stops the click here, before the suspend state is acted on.
            if (!isconnected)
            {
                ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.DRIVER_DISCONNECT_2].Content);
                return;
            }
            if (!issuspend)
            {
                calibrationcontroller.SetCheckedPoints(calibrationcontroller.GetCheckedPoints());
                // Fresh start: progress is zeroed and the page locked, then the job runs with the
                // all-pump and single-pump flags.
                SetProgress(0);
                ControUIState(1);
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat43");
                calibrationcontroller.InputCollorDensityJob(allpumpflag, autosingle);
                // After the lock, the mode decides the buttons. In reset mode only Reset is
                // enabled; otherwise Suspend and Abort are enabled, so the running job can be
                // paused or stopped.
                if (calibrationcontroller.BtnContent == btnReset.Name)
                {
                    btnReset.IsEnabled = true;
                    btnSuspend.IsEnabled = false;
                    btnExpert.IsEnabled = false;
                    btnAbort.IsEnabled = false;
                }
                else
                {
                    btnReset.IsEnabled = false;
                    btnSuspend.IsEnabled = true;
                    btnExpert.IsEnabled = false;
                    btnAbort.IsEnabled = true;
                }
            }
            else
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat44");
                // Suspended: the third argument true continues the suspended job. The pause label
                // is restored and the page unlocked with Expert enabled, while Reset, Suspend and
                // Abort are disabled.
                calibrationcontroller.InputCollorDensityJob(allpumpflag, autosingle, true);
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                probar.Visibility = Visibility.Visible;
                ControUIState(2);
                btnReset.IsEnabled = false;
                btnSuspend.IsEnabled = false;
                btnExpert.IsEnabled = true;
                btnAbort.IsEnabled = false;
            }
        }

        private void btnVerify_Click(object sender, RoutedEventArgs e)
        {
            //验证按钮
            issuspend = calibrationcontroller.GetSuspendStatus();
            if (!isconnected)
            {
                ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.DRIVER_DISCONNECT_2].Content);
                return;
            }
            // Same flow as btnCalibrate_Click. The verification job takes only the all-pump flag,
            // and the suspended branch passes true to continue it.
            if (!issuspend)
            {
                calibrationcontroller.SetCheckedPoints(calibrationcontroller.GetCheckedPoints());
                // Unlike the calibration path, the fresh start here also makes the progress bar
                // visible.
                probar.Visibility = Visibility.Visible;
                SetProgress(0);
                ControUIState(1);
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat45");
                calibrationcontroller.VerifyCheckPoints(allpumpflag);
                if (calibrationcontroller.BtnContent == btnReset.Name)
                {
                    btnReset.IsEnabled = true;
                    btnSuspend.IsEnabled = false;
                    btnExpert.IsEnabled = false;
                    btnAbort.IsEnabled = false;
                }
                else
                {
                    btnReset.IsEnabled = false;
                    btnSuspend.IsEnabled = true;
                    btnExpert.IsEnabled = false;
                    btnAbort.IsEnabled = true;
                }
            }
            else
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat46");
                calibrationcontroller.VerifyCheckPoints(allpumpflag, true);
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                probar.Visibility = Visibility.Visible;
                ControUIState(2);
                btnReset.IsEnabled = false;
                btnSuspend.IsEnabled = false;
                btnExpert.IsEnabled = true;
                btnAbort.IsEnabled = false;

            }
        }

        private void btnAutoDensity_Click(object sender, RoutedEventArgs e)
        {
            //自动密度按钮
            issuspend = calibrationcontroller.GetSuspendStatus();
            if (!isconnected)
            {
                ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.DRIVER_DISCONNECT_2].Content);
                return;
            }
            // Unlike calibration and verification there is no suspended branch: every connected
            // click starts a new density determination job.
            calibrationcontroller.SetCheckedPoints(calibrationcontroller.GetCheckedPoints());
            probar.Visibility = Visibility.Visible;
            SetProgress(0);
            ControUIState(1);
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat47");
            calibrationcontroller.InputDeterDensityJob();
            // After the lock only Suspend is enabled, so the job can be paused. AutoDensity stays
            // disabled until ControUIState(2) enables it again.
            btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
            btnAutoDensity.IsEnabled = false;
            btnSuspend.IsEnabled = true;
        }

        private void btnSuspend_Click(object sender, RoutedEventArgs e)
        {
            //暂停按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat48");
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat49" + btnSuspend.Content + "--" + GlobalHelper.LanguageKeys["CS0032"].Content);
            // Pauses when the controller's process value is anything other than 2, or when the
            // label shows the text of language entry CS0032; the label then offers Continue. Only
            // process 2 with any other label resumes, and the label goes back to Suspend.
            if (calibrationcontroller.process != 2 || btnSuspend.Content == GlobalHelper.LanguageKeys["CS0032"].Content)
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat4A");
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.CONTINUE].Content;
                calibrationcontroller.PauseProcess();
            }
            else
            {
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat4B");
                calibrationcontroller.ResumeProcess();
            }
        }

        private void btnAbort_Click(object sender, RoutedEventArgs e)
        {
            //中止按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat4C");
            // Stopping hides the progress bar, restores the pause label and leaves only Reset sure
            // to be enabled. Expert follows CalibrateManage's checked points here, not the
            // controller's.
            probar.Visibility = Visibility.Collapsed;
            btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
            calibrationcontroller.StopProcess();
            btnReset.IsEnabled = true;
            btnSuspend.IsEnabled = false;
            btnAbort.IsEnabled = false;
            if (CalibrateManage.Instance.GetCheckedPoints().Count > 0)
            {
                btnExpert.IsEnabled = true;
            }
            else
            {
                btnExpert.IsEnabled = false;
            }
            CalibrateManage.Instance.btnResetClosed = false;

        }

        private void dgSampleData_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The DataGrid is found by walking up from the clicked element, so a double-click
            // works in any of the sample grids. When no CalPointModel is selected in it, the
            // method returns at once.
            var dg = (e.OriginalSource as FrameworkElement).GetVisualParent<System.Windows.Controls.DataGrid>();
            var item = dg == null ? null : (dg.SelectedItem as CalPointModel);
            if (item == null)
            {
                return;
            }
            // The popup is seeded with the row's sample ID, weight and channel. Only a confirmed
            // popup starts the single-point job.
            var popupwindow = new PopupWindow_InputCorrectValue(item.cp.SampleId, item.cp.Weight, item.cp.ChannelID);

            if (popupwindow.ShowWindow())
            {
                SetProgress(0);
                // Progress is zeroed and the page locked before the dispenser ID is remapped for
                // the job.
                ControUIState(1);
                // point refers to the same Calibration_Point as item.cp, so the row's own
                // dispenser ID is put back once the job has taken the remapped one.
                Calibration_Point point = item.cp;
                int depenserid = item.cp.DepenserID;
                // The dispenser ID is remapped for the single-point job: 11 becomes 12 and any
                // other ID drops by one, so 5 becomes 4.
                if (item.cp.DepenserID == 11)
                {
                    point.DepenserID = 12;
                }
                else
                {
                    point.DepenserID -= 1;
                }
                // The completion handler is registered before the job starts. For each returned
                // point with SubResult "P", the results go into the clicked row and into the
                // cp_all entry with the matching DepenserID. The handler returns Success with
                // every cp_all point, or a failure with the INPUTFACTORYSCALEVALUE_FAILED text
                // when the job failed or returned no list.
                calibrationcontroller.SetInputColorDensityCompletedEvent(t =>
                {
                    var calJob = t.Result as FuncResult<List<Calibration_Point>>;
                    if (calJob.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                    {
                        if (calJob.Data != null)
                        {
                            for (int i = 0; i < calJob.Data.Count; i++)
                            {
                                //若泵校正完毕，显示校正数据，若泵没有校正，不显示。
                                if (calJob.Data[i].SubResult == "P")
                                {
                                    item.cp.Weight = point.Weight;
                                    item.cp.OldDensity = calJob.Data[i].OldDensity;
                                    item.cp.NewDensity = calJob.Data[i].NewDensity;
                                    item.cp.NewPulses = calJob.Data[i].NewPulses;
                                    item.cp.IsCorrected = calJob.Data[i].IsCorrected;
                                    item.cp.Diff = calJob.Data[i].Diff;
                                    item.cp.Error = calJob.Data[i].Error;
                                    var tempcpd = CalibrateManage.Instance.cp_all.Find(k => k.cp.DepenserID == point.DepenserID);
                                    if (tempcpd != null)
                                    {
                                        tempcpd.cp.Weight = point.Weight;
                                        tempcpd.cp.OldDensity = calJob.Data[i].OldDensity;
                                        tempcpd.cp.NewDensity = calJob.Data[i].NewDensity;
                                        tempcpd.cp.NewPulses = calJob.Data[i].NewPulses;
                                        tempcpd.cp.IsCorrected = calJob.Data[i].IsCorrected;
                                        tempcpd.cp.Diff = calJob.Data[i].Diff;
                                        tempcpd.cp.Error = calJob.Data[i].Error;
                                    }
                                }
                            }
                            return new FuncResult<List<Calibration_Point>>(ClosureConstants.Success, CalibrateManage.Instance.cp_all.Select(k => k.cp).ToList());
                        }
                        else
                        {
                            return new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.INPUTFACTORYSCALEVALUE_FAILED].Content);
                        }
                    }
                    else
                    {
                        return new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.INPUTFACTORYSCALEVALUE_FAILED].Content);
                    }
                });
                // Single-point job: all-pump off, single-pump on, not a continuation, with the
                // remapped point.
                calibrationcontroller.InputCollorDensityJob(false, true, false, point);
                point.DepenserID = depenserid;

                // Only Abort stays usable while this single-point job runs.
                btnReset.IsEnabled = false;
                btnSuspend.IsEnabled = false;
                btnExpert.IsEnabled = false;
                btnAbort.IsEnabled = true;
            }

        }

        private void btnDelCalibratorData_Click(object sender, RoutedEventArgs e)
        {
            //删除按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat4E");
            // Nothing is deleted unless the warning box returns OK. After OK, the controller
            // deletes with -1 and a reload is started.
            if (ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.ISDELETERECORD].Content, MessageBoxButton.OKCancel, MessageType.Warning) == MessageBoxResult.OK)
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat4F");
                calibrationcontroller.DeletePointBeforeCal(-1);
                CalibrateManage.Instance.GetCalibrationPointDataStart();
            }
        }

        private void btnAutoDel_Click(object sender, RoutedEventArgs e)
        {
            //自动删除按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat50");
            if (ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.ISAUTODELECTRECORD].Content, MessageBoxButton.OKCancel, MessageType.Question) == MessageBoxResult.OK)
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat51");
                calibrationcontroller.DeletePointBeforeCal(-1);
                CalibrateManage.Instance.GetCalibrationPointDataStart();
                probar.Visibility = Visibility.Visible;
                // After the reload is started, the progress bar is shown and the calibration is
                // released with 0.
                CalibrateManage.Instance.ReleaseCalibration(0);

                // Points flagged as extrapolation or overlap extrapolation keep their entries, but
                // their old and new density, pulses, difference, error and corrected values are
                // set to 0. A point with both flags is simply zeroed twice.
                var extrapolationpoints = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.IsExtrapolation == true);
                var overlapextrapolationpoints = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.IsOverlapExtrapolation == true);
                if (extrapolationpoints != null && extrapolationpoints.Count > 0)
                {
                    foreach (var point in extrapolationpoints)
                    {
                        point.cp.OldDensity = 0;
                        point.cp.OldPulses = 0;
                        point.cp.NewPulses = 0;
                        point.cp.NewDensity = 0;
                        point.cp.Diff = 0;
                        point.cp.Error = 0;
                        point.cp.IsCorrected = 0;
                    }
                }
                if (overlapextrapolationpoints != null && overlapextrapolationpoints.Count > 0)
                {
                    foreach (var point in overlapextrapolationpoints)
                    {
                        point.cp.OldDensity = 0;
                        point.cp.OldPulses = 0;
                        point.cp.NewPulses = 0;
                        point.cp.NewDensity = 0;
                        point.cp.Diff = 0;
                        point.cp.Error = 0;
                        point.cp.IsCorrected = 0;
                    }
                }
            }
        }

        private void btnExpert_Click(object sender, RoutedEventArgs e)
        {
            //专家按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat52");
            // The expert window is opened with ContinueEffect.DELSELECTION and shown modally over
            // the window that holds this page.
            PopupWindow_Expert popupwindow = new PopupWindow_Expert(ContinueEffect.DELSELECTION);
            // DelCalPointData runs only when the window raises the continue event.
            popupwindow.ContinueTestEvent += Popupwindow_ContinueTestEvent;
            popupwindow.Owner = Window.GetWindow(this);
            popupwindow.ShowDialog();
        }

        private void btnSaveCalibratData_Click(object sender, RoutedEventArgs e)
        {
            //保存按钮
            ELogHelper.Instance.debugInfo("ConstanLog.Info_Calibrat53");
            // Points are checked in cp_all order. The first one that fails a range check starts
            // one waiting step and returns from the method.
            foreach (var item in CalibrateManage.Instance.cp_all)
            {
                // Densities from 0 to 20 with an old density below 100 pass. The first point
                // outside that range shows one message, and nothing is saved.
                if (item.cp.Density <= 20 && item.cp.Density >= 0 && item.cp.OldDensity < 100)
                {
                    continue;
                }
                else
                {

                    // Above 20: SetTestData runs in a waiting window. The message is
                    // CALIBRASTOPTEST if it succeeds, CALIBRA_CONCENTRATION_4 if it fails, and the
                    // CALIBRA_RANGE_2 text if the task does not complete. A density of 25, for
                    // example, shows one of these and saves nothing.
                    if (item.cp.Density > 20)
                    {
                        var result = new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_RANGE_2].Content);
                        ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content, new Func<FuncResult>(CalibrateManage.Instance.SetTestData),
                          t1 =>
                          {
                              if (t1.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                              {
                                  var result1 = t1.Result as FuncResult;
                                  if (result1 != null && result1.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                                  {
                                      result.ReturnValue = result1.ReturnValue;
                                      result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRASTOPTEST].Content;
                                      result.ReturnValue = ClosureConstants.Failure;
                                  }
                                  else
                                  {
                                      result.ReturnValue = ClosureConstants.Failure;
                                      result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_4].Content;
                                  }
                              }
                              ShowMessageBox(result.Message);
                          });
                        return;
                    }
                    else if (item.cp.Density < 0)
                    {
                        // A negative density takes the same path, with CALIBRA_RANGE_3 as the
                        // starting text and CALIBRA_CONCENTRATION_5 for a failed SetTestData.
                        var result = new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_RANGE_3].Content);
                        ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content, new Func<FuncResult>(CalibrateManage.Instance.SetTestData),
                           t1 =>
                           {
                               if (t1.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                               {
                                   var result1 = t1.Result as FuncResult;
                                   if (result1 != null && result1.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                                   {
                                       result.ReturnValue = result1.ReturnValue;
                                       result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRASTOPTEST].Content;
                                       result.ReturnValue = ClosureConstants.Failure;
                                   }
                                   else
                                   {
                                       result.ReturnValue = ClosureConstants.Failure;
                                       result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_5].Content;
                                   }
                               }
                               ShowMessageBox(result.Message);
                           });
                        return;
                    }
                    else if (item.cp.OldDensity > 100)
                    {
                        // An old density above 100 takes the same path, with CALIBRA_RANGE_1 as
                        // the starting text and CALIBRA_CONCENTRATION_6 for a failed SetTestData.
                        var result = new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_RANGE_1].Content);
                        ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content, new Func<FuncResult>(CalibrateManage.Instance.SetTestData),
                           t1 =>
                           {
                               if (t1.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                               {
                                   var result1 = t1.Result as FuncResult;
                                   if (result1 != null && result1.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                                   {
                                       result.ReturnValue = result1.ReturnValue;
                                       result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRASTOPTEST].Content;
                                       result.ReturnValue = ClosureConstants.Failure;
                                   }
                                   else
                                   {
                                       result.ReturnValue = ClosureConstants.Failure;
                                       result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_6].Content;
                                   }
                               }
                               ShowMessageBox(result.Message);
                           });
                        return;
                    }
                    else if (item.cp.Density == 0 && item.cp.OldDensity == 0)
                    {
                        var result = new FuncResult(ClosureConstants.Failure, GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_RANGE_4].Content);
                        ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content, new Func<FuncResult>(CalibrateManage.Instance.SetTestData),
                         t1 =>
                         {
                             if (t1.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                             {
                                 var result1 = t1.Result as FuncResult;
                                 if (result1 != null && result1.ReturnValue.ToInt() == (int)ClosureConstants.Success)
                                 {
                                     result.ReturnValue = result1.ReturnValue;
                                     result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRASTOPTEST].Content;
                                     result.ReturnValue = ClosureConstants.Failure;
                                 }
                                 else
                                 {
                                     result.ReturnValue = ClosureConstants.Failure;
                                     result.Message = GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_7].Content;
                                 }
                             }
                             ShowMessageBox(result.Message);
                         });
                        return;
                    }
                }
            }
            // The save waiting step and SaveCalData run one right after the other. The CSV export
            // does not wait for SetCalibrationData to finish.
            ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.WAITING].Content,
                     new Action(() =>
                     {
                         // This runs on the UI thread inside the waiting step: the progress bar is
                         // hidden and the controller stores the calibration data.
                         probar.Visibility = Visibility.Collapsed;
                         calibrationcontroller.SetCalibrationData();
                     }));

            SaveCalData();
        }

        private void btnCalRecords_Click(object sender, RoutedEventArgs e)
        {
            TabItemA.IsSelected = true;
            var savedialog = new SaveFileDialog();
            savedialog.Filter = "PNG Images|*.png";
            savedialog.FilterIndex = 1;
            // The default name is the localized curve title plus today's date as yyyyMMdd.
            // ApplyNextNumber then turns the chosen name into the actual image path.
            savedialog.FileName = GlobalHelper.LanguageKeys[CalibrationKey.CALIBRATECURVE].Content + "_" + DateTime.Now.ToString("yyyyMMdd");
            // ShowDialog returns a nullable bool; Cancel gives false, and nothing is saved.
            if ((bool)savedialog.ShowDialog())
            {
                var imagepath = FileNameAppender.ApplyNextNumber(savedialog.FileName);
                // The text returned by the screenshot call starts the message that is shown
                // afterwards.
                var msg = Screenshot.CopyToPng(ResultTab, imagepath);

                // When the export file does not exist yet, write permission is requested and an
                // empty file is created, so the confirmation offers a path that exists. A
                // permission failure appends the SAVE_FILE_FAIL text to the screenshot message,
                // shows it and stops before the confirmation.
                if (!File.Exists(exportpath))
                {
                    FuncResult<string> ret = FileHelper.ApplyWritePermission(exportpath, UACPermissionKey.Control);
                    if (ret.ReturnValue.ToInt() != (int)ClosureConstants.Success)
                    {
                        msg += Environment.NewLine;
                        msg += string.Format(GlobalHelper.LanguageKeys[CalibrationKey.SAVE_FILE_FAIL].Content, ret.Message);

                        ShowMessageBox(msg);
                        return;
                    }

                    FileStream fs = File.Create(exportpath);
                    fs.Close();
                }

                // A locked export file gets the same permission request. On failure the combined
                // message is shown and nothing more happens.
                if (FileHelper.IsFileLocked(exportpath))
                {
                    FuncResult<string> ret = FileHelper.ApplyWritePermission(exportpath, UACPermissionKey.Control);
                    if (ret.ReturnValue.ToInt() != (int)ClosureConstants.Success)
                    {
                        msg += Environment.NewLine;
                        msg += string.Format(GlobalHelper.LanguageKeys[CalibrationKey.SAVE_FILE_FAIL].Content, ret.Message);

                        ShowMessageBox(msg);
                        return;
                    }
                }

                // Answering Yes in the confirmation writes the CSV export as well.
                ShowConfirmation(msg, exportpath, imagepath);
            }


            return;
        }

        /// <summary>
        /// Both flags are cleared before the delete, so DelCalPointData gets neither the canister
        /// nor the scheme option, whatever was chosen in the window.
        /// </summary>
        private void Popupwindow_ContinueTestEvent(object sender, ContinueTestEventArgs e)
        {
            e.IsCanisterChecked = false;
            e.IsSchemeChecked = false;
            CalibrateManage.Instance.DelCalPointData(e);

        }

        private void calibrationcontroller_DriverInitConnected(object sender, ResultEventArgs e)
        {
            // Only a success result changes anything; otherwise isconnected stays false and the
            // page stays as it was.
            if (e.ReturnValue.ToInt() == (int)ClosureConstants.Success)
            {
                // Dispatcher.Invoke runs the UI changes on the UI thread and blocks the raising
                // thread until they finish.
                Dispatcher.Invoke(new Action(() =>
                {
                    ControUIState(2);
                    isconnected = true;
                    probar.Visibility = Visibility.Collapsed;
                    // Outside test versions, when the first dispenser-10 point already has an old
                    // density above 0, the unlock is narrowed. Calibrate, Verify and Expert stay
                    // enabled; delete, auto-delete, auto-density, save, scale and the check grid
                    // are disabled.
                    var depidplistsA = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.DepenserID == 10);
                    if (!VersionHelper.Instance.GetCurrentVersionInfo().IsTest)
                    {
                        if (depidplistsA != null && depidplistsA.Count > 0 && depidplistsA[0].cp.OldDensity > 0)
                        {
                            btnDelCalibratorData.IsEnabled = false;
                            dgCheckData.IsEnabled = false;
                            btnCalibrate.IsEnabled = true;
                            btnVerify.IsEnabled = true;
                            btnAutoDel.IsEnabled = false;
                            btnExpert.IsEnabled = true;
                            btnAutoDensity.IsEnabled = false;
                            btnSaveCalibratData.IsEnabled = false;
                            btnSetScale.IsEnabled = false;
                        }
                    }
                }));
            }

        }

        private void calibrationcontroller_CalibrationDone(object sender, ResultEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
                {
                    // In reset mode only Reset is enabled. Otherwise Reset and Expert are enabled
                    // and every other control, the check grid included, is disabled until a later
                    // unlock.
                    if (calibrationcontroller.BtnContent == btnReset.Name)
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = false;
                        btnAbort.IsEnabled = false;
                    }
                    else
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = true;
                        btnAbort.IsEnabled = false;
                        btnDelCalibratorData.IsEnabled = false;
                        dgCheckData.IsEnabled = false;
                        btnCalibrate.IsEnabled = false;
                        btnVerify.IsEnabled = false;
                        btnAutoDel.IsEnabled = false;
                        btnAutoDensity.IsEnabled = false;
                        btnSaveCalibratData.IsEnabled = false;
                        btnSetScale.IsEnabled = false;
                        chkAutoCalSinglePump.IsEnabled = false;
                    }

                    // A null or empty list skips both the result copy and the save prompt, leaving
                    // only the button changes above.
                    var list = e.Data as List<Calibration_Point>;
                    if (list != null && list.Count() > 0)
                    {
                        btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                        probar.Visibility = Visibility.Collapsed;
                        foreach (var item in list)
                        {
                            //若泵校正完毕，显示校正数据，若泵没有校正，不显示。
                            if (item.SubResult == "P")
                            {
                                // Results for channel 10 go to the first cp_all point on that
                                // channel, whatever its dispenser or pressure. Every other result
                                // goes to the point with the same dispenser and pressure. Results
                                // without a matching point are dropped.
                                if (item.ChannelID == 10)
                                {
                                    var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.ChannelID == item.ChannelID);
                                    if (point != null)
                                    {
                                        point.cp.OldDensity = item.OldDensity;
                                        point.cp.NewDensity = item.NewDensity;
                                        point.cp.IsCorrected = item.IsCorrected;
                                        point.cp.Diff = item.Diff;
                                        point.cp.Error = item.Error;
                                        point.cp.NewPulses = item.NewPulses;
                                        point.cp.OldPulses = item.OldPulses;
                                        point.cp.Weight = item.Weight;
                                        point.cp.SampleId = item.SampleId;
                                    }

                                }
                                else
                                {
                                    var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.DepenserID == item.DepenserID && k.cp.Preissure == item.Preissure);
                                    if (point != null)
                                    {
                                        point.cp.OldDensity = item.OldDensity;
                                        point.cp.NewDensity = item.NewDensity;
                                        point.cp.IsCorrected = item.IsCorrected;
                                        point.cp.Diff = item.Diff;
                                        point.cp.Error = item.Error;
                                        point.cp.NewPulses = item.NewPulses;
                                        point.cp.OldPulses = item.OldPulses;
                                        point.cp.Weight = item.Weight;
                                        point.cp.SampleId = item.SampleId;
                                    }
                                }
                            }
                        }
                        // Beta versions keep the copied results without asking whether to save
                        // them.
                        if (CalibrateManage.Instance.appVersion.VersionType == (int)VersionType.Beta)
                        {
                            return;
                        }
                        else
                        {
                            if (ShowMessageBox(GlobalHelper.LanguageKeys[CalibrationKey.SAVECALIBRAENSURE].Content, MessageBoxButton.OKCancel, MessageType.Prompt) == MessageBoxResult.OK)
                            {
                                // After the user confirms, SetTestData runs in a waiting window. A
                                // task that did not complete, or a non-success result, shows
                                // CALIBRA_CONCENTRATION_7 and saves nothing.
                                ShowWaiting(GlobalHelper.LanguageKeys[ContentKeys.CALIBRATION].Content, true, GlobalHelper.LanguageKeys[PromptKeys.DETERDENSITY].Content, new Func<FuncResult>(CalibrateManage.Instance.SetTestData),
                                t =>
                                {
                                    if (t.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
                                    {
                                        ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_7].Content);
                                        return;
                                    }
                                    var result = t.Result as FuncResult;
                                    if (result == null || result.ReturnValue.ToInt() != (int)ClosureConstants.Success)
                                    {
                                        ShowMessageBox(GlobalHelper.LanguageKeys[PromptKeys.CALIBRA_CONCENTRATION_7].Content);
                                    }
                                    else
                                    {
                                        // Success stores the calibration data. With canister type
                                        // 3 the page is then locked and the calibration released
                                        // with 0; with any other type it is unlocked.
                                        CalibrateManage.Instance.SetCalibrationData();
                                        if (GetCanisterType(CalibrateManage.Instance.DensityManage_SingleChannelMap) == 3)
                                        {
                                            probar.Visibility = Visibility.Visible;
                                            ControUIState(1);
                                            probar.Visibility = Visibility.Visible;
                                            CalibrateManage.Instance.ReleaseCalibration(0);
                                            ELogHelper.Instance.debugInfo("ConstanLog.Info_InitializeComponent2B");
                                            btnDelCalibratorData.IsEnabled = false;
                                            btnSuspend.IsEnabled = false;
                                            btnAbort.IsEnabled = false;
                                            btnReset.IsEnabled = false;
                                            btnExpert.IsEnabled = false;
                                            btnAutoDensity.IsEnabled = false;
                                            btnCalibrate.IsEnabled = false;
                                            btnVerify.IsEnabled = false;
                                            btnAutoDel.IsEnabled = false;
                                            btnSaveCalibratData.IsEnabled = false;
                                            btnSetScale.IsEnabled = false;
                                            chkAutoCalSinglePump.IsEnabled = false;
                                        }
                                        else
                                        {
                                            ControUIState(2);
                                        }
                                    }
                                });
                            }
                        }
                    }
                }));
        }

        private void calibrationcontroller_VerifingDone(object sender, ResultEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
                {
                    // The buttons follow the same mode rules as after a calibration.
                    if (calibrationcontroller.BtnContent == btnReset.Name)
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = false;
                        btnAbort.IsEnabled = false;
                    }
                    else
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = true;
                        btnAbort.IsEnabled = false;
                        btnDelCalibratorData.IsEnabled = false;
                        dgCheckData.IsEnabled = false;
                        btnCalibrate.IsEnabled = false;
                        btnVerify.IsEnabled = false;
                        btnAutoDel.IsEnabled = false;
                        btnAutoDensity.IsEnabled = false;
                        btnSaveCalibratData.IsEnabled = false;
                        btnSetScale.IsEnabled = false;
                        chkAutoCalSinglePump.IsEnabled = false;
                    }
                    // Verification copies ErrorPercent along with densities, pulses, difference,
                    // error and weight. It copies neither IsCorrected nor SampleId, and no save
                    // prompt follows.
                    var list = e.Data as List<Calibration_Point>;
                    if (list != null && list.Count() > 0)
                    {
                        btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                        probar.Visibility = Visibility.Collapsed;
                        foreach (var item in list)
                        {
                            //若泵校正完毕，显示验证数据，若泵没有校正，不显示。
                            if (item.SubResult == "P")
                            {
                                // Channel 10 is again matched by channel alone, and other results
                                // by dispenser and pressure.
                                if (item.ChannelID == 10)
                                {
                                    var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.ChannelID == item.ChannelID);
                                    if (point != null)
                                    {
                                        point.cp.NewDensity = item.NewDensity;
                                        point.cp.ErrorPercent = item.ErrorPercent;
                                        point.cp.OldDensity = item.OldDensity;
                                        point.cp.Diff = item.Diff;
                                        point.cp.Error = item.Error;
                                        point.cp.NewPulses = item.NewPulses;
                                        point.cp.OldPulses = item.OldPulses;
                                        point.cp.Weight = item.Weight;
                                    }
                                }
                                else
                                {
                                    var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.DepenserID == item.DepenserID && k.cp.Preissure == item.Preissure);
                                    if (point != null)
                                    {
                                        point.cp.NewDensity = item.NewDensity;
                                        point.cp.ErrorPercent = item.ErrorPercent;
                                        point.cp.OldDensity = item.OldDensity;
                                        point.cp.Diff = item.Diff;
                                        point.cp.Error = item.Error;
                                        point.cp.NewPulses = item.NewPulses;
                                        point.cp.OldPulses = item.OldPulses;
                                        point.cp.Weight = item.Weight;
                                    }
                                }
                            }
                        }
                    }
                }));
        }

        private void calibrationcontroller_DeterDensityDone(object sender, ResultEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
                {
                    // The buttons follow the same mode rules as the other completion handlers.
                    if (calibrationcontroller.BtnContent == btnReset.Name)
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = false;
                        btnAbort.IsEnabled = false;
                    }
                    else
                    {
                        btnReset.IsEnabled = true;
                        btnSuspend.IsEnabled = false;
                        btnExpert.IsEnabled = true;
                        btnAbort.IsEnabled = false;
                        btnDelCalibratorData.IsEnabled = false;
                        dgCheckData.IsEnabled = false;
                        btnCalibrate.IsEnabled = false;
                        btnVerify.IsEnabled = false;
                        btnAutoDel.IsEnabled = false;
                        btnAutoDensity.IsEnabled = false;
                        btnSaveCalibratData.IsEnabled = false;
                        btnSetScale.IsEnabled = false;
                        chkAutoCalSinglePump.IsEnabled = false;
                    }
                    var list = e.Data as List<Calibration_Point>;
                    if (list != null && list.Count() > 0)
                    {
                        btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                        probar.Visibility = Visibility.Collapsed;
                        // Channel 10 results at Pressure_35 or Pressure_15 are taken whatever
                        // their SubResult and are matched by channel and pressure. Other results
                        // need SubResult "P" and are matched by dispenser and pressure. Old pulses
                        // and sample IDs are not copied here.
                        foreach (var item in list)
                        {
                            //若泵校正完毕，显示校正数据，若泵没有校正，不显示。
                            if (item.ChannelID == 10 && (item.Preissure == (int)DispenserPressure.Pressure_35 || item.Preissure == (int)DispenserPressure.Pressure_15))
                            {
                                var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.ChannelID == item.ChannelID && k.cp.Preissure == item.Preissure);
                                if (point != null)
                                {
                                    point.cp.Weight = item.Weight;
                                    point.cp.OldDensity = item.OldDensity;
                                    point.cp.NewDensity = item.NewDensity;
                                    point.cp.NewPulses = item.NewPulses;
                                    point.cp.IsCorrected = item.IsCorrected;
                                    point.cp.Diff = item.Diff;
                                    point.cp.Error = item.Error;
                                }
                                continue;
                            }
                            else if (item.SubResult == "P")
                            {
                                var point = CalibrateManage.Instance.cp_all.Find(k => k.cp.DepenserID == item.DepenserID && k.cp.Preissure == item.Preissure);
                                if (point != null)
                                {
                                    point.cp.Weight = item.Weight;
                                    point.cp.OldDensity = item.OldDensity;
                                    point.cp.NewDensity = item.NewDensity;
                                    point.cp.NewPulses = item.NewPulses;
                                    point.cp.IsCorrected = item.IsCorrected;
                                    point.cp.Diff = item.Diff;
                                    point.cp.Error = item.Error;
                                }
                            }
                        }
                    }
                }));
        }

        private void calibrationcontroller_CalJobProgress(object sender, CalJobProgressEventArgs e)
        {
            // Progress events come from the controller; Invoke moves the bar update onto the UI
            // thread.
            Dispatcher.Invoke(new Action(() =>
            {
                SetProgress(e.Percent);
            }));
        }

        private void calibrationcontroller_ShowMessage(object sender, ResultEventArgs e)
        {
            // The message box is shown on the raising thread before the Invoke below.
            // MessageBox.Show blocks until the box is dismissed, so the button changes wait until
            // then.
            ShowMessageBox(e.Message);
            Dispatcher.Invoke(new Action(() =>
            {
                if (calibrationcontroller.BtnContent == btnReset.Name)
                {
                    btnReset.IsEnabled = true;
                    btnSuspend.IsEnabled = false;
                    btnExpert.IsEnabled = false;
                    btnAbort.IsEnabled = false;
                }
                else
                {
                    // Outside reset mode, the calibration is released with 0 before the buttons
                    // are set as in the completion handlers.
                    CalibrateManage.Instance.ReleaseCalibration(0);
                    btnReset.IsEnabled = true;
                    btnSuspend.IsEnabled = false;
                    btnExpert.IsEnabled = true;
                    btnAbort.IsEnabled = false;
                    btnDelCalibratorData.IsEnabled = false;
                    dgCheckData.IsEnabled = false;
                    btnCalibrate.IsEnabled = false;
                    btnVerify.IsEnabled = false;
                    btnAutoDel.IsEnabled = false;
                    btnAutoDensity.IsEnabled = false;
                    btnSaveCalibratData.IsEnabled = false;
                    btnSetScale.IsEnabled = false;
                    chkAutoCalSinglePump.IsEnabled = false;
                }
                // Both modes end with the pause label restored and the progress bar hidden.
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                probar.Visibility = Visibility.Collapsed;
            }));
        }

        private void calibrationcontroller_NoticeInputWeight(object sender, ResultEventArgs e)
        {
            // When NoticeInputWeight is raised, the pause label is restored and the page unlocked
            // through ControUIState(2).
            Dispatcher.Invoke(new Action(() =>
            {
                btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
                ControUIState(2);
            }));
        }

        #endregion

        #region Private Methods

        private void InitLanguage()
        {
            ucMultiCalibrateManage.Language = GlobalHelper.CurLanguage;

            tl1.TitleLabelContent = GlobalHelper.LanguageKeys[PromptKeys.SectionSetScale].Content;
            tl2.TitleLabelContent = GlobalHelper.LanguageKeys[PromptKeys.CalibrationDispenserTitle].Content;

            #region SetScale

            // The scale type box is filled with Density and ConstAmount and set to Density. This
            // box and the other two are collapsed, so none of them is shown.
            cbScaleType1.LabelText = GlobalHelper.LanguageKeys[ParamKeys.SCALE_TYPE].Content;
            cbScaleType1.Items.Clear();
            cbScaleType1.Items.Add(GlobalHelper.LanguageKeys[ParamKeys.Density].Content);
            cbScaleType1.Items.Add(GlobalHelper.LanguageKeys[ParamKeys.ConstAmount].Content);
            cbScaleType1.ComboBoxSelectedValue = GlobalHelper.LanguageKeys[ParamKeys.Density].Content;
            cbScaleType1.Visibility = Visibility.Collapsed;

            cbScaleType2.Visibility = Visibility.Collapsed;

            cbScaleType3.Visibility = Visibility.Collapsed;

            cbPortName1.LabelText = GlobalHelper.LanguageKeys[ParamKeys.Cbo_Scale].Content;
            cbPortName2.LabelText = GlobalHelper.LanguageKeys[ParamKeys.Cbo_Scale].Content;
            cbPortName3.LabelText = GlobalHelper.LanguageKeys[ParamKeys.Cbo_Scale].Content;

            btnSetScale.Content = GlobalHelper.LanguageKeys[SetParagramKey.SCALE].Content;

            #endregion

            #region Calibration

            btnReset.Content = GlobalHelper.LanguageKeys[PromptKeys.RESET].Content;


            // Canister type 3 labels the dispensed-amount column with DISPENSER_AMOUNT; other
            // types use DISPENSER7D. The other headers of the first grid are the same in both
            // cases. TryFindResource gives null for a key it cannot find, which leaves that header
            // empty.
            if (GetCanisterType(CalibrateManage.Instance.DensityManage_SingleChannelMap) == 3)
            {
                tbhead_SampleId.Header = TryFindResource(PromptKeys.TUBE_NO);
                tbhead_ChannelId.Header = TryFindResource(PromptKeys.COLORANT_NAME);
                tbhead_Step.Header = TryFindResource(PromptKeys.DISPENSER3D);
                tbhead_RequenstAmount.Header = TryFindResource(PromptKeys.REQUEST_AMOUNT);
                tbhead_DispenserAmount.Header = TryFindResource(PromptKeys.DISPENSER_AMOUNT);
                tbhead_DValue.Header = TryFindResource(PromptKeys.SCALE_VALUE);
                tbhead_Tolerance.Header = TryFindResource(PromptKeys.TOLERANCE);
            }
            else
            {
                tbhead_SampleId.Header = TryFindResource(PromptKeys.TUBE_NO);
                tbhead_ChannelId.Header = TryFindResource(PromptKeys.COLORANT_NAME);
                tbhead_Step.Header = TryFindResource(PromptKeys.DISPENSER3D);
                tbhead_RequenstAmount.Header = TryFindResource(PromptKeys.REQUEST_AMOUNT);
                tbhead_DispenserAmount.Header = TryFindResource(PromptKeys.DISPENSER7D);
                tbhead_DValue.Header = TryFindResource(PromptKeys.SCALE_VALUE);
                tbhead_Tolerance.Header = TryFindResource(PromptKeys.TOLERANCE);
            }


            // The second and third grids get fixed headers whatever the canister type; the third
            // shows PRESSUREID in its step column.
            tbhead_SampleId2.Header = TryFindResource(PromptKeys.TUBE_NO);
            tbhead_ChannelId2.Header = TryFindResource(PromptKeys.COLORANT_NAME);
            tbhead_Step2.Header = TryFindResource(PromptKeys.DISPENSER7D);
            tbhead_RequenstAmount2.Header = TryFindResource(PromptKeys.REQUEST_AMOUNT);
            tbhead_DispenserAmount2.Header = TryFindResource(PromptKeys.DISPENSER_AMOUNT);
            tbhead_DValue2.Header = TryFindResource(PromptKeys.SCALE_VALUE);
            tbhead_Tolerance2.Header = TryFindResource(PromptKeys.TOLERANCE);

            tbhead_SampleId3.Header = TryFindResource(PromptKeys.TUBE_NO);
            tbhead_ChannelId3.Header = TryFindResource(PromptKeys.COLORANT_NAME);
            tbhead_Step3.Header = TryFindResource(PromptKeys.PRESSUREID);
            tbhead_RequenstAmount3.Header = TryFindResource(PromptKeys.REQUEST_AMOUNT);
            tbhead_DispenserAmount3.Header = TryFindResource(PromptKeys.DISPENSER_AMOUNT);
            tbhead_DValue3.Header = TryFindResource(PromptKeys.SCALE_VALUE);
            tbhead_Tolerance3.Header = TryFindResource(PromptKeys.TOLERANCE);


            chkCalAllSmallPumps.Content = GlobalHelper.LanguageKeys[CalibrationKey.CAL_TOTAL_DEPENSOR].Content;
            chkAutoCalSinglePump.Content = GlobalHelper.LanguageKeys[CalibrationKey.CHK_AUTO_CAL].Content;

            if (cbCheckAll != null)
            {
                cbCheckAll.Content = GlobalHelper.LanguageKeys[CalibrationKey.BTN_SELECT_ALL].Content;
            }

            btnCalibrate.Content = GlobalHelper.LanguageKeys[PromptKeys.CALIBRATE].Content;
            btnVerify.Content = GlobalHelper.LanguageKeys[PromptKeys.VERIFY].Content;
            btnAutoDensity.Content = GlobalHelper.LanguageKeys[PromptKeys.DETERDENSITY2].Content;
            btnSuspend.Content = GlobalHelper.LanguageKeys[PromptKeys.SUSPEND].Content;
            btnAbort.Content = GlobalHelper.LanguageKeys[PromptKeys.ABORT].Content;
            btnDelCalibratorData.Content = GlobalHelper.LanguageKeys[PromptKeys.DELETE].Content;
            btnAutoDel.Content = GlobalHelper.LanguageKeys[CalibrationKey.BTN_AUTO_DEL].Content;
            btnExpert.Content = GlobalHelper.LanguageKeys[ContentKeys.EXPERT].Content;
            btnSaveCalibratData.Content = GlobalHelper.LanguageKeys[PromptKeys.SAVE].Content;

            if (cbScheme != null)
            {
                cbScheme.LabelText = GlobalHelper.LanguageKeys[CalibrationKey.SELECT_SCHEME].Content;
            }

            // The small-pump label names two channel counts. The first is the group of the first
            // dispenser-11 point, with 4, 6 or 8 channels; the second is the group of the first
            // dispenser-21 point, with 3 or 4, joined by a comma. Example: 6 and 3 give the
            // Six_Channels text, a comma and the THREE_CHANNELS text. With no dispenser-11 group
            // but a 3-channel dispenser-21 group, the text starts with the comma.
            var deplist = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.DepenserID == 11);
            CanisterGroup groupid4 = null;
            CanisterGroup groupid3 = null;
            if (deplist != null && deplist.Count > 0)
            {
                groupid4 = CalibrateManage.Instance.cangs.Find(k => k.CanisterGroupID == deplist[0].cp.CanisterGroupID);
            }
            var deplist1 = CalibrateManage.Instance.cp_all.FindAll(k => k.cp.DepenserID == 21);
            if (deplist1 != null && deplist1.Count > 0)
            {
                groupid3 = CalibrateManage.Instance.cangs.Find(k => k.CanisterGroupID == deplist1[0].cp.CanisterGroupID);
            }
            var channelcount4 = groupid4 != null ? groupid4.ChannelCount : 0;
            var channelcount3 = groupid3 != null ? groupid3.ChannelCount : 0;
            var tvstr = string.Empty;
            if (channelcount4 == 4)
            {
                tvstr += GlobalHelper.LanguageKeys[PromptKeys.Four_Channels].Content;
            }
            else if (channelcount4 == 6)
            {
                tvstr += GlobalHelper.LanguageKeys[PromptKeys.Six_Channels].Content;
            }
            else if (channelcount4 == 8)
            {
                tvstr += GlobalHelper.LanguageKeys[PromptKeys.Eight_Channels].Content;
            }
            if (channelcount3 == 3)
            {
                tvstr += ",";
                tvstr += GlobalHelper.LanguageKeys[PromptKeys.THREE_CHANNELS].Content;
            }
            else if (channelcount3 == 4)
            {
                tvstr += ",";
                tvstr += GlobalHelper.LanguageKeys[PromptKeys.FOUR_CHANNELS].Content;
            }
            if (tvstr.EndsWith(","))
            {
                tvstr = tvstr.TrimEnd(',');
            }
            // The built text replaces the 10p placeholder in the label template. ControUIState(2)
            // later rebuilds this label from the controller's points.
            chkCalAllSmallPumps.Content = string.Concat(GlobalHelper.LanguageKeys[CalibrationKey.CAL_TOTAL_DEPENSOR].Content.Replace("10p", tvstr));
            #endregion

            // Type 3 shows the ascending, descending and overlapping order choices. Other types
            // hide them with Hidden, which still keeps their layout space.
            if (GetCanisterType(CalibrateManage.Instance.DensityManage_SingleChannelMap) == 3)
            {
                radioAsendOrder.Visibility = Visibility.Visible;
                radioAsendOrder.LabelText = GlobalHelper.LanguageKeys[CalibrationKey.ASENDORDER].Content;
                radioDesendOrder.LabelText = GlobalHelper.LanguageKeys[CalibrationKey.DESENDORDER].Content;
                radioDesendOrder.Visibility = Visibility.Visible;
                //按顺序进行校正
                radioOverlapping.LabelText = GlobalHelper.LanguageKeys[PromptKeys.OverLapScheme].Content;
                radioOverlapping.Visibility = Visibility.Visible;
            }
            else
            {
                radioAsendOrder.Visibility = Visibility.Hidden;
                radioDesendOrder.Visibility = Visibility.Hidden;
                //按顺序进行校正
                radioOverlapping.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Switches the page between the locked and working states. Flag 1 disables every job
        /// button, the single-pump box and the check grid. Flag 2 rebuilds the small-pump label and
        /// enables the main buttons, but only when it finds a canister group. Flag 2 leaves
        /// Suspend, Abort and Reset as they are, and any other flag does nothing.
        /// </summary>
        private void ControUIState(int flag)
        {
            if (flag == 1)
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_InitializeComponent2B");
                btnDelCalibratorData.IsEnabled = false;
                btnSuspend.IsEnabled = false;
                btnAbort.IsEnabled = false;
                btnReset.IsEnabled = false;
                btnExpert.IsEnabled = false;
                btnAutoDensity.IsEnabled = false;
                btnCalibrate.IsEnabled = false;
                btnVerify.IsEnabled = false;
                btnAutoDel.IsEnabled = false;
                btnSaveCalibratData.IsEnabled = false;
                btnSetScale.IsEnabled = false;
                chkAutoCalSinglePump.IsEnabled = false;
                dgCheckData.IsEnabled = false;
            }
            else if (flag == 2)
            {
                ELogHelper.Instance.debugInfo("ConstanLog.Info_InitializeComponent2C");
                var calpoints = calibrationcontroller.GetCalPoints();
                // The reference dispenser is 11, or 10 for canister type 3. Its first point in the
                // controller's list decides which canister group is used.
                var depindex = 11;
                if (GetCanisterType(CalibrateManage.Instance.DensityManage_SingleChannelMap) == 3)
                {
                    depindex = 10;
                }
                var deplist = calpoints.FindAll(k => k.cp.DepenserID == depindex);
                CanisterGroup groupid = null;
                if (deplist != null && deplist.Count > 0)
                {
                    groupid = CalibrateManage.Instance.cangs.Find(k => k.CanisterGroupID == deplist[0].cp.CanisterGroupID);
                }
                // With no matching group, or with group ID 0, the method returns before enabling
                // anything. The page then stays as it was, locked or not.
                if (groupid == null || groupid.CanisterGroupID == 0)
                {
                    return;
                }

                var tvstr = string.Empty;
                if (groupid.ChannelCount == 4)
                {
                    tvstr += GlobalHelper.LanguageKeys[PromptKeys.Four_Channels].Content;
                }
                else if (groupid.ChannelCount == 6)
                {
                    tvstr += GlobalHelper.LanguageKeys[PromptKeys.Six_Channels].Content;
                }
                else if (groupid.ChannelCount == 8)
                {
                    tvstr += GlobalHelper.LanguageKeys[PromptKeys.Eight_Channels].Content;
                }
                // tvstr1 keeps the reference group's 4, 6 or 8-channel text; tvstr is then reused
                // for the 3 or 4-channel text of the dispenser-21 group.
                var tvstr1 = tvstr;
                tvstr = string.Empty;

                var deplist1 = calpoints.FindAll(k => k.cp.DepenserID == 21);
                CanisterGroup groupid1 = null;
                if (deplist1 != null && deplist1.Count > 0)
                {
                    groupid1 = CalibrateManage.Instance.cangs.Find(k => k.CanisterGroupID == deplist1[0].cp.CanisterGroupID);
                }
                var channelcount1 = groupid1 != null ? groupid1.ChannelCount : 0;
                if (channelcount1 == 3)
                {
                    tvstr += GlobalHelper.LanguageKeys[PromptKeys.THREE_CHANNELS].Content;
                }
                else if (channelcount1 == 4)
                {
                    tvstr += GlobalHelper.LanguageKeys[PromptKeys.FOUR_CHANNELS].Content;
                }

                // Group type: a Tag above 0 gives E plus the two-digit channel count, so Tag 1
                // with 6 channels gives E06. A Tag of 0, or no matching entry in cangs, leaves LB.
                var cangrouptype = "LB";
                var cangs = CalibrateManage.Instance.cangs;
                if (cangs != null && cangs.Count > 0)
                {
                    foreach (var canister in cangs)
                    {
                        if (canister.CanisterGroupID == groupid.CanisterGroupID)
                        {
                            cangrouptype = canister.Tag > 0 ? "E" + canister.ChannelCount.ToString("d2") : "LB";
                            break;
                        }
                    }
                }
                var tvstr2 = tvstr;

                // Type 3 fills only the 10p placeholder, with the dispenser-21 text. Other types
                // also put the reference group's text in the 4p placeholder.
                if (GetCanisterType(CalibrateManage.Instance.DensityManage_SingleChannelMap) == 3)
                {
                    chkCalAllSmallPumps.Content = string.Concat(GlobalHelper.LanguageKeys[CalibrationKey.CAL_TOTAL_DEPENSOR].Content.Replace("10p", tvstr2));
                }
                else
                {
                    chkCalAllSmallPumps.Content = string.Concat(GlobalHelper.LanguageKeys[CalibrationKey.CAL_TOTAL_DEPENSOR].Content.Replace("10p", tvstr2).Replace("4p", tvstr1));
                }
                btnDelCalibratorData.IsEnabled = true;
                dgCheckData.IsEnabled = true;
                btnCalibrate.IsEnabled = true;
                btnVerify.IsEnabled = true;
                btnAutoDel.IsEnabled = true;
                // Expert is disabled on every unlock; checking a point in the check grid enables
                // it again.
                btnExpert.IsEnabled = false;
                btnAutoDensity.IsEnabled = true;
                btnSaveCalibratData.IsEnabled = true;
                btnSetScale.IsEnabled = true;
                // Single-pump calibration is offered only for E04, E06 or E08 groups with more
                // than one channel; LB groups never get it.
                if (groupid.ChannelCount > 1 && (cangrouptype.Equals("E04") || cangrouptype.Equals("E06") || cangrouptype.Equals("E08")))
                {
                    chkAutoCalSinglePump.IsEnabled = true;
                }
                else
                {
                    chkAutoCalSinglePump.IsEnabled = false;
                }

            }
        }

        private void SetOverlapUI(bool overlap)
        {
            if (overlap == true)
            {
                btnSuspend.IsEnabled = true;
                btnSaveCalibratData.IsEnabled = false;
                btnReset.IsEnabled = false;
                btnDelCalibratorData.IsEnabled = false;
                btnAutoDel.IsEnabled = false;
                btnExpert.IsEnabled = false;
                btnAutoDensity.IsEnabled = true;
                dgCheckData.IsEnabled = false;
                btnCalibrate.IsEnabled = false;
                btnAbort.IsEnabled = false;
                if (CalibrateManage.Instance.btnResetClosed == true)
                {
                    btnAbort.IsEnabled = true;
                }
            }
            else
            {
                btnSuspend.IsEnabled = false;
                btnReset.IsEnabled = true;
                btnDelCalibratorData.IsEnabled = true;
                btnAutoDel.IsEnabled = true;
                btnExpert.IsEnabled = true;
                btnSaveCalibratData.IsEnabled = true;
            }
        }


        /// <summary>
        /// Gives every point the select-all box's state and passes the same state to the
        /// controller. A null or empty list changes nothing, not even the controller's checked set.
        /// </summary>
        private void SetSelectAll(List<CalPointModel> calpoints)
        {
            if (calpoints != null && calpoints.Count > 0)
            {
                var selectallcflag = (bool)cbCheckAll.IsChecked;
                foreach (var c in calpoints)
                {
                    c.checkflag = selectallcflag;
                }
                CalibrateManage.Instance.UpdateUI();
                calibrationcontroller.SetCheckedPoints(selectallcflag);
            }
        }

        /// <summary>
        /// Builds the CSV rows: one header row of localized column names, then one row per checked
        /// point. Unchecked points, points with group ID 0 or less, and points whose group is
        /// unknown or has no channels are left out.
        /// </summary>
        private List<string[]> GetExportDatas()
        {
            var colname = string.Format(@"{0},", GlobalHelper.LanguageKeys[ContentKeys.DATE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.COLORANT_GROUP].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[ContentKeys.COLORANT].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[PromptKeys.CONCENTRATION].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.DISPENSER_PRESSURE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[ParamKeys.OFF_TIME].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.WEIGHT_G].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.OLD_SCALE_VALUE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.NEW_PUMP_SPEED].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.NEW_SCALE_VALUE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[ContentKeys.VERIFY].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.CHANGE_SCALE_VALUE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.DIFFRENCE_TO_OLD_SCALE].Content);
            colname += string.Format(@"{0},", GlobalHelper.LanguageKeys[CalibrationKey.ERROR].Content);
            colname += string.Format(@"{0}", GlobalHelper.LanguageKeys[PromptKeys.IS_CORRECTED].Content);
            // The header is joined with commas and split again, which gives the 15 header cells as
            // the first row.
            var exportlists = new List<string[]> { colname.Split(',') };
            var cangroups = CalibrateManage.Instance.cangs;
            foreach (var so in CalibrateManage.Instance.cp_all)
            {
                if (!so.checkflag || so.cp.CanisterGroupID <= 0)
                {
                    continue;
                }
                var cangroup = cangroups.Find(k => k.CanisterGroupID == so.cp.CanisterGroupID);
                if (cangroup == null || cangroup.ChannelCount <= 0)
                {
                    continue;
                }
                // Same group type rule as in ControUIState, so the second cell reads, for example,
                // 4 (E08) or 4 (LB).
                var cangrouptype = cangroup.Tag > 0 ? "E" + cangroup.ChannelCount.ToString("d2") : "LB";//区分当前大组为E组还是LB组
                // The third cell is the channel number within its group: ChannelID minus (group ID
                // − 1) × channel count, so channel 14 in group 2 of 8 channels gives 14 − 8 = 6.
                // Concentration and pressure cells are language entries keyed by Dosage plus the
                // density and Pressure plus the pressure value. Weight is divided by 1000 and
                // shown with three decimals.
                var options = new string[]{CalibrateManage.Instance.time,
                    "4 (" + cangrouptype + ")",
                (so.cp.ChannelID.ToInt()-(so.cp.CanisterGroupID-1)*cangroup.ChannelCount).ToString(),
                GlobalHelper.LanguageKeys[string.Concat(PromptKeys.Dosage,so.cp.Density)].Content,
                GlobalHelper.LanguageKeys[string.Concat(ParamKeys.Pressure, so.cp.Preissure)].Content,
                so.cp.PulseCorrected.ToString(),
                (so.cp.Weight/1000).ToString("#0.000"),
                so.cp.OldPulses.ToString(),
                so.cp.NewDensity<=0?"":so.cp.NewPulses.ToString(),
                so.cp.NewDensity<=0?"":((so.cp.Weight/1000-so.cp.NewDensity)/so.cp.NewDensity*100).ToString("#0.000")+"%",
                (so.cp.NewPulses-so.cp.OldPulses).ToString(),
                so.cp.OldDensity==0?"":((so.cp.NewPulses-so.cp.OldPulses)/(double)so.cp.OldPulses*100).ToString("#0.000")+"%",
                (so.cp.NewDensity-so.cp.OldDensity).ToString(),
                so.cp.Error<=0?"":(so.cp.Error*100).ToString("#0.000")+"%",
                so.cp.NewDensity<=0?"":(so.cp.Diff/so.cp.Density*100).ToString("#0.000")+"%"
            };
                // Each row has 15 cells, matching the header. The pulse-change percentage is
                // computed in double, so old pulses 1000 and new 1050 give 5.000%. The last three
                // cells are NewDensity − OldDensity, Error × 100 % when Error is above 0, and
                // Diff/Density × 100 % when NewDensity is above 0.
                exportlists.Add(options);
            }
            return exportlists;
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by SaveCalData. The message returned by WriteToCsv
        /// is shown on the UI thread through Invoke.
        /// </summary>
        private void ExportCSV(string csvpath, List<string[]> caldatas)
        {
            var msg = FileHelper.WriteToCsv(csvpath, caldatas);
            Dispatcher.Invoke(new Action(() =>
            {
                ShowMessageBox(msg);
            }));
        }

        private void SaveCalData(bool autoflag = false)
        {
            #region Export DataLog

            // Record layout: an empty row, the header and point rows, another empty row, then
            // CalibrateManage's calibration message as the last row.
            var records = new List<string[]>() { new string[] { } };
            records.AddRange(GetExportDatas());
            records.Add(new string[] { });
            records.Add(new string[] { CalibrateManage.Instance.CalibrateMessage });
            // Only with autoflag set does a save dialog pick a new export path, and cancelling it
            // exports nothing. The calls in this class pass no flag, so they use the path from
            // GetExportPath.
            if (autoflag)
            {
                var savedialog = new SaveFileDialog();
                savedialog.Filter = "Excel Files|*.csv";
                savedialog.FilterIndex = 1;
                savedialog.FileName = GlobalHelper.LanguageKeys[CalibrationKey.CALIBRATECURVE].Content + "_" + DateTime.Now.ToString("yyyyMMdd");
                if ((bool)savedialog.ShowDialog())
                {
                    exportpath = FileNameAppender.ApplyNextNumber(savedialog.FileName);
                }
                else
                {
                    return;
                }
            }
            // The records travel as the work item's state and are cast back for ExportCSV.
            // exportpath is read when the work item runs, not when it is queued.
            ThreadPool.QueueUserWorkItem(p => ExportCSV(exportpath, p as List<string[]>), records);

            #endregion
        }

        /// <summary>
        /// Prunes the calibration folder and names the export file. The folder is created if it
        /// does not exist, and files in it created at or before FileKeepDay days ago are deleted;
        /// with FileKeepDay 30, a file created 31 days ago is removed. The path is the folder, a
        /// slash, today's date as yyyyMMdd and App.FileName.
        /// </summary>
        private string GetExportPath()
        {
            DateTime startime = DateTime.Now.AddDays(-App.FileKeepDay);
            if (!Directory.Exists(App.CalibrateDir))
            {
                Directory.CreateDirectory(App.CalibrateDir);
            }
            DirectoryInfo TheFolder = new DirectoryInfo(App.CalibrateDir);
            //遍历文件夹
            foreach (FileInfo file in TheFolder.GetFiles())
            {
                if (file.CreationTime <= startime)
                    File.Delete(file.FullName);
            }
            return App.CalibrateDir + @"/" + DateTime.Now.ToString("yyyyMMdd") + App.FileName;
        }

        #endregion

        #region Page Helpers

        /// <summary>
        /// The point data are (re)loaded: each result tab shows the points of one canister group (in group
        /// order), the check grid every point, and the controls are enabled again.
        /// </summary>
        private void GetCalibrationPointDataFinished(object sender, EventArgs e)
        {
            // Invoke runs the grid updates on the UI thread, whichever thread raised the event.
            Dispatcher.Invoke(new Action(() =>
            {
                // Groups are ordered by canister group ID and given to the three sample grids in
                // turn. A fourth group is not shown, and grids without a group get null; for
                // example, IDs 1 and 2 fill the first two grids and clear the third.
                var groups = CalibrateManage.Instance.cp_all.GroupBy(p => p.cp.CanisterGroupID).OrderBy(g => g.Key).ToList();
                DataGrid[] grids = { dgSampleData1, dgSampleData2, dgSampleData3 };
                for (int i = 0; i < grids.Length; i++)
                    grids[i].ItemsSource = i < groups.Count ? groups[i].ToList() : null;
                // The check grid gets one new CalResultData per point, holding the channel and the
                // point's Point number. chkPointStatus_Click uses these two values to find the
                // point again.
                dgCheckData.ItemsSource = CalibrateManage.Instance.cp_all.Select(p => new CalResultData { channelid = p.cp.ChannelID, point = p.Point }).ToList();
                ControUIState(2);
            }));
        }

        /// <summary>
        /// The canister type of the dispenser: the number of canister groups its channels belong to.
        /// </summary>
        private int GetCanisterType(Dictionary<int, int> channelgroups)
        {
            // Example: the map {1→1, 2→1, 3→2, 4→3} has the group values 1, 2 and 3, so the type
            // is 3. That value switches headers, order choices and the reference dispenser
            // elsewhere on the page.
            return channelgroups.Values.Distinct().Count();
        }

        private void SetProgress(double percent)
        {
            probar.Value = percent;
        }

        private MessageBoxResult ShowMessageBox(string message, MessageBoxButton button = MessageBoxButton.OK, MessageType type = MessageType.Prompt)
        {
            // Warning, Question and Error map to their own icons; Prompt and any other type show
            // the information icon. The caption is always empty.
            MessageBoxImage image = type == MessageType.Warning ? MessageBoxImage.Warning : type == MessageType.Question ? MessageBoxImage.Question
                : type == MessageType.Error ? MessageBoxImage.Error : MessageBoxImage.Information;
            return MessageBox.Show(message, string.Empty, button, image);
        }

        /// <summary>
        /// The screenshot is saved; on Yes the calibration data are written to the export file as well.
        /// </summary>
        private void ShowConfirmation(string message, string csvpath, string imagepath)
        {
            // The prompt shows the screenshot message, then the image path and the CSV path, each
            // on its own line.
            if (MessageBox.Show(message + Environment.NewLine + imagepath + Environment.NewLine + csvpath, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                SaveCalData();
        }

        private void ShowWaiting(string title, bool lockpage, string message, Action work, Action<Task> done = null)
        {
            // Wraps the action as work that returns null, so done receives a task whose Result is
            // null. An Action<Task> is accepted where Action<Task<FuncResult>> is expected because
            // Action is contravariant in its parameter.
            ShowWaiting(title, lockpage, message, () => { work(); return null; }, done);
        }

        /// <summary>
        /// Shows a waiting window (title and message) while the work runs, with the page locked when asked,
        /// then hands the finished work to done. The work runs on the UI thread once the window is drawn;
        /// its failure is left in the task for done to see.
        /// </summary>
        private void ShowWaiting(string title, bool lockpage, string message, Func<FuncResult> work, Action<Task<FuncResult>> done)
        {
            Window waiting = new Window
            {
                Title = title,
                Content = new TextBlock { Text = message, Margin = new Thickness(20) },
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Window.GetWindow(this)
            };
            // With lockpage true, the whole control is disabled while the window is up; it is
            // enabled again afterwards in either case.
            IsEnabled = !lockpage;
            waiting.Show();
            // The task is created but not started; it runs later on the UI thread, inside the
            // queued callback.
            Task<FuncResult> task = new Task<FuncResult>(work);
            // Queued at Background priority, so the waiting window is drawn before the work blocks
            // the UI thread. The method itself returns at once, before the work has run.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // RunSynchronously runs the work on this thread and stores any exception in the
                // task instead of throwing it. done can then check Status for RanToCompletion.
                task.RunSynchronously();
                waiting.Close();
                IsEnabled = true;
                if (done != null)
                    done(task);
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        #endregion
    }
}
