using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Chooses the canisters to add to a mixer. OK closes the dialog that holds it, with DialogResult true
    /// when a canister is chosen.
    /// </summary>
    public class ucNewCabinet : UserControl
    {
        private readonly ListBox lbCanisters = new ListBox { SelectionMode = SelectionMode.Multiple, DisplayMemberPath = "Code" };

        public ucNewCabinet()
        {
            Button btnOK = new Button { Content = "OK", MinWidth = 80, Margin = new Thickness(5), HorizontalAlignment = HorizontalAlignment.Right };
            // DialogResult closes the holding window, with false when nothing is selected. The
            // holder must be a Window shown by ShowDialog, or setting it throws.
            btnOK.Click += (s, e) => Window.GetWindow(this).DialogResult = lbCanisters.SelectedItems.Count > 0;
            DockPanel panel = new DockPanel();
            // The list must be added last, because the panel's last child fills the space left
            // above the button.
            DockPanel.SetDock(btnOK, Dock.Bottom);
            panel.Children.Add(btnOK);
            panel.Children.Add(lbCanisters);
            Content = panel;
        }

        public IEnumerable<CanisterConfig> Source
        {
            set { lbCanisters.ItemsSource = value; }
        }

        /// <summary>
        /// Cast is deferred, so this reads the selection when it is enumerated.
        /// </summary>
        public IEnumerable<CanisterConfig> SelectCanisters => lbCanisters.SelectedItems.Cast<CanisterConfig>();

        public void SetSize(double width, double height)
        {
            lbCanisters.MaxWidth = width;
            lbCanisters.MaxHeight = height;
        }
    }
}
