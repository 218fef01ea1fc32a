using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Formats the report text of a RichTextBox.
    /// </summary>
    internal static class RichTextHighlighter
    {
        /// <summary>
        /// Sets the whole text back to the box's own font and colour.
        /// </summary>
        internal static void Format(RichTextBox richTextBox)
        {
            richTextBox.SelectAll();
            richTextBox.SelectionFont = richTextBox.Font;
            richTextBox.SelectionColor = richTextBox.ForeColor;
            richTextBox.Select(0, 0);
        }

        /// <summary>
        /// Formats the text, then shows every occurrence of word in bold red. An empty word only
        /// formats.
        /// </summary>
        internal static void Highlight(string word, RichTextBox richTextBox)
        {
            Format(richTextBox);
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            int index = richTextBox.Text.IndexOf(word);
            while (index >= 0)
            {
                richTextBox.Select(index, word.Length);
                richTextBox.SelectionFont = new Font(richTextBox.Font, FontStyle.Bold);
                richTextBox.SelectionColor = Color.Red;
                index = richTextBox.Text.IndexOf(word, index + word.Length);
            }
            richTextBox.Select(0, 0);
        }
    }
}
