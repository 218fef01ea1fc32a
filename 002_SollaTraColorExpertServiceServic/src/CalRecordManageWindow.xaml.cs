/*
 * Shows the stored calibration records of one dispenser through CalRecordManageController and lets
 * the user export them, write edited calibration data back, or continue a cached test. A choice in
 * either id list, or a change of the type radio, calls SetRecors. SetRecors loads results,
 * calibration data and cached data for that id on a background task, regroups the cached data by
 * FlagId into cachedatadict and then fills the grids on the UI thread. The selection handlers and
 * ExportCSV read the lists the last load left in the shared fields, so what they show depends on
 * the id loaded last. Single-pump mode (multiflag 0) lists ids from the result records; other
 * modes list layers from the mixing cabinet setup and hide the cache result tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Logic;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using System.Threading.Tasks;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// CalRecordManageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CalRecordManageWindow : Window
    {
        #region
        /// <summary>
        /// Raised on the UI thread from btnGoonTest_Click with the chosen cache record, the cache
        /// dictionary, the canisters, the channel and the support flags; the window closes right
        /// after.
        /// </summary>
        public event EventHandler<ContinueTestEventArgs> ContinueTestEvent;
        #endregion
        #region
        /// <summary>
        /// Bound to the dispenser code given to the constructor; every load, save and dispenser
        /// call goes through it.
        /// </summary>
        private CalRecordManageController crcontroller = null;
        /// <summary>
        /// Result records listed at start for id 0. Later they are only checked for emptiness, and
        /// the grid then shows a fresh list for the chosen id.
        /// </summary>
        private List<CalRecord> resultrecods;
        /// <summary>
        /// Calibration data records, filtered by id or relative address for their grid and fetched
        /// again by the export.
        /// </summary>
        private List<CalRecord> caldatarecords;
        /// <summary>
        /// Cache records whose CacheDatasSet feeds cachedatadict on every load.
        /// </summary>
        private List<CacheRecord> cacherecords;
        /// <summary>
        /// Results and calibration data of the id loaded last. Each SetRecors load replaces them,
        /// and the selection handlers and the export read them.
        /// </summary>
        private List<CalResultData> calrecords;
        private List<CheckData> caldatas;
        /// <summary>
        /// Cached data of every cache record, flattened per FlagId. It starts empty, so lookups
        /// before the first load find no key.
        /// </summary>
        private Dictionary<int, List<CalResultData>> cachedatadict;
        private int multiflag = 0; //0-单泵，1-配液机
        /// <summary>
        /// Whether the dispenser is connected; it enables Save and makes the export ask for
        /// confirmation first.
        /// </summary>
        private bool isconn = false;
        /// <summary>
        /// Which list started the last load: 0 for cbCanisterID, 1 for cbCanisterID1, 2 for the
        /// type radio.
        /// </summary>
        private int typefalg = 0;
        #endregion
        #region
        /// <summary>
        /// isconn decides whether Save is enabled once the id lists have entries.
        /// </summary>
        public CalRecordManageWindow(string dispensercode,int multiflag,bool isconn)
        {
            InitializeComponent();
            crcontroller = new CalRecordManageController(dispensercode);
            this.multiflag = multiflag;
            this.isconn = isconn;
        }

        private void calRecordManageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitData();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            GUtils.CloseWindow(this, this.btnClose);
        }

        private void cbCanisterID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both id lists load through SetRecors; only the value stored in typefalg tells them
            // apart.
            int flagid = Convert.ToInt32(this.cbCanisterID.SelectItemValue);
            this.SetRecors(0, flagid);
        }
        private void cbCanisterID1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int flagid = Convert.ToInt32(this.cbCanisterID1.SelectItemValue);
            this.SetRecors(1, flagid);
        }
        /// <summary>
        /// Reloads the id of the list that started the last load. After a radio load typefalg is 2,
        /// so the next radio change reads cbCanisterID1.
        /// </summary>
        private void TypeFlag_Checked(object sender, RoutedEventArgs e)
        {
            int flagid=0;
            if (this.typefalg == 0)
            {
                flagid = Convert.ToInt32(this.cbCanisterID.SelectItemValue);
            }
            else
            {
                flagid = Convert.ToInt32(this.cbCanisterID1.SelectItemValue);
            }
            this.SetRecors(2, flagid);
        }
        /// <summary>
        /// A chosen record (the item the selection adds; a grid whose items are replaced adds none)
        /// shows the steps 0 to 2 of its channel from the last load.
        /// </summary>
        private void dgResultRecords_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (CalRecord record in e.AddedItems.OfType<CalRecord>())
                this.dgResults.ItemsSource = this.calrecords.Where(s => s.CanisterId == record.CanisterId && s.StepIndex < 3).OrderBy(s => s.StepIndex);
        }

        /// <summary>
        /// Same rule for calibration data: the steps below 3 of the chosen record's canister, taken
        /// from the last load.
        /// </summary>
        private void dgCalDataRecords_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (CalRecord record in e.AddedItems.OfType<CalRecord>())
                this.dgCalDatas.ItemsSource = this.caldatas.Where(s => s.CanisterId == record.CanisterId && s.StepIndex < 3).OrderBy(s => s.StepIndex);
        }

        /// <summary>
        /// Unlike the two grids above, these data come from the chosen cache record itself, sorted
        /// by canister and then step, not from the last load.
        /// </summary>
        private void dgCacheRecords_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (CacheRecord record in e.AddedItems.OfType<CacheRecord>())
                this.dgCacheDatas.ItemsSource = record.CacheDatasSet.OrderBy(s => s.CanisterId).ThenBy(s => s.StepIndex);
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // The default name ends with the current time as yyMMdd-HHmmss. ExportCSV runs on the
            // UI thread and, when connected, returns after a No without writing.
            Microsoft.Win32.SaveFileDialog openFileDlg = new Microsoft.Win32.SaveFileDialog();
            openFileDlg.Filter = "csv|*.csv";
            openFileDlg.FileName = "Result Export " + DateTime.Now.ToString(@"yyMMdd-HHmmss");
            openFileDlg.DefaultExt = "csv";
            if (openFileDlg.ShowDialog() == true)
            {
                string strpath = openFileDlg.FileName;
                this.ExportCSV(strpath);
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.FILE_EXPORT_SUCCESS));
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs a chosen calibration data record, cached data in view and an idle
            // dispenser, checked in that order; each failure only shows a tip.
            if(this.dgCalDataRecords.SelectedItem==null)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_SELECEDITEMNULL));
                return;
            }
            if(this.dgCacheDatas.ItemsSource==null||this.dgCacheDatas.Items.Count<1)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_NO_CALDATA));
                return;
            }
            bool iscontinue = StatusControl.DispenserStatus(this.crcontroller.DispenserCode, StatusParam.STATUS_IDLE);
            if (!iscontinue)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_DEVICE_BUSSY));
                return;
            }
            this.DoRestoreCalDatas();
        }

        private void btnGoonTest_Click(object sender, RoutedEventArgs e)
        {
            // Runs only with cached data in view. The chosen cache record is null if none is
            // selected, and it is handed to the event args either way.
            if(this.dgCacheDatas.Items.Count>0)
            {
                CacheRecord record = this.dgCacheRecords.SelectedItem as CacheRecord;
                // The samples to delete before the test goes on are confirmed first; their gid turns negative.
                AutoDelConfirmedWindow delwindow = new AutoDelConfirmedWindow(LanguageTranslate.Current.GetCurrentLangName(), this.cachedatadict);
                delwindow.Owner = this;
                delwindow.ShowDialog();
                // The event args are built on the UI thread through Dispatcher.Invoke from a task.
                // The button is disabled first; the continuation re-enables it whether or not an
                // exception occurred, and logs any exception.
                Task.Factory.StartNew(() =>
                {
                    Action setuiaction = () =>
                    {
                        if (this.ContinueTestEvent != null)
                        {
                            ContinueTestEventArgs args = new ContinueTestEventArgs(record, this.cachedatadict);
                            // The test goes on with the canister at the position of the samples
                            // shown, on their channel; each sample kept (gid not made negative) sets
                            // its bit of the support flags (bit 0: point 1).
                            List<CalResultData> samples = this.dgCacheDatas.Items.OfType<CalResultData>().ToList();
                            args.SelectedItems = CalibrationController.GetInstance().Canisters.Where(s => s.Id == samples[0].position).ToList();
                            args.ChannelID = samples[0].channelid;
                            // Example: kept samples at points 1 and 3 give 1 | 4 = 5.
                            args.Support = samples.Where(s => !s.ACALDATA.gid.StartsWith("-")).Aggregate(0, (flags, s) => flags | 1 << (s.point - 1));
                            this.ContinueTestEvent(this, args);
                            GUtils.SetUIEnable(this.btnGoonTest, true);
                            this.btnClose_Click(null, null);
                        }
                    };
                    GUtils.SetUIEnable(this.btnGoonTest, false);
                    this.Dispatcher.Invoke(setuiaction);
                }).ContinueWith((t) =>
                {
                    if (t.Exception != null)
                    {
                        LogHelper.LogDebugInfo("[Service.CalRecordManageWindow.btnGoonTest_Click] Exception message={0},stack trace={1}", t.Exception.Message, t.Exception.StackTrace);
                    }
                    GUtils.SetUIEnable(this.btnGoonTest, true);
                });
            }
        }
        #endregion
        #region
        private void InitData()
        {
            // Reset before anything is listed; it stays empty until the first SetRecors load
            // finishes.
            this.cachedatadict = new Dictionary<int, List<CalResultData>>();
            this.caldatarecords = this.crcontroller.GetCalDataRecords();
            this.dgCalDataRecords.ItemsSource = this.caldatarecords;
            if (this.multiflag == 0)
            {
                this.resultrecods = this.crcontroller.GetCalRecords(0);
                this.dgResultRecords.ItemsSource = this.resultrecods;
                this.cacherecords = this.crcontroller.GetCacheRecords(0);
                this.dgCacheRecords.ItemsSource = this.cacherecords;
                // The id lists hold the FlagIds of the id-0 result records in ascending order.
                // With none, both lists stay empty and Save keeps its state.
                CalRecord[] canisters = this.resultrecods.Where(s => true).OrderBy(s => s.FlagId).ToArray();
                if (canisters.Length > 0)
                {
                    this.cbCanisterID.AddItems(canisters.Select(s => s.FlagId.ToString()).ToArray());
                    this.cbCanisterID.SelectedIndex = 0;
                    this.cbCanisterID1.AddItems(canisters.Select(s => s.FlagId.ToString()).ToArray());
                    this.cbCanisterID1.SelectedIndex = 0;
                    // Save is enabled only when connected and there are ids to choose.
                    this.btnSave.IsEnabled = isconn;
                }
            }
            else
            {
                this.txtDispenserCode.Text = this.crcontroller.DispenserCode;
                // In mixing cabinet mode each entry reads as the localized layer word, a colon and
                // the layer number, one per layer of the cabinet mode.
                this.cacherecords = this.crcontroller.GetCacheRecords(0);
                this.CacheResultTabItem.Visibility = Visibility.Collapsed;
                this.RecordsTab.SelectedIndex = 2;
                string layerkey = LanguageMng.GetCommLanguage(LanguageKeys.Common.LAYER) + LanguageMng.GetCommLanguage(LanguageKeys.Common.COLON);
                List<int> layersets = this.crcontroller.GetMixingCabinetMode();
                if(layersets != null&&layersets.Count>0)
                {
                    string[] layerssrt = layersets.Select(s => layerkey + Convert.ToString(s)).ToArray();
                    this.cbCanisterID.AddItems(layerssrt);
                    this.cbCanisterID.SelectedIndex = 0;
                    this.cbCanisterID1.AddItems(layerssrt);
                    this.cbCanisterID1.SelectedIndex = 0;
                    this.btnSave.IsEnabled = isconn;
                }
            }
        }

        /// <summary>
        /// Loads everything for one id and refreshes the grids. tableflag is only stored in
        /// typefalg, even for an id outside MinLayer to MaxLayer; such an id otherwise does
        /// nothing.
        /// </summary>
        private void SetRecors(int tableflag,int flagid)
        {
            this.typefalg = tableflag;
            if (flagid >= this.crcontroller.MinLayer && flagid <= this.crcontroller.MaxLayer)
            {
                // Position of the id relative to MinLayer, within the width of the layer span: for
                // layers 1 to 3, layer 2 gives 1.
                int addressnum = (flagid - this.crcontroller.MinLayer) % (this.crcontroller.MaxLayer - this.crcontroller.MinLayer + 1);
                // Built here but run only after the background load below has replaced calrecords,
                // caldatas and cachedatadict.
                Action setuiaction = () =>
                {
                    if (this.multiflag > 0)
                    {
                        // In mixing cabinet mode, while cbCanisterID is visible, calibration data
                        // records are filtered by the relative address rather than the id;
                        // otherwise the cached data of the id are shown from the dictionary.
                        if (this.cbCanisterID.IsVisible)
                        {
                            // An empty or missing list is bound as it is, which clears the grid;
                            // the same rule holds in the branches below.
                            if (this.caldatarecords == null || this.caldatarecords.Count < 1)
                            {
                                this.dgCalDataRecords.ItemsSource = this.caldatarecords;
                            }
                            else
                            {
                                CalRecord[] caldrecord = this.caldatarecords.Where(s => s.FlagId == addressnum).OrderBy(s => s.CanisterId).ToArray();
                                this.dgCalDataRecords.ItemsSource = caldrecord;
                            }
                        }
                        else
                        {
                            this.dgCacheDatas.ItemsSource = this.cachedatadict[flagid].Where(s => true).OrderBy(s => s.CanisterId).ThenBy(s=>s.StepIndex);
                        }
                    }
                    else if (this.rbVerify.IsClickFlag)
                    {
                        // With rbVerify set in single-pump mode, cache records are fetched again
                        // for the id, and the data grid is filled from the dictionary only when
                        // the id has entries.
                        if (this.cacherecords == null || this.cacherecords.Count < 1)
                        {
                            this.dgCacheRecords.ItemsSource = this.cacherecords;
                        }
                        else
                        {
                            this.dgCacheRecords.ItemsSource = this.crcontroller.GetCacheRecords(flagid);
                            // An id with no cached records has no key and leaves the data grid as it is.
                            if (this.cachedatadict.ContainsKey(flagid) && this.cachedatadict[flagid] != null && this.cachedatadict[flagid].Count > 0)
                            {
                                this.dgCacheDatas.ItemsSource = this.cachedatadict[flagid].Where(s => true).OrderBy(s => s.CanisterId);
                            }
                        }
                    }
                    else
                    {
                        if (this.resultrecods == null || this.resultrecods.Count < 1)
                        {
                            this.dgResultRecords.ItemsSource = this.resultrecods;
                        }
                        else
                        {
                            this.dgResultRecords.ItemsSource = this.crcontroller.GetCalRecords(flagid);
                            // Until a record is chosen, the result grid shows the steps below 3 of
                            // every canister of the id, ordered by step and then canister.
                            this.dgResults.ItemsSource = this.calrecords.Where(s=>s.StepIndex<3).OrderBy(s => s.StepIndex).ThenBy(s=>s.CanisterId);
                        }

                        if (this.caldatarecords == null || this.caldatarecords.Count < 1)
                        {
                            this.dgCalDataRecords.ItemsSource = this.caldatarecords;
                        }
                        else
                        {
                            CalRecord[] caldrecord = this.caldatarecords.Where(s => s.FlagId == flagid).OrderBy(s => s.CanisterId).ToArray();
                            this.dgCalDataRecords.ItemsSource = caldrecord;
                            this.dgCalDatas.ItemsSource = this.caldatas.Where(s => s.StepIndex < 3).OrderBy(s => s.StepIndex).ThenBy(s => s.CanisterId);
                        }
                    }
                };
                // The controller calls run off the UI thread. GetCacheCalResults is called with
                // the record list and the id (or, while cbCanisterID is visible in mixing cabinet
                // mode, with the calibration data records and the relative address). The
                // dictionary is then rebuilt from all cache records. Any exception skips the grid
                // update and is only logged.
                Task.Factory.StartNew(() =>
                {
                    this.calrecords = this.crcontroller.GetCalResults(flagid);
                    this.caldatas = this.crcontroller.GetCalDatas(flagid);
                    if (this.multiflag > 0)
                    {
                        if (this.cbCanisterID.IsVisible)
                        {
                            this.crcontroller.GetCacheCalResults(this.caldatarecords, addressnum);
                        }
                        else
                        {
                            this.crcontroller.GetCacheCalResults(this.cacherecords, flagid);
                        }
                    }
                    else
                    {
                        this.crcontroller.GetCacheCalResults(this.cacherecords, flagid);
                    }
                    // Example: two cache records with FlagId 1 holding 3 and 2 data items give key
                    // 1 with 5 items, in record order.
                    this.cachedatadict = this.cacherecords.GroupBy(s => s.FlagId).ToDictionary(s=>s.Key, s => s.SelectMany(n => n.CacheDatasSet).ToList());
                    Dispatcher.Invoke(setuiaction);
                }).ContinueWith((t) =>
                {
                    if (t.Exception != null)
                    {
                        LogHelper.LogDebugInfo("[Service.btnSave_Click] Exception message={0},stack trace={1}",t.Exception.Message,t.Exception.StackTrace);
                    }
                });
            }
        }

        /// <summary>
        /// Writes five sections: result records, the result data of the last load, calibration data
        /// records, the calibration data of the last load, and the cached results with their data.
        /// The record lists are fetched again here, and the calibration data and cache record lists
        /// replace the window's fields, so later filtering works on them.
        /// </summary>
        private void ExportCSV(string csvpath)
        {
            if (this.isconn)
            {
                bool iscancel = false;
                // When connected, the user must confirm first, and a No returns before anything is
                // written. Dispatcher.Invoke runs the question synchronously, so iscancel is set
                // before it is read.
                Action setuiaction = () =>
                {
                    MessageBoxResult msgresult = MessageTipsWin.ShowDialog(LanguageMng.GetCommLanguage(ColorExpertService.IMPORTANT_BARDAT), LanguageMng.GetCommLanguage(LanguageKeys.Common.QUESTION_CONTINUE), System.Windows.MessageBoxButton.YesNo);
                    if (msgresult == MessageBoxResult.No)
                    {
                        iscancel = true;
                    }
                };
                this.Dispatcher.Invoke(setuiaction);
                if (iscancel)
                {
                    return;
                }
            }
            // The lines keep their insertion order, and the fields of each row are joined with
            // plain commas.
            LinkedList<string> lines = new LinkedList<string>();
            lines.AddLast("DispenserCode:," + this.crcontroller.DispenserCode+", "+ this.crcontroller.DisPenserType);
            lines.AddLast("[CalResultRecord]");
            lines.AddLast("Id" + "," + "Time" + "," + "CH" + "," + "TestResult" + "," + "CalResult" + "," + "Stp1" + "," + "Stp2" + "," + "Status1" + "," + "Status2" + "," + "AssureForLiquid" + "," + "CheckState" + "," + "ClearState" + "," + "SourceMaterialID" + "," + "DispenType" + "," + "CorrectType" + ","+ "SxtId" + "," + "CxtId");
            List<CalRecord> records = this.crcontroller.GetCalRecords();
            if (records != null && records.Count > 0)
            {
                for(int i=0;i<records.Count;i++)
                {
                    lines.AddLast(records[i].Name+","+ records[i].DispenTime.ToString(@"yyyy-MM-dd HH-mm-ss") +","+ records[i].CanisterId+","+ records[i].DispenResult +","+ records[i].CalResult+","+ records[i].Stp1 +","+ records[i].Stp2+","+ records[i].Status1+ "," + records[i].Status2+ "," + records[i].AssureForLiquid + "," + records[i].CheckState + "," + records[i].ClearState + "," + records[i].SourceMaterialID + "," + records[i].DispenType + "," + records[i].CorrectType + "," + records[i].SxtId + "," + records[i].CxtId);
                }
            }
            lines.AddLast("[CalResultData]");
            lines.AddLast("Time"+","+"FlagId"+","+ "CherStep" + "," + "PumpCanister" + "," + "MotorStep" + "," + "UpSpeed" + "," + "DownSpeed" + "," + "MotorTape" + "," + "MotorTapDown" + "," + "MotorTapOffY" + "," + "MotorTapOffX" + "," + "UploadExpandOut" + "," + "UploadExpandInside" + "," + "Head" + "," + "Tail" +"," + "Time1" + "," + "Time2" + "," + "Time3" + "," + "Time4" + "," + "Time5" + "," + "Time6" + "," + "Time7" + "," + "Time8" + "," + "Time9" + "," + "Time10");
            // Rows come from the last load's calrecords; before any load has finished, the section
            // has only its header.
            for(int i=0;calrecords != null && i<calrecords.Count;i++)
            {
                lines.AddLast(calrecords[i].CreateTime.ToString(@"yyyy-MM-dd_HH:mm:ss") +","
                              + calrecords[i].FlagId + ","
                              + calrecords[i].CanisterId + "," +
                              calrecords[i].PumpCanister + "," +
                              calrecords[i].StepIndex + "," +
                              calrecords[i].UpSpeed + "," +
                              calrecords[i].DownSpeed + "," +
                              calrecords[i].MotorTape + "," +
                              calrecords[i].MotorTapDown + "," +
                              calrecords[i].MotorTapOffY + "," +
                              calrecords[i].MotorTapOffX + "," +
                              calrecords[i].UploadExpandOut + "," +
                              calrecords[i].UploadExpandinseid + "," +
                              calrecords[i].Head + "," +
                              calrecords[i].Tail + "," +
                              calrecords[i].Time1 + "," +
                              calrecords[i].Time2 + "," +
                              calrecords[i].Time3 + "," +
                              calrecords[i].Time4 + "," +
                              calrecords[i].Time5 + "," +
                              calrecords[i].Time6 + "," +
                              calrecords[i].Time7 + "," +
                              calrecords[i].Time8 + "," +
                              calrecords[i].Time9 + "," +
                              calrecords[i].Time10);
            }
            lines.AddLast("[CalDataRecord]");
            lines.AddLast("Id" + "," + "Time" + "," + "CH" + "," + "Step1" + "," + "Req1" + "," + "DValue1" + "," + "Tolerance1" + "," + "Step2" + "," + "Req2" + "," + "DValue2" + "," + "Tolerance2" + "," + "IsCorrect" + "," + "SourceMaterialID");
            caldatarecords = this.crcontroller.GetCalDataRecords();
            if (caldatarecords != null && caldatarecords.Count > 0)
            {
                for (int i = 0; i < caldatarecords.Count; i++)
                {
                    lines.AddLast(caldatarecords[i].Name + "," + caldatarecords[i].DispenTime.ToString(@"yyyy-MM-dd HH-mm-ss") + "," + caldatarecords[i].CanisterId + "," + caldatarecords[i].DispenResult + "," + caldatarecords[i].CalResult + "," + caldatarecords[i].Stp1 + "," + caldatarecords[i].Stp2 + "," + caldatarecords[i].Status1 + "," + caldatarecords[i].Status2 + "," + caldatarecords[i].AssureForLiquid + "," + caldatarecords[i].CheckState + "," + caldatarecords[i].ClearState + "," + caldatarecords[i].SourceMaterialID);
                }
            }
            lines.AddLast("[CalData]");
            lines.AddLast("UpdateTimer" + "," + "CnId" + "," + "CherStep" + "," + "PumpCanister" + "," + "MotorStep" + "," + "UpSpeed" + "," + "DownSpeed" + "," + "MotorTape" + "," + "MotorTapDown" + "," + "MotorTapOffY" + "," + "MotorTapOffX" + "," + "UploadExpandOut" + "," + "UploadExpandInside" + "," + "Head" + "," + "Tail" + "," + "Time1" + "," + "Time2" + "," + "Time3" + "," + "Time4" + "," + "Time5" + "," + "Time6" + "," + "Time7" + "," + "Time8" + "," + "Time9" + "," + "Time10");
            for (int i = 0; caldatas != null && i < caldatas.Count; i++)
            {
                lines.AddLast(caldatas[i].CreateTime.ToString(@"yyyy-MM-dd_HH:mm:ss") + ","
                              + caldatas[i].CanisterId + ","
                              + caldatas[i].StepIndex + "," +
                              caldatas[i].PumpCanister + "," +
                              caldatas[i].Steps + "," +
                              caldatas[i].UpSpeed + "," +
                              caldatas[i].DownSpeed + "," +
                              caldatas[i].MotorTape + "," +
                              caldatas[i].MotorTapDown + "," +
                              caldatas[i].MotorTapOffY + "," +
                              caldatas[i].MotorTapOffX + "," +
                              caldatas[i].UploadExpandOut + "," +
                              caldatas[i].UploadExpandinseid + "," +
                              caldatas[i].Head + "," +
                              caldatas[i].Tail + "," +
                              caldatas[i].Time1 + "," +
                              caldatas[i].Time2 + "," +
                              caldatas[i].Time3 + "," +
                              caldatas[i].Time4 + "," +
                              caldatas[i].Time5 + "," +
                              caldatas[i].Time6 + "," +
                              caldatas[i].Time7 + "," +
                              caldatas[i].Time8 + "," +
                              caldatas[i].Time9 + "," +
                              caldatas[i].Time10);
            }
            lines.AddLast("[CacheCalResults]");
            // The header lists the cache record columns, then the data columns, then the timing
            // and result columns that only a record's last line carries.
            lines.AddLast("Time,FlagId,Id,JobOrderNo,CherStep,CalRecordTime,PumpCanister,MotorStep,UpSpeed,DownSpeed,MotorTape,MotorTapDown,MotorTapOffY,MotorTapOffX,UploadExpandOut,UploadExpandInside,Head,Tail,EncloseTime,WaitTime,BwdRunTime,AssureTime,BwdToTapRunTime,PreDispenTime,DispenTime,InEmptyTime,OutEmptyTime,EmptyTime,BwdRunTime1,ClearTime,CheckPumpTime1,Req,Result,Dvalue,CheckPumpTime2,AssureCheckTime,FwdToTapRunTime,AssureCheckTime1,AssureCheckTime2,CheckTimes,Adjust,SourceMaterialID,PumpCode");
            this.cacherecords = this.crcontroller.GetCacheRecords();
            if (this.cacherecords != null && this.cacherecords.Count > 0)
            {
                for (int i = 0; i < this.cacherecords.Count; i++)
                {
                    CacheRecord cache = this.cacherecords[i];
                    // A record whose FlagId was not in the last loaded cache dictionary, e.g. before
                    // any load finished, has no data lines.
                    List<CalResultData> datas;
                    if (this.cachedatadict.TryGetValue(this.cacherecords[i].FlagId, out datas) && datas.Count > 0)
                    {
                        string lastline = "";
                        // Each data item gives one line that repeats the cache record's own
                        // columns. Only the last line gets the timing and result columns: 3 items
                        // give 3 lines, and only the third is the long one.
                        for (int j = 0; j < datas.Count; j++)
                        {
                            CalResultData data = datas[j];
                            if (j == 0)
                            {
                                lastline = cache.CreateTime.ToString(@"yyyy-MM-dd_HH:mm:ss") +"," + cache.FlagId + "," + cache.Id + "," + cache.JobOrderNo + "," + cache.CherStep + "," + cache.CalRecordTime + "," + data.PumpCanister + "," + data.StepIndex + "," + data.UpSpeed + "," + data.DownSpeed + "," + data.MotorTape + "," + data.MotorTapDown + "," + data.MotorTapOffY + "," + data.MotorTapOffX+ "," + data.UploadExpandOut + "," + data.UploadExpandinseid + "," + data.Head + "," + data.Tail;
                            }
                            else
                            {
                                lastline = cache.CreateTime.ToString(@"yyyy-MM-dd_HH:mm:ss") + "," + cache.FlagId + "," + cache.Id + "," + cache.JobOrderNo + "," + cache.CherStep + "," + cache.CalRecordTime + "," + data.PumpCanister + "," + data.StepIndex + "," + data.UpSpeed + "," + data.DownSpeed + "," + data.MotorTape + "," + data.MotorTapDown + "," + data.MotorTapOffY + "," + data.MotorTapOffX + "," + data.UploadExpandOut + "," + data.UploadExpandinseid + "," + data.Head + "," + data.Tail;
                            }
                            if (j == datas.Count - 1)
                            {
                                lastline += "," + cache.Time1 + "," + cache.Time2 + "," + cache.Time3 + "," + cache.Time4 + "," + cache.Time5 + "," + cache.Time6 + "," + cache.Time7 + "," + cache.Time8 + "," + cache.Time9 + "," + cache.Time10 + "," + cache.Time11 + "," + cache.Time12 + "," + cache.Time13 + "," + cache.Time14 + "," + cache.Time15 + "," + cache.Time16 + "," + cache.Time17 + "," + cache.Time18 + "," + cache.Time19 + "," + cache.Time20 + "," + cache.Time21 + "," + cache.Time22 + "," + cache.Time23 + "," + cache.Time24 + "," + cache.Req + "," + cache.Result + "," + cache.CheckDValue + "," + cache.CheckPumpTime2 + "," + cache.AssureCheckTime + "," + cache.FwdToTapRunTime + "," + cache.AssureCheckTime1 + "," + cache.AssureCheckTime2 + "," + cache.CheckTimes + "," + cache.Adjust + "," + cache.SourceMaterialID + "," + cache.PumpCode;
                            }
                            lines.AddLast(lastline);
                        }
                    }
                }
            }
            // A path without ".csv" anywhere in it gets the extension appended before
            // CSVUtils.Write writes the lines.
            Action<LinkedList<string>> action = (ln) =>
            {
                if (csvpath.IndexOf(".csv") == -1)
                {
                    csvpath = csvpath + ".csv";
                }
                CSVUtils.Write(csvpath, ln);
            };
            // func appends the export time as the final line; the lines passed through DoAction
            // with it are what action writes.
            Func<LinkedList<string>, bool> func = (ln) =>
            {
                ln.AddLast("Export Real time:" + DateTime.Now.ToString(@"yyyy-MM-dd_HH:mm:ss"));
                return true;
            };
            action("DispenConfig".DoAction(func, lines));
        }

        /// <summary>
        /// Writes one record's edited calibration data to the dispenser. The chosen record's
        /// canister data go to the edit window, and on OK they are saved through the controller.
        /// SetOtherData then sends the record for the channel taken from cbCanisterID1. Only if
        /// that succeeds is the dispenser cache cleared, on a background task whose result is shown
        /// on the UI thread.
        /// </summary>
        private void DoRestoreCalDatas()
        {
            List<CheckData> caldatas = this.crcontroller.GetCalDatas();
            if (caldatas == null || caldatas.Count<1)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_NO_CALDATA));
                return;
            }
            if (this.caldatarecords == null || this.caldatarecords.Count < 1)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_NO_CALDATA));
                return;
            }
            if (this.dgCalDataRecords.SelectedItem == null)
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_NO_SELECTCALDATA));
                return;
            }
            CalRecord record = this.dgCalDataRecords.SelectedItem as CalRecord;
            // The channel written to is the value of the second id list, not the record's own
            // canister.
            int channelid = Convert.ToInt32(this.cbCanisterID1.SelectItemValue);
            // The record's steps are fine-tuned and kept before they are written to the dispenser.
            EditCalibratorDatasWindow editwindow = new EditCalibratorDatasWindow(caldatas.Where(s => s.CanisterId == record.CanisterId).ToList());
            editwindow.Owner = this;
            // Cancelling the edit window stops here, before anything is saved.
            if (editwindow.ShowDialog() != true)
                return;
            // The save happens before the dispenser write, so a failed write still leaves the
            // edited data stored.
            this.crcontroller.SaveCalDatas(record.CanisterId, editwindow.CheckDataSet);
            FuncResult fr = DispenserUtils.SetOtherData(this.crcontroller.Dispenser, this.crcontroller.DisPenserType, record, channelid);
            if (fr.Result)
            {
                Task.Factory.StartNew(() =>
                {
                    FuncResult frr = DispenserUtils.ClearCache(this.crcontroller.Dispenser);
                    Action setuiaction = () =>
                    {
                        if (frr.Result)
                        {
                            MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.SETCORRECT_SUCCESS));
                        }
                        else
                        {
                            MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.SETTING_FAILD));
                        }
                    };
                    this.Dispatcher.Invoke(setuiaction);
                }).ContinueWith((t) =>
                {
                    if (t.Exception != null)
                    {
                        LogHelper.LogDebugInfo("[Service.DoRestoreCalDatas] Exception message={0},stack trace={1}", t.Exception.Message, t.Exception.StackTrace);
                    }
                });
            }
            else
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.SETTING_FAILD));
            }
        }
        #endregion
    }
    #region
    /// <summary>
    /// ContinueTestEvent event arguments.
    /// </summary>
    public class ContinueTestEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ContinueTestEventArgs(CacheRecord cacherecord, List<CalResultData> cachedatas)
        {
            this.CacheResultRecord = cacherecord;
            // CacheDatasDict stays null with this constructor.
            this.CacheDataSet = cachedatas;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public ContinueTestEventArgs(CacheRecord cacherecord, Dictionary<int, List<CalResultData>> cachecatasdict)
        {
            this.CacheResultRecord = cacherecord;
            // CacheDataSet stays null here; btnGoonTest_Click uses this form.
            this.CacheDatasDict = cachecatasdict;
        }
        /// <summary>
        /// 缓存任务结果
        /// </summary>
        public CacheRecord CacheResultRecord { get; private set; }

        /// <summary>
        /// 缓存任务中的校正记录
        /// </summary>
        public List<CalResultData> CacheDataSet { get; private set; }

        /// <summary>
        /// 缓存任务中的校正记录
        /// </summary>
        public Dictionary<int,List<CalResultData>> CacheDatasDict { get; private set; }

        /// <summary>
        /// Whether the canister's and the scheme's data go with the selected points (the expert delete
        /// switches both off).
        /// </summary>
        public bool IsCanisterChecked { get; set; }
        public bool IsSchemeChecked { get; set; }

        /// <summary>
        /// The test's support flags, sent as four hex digits.
        /// </summary>
        public int Support { get; set; }

        /// <summary>
        /// The canisters the test goes on with, and their channel.
        /// </summary>
        public List<CanisterConfig> SelectedItems { get; set; } = new List<CanisterConfig>();
        /// <summary>
        /// Set from the channel of the first shown sample in btnGoonTest_Click.
        /// </summary>
        public int ChannelID { get; set; }
    }
    #endregion
}
