/*
 * Shows calibration result records in a grid so the user can mark some for deletion, then writes
 * that choice back into the caller's records as the sign of each gid. One constructor takes a
 * single list and another takes lists keyed by position; both wrap the records in DelCalResultData
 * rows bound to dgCalResultDatas, and multiflag remembers which shape was given. A checkbox click
 * sets isdel on its row. Delete then makes the gid of each marked record negative and each other
 * record's gid positive, and returns DialogResult true. Close returns false without that
 * write-back.
 */
using System.Windows;
using SollaTra.Common.Language;
using SollaTra.ColorExpert.Service.Manage;
using System.Collections.Generic;
using System.Windows.Controls;
using SollaTra.ColorExpert.Language.Keys;
using ColorExpertService.Parameters;
using System;
using System.Linq;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// AutoDelConfirmedWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AutoDelConfirmedWindow : Window
    {
        /// <summary>
        /// false for the list constructor and true for the dictionary one; GetDelCalResultData uses
        /// it to choose the collection it writes the new gid into.
        /// </summary>
        private bool multiflag;
        private List<DelCalResultData> dcrdset;
        public List<CalResultData> CalResultDataSet { get; private set; }
        public Dictionary<int, List<CalResultData>> CalResultDataDict { get; private set; }
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public AutoDelConfirmedWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 非批量删除构造函数
        /// </summary>
        /// <param name="pumplang"></param>
        /// <param name="crds"></param>
        public AutoDelConfirmedWindow(string pumplang, List<CalResultData> crds)
        {
            this.multiflag = false;
            InitializeComponent();
            SetDelCalResultData(crds);
        }
        /// <summary>
        /// 批量删除构造函数
        /// </summary>
        /// <param name="pumplang"></param>
        /// <param name="crddict"></param>
        public AutoDelConfirmedWindow(string pumplang, Dictionary<int, List<CalResultData>> crddict)
        {
            this.multiflag = true;
            InitializeComponent();
            SetDelCalResultData(crddict);
            // Only the batch form looks at pumplang: any value other than exactly "zh-cn" (the
            // comparison is case-sensitive) centers the window on screen.
            if (!pumplang.Equals("zh-cn"))
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        /// <summary>
        /// 选择删除事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelect_Click(object sender, RoutedEventArgs e)
        {
            // A click on a checkbox sets isdel on the clicked row only, following its checked state.
            CheckBox chk = sender as CheckBox;
            DelCalResultData row = chk == null ? null : chk.DataContext as DelCalResultData;
            if (row != null)
            {
                row.isdel = chk.IsChecked == true;
            }
        }
        /// <summary>
        /// 不删除操作响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        /// <summary>
        /// 删除选择记录事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            GetDelCalResultData(true);
            this.DialogResult = true;
        }
        /// <summary>
        /// 绑定显示数据源线程
        /// </summary>
        /// <param name="crds"></param>
        private void SetDelCalResultData(List<CalResultData> crds)
        {
            this.CalResultDataSet = crds;
            // 访问 XAML 中命名的控件
            this.dcrdset = crds.Select(s => new DelCalResultData(s)).ToList();
            this.dgCalResultDatas.ItemsSource = this.dcrdset;
            if (this.dcrdset.Count > 0)
            {
                // The title shows the position of the first record only.
                this.tbTitle.AddTransLabel(CELanguageKeys.SINGLESAMPLEDELCONFIRMED_TITLE1, LabelSettype.Content,
                    this.dcrdset[0].position.ToString());
                // 显示删除选项
                GetDelCalResultData(false);
            }

        }
        /// <summary>
        /// 绑定显示数据源线程
        /// </summary>
        /// <param name="crddict"></param>
        private void SetDelCalResultData(Dictionary<int, List<CalResultData>> crddict)
        {
            List<CalResultData> crds = new List<CalResultData>();
            // All lists are flattened into one grid source, so rows from every position appear
            // together.
            crddict.Values.ToList().ForEach(c => crds.AddRange(c));
            foreach (int pos in crddict.Keys)
            {
                // Each position key must exist in Container.pumpconfigdict. That position's pump
                // name is appended to the gid of every record at that position, so gid "123"
                // becomes "123(P1)" for a pump named P1. This changes the caller's records, and
                // the suffix stays until Delete rewrites the gid.
                string pumpname = Container.pumpconfigdict[pos].defaultnewname;
                crds.ForEach(c => {
                    if (c.position == pos)
                        c.ACALDATA.gid +=  "(" + pumpname + ")";
                });
            }
            this.CalResultDataDict = crddict;
            // 访问 XAML 中命名的控件
            this.dcrdset = crds.Select(s => new DelCalResultData(s)).ToList();
            this.dgCalResultDatas.ItemsSource = this.dcrdset;
        }

        /// <summary>
        /// Writes only when flag is true. The gid text of each row is cut at the first '(' to drop
        /// a pump-name suffix, parsed, and given a sign from isdel, and the original record whose
        /// gid text matches receives the new value. For example, "123(P1)" marked for deletion
        /// becomes "-123", and "-45" left unmarked becomes "45"; text that does not parse yields
        /// "0".
        /// </summary>
        private void GetDelCalResultData(bool flag)
        {
            long gid;
            // 获取记录并赋值
            List<DelCalResultData> rows = this.dcrdset;
            if (rows.Count > 0)
            {
                foreach (DelCalResultData row in rows)
                {
                    if (flag)
                    {
                        string rowgid = row.ACALDATA.gid;
                        string[] cids = rowgid.Split('(');
                        long.TryParse(cids[0], out gid);
                        if (row.isdel)
                            gid = gid < 0 ? gid : -gid;
                        else      
                            gid = gid < 0 ? -gid : gid;
                        // First throws if no original record carries the row's gid text, so a row
                        // and its source record must still match at this point.
                        if (!this.multiflag)
                            this.CalResultDataSet.Where(c => c.ACALDATA.gid.Equals(rowgid)).First().ACALDATA.gid = gid.ToString();
                        else
                        {
                            // The batch path looks up the list by the row's position, so every
                            // record must be stored under its own position key.
                            List<CalResultData> crs = this.CalResultDataDict[row.position];
                            crs.Where(c => c.ACALDATA.gid.Equals(rowgid)).First().ACALDATA.gid = gid.ToString();
                        }
                    }
                }
            }
        }
    }
}
