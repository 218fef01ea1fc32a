/*
 * Dialog for editing calibration rows held as CheckData. The constructor keeps the caller's list
 * in CheckDataSet and binds the grid to field-by-field copies made by pp, so edits never touch the
 * caller's objects. Save parses and range-checks the text fields of every row and stores rounded
 * amounts and normalized speeds in the copies. It then replaces CheckDataSet with the list of
 * copies and closes with DialogResult true. Close reports false and hides the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;


using SollaTra.Common.Language;
using SollaTra.Service.Manage;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Service.Manage.LanguageResource.ResourceMg;


using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Interaction logic for EditCalibratorDatasWindow.xaml
    /// </summary>
    public partial class EditCalibratorDatasWindow : System.Windows.Window
    {

        /// <summary>
        /// Copies shown and edited in the grid; Save writes the parsed values into these objects.
        /// </summary>
        private ObservableCollection<CheckData> calibratordatas = new ObservableCollection<CheckData>();
        public System.Collections.Generic.List<CheckData> CheckDataSet { get; private set; }


        /// <summary>
        /// Each incoming item is copied before display; CheckDataSet holds the caller's original
        /// list until Save replaces it with the edited copies.
        /// </summary>
        public EditCalibratorDatasWindow(System.Collections.Generic.List<CheckData> caldatas) 
        {
            InitializeComponent();

            CheckDataSet = caldatas;
            calibratordatas = new ObservableCollection<CheckData>();
            foreach (var s in caldatas) {
                calibratordatas.Add(pp(s));
            }
            dgCalibratorDatas.CurrentCell = new DataGridCellInfo(
            dgCalibratorDatas.ItemContainerGenerator.ContainerFromIndex(0), dgCalibratorDatas.Columns[0]);
            dgCalibratorDatas.ItemsSource = calibratordatas;

        }


        

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Reports cancel; CheckDataSet still refers to the caller's list.
            this.DialogResult = false;

            this.Hide();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e) {
            foreach (var s in calibratordatas) {
                int fillingVolume;
                int upSpeed;
                int downSpeed;

                double dValue;
                
                // Rows are checked in order, and the first invalid field stops Save with a
                // message. Rows already processed keep their new values in the copies, and
                // CheckDataSet is not replaced.
                if (!double.TryParse(s.VolumeText, out dValue)) {
                    this.tb_pw1.Text = "体积 值错误!";
                    return;
                } else {
                    // Volume must lie between 10 and 80000 and is rounded to an int; for example
                    // "12.6" gives 13.
                    if (dValue >= 10 && dValue <= 80000) {
                        fillingVolume = (int)Math.Round(dValue, 0);
                    } else {
                        this.tb_pw1.Text = "体积 值错误!";
                        return;
                    }

                }
                if (!double.TryParse(s.UpSpeedText, out dValue)) {
                    this.tb_pw1.Text = "速度 值错误!";
                    return;
                } else {

                    // Up speed must lie between 100 and 29000 before CheckSpeed normalizes it.
                    if (dValue >= 100 && dValue <= 29000) {
                        upSpeed = (int)Math.Round(dValue, 0);
                    } else {
                        this.tb_pw1.Text = "速度 值错误!";
                        return;
                    }
                    upSpeed = (int)Math.Round(dValue, 0);
                    upSpeed = CheckSpeed(upSpeed);
                }
                if (!double.TryParse(s.DownSpeedText, out dValue)) {
                    this.tb_pw1.Text = "速度 值错误!";
                    return;
                } else {

                    // Down speed has no range check of its own; only CheckSpeed bounds it.
                    downSpeed = (int)Math.Round(dValue, 0);
                    downSpeed = CheckSpeed(downSpeed);
                }
                s.Amount = fillingVolume;
                s.UpSpeed = upSpeed;
                s.DownSpeed = downSpeed;
            }
            tb_pw1.Text = "";
            // The edited copies become the result only after every row has passed.
            CheckDataSet = new System.Collections.Generic.List<CheckData>(calibratordatas);
            this.DialogResult = true;

            this.Close();
        }

       


        /// <summary>
        /// Maps a speed onto the allowed steps. Above 15000 gives 29000, below 7000 gives 7000, and
        /// anything from 7000 to 15000 is rounded down to a multiple of 100. For 9050, (9050 -
        /// 15000) / 100 = -59.5 floors to -60, giving 15000 - 6000 = 9000.
        /// </summary>
        private int CheckSpeed(int sspeed) {
            if (sspeed > 15000) {
                return 29000;
            } else if (sspeed < 7000) {
                return 7000;
            }
            double add = 100.0;
            int all = (int)Math.Floor((double)(sspeed - 15000) / add);
            if (all > 80) {
                all = 80;
            }

            return (int)Math.Round(15000 + add * (all), 0);

        }

        # region  数据转换

        /// <summary>
        /// Copies each listed property of s into a new CheckData so grid edits do not touch the
        /// caller's object; a property not listed here keeps its default in the copy.
        /// </summary>
        private CheckData pp(CheckData s) {
            CheckData ss = new CheckData();
            ss.CanisterId = s.CanisterId;
            ss.Step=s.Step;

            ss.ID = s.ID;
            ss.Name = s.Name;
            ss.Amount = s.Amount;
            ss.DownSpeed = s.DownSpeed;

            ss.Enabled = s.Enabled;
            ss.FinalColor = s.FinalColor;
            ss.GunID= s.GunID;
            ss.GunPosition=s.GunPosition;

            ss.MixType = s.MixType;
            ss.MultipleAmount = s.MultipleAmount;
            ss.NeedPrimerBase = s.NeedPrimerBase;
            ss.UpSpeed = s.UpSpeed;

            ss.Volume=s.Volume;
            ss.WhiteOut = s.WhiteOut;
            ss.CommonBaseID = s.CommonBaseID;
            ss.CommonBaseName = s.CommonBaseName;

            ss.MaxAdd = s.MaxAdd;




            return ss;
        }

        #endregion





    }

}
