/*
 * Saves the two text boxes as startup settings, fills the folder box from a folder picker, and
 * releases designer components when the form is disposed. The browse step only fills the text box,
 * so a picked folder is stored only once Save is clicked.
 */
using System;
using System.Windows.Forms;

namespace App
{
    internal partial class MainForm3 : Form
    {
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveClick(object sender, System.EventArgs e)
        {
            // An empty box is skipped, so the previously stored value is kept rather than
            // overwritten with an empty string.
            if (firstTextBox.Text != "")
            {
                StartupConfig.SaveSetting(StringTable.Resolve(161054), firstTextBox.Text);
            }
            if (folderTextBox.Text != "")
            {
                StartupConfig.SaveSetting(StringTable.Resolve(157757), folderTextBox.Text);
            }
            // The confirmation is shown even when both boxes were empty and nothing was stored.
            DialogResult result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false));
        }

        /// <summary>
        /// 单击事件
        /// </summary>
        private void BrowseClick(object sender, System.EventArgs e)
        {
            // The using block disposes the dialog after it closes, whether or not a folder was
            // chosen.
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    string SelectedPath = folderBrowserDialog.SelectedPath;
                    // A cancelled dialog or a blank path leaves the existing folder text
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(SelectedPath))
                    {
                        string noteinfo = folderBrowserDialog.SelectedPath;
                        folderTextBox.Text = noteinfo;
                    }
                }
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
