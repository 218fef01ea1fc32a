// Stands in for the WPF helpers of the maker's SollaTra.Common.Utility and SollaTra.Common.Language:
// dispatcher calls, grid and visual-tree helpers, CSV and PNG export, "r,g,b" colour text, and the
// translation of a window's named controls and the language of the current language file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;

namespace SollaTra.Common.Utility
{
    public static class UIDispatcherOper
    {
        /// <summary>Runs the action on the UI thread: at once when called there, else queued.</summary>
        public static void BeginInvoke(Action action)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            if (dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action);
        }
    }

    public static class DispatcherUtil
    {
        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void ExecuteMethod(Action action)
        {
            (Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher).Invoke(action);
        }
    }

    public static class GUtils
    {
        public static void CloseWindow(Window window, Button closebutton)
        {
            closebutton.IsEnabled = false;
            window.Close();
        }

        /// <summary>May be called from any thread.</summary>
        public static void SetUIEnable(Button button, bool enabled)
        {
            button.Dispatcher.Invoke(new Action(() => button.IsEnabled = enabled));
        }
    }

    public static class BasicController
    {
        /// <summary>Marks the controls as one group with a highlight background.</summary>
        public static void TransferColor(List<Control> controls)
        {
            foreach (Control control in controls)
                control.Background = Brushes.LightYellow;
        }
    }

    public static class ControlHelper
    {
        /// <summary>Text that is no number is replaced by the box's fallback value (its tag).</summary>
        public static void TextBoxCheckNumber(string text, string fallback, TextBox box)
        {
            if (!double.TryParse(text, out double _))
                box.Text = fallback;
        }
    }

    public static class CsvHelper
    {
        /// <summary>Writes the title, then each grid's headers and rows, to path + ".csv".</summary>
        public static bool CreateCSV(List<DataGrid> grids, string title, string path)
        {
            try
            {
                var lines = new List<string> { CSVUtils.Line(new[] { title }) };
                foreach (DataGrid grid in grids)
                {
                    lines.Add(CSVUtils.Line(grid.Columns.Select(c => c.Header)));
                    foreach (object item in grid.Items)
                        lines.Add(CSVUtils.Line(grid.Columns.Select(c => c.OnCopyingCellClipboardContent(item))));
                }
                CSVUtils.Write(path + ".csv", lines);
                return true;
            }
            catch (Exception ex)
            {
                global::SollaTra.Common.Log.Log.Write("System", "[Error] " + ex);
                return false;
            }
        }
    }

    public static class Screenshot
    {
        /// <summary>Saves the element as a PNG beside the given path (its extension becomes .png) and returns the message to show.</summary>
        public static string CopyToPng(FrameworkElement element, string path)
        {
            string png = Path.ChangeExtension(path, ".png");
            try
            {
                var bitmap = new RenderTargetBitmap(Math.Max(1, (int)element.ActualWidth), Math.Max(1, (int)element.ActualHeight), 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(element);
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                using (var stream = File.Create(png))
                    encoder.Save(stream);
                return LanguageUtil.GetValue("SaveImage") + " " + png;
            }
            catch (Exception ex)
            {
                return LanguageUtil.GetValue("SaveImage") + LanguageUtil.GetValue("Failed") + "! " + ex.Message;
            }
        }
    }

    public static class WpfExtensions
    {
        public static void RefreshItems(this DataGrid grid)
        {
            grid.Items.Refresh();
        }

        public static DataGridCell MyGetCellByColumnIndex(this DataGrid grid, DataGridRow row, int column)
        {
            if (row == null)
                return null;
            var presenter = FindVisualChild<DataGridCellsPresenter>(row);
            if (presenter == null)
            {
                row.ApplyTemplate();
                presenter = FindVisualChild<DataGridCellsPresenter>(row);
            }
            if (presenter == null)
                return null;
            var cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            if (cell == null)
            {
                grid.ScrollIntoView(row.Item, grid.Columns[column]);
                cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return cell;
        }

        private static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static T TryFindVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            for (DependencyObject parent = element == null ? null : VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
                if (parent is T found)
                    return found;
            return null;
        }

        public static T GetVisualParent<T>(this FrameworkElement element) where T : DependencyObject
        {
            return TryFindVisualParent<T>(element);
        }

        /// <summary>A named value shown by the button's template (as a dynamic resource).</summary>
        public static void SetValue(this Button button, string name, object value)
        {
            button.Resources[name] = value;
        }

        public static void DelValue(this Button button, string name)
        {
            button.Resources.Remove(name);
        }
    }
}

namespace SollaTra.Common.Language
{
    public static class ColorExtensions
    {
        /// <summary>"r,g,b" (or a colour name or #hex) to a colour.</summary>
        public static Color StringRGB2Color(this string text)
        {
            string[] parts = text.Split(',');
            return parts.Length >= 3 ? Color.FromRgb(byte.Parse(parts[0].Trim()), byte.Parse(parts[1].Trim()), byte.Parse(parts[2].Trim())) : (Color)ColorConverter.ConvertFromString(text);
        }
    }

    public static class GlobalHelper
    {
        public static LanguageItemTable LanguageKeys { get; } = new LanguageItemTable();

        public static XmlLanguage CurLanguage => XmlLanguage.GetLanguage(LanguageTranslate.Current.GetCurrentLangName());
    }

    public static class LanguageTranslateControls
    {
        /// <summary>
        /// Every named element under the root whose key "uiname.element name" (uiname defaults to the root's
        /// type name) the language file holds gets that text: a window its Title, a header its Header, a text
        /// block its Text, a content control its Content.
        /// </summary>
        public static void TranslateControl(this LanguageTranslate language, FrameworkElement root, bool bilingual, string uiname)
        {
            string prefix = (uiname ?? root.GetType().Name) + ".";
            var texts = bilingual ? language.Bilingual : language.Values;
            foreach (FrameworkElement element in Elements(root))
            {
                string key = prefix + element.Name;
                if (element.Name.Length == 0 || language.Get(key, null) == null)
                    continue;
                string text = texts[key];
                if (element is Window window) window.Title = text;
                else if (element is HeaderedContentControl headered) headered.Header = text;
                else if (element is HeaderedItemsControl items) items.Header = text;
                else if (element is TextBlock block) block.Text = text;
                else if (element is ContentControl content) content.Content = text;
            }
        }

        private static IEnumerable<FrameworkElement> Elements(FrameworkElement element)
        {
            yield return element;
            foreach (FrameworkElement child in LogicalTreeHelper.GetChildren(element).OfType<FrameworkElement>())
                foreach (FrameworkElement inner in Elements(child))
                    yield return inner;
        }
    }
}
