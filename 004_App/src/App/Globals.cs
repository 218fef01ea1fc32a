/*
 * Static helpers for Windows Forms controls: they set a check box from text, read a column from
 * the selected row of a data-bound ListBox, attach tooltips, hide controls, bring a form forward
 * from any thread, bold a keyword in a RichTextBox, strip substrings from text, and filter key
 * presses. The helpers share no state, and each one acts only on the control or text passed to it.
 */
using Excel= Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AForge.Imaging;
using AForge.Imaging.Filters;
using RallaFen.Utils.IO.COM;

namespace App
{
    internal class CheckBoxHelper
    {
        /// <summary>
        /// The first test compares the value exactly, while the other two lower-case and trim it
        /// first, so padded or upper-case input can still match them. Any other value clears the
        /// box, and a null value that fails the first test throws at ToLower.
        /// </summary>
        public static void SetCheckedFromValue(ref System.Windows.Forms.CheckBox checkBox, string value)
        {
            if (value == StringTable.Resolve(17040))
            {
                checkBox.Checked = true;
                return;
            }

            if (value.ToLower().Trim() == StringTable.Resolve(18690))
            {
                checkBox.Checked = true;
                return;
            }

            if (value.ToLower().Trim() == StringTable.Resolve(144810))
            {
                checkBox.Checked = true;
                return;
            }
            checkBox.Checked = false;
        }
    }
    internal class ControlTextReader
    {
        internal static string GetSelectedRowValue(System.Windows.Forms.ListBox listBox, string columnName)
        {
            // SelectedIndex is -1 when nothing is selected, so a fixed resolved string is returned
            // instead of reading a row.
            if (-1 == listBox.SelectedIndex)
            {
                return StringTable.Resolve(15489);
            }
            // The cast works only when the ListBox is data-bound to rows; otherwise it throws
            // InvalidCastException.
            DataRowView dataRowView = (DataRowView)listBox.SelectedItem;
            return dataRowView[columnName].ToString();
        }
    }
    static class ButtonStyler
    {
        internal static void SetToolTip(System.Windows.Forms.Control control, string text)
        {
            // Each call creates a new ToolTip for the control.
            System.Windows.Forms.ToolTip obj = new ToolTip();
            obj.SetToolTip(control, text);
        }
    }
    class ControlLayoutHelper
    {
        internal static void HideControls(System.Windows.Forms.Control[] controls)
        {
            foreach (Control control in controls)
            {
                control.Visible = false;
            }
        }
    }
    class FormLauncher
    {
        internal static void ActivateForm(System.Windows.Forms.Form form)
        {
            FormLauncher.ActivateFormSafely(form);
        }

        internal static void ActivateFormSafely(System.Windows.Forms.Form form)
        {
            // ActivationState holds the form so the MethodInvoker delegate can reach it on the UI
            // thread.
            FormLauncher.ActivationState state = new FormLauncher.ActivationState();
            state.TargetForm = form;
            if (!state.TargetForm.IsDisposed)
            {
                // InvokeRequired is true when the caller is not on the thread that owns the form's
                // handle. Invoke then runs the same steps on that thread and waits for them, and
                // any exception it raises is discarded.
                if (state.TargetForm.InvokeRequired)
                {
                    System.Windows.Forms.MethodInvoker method = new System.Windows.Forms.MethodInvoker(state.ActivateOnUiThread);
                    try
                    {
                        object obj = state.TargetForm.Invoke(method);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    // Besides bringing the form forward, these steps reset the cursor and
                    // re-enable the form, which undoes a busy state left by earlier code.
                    state.TargetForm.BringToFront();
                    state.TargetForm.Activate();
                    state.TargetForm.Focus();
                    state.TargetForm.Cursor = Cursors.Default;
                    state.TargetForm.Enabled = true;
                }
            }
        }
        sealed class ActivationState
        {
            public System.Windows.Forms.Form TargetForm;
            internal void ActivateOnUiThread()
            {
                this.TargetForm.BringToFront();
                this.TargetForm.Activate();
                this.TargetForm.Focus();
                this.TargetForm.Cursor = Cursors.Default;
                this.TargetForm.Enabled = true;
            }
        }
    }
    class RichTextFormatter
    {
        internal static void ResetFont(System.Windows.Forms.RichTextBox richTextBox)
        {
            // Keeps the current family and size but drops bold or other styles.
            System.Drawing.Font font = new System.Drawing.Font(richTextBox.Font.FontFamily, richTextBox.Font.Size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178, false);
            richTextBox.Font = font;
        }

        internal static void HighlightLinesContaining(string keyword, System.Windows.Forms.RichTextBox richTextBox)
        {
            // num holds the character offset where the current line starts within the whole text.
            int num = 0;
            System.Drawing.Font font = new System.Drawing.Font(richTextBox.Font.FontFamily, richTextBox.Font.Size, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 178, false);
            System.Drawing.Font font2 = new System.Drawing.Font(richTextBox.Font.FontFamily, richTextBox.Font.Size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178, false);
            try
            {
                string[] lines = richTextBox.Lines;
                for (int i = 0; i < lines.Length; i++)
                {
                    string text = lines[i];
                    if (text.Contains(keyword))
                    {
                        // Only the first occurrence in a line is bolded, and lines without the
                        // keyword are set fully regular, which clears any earlier bolding. An
                        // empty keyword matches every line with a zero-length selection.
                        richTextBox.Select(num + text.IndexOf(keyword), keyword.Length);
                        richTextBox.SelectionFont = font;
                    }
                    else
                    {
                        richTextBox.Select(num, text.Length);
                        richTextBox.SelectionFont = font2;
                    }
                    // The +1 counts one newline between lines; for lines "ab" and "cd", the second
                    // line starts at offset 3.
                    num += text.Length + 1;
                }
            }
            catch
            {
            }
        }
    }
    class FilterSanitizer
    {
        internal static string CleanText(string text)
        {
            // The first call substitutes one string for another and the rest delete strings.
            // Because the same string is removed twice, an occurrence that forms only after the
            // first removal is also removed.
            text = text.Replace(StringTable.Resolve(38050), StringTable.Resolve(38890));
            text = text.Replace(StringTable.Resolve(126351), "");
            text = text.Replace(StringTable.Resolve(204234), "");
            text = text.Replace(StringTable.Resolve(207031), "");
            text = text.Replace(StringTable.Resolve(65944), "");
            text = text.Replace(StringTable.Resolve(65944), "");
            return text;
        }

        public static bool FilterDecimalKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Control characters such as backspace, digits and '.' pass. Setting Handled stops the
            // TextBox from inserting the character, and the return value mirrors that choice.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && '.' != e.KeyChar)
            {
                e.Handled = true;
                return false;
            }
            // A second '.' is rejected whenever the text already holds one, even if that dot is
            // selected and about to be replaced. The sender must be a TextBox.
            if ('.' == e.KeyChar && (sender as System.Windows.Forms.TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
                return false;
            }
            return true;
        }

        public static bool FilterIntegerKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Unlike the decimal filter, this does not set Handled, so the caller must act on the
            // result.
            return char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar);
        }
    }
}
