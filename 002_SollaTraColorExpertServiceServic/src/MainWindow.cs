/*
 * Wires each menu entry to a page factory, shows the chosen page in a frame, and sets the bottom
 * button row from the page that is shown. The entries are the right-hand menu lists, the settings
 * menu items and the home header. Switching entries, pressing Exit and closing the window all go
 * through LeavePage first, which lets a wizard ask and a configuration page save. The constructor
 * hands UICommUtility four actions, so other code can block the window or the menus and can enable
 * or show bottom buttons by the flag numbers 1 to 6 given here. Submit saves, then returns home
 * without running that leave check.
 */
namespace SollaTra.ColorExpert.Service.ServiceUI
{
    using SollaTra.Common.CustomControls;
    using SollaTra.Common.Language;
    using SollaTra.Common.Log;
    using SollaTra.Common.Utility;
    using SollaTra.ColorExpert.Driver.Config;
    using SollaTra.ColorExpert.Driver.Model;
    using SollaTra.ColorExpert.LanguageKeys;
    using SollaTra.ColorExpert.Service.Manage;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fields defined manually
        /// </summary>
        private List<RightMenuItem> rightMenuList = new List<RightMenuItem>();
        /// <summary>
        /// Holds Exit, Back, Next, Submit, Read and Write under flags 1 to 6, the numbers that
        /// ServiceFrame_Navigated passes on to choose the visible buttons.
        /// </summary>
        private List<BottomMenuItem> bottomMenuList = new List<BottomMenuItem>();
        /// <summary>
        /// The page each menu entry shows. The settings menu's groups 2 to 4 repeat the right-hand menu's
        /// dispenser, canister and pump entries; Home (menu1_tb4) is the first page.
        /// </summary>
        private Dictionary<FrameworkElement, Func<FrameworkElement>> pages = new Dictionary<FrameworkElement, Func<FrameworkElement>>();
        /// <summary>
        /// Set by the constructor, so GetInstance returns the most recently built window, or null
        /// before any window exists.
        /// </summary>
        private static MainWindow instance;

        public MainWindow()
        {
            InitializeComponent();
            instance = this;
            UICommUtility.DaccMainWindow = this;
            UICommUtility.TranslateControl(this);

            // Every entry listed after a factory opens that page, and a fresh page object is built
            // on each visit, so a page keeps no state between visits.
            AddPage(() => new NewWizard(), file_1, settingMI13);
            AddPage(() => new DbugWizard(), file_2, dispenser_4, settingMI24);
            AddPage(() => new DispenserConfigurations(), file_3, dispenser_2, settingMI22);
            AddPage(() => new ModifyDeviceParams(), file_4, dispenser_3, settingMI23);
            AddPage(() => new CanisterConfigurations(), file_5, barrel_1, settingMI31);
            AddPage(() => new PumpTypeConfiguration(), file_7, pump_1, settingMI41);
            AddPage(() => new DispenserConfigManage(), dispenser_1, settingMI21);
            AddPage(() => new DispenserDebug(), dispenser_5, settingMI25);
            AddPage(() => new HomePage(), barrel_2, settingMI32, menu1_tb4);
            AddPage(() => new BaseCoatingConfig(), barrel_3, settingMI33);
            AddPage(() => new CalibrateDeviceParams(), pump_2, settingMI42);
            AddPage(() => new Calibrate(), pump_3, settingMI43);
            AddPage(() => new MultiCalibrate(), pump_4, settingMI44);
            AddPage(() => new LanguageSetting(), settingMI11);
            AddPage(() => new LogonUserSetting(), settingMI12);

            // Headers and lists are paired by index, and that index becomes MenuFlag, 0 to 3.
            TopMenuControl[] headers = { menu1_tb0, menu1_tb1, menu1_tb2, menu1_tb3 };
            ListView[] lists = { file_ListBox, dispenser_ListBox, barrel_ListBox, pump_ListBox };
            for (int i = 0; i < headers.Length; i++)
                rightMenuList.Add(new RightMenuItem { MenuFlag = i, MenuButton = headers[i], ChildMenu = lists[i], CommonBackground = "#FFEAEAEA", PressedBackground = "#FF397052" });
            // Flags start at 1 so that Exit is 1 and Write is 6.
            Button[] buttons = { ExitBtn, GoBackBtn, NextBtn, SubmitBtn, ReadParamBtn, WriteParamBtn };
            for (int i = 0; i < buttons.Length; i++)
                bottomMenuList.Add(new BottomMenuItem { MenuFlag = i + 1, MenuButton = buttons[i] });

            // These are, in order: block the whole window with a message, where a nonzero flag
            // also shows Abort; block the menus; enable or disable the buttons whose flags are
            // listed; and show only the listed buttons, hiding the rest.
            UICommUtility.SetBlockActions((isblock, message, flag) =>
            {
                MainBlockBorder.Visibility = MessageGrid.Visibility = isblock ? Visibility.Visible : Visibility.Collapsed;
                MessageText.Text = message;
                AbortBtn.Visibility = flag != 0 ? Visibility.Visible : Visibility.Collapsed;
            },
            isblock => MenuBlockBorder.Visibility = isblock ? Visibility.Visible : Visibility.Collapsed,
            (enabled, flags) => bottomMenuList.Where(b => flags.Contains(b.MenuFlag)).ToList().ForEach(b => b.MenuButton.IsEnabled = enabled),
            flags => bottomMenuList.ForEach(b => b.MenuButton.Visibility = flags.Contains(b.MenuFlag) ? Visibility.Visible : Visibility.Collapsed));

            // No header equals null, so every list collapses and every header takes its common
            // background.
            OpenRightMenu(null);
            // The frame is still empty, so LeavePage gets null, PageActions falls to its default
            // and leaving is allowed.
            ShowPage(menu1_tb4);
        }

        public static MainWindow GetInstance()
        {
            return instance;
        }

        /// <summary>Whether the pages act on their jobs' messages: not while a blocking command holds the window.</summary>
        public bool ExecuteCommand => MainBlockBorder.Visibility != Visibility.Visible;

        /// <summary>Logs the exception and shows it.</summary>
        public void ExceptionProcess(Exception ex)
        {
            LogException.Exception_Logs.WriteExceptionLogMessage(ex);
            // The process name becomes the message box caption; ShowDialog keeps the user there
            // until the box is closed.
            string appName = Process.GetCurrentProcess().ProcessName;
            new ExceptionMessageBox(ex, ExceptionMessageBoxButtons.OK, new StackTrace(ex, true), appName).ShowDialog();
        }

        private void AddPage(Func<FrameworkElement> page, params FrameworkElement[] entries)
        {
            // Dictionary.Add throws if the same entry is registered twice.
            foreach (FrameworkElement entry in entries)
                pages.Add(entry, page);
        }

        /// <summary>Leaves the shown page (it may keep the user there) and shows the entry's page under the entry's caption.</summary>
        private void ShowPage(FrameworkElement entry, bool leave = true)
        {
            // Focus is taken from the page's controls first, so any control that reacts to losing
            // focus does so before the page is checked or read.
            FocusBtn.Focus();
            // leave is false only from Submit, whose page has already saved.
            if (leave && !LeavePage())
                return;
            // The caption comes from the entry's kind: a MenuItem's header, a ListViewItem's
            // TextBlock text, or a ContentControl's content; any other shape makes a cast throw.
            PageName.Text = entry is MenuItem item ? Convert.ToString(item.Header) : entry is ListViewItem listitem ? ((TextBlock)listitem.Content).Text : Convert.ToString(((ContentControl)entry).Content);
            // Throws KeyNotFoundException for an entry that AddPage never registered.
            ServiceFrame.Navigate(pages[entry]());
        }

        /// <summary>The page's save and its exit (true: save before leaving); null where it has none.</summary>
        internal static (Func<bool> save, Func<bool> confirm) PageActions(object page)
        {
            // Null and unlisted page types fall to the default. Language and logon pages have a
            // save but no exit check, so Submit shows for them but leaving never asks.
            switch (page)
            {
                case DispenserConfigManage p: return (p.SaveConfig, p.ConfirmExit);
                case DispenserConfigurations p: return (p.SaveDispenserConfig, p.ConfirmExit);
                case CanisterConfigurations p: return (p.SaveConfig, p.ConfirmExit);
                case PumpTypeConfiguration p: return (p.SaveConfig, p.ConfirmExit);
                case CalibrateDeviceParams p: return (p.SaveConfig, p.ConfirmExit);
                case BaseCoatingConfig p: return (p.SaveConfig, p.ConfirmExit);
                case LanguageSetting p: return (p.SetLanguage, null);
                case LogonUserSetting p: return (p.UserLogon, null);
                default: return (null, null);
            }
        }

        private bool LeavePage()
        {
            return LeavePage(ServiceFrame.Content);
        }

        /// <summary>A wizard asks before it is left; a page saves when its exit says so, and is kept when that save fails.</summary>
        internal static bool LeavePage(object page)
        {
            // Wizards are checked before PageActions; their own exit method's answer decides.
            if (page is NewWizard newwizard)
                return newwizard.ExitNewWizard(false);
            if (page is DbugWizard debugwizard)
                return debugwizard.ExitDebugWizard(false);
            var actions = PageActions(page);
            // No exit check means leave. An exit check that returns false means leave without
            // saving. One that returns true means the save's result decides, so a failed save
            // keeps the page.
            return actions.confirm == null || !actions.confirm() || actions.save();
        }

        /// <summary>Only the header given shows its entries (a second click closes them); the open header has the pressed background.</summary>
        private void OpenRightMenu(TopMenuControl header)
        {
            foreach (RightMenuItem item in rightMenuList)
            {
                // Clicking the open header turns it from true to false and closes it; clicking
                // another header opens that one and closes the rest.
                item.IsPressed = item.MenuButton == header && !item.IsPressed;
                item.ChildMenu.Visibility = item.IsPressed ? Visibility.Visible : Visibility.Collapsed;
                // The colour strings are the hex values set in the constructor, turned into
                // brushes on each call.
                item.MenuButton.CommonBackground = (Brush)new BrushConverter().ConvertFromString(item.IsPressed ? item.PressedBackground : item.CommonBackground);
            }
        }

        private void RightMenu_Click(object sender, RoutedEventArgs e)
        {
            // menu1_tb6 closes the window, which still passes through mainWindow_Closing and its
            // leave check; a source that is not a TopMenuControl becomes null and collapses every
            // list.
            if (e.OriginalSource == menu1_tb6)
                Close();
            else if (e.OriginalSource == menu1_tb4)
                ShowPage(menu1_tb4);
            else
                OpenRightMenu(e.OriginalSource as TopMenuControl);
        }

        private void RightMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resetting SelectedIndex below raises this event again with nothing added, and this
            // guard ends it.
            if (e.AddedItems.Count == 0)
                return;
            ShowPage((FrameworkElement)e.AddedItems[0]);
            // Unselected, so that the entry opens its page again on the next click.
            ((ListView)e.OriginalSource).SelectedIndex = -1;
        }

        private void settingMenu_Click(object sender, RoutedEventArgs e)
        {
            // Settings items with no page, such as group headers, are ignored.
            if (e.OriginalSource is FrameworkElement entry && pages.ContainsKey(entry))
                ShowPage(entry);
        }

        /// <summary>The bottom buttons the page uses: Exit always, Back and Next in a wizard, Submit where it saves, Read and Write for the device parameters.</summary>
        private void ServiceFrame_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // Navigation history is cleared, so the frame holds only the current page.
            while (ServiceFrame.CanGoBack)
                ServiceFrame.RemoveBackEntry();
            object page = ServiceFrame.Content;
            // Wizards get 1, 2 and 3 (Exit, Back, Next); ModifyDeviceParams gets 1, 5 and 6 (Exit,
            // Read, Write); pages with a save get 1 and 4 (Exit, Submit); all others get Exit
            // alone.
            UICommUtility.ControlBtnVisible(page is NewWizard || page is DbugWizard ? new[] { 1, 2, 3 } : page is ModifyDeviceParams ? new[] { 1, 5, 6 }
                : PageActions(page).save != null ? new[] { 1, 4 } : new[] { 1 });
        }

        /// <summary>Exit leaves the page for the home page; on the home page it closes the program.</summary>
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing from the home page still runs mainWindow_Closing, where HomePage falls to
            // the default and leaving is allowed.
            if (ServiceFrame.Content is HomePage)
                Close();
            else
                ShowPage(menu1_tb4);
        }

        private void GoBackBtn_Click(object sender, RoutedEventArgs e)
        {
            FocusBtn.Focus();
            // DbugWizard steps back only while PreServiceStep is above the first debug page's id;
            // First throws if ServiceDriverDebugInfos is empty.
            if (ServiceFrame.Content is NewWizard newwizard)
                newwizard.GoBackStep();
            else if (ServiceFrame.Content is DbugWizard debugwizard && ServicePageDatas.PreServiceStep > ServicePageDatas.ServiceDriverDebugInfos.First().PageId)
                debugwizard.GoBackStep();
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            FocusBtn.Focus();
            // Likewise, DbugWizard steps forward only while PreServiceStep is below the last debug
            // page's id.
            if (ServiceFrame.Content is NewWizard newwizard)
                newwizard.NextStep();
            else if (ServiceFrame.Content is DbugWizard debugwizard && ServicePageDatas.PreServiceStep < ServicePageDatas.ServiceDriverDebugInfos.Last().PageId)
                debugwizard.NextStep();
        }

        /// <summary>A page that saved is done: the home page follows without its exit (which would undo what it saved).</summary>
        private void SubmitBtn_Click(object sender, RoutedEventArgs e)
        {
            FocusBtn.Focus();
            // A page with no save gives null, and a failed save gives false; both leave the user
            // on the page.
            if (PageActions(ServiceFrame.Content).save?.Invoke() != true)
                return;
            // A new language shows in the menus at once.
            if (ServiceFrame.Content is LanguageSetting)
                UICommUtility.TranslateControl(this);
            // false skips the exit check, since the page has just saved.
            ShowPage(menu1_tb4, false);
        }

        /// <summary>
        /// Does nothing unless ModifyDeviceParams is shown.
        /// </summary>
        private void ReadParamBtn_Click(object sender, RoutedEventArgs e)
        {
            (ServiceFrame.Content as ModifyDeviceParams)?.ReadDispenserParams();
        }

        private void WriteParamBtn_Click(object sender, RoutedEventArgs e)
        {
            FocusBtn.Focus();
            (ServiceFrame.Content as ModifyDeviceParams)?.WriteDispenserParams();
        }

        private void AbortBtn_Click(object sender, RoutedEventArgs e)
        {
            // Asks UICommUtility to lift the main block with an empty message and flag 0.
            UICommUtility.ControlMainBlock(false, "", 0);
        }

        private void BtnMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void mainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FocusBtn.Focus();
            // Cancels closing when the shown page refuses to be left, for example when its save
            // fails.
            e.Cancel = !LeavePage();
        }
    }
}
