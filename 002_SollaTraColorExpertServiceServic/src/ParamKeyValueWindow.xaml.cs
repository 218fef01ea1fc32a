/*
 * Dialog that edits one ParamKeyValue: either a colorant amount with accuracy and repair ratio,
 * or, in parameter-type mode, only the two latter boxes. The constructors choose add or edit mode
 * and which title shows. Loaded shows the boxes for the mode and, when editing, parses the entry's
 * strings into them. OK builds ResultParam from the boxes, copies its ParamKey and ParamValue into
 * the passed entry, and closes with DialogResult true; Close returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Common;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using SollaTra.ColorExpert.Service.Log;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// ParamKeyValueWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ParamKeyValueWindow : Window
    {
        #region 私有属性
        /// <summary>
        /// True only for the constructor that takes no entry; in edit mode, Loaded fills the boxes
        /// from pkv.
        /// </summary>
        private bool addflag;
        /// <summary>
        /// True hides the colorant amount box and takes the entry's value from the accuracy box.
        /// </summary>
        private bool paramtype;
        private ParamKeyValue pkv;
        #endregion

        #region 公共属性
        public ParamKeyValue ResultParam { get; private set; }
        #endregion

        #region 构造方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="paramflag"></param>
        public ParamKeyValueWindow(bool paramflag)
        {
            InitializeComponent();

            addflag = true;

            paramtype = paramflag;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="paramflag"></param>
        /// <param name="pkv"></param>
        public ParamKeyValueWindow(bool paramflag, ParamKeyValue pkv)
        {
            InitializeComponent();

            addflag = false;

            paramtype = paramflag;

            this.pkv = pkv;

            tb_Adding.Visibility = Visibility.Collapsed;
            tb_Update.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A row of the tolerance or repair-ratio table: a row already in the table is edited, any other is
        /// added. OK writes the entered key and value into the row.
        /// </summary>
        public ParamKeyValueWindow(List<ParamKeyValue> set, ParamKeyValue pkv) : this(true, pkv)
        {
            // The table-row form starts in edit mode and switches the title to adding only when
            // the row is not in the set; Loaded still fills the boxes from the row.
            if (!set.Contains(pkv))
            {
                tb_Adding.Visibility = Visibility.Visible;
                tb_Update.Visibility = Visibility.Collapsed;
            }
        }

        public string TitleHead
        {
            // Sets both headings, so the text is right whichever one is visible.
            set { tb_Adding.Text = tb_Update.Text = value; }
        }

        /// <summary>
        /// The labels of the amount, key and value boxes, as language keys.
        /// </summary>
        public void Title3Parts(string amountkey, string keykey, string valuekey)
        {
            // Each label is translated from the language key passed in.
            numColorantAmount.LabelText = LangTranslation.Translation(amountkey);
            numAccuracy.LabelText = LangTranslation.Translation(keykey);
            numRepairRatio.LabelText = LangTranslation.Translation(valuekey);
        }

        #endregion

        #region 事件方法
        /// <summary>
        /// 窗口加载完毕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowParamKeyValue_Loaded(object sender, RoutedEventArgs e)
        {
            if (paramtype)
            {
                numColorantAmount.Visibility = Visibility.Collapsed;
                numAccuracy.Visibility = Visibility.Visible;
                numRepairRatio.Visibility = Visibility.Visible;
            }
            else
            {
                numColorantAmount.Visibility = Visibility.Visible;
                numAccuracy.Visibility = Visibility.Visible;
                numRepairRatio.Visibility = Visibility.Visible;
            }

            if (!addflag)
            {
                // Strings are parsed with the current culture; in parameter-type mode, the entry's
                // value goes into the accuracy box.
                if (!paramtype)
                {
                    numColorantAmount.Value = double.Parse(pkv.Val);
                    numAccuracy.Value = float.Parse(pkv.Accuracy);
                    numRepairRatio.Value = float.Parse(pkv.RepairRatio);
                }
                else
                {
                    numAccuracy.Value = double.Parse(pkv.Val);
                    numRepairRatio.Value = float.Parse(pkv.RepairRatio);

                    numColorantAmount.Value = int.MinValue;
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string val;
                if (paramtype)
                {
                    // In this mode val and accuracy both come from the accuracy box, so 0.5 gives
                    // "0.5" for both.
                    val = numAccuracy.Value.Value.ToString();
                }
                else
                {
                    // An empty amount box gives null, which the check below rejects with a
                    // message.
                    val = numColorantAmount.Value == null ? null : numColorantAmount.Value.Value.ToString();
                }

                // 验证
                if (val == null)
                {
                    SollaTraImageMessageBox simb = new SollaTraImageMessageBox(LanguageService.GetString(Window_key.ParaSettingWindow_WindowParamKeyValue, "WrongNumericMessage"),
                                                                                new System.Windows.Media.Imaging.BitmapImage(new Uri("/UI/Images/Prompt_1.100.100.png", UriKind.Relative)),
                                                                                true
                                                                            );

                    simb.Owner = this.Owner;
                    simb.ShowDialog();

                    return;
                }

                // Value.Value on an empty box throws; such errors are logged in the catch, and the
                // window stays open.
                string accuracy = numAccuracy.Value.Value.ToString();

                string repairratio = numRepairRatio.Value.Value.ToString();

                ResultParam = new ParamKeyValue(val, accuracy, repairratio);
                // Only key and value are copied into the passed entry, so the caller's item
                // changes in place, while ResultParam keeps the full result.
                pkv.ParamKey = ResultParam.ParamKey;
                pkv.ParamValue = ResultParam.ParamValue;

                this.DialogResult = true;

                this.Close();
            }
            catch (Exception ex)
            {
                LogService.GlobalLogger.Error("ParamKeyValueWindow.xaml.cs : btnOK_Click - " + ex.Message, ex);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

            this.Close();
        }
        #endregion
    }
}
