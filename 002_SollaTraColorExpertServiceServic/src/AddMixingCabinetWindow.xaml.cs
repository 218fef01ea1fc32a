/*
 * Collects a name for a new mixing cabinet and checks its layer and position counts before
 * closing. A layer choice in cbLayers sets layercount. When the check box turns per-layer counts
 * on, that choice also rebuilds the grid with one blank row per layer; turning it off empties the
 * grid and makes the single count editable again. On OK the name must be non-empty and the counts
 * must give 1 to 255 positions in total, either per layer or as count times layers. Only then is
 * MixingCabinetName set and the window closed, so it stays null on any other close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using SollaTra.Common.CustomControls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// AddMixingCabinetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddMixingCabinetWindow : Window
    {
        /// <summary>
        /// True when each layer takes its own count from the grid; false when the one value in
        /// numPosCount applies to every layer.
        /// </summary>
        private bool isdifferent = false;
        private int layercount = 0;
        /// <summary>
        /// Rows of the per-layer grid. Each layer choice rebuilds them; on OK they are read back
        /// from the grid, or, in same-count mode, appended from the parsed layer text.
        /// </summary>
        private List<LayerPosInfo> layerposset = null;
        public string MixingCabinetName
        {
            get; private set;
        }
        public AddMixingCabinetWindow()
        {
            InitializeComponent();
        }
        private void AddMixingCabinet_Loaded(object sender, RoutedEventArgs e)
        {
            LblTitle.Text = LanguageMng.GetCommLanguage(LanguageKeys.Common.ADD_MIXINGCABINET);
            tbMCName.LabelText = LanguageMng.GetCommLanguage(ColorExpertService.DISPENSERCONFIG_LABEL_CABINETNAME);
            tbhead_LayerNo.Header = LanguageMng.GetCommLanguage(LanguageKeys.Common.LAYER);
            tbhead_PosCount.Header = LanguageMng.GetCommLanguage(LanguageKeys.Common.POS_COUNT);

            cbLayers.LabelText = LanguageMng.GetCommLanguage(ColorExpertService.DISPENSERCONFIG_MC_LAYERS) + LanguageMng.GetCommLanguage(LanguageKeys.Common.COLON);
            chkMCEnable.LabelText = LanguageMng.GetCommLanguage(ColorExpertService.DISPENSERCONFIG_MC_DIFFWAY);
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            GUtils.CloseWindow(this, this.btnClose);
        }

        private void cbLayers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.layercount = Convert.ToInt32(cbLayers.SelectItemValue);
            // ItemsSource is cleared before Items.Clear because WPF does not allow clearing Items
            // while an ItemsSource is bound.
            this.dgLayersPos.ItemsSource = null;
            this.dgLayersPos.Items.Clear();
            this.layerposset = new List<LayerPosInfo>();
            if (isdifferent)
            {
                // Rows are numbered 1 to layercount, so 3 layers give LayerId 1, 2 and 3. Their
                // counts start blank, and PosCount reads blank as 0 until edited.
                for (int i = 0; i < this.layercount; i++)
                {
                    this.layerposset.Add(new LayerPosInfo() { LayerId = i + 1, PosCountStr = "" });
                }
                this.dgLayersPos.ItemsSource = this.layerposset;
                this.dgLayersPos.Items.Refresh();
            }
        }

        private void chkMCEnable_Click(object sender, RoutedEventArgs e)
        {
            // A null check box value counts as unchecked. Turning per-layer counts on calls the
            // layer handler directly, so the grid matches the current layer count without a new
            // selection.
            isdifferent = (chkMCEnable.CheckBoxValue == null ? false : (bool)chkMCEnable.CheckBoxValue);
            this.numPosCount.IsCanEdit = !isdifferent;
            if (isdifferent)
            {
                cbLayers_SelectionChanged(null, null);
            }
            else
            {
                this.dgLayersPos.ItemsSource = null;
                this.dgLayersPos.Items.Clear();
            }
        }

        private void dgLayersPos_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.tbMCName.Text.Trim()))
            {
                MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_EMPTY_INPUT));
                return;
            }
            if (isdifferent)
            {
                // Rows come back from the grid sorted by LayerId. An empty grid gives an empty
                // list and a failure tip.
                this.layerposset = this.GetLayerPosSet();
                if (this.layerposset==null||this.layerposset.Count<1)
                {
                    MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_OPERATION_FAILURE));
                    return;
                }
                int posnum = 0;
                // Each layer needs 1 to 255 positions. A count of 0, which also covers blank or
                // non-numeric text, gets its own warning. The sum must then stay at most 255:
                // layers of 100, 100 and 60 give 260 and are rejected.
                for (int i = 0; i < this.layerposset.Count; i++)
                {
                    if (this.layerposset[i].PosCount == 0)
                    {
                        MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.WARNING_LAYER_CHANNELNULL));
                        return;
                    }
                    if (this.layerposset[i].PosCount < 0 || this.layerposset[i].PosCount > 255)
                    {
                        MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_INPUT_INVALID));
                        return;
                    }
                    posnum += this.layerposset[i].PosCount;
                }
                if (posnum > 255)
                {
                    MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_TOTALDISPEN_NUMBER));
                    return;
                }
            }
            else
            {
                // In same-count mode the layer numbers come from the chosen layer text, not from
                // layercount.
                int posper = Convert.ToInt32(this.numPosCount.IntNumValue);
                int posnum = 0;
                List<int> layerlist = this.GetLayers();
                if (layerlist == null || layerlist.Count < 1)
                {
                    MessageTipsWin.Show(LanguageMng.GetCommLanguage(LanguageKeys.Common.ERROR_OPERATION_FAILURE));
                    return;
                }
                else
                {
                    // IndexOf starting at i+1 finds a later copy of the same layer. For example,
                    // "1/2/1" stops at i = 0 with the repeat warning.
                    for (int i = 0; i < layerlist.Count; i++)
                    {
                        if (layerlist.IndexOf(layerlist[i],i+1)!=-1)
                        {
                            MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_REPEAT_LAYERSETTING));
                            return;
                        }
                    }
                    for (int i = 0; i < layerlist.Count; i++)
                    {
                        this.layerposset.Add(new LayerPosInfo() { LayerId = layerlist[i], PosCountStr=posper.ToString()});
                    }
                    // The total uses layercount from the layer value, not the parsed list. 3
                    // layers of 80 give 240 and pass; 3 of 90 give 270 and are rejected, and 0 per
                    // layer gives 0, which is rejected too.
                    posnum = posper * this.layercount;
                    if (posnum > 255 || posnum < 1)
                    {
                        MessageTipsWin.Show(LanguageMng.GetCommLanguage(ColorExpertService.ERROR_TOTALDISPEN_NUMBER));
                        return;
                    }
                }
            }
            this.MixingCabinetName = this.tbMCName.Text.Trim();
            this.btnClose_Click(null, null);
        }

        /// <summary>
        /// Splits the chosen layer text at '/' into numbers, so "1/2/3" gives 1, 2, 3. Empty pieces
        /// are skipped, and a piece that is not a number is logged and left out, so the list can be
        /// shorter than the text.
        /// </summary>
        private List<int> GetLayers()
        {
            List<int> layers = new List<int>();
            string layerstr = cbLayers.SelectItemText;
            string[]layersstr = layerstr.Split(new char[] { '/' }, 250);
            for(int i=0;i<layersstr.Length;i++)
            {
                if(layersstr[i].Length>0&&layersstr[i] != "/")
                {
                    try
                    {
                        layers.Add(Convert.ToInt32(layersstr[i]));
                    }
                    catch(Exception ex)
                    {
                        LogHelper.LogAppInfo("[Service.AddMixingCabinetWindow.GetLayers] ex:{0}", ex.Message);
                    }
                }
            }
            return layers;
        }
        private List<LayerPosInfo> GetLayerPosSet()
        {
            List<LayerPosInfo> layerposset = new List<LayerPosInfo>();
            if (this.dgLayersPos != null && this.dgLayersPos.Items.Count > 0)
            {
                layerposset = this.dgLayersPos.Items.Cast<LayerPosInfo>().Where(s => true).OrderBy(s => s.LayerId).ToList();
            }
            return layerposset;
        }

    }
    /// <summary>
    /// One grid row: a layer number and its position count as entered text.
    /// </summary>
    class LayerPosInfo
    {
        public int LayerId { get; set; }
        public string PosCountStr { get; set; }

        /// <summary>
        /// Parses PosCountStr. Blank, non-numeric or out-of-int-range text gives 0, which
        /// btnOK_Click reports as a layer without channels.
        /// </summary>
        public int PosCount
        {
            get
            {
                try
                {
                    int posper = Convert.ToInt32(PosCountStr);
                    return posper;
                }
                catch(Exception)
                {
                    return 0;
                }
            }
        }
    }
}
