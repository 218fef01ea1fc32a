/*
 * Runs a dispensing job on a colorant dispenser for a recipe table passed in by the caller, and
 * shows each component's target and achieved weight in a grid. Load creates the driver, makes sure
 * the SDK is registered and initializes the machine; the DriverInited handler then reads the
 * canister contents, maps recipe codes to canister codes (directly or through an alternate
 * column), attaches the job event handlers and builds the component list and grid rows. Run
 * submits that list, progress events update the grid rows, and DispenseDone works out any
 * shortfall so that the Remaining button can submit a top-up job whose progress is added onto the
 * first job's weights. Driver events may arrive off the UI thread, so each handler replays itself
 * on the form's thread before it touches controls. Closing is refused while jobs are pending;
 * otherwise every handler is detached and the driver is shut down.
 */
using SollaTra.Driver.Dispensers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using App;

namespace RallaFen.View.Spooler
{
    /// <summary>
    /// The driver is created in Load and shut down in FormClosing. The job event handlers are
    /// attached only after DriverInited has validated the canister data.
    /// </summary>
    public class DispenseForm : Form
    {
        /// <summary>
        /// Components currently loaded in the dispenser canisters, one entry per distinct code,
        /// sorted by code. LoadCanisterComponents builds it, and it is null until DriverInited runs
        /// that method. Every code sent to the driver comes from this list.
        /// </summary>
        private List<ComponentSpec> dt_ref;
        /// <summary>
        /// Maps a recipe code (the row's primary column) to the alternate code that the canisters
        /// actually hold. DriverInited fills it, and only for codes missing from dt_ref. A lookup
        /// by key turns a display code into a driver code, and a lookup by value turns it back.
        /// </summary>
        private Dictionary<string, string> dic_002;
        /// <summary>
        /// Grid rows, one per dispensed component, created once by ResetCanisterRelation. Their
        /// Code holds the recipe code, not the driver code, so every lookup into this list first
        /// maps driver codes back through dic_002.
        /// </summary>
        private List<DispenseResult> dg_results;
        private SollaTraDispenser driver;
        /// <summary>
        /// Modal message window opened by MessageResult. It is kept so that a later message event
        /// or Abort can close it.
        /// </summary>
        private MessageWindow mw_pop;
        private Dispatcher m_dispatcher;
        /// <summary>
        /// Recipe table from the caller. The primary code sits in the column named by
        /// AppState.DefaultPage, the alternate code sits in whichever of col1/col4 is the other
        /// one, and the quantity sits in col8.
        /// </summary>
        private DataTable dg_raw;
        /// <summary>
        /// Counts job submissions from Run and Remaining. The value 2 marks the top-up run:
        /// progress is then added to each row's BasicActualWeight, and DriverInited skips reloading
        /// the canisters.
        /// </summary>
        private int AddingJobCount;
        /// <summary>
        /// Component list handed to AddDispenseJob. ResetCanisterRelation builds it from the
        /// recipe, and btn_deal_ext_Click replaces it with the shortfall amounts.
        /// </summary>
        private List<ComponentInfo> components;
        private System.ComponentModel.IContainer designerComponents;
        private Button btn_abort_job;
        private DataGridView dgv_info;
        private Button btn_deal_ext;
        private Label lab_message;
        private Button btn_run;
        private Button btn_pause_job;
        /// <summary>
        /// While enabled, each tick toggles the status label's visibility, so the label flashes
        /// during a job.
        /// </summary>
        private System.Windows.Forms.Timer tim_update;
        /// <summary>
        /// Unit mode for target conversion and for the progress text. "Mixlab_Tester" treats recipe
        /// quantities as amounts, and "UNIT_WEIGHT" treats them as weights. With the initial value,
        /// TargetWeight is the recipe number and TargetAmount is that number divided by the
        /// density.
        /// </summary>
        private string 零缸计量单位 = "UNIT_WEIGHT";
        /// <summary>
        /// Maps an activation code to the key passed into the driver constructor. An activation
        /// code that is not listed falls back to the "V200_01" entry.
        /// </summary>
        private Dictionary<string, string> dic_berker = new Dictionary<string, string>()
        {
            { "V200_01", "SDK_KEY_PLACEHOLDER_1" },
            { "ACTIVATION_CODE_2", "SDK_KEY_PLACEHOLDER_2" },
            { "ACTIVATION_CODE_3", "SDK_KEY_PLACEHOLDER_3" },
            { "ACTIVATION_CODE_4", "SDK_KEY_PLACEHOLDER_4" },
            { "ACTIVATION_CODE_5", "SDK_KEY_PLACEHOLDER_5" },
            { "ACTIVATION_CODE_6", "SDK_KEY_PLACEHOLDER_6" },
            { "ACTIVATION_CODE_7", "SDK_KEY_PLACEHOLDER_7" },
            { "ACTIVATION_CODE_8", "SDK_KEY_PLACEHOLDER_8" },
            { "ACTIVATION_CODE_9", "SDK_KEY_PLACEHOLDER_9" },
        };
        /// <summary>
        /// Pairs of interchangeable raw codes. The constructor writes the partner code into each
        /// recipe row, in both directions.
        /// </summary>
        private Dictionary<string, string> dic_001 = new Dictionary<string, string>()
        {
            { "RAW_CODE_1", "RAW_CODE_1_ALT" },
            { "RAW_CODE_2", "RAW_CODE_2_ALT" },
        };

        /// <summary>
        ///     配色调色 AC100 调色界面
        /// </summary>
        public DispenseForm(DataTable dg_raws)
        {
            // InitializeComponent must run first, because the button setup below uses the controls
            // it creates.
            InitializeComponent();
            this.m_dispatcher = Dispatcher.CurrentDispatcher;
            dg_raw = dg_raws;
            // For a row whose primary code is a key K here, col4 receives its paired value. For a
            // row whose primary code is a value V, col1 receives its key. A code that is neither
            // leaves the row unchanged.
            foreach (DataRow dg_raw_row in dg_raw.Rows)
            {
                string raw_code = dg_raw_row[AppState.DefaultPage].ToString();
                if (dic_001.ContainsKey(raw_code))
                {
                    dg_raw_row["col4"] = dic_001[raw_code];
                }
                if (dic_001.Any(kvp => kvp.Value.Equals(raw_code)))
                {
                    dg_raw_row["col1"] = dic_001.FirstOrDefault(kvp => kvp.Value.Equals(raw_code)).Key;
                }
            }
            #region 色料转换信息

            // Starts empty; entries are added only in DriverInited, once the canister contents are
            // known.
            dic_002 = new Dictionary<string, string>();

            #endregion

            btn_abort_job.Enabled = true;
            btn_run.Enabled = true;
            btn_run.Text = "";
            btn_pause_job.Text = "";
            btn_pause_job.Image = (Image)ResourceCache.LoadBitmap("image/btn/Pause.jpg", false, false);
            btn_run.Image = (Image)ResourceCache.LoadBitmap("image/btn/Run.jpg", false, false);
            var btnArry_s = new Button[] { btn_run, btn_pause_job };
            ButtonStyling.ApplyFlatStyle(btnArry_s, true);
        }

        /// <summary>
        /// Creates the driver, attaches the init and close handlers, makes sure the SDK is
        /// registered, then initializes the machine. Any failure disables Run, shows the error and
        /// closes the form. The rest of the setup continues in DriverInited.
        /// </summary>
        private void DispenseForm_Load(object sender, EventArgs e)
        {

            try
            {

                // An empty ComPort setting falls back to MainForm3.ReleaseTag as the port name.
                // The driver key is then picked from dic_berker by the current activation code.
                string comx = StartupConfig.GetSetting("ComPort") != "" ? StartupConfig.GetSetting("ComPort") : MainForm3.ReleaseTag;

                //实例化驱动接口
                driver = new SollaTraDispenser(comx, dic_berker.ContainsKey(LicenseManager.ActivationCode) ? dic_berker[LicenseManager.ActivationCode] : dic_berker["V200_01"]);

                //注册事件处理接口
                driver.RegResultFeedback += Result;
                driver.DriverInited += DriverInited;
                driver.DriverClosed += DriverClosedEventHandler;
                // LicenseName is used only if registration turns out to be needed below.
                string licenseTest = StartupConfig.GetSetting("LicenseName");

                //limited test
                var regInfo = driver.GetSDKLimitStatus();
                // Registration is attempted only when the limit status is not Correct. A failed or
                // throwing registration closes the form before InitDispenser is ever called.
                if (regInfo != RegResult.Correct)
                {
                    try
                    {
                        var ErrorCode = driver.RegisterSDK(licenseTest);
                        if (ErrorCode != RegResult.Correct)
                        {
                            btn_run.Enabled = false;
                            DialogResult dr = MessageBox.Show(Localizer.LookupTranslation("Reg错误关闭重试", false));
                            Close();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        btn_run.Enabled = false;
                        DialogResult dr = MessageBox.Show(ex.Message);
                        Close();
                        return;
                    }
                }

                //初始化机器，此操作会控制机器回到原点
                try
                {
                    // An exception thrown by this call is shown with the translated
                    // initialization-error prefix. Errors carried in the DriverInited event
                    // arguments are handled in that handler instead.
                    driver.InitDispenser();
                }
                catch (Exception ex)
                {
                    btn_run.Enabled = false;
                    DialogResult dr = MessageBox.Show(Localizer.LookupTranslation("调色机初始化错误", false) + "\r\n" + ex.Message);
                    Close();
                    return;
                }


            }
            catch (Exception ex)
            {
                // Catches failures from creating the driver or attaching handlers. Close then runs
                // FormClosing, whose own catch absorbs the null driver if construction failed.
                btn_run.Enabled = false;
                DialogResult dr = MessageBox.Show(ex.Message);
                Close();

            }
        }
        /// <summary>
        ///     驱动处理结果
        /// </summary>
        private void CauseProgress(object sender, DriverProgressEventArgs e)
        {
            try
            {
                // The driver may raise this on a worker thread. The call is replayed on the UI
                // thread with the same arguments, and the original invocation returns.
                if (InvokeRequired)
                {
                    Invoke(new Action(() => { this.CauseProgress(sender, e); }));
                    return;
                }
                bool mixlab = 零缸计量单位 == "Mixlab_Tester";
                // ToList makes the lambda run at once for every reported component, and that run
                // is where the matching dg_results entry gets its new ActualWeight.
                var result = e.ComponentInfoSet.Select(x =>
                {
                    var progress = new ComponentProgress();
                    progress.ComponentCode = x.ComponentCode;
                    // Driver codes are mapped back to recipe codes so that they match dg_results.
                    // For example, if dic_002 maps recipe code A to canister code B and the driver
                    // reports B, the row with Code A is updated.
                    string code = dic_002.ContainsValue(x.ComponentCode) ? dic_002.FirstOrDefault(kvp => kvp.Value == x.ComponentCode).Key : x.ComponentCode;
                    // First throws when no row matches. The catch then shows the error status and
                    // stops the flashing timer.
                    var model = dg_results.First(q => q.Code.Equals(code)); // 某个成分
                    if (mixlab)
                    {
                        progress.ProgressInfo = x.ActualAmount.ToString() + 零缸计量单位 + "目标:" + x.TargetAmount.ToString() + 零缸计量单位;
                    }
                    else
                    {
                        double cur_weight = x.ActualWeight;
                        // When the driver reports no weight, the weight is derived from the
                        // dispensed amount and the component density, rounded to 3 places. Amount
                        // 5 with density 1.2 gives 6.
                        if (x.ActualWeight <= 0)
                            cur_weight = Math.Round(x.ActualAmount * dt_ref.First(kvp => kvp.ComponentCode == x.ComponentCode).ComponentDensity, 3);
                        progress.ProgressInfo = cur_weight.ToString() + 零缸计量单位 + "目标:" + x.TargetWeight.ToString() + 零缸计量单位;
                        // On the top-up run, the reported weight is added to the baseline stored
                        // by DispenseDoneResult. Baseline 9.25 plus 0.75 reported gives 10.00.
                        if (AddingJobCount == 2)
                            model.ActualWeight = model.BasicActualWeight + cur_weight;
                        else
                            model.ActualWeight = cur_weight;
                    }
                    // In the Mixlab_Tester branch the weight is not changed, only rounded again.
                    model.ActualWeight = Math.Round(model.ActualWeight, 2);
                    return model;
                }).ToList();
                // Rebinding the same list and refreshing makes the grid show the updated weights.
                // The pass below maps any driver code still present back to its recipe code.
                this.dgv_info.DataSource = dg_results;
                foreach (var x in dgv_info.DataSource as List<DispenseResult>)
                {
                    x.Code = dic_002.ContainsValue(x.Code) ? dic_002.FirstOrDefault(kvp => kvp.Value == x.Code).Key : x.Code;
                }
                this.dgv_info.Refresh();
            }
            catch (Exception)
            {
                // A failure in this handler only shows the error status and stops the flashing;
                // the running job is not touched.
                this.lab_message.Text = Localizer.LookupTranslation("处理出现异常", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }


        /// <summary>
        /// Shows or dismisses the driver's message window. ShowDialog runs a nested message loop,
        /// so a later event marshalled with Invoke can still reach the else branch and close the
        /// open window.
        /// </summary>
        private void MessageResult(object sender, MessageFeedbackEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { this.MessageResult(sender, e); }));
                    return;
                }
                else
                {
                    if (e.ShowMessage)
                    {
                        // A new window replaces the stored reference even if one is already open,
                        // so the else branch closes only the latest window.
                        mw_pop = new MessageWindow(e, driver);
                        mw_pop.Owner = this;
                        mw_pop.ShowDialog();
                    }
                    else
                    {
                        if (mw_pop != null)
                        {
                            mw_pop.Close();
                            mw_pop = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("处理出现异常", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }

        /// <summary>
        /// Handles refilling canisters after maintenance. This happens only while a job is pending
        /// and when a successful Start maintenance is reported: the user then enters the added
        /// quantity for each listed canister.
        /// </summary>
        private void MaintenanceDoneResult(object sender, MaintenanceDoneEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { this.MaintenanceDoneResult(sender, e); }));
                    return;
                }
                else if (driver.GetCurrentJobCount() > 0)
                {
                    if (e.IsSuccess && e.MaintainType == MaintainType.Start)
                    {
                        Dictionary<int, double> newLiquids = new Dictionary<int, double>();
                        // Only canisters of the named dispenser whose ids appear in the event are
                        // offered. Each one gets its own modal window, one after another.
                        foreach (var cm in driver.GetCanisterSet(e.DispenserName).Where(x =>
                            e.CanisterIds.Contains(x.CanisterId)).ToList())
                        {
                            FillBarreWindow subFW = new FillBarreWindow(cm, e.DispenserName);
                            subFW.Owner = this;
                            var dr = subFW.ShowDialog();
                            // The amount is recorded whatever the dialog result was. The collected
                            // levels are sent to the driver in one call, keyed by canister id.
                            newLiquids.Add(cm.CanisterId, subFW.AddingAmount);
                        }
                        if (newLiquids.Count > 0)
                            driver.AddCurrentLevel(e.DispenserName, newLiquids);
                    }
                }
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("处理出现异常", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }

        /// <summary>
        /// Completion handler. Once no jobs remain, it fills the 气泡 column with each row's
        /// shortfall and shows Remaining if any shortfall is positive. It also stores the achieved
        /// weights as the baseline for a top-up run.
        /// </summary>
        private void DispenseDoneResult(object sender, DispenseDoneEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { this.DispenseDoneResult(sender, e); }));
                    return;
                }
                else
                {
                    System.Media.SystemSounds.Beep.Play();
                    //we change the label text here
                    this.lab_message.Text = Localizer.LookupTranslation("配色完成", false);
                    this.lab_message.ForeColor = Color.Green;
                    tim_update.Enabled = false;
                    // The shortfall pass is skipped while more jobs are still queued, so only the
                    // final completion sets up the Remaining button.
                    if (driver.GetCurrentJobCount() <= 0)
                    {
                        var flag = false;
                        foreach (DataGridViewRow row in dgv_info.Rows)
                        {
                            // Both cells are parsed from their display text. A non-numeric value
                            // throws and lands in the catch below.
                            var iWeight = double.Parse(row.Cells["原材料有效重量"].Value.ToString());
                            var iActenter = double.Parse(row.Cells["实际完成重量"].Value.ToString());
                            // Only a positive difference, where the actual weight is below the
                            // target, leaves a nonzero value. An over-dispensed amount gives 0. For
                            // example, target 10.00 and actual 10.40 gives 0. Target 10.00 and
                            // actual 9.25 gives 0.75.
                            var _remain = Math.Round(iWeight - iActenter, 2);
                            if (_remain < 0)
                            { _remain = 0; }
                            row.Cells["气泡"].Value = _remain;
                            if (_remain > 0) flag = true;
                        }

                        dgv_info.Refresh();
                        // The button stays hidden when no row fell short, so a top-up can only be
                        // started when there is something to add.
                        btn_deal_ext.Visible = flag;



                    }
                    // Runs after every completion, not only the last one. CauseProgress adds
                    // top-up progress onto these baselines when AddingJobCount is 2.
                    foreach (var x in dg_results)
                    {
                        x.BasicActualWeight = x.ActualWeight;
                    }
                    // An error is reported only when the driver gave a code or a text. A failure
                    // with neither goes on as if it had succeeded.
                    if (!e.IsSuccess &&
                        (!string.IsNullOrEmpty(e.ErrorCode) || !string.IsNullOrEmpty(e.ErrorText)))
                    {
                        this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                        this.lab_message.ForeColor = Color.Red;
                        var dr = MessageBox.Show(e.ErrorCode + "错误码" + e.ErrorText);
                        tim_update.Enabled = false;
                    }
                    // This completion box appears in every case, including after the error box
                    // above.
                    var dr2 = MessageBox.Show(Localizer.LookupTranslation("配色完成", false));

                }
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }
        /// <summary>
        ///     驱动注册反馈事件
        /// </summary>
        private void Result(object senderObj, RegResultEventArgs e)
        {
            try
            {
                // Uses the same UI-thread replay as the other driver handlers.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { this.Result(senderObj, e); }));
                    return;
                }
                else
                {
                    var code = e.RegResult;
                }
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }

        /// <summary>
        ///     初始化消息
        /// </summary>
        private void DriverInited(object sender, ResultEventArgs e)
        {
            // Runs after the machine reports its initialization. It loads the canister contents,
            // resolves every recipe code to a canister code, attaches the job event handlers and
            // builds the job list. Any failure closes the form.
            try
            {
                foreach (DataRow row in dg_raw.Rows)
                {
                    string code = row[AppState.DefaultPage].ToString();
                    string column = AppState.DefaultPage == "col1" ? "col4" : "col1";
                    string strTemp = row[column].ToString();
                }
                // The marshal check comes after the first loop, so that loop runs on the caller's
                // thread; it only reads row values.
                if (InvokeRequired)
                {
                    Invoke(new Action(() => { DriverInited(sender, e); }));
                    return;
                }
                //在调色线程开始执行前要执行的一些处理代码
                if (!String.IsNullOrEmpty(e.ErrorCode) ||
                    !String.IsNullOrEmpty(e.ErrorText))
                {
                    // An error in the init result stops setup here: the message is shown, and the
                    // form closes without attaching the job events.
                    this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                    this.lab_message.ForeColor = Color.Red;
                    tim_update.Enabled = false;
                    var dr =
                        MessageBox.Show(e.ErrorCode + "错误码" + e.ErrorText);
                    Close();
                }
                else
                {
                    // On the top-up run, the canister list loaded earlier is kept.
                    if (AddingJobCount != 2)
                    {
                        //读取液桶成分
                        try
                        {
                            LoadCanisterComponents();
                        }
                        catch (Exception)
                        {
                            var dr = MessageBox.Show(Localizer.LookupTranslation("调色机调色初始化错误", false));
                            Close();
                            return;
                        }
                    }
                    //验证成分液桶是否正确配置
                    if(dt_ref == null || dt_ref.Count <= 0)
                    {
                        // Without any loaded component nothing could be dispensed, so the form
                        // closes.
                        this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                        this.lab_message.ForeColor = Color.Red;
                        tim_update.Enabled = false;
                        var dr = MessageBox.Show(Localizer.LookupTranslation("找不到数据源错误", false));
                        Close();
                        return;
                    }
                    var messages = new List<string>();
                    foreach (DataRow dg_raw_row in dg_raw.Rows)
                    {
                        string source_col1 = dg_raw_row[AppState.DefaultPage].ToString();
                        string source_col2 = AppState.DefaultPage == "col1" ? "col4" : "col1";
                        string source_col2_str = dg_raw_row[source_col2].ToString();

                        // A row is mapped only when its primary code is missing from the
                        // canisters. If the alternate code is present, dic_002 gains an entry from
                        // primary to alternate; if neither is present, the primary code is listed
                        // as unmatched. A repeated primary code makes Add throw, and the outer
                        // catch then closes the form.
                        if (dt_ref.Count(element => element.ComponentCode.Equals(source_col1)) < 1)
                        {
                            if (dt_ref.Count(element => element.ComponentCode.Equals(source_col2_str)) < 1)
                            {
                                messages.Add(source_col1);
                            }
                            else
                            {
                                dic_002.Add(source_col1, source_col2_str);
                            }
                        }
                    }
                    // Unmatched codes are shown together. Answering No calls ShutDownDispenser.
                    // Answering Yes goes on, and ResetCanisterRelation leaves the unmatched rows
                    // out of the job.
                    if (messages.Count > 0)
                    {
                        var result = MessageBox.Show(Localizer.LookupTranslation("需要联系管理员", false) + "\r\n" + string.Join(" - ", messages) + "\r\n" + Localizer.LookupTranslation("要继续吗", false), "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            driver.ShutDownDispenser();
                        }
                    }
                    //绑定轮训事件
                    driver.DispenseDone += DispenseDoneResult;
                    driver.MaintenanceDone += MaintenanceDoneResult;
                    driver.MessageFeedback += MessageResult;
                    driver.DispenseProgress += CauseProgress;

                    // ResetCanisterRelation needs dt_ref and the finished dic_002, so it runs only
                    // after the mapping loop.
                    ResetCanisterRelation();

                    // Shortens the flash interval from the designer's 500 ms to 300 ms for the job
                    // run.
                    tim_update.Interval = 300;
                }
            }
            catch (Exception)
            {
                // Any other failure during setup closes the form.
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
                Close();
            }
        }

        /// <summary>
        ///     驱动关闭消息
        /// </summary>
        private void DriverClosedEventHandler(object sender, ResultEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => { DriverClosedEventHandler(sender, e); }));
                    return;
                }
                else
                {
                    // Only a successful close closes the form. The handler is detached first, so
                    // any DriverClosed raised while FormClosing shuts the driver down no longer
                    // reaches it.
                    if (e.IsSuccess)
                    {
                        driver.DriverClosed -= DriverClosedEventHandler;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(ex.Message);
            }
        }

        #region 初始化过程中要做的一些处理

        /// <summary>
        ///     调色机初始化处理
        /// </summary>
        private void ResultAnalysis(RegResult regResult)
        {
            // Maps a registration result to a message, and closes the form for a missing port, a
            // trial version or an expiry. isTemp chooses between the trial-expired and
            // registration-expired texts. Correct takes no action, and any other value matches no
            // case.
            var isTemp = driver.IsTemporaryReg();
            var limitDate = driver.GetLimitDate().ToLongDateString();
            switch (regResult)
            {
                case RegResult.Correct:
                    break;

                case RegResult.SerialPortNotFound:
                    {
                        var dr = MessageBox.Show(Localizer.LookupTranslation("Reg错误关闭重试", false));
                        Close();
                        break;
                    }
                case RegResult.TrialVersion:
                    {
                        var dr = MessageBox.Show(Localizer.LookupTranslation("试用版本", false));
                        Close();
                        break;
                    }
                case RegResult.Expired:
                    {
                        var dr = MessageBox.Show(isTemp ? Localizer.LookupTranslation("试用到期", false) : Localizer.LookupTranslation("注册到期", false));
                        Close();
                        break;
                    }
            }
        }


        /// <summary>
        ///     退出处理
        /// </summary>
        private void DispenseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                // Closing is refused while the driver still has jobs, so the user must wait or
                // abort first.
                if (driver.GetCurrentJobCount() > 0)
                {
                    var dr = MessageBox.Show(Localizer.LookupTranslation("正在调色中", false));
                    e.Cancel = true;
                }
                else
                {
                    // Handlers are detached before ClearJobs and ShutDownDispenser, so no late
                    // event reaches a closing form. Exceptions, such as a null driver when Load
                    // failed early, are swallowed, so the close goes ahead.
                    driver.RegResultFeedback -= Result;
                    driver.DriverInited -= DriverInited;
                    driver.DispenseDone -= DispenseDoneResult;
                    driver.MaintenanceDone -= MaintenanceDoneResult;
                    driver.MessageFeedback -= MessageResult;
                    driver.DispenseProgress -= CauseProgress;
                    driver.ClearJobs("");
                    driver.ShutDownDispenser();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// Builds the job component list and, on the first call, the grid rows. Recipe codes are
        /// swapped for their canister codes through dic_002, and rows whose code is still not in
        /// dt_ref are left out.
        /// </summary>
        private void ResetCanisterRelation()
        {
            bool componentsBuilt = false;
            try
            {
                if (dt_ref == null) return;
                if (dt_ref.Count <= 0) return;
                components = new List<ComponentInfo>();

                foreach (DataRow dg_raw_row in dg_raw.Rows)
                {
                    string source_col1 = dg_raw_row[AppState.DefaultPage].ToString();
                    if (dic_002.ContainsKey(source_col1))
                    {
                        source_col1 = dic_002[source_col1];
                    }
                    // col8 holds the recipe quantity. A value that does not parse throws before
                    // componentsBuilt is set, which disables Run.
                    var source_col2 = double.Parse(dg_raw_row["col8"].ToString());

                    // In the initial UNIT_WEIGHT mode, col8 = 12 with density 1.2 gives
                    // TargetAmount 10 and TargetWeight 12. In Mixlab_Tester mode, TargetAmount is
                    // 12 and TargetWeight is 14.4.
                    if (dt_ref.Any(element => element.ComponentCode.Equals(source_col1)))
                    {
                        var canister = dt_ref.First(element => element.ComponentCode.Equals(source_col1));
                        components.Add(new ComponentInfo()
                        {
                            ComponentCode = canister.ComponentCode,//成分Code，该成分必须存在于液桶中
                            TargetAmount = 零缸计量单位 == "Mixlab_Tester" ? source_col2 : source_col2 / canister.ComponentDensity,// 目标体积
                            TargetWeight = 零缸计量单位 == "UNIT_WEIGHT" ? source_col2 : source_col2 * canister.ComponentDensity,
                        });// 目标重量
                    }
                }
                componentsBuilt = true;
                var dg_results1 = new List<DispenseResult>();
                dgv_info.AutoGenerateColumns = true;
                // Grid rows are created only once. Later calls rebuild components but keep the
                // existing rows and their weights.
                if (dg_results == null)
                {
                    foreach (var component in components)
                    {

                        var result = new DispenseResult();
                        result.Code = component.ComponentCode;
                        result.TargetWeight = Math.Round(component.TargetWeight, 2);
                        result.ActualWeight = Math.Round(component.ActualWeight, 2);
                        result.RemainingWeight = 0;
                        dg_results1.Add(result);
                    }
                    dg_results = dg_results1;
                    dgv_info.DataSource = dg_results1;
                    // After binding, each row's Code is turned back from the canister code into
                    // the recipe code, so the grid shows the codes the recipe used.
                    foreach (var row in dgv_info.DataSource as List<DispenseResult>)
                    {
                        row.Code = dic_002.ContainsValue(row.Code) ? dic_002.FirstOrDefault(kvp => kvp.Value == row.Code).Key : row.Code;
                    }
                    dgv_info.Refresh();

                    // Columns are found by the names the grid generates from DispenseResult. A
                    // name that matches nothing returns no column, and the property access then
                    // throws. The catch ignores that, because componentsBuilt is already true.
                    dgv_info.Columns["Code"].HeaderText = Localizer.LookupTranslation("成分编码", false);
                    dgv_info.Columns["Code"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgv_info.Columns["实际完成重量"].HeaderText = Localizer.LookupTranslation("完成重量", false);
                    dgv_info.Columns["实际完成重量"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgv_info.Columns["实际完成重量"].ReadOnly = true;
                    dgv_info.Columns["原材料有效重量"].HeaderText = Localizer.LookupTranslation("目标重量", false);
                    dgv_info.Columns["原材料有效重量"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgv_info.Columns["原材料有效重量"].ReadOnly = true;
                    dgv_info.Columns["气泡"].HeaderText = Localizer.LookupTranslation("气泡", false);
                    dgv_info.Columns["气泡"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgv_info.Columns["是否有气泡未排出"].Visible = false;
                }
                // An empty list is reported here; AddJobsAndUpadteCanister checks the count again
                // before submitting.
                if (components.Count < 1)
                {
                    this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                    this.lab_message.ForeColor = Color.Red;
                    tim_update.Enabled = false;
                    var dr = MessageBox.Show(Localizer.LookupTranslation("成分不符", false));


                }
            }
            catch (Exception)
            {
                // Only a failure while the components are built leaves the job incomplete.
                if (!componentsBuilt)
                {
                    btn_run.Enabled = false;
                    this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                    this.lab_message.ForeColor = Color.Red;
                    tim_update.Enabled = false;
                }
            }
        }

        /// <summary>
        ///     执行调色过程
        /// </summary>
        private void AddJobsAndUpadteCanister()
        {
            // Submits the first job. When dt_ref is not loaded, nothing happens and Run stays
            // disabled.
            try
            {
                if (dt_ref == null) return;
                if (dt_ref.Count <= 0) return;
                // The first Run makes the count 1. A later Remaining click makes it 2, which
                // switches the progress math to accumulation.
                AddingJobCount++;
                lab_message.Text = Localizer.LookupTranslation("添加成功重新调取状态", false);
                // Starts the label flashing until a completion or an error stops the timer.
                tim_update.Enabled = true;
                if (AddingJobCount == 2)
                {
                    lab_message.Text = Localizer.LookupTranslation("特殊配方调色中", false);
                }
                lab_message.ForeColor = Color.Green;
                if (components.Count > 0)
                {
                    driver.AddDispenseJob(components);
                }
                else
                {
                    this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                    this.lab_message.ForeColor = Color.Red;
                    tim_update.Enabled = false;
                    var dr = MessageBox.Show(Localizer.LookupTranslation("成分不符", false));
                }
            }
            catch (Exception)
            {
                btn_run.Enabled = false;
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }

        /// <summary>
        ///     读取各调色机液桶中的成分
        /// </summary>
        private void LoadCanisterComponents()
        {
            // Walks every canister of every dispenser. A code found in several canisters keeps the
            // density and RGB of the first one seen, and canisters with no code are ignored.
            dt_ref = new List<ComponentSpec>();
            foreach (string dispenserName in driver.GetDispenserNameSet())
            {
                foreach (var canister in driver.GetCanisterSet(dispenserName))
                {
                    if (!string.IsNullOrEmpty(canister.ComponentCode) && !dt_ref.Exists(c => c.ComponentCode == canister.ComponentCode))
                    {
                        dt_ref.Add(new ComponentSpec()
                        {
                            ComponentCode = canister.ComponentCode,
                            ComponentRGB = canister.ComponentRGB,
                            ComponentDensity = canister.ComponentDensity,
                        });
                    }
                }
            }
            dt_ref = dt_ref.OrderBy(c => c.ComponentCode).ToList();
        }

        private void DispenseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #region 事件
        /// <summary>
        ///     终止处理
        /// </summary>
        private void btn_abort_job_Click(object sender, EventArgs e)
        {
            try
            {
                // Any open message window is closed before the abort, so it does not stay up over
                // a stopped job.
                if (mw_pop != null)
                {
                    mw_pop.Close();
                    mw_pop = null;
                }

                //一定要先终止当前调色任务，然后在取消该次调色追加
                driver.AbortJob("");
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }

        /// <summary>
        ///     补调剩余量处理
        /// </summary>
        private void btn_deal_ext_Click(object sender, EventArgs e)
        {
            // Submits a top-up job for the shortfall shown in the 气泡 column.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => { btn_deal_ext_Click(sender, e); }));
                    return;
                }
                // The button is disabled at once, so only one top-up can be started from this
                // form.
                btn_deal_ext.Enabled = false;
                // After a normal run this raises the count to 2, so CauseProgress adds the top-up
                // weights onto the stored baselines.
                AddingJobCount++;
                lab_message.Text = Localizer.LookupTranslation("执行中_请稍候", false);
                lab_message.ForeColor = Color.Green;
                tim_update.Enabled = true;
                // The recipe job list is replaced; only rows with a positive shortfall and a known
                // canister code are resubmitted.
                components.Clear();
                foreach (DataGridViewRow row in dgv_info.Rows)
                {
                    string code = row.Cells["Code"].Value.ToString();
                    // Grid codes are recipe codes, and dic_002 turns them into canister codes for
                    // dt_ref and the driver.
                    if (dic_002.ContainsKey(code))
                    {
                        code = dic_002[code];
                    }
                    double remain = double.Parse(row.Cells["气泡"].Value.ToString());
                    bool exists = dt_ref.Any(element => element.ComponentCode.Equals(code));
                    // displayCode maps back to the code stored in dg_results. First throws if no
                    // row matches, and the catch reports that.
                    string displayCode = dic_002.ContainsValue(code) ? dic_002.FirstOrDefault(kvp => kvp.Value == code).Key : code;
                    // Every row's RemainingWeight is recorded, zeros included.
                    dg_results.First(r => r.Code.Equals(displayCode)).RemainingWeight = remain;
                    // Example in UNIT_WEIGHT mode: shortfall 0.75 with density 1.5 gives
                    // TargetAmount 0.5 and TargetWeight 0.75.
                    if (exists && remain > 0)
                    {
                        var canister = dt_ref.First(element => element.ComponentCode.Equals(code));
                        components.Add(new ComponentInfo()
                        {
                            ComponentCode = canister.ComponentCode,
                            TargetAmount = 零缸计量单位 == "Mixlab_Tester" ? remain : remain / canister.ComponentDensity,
                            TargetWeight = 零缸计量单位 == "UNIT_WEIGHT" ? remain : remain * canister.ComponentDensity,
                        });
                    }
                }
                if (components.Count > 0)
                {
                    driver.AddDispenseJob(components);
                }
                else
                {
                    this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                    this.lab_message.ForeColor = Color.Red;
                    tim_update.Enabled = false;
                    var dr = MessageBox.Show(Localizer.LookupTranslation("成分不符", false));
                }
            }
            catch (Exception)
            {
                this.lab_message.Text = Localizer.LookupTranslation("执行出现错误", false);
                this.lab_message.ForeColor = Color.Red;
                tim_update.Enabled = false;
            }
        }


        /// <summary>
        ///     开始配色处理
        /// </summary>
        private void btn_run_Click(object sender, EventArgs e)
        {
            // Run is disabled before submitting, so the job cannot be added twice; nothing later
            // enables it again.
            btn_run.Enabled = false;
            btn_pause_job.Enabled = true;
            AddJobsAndUpadteCanister();
        }

        private void btn_pause_job_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each tick flips the label's visibility. With the 300 ms interval set in DriverInited,
        /// the label shows for 300 ms and hides for 300 ms.
        /// </summary>
        private void tim_update_Tick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { tim_update_Tick(sender, e); }));
                return;
            }
            lab_message.Visible = !lab_message.Visible;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the timer, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && designerComponents != null)
            {
                designerComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Remaining and Pause buttons start hidden, and the Load, FormClosing
        /// and FormClosed handlers are attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.designerComponents = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.btn_abort_job = new Button();
            this.dgv_info = new DataGridView();
            this.btn_deal_ext = new Button();
            this.lab_message = new Label();
            this.btn_run = new Button();
            this.btn_pause_job = new Button();
            this.tim_update = new System.Windows.Forms.Timer(this.designerComponents);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_info)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_abort_job
            // 
            this.btn_abort_job.Location = new Point(129, 13);
            this.btn_abort_job.Name = "btn_abort_job";
            this.btn_abort_job.Size = new Size(111, 53);
            this.btn_abort_job.TabIndex = 1;
            this.btn_abort_job.Text = "Abort";
            this.btn_abort_job.UseVisualStyleBackColor = true;
            this.btn_abort_job.Click += new EventHandler(this.btn_abort_job_Click);
            // 
            // dgv_info
            // 
            this.dgv_info.AllowUserToAddRows = false;
            this.dgv_info.AllowUserToDeleteRows = false;
            this.dgv_info.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            this.dgv_info.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_info.BorderStyle = BorderStyle.None;
            this.dgv_info.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.dgv_info.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 11F);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgv_info.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_info.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_info.Cursor = Cursors.Default;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 11F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgv_info.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_info.EnableHeadersVisualStyles = false;
            this.dgv_info.Location = new Point(12, 105);
            this.dgv_info.Name = "dgv_info";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgv_info.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_info.RowHeadersVisible = false;
            this.dgv_info.ScrollBars = ScrollBars.Vertical;
            this.dgv_info.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_info.Size = new Size(701, 272);
            this.dgv_info.TabIndex = 6;
            // 
            // btn_deal_ext
            // 
            this.btn_deal_ext.Location = new Point(246, 13);
            this.btn_deal_ext.Name = "btn_deal_ext";
            this.btn_deal_ext.Size = new Size(117, 53);
            this.btn_deal_ext.TabIndex = 3;
            this.btn_deal_ext.Text = "Remaining";
            this.btn_deal_ext.UseVisualStyleBackColor = true;
            this.btn_deal_ext.Visible = false;
            this.btn_deal_ext.Click += new EventHandler(this.btn_deal_ext_Click);
            // 
            // lab_message
            // 
            this.lab_message.Location = new Point(567, 13);
            this.lab_message.Name = "lab_message";
            this.lab_message.Size = new Size(146, 53);
            this.lab_message.TabIndex = 4;
            this.lab_message.Text = "Status";
            this.lab_message.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_run
            // 
            this.btn_run.Location = new Point(12, 13);
            this.btn_run.Name = "btn_run";
            this.btn_run.Size = new Size(72, 53);
            this.btn_run.TabIndex = 7;
            this.btn_run.Text = "Run";
            this.btn_run.UseVisualStyleBackColor = true;
            this.btn_run.Click += new EventHandler(this.btn_run_Click);
            // 
            // btn_pause_job
            // 
            this.btn_pause_job.Location = new Point(90, 13);
            this.btn_pause_job.Name = "btn_pause_job";
            this.btn_pause_job.Size = new Size(33, 53);
            this.btn_pause_job.TabIndex = 8;
            this.btn_pause_job.Text = "Pause";
            this.btn_pause_job.UseVisualStyleBackColor = true;
            this.btn_pause_job.Visible = false;
            this.btn_pause_job.Click += new EventHandler(this.btn_pause_job_Click);
            // 
            // tim_update
            // 
            this.tim_update.Interval = 500;
            this.tim_update.Tick += new EventHandler(this.tim_update_Tick);
            // 
            // DispenseForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(725, 409);
            this.Controls.Add(this.btn_pause_job);
            this.Controls.Add(this.btn_run);
            this.Controls.Add(this.lab_message);
            this.Controls.Add(this.btn_deal_ext);
            this.Controls.Add(this.dgv_info);
            this.Controls.Add(this.btn_abort_job);
            this.Name = "DispenseForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DispenseForm";
            this.FormClosing += new FormClosingEventHandler(this.DispenseForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.DispenseForm_FormClosed);
            this.Load += new EventHandler(this.DispenseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_info)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
