using System.Windows;
using System.Windows.Controls;

namespace SollaTra.ColorExpert.Language.Keys
{
    public static class TransLabel
    {
        /// <summary>Shows the key's text (formatted with the arguments, when given) as the text block's text or the control's content.</summary>
        public static void AddTransLabel(this FrameworkElement element, string key, LabelSettype type, params object[] args)
        {
            string text = LanguageConverter.GetRegularLabelValue(key);
            if (args.Length > 0)
                text = string.Format(text, args);
            if (element is TextBlock textblock)
                textblock.Text = text;
            else if (element is ContentControl control)
                control.Content = text;
        }
    }
}
