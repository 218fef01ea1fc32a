/*
 * Returns the ComboBox's chosen text: the selected item first, otherwise the typed Text, with ""
 * or the StringTable.Resolve(2122) string counting as no choice.
 */
using System.Windows.Forms;
namespace App
{
    internal class ComboHelper
    {
        /// <summary>
        /// 用下拉框的下拉文本做跳转认定值，如果这个为空，则用输入框的文本做认定值
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        internal static string GetComboText(ComboBox comboBox)
        {

            string result = "";
            if (comboBox.SelectedIndex>-1)
            {
                result = comboBox.SelectedItem.ToString();
            }
            if (result == "" || result == StringTable.Resolve(2122))
            {
                result = comboBox.Text;
            }
            // Text can also be empty or that same string, so either case ends as "" here.
            if (result == "" || result == StringTable.Resolve(2122))
            {
                return "";
            }
            return result;
        }
    }
}
