/*
 * Edits pump type settings per dispenser. Choosing a dispenser lists its pump types, choosing a
 * type lists its pump models, and choosing a model fills the step-speed and correction-scheme
 * grids. The selected type and model are kept in fields, and the model is also handed to
 * PumpTypeConfigController, whose add and delete calls the buttons use. Step speeds and schemes
 * come from popup windows, and new rows are scrolled into view and focused. SaveConfig writes each
 * dispenser's parameters to its own path.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using SollaTra.Common.Utility;


namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// PumpTypeConfiguration.xaml 的交互逻辑
    /// </summary>
    public partial class PumpTypeConfiguration : UserControl
    {
        /// <summary>
        /// Built in each Loaded; it holds the dispenser list and the selected model.
        /// </summary>
        PumpTypeConfigController pumptypeconfigcontroller;
        /// <summary>
        /// Set only by a non-null selection in dgPumpType and passed to the popups.
        /// </summary>
        PumpTypeConfig selpumptype;
        PumpModel selpumpmodel;

        public PumpTypeConfiguration()
        {
            InitializeComponent();
        }

        public bool SaveConfig()
        {
            // Writes every dispenser with DriverPathHelper.WriteIndex to the path stored on it;
            // the result is always true.
            pumptypeconfigcontroller.DispenserParams.ToList().ForEach(p => DriverPathHelper.WriteIndex(p.Path, p));
            return true;
        }

        public bool ConfirmExit()
        {
            // Always allows leaving.
            return true;
        }

        private void ucPumpType_Loaded(object sender, RoutedEventArgs e)
        {
            // Rights are applied before loading, so the panels are set even if loading fails.
            InitUserRight();

            pumptypeconfigcontroller = new PumpTypeConfigController();
            var a = pumptypeconfigcontroller.InitPumpTypeParam();
            // On a failed init, the error text is shown and the lists stay unbound.
            if (!a)
            {
                MessageBoxX.Show(LanguageHelper.helper.Get(SystemExceptionMessage.SystemReadError));
                return;
            }
            this.RootGrid.IsEnabled = true;

            this.cbDispenserCode.comBox.ItemsSource = pumptypeconfigcontroller.DispenserParams;
            // Index 0 raises cbDispenserCode_SelectionChanged, which binds the first dispenser's
            // pump types; an empty list gives -1 and a disabled panel.
            this.cbDispenserCode.comBox.SelectedIndex = 0;
            // btnAddScheme_Click casts ItemsSource to ObservableCollection, so this empty
            // collection keeps that cast valid before any model is chosen.
            this.dgCalSchemes.ItemsSource = new ObservableCollection<CorrectionScheme>();
        }

        private void ucPumpType_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void cbDispenserCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbDispenserCode.comBox.SelectedIndex < 0)
            {
                this.RootGrid.IsEnabled = false;
                return;
            }
            else
            {
                this.RootGrid.IsEnabled = true;
            }

            int num = this.cbDispenserCode.comBox.SelectedIndex;

            this.dgPumpType.ItemsSource = pumptypeconfigcontroller.DispenserParams[num].PumpTypeConfigs;
            // With no type selected, the model, speed and scheme grids keep their earlier content
            // until a type is picked.
            this.dgPumpType.SelectedIndex = -1;
        }

        private void dgPumpType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PumpTypeConfig t = (PumpTypeConfig)this.dgPumpType.SelectedItem;
            if (t == null)
            {
                return;
            }

            selpumptype = t;
            this.tbPumpType.txtboxtext.Text = t.TypeName;
            this.dgPumpModels.ItemsSource = t.PumpModels;
            // Selecting the first model fills the speed and scheme grids through
            // dgPumpModels_SelectionChanged.
            this.dgPumpModels.SelectedIndex = 0;
        }

        private void dgPumpModels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PumpModel pumpmodel = (PumpModel)this.dgPumpModels.SelectedItem;
            if (pumpmodel == null)
            {
                return;
            }
            // The model is kept both here, for btnAddStepSpeed_Click, and in the controller.
            pumptypeconfigcontroller.SelPumpModel = selpumpmodel = pumpmodel;
            this.dgStepSpeed.ItemsSource = pumpmodel.Speed;
            this.dgStepSpeed.SelectedIndex = -1;

            this.dgCalSchemes.ItemsSource = pumpmodel.CorrectionScheme;
            this.dgCalSchemes.SelectedIndex = -1;

            // The delete buttons stay enabled from the first model selection on.
            this.btnDelStepSpeed.IsEnabled = this.btnDelScheme.IsEnabled = true;
        }

        private void btnAddStepSpeed_Click(object sender, RoutedEventArgs e)
        {
            // OK gives the step and speeds typed in the popup, and the new row takes them; Close gives none.
            StepSpeedPopupWindow popupwindow = new StepSpeedPopupWindow(this.dgPumpModels.SelectedIndex, selpumptype);
            popupwindow.Owner = Window.GetWindow(this);
            popupwindow.ShowDialog();
            if (popupwindow.StepSpeed == null)
                return;
            // AddStepSpeed gives the index of the new row, and the model's Speed entry at that
            // index is then replaced by the popup's value.
            int i = pumptypeconfigcontroller.AddStepSpeed();
            selpumpmodel.Speed[i] = popupwindow.StepSpeed;
            this.dgStepSpeed.SelectedValue = null;
            // Scrolling first lets the grid create the row, so ContainerFromIndex can return it;
            // the row's first cell then gets focus.
            this.dgStepSpeed.ScrollIntoView(dgStepSpeed.Items[i]);
            DataGridRow row = (DataGridRow)dgStepSpeed.ItemContainerGenerator.ContainerFromIndex(i);
            DataGridCell originCell = dgStepSpeed.MyGetCellByColumnIndex(row, 0);
            if (originCell != null)
            {
                originCell.Focus();
            }
        }
        private void btnDelStepSpeed_Click(object sender, RoutedEventArgs e)
        {
            pumptypeconfigcontroller.DelStepSpeed();
        }

        private void btnAddScheme_Click(object sender, RoutedEventArgs e)
        {
            CalibratorSchemePopupWindow popupwindow = new CalibratorSchemePopupWindow(selpumptype, null, false, false);
            ObservableCollection<CorrectionScheme> ss = (ObservableCollection<CorrectionScheme>)dgCalSchemes.ItemsSource;
            // Existing names are passed in; the popup does not check them.
            popupwindow.SchemeNames = ss.Select(p => p.SchemeName).ToList();
            popupwindow.Owner = Window.GetWindow(this);
            popupwindow.ShowDialog();
            if (!popupwindow.IsConfirm)
            {
                return;
            }
            // As with step speeds, the returned index locates the new scheme's row to scroll to
            // and focus.
            int i = pumptypeconfigcontroller.AddCorrectionScheme(popupwindow.CorrectionScheme);
            dgCalSchemes.SelectedValue = null;
            dgCalSchemes.ScrollIntoView(dgCalSchemes.Items[i]);
            DataGridRow row = (DataGridRow)dgCalSchemes.ItemContainerGenerator.ContainerFromIndex(i);
            DataGridCell originCell = dgCalSchemes.MyGetCellByColumnIndex(row, 0);
            if (originCell != null)
            {
                originCell.Focus();
            }
        }
        private void btnDelScheme_Click(object sender, RoutedEventArgs e)
        {
            pumptypeconfigcontroller.DelCorrectionScheme();
        }

        private void dgCalSchemes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CalibratorSchemePopupWindow popupwindow = new CalibratorSchemePopupWindow(selpumptype, null, false, true);
            // Null when the double click was not on a cell; the popup is then never shown.
            CorrectionScheme s = GetCorrectionScheme(e, dgCalSchemes);
            if (s == null)
            {
                return;
            }

            // Only the scheme's own name is left out.
            List<CorrectionScheme> q = ((ObservableCollection<CorrectionScheme>)dgCalSchemes.ItemsSource).Where(p => p.SchemeName != s.SchemeName).ToList();

            popupwindow.CorrectionScheme = s;
            popupwindow.SchemeNames = q.Select(p => p.SchemeName).ToList();
            popupwindow.Owner = Window.GetWindow(this);
            popupwindow.ShowDialog();
        }

        private void InitUserRight()
        {
            // Without the right, step speeds and schemes are only shown.
            sp1.IsEnabled = UserRightControl.Equals(sp1.IsEnabled);
            sp2.IsEnabled = UserRightControl.Equals(sp2.IsEnabled);
            // Without the right, the cells of dgStepSpeed cannot be edited.
            dgStepSpeed.IsReadOnly = !UserRightControl.Equals(true);
        }

        /// <summary>
        /// Returns the selected scheme only when a row is selected and the point under the mouse
        /// lies inside a DataGridCell, found by walking up the visual tree from the hit element.
        /// Otherwise it marks the event handled and returns null, for example on a double click on
        /// a header.
        /// </summary>
        CorrectionScheme GetCorrectionScheme(MouseButtonEventArgs e, DataGrid dg)
        {
            bool test;
            if (dg.SelectedItem == null)
            {
                test = false;
            }
            else if (dg.SelectedIndex == -1)
            {
                test = false;
            }
            else
            {
                DataGridCell cell;
                Point pnt = e.GetPosition(dg);

                IInputElement element = dg.InputHitTest(pnt);
                cell = (element as DependencyObject).TryFindVisualParent<DataGridCell>();

                if (cell != null)
                {
                    test = true;
                    return (CorrectionScheme)dg.SelectedItem;
                }
                else
                {
                    test = false;
                }
            }
            if (test == false)
            {
                e.Handled = true;
            }
            return null;
        }
    }
}
