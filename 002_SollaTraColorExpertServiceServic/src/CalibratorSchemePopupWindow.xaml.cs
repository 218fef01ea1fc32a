/*
 * Edits the calibration points of one correction scheme for a pump type, sending each add, modify
 * and delete straight to Container.autocalibrator and committing the scheme with saveScheme.
 * Loaded fills the pump-model choices from the configured valid amounts, and when a scheme was
 * passed in it works on a copy of that scheme. btnSave.Tag carries the scheme that Save will
 * commit: add and OK clear it first and set it again only after the device calls return, so a
 * failed step leaves nothing to save. editstatus records the mode, and ControlSchemeDetailUI
 * switches between the point list and the detail fields. Save and Close both set DialogResult
 * false, so callers read IsConfirm to learn whether a save happened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Language;
using SollaTra.ColorExpert.Language.Keys;
using ColorExpertService.CommClient;
using ColorExpertService.Parameters;
using System;
using SollaTra.ColorExpert.Communication;
using SollaTra.Common.Log;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// CalibratorSchemePopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CalibratorSchemePopupWindow : Window
    {
        /// <summary>
        /// Pump type passed to every autocalibrator call; it is also used to count DriverTypes rows
        /// and to mark the scheme as changed after saving.
        /// </summary>
        private PumpTypeConfig selpumptype;
        /// <summary>
        /// Scheme being edited: null for a new scheme until the first point is added, and replaced
        /// by a copy in Loaded for an existing one.
        /// </summary>
        private CorrectionScheme calscheme;
        /// <summary>
        /// 0 for a new scheme, 1 for an existing one, 2 after Edit has loaded a point into the
        /// fields; btnOK_Click modifies a point only in state 2 and adds one only in state 3.
        /// </summary>
        private int editstatus;
        public string EditSchemeName { get; private set; }
        /// <summary>
        /// For sequence drivers each point command is sent measuremodel times, the grids are
        /// widened, and Save is enabled only while some point has measuremodel 0.
        /// </summary>
        private bool issequencedriver;
        /// <summary>
        /// For diff drivers, deleting points is blocked when the pump type has no DriverTypes row.
        /// </summary>
        private bool isdiffdriver;
        private string schemename;
        /// <summary>
        /// The names of the model's other schemes, as the page passes them in; this window does not check them.
        /// </summary>
        public List<string> SchemeNames { get; set; }
        /// <summary>
        /// true once a scheme has been saved.
        /// </summary>
        public bool IsConfirm { get; private set; }
        /// <summary>
        /// After Loaded has run for an existing scheme, this returns the working copy, not the
        /// object passed to the constructor.
        /// </summary>
        public CorrectionScheme CorrectionScheme
        {
            get { return calscheme; }
            set { calscheme = value; }
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pumptype"></param>
        /// <param name="scheme"></param>
        /// <param name="issequence"></param>
        /// <param name="isdiff"></param>
        public CalibratorSchemePopupWindow(PumpTypeConfig pumptype, CorrectionScheme scheme, bool issequence, bool isdiff)
        {
            InitializeComponent();
            this.selpumptype = pumptype;
            this.calscheme = scheme;
            this.issequencedriver = issequence;
            this.isdiffdriver = isdiff;
        }

        private void CalibratSchemePopWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // For sequence drivers, both the root grid and the point grid are widened to 460.
            if (this.issequencedriver)
            {
                this.RootGrid.Width = 460;
                this.dgSchemePoint.Width = 460;
            }
            // EditSchemeName starts empty and is set to the scheme name only in the edit branch
            // below.
            this.EditSchemeName = String.Empty;
            GotValueFocusTextBox.RegisterGotValueFocus(this.numAmount.GetNumBox());
            GotValueFocusTextBox.RegisterGotValueFocus(this.numOffset.GetNumBox());
            GotValueFocusTextBox.RegisterGotValueFocus(this.numValibility.GetNumBox());
            // 根据柱泵类型加载标定点允许显通入量
            List<Common.Language.KeyValueInfo> kvis = this.GetPumpModels();
            // The combo box lists the configured valid amounts and shows each one by its Id.
            this.cbPumpModel.SetItemsSources(kvis);
            this.cbPumpModel.setVisibleMember("Id");

            // 判断是否是方案修改
            this.editstatus = (this.calscheme != null) ? 1 : 0;
            this.tbSchemeName.Value = String.Empty;
            this.btnSave.Tag = null;
            // Starts in list mode with the detail fields hidden and the point buttons enabled; the
            // edit branch below then narrows Save and Delete.
            this.ControlSchemeDetailUI(true);
            if (this.editstatus == 1)
            {
                // From here on the grid and every device call use the copy, so the point objects
                // of the passed-in scheme are left as they were.
                CorrectionScheme copyscheme = CopyCalScheme(this.calscheme);
                this.calscheme = copyscheme;
                this.tbSchemeName.Value = copyscheme.id + " : " + copyscheme.name;
                // Tag is set at once so an existing scheme can be saved even without changes.
                this.btnSave.Tag = copyscheme;
                // For sequence drivers, Save stays enabled only while at least one point has
                // measuremodel 0; the add, delete and OK paths apply the same rule again.
                if (this.issequencedriver)
                    this.btnSave.IsEnabled = copyscheme.points.Any(p => p.measuremodel == 0);
                // DataTable.Select counts the DriverTypes rows whose pumptype column equals this
                // pump type; the delete rule below distinguishes a count of zero from any count
                // above it.
                int num = Container.AllTableData.Tables["DriverTypes"].Select("pumptype = " + selpumptype.pumptype.ToString()).Length;
                /* 差异比例和标准比例控液器在方案使用中不允许删除标定方案中的最后一个方案点，
                 * 首次标定的柱泵不允许删除标定方案点
                 */
                if ((copyscheme.points.Count == 1 && num > 0) || (num == 0 && this.isdiffdriver))
                {
                    this.btnDelPoint.IsEnabled = false;
                }
                // The grid shows the points ordered by check as a sorted sequence, not the
                // collection itself.
                this.dgSchemePoint.ItemsSource = copyscheme.points.OrderBy(p => p.check);
                this.EditSchemeName = copyscheme.name;
            }

            //确认和取消按钮的文本初始化
            this.btnOK.Content = LanguageConverter.GetButtonValue(this.btnOK.Content.ToString());
            // Both captions from the XAML are passed through GetButtonValue to get the text that
            // is shown.
            this.btnCancel.Content = LanguageConverter.GetButtonValue(this.btnCancel.Content.ToString());
            //取消按钮在用户操作页面隐藏
            this.btnCancel.Visibility = Visibility.Collapsed;
            // InitUserRight runs last so its hiding overrides the visibility set above.
            InitUserRight();

        }
        /// <summary>
        /// 添加标定方案点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPoint_Click(object sender, RoutedEventArgs e)
        {
            // Tag is cleared first so that an early return or a failure below leaves nothing for
            // Save to commit.
            this.btnSave.Tag = null;
            // For a new scheme the name box must hold text, and the scheme is created from it on
            // the first point; a CommException from that constructor ends the click with no
            // message from this handler.
            if (this.calscheme == null)
            {
                if (this.tbSchemeName.Value.Trim() == null || this.tbSchemeName.Value.Trim().Equals(string.Empty))
                {
                    MessageBox.Show(LanguageConverter.GetMessageBoxValue(
                        MessageKeys.ME_4104), MessageConst.APPLICATION_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                try
                {
                    this.calscheme = new CorrectionScheme(this.tbSchemeName.Value);
                }
                catch (CommException)
                {
                    return;
                }
            }
            // Empty degree and round boxes are set to 0 in the controls themselves, so the integer
            // casts below do not receive null.
            if (this.numDegree.Value == null)
                this.numDegree.Value = 0;
            if (this.numRound.Value == null)
                this.numRound.Value = 0;
            
            CalibratorPoint calpoint = new CalibratorPoint();
            calpoint.model = this.cbPumpModel.SelectedValue;
            calpoint.amount = this.numAmount.Value == null ? 0 : (double)this.numAmount.Value;
            calpoint.variability = this.numValibility.Value == null ? 0 : (double)this.numValibility.Value;
            calpoint.check = (int)this.numDegree.Value;
            calpoint.offset = this.numOffset.Value == null ? 0 : (double)this.numOffset.Value;
            calpoint.measuremodel = (int)this.numRound.Value;
            // pts is non-null only when the grid's source is an ObservableCollection itself; in
            // that case an equal point triggers a Yes/No prompt, and No abandons the add.
            ObservableCollection<CalibratorPoint> pts = this.dgSchemePoint.ItemsSource as ObservableCollection<CalibratorPoint>;
            if (pts != null && pts.Contains(calpoint))
            {
                MessageBoxResult result = MessageBox.Show(
                    LanguageConverter.GetMessageBoxValue(MessageKeys.ME_4106),
                    MessageConst.APPLICATION_TITLE, 
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);
                if (result == MessageBoxResult.No)
                    return;
            }
            
            try
            {
                // While the commands run, the detail fields are shown and the buttons disabled;
                // list mode is restored afterwards or in either catch.
                if (this.calscheme != null)
                {
                    //ADJ命令的执行次数
                    int round = this.issequencedriver ? (int)calpoint.measuremodel : 1;
                    //发送2.11.1.3 添加标定方案点
                    this.ControlSchemeDetailUI(false);
                    // A sequence driver sends the command measuremodel times, so 3 sends it three
                    // times and 0 sends none; other drivers send it once.
                    for (int i = 0; i < round; i++)
                    {
                        Container.autocalibrator.addSchemePoint(this.selpumptype, this.calscheme, calpoint);
                    }
                    this.ControlSchemeDetailUI(true);
                }
            }
            catch (CommException ce)
            {
                // A device error is logged with its result code. Clearing the name box makes
                // Delete and Edit refuse while it stays empty, and Tag stays null so Save commits
                // nothing.
                LogHandler.Error(string.Format("{0} err_{1}", ce.Message, ce.resultcode));
                this.tbSchemeName.Value = string.Empty;
                this.ControlSchemeDetailUI(true);
                return;
            }
            catch (Exception ex)
            {
                // Any other failure logs the message registered for EXECUTE_CONTROL plus the
                // exception text, then recovers the same way.
                LogHandler.Error(string.Format("{0} err_{1}",
                                Container.errorcodeconverter.errorcodedict[ThreadConst.EXECUTE_CONTROL],
                                ThreadConst.EXECUTE_CONTROL));

                LogHandler.Error(ex.Message);
                this.tbSchemeName.Value = string.Empty;
                this.ControlSchemeDetailUI(true);
                return;
            }
            // Reached only after every command returned; the local point is marked new, Tag is
            // re-armed with the scheme, and the grid shows the scheme's points.
            calpoint.status = "N";
            this.btnSave.Tag = this.calscheme;
            // This repeats the sequence-driver rule because ControlSchemeDetailUI(true) above
            // enabled Save unconditionally.
            this.btnSave.IsEnabled = this.issequencedriver ? this.calscheme.points.Any(p => p.measuremodel == 0) : true;
            ObservableCollection<CalibratorPoint> points = this.calscheme.points;
           
            // When the grid had no ObservableCollection source, EditSchemeName is reset to empty.
            if (pts == null)
                this.EditSchemeName = String.Empty;
            this.dgSchemePoint.ItemsSource = points.OrderBy(p => p.check);
            // 粗标处理
            if (this.issequencedriver)
                Container.SetPointTypeList(this.calscheme);
        }

        /// <summary>
        /// 删除标定方案点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelPoint_Click(object sender, RoutedEventArgs e)
        {
            // A selected point and a non-empty name box are both required, and the box is emptied
            // after failed device calls, so deletion is refused while it stays empty.
            if ((this.dgSchemePoint.SelectedItem == null) || (this.tbSchemeName.Value.Trim().Equals(string.Empty)))
            {
                MessageBox.Show(LanguageConverter.GetMessageBoxValue(MessageKeys.ME_4100),
                    MessageConst.APPLICATION_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
                
            try
            {
                if (this.calscheme != null)
                {
                    // The selected grid item is the CalibratorPoint itself, because the grid is
                    // bound to the sorted points.
                    CalibratorPoint point = (CalibratorPoint)this.dgSchemePoint.SelectedItem;
                    //发送删除标定方案点
                    Container.autocalibrator.deleteSchemePoint(this.selpumptype, this.calscheme, point);

                    ObservableCollection<CalibratorPoint> pts = this.calscheme.points;
                    // Delete leaves btnSave.Tag as it was, so any scheme already armed stays
                    // armed; for sequence drivers Save stays enabled only while a measuremodel-0
                    // point remains.
                    if (this.issequencedriver)
                        this.btnSave.IsEnabled = pts.ToList().Exists(p => p.measuremodel == 0);
                    this.dgSchemePoint.ItemsSource = pts.OrderBy(p => p.check);
                }
            }
            catch (CommException)
            {
                // A CommException clears the name box without logging here.
                this.tbSchemeName.Value = string.Empty;
                return;
            }
            catch (Exception ex)
            {
                LogHandler.Error(ex.Message);
                this.tbSchemeName.Value = string.Empty;
                return;
            }

        }

        /// <summary>
        /// 修改标定方案点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditPoint_Click(object sender, RoutedEventArgs e)
        {
            // Same guard as delete, with its own message.
            if ((this.dgSchemePoint.SelectedItem == null) || (this.tbSchemeName.Value.Trim().Equals(string.Empty)))
            {
                MessageBox.Show(LanguageConverter.GetMessageBoxValue(MessageKeys.ME_4101),
                    MessageConst.APPLICATION_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // 根据柱泵类型加载标定点允许显通入量
            List<Common.Language.KeyValueInfo> kvis = this.GetPumpModels();
            // The combo box is refilled before the selection is made, so its items match the
            // current valid amounts.
            this.cbPumpModel.SetItemsSources(kvis);
            this.cbPumpModel.setVisibleMember("Id");
            var cbxItems = this.cbPumpModel.GetItems();
            CalibratorPoint point = (CalibratorPoint)this.dgSchemePoint.SelectedItem;
            // First throws if the point's model is not among the configured valid amounts, so a
            // point can be edited only while its amount is still listed.
            Common.Language.KeyValueInfo keyinfo = (Common.Language.KeyValueInfo)cbxItems.Where(c => c.Id.Equals(point.model)).First();
            this.cbPumpModel.SelectedItem = keyinfo;
            this.numAmount.Value = point.amount;
            this.numDegree.Value = (int)point.check;
            this.numOffset.Value = point.offset;
            this.numValibility.Value = point.variability;
            this.numRound.Value = (int)point.measuremodel;
            // State 2 tells btnOK_Click to modify the selected point instead of adding one.
            this.editstatus = 2;
            this.ControlSchemeDetailUI(true);
        }

        /// <summary>
        /// 编辑或添加标定点时的“确定”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Tag is cleared up front and only the modify path sets it again below, so in any
            // other state Save has nothing to commit after this click.
            this.btnSave.Tag = null;
            if (this.numDegree.Value == null)
                this.numDegree.Value = 0;
            if (this.numRound.Value == null)
                this.numRound.Value = 0;
            
            CalibratorPoint calpoint = new CalibratorPoint();
            calpoint.model = this.cbPumpModel.SelectedValue;
            calpoint.amount = this.numAmount.Value == null ? 0 : (double)this.numAmount.Value;
            calpoint.variability = this.numValibility.Value == null ? 0 : (double)this.numValibility.Value;
            calpoint.check = (int)this.numDegree.Value;
            calpoint.offset = this.numOffset.Value == null ? 0 : (double)this.numOffset.Value;
            calpoint.measuremodel = (int)this.numRound.Value;
            try
            {
                if (this.calscheme != null)
                {
                    // State 2 sends the selected point together with the new values round times:
                    // measuremodel times for sequence drivers, once otherwise.
                    if (this.editstatus == 2)
                    {
                        int round = this.issequencedriver ? (int)calpoint.measuremodel : 1;
                        this.ControlSchemeDetailUI(false);
                        for (int i = 0; i < round; i++)
                        {
                            //发送2.11.2.2 修改标定方案点
                            Container.autocalibrator.modifySchemePoint(this.selpumptype, this.calscheme, (CalibratorPoint)this.dgSchemePoint.SelectedItem, calpoint);
                        }
                        this.ControlSchemeDetailUI(true);
                    }
                    else if (this.editstatus == 3)
                    {
                        // State 3 repeats the add path, including the duplicate prompt; answering
                        // No leaves the detail fields open with the buttons disabled.
                        ObservableCollection<CalibratorPoint> pts = this.dgSchemePoint.ItemsSource as ObservableCollection<CalibratorPoint>;
                        if (pts != null && pts.Contains(calpoint))
                        {
                            MessageBoxResult result = MessageBox.Show(
                                LanguageConverter.GetMessageBoxValue(MessageKeys.ME_4106),
                                MessageConst.APPLICATION_TITLE,
                                MessageBoxButton.YesNo);
                            if (result == MessageBoxResult.No)
                            {
                                this.ControlSchemeDetailUI(false);
                                return;
                            }                            
                            
                        }
                        int round = this.issequencedriver ? (int)calpoint.measuremodel : 1;
                        this.ControlSchemeDetailUI(false);
                        for (int i = 0; i < round; i++)
                        {
                            //发送2.11.1.3 添加标定方案点
                            Container.autocalibrator.addSchemePoint(this.selpumptype, this.calscheme, calpoint);
                        }        
                        this.ControlSchemeDetailUI(true);
                    }
                    // Whenever a scheme exists, the local point is marked new, including when no
                    // command was sent.
                    calpoint.status = "N";
                }
            }
            catch (CommException)
            {
                this.ControlSchemeDetailUI(true);
                return;
            }
            catch (Exception ex)
            {
                LogHandler.Error(ex.Message);
                this.ControlSchemeDetailUI(true);
                return;
            }

            // After a modify, the first scheme point whose six values all equal the entered ones
            // is marked new; the amounts, variability and offset are compared with exact double
            // equality.
            if ((this.calscheme != null) && (this.editstatus == 2))
            {
                ObservableCollection<CalibratorPoint> points = this.calscheme.points;
                foreach (CalibratorPoint p in points)
                {
                    if (p.model == calpoint.model && p.amount == calpoint.amount
                        && p.variability == calpoint.variability && p.check == calpoint.check
                        && p.offset == calpoint.offset && p.measuremodel == calpoint.measuremodel)
                    {
                        p.status = "N";
                        break;
                    }
                }

                // Tag is set again and the sequence-driver rule is reapplied, because
                // ControlSchemeDetailUI(true) above enabled Save unconditionally.
                this.btnSave.Tag = this.calscheme;
                this.btnSave.IsEnabled = this.issequencedriver ? this.calscheme.points.Any(p => p.measuremodel == 0) : true;
                this.dgSchemePoint.ItemsSource = points.OrderBy(p => p.check);
                // 粗标处理
                if (this.issequencedriver)
                    Container.SetPointTypeList(this.calscheme);
            }
        }
        /// <summary>
        /// 取消编辑或添加标定点时的“取消”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.ControlSchemeDetailUI(true);
        }

        /// <summary>
        /// 保存标定方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            //保存按钮从添加、编辑按钮传递过来的方案信息
            if (this.btnSave.Tag != null)
            {
                // Commits the scheme that Loaded, add or modify left in Tag; when Tag is null the
                // click goes straight to closing.
                CorrectionScheme btnsave_scheme = ((CorrectionScheme)this.btnSave.Tag);
                try
                {
                    Container.autocalibrator.saveScheme(this.selpumptype, btnsave_scheme);

                }
                catch (CommException)
                {
                    // A device error clears the name box and keeps the window open, so IsConfirm
                    // stays false.
                    this.tbSchemeName.Value = string.Empty;
                    return;
                }
                catch (Exception ex)
                {
                    LogHandler.Error(string.Format("{0} err_{1}",
                                    Container.errorcodeconverter.errorcodedict[ThreadConst.EXECUTE_CONTROL],
                                    ThreadConst.EXECUTE_CONTROL));
                                 
                    LogHandler.Error(ex.Message);
                    this.tbSchemeName.Value = string.Empty;
                    return;
                }
                //更新注册表
                Container.ServiceManage.SetChangedSchems(this.selpumptype);
                // The changed scheme is recorded only after saveScheme returns, and IsConfirm
                // tells callers about the save, since DialogResult is false here as well.
                this.IsConfirm = true;
            }
            
            this.DialogResult = false;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        /// <summary>
        /// 窗口初始化时将编辑方案的值拷贝到副本显示，避免对原始方案的修改，导致修改未保存时改动存在
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns></returns>
        private CorrectionScheme CopyCalScheme(CorrectionScheme scheme)
        {
            // Each point is rebuilt from its seven values, and the scheme from its id, name,
            // abbreviation and the new collection, so the copy shares no point object or
            // collection with the original.
            ObservableCollection<CalibratorPoint> copypoints = new ObservableCollection<CalibratorPoint>();
            foreach (CalibratorPoint point in scheme.points)
            {
                copypoints.Add(new CalibratorPoint(point.model, point.amount, point.check, point.offset, point.variability, point.measuremodel, point.status));
            }
            CorrectionScheme copyscheme = new CorrectionScheme(scheme.id, scheme.name, scheme.abbreviation, copypoints);
            return copyscheme;
        }

        /// <summary>
        /// Level 3 or 4 hides every editing button, giving a read-only view; level 1 hides only
        /// Save and Cancel, so points can be changed but not committed; any other level keeps the
        /// buttons as Loaded left them.
        /// </summary>
        private void InitUserRight()
        {
            // The level counts from 1: Container gives the right level 0–3 plus one.
            int userlevel = Container.CurrentLoginUser.userLevel;

            if (userlevel == 3 || userlevel == 4)
            {
                this.btnAddPoint.Visibility = Visibility.Collapsed;
                this.btnEditPoint.Visibility = Visibility.Collapsed;
                this.btnDelPoint.Visibility = Visibility.Collapsed;
                this.btnSave.Visibility = Visibility.Collapsed;
                this.btnCancel.Visibility = Visibility.Collapsed;
            }
            else if (userlevel == 1)
            {
                this.btnSave.Visibility = Visibility.Collapsed;
                this.btnCancel.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// visible refers to the list controls, not to the detail grid: true collapses DetailGrid
        /// and enables add, edit, delete and save, while false shows DetailGrid and disables them.
        /// Because true enables Save outright, callers reapply the sequence-driver Save rule
        /// afterwards.
        /// </summary>
        private void ControlSchemeDetailUI(bool visible)
        {
            Visibility vis = visible ? Visibility.Collapsed : Visibility.Visible;
            this.DetailGrid.Visibility = vis;
            this.btnAddPoint.IsEnabled = visible;
            this.btnEditPoint.IsEnabled = visible;
            this.btnDelPoint.IsEnabled = visible;
            this.btnSave.IsEnabled = visible;
        }

        /// <summary>
        /// Splits the pump type's validinamounts on commas into combo items whose Id is each piece:
        /// "10,20,50" gives three items, text without a comma gives one item holding the whole
        /// string, and pieces are not trimmed, so "10, 20" yields " 20".
        /// </summary>
        private List<Common.Language.KeyValueInfo> GetPumpModels()
        {
            string strmodels = DCPCache.GetDriverConfig.getPumpType().validinamounts;
            List<Common.Language.KeyValueInfo> models = new List<Common.Language.KeyValueInfo>();
            string[] smodels;
            if (strmodels.Contains(","))
                smodels = strmodels.Split(',');
            else
            {
                smodels = new string[1];
                smodels[0] = strmodels;
            }
            for (int i = 0; i < smodels.Length; i++)
            {
                Common.Language.KeyValueInfo kvi = new Common.Language.KeyValueInfo();
                kvi.Id = smodels[i];
                models.Add(kvi);
            }
            return models;

        }
    }
}
