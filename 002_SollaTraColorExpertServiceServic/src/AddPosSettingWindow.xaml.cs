/*
 * Lets the user choose which dispenser position holds the fill point and hands it back as
 * FillOffset, a position number times the configured DispenserPosAverage. The constructor stores
 * the position count and the incoming offset. Loaded builds the title, translates the labels,
 * collects the position radio buttons into radiobuttondict keyed from 1, and may check one of them
 * based on the incoming offset. A click on a direction button stores direction and relabels every
 * position button with a station number through InitDdata. Save writes the checked key times
 * posaverage into FillOffset and closes with DialogResult true, while Close returns false.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Language.Keys;
using SollaTra.Common.Language;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Log;
using SollaTra.ColorExpert.Driver.Model;
using ColorExpertService.Parameters;
using ColorExpertService.CommClient;
using System;
using System.Linq;
using SollaTra.ColorExpert.Communication;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// AddPosSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddPosSettingWindow : Window
    {
        /// <summary>
        /// Station count passed in; 6 selects the six-position names and buttons, any other value
        /// selects the five-position ones, and InitDdata uses it to size the numbering.
        /// </summary>
        private int poscount;
        private int filloffset;
        public int FillOffset { get { return this.filloffset; } private set { this.filloffset = value; } }
        private int posaverage;
        /// <summary>
        /// Position radio buttons keyed by 1-based position, with Tag holding the same number;
        /// filled once in Loaded, and both saving and relabelling go through it, so a button
        /// missing from the XAML simply has no entry.
        /// </summary>
        private Dictionary<int, RadioButton> radiobuttondict = new Dictionary<int,RadioButton>();
        /// <summary>
        /// 1 after a click on rbLeft, 0 otherwise; InitDdata reverses the numbering when it is 1.
        /// </summary>
        private int direction;
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="poscount">机台站位总数</param>
        public AddPosSettingWindow(int poscount, int filloffset)
        {
            InitializeComponent();
            this.poscount = poscount;
            this.FillOffset = filloffset;
            // The if covers only the rbLeft line: rbLeft gets the shared handler only in the
            // six-position layout, while rbRight gets it in every layout.
            if (this.poscount == 6)
                this.rbLeft.AddHandler(RadioButton.ClickEvent, new RoutedEventHandler(Rb_Click));
            this.rbRight.AddHandler(RadioButton.ClickEvent, new RoutedEventHandler(Rb_Click));
        }
        /// <summary>
        /// 窗体加载，初始化配置页面信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addPosSettingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            PumpTypeConfig myPumpTypeConfig = DCPCache.GetDriverConfig.getPumpType();
            AdvParms myadvparm = DCPCache.GetDriverConfig.AdvParms;
            string WindowTitle = LanguageConverter.GetRegularLabelValue(LabelKeys.CEDCPSETTING_WINDOWTEXT);
            // The title is built in order: base label, machine number with '#', the three model
            // names joined by '-' when a pump type is configured, then one of two suffix labels
            // chosen by whether DCP is negative.
            WindowTitle += myadvparm.Number + "#";
            if (myPumpTypeConfig != null)
                WindowTitle += myPumpTypeConfig.greenmodelName + "-" + myPumpTypeConfig.redmodelName + "-" + myPumpTypeConfig.blackmodelName;
            if (myadvparm.DCP >= 0) 
                WindowTitle += LanguageConverter.GetRegularLabelValue(LabelKeys.POSSETTING_LITTlELT1);
            else 
                WindowTitle += LanguageConverter.GetRegularLabelValue(LabelKeys.POSSETTING_LITTlELT2);

            tb_dcpsetting.Text = WindowTitle;
            // Spacing between positions; both the preselection below and btnSave_Click scale by
            // it.
            posaverage = DCPCache.GetDriverConfig.AdvParms.DispenserPosAverage;

            string[] poslanstr = this.poscount == 6 ? new string[] { "PositionName1_6", "PositionName2_6", "PositionName3_6", "PositionName4_6", "PositionName5_6", "PositionName6_6" }
                                                    : new string[] { "PositionName1_5", "PositionName2_5", "PositionName3_5", "PositionName4_5", "PositionName5_5" };
            int index = 0;
            // Only four direction text blocks exist, so only the first four positions get a
            // direction label; the index guard in the loop skips the rest.
            TextBlock[] tbs = new TextBlock[] { this.tbFront, this.tbRight, this.tbBehind, this.tbLeft };
            this.direction = 0;
            string[] poslans = this.poscount == 6 ? new string[] { CELanguageKeys.POSITIONNAME1_6, CELanguageKeys.POSITIONNAME2_6, CELanguageKeys.POSITIONNAME3_6, 
                                                         CELanguageKeys.POSITIONNAME4_6, CELanguageKeys.POSITIONNAME5_6, CELanguageKeys.POSITIONNAME6_6 }
                                                        : new string[] { CELanguageKeys.POSITIONNAME1_5, CELanguageKeys.POSITIONNAME2_5, CELanguageKeys.POSITIONNAME3_5, 
                                                         CELanguageKeys.POSITIONNAME4_5, CELanguageKeys.POSITIONNAME5_5};
            foreach (string poslokey in poslanstr)
            {
                tb_dcpsetting.AddTransLabel(poslokey, LabelSettype.Content);
                if (index < tbs.Length)
                    tbs[index].AddTransLabel(poslans[index], LabelSettype.Content);

                // Characters 0 to 11 of each key spell "PositionName", so Substring(12, 1) is the
                // position digit: "PositionName3_6" looks up the control rb3_6.
                RadioButton radioButton = this.FindName("rb" + poslokey.Substring(12, 1) + "_" + this.poscount) as RadioButton;

                if (radioButton != null)
                {
                    // Positions are 1-based, so index 0 becomes key and Tag 1.
                    radioButton.Tag = index + 1;
                    this.radiobuttondict.Add(index + 1, radioButton);                    
                    radioButton.AddTransLabel(CELanguageKeys.S_CENTER, LabelSettype.Content);
                }
                // Each position's mask block, named key plus "Mask", is hidden when it exists.
                TextBlock myTb_Mask = this.FindName(poslokey + "Mask") as TextBlock;
                if (myTb_Mask != null)
                    myTb_Mask.Visibility = Visibility.Hidden;
                index++;
            }
            // Preselects only when the incoming offset lies within 4 of posaverage: with
            // posaverage 100, an offset of 102 gives 102 / 100 = 1 and checks position 1, an
            // offset of 98 gives 0, which has no button, and 300 is too far off to check anything.
            if (Math.Abs(this.FillOffset - posaverage) < 5)
            {
                int num = this.FillOffset / posaverage;
                if (this.radiobuttondict.ContainsKey(num))
                    this.radiobuttondict[num].IsChecked = true;
            }
            InitUserRight();
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // FillOffset keeps the value passed to the constructor.
            this.DialogResult = false;
        }

        private void rbLeft_Click(object sender, RoutedEventArgs e)
        {
            this.direction = 1;           
            InitDdata();
        }

        private void rbRight_Click(object sender, RoutedEventArgs e)
        {
            this.direction = 0; 
            InitDdata();
        }

        private void Rb_Click(object sender, RoutedEventArgs e)
        {
            // The handler is attached to the buttons themselves, so sender is rbLeft or rbRight;
            // anything other than rbLeft counts as direction 0.
            this.direction = sender == this.rbLeft ? 1 : 0; 
            InitDdata();
        }

        // 保存落位识别位置
        // The checked position becomes the fill offset, the inverse of the preselection in Loaded:
        // position 3 with posaverage 100 gives 300.
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // With no button checked, FillOffset stays as it was passed in; if several were
            // checked, the last one enumerated would win.
            foreach (KeyValuePair<int, RadioButton> pair in this.radiobuttondict)
                if (pair.Value.IsChecked == true)
                    this.FillOffset = pair.Key * posaverage;
            this.DialogResult = true;
        }
        /// <summary>
        /// 初始化用户权限
        /// </summary>
        private void InitUserRight()
        {
            // The canvas is enabled only for a logged-in user; without one it keeps its state from
            // the XAML.
            if (Container.CurrentLoginUser != null)
            {
                this.canCanvas.IsEnabled = true;
            }
        }

        /// <summary>
        /// Relabels each position button with a station number. The numbers run from poscount to
        /// 2*poscount-1 and are handed out from position poscount down to 1. With poscount 6 and
        /// direction 0, position 6 shows (6) and position 1 shows (11); direction 1 reverses the
        /// list, so position 6 shows (11) and position 1 shows (6).
        /// </summary>
        private void InitDdata()
        {
            List<int> numlist = new List<int>();
            for (int n = 0; n < this.poscount; n++)
                numlist.Add(this.poscount + n);
            if (this.direction == 1)
            {
                numlist.Reverse();
            }
            Dictionary<int, int> poslist = new Dictionary<int, int>();
            for (int i = this.poscount; i > 0; i--)
            {
                // As i counts down, numlist[poscount - i] walks the list from its start, so the
                // first number pairs with the highest position.
                poslist.Add(numlist[this.poscount - i], i);
            }
            foreach (KeyValuePair<int, int> pair in poslist)
            {
                // Positions without a button in radiobuttondict are skipped, and the label is
                // rebuilt from S_CENTER each time.
                if (this.radiobuttondict.ContainsKey(pair.Value))
                {
                    this.radiobuttondict[pair.Value].Content = LanguageConverter.GetRegularLabelValue(
                        CELanguageKeys.S_CENTER) + "(" + pair.Key.ToString() + ")";
                }
            }
        }
    }
}
