/*
 * A dialog for editing the colorant groups of one colour scheme, where each group holds a code, a
 * name, a density difference, an RGB colour and a list of member pastes. On load the scheme box
 * and pattern box are filled, and SetColorantGroupDataGrid rebuilds the paste pool through
 * PastesFinding and rebinds the group grid. Selecting a group fills the edit fields and member
 * list, and double-clicks move pastes between the members and the ungrouped names. Edits change
 * the window's own pastegroupset, and changedflag marks when that list must be copied back into
 * the stored scheme, which the next grid refresh and OK do, with OK also saving the group
 * document. Auto-grouping rebuilds every group from tinting strength and rounded XYZ values and
 * saves both the scheme document and the machine group document.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Media.Animation;

using SollaTra.Common.Log;
using SollaTra.Common.Language;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.ColorExpert.Driver.Config;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// ColorantGroupingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ColorantGroupingWindow : Window
    {
        #region Variable
        /// <summary>
        /// Every load and save goes through this controller: the driver with its group manager and
        /// file access, the global assigned pastes, and the machine-wide group set.
        /// </summary>
        AssignColorController assigncolorcontroller;
        List<string> allpainttypes;

        /// <summary>
        /// Pool of pastes for the current scheme, rebuilt by PastesFinding and filtered by
        /// pastecodematch; BtnSubmit_Click removes the pastes it places into a group.
        /// </summary>
        List<PasteModel> allpasteset;
        /// <summary>
        /// Pastes taken out of a group by double-click; each PastesFinding call resets it to empty,
        /// and BtnSubmit_Click picks its comparison mode from its count.
        /// </summary>
        List<PasteModel> optionalpasteset;
        /// <summary>
        /// Working list the group grid is bound to, so a grid row index is also an index into this
        /// list.
        /// </summary>
        List<PasteGroupModel> pastegroupset;
        /// <summary>
        /// Group last selected in the grid; it is null after clear or auto-group, and then
        /// BtnSubmit_Click creates a new group instead of refilling one.
        /// </summary>
        PasteGroupModel currentpastegroup;

        Style addcolorstyle;

        /// <summary>
        /// Set by each edit and consumed by SetColorantGroupDataGrid, which copies the working list
        /// into the stored scheme and then resets it.
        /// </summary>
        bool changedflag = false;
        bool addgroupflag = false;
        /// <summary>
        /// While true, the scheme and pattern change handlers keep currentscheme and pastecodematch
        /// instead of reading them back from the controls.
        /// </summary>
        bool recaptureop = false;
        /// <summary>
        /// GROUPID of the scheme whose stored groups are rewritten from pastegroupset.
        /// </summary>
        string currentscheme;
        /// <summary>
        /// Regular expression applied to colorant codes; null or empty lets every paste through.
        /// </summary>
        string pastecodematch;
        #endregion

        #region Constructor
        /// <summary>
        /// The controller is stored before InitializeComponent, because the Loaded handler and the
        /// scheme handler read it.
        /// </summary>
        public ColorantGroupingWindow(AssignColorController assigncolorcontroller)
        {
            this.assigncolorcontroller = assigncolorcontroller;
            InitializeComponent();
        }
        #endregion

        #region Event
        private void WindowColorantGrouping_Loaded(object sender, RoutedEventArgs e)
        {
            // The scheme box must have a selected value first, because SetColorantGroupDataGrid
            // reads it; -1 binds the groups with no row selected.
            SetColorSchemeSet();
            SetColorantGroupDataGrid(-1);
            addcolorstyle = (System.Windows.Style)this.FindResource("btnAddColorForGrouping");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // At least one group must exist to leave the dialog. Groups that earlier grid
            // refreshes already copied into the stored scheme stay there; only the file save done
            // by OK is skipped.
            if (pastegroupset.Count <= 0)
            {
                MessageBox.Show(TextResource.AtLeastKeepOneGroup);
                return;
            }
            DialogResult = false;
            this.Close();
        }

        private void WindowColorantGrouping_Activated(object sender, EventArgs e)
        {
        }

        private void WindowColorantGrouping_Deactivated(object sender, EventArgs e)
        {
        }

        private void dgColorantGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Fills the edit fields and lists from the newly selected row; with no row selected
            // SetColorantCodeDataGrid does nothing.
            addgroupflag = false;
            SetColorantCodeDataGrid();
        }

        private void cbColorScheme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // During auto-grouping the scheme was set in code, so the stored currentscheme is
            // kept. The copied list below holds the stored PasteGroupModel objects themselves, so
            // editing a group's fields reaches the stored groups at once, while added or removed
            // groups do not until the list is written back.
            if (!recaptureop)
                currentscheme = cbColorScheme.selectcombobox.SelectedValue.ToString();
            // The scheme's saved groups are the ones edited, in a list of their own, as the stored
            // list is rewritten from it.
            pastegroupset = new List<PasteGroupModel>(assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS.Find(s => s.GROUPID.Equals(currentscheme)).PASTEGROUPS);
            // Rebuilds the pool for the new scheme before the grid is rebound.
            PastesFinding();
            SetColorantGroupDataGrid(-1);
        }

        private void tbPasteCodeMatch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The pool already went through the previous pattern in PastesFinding, so a broader
            // pattern shows no extra pastes until the pool is rebuilt.
            if (!recaptureop)
                pastecodematch = tbPasteCodeMatch.valueTextBox.Text;
            var lists = allpasteset.Where(IsMatchedPaste).ToList();
            // The list shows names, not codes, sorted and with repeats removed;
            // dgColorants_MouseDoubleClick maps a chosen name back to the first pool paste that
            // has it.
            var pastedescription = (from s in lists orderby s.COLORANT_NAME select s.COLORANT_NAME).Distinct().ToList();
            dgColorants.ItemsSource = pastedescription;
            dgColorants.RefreshItems();
        }

        private void tbGroupCode_LostFocus(object sender, RoutedEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                changedflag = true;
                int selecteditem = dgColorantGroups.SelectedIndex;
                // Writing into the shared group object and refreshing with the same index shows
                // the new code in the grid, and because changedflag is set, the refresh also
                // copies the working list into the stored scheme.
                pastegroupset[selecteditem].GROUPCODE = tbGroupCode.valueTextBox.Text;
                SetColorantGroupDataGrid(selecteditem);
            }
        }

        private void tbGroupName_LostFocus(object sender, RoutedEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                changedflag = true;
                int selecteditem = dgColorantGroups.SelectedIndex;
                // The grid is not refreshed here, so the new name appears only after the next
                // refresh, and changedflag stays set until then.
                pastegroupset[selecteditem].GROUPNAME = tbGroupName.valueTextBox.Text;
            }
        }

        private void numGroupDensity_LostFocus(object sender, RoutedEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                changedflag = true;
                int selecteditem = dgColorantGroups.SelectedIndex;
                // An empty numeric box is stored as a density of 0.0.
                double density = numGroupDensity.valueNumeric.Value.HasValue ? numGroupDensity.valueNumeric.Value.Value : 0.0;
                pastegroupset[selecteditem].DENSITYDIFFERENCE = density;
                SetColorantGroupDataGrid(selecteditem);
            }
        }

        private void bdGroupRGB_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                // The popup opens with the group's current brush as the picker's starting colour.
                RGBPopup.IsOpen = true;
                PickerColor.mouseupcolor = bdGroupRGB.Background as SolidColorBrush;
            }
        }

        private void RGBPopup_Closed(object sender, EventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                // A colour is applied only when the picker holds a chosen rectangle, so closing
                // without a choice keeps the old colour. Its three static fields are cleared
                // afterwards so the next opening starts fresh.
                if (PickerColor.rectcolor != null)
                {
                    changedflag = true;
                    int selecteditem = dgColorantGroups.SelectedIndex;
                    pastegroupset[selecteditem].GROUPRGB = (PickerColor.rectcolor.Fill as SolidColorBrush).Color;
                    SetColorantGroupDataGrid(selecteditem);
                    PickerColor.clickedcolor = null;
                    PickerColor.mouseupcolor = null;
                    PickerColor.rectcolor = null;
                }
            }
        }

        private void lbColorantCodes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0 && lbColorantCodes.SelectedIndex >= 0)
            {
                int selecteditem = dgColorantGroups.SelectedIndex;
                string pasteitem = lbColorantCodes.SelectedItem as string;
                // A group keeps at least one colorant, so removing the last one only shows the
                // message.
                if (pastegroupset[selecteditem].FORMULADETAIL.Count <= 1)
                {
                    MessageBox.Show(TextResource.AtLeastOneColorInGroup.Replace("{Color}", tbGroupName.valueTextBox.Text));
                    return;
                }
                lbColorantCodes.Items.Remove(pasteitem);
                // The paste is looked up before RemoveAll runs, otherwise Find would no longer see
                // it; it is kept in optionalpasteset for BtnSubmit_Click.
                optionalpasteset.Add(pastegroupset[selecteditem].FORMULADETAIL.Find(s => s.COLORANT_CODE.Equals(pasteitem)));
                changedflag = true;
                pastegroupset[selecteditem].FORMULADETAIL.RemoveAll(s => s.COLORANT_CODE.Equals(pasteitem));

                // Once no group holds the removed code, its name shows again among the ungrouped
                // names.
                var lists = allpasteset.Where(IsUngroupedPaste).ToList();
                var pastedescription = (from s in lists orderby s.COLORANT_NAME select s.COLORANT_NAME).Distinct().ToList();
                dgColorants.ItemsSource = pastedescription;
                dgColorants.RefreshItems();
                SetColorantGroupDataGrid(selecteditem);
            }
        }

        private void lbColorantCodes_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            addgroupflag = false;
        }

        private void dgColorants_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0 && dgColorants.SelectedIndex >= 0)
            {
                // The list is normally bound to name strings, so the string case is the usual one
                // and resolves to the first pool paste with that name.
                PasteModel paste = dgColorants.SelectedItem as PasteModel;
                if (paste == null)
                {
                    string pasteitem = dgColorants.SelectedItem as string;
                    paste = allpasteset.Find(s => s.COLORANT_NAME.Equals(pasteitem));
                }
                if (paste == null)
                    return;
                int selecteditem = dgColorantGroups.SelectedIndex;

                // A group takes at most 30 colorants.
                if (pastegroupset[selecteditem].FORMULADETAIL.Count >= 30)
                {
                    MessageBox.Show(TextResource.TooMuchColorantInFormulaDetail.Replace("{GroupCodeName}", pastegroupset[selecteditem].GROUPCODE));
                    return;
                }
                lbColorantCodes.Items.Add(paste.COLORANT_CODE);
                optionalpasteset.RemoveAll(s => s.COLORANT_CODE.Equals(paste.COLORANT_CODE));

                changedflag = true;
                // The first member takes the group's density. Each later one gets D·n/(n+1), with
                // n the current member count; for example, a density of 30 with 2 members gives 60
                // / 3 = 20. The value is written on the paste object that the pool shares.
                if (pastegroupset[selecteditem].FORMULADETAIL.Count <= 0)
                {
                    paste.DENSITYDIFFERENCE = pastegroupset[selecteditem].DENSITYDIFFERENCE;
                }
                else
                {
                    double average = pastegroupset[selecteditem].DENSITYDIFFERENCE * pastegroupset[selecteditem].FORMULADETAIL.Count;
                    average = average / (pastegroupset[selecteditem].FORMULADETAIL.Count + 1);
                    paste.DENSITYDIFFERENCE = average;
                }
                pastegroupset[selecteditem].FORMULADETAIL.Add(paste);
                // The added paste's code now belongs to a group, so its name drops out of the
                // ungrouped list.
                var lists = allpasteset.Where(IsUngroupedPaste).ToList();
                var pastedescription = (from s in lists orderby s.COLORANT_NAME select s.COLORANT_NAME).Distinct().ToList();
                dgColorants.ItemsSource = pastedescription;
                dgColorants.RefreshItems();
                SetColorantGroupDataGrid(selecteditem);
            }
        }

        private void BtnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // The comparer counts two pastes as the same when either their codes or their names
            // match.
            PasteEqualityComparer pec = new PasteEqualityComparer();
            bool samepaste = false;
            string historycode = null;
            // With no current group, the listed codes stand for the current members.
            List<PasteModel> currentpastes = currentpastegroup != null ? currentpastegroup.FORMULADETAIL : allpasteset.Where(s => lbColorantCodes.Items.Contains(s.COLORANT_CODE)).ToList();
            // Looks for the first group whose members equal the candidate membership; with a
            // current group, only groups carrying its code are compared.
            foreach (PasteGroupModel paste in pastegroupset)
            {
                bool samematch = true;
                if (currentpastegroup != null)
                {
                    if (!paste.GROUPCODE.Equals(currentpastegroup.GROUPCODE))
                        continue;
                }
                // With no removed pastes, a group must have as many members as there are listed
                // codes before its members are compared as sets.
                if (optionalpasteset.Count == 0)
                {
                    if (paste.FORMULADETAIL.Count != lbColorantCodes.Items.Count)
                        continue;
                }

                if (optionalpasteset.Count == 0)
                {
                    if (!SollaTra.Common.Utility.CommonFunction.ListsCompare(paste.FORMULADETAIL, currentpastes, pec))
                    {
                        samematch = false;
                    }
                }
                else
                {
                    // With removed pastes, the candidate is built from the current members that
                    // are in the removed set, matched by code. Pattern-matched pool pastes whose
                    // name appears in the compared group are added, skipping names already
                    // present.
                    List<PasteModel> newpastelists = new List<PasteModel>();
                    foreach (PasteModel p in currentpastes)
                    {
                        PasteModel paste1 = optionalpasteset.Find(s => s.COLORANT_CODE.Equals(p.COLORANT_CODE));
                        if (paste1 == null)
                        {
                            continue;
                        }
                        else
                            newpastelists.Add(paste1);
                    }
                    var matchedlists = allpasteset.Where(IsMatchedPaste).ToList();
                    foreach (PasteModel p in matchedlists)
                    {
                        if (newpastelists.Exists(s => s.COLORANT_NAME.Equals(p.COLORANT_NAME)))
                            continue;
                        if (paste.FORMULADETAIL.Exists(s => s.COLORANT_NAME.Equals(p.COLORANT_NAME)))
                        {
                            newpastelists.Add(p);
                        }
                    }
                    if (paste.FORMULADETAIL.Count != newpastelists.Count)
                        continue;
                    if (!SollaTra.Common.Utility.CommonFunction.ListsCompare(paste.FORMULADETAIL, newpastelists, pec))
                        samematch = false;
                }
                // The first equal group wins, and its code is reported.
                if (samematch)
                {
                    samepaste = true;
                    historycode = paste.GROUPCODE;
                    break;
                }
            }

            // An equal group stops the submit with nothing changed; with no current group, that
            // group's row is also selected and scrolled into view.
            if (samepaste)
            {
                MessageBox.Show(TextResource.PasteGroupCodeSelectedTips.Replace("{ColorantGroupCode}", historycode));
                if (currentpastegroup == null)
                {
                    dgColorantGroups.UnselectAll();
                    dgColorantGroups.SelectedIndex = pastegroupset.FindIndex(s => s.GROUPCODE.Equals(historycode));
                    dgColorantGroups.ScrollIntoView(dgColorantGroups.SelectedItem);
                    SetColorantGroupDataGrid(dgColorantGroups.SelectedIndex);
                    return;
                }
                else
                    return;
            }
            else
            {
                // With no equal group, the code typed in the box must not already belong to any
                // group.
                foreach (PasteGroupModel paste in pastegroupset)
                {
                    if (!paste.GROUPCODE.Equals(tbGroupCode.valueTextBox.Text))
                        continue;
                    MessageBox.Show(TextResource.PasteGroupCodeChanged.Replace("{ColorantGroupCode}", paste.GROUPCODE));
                    return;
                }
            }

            addgroupflag = false;
            // An existing group is emptied and refilled below. A new group takes its code and name
            // from the boxes, keeps the model's default density and colour, and only this case
            // sets changedflag.
            if (currentpastegroup != null)
                currentpastegroup.FORMULADETAIL.Clear();
            else
            {
                currentpastegroup = new PasteGroupModel();
                currentpastegroup.GROUPCODE = tbGroupCode.valueTextBox.Text;
                currentpastegroup.GROUPNAME = tbGroupName.valueTextBox.Text;
                pastegroupset.Add(currentpastegroup);
                changedflag = true;
            }

            // Listed codes with no pool paste are skipped. Each placed paste leaves the pool, so
            // it is not offered again until PastesFinding rebuilds the pool.
            foreach (string paste in lbColorantCodes.Items)
            {
                PasteModel pasteitem = allpasteset.Find(s => s.COLORANT_CODE.Equals(paste));
                if (pasteitem == null)
                    continue;
                currentpastegroup.FORMULADETAIL.Add(pasteitem);
                allpasteset.RemoveAll(s => s.COLORANT_CODE.Equals(paste));
            }
            // The bound source is cleared first, since WPF does not allow Items to be changed
            // while ItemsSource is set.
            lbColorantCodes.ItemsSource = null;
            lbColorantCodes.Items.Clear();
            tbhead_ColorantCode.Visibility = Visibility.Collapsed;
            var lists = allpasteset.Where(IsUngroupedPaste).ToList();
            var pastedescription = (from s in lists orderby s.COLORANT_NAME select s.COLORANT_NAME).Distinct().ToList();
            dgColorants.ItemsSource = pastedescription;
            dgColorants.RefreshItems();
        }

        private void BtnAddGroup_Click(object sender, RoutedEventArgs e)
        {
            addgroupflag = true;

            // The generator is seeded from the current millisecond; Next(255) yields 0 to 254 for
            // each channel, and alpha is fully opaque.
            Random rg = new Random(DateTime.Now.Millisecond);
            PasteGroupModel groupModel = new PasteGroupModel();
            // Numbering starts at the group count plus one and moves up while that code is taken.
            // For example, with G001, G002 and G004 the candidate G004 is taken, so the new group
            // becomes G005, named Group_005.
            int autoGroupID = this.pastegroupset.Count;
            if (this.pastegroupset.Exists(s => s.GROUPCODE.Equals(string.Format("G{0:D3}", autoGroupID + 1))))
            {
                while (this.pastegroupset.Exists(s => s.GROUPCODE.Equals(string.Format("G{0:D3}", autoGroupID + 1))))
                    autoGroupID++;
            }
            groupModel.GROUPCODE = string.Format("G{0:D3}", autoGroupID + 1);
            groupModel.GROUPNAME = string.Format("Group_{0:D3}", autoGroupID + 1);
            groupModel.DENSITYDIFFERENCE = 30;
            groupModel.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };

            // The new group starts with every pool paste that no existing group holds; it is added
            // to the list only afterwards.
            var lists = this.allpasteset.Where(IsUngroupedPaste).ToList();
            foreach (PasteModel pasteitem in lists)
                groupModel.FORMULADETAIL.Add(pasteitem);

            this.pastegroupset.Add(groupModel);
            // Selects the new group, which is the last row.
            SetColorantGroupDataGrid(this.pastegroupset.Count - 1);
            // Set after the refresh, which resets the flag, so that OK writes the new group.
            changedflag = true;
            this.tbhead_ColorantCode.Visibility = Visibility.Visible;
            this.ColorantsPopup.IsOpen = false;
        }

        private void BtnDelGroup_Click(object sender, RoutedEventArgs e)
        {
            addgroupflag = false;
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                // The last remaining group cannot be deleted.
                if (pastegroupset.Count <= 1)
                {
                    MessageBox.Show(TextResource.AtLeastKeepOneGroup);
                    return;
                }
                changedflag = true;
                int selecteditem = dgColorantGroups.SelectedIndex;
                pastegroupset.RemoveAt(selecteditem);
                // Selection moves to the row that took the deleted one's place, or to the row
                // before it when the last row was removed; for example, deleting index 2 of 3
                // selects index 1.
                SetColorantGroupDataGrid(selecteditem < pastegroupset.Count ? selecteditem : selecteditem - 1);
                tbhead_ColorantCode.Visibility = Visibility.Collapsed;
            }
        }

        private void BtnClearGroup_Click(object sender, RoutedEventArgs e)
        {
            // After confirming, the current group is dropped and auto-grouping runs, which asks
            // for confirmation again on its own.
            if (MessageBox.Show(TextResource.DelectWholeColorantUserInformations, TextResource.ConfirmCaption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                currentpastegroup = null;
                this.BtnAutoGroup_Click(sender, e);
            }
        }

        private void BtnAutoGroup_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(TextResource.DelectWholeColorantUserInformations, TextResource.ConfirmCaption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                addgroupflag = false;
                changedflag = false;
                // The scheme and pattern are pushed into the controls under recaptureop, so their
                // change handlers keep these values. With the default prefix the pattern is
                // (P0.B.), in which each dot matches any one character.
                recaptureop = true;
                currentpastegroup = null;
                currentscheme = assigncolorcontroller.GlobalDriver.PasteGroupManager.GROUPID;
                pastecodematch = "(" + ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantCodePrefixBScheme", "P0.B") + ".)";
                cbColorScheme.selectcombobox.SelectedValue = currentscheme;
                tbPasteCodeMatch.valueTextBox.Text = pastecodematch;
                recaptureop = false;
                // With no working list, IsUngroupedPaste treats every pool paste as ungrouped
                // until AutoGrouping assigns the new list.
                pastegroupset = null;
                GC.Collect();
                AutoGrouping();
                // The flag makes the refresh copy the new groups into the stored scheme before the
                // scheme document is saved.
                changedflag = true;
                SetColorantGroupDataGrid(-1);
                assigncolorcontroller.GlobalDriver.CommunicationManager.SavePasteGroupDocument(assigncolorcontroller.GlobalDriver.PasteGroupManager, ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantGroupXMLName", "ColorantGroup") + ".xml");
                // The new groups are added to the machine-wide set, the whole set is saved under
                // the machine group file name, and the set is then reloaded from the saved
                // document's list.
                assigncolorcontroller.GlobalMachinePasteGroupSet.AddRange(pastegroupset);
                PasteGroupDocument document = new PasteGroupDocument();
                document.PASTEGROUPMANAGERS.AddRange(assigncolorcontroller.GlobalMachinePasteGroupSet);
                assigncolorcontroller.GlobalDriver.CommunicationManager.SavePasteGroupDocument(document, ConfigurationManager.GetParameterString("CommonParamDictionary", "MachineColorantGroupXMLName", "MachineColorantGroup") + ".xml");
                assigncolorcontroller.GlobalMachinePasteGroupSet.Clear();
                assigncolorcontroller.GlobalMachinePasteGroupSet.AddRange(document.PASTEGROUPMANAGERS);
                MessageBox.Show(TextResource.AutoGroupFinish);
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (pastegroupset.Count <= 0)
            {
                MessageBox.Show(TextResource.AtLeastKeepOneGroup);
                return;
            }
            // Without changes nothing is copied or saved, and the dialog simply closes with true.
            if (changedflag)
            {
                // Only the first stored scheme whose GROUPID matches is replaced. Each group is
                // copied into a new object, but the member pastes themselves are shared.
                foreach (PasteGroupModel paste in assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS)
                    if (paste.GROUPID.Equals(currentscheme))
                    {
                        paste.PASTEGROUPS.Clear();
                        foreach (PasteGroupModel paste1 in pastegroupset)
                        {
                            PasteGroupModel paste2 = new PasteGroupModel();
                            paste2.DENSITYDIFFERENCE = paste1.DENSITYDIFFERENCE;
                            paste2.FORMULADETAIL.AddRange(paste1.FORMULADETAIL);
                            paste2.GROUPCODE = paste1.GROUPCODE;
                            paste2.GROUPNAME = paste1.GROUPNAME;
                            paste2.GROUPRGB = paste1.GROUPRGB;
                            paste.PASTEGROUPS.Add(paste2);
                        }
                        break;
                    }
                assigncolorcontroller.GlobalDriver.CommunicationManager.SavePasteGroupDocument(assigncolorcontroller.GlobalDriver.PasteGroupManager, ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantGroupXMLName", "ColorantGroup") + ".xml");
            }
            DialogResult = true;
            this.Close();
        }
        #endregion

        #region Function
        /// <summary>
        /// Pending edits are written back while currentscheme still names the scheme that was
        /// edited; only then is currentscheme read again from the combo box. The pool is then
        /// rebuilt, which also empties optionalpasteset, and the grid is unbound and cleared. The
        /// rebinding and selection run through DispatcherUtil.ExecuteMethod, and an index of -1
        /// leaves no row selected and skips scrolling.
        /// </summary>
        private void SetColorantGroupDataGrid(int index)
        {
            if (changedflag)
            {
                foreach (PasteGroupModel paste in assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS)
                    if (paste.GROUPID.Equals(currentscheme))
                    {
                        paste.PASTEGROUPS.Clear();
                        foreach (PasteGroupModel paste1 in pastegroupset)
                        {
                            PasteGroupModel paste2 = new PasteGroupModel();
                            paste2.DENSITYDIFFERENCE = paste1.DENSITYDIFFERENCE;
                            paste2.FORMULADETAIL.AddRange(paste1.FORMULADETAIL);
                            paste2.GROUPCODE = paste1.GROUPCODE;
                            paste2.GROUPNAME = paste1.GROUPNAME;
                            paste2.GROUPRGB = paste1.GROUPRGB;
                            paste.PASTEGROUPS.Add(paste2);
                        }
                        break;
                    }
            }

            changedflag = false;
            currentscheme = cbColorScheme.selectcombobox.SelectedValue.ToString();
            PastesFinding();

            this.dgColorantGroups.ItemsSource = null;
            this.dgColorantGroups.Items.Clear();
            this.dgColorantGroups.Items.Refresh();
            DispatcherUtil.ExecuteMethod(() =>
            {
                this.dgColorantGroups.ItemsSource = this.pastegroupset;
                this.dgColorantGroups.UnselectAll();
                this.dgColorantGroups.SelectedIndex = index;
                if (index >= 0)
                    this.dgColorantGroups.ScrollIntoView(this.dgColorantGroups.SelectedItem);
            });
        }

        void SetColorSchemeSet()
        {
            // Each stored scheme becomes one entry, shown by its name and valued by its GROUPID.
            List<ParamSet> schemes = new List<ParamSet>(assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS.Count);
            foreach (PasteGroupModel paste in assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS)
                schemes.Add(new ParamSet() { ParamDescription = paste.GROUPNAME, ParamValue = paste.GROUPID, ParamValidation = true });
            cbColorScheme.ParamSource = schemes;
            // The default pattern is the box's parameter value; the text it shows is the scheme's
            // description pattern, set below.
            tbPasteCodeMatch.ParamValue = "(AA.B.)";

            // The default scheme is the one whose GROUPID equals the configured default ID,
            // ignoring case. Otherwise the driver's current GROUPID is used. The pattern shown is
            // "(" + description + ".B)", so a description of XY gives (XY.B).
            var ss = assigncolorcontroller.GlobalDriver.PasteGroupManager.PASTEGROUPS.FirstOrDefault(s => s.GROUPID.Equals(ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantDefaultGroupID", "DefaultColorantGroupID"), StringComparison.OrdinalIgnoreCase));
            if (ss != null)
            {
                cbColorScheme.selectcombobox.SelectedValue = ss.GROUPID;
                tbPasteCodeMatch.valueTextBox.Text = string.Format("({0}.B)", ss.COLORANTDESCRIPTION);
            }
            else
            {
                cbColorScheme.selectcombobox.SelectedValue = assigncolorcontroller.GlobalDriver.PasteGroupManager.GROUPID;
                tbPasteCodeMatch.valueTextBox.Text = string.Format("({0}.B)", assigncolorcontroller.GlobalDriver.PasteGroupManager.COLORANTDESCRIPTION);
            }
        }

        void SetColorantCodeDataGrid()
        {
            if (dgColorantGroups.SelectedIndex >= 0)
            {
                int selectindex = dgColorantGroups.SelectedIndex;
                // The selected row becomes the current group used by BtnSubmit_Click, and its
                // fields fill the edit boxes.
                currentpastegroup = pastegroupset[selectindex];
                tbGroupCode.valueTextBox.Text = currentpastegroup.GROUPCODE;
                tbGroupName.valueTextBox.Text = currentpastegroup.GROUPNAME;
                numGroupDensity.valueNumeric.Value = currentpastegroup.DENSITYDIFFERENCE;
                bdGroupRGB.Background = new SolidColorBrush(currentpastegroup.GROUPRGB);
                // Both lists are made into concrete lists before the possible PastesFinding call,
                // so a pool rebuild for an empty group does not change the names shown here; it
                // does empty optionalpasteset.
                var lists = allpasteset.Where(IsUngroupedPaste).ToList();
                var currentcodes = from item in currentpastegroup.FORMULADETAIL select item.COLORANT_CODE;
                var pastedescription = (from s in lists orderby s.COLORANT_NAME select s.COLORANT_NAME).Distinct().ToList();
                if (currentpastegroup.FORMULADETAIL.Count <= 0)
                    PastesFinding();
                lbColorantCodes.ItemsSource = null;
                lbColorantCodes.Items.Clear();
                // The code query is evaluated lazily here, over the group's current members.
                foreach (string code in currentcodes)
                    lbColorantCodes.Items.Add(code);
                // Empty names are left out of the ungrouped list.
                var lists1 = pastedescription.Where(s => !string.IsNullOrEmpty(s)).ToList();
                dgColorants.ItemsSource = lists1;
                dgColorants.RefreshItems();
            }
        }

        void PastesFinding()
        {
            PasteEqualityComparer pec = new PasteEqualityComparer();
            // The product detail file is located through the driver and the configured file name,
            // and GetConcolorFormula gives the current scheme's formula pastes.
            string loadpath = ConfigurationManager.GetFilePathByDriver(assigncolorcontroller.GlobalDriver, ConfigurationManager.GetParameterString("CommonParamDictionary", "DetailXMLName", "FiProduct") + ".xml");
            ProductDetailDocument pasteSystemDocument = assigncolorcontroller.GlobalDriver.CommunicationManager.LoadProductDetailManager(loadpath);
            List<PasteModel> onlinepastes = assigncolorcontroller.GlobalDriver.ProductDetailUtil.GetConcolorFormula(pasteSystemDocument.DETAIL, currentscheme);
            List<PasteModel> pastelists = new List<PasteModel>(assigncolorcontroller.GlobalAssignPastes.Count);
            // The global assigned pastes are copied field by field, so setting codes below changes
            // only the copies, never the global list.
            foreach (PasteModel item in assigncolorcontroller.GlobalAssignPastes)
            {
                PasteModel pasteitem = new PasteModel()
                {
                    COLORANT_CODE = item.COLORANT_CODE,
                    COLORANT_NAME = item.COLORANT_NAME,
                    COLORANT_TYPEID = item.COLORANT_TYPEID,
                    COLORANT_VOLUME = item.COLORANT_VOLUME,
                    ADDRGBSTRING = item.ADDRGBSTRING
                };
                pastelists.Add(pasteitem);
            }
            // Each formula paste writes its code onto the first copy with the same type ID; copies
            // with no matching formula paste keep their assigned code.
            foreach (PasteModel item in onlinepastes)
            {
                PasteModel pasteitem = pastelists.Find(s => s.COLORANT_TYPEID.Equals(item.COLORANT_TYPEID));
                if (pasteitem == null)
                    continue;
                pasteitem.COLORANT_CODE = item.COLORANT_CODE;
            }
            // Only pastes with both a code and a name are kept. Duplicates by the comparer are
            // then removed, keeping the first, and the pattern filter runs when one is set.
            var lists = pastelists.Where(IsValidPaste).ToList();
            allpasteset = lists.Distinct(pec).ToList();
            if (!string.IsNullOrEmpty(pastecodematch))
            {
                var lists1 = allpasteset.Where(IsMatchedPaste).ToList();
                allpasteset = lists1.Distinct(pec).ToList();
            }
            optionalpasteset = new List<PasteModel>();
        }

        private bool IsValidPaste(PasteModel s)
        {
            return !string.IsNullOrEmpty(s.COLORANT_CODE) && !string.IsNullOrEmpty(s.COLORANT_NAME);
        }

        /// <summary>
        /// An empty pattern matches every paste, and a paste without a code never matches. The
        /// match is unanchored, so it can hit anywhere in the code. An invalid expression counts as
        /// no match, so a half-typed pattern gives an empty list instead of an exception.
        /// </summary>
        private bool IsMatchedPaste(PasteModel s)
        {
            if (string.IsNullOrEmpty(pastecodematch))
                return true;
            if (string.IsNullOrEmpty(s.COLORANT_CODE))
                return false;
            try
            {
                return Regex.IsMatch(s.COLORANT_CODE, pastecodematch);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// A paste counts as ungrouped when no working group holds a member with the same code. A
        /// null working list makes every paste ungrouped.
        /// </summary>
        private bool IsUngroupedPaste(PasteModel s)
        {
            if (pastegroupset == null)
                return true;
            return !pastegroupset.Exists(g => g.FORMULADETAIL.Exists(p => p.COLORANT_CODE == s.COLORANT_CODE));
        }

        /// <summary>
        /// Rebuilds pastegroupset from the pool. The pastes are first grouped by the code character
        /// at TintingStrengthIndex, giving one group per distinct character named after its first
        /// member. Formula pastes are then grouped by X, Y and Z rounded to two places. The result
        /// is sorted by name and numbered G001 upward. Which of the two branches runs depends on
        /// whether the first detail's colorant description is one of the three listed ones.
        /// </summary>
        void AutoGrouping()
        {
            Random rg = new Random(DateTime.Now.Millisecond);
            string loadpath = ConfigurationManager.GetFilePathByDriver(assigncolorcontroller.GlobalDriver, ConfigurationManager.GetParameterString("CommonParamDictionary", "DetailXMLName", "FiProduct") + ".xml");
            ProductDetailDocument pasteSystemDocument = assigncolorcontroller.GlobalDriver.CommunicationManager.LoadProductDetailManager(loadpath);
            List<PasteModel> onlinepastes = assigncolorcontroller.GlobalDriver.ProductDetailUtil.GetConcolorFormula(pasteSystemDocument.DETAIL, currentscheme);
            if (new List<string> { "PC12 UVMC Ⅱ", "PC13X USER RGB", "PC16XM" }.Contains(pasteSystemDocument.DETAIL[0].COLORANTDESCRIPTION))
            {
                // This branch sets the driver's group ID, marks the tinting groups as default,
                // adds two-member groups for some pastes, and ends with one empty group.
                assigncolorcontroller.GlobalDriver.PasteGroupManager.GROUPID = "AA";
                List<PasteModel> codes = this.assigncolorcontroller.GlobalDriver.PasteUtil.OrderByTintingStrength(this.allpasteset);
                List<List<PasteModel>> pastes = codes.Select(item => new List<PasteModel>
                {
                    item
                }).ToList();
                IEnumerable<IGrouping<string, PasteModel>> tintings = from p in this.allpasteset
                    group p by p.COLORANT_CODE[this.assigncolorcontroller.GlobalDriver.PasteUtil.TintingStrengthIndex].ToString();
                List<PasteGroupModel> pastegrouplist = new List<PasteGroupModel>(tintings.Count<IGrouping<string, PasteModel>>());
                foreach (IGrouping<string, PasteModel> tintinggroup in tintings)
                {
                    PasteGroupModel group = new PasteGroupModel();
                    group.DENSITYDIFFERENCE = 30;
                    group.FORMULADETAIL.AddRange(tintinggroup);
                    group.GROUPNAME = tintinggroup.First<PasteModel>().COLORANT_NAME;
                    group.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                    group.IS_DEFAULTGROUP = true;
                    pastegrouplist.Add(group);
                }
                List<PasteModel> formulapastes = new List<PasteModel>(onlinepastes.Count);
                foreach (PasteModel paste in onlinepastes)
                {
                    // A formula paste matched by type ID in the pool takes the formula's code and
                    // joins formulapastes. Otherwise a removed paste, or a blank one, stands in
                    // and is never added.
                    PasteModel formula = this.allpasteset.Find(s => s.COLORANT_TYPEID.Equals(paste.COLORANT_TYPEID));
                    if (formula == null)
                    {
                        if (this.optionalpasteset != null && this.optionalpasteset.Count > 0)
                            formula = this.optionalpasteset.Find(item => item.COLORANT_TYPEID.Equals(paste.COLORANT_TYPEID));
                        if (formula == null)
                            formula = new PasteModel();
                    }
                    else
                    {
                        formula.COLORANT_CODE = paste.COLORANT_CODE;
                        formulapastes.Add(formula);
                    }
                    formula.COLORANT_CODE = paste.COLORANT_CODE;
                    // SIMILAR keeps a running minimum of the XYZ differences between each
                    // collected paste and every formula paste seen so far.
                    foreach (PasteModel pasteitem in formulapastes)
                    {
                        double similar = pasteitem.XYZDifference(paste);
                        if (pasteitem.SIMILAR > similar)
                            pasteitem.SIMILAR = similar;
                    }

                    if (this.assigncolorcontroller.GlobalDriver.PasteUtil.isUverPaste(formula))
                    {
                        PasteModel autoUversource = null;
                        // For one description no source paste is used. For descriptions outside
                        // the list a source is taken from the first original colorant. For the
                        // remaining two, the source code is built from GetUVSource's result for
                        // the paste. A source that is found forms a two-member group with the
                        // paste.
                        if (pasteSystemDocument.DETAIL[0].COLORANTDESCRIPTION == "PC13X USER RGB")
                        {
                            autoUversource = null;
                        }
                        else if (pasteSystemDocument.DETAIL[0].COLORANTDESCRIPTION != "PC12 UVMC Ⅱ" && pasteSystemDocument.DETAIL[0].COLORANTDESCRIPTION != "PC16XM")
                        {
                            autoUversource = (from m in assigncolorcontroller.GlobalDriver.PasteUtil.GetOrigingColorants(pasteSystemDocument.DETAIL[0].COLORANTDESCRIPTION)
                                              select assigncolorcontroller.GlobalDriver.PasteUtil.FilterCurrentPaste(m.Key)).FirstOrDefault<PasteModel>();
                        }
                        else
                        {
                            string pasteCode = ((char)(15 + assigncolorcontroller.GlobalDriver.PasteUtil.GetUVSource(formula) + 65)).ToString() + assigncolorcontroller.GlobalDriver.PasteUtil.GetUVSource(formula);
                            autoUversource = assigncolorcontroller.GlobalDriver.PasteUtil.FilterCurrentPaste(pasteCode);

                        }
                        if (autoUversource != null)
                        {
                            PasteGroupModel group = new PasteGroupModel();
                            group.DENSITYDIFFERENCE = 30;
                            group.FORMULADETAIL.Add(autoUversource);
                            group.FORMULADETAIL.Add(formula);
                            group.GROUPNAME = autoUversource.COLORANT_NAME + " " + formula.COLORANT_NAME;
                            group.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                            group.IS_DEFAULTGROUP = false;
                            pastegrouplist.Add(group);
                        }
                    }
                }
                if (formulapastes.Count > 0)
                {
                    // Pastes whose X, Y and Z each round to the same two decimals share a group;
                    // for example, X values of 0.123 and 0.118 both round to 0.12.
                    var formules = from f in formulapastes
                                   group f by new
                                   {
                                       x = Math.Round(f.X, 2),
                                       y = Math.Round(f.Y, 2),
                                       z = Math.Round(f.Z, 2)
                                   } into f
                                   select f;
                    foreach (var formule in formules)
                    {
                        List<PasteModel> pastelist = new List<PasteModel>(2);
                        string groupname = null;
                        foreach (PasteModel f in formule)
                        {
                            // Members come from the one-paste lists built from
                            // OrderByTintingStrength, matched by type ID and given the formula's
                            // code. The group is named after the first bucket paste that found a
                            // match, and the name stays null if none did.
                            List<PasteModel> paste = pastes.Find(item => item.First().COLORANT_TYPEID.Equals(f.COLORANT_TYPEID));
                            if (paste == null)
                                continue;
                            paste.First().COLORANT_CODE = f.COLORANT_CODE;
                            if (string.IsNullOrEmpty(groupname))
                                groupname = f.COLORANT_NAME;
                            pastelist.Add(paste.First());
                        }
                        PasteGroupModel group = new PasteGroupModel();
                        group.DENSITYDIFFERENCE = 30;
                        group.FORMULADETAIL.AddRange(pastelist);
                        group.GROUPNAME = groupname;
                        group.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                        group.IS_DEFAULTGROUP = false;
                        pastegrouplist.Add(group);
                    }
                }

                PasteGroupModel emptygroup = new PasteGroupModel();
                emptygroup.DENSITYDIFFERENCE = 30;
                emptygroup.GROUPNAME = TextResource.NewGroupName;
                emptygroup.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                emptygroup.IS_DEFAULTGROUP = false;
                pastegrouplist.Add(emptygroup);
                // Codes follow the sorted name order, with at least three digits (G001, G002, and
                // so on). A group whose first member's name ends in .B is renamed to its code plus
                // that name with every .B removed; for example, G004 with XY.B becomes "G004 XY".
                this.pastegroupset = (from p in pastegrouplist
                                      orderby p.GROUPNAME
                                      select p).ToList();
                for (int m = 0; m < this.pastegroupset.Count; m++)
                {
                    this.pastegroupset[m].GROUPCODE = string.Format("G{0:D3}", m + 1);
                    if (this.pastegroupset[m].FORMULADETAIL.Count <= 0)
                        continue;
                    if (this.pastegroupset[m].FORMULADETAIL[0].COLORANT_NAME.EndsWith(".B"))
                        this.pastegroupset[m].GROUPNAME = this.pastegroupset[m].GROUPCODE + " " + this.pastegroupset[m].FORMULADETAIL[0].COLORANT_NAME.Replace(".B", string.Empty);
                }
            }
            else
            {
                // Same steps as the branch above, without the default marks, the two-member
                // groups, the empty group or the renaming.
                List<PasteModel> codes = this.assigncolorcontroller.GlobalDriver.PasteUtil.OrderByTintingStrength(this.allpasteset);
                List<List<PasteModel>> pastes = codes.Select(item => new List<PasteModel>
                {
                    item
                }).ToList();
                IEnumerable<IGrouping<string, PasteModel>> tintings = from p in this.allpasteset
                    group p by p.COLORANT_CODE[this.assigncolorcontroller.GlobalDriver.PasteUtil.TintingStrengthIndex].ToString();
                List<PasteGroupModel> pastegrouplist = new List<PasteGroupModel>(tintings.Count<IGrouping<string, PasteModel>>());
                foreach (IGrouping<string, PasteModel> tintinggroup in tintings)
                {
                    PasteGroupModel group = new PasteGroupModel();
                    group.DENSITYDIFFERENCE = 30;
                    group.FORMULADETAIL.AddRange(tintinggroup);
                    group.GROUPNAME = tintinggroup.First<PasteModel>().COLORANT_NAME;
                    group.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                    pastegrouplist.Add(group);
                }
                List<PasteModel> formulapastes = new List<PasteModel>(onlinepastes.Count);
                foreach (PasteModel paste in onlinepastes)
                {
                    PasteModel formula = this.allpasteset.Find(s => s.COLORANT_TYPEID.Equals(paste.COLORANT_TYPEID));
                    if (formula == null)
                    {
                        if (this.optionalpasteset != null && this.optionalpasteset.Count > 0)
                            formula = this.optionalpasteset.Find(item => item.COLORANT_TYPEID.Equals(paste.COLORANT_TYPEID));
                        if (formula == null)
                            formula = new PasteModel();
                    }
                    else
                    {
                        formula.COLORANT_CODE = paste.COLORANT_CODE;
                        formulapastes.Add(formula);
                    }

                    foreach (PasteModel pasteitem in formulapastes)
                    {
                        double similar = pasteitem.XYZDifference(paste);
                        if (pasteitem.SIMILAR > similar)
                            pasteitem.SIMILAR = similar;
                    }
                }
                if (formulapastes.Count > 0)
                {
                    var formules = from f in formulapastes
                                   group f by new
                                   {
                                       x = Math.Round(f.X, 2),
                                       y = Math.Round(f.Y, 2),
                                       z = Math.Round(f.Z, 2)
                                   } into f
                                   select f;
                    foreach (var formule in formules)
                    {
                        List<PasteModel> pastelist = new List<PasteModel>(2);
                        string groupname = null;
                        foreach (PasteModel f in formule)
                        {
                            List<PasteModel> paste = pastes.Find(item => item.First().COLORANT_TYPEID.Equals(f.COLORANT_TYPEID));
                            if (paste == null)
                                continue;
                            paste.First().COLORANT_CODE = f.COLORANT_CODE;
                            if (string.IsNullOrEmpty(groupname))
                                groupname = f.COLORANT_NAME;
                            pastelist.Add(paste.First());
                        }
                        PasteGroupModel group = new PasteGroupModel();
                        group.DENSITYDIFFERENCE = 30;
                        group.FORMULADETAIL.AddRange(pastelist);
                        group.GROUPNAME = groupname;
                        group.GROUPRGB = new Color() { R = (byte)rg.Next(255), G = (byte)rg.Next(255), B = (byte)rg.Next(255), A = 255 };
                        pastegrouplist.Add(group);
                    }
                }

                // The groups are sorted by name, then numbered G001 upward in that order.
                this.pastegroupset = (from p in pastegrouplist
                                      orderby p.GROUPNAME
                                      select p).ToList();
                for (int m = 0; m < this.pastegroupset.Count; m++)
                {
                    this.pastegroupset[m].GROUPCODE = string.Format("G{0:D3}", m + 1);
                }
            }

        }
        #endregion
    }

    /// <summary>
    /// Compares pastes by code or by name for Distinct and for CommonFunction.ListsCompare; Equals
    /// needs both fields to be non-null.
    /// </summary>
    class PasteEqualityComparer : IEqualityComparer<PasteModel>
    {
        public bool Equals(PasteModel x, PasteModel y)
        {
            return x.COLORANT_CODE.Equals(y.COLORANT_CODE) || x.COLORANT_NAME.Equals(y.COLORANT_NAME);
        }

        public int GetHashCode(PasteModel obj)
        {
            // The int addition wraps on overflow in the default unchecked context.
            return (int)(obj.COLORANT_CODE.GetHashCode() + obj.COLORANT_NAME.GetHashCode());
        }
    }
}
