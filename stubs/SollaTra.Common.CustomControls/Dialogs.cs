// Stands in for the maker's dialogs in SollaTra.Common.CustomControls: message boxes, the exception and
// fault windows, the input dialog and short tips. Texts given as language keys are translated.
// MessageWindow and GotValueFocusTextBox sit in the namespaces their callers import (Utility, Language).
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SollaTra.Common.Language;
using SollaTra.Common.Log;

namespace SollaTra.Common.CustomControls
{
    public enum ExceptionMessageBoxButtons { OK }
    public enum MessageType { Warning, Question, Prompt, Error }

    /// <summary>A window with a body and a row of buttons; a button closes it with its dialog result.</summary>
    public class DialogWindow : Window
    {
        private readonly StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
        protected readonly DockPanel body = new DockPanel { Margin = new Thickness(10) };

        public DialogWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DockPanel.SetDock(buttons, Dock.Bottom);
            body.Children.Add(buttons);
            Content = body;
        }

        protected void AddButton(string text, bool result)
        {
            var button = new Button { Content = text, MinWidth = 80, Margin = new Thickness(5, 0, 0, 0) };
            button.Click += (s, e) => DialogResult = result;
            buttons.Children.Add(button);
        }

        protected static TextBlock Text(string text)
        {
            return new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 600, VerticalAlignment = VerticalAlignment.Center };
        }
    }

    public class ExceptionMessageBox : DialogWindow
    {
        public ExceptionMessageBox(Exception ex, ExceptionMessageBoxButtons buttons, StackTrace trace, string appname)
        {
            Title = appname;
            body.Children.Add(new TextBox { Text = LogException.GetLogString(ex, trace, appname), IsReadOnly = true, MaxWidth = 800, MaxHeight = 500, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            AddButton(LanguageUtil.GetValue(buttons.ToString()), true);
        }
    }

    public class FaultSolvingDetailsWindow : DialogWindow
    {
        public FaultSolvingDetailsWindow(string error)
        {
            body.Children.Add(Text(error));
            AddButton(LanguageUtil.GetValue("Restart"), true);
            AddButton(LanguageUtil.GetValue("Close"), false);
        }

        public bool IsRestart => DialogResult == true;
    }

    public class SollaTraImageMessageBox : DialogWindow
    {
        public SollaTraImageMessageBox(string message, BitmapSource image, bool okonly)
        {
            var picture = new Image { Source = image, Width = 48, Height = 48, Margin = new Thickness(0, 0, 10, 0) };
            DockPanel.SetDock(picture, Dock.Left);
            body.Children.Add(picture);
            body.Children.Add(Text(message));
            AddButton(LanguageUtil.GetValue("OK"), true);
            if (!okonly)
                AddButton(LanguageUtil.GetValue("Cancel"), false);
        }
    }

    /// <summary>A message above a user control named by SetResource, with OK and Cancel.</summary>
    public class MessageBoxWindow : DialogWindow
    {
        private readonly TextBlock message = Text("");

        public MessageBoxWindow()
        {
            DockPanel.SetDock(message, Dock.Top);
            body.Children.Add(message);
            AddButton(LanguageUtil.GetValue("OK"), true);
            AddButton(LanguageUtil.GetValue("Cancel"), false);
        }

        public string Message
        {
            get { return message.Text; }
            set { message.Text = value; }
        }

        public UserControl UC { get; private set; }

        public void SetResource(string name)
        {
            if (UC != null)
                body.Children.Remove(UC);
            UC = (UserControl)Activator.CreateInstance(Type.GetType(typeof(MessageBoxWindow).Namespace + "." + name, true));
            body.Children.Add(UC);
        }
    }

    public class DialogInputBoxControl : UserControl
    {
        private readonly TextBlock[] labels = new TextBlock[4];
        private readonly TextBox[] boxes = new TextBox[4];

        public DialogInputBoxControl()
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120) });
            for (int i = 0; i < 4; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
                labels[i] = new TextBlock { Margin = new Thickness(0, 3, 8, 3), VerticalAlignment = VerticalAlignment.Center };
                boxes[i] = new TextBox { Margin = new Thickness(0, 3, 0, 3) };
                Grid.SetRow(labels[i], i);
                Grid.SetRow(boxes[i], i);
                Grid.SetColumn(boxes[i], 1);
                grid.Children.Add(labels[i]);
                grid.Children.Add(boxes[i]);
            }
            Content = grid;
        }

        public string LabelName1 { get { return labels[0].Text; } set { labels[0].Text = value; } }
        public string LabelName2 { get { return labels[1].Text; } set { labels[1].Text = value; } }
        public string LabelName3 { get { return labels[2].Text; } set { labels[2].Text = value; } }
        public string LabelName4 { get { return labels[3].Text; } set { labels[3].Text = value; } }
        public string CaniserCode { get { return boxes[0].Text; } set { boxes[0].Text = value; } }
        public int OutpourTime { get { return Number(1); } set { boxes[1].Text = value.ToString(); } }
        public int ExhaustTime { get { return Number(2); } set { boxes[2].Text = value.ToString(); } }
        public int RoundTimes { get { return Number(3); } set { boxes[3].Text = value.ToString(); } }

        private int Number(int i)
        {
            return int.TryParse(boxes[i].Text, out int value) ? value : 0;
        }
    }

    public static class CanBox
    {
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }
    }

    public static class MsgBox
    {
        public static void Warn(string message)
        {
            MessageBox.Show(message, LanguageUtil.GetValue("Warning"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void Error(string message)
        {
            MessageBox.Show(message, LanguageUtil.GetValue("Error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult Ask(string message)
        {
            return MessageBox.Show(message, LanguageUtil.GetValue("Question"), MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }

    public static class MessageTipsWin
    {
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }

        public static MessageBoxResult ShowDialog(string title, string message, MessageBoxButton buttons)
        {
            return MessageBox.Show(message, title, buttons);
        }
    }

    public static class MessageDialog
    {
        public static void ShowMessage(string key, MessageType type)
        {
            var image = type == MessageType.Error ? MessageBoxImage.Error : type == MessageType.Warning ? MessageBoxImage.Warning : type == MessageType.Question ? MessageBoxImage.Question : MessageBoxImage.Information;
            MessageBox.Show(LanguageUtil.GetValue(key), LanguageUtil.GetValue(type.ToString()), MessageBoxButton.OK, image);
        }
    }

    /// <summary>Collects a message (a language key) and shows it with OK and Cancel.</summary>
    public class LangexBoxShow
    {
        private string message = "";
        private Window owner;

        public LangexBoxShow AddMessage(string key, Window owner)
        {
            message = LanguageUtil.GetValue(key);
            this.owner = owner;
            return this;
        }

        public MessageBoxResult DisplayDialog()
        {
            return owner == null ? MessageBox.Show(message, "", MessageBoxButton.OKCancel, MessageBoxImage.Question)
                : MessageBox.Show(owner, message, "", MessageBoxButton.OKCancel, MessageBoxImage.Question);
        }
    }

    public static class TooltipPopup
    {
        public enum PopupImageType { Correct }
    }

    public static class MessageBoxX
    {
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>Shows a tip over the grid for the given milliseconds; a blocking tip covers the grid and takes its clicks.</summary>
        public static void Show(Grid owner, string message, int milliseconds, bool isblock, TooltipPopup.PopupImageType type)
        {
            var tip = new Border
            {
                Background = isblock ? new SolidColorBrush(Color.FromArgb(64, 0, 0, 0)) : Brushes.Transparent,
                IsHitTestVisible = isblock,
                Child = new Border { Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Padding = new Thickness(12), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Child = new TextBlock { Text = "\u2714 " + message } }
            };
            Grid.SetRowSpan(tip, Math.Max(1, owner.RowDefinitions.Count));
            Grid.SetColumnSpan(tip, Math.Max(1, owner.ColumnDefinitions.Count));
            owner.Children.Add(tip);
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                owner.Children.Remove(tip);
            };
            timer.Start();
        }
    }

    public static class FullScreenSupporter
    {
        /// <summary>Shrinks the window to the screen's work area where it is larger, and moves it inside.</summary>
        public static void AdjustWindowSize(Window window)
        {
            Rect area = SystemParameters.WorkArea;
            window.Width = Math.Min(window.ActualWidth, area.Width);
            window.Height = Math.Min(window.ActualHeight, area.Height);
            window.Left = Math.Max(area.Left, Math.Min(window.Left, area.Right - window.Width));
            window.Top = Math.Max(area.Top, Math.Min(window.Top, area.Bottom - window.Height));
        }
    }

    public static class ResolutionConvertPop
    {
        /// <summary>Scales a page laid out for width x height to the screen; its title labels scale with it.</summary>
        public static void SetWindow(FrameworkElement page, int width, int height, TitleLabel title1, TitleLabel title2)
        {
            double scale = Math.Min(SystemParameters.PrimaryScreenWidth / width, SystemParameters.PrimaryScreenHeight / height);
            page.LayoutTransform = new ScaleTransform(scale, scale);
        }
    }
}

namespace SollaTra.Common.Utility
{
    using SollaTra.Common.CustomControls;

    /// <summary>
    /// btntype: 0 OK/Cancel, 1 OK, 2 Yes/No. msgtype: 0 error, 1 warning, 2 separator, 3 information, 4 unknown,
    /// 5 question, 6 prompt, 7 success, 8 multi-round. A blocking message stays on top.
    /// </summary>
    public class MessageWindow : DialogWindow
    {
        public enum MsgType { OK, YESNO }
        public enum MsgIcon { WARNING, INFORMATION }
        public enum RetCode { OK, YES, NO }

        private static readonly string[] titles = { "Error", "Warning", "Separator", "Information", "Unknown", "Question", "Prompt", "Success", "MultiRound" };

        public MessageWindow(string message, bool isblock, int btntype, int msgtype, string errcode)
        {
            Title = LanguageUtil.GetValue(titles[Math.Max(0, Math.Min(msgtype, titles.Length - 1))]) + (string.IsNullOrEmpty(errcode) ? "" : " " + errcode);
            Topmost = isblock;
            body.Children.Add(Text(message));
            AddButton(LanguageUtil.GetValue(btntype == 2 ? "Yes" : "OK"), true);
            if (btntype != 1)
                AddButton(LanguageUtil.GetValue(btntype == 2 ? "No" : "Cancel"), false);
        }

        public bool IsConfirm => DialogResult == true;

        public static RetCode ShowMessageBox(string message, MsgType type, MsgIcon icon)
        {
            var window = new MessageWindow(message, false, type == MsgType.YESNO ? 2 : 1, icon == MsgIcon.WARNING ? 1 : 3, "");
            window.ShowDialog();
            return type == MsgType.OK ? RetCode.OK : window.IsConfirm ? RetCode.YES : RetCode.NO;
        }
    }
}

namespace SollaTra.Common.Language
{
    public static class GotValueFocusTextBox
    {
        /// <summary>The box's whole value is selected when it gets the focus, so typing replaces it.</summary>
        public static void RegisterGotValueFocus(TextBox box)
        {
            box.GotKeyboardFocus += (s, e) => box.SelectAll();
        }
    }
}
