/*
 * Edits the base-printing settings held by the shared BasePrintConfigController. Check boxes,
 * radio pairs and number boxes write straight into its PrintBaseSet, and two grids move entries
 * between its SelBasesSetCollection and BaseSetCollection. On Loaded the control subscribes to the
 * controller, calls KeepConfig, copies the settings into the controls with InitData and then runs
 * SetUIShowing, which derives enabled states and radio selections from PrintBaseSet. Each edit
 * handler stores its value and then calls SetUIShowing again, and the initflag field is shared
 * between those handlers and SetUIShowing. A host calls SaveConfig or ConfirmExit to save or to
 * leave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SollaTra.Common.CustomControls;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Language;
using CommonUtility = SollaTra.Common.Utility.Common;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// BaseCoatingConfig.xaml 的交互逻辑
    /// </summary>
    public partial class BaseCoatingConfig : UserControl
    {
        /// <summary>
        /// Set from BasePrintConfigController.Instance in Loaded and null before that, so
        /// SaveConfig and ConfirmExit can be used only after the control has loaded.
        /// </summary>
        BasePrintConfigController baseprintconfigcontroller;

        // 初始化数据，不显示用户以选择的内容
        private bool initflag;

        public BaseCoatingConfig()
        {
            InitializeComponent();
        }

        #region   保存退出

        /// <summary>
        /// Saves through the controller and always returns true.
        /// </summary>
        public bool SaveConfig()
        {
            baseprintconfigcontroller.SaveConfig();
            return true;
        }

       /// <summary>
       /// Saves first and then returns whatever RevertConfigFromBuffer reports, so the caller gets
       /// the revert's result rather than the save's.
       /// </summary>
       public  bool ConfirmExit()
        {
            baseprintconfigcontroller.SaveConfig();
            return baseprintconfigcontroller.RevertConfigFromBuffer();
        }
        #endregion

        #region 界面加载处理

        private void ucBaseCoating_Loaded(object sender, RoutedEventArgs e)
        {
            // In the designer the handler stops here, so no controller is contacted and no
            // handlers are attached.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitUserRight();

            // The controller is a shared instance and Loaded can run more than once, so Unloaded
            // removes these two handlers again; otherwise each load would add a further pair.
            baseprintconfigcontroller = BasePrintConfigController.Instance;
            baseprintconfigcontroller.InitDataCompleted += new EventHandler<EventArgs>(baseprintconfigcontroller_InitDataCompleted);
            baseprintconfigcontroller.PrintBaseSetChanged += new EventHandler<EventArgs>(baseprintconfigcontroller_PrintBaseSetChanged);
            baseprintconfigcontroller.KeepConfig();     // 保留参数设置
            InitData();
            // InitData fills the combo box but does not select anything in it, and it does not set
            // any enabled states; this call does both.
            SetUIShowing(-1);
        }

        private void ucBaseCoating_Unloaded(object sender, RoutedEventArgs e)
        {
            baseprintconfigcontroller.InitDataCompleted -= baseprintconfigcontroller_InitDataCompleted;
            baseprintconfigcontroller.PrintBaseSetChanged -= baseprintconfigcontroller_PrintBaseSetChanged;
        }

        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void baseprintconfigcontroller_InitDataCompleted(object sender, EventArgs e)
        {
        }

        private void baseprintconfigcontroller_PrintBaseSetChanged(object sender, EventArgs e)
        {
            // A change to the settings raised by the controller rebuilds the screen from
            // PrintBaseSet.
            SetUIShowing(-1);
        }

        private void chkEnableBase_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            // A null IsChecked counts as unchecked, both here and when IsOpenBase is written
            // below.
            bool checkstate = chkEnableBase.IsChecked.HasValue ? (bool)chkEnableBase.IsChecked : false;

            baseprintconfigcontroller.PrintBaseSet.IsOpenBase = chkEnableBase.IsChecked.HasValue ? (bool)chkEnableBase.IsChecked : false;
            // CheckModel is called only when the option is switched off; switching it on only
            // stores the flag.
            if (!checkstate)
            {
                baseprintconfigcontroller.CheckModel();
            }

            // Refreshes the controls that depend on this option. For example, turning base off
            // while split is on disables cbDecompose, and it also disables the grid list unless
            // excipients is on.
            SetUIShowing(1);

            initflag = false;
        }

        private void chkExcipients_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            bool checkstate = chkExcipients.IsChecked.HasValue ? (bool)chkExcipients.IsChecked : false;
           

            baseprintconfigcontroller.PrintBaseSet.IsOpenExcipients = chkExcipients.IsChecked.HasValue ? (bool)chkExcipients.IsChecked : false;
            if (!checkstate)
            {
                baseprintconfigcontroller.CheckModel();
            }

            SetUIShowing(1);

            initflag = false;
        }

        private void chkSplit_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            bool checkstate = chkSplit.IsChecked.HasValue ? (bool)chkSplit.IsChecked : false;

            baseprintconfigcontroller.PrintBaseSet.IsOpenSplit = chkSplit.IsChecked.HasValue ? (bool)chkSplit.IsChecked : false;
            if (!checkstate)
            {
                baseprintconfigcontroller.CheckModel();
            }
            SetUIShowing(1);

            initflag = false;
        }

        private void chkNotEnough_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            bool checkstate = chkNotEnough.IsChecked.HasValue ? (bool)chkNotEnough.IsChecked : false;


            baseprintconfigcontroller.PrintBaseSet.IsOpenNotEnough = chkNotEnough.IsChecked.HasValue ? (bool)chkNotEnough.IsChecked : false;
            if (!checkstate)
            {
                baseprintconfigcontroller.CheckModel();
            }

            SetUIShowing(1);

            initflag = false;
        }


        private void chkShowDlg_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            // Unlike the four option check boxes, this one stores its flag without calling
            // CheckModel.
            baseprintconfigcontroller.PrintBaseSet.IsOpenShowDlg= chkShowDlg.IsChecked.HasValue ? (bool)chkShowDlg.IsChecked : false;
            SetUIShowing(1);

            initflag = false;
        }

        private void cbDecompose_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            initflag = false;

            // The item is found by comparing the selected index with each item's ID, so the list's
            // order must match the IDs: index 2 picks the item whose ID is 2. A cleared selection
            // (index -1) or an index with no matching ID leaves SplitState unchanged.
            LanguageItem langDecompose = baseprintconfigcontroller.GetDecomposes().Find((lang) => { return cbDecompose.SelectedIndex == lang.ID; });
            if (langDecompose != null)
            {
                baseprintconfigcontroller.PrintBaseSet.SplitState = langDecompose.ID;
                SetUIShowing(1);

                initflag = false;
            }
        }

        private void numProportion_LostFocus(object sender, RoutedEventArgs e)
        {
            initflag = false;
            // The int cast drops any fraction of the box's value. Setting Value in code does not
            // raise LostFocus, so only user edits reach this handler.
            baseprintconfigcontroller.PrintBaseSet.Proportion = (int)numProportion.Value;
            SetUIShowing(1);

            initflag = false;
        }

        private void rbLast_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            // Each radio click stores its mode as the enum's int, and SetUIShowing then re-checks
            // both radios from the stored value.
            baseprintconfigcontroller.PrintBaseSet.SplitMode = (int)BasePrintSplitMode.LastCoating;
            SetUIShowing(1);

            initflag = false;
        }

        private void rbFirst_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            baseprintconfigcontroller.PrintBaseSet.SplitMode = (int)BasePrintSplitMode.Basecoating;
            SetUIShowing(1);

            initflag = false;
        }

        private void rbAmount_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            baseprintconfigcontroller.PrintBaseSet.SplitModel = (int)BasePrintSplitModel.Amount;        // 按总量拆分
            SetUIShowing(1);

            initflag = false;
        }

        private void rbCount_Click(object sender, RoutedEventArgs e)
        {
            initflag = false;
            baseprintconfigcontroller.PrintBaseSet.SplitModel = (int)BasePrintSplitModel.Count;        // 按次数拆分
            SetUIShowing(1);

            initflag = false;
        }

        private void numSplitAmount_LostFocus(object sender, RoutedEventArgs e)
        {
            initflag = false;
            // Stored as a float; the box displays it with the WeightFormat that InitUserRight
            // assigns.
            baseprintconfigcontroller.PrintBaseSet.SplitAmount = (float)numSplitAmount.Value;
            SetUIShowing(1);

            initflag = false;
        }

        private void numSplitCount_LostFocus(object sender, RoutedEventArgs e)
        {
            initflag = false;
            baseprintconfigcontroller.PrintBaseSet.SplitCount = (int)numSplitCount.Value;
            SetUIShowing(1);

            initflag = false;
        }

        private void dgSelBases_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Null when the double-click was not on a data row, for example on the header or on
            // empty space, and then nothing happens.
            Manage.BasePrintInfo itemContext = GetDataContext(dgSelBases, e);
            if (itemContext == null) return;

            // An item from the selected-bases grid is passed to MoveBaseSet, and SetUIShowing
            // re-binds both grids afterwards.
            baseprintconfigcontroller.MoveBaseSet(itemContext);
            SetUIShowing(1);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Manage.BasePrintInfo itemContext = dgSelBases.SelectedItem as Manage.BasePrintInfo;
            if (itemContext == null)
            {
                // With no base chosen, Add asks for a new base code, which joins the choosable bases.
                AddBaseWindow addwindow = new AddBaseWindow();
                addwindow.Owner = Window.GetWindow(this);
                addwindow.ShowDialog();
                // When the dialog leaves AddDataCode null, nothing is added; otherwise the new
                // entry has only CoatingName set.
                if (addwindow.AddDataCode != null)
                    baseprintconfigcontroller.SelBasesSetCollection.Add(new Manage.BasePrintInfo { CoatingName = addwindow.AddDataCode });
                return;
            }

            baseprintconfigcontroller.MoveBaseSet(itemContext);
            SetUIShowing(1);
        }

        private void dgBaseCoating_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Manage.BasePrintInfo itemContext = GetDataContext(dgBaseCoating, e);
            if (itemContext == null) return;

            // An item from the base-coating grid is passed to AddBaseSet; btnDel does the same
            // with that grid's selected row.
            baseprintconfigcontroller.AddBaseSet(itemContext);
            SetUIShowing(1);
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            Manage.BasePrintInfo itemContext = dgBaseCoating.SelectedItem as Manage.BasePrintInfo;
            if (itemContext == null) return;

            baseprintconfigcontroller.AddBaseSet(itemContext);
            SetUIShowing(1);
        }
        #endregion
        #region methods


        /// <summary>
        /// 初始化用户权限
        /// </summary>
        private void InitUserRight()
        {
            // Each control's visibility or enabled state, starting from its XAML value, is passed
            // through UserRightControl and replaced by the result.
            this.wpParams.Visibility = UserRightControl.GetVisibility(this.wpParams.Visibility);

            this.dgSelBases.IsEnabled = UserRightControl.Equals(this.dgSelBases.IsEnabled);
            this.dgBaseCoating.IsEnabled = UserRightControl.Equals(this.dgBaseCoating.IsEnabled);
            this.chkShowDlg.IsEnabled = UserRightControl.Equals(this.chkShowDlg.IsEnabled);
            this.cbDecompose.IsEnabled = UserRightControl.Equals(this.cbDecompose.IsEnabled);
            this.numProportion.IsEnabled = UserRightControl.Equals(this.numProportion.IsEnabled);
            this.rbLast.IsEnabled = UserRightControl.Equals(this.rbLast.IsEnabled);
            this.rbFirst.IsEnabled = UserRightControl.Equals(this.rbFirst.IsEnabled);
            this.rbAmount.IsEnabled = UserRightControl.Equals(this.rbAmount.IsEnabled);
            this.rbCount.IsEnabled = UserRightControl.Equals(this.rbCount.IsEnabled);
            this.numSplitAmount.IsEnabled = UserRightControl.Equals(this.numSplitAmount.IsEnabled);
            this.numSplitCount.IsEnabled = UserRightControl.Equals(this.numSplitCount.IsEnabled);
            this.btnAdd.IsEnabled = UserRightControl.Equals(this.btnAdd.IsEnabled);
            this.btnDel.IsEnabled = UserRightControl.Equals(this.btnDel.IsEnabled);

            // Split amounts are displayed in the hardware info's WeightFormat, the same format the
            // calibration screen uses for read weights.
            this.numSplitAmount.StringFormat = CommonUtility.GetHardInfo().WeightFormat;
        }

        private List<int> GetBlends()
        {
            List<int> proportions = new List<int>();
            proportions.Add(5);
            proportions.Add(6);
            proportions.Add(7);
            proportions.Add(8);
            proportions.Add(9);
            proportions.Add(10);
            return proportions;
        }

        private void InitData()
        {
            var isopenbase = baseprintconfigcontroller.PrintBaseSet.IsOpenBase;
            
            var lastbuffer = baseprintconfigcontroller.GetLastPrintBufferInfo();
            // Setting IsChecked and Value in code raises neither Click nor LostFocus, so these
            // assignments do not write back into PrintBaseSet.
            this.chkEnableBase.IsChecked = isopenbase;
            this.chkExcipients.IsChecked = baseprintconfigcontroller.PrintBaseSet.IsOpenExcipients;
            this.chkSplit.IsChecked = baseprintconfigcontroller.PrintBaseSet.IsOpenSplit;
            this.chkNotEnough.IsChecked = baseprintconfigcontroller.PrintBaseSet.IsOpenNotEnough;

            // Each radio is checked only for its own value, so a SplitMode matching neither leaves
            // both unchecked until SetUIShowing runs; that method shows any value other than
            // LastCoating as rbFirst.
            this.rbLast.IsChecked = baseprintconfigcontroller.PrintBaseSet.SplitMode == (int)BasePrintSplitMode.LastCoating;
            this.rbFirst.IsChecked = baseprintconfigcontroller.PrintBaseSet.SplitMode == (int)BasePrintSplitMode.Basecoating;

            this.rbAmount.IsChecked = baseprintconfigcontroller.PrintBaseSet.SplitModel == (int)BasePrintSplitModel.Amount;
            this.rbCount.IsChecked = baseprintconfigcontroller.PrintBaseSet.SplitModel == (int)BasePrintSplitModel.Count;

            this.numProportion.Value = baseprintconfigcontroller.PrintBaseSet.Proportion;
            this.numSplitAmount.Value = baseprintconfigcontroller.PrintBaseSet.SplitAmount;
            this.numSplitCount.Value = baseprintconfigcontroller.PrintBaseSet.SplitCount;
            this.chkShowDlg.IsChecked = baseprintconfigcontroller.PrintBaseSet.IsOpenShowDlg;
            // The combo's selection is set later by SetUIShowing, which matches SplitState against
            // the item IDs.
            this.cbDecompose.ItemsSource = baseprintconfigcontroller.GetDecomposes();
        }

        /// <summary>
        /// 设置界面需要显示的值
        /// </summary>
        private void SetUIShowing(int flag)
        {
            // initflag is true while this method runs, so a nested call returns here, such as one
            // from a handler raised when a control below is set. The edit handlers clear initflag
            // before calling in, so a refresh started by a user edit is not skipped.
            if (this.initflag)
            {
                return;
            }

            this.initflag = true;

            // A decompose choice can be made only while both base and split are on.
            this.cbDecompose.IsEnabled = this.chkEnableBase.IsChecked == true && this.chkSplit.IsChecked == true ? true : false;

            // With split off, a Decompose state falls back to Enforcement, so after this call the
            // stored state does not ask to decompose while splitting is disabled.
            if (baseprintconfigcontroller.PrintBaseSet.SplitState == Convert.ToInt32(BasePrintAwayState.Decompose)
                && this.chkSplit.IsChecked == false)
            {
                baseprintconfigcontroller.PrintBaseSet.SplitState = Convert.ToInt32(BasePrintAwayState.Enforcement);
            }

            // The NotEnough box is re-read from PrintBaseSet instead of keeping the state it was
            // clicked to.
            this.chkNotEnough.IsChecked = baseprintconfigcontroller.PrintBaseSet.IsOpenNotEnough;


            // Example: excipients on, base off and split on enables the list; split off disables
            // it whatever the other two are.
            this.gridList.IsEnabled = (this.chkEnableBase.IsChecked == true || this.chkExcipients.IsChecked == true) && this.chkSplit.IsChecked == true ? true : false;

            // The group stays enabled while at least one of the four options is on.
            this.tlGroup.IsEnabled = this.chkEnableBase.IsChecked == true || this.chkExcipients.IsChecked == true || this.chkSplit.IsChecked == true || this.chkNotEnough.IsChecked == true;

            // When no item carries the stored SplitState, the combo's selection is cleared.
            var lang = baseprintconfigcontroller.GetDecomposes().Find((langitem) => { return langitem.ID == baseprintconfigcontroller.PrintBaseSet.SplitState; });
            if (lang == null)
            {
                this.cbDecompose.SelectedItem = null;
            }
            else
            {
                this.cbDecompose.SelectedItem = lang;
            }

            // 区分拆分量与拆分次数
            bool splitbycount = baseprintconfigcontroller.PrintBaseSet.SplitModel == (int)BasePrintSplitModel.Count;
            // Any SplitModel other than Count is shown as Amount and enables the amount box; only
            // one of the two number boxes is editable at a time.
            this.rbCount.IsChecked = splitbycount;
            this.rbAmount.IsChecked = !splitbycount;
            this.numSplitAmount.IsEnabled = !splitbycount;
            this.numSplitCount.IsEnabled = splitbycount;

            // 判断最后一次拆分
            bool splitbylast = baseprintconfigcontroller.PrintBaseSet.SplitMode == (int)BasePrintSplitMode.LastCoating;
            // Any SplitMode other than LastCoating checks rbFirst.
            this.rbLast.IsChecked = splitbylast;
            this.rbFirst.IsChecked = !splitbylast;

            // The grids are re-bound on every call so they show the controller's current
            // collections after a move.
            this.dgSelBases.ItemsSource = baseprintconfigcontroller.SelBasesSetCollection;
            this.dgBaseCoating.ItemsSource = baseprintconfigcontroller.BaseSetCollection;

            this.initflag = false;
        }


        //查询事件发生对象项值
        private Manage.BasePrintInfo GetDataContext(DataGrid sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element until it finds a DataGridRow, for
            // example from a cell's text up through its cell to the row. Reaching the root without
            // finding a row returns null.
            DependencyObject obj = e.OriginalSource as DependencyObject;
            if (obj == null) { return null; }
            while ((obj as DataGridRow) == null)
            {
                obj = VisualTreeHelper.GetParent(obj);
                if (obj == null) return null;
            }
            // A row whose item is a string yields null; any other item is returned if it is a
            // BasePrintInfo, and null otherwise.
            if (null == ((obj as DataGridRow).DataContext as string))
            {

                return (obj as DataGridRow).DataContext as Manage.BasePrintInfo;
            }

            return null;
        }
        #endregion
    }
}
