using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Driver.DriverVersion;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 手动输取重量 弹窗
    /// </summary>
    public partial class ScaleWeightPopupWindow : Window
    {
        private string inputtext = "";
        private int iMsgLen;
        private double dWeight;
        public int GrouppType { get; set; }
        /// <summary>
        /// Only this window sets the weight; callers read it after the pop-up closes.
        /// </summary>
        public double Weight { get; private set; }
        public ScaleWeightPopupWindow()
        {
            InitializeComponent();
        }

        private void PopupWindowScaleWeight_Activated(object sender, EventArgs e)
        {
            // Resizes on every activation, so the window fits the screen again after regaining
            // focus.
            FullScreenSupporter.AdjustWindowSize(sender as Window);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Weight = numReadWeight.numberBox.Text.ConvertToDouble();
            DialogResult = true;
        }

        /// <summary>
        /// The R key reads the weight only when the input so far ends with '=' (as a scale sends it). The length
        /// check lets empty input skip the index read.
        /// </summary>
        private void numReadWeight_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Serializes this check with any other code that locks this window.
            lock (this)
            {
                inputtext = numReadWeight.numberBox.Text;
                if (System.Windows.Input.Key.R == e.Key)
                {
                    if (inputtext.Length > 0 && '=' == inputtext[inputtext.Length - 1])
                    {
                        GetWeight();
                    }
                }
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>The number before the '=' is the weight, and closes the window; other input is cleared.</summary>
        private void GetWeight()
        {
            iMsgLen = inputtext.Length;
            if (double.TryParse(inputtext.Substring(0, iMsgLen - 1).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dWeight))
            {
                Weight = dWeight;
                DialogResult = true;
            }
            else
                numReadWeight.numberBox.Clear();
        }


    }//end of class
}
