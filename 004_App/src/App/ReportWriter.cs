/*
 * Gathers text sections for a report in a buffer and saves them in a password-protected archive
 * chosen by the user. AppendSection may be called any number of times before SaveReport writes
 * everything gathered.
 */
using RallaFen.Data.Models.Spectro.SpectralData;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace App
{
  internal class ReportWriter
  {
    public ReportWriter()
    {
    }

    /// <summary>
    /// Shared between the two methods; it is never cleared, so a second save writes all sections
    /// gathered so far.
    /// </summary>
    internal StringBuilder buffer = new StringBuilder();

    internal void AppendSection(
      string customerName,
      string measurementCondition,
      string reserved1,
      string reserved2,
      string fgCode,
      string technique,
      Spectral spectral)
    {
      // Two blank lines separate each section from the one before it, but no blank lines are added
      // ahead of the first.
      if (this.buffer.ToString() != "")
      {
        this.buffer.AppendLine().AppendLine();
      }
      this.buffer.AppendLine("Customer:" + customerName);
      this.buffer.AppendLine("-----------------------------------------");
      this.buffer.AppendLine("FG:" + fgCode + ", " + "Technique:" + technique + ", " + measurementCondition);
      this.buffer.AppendLine();
      // The spectral data appears as whatever its ToString produces.
      this.buffer.AppendLine(spectral.ToString());
    }

    internal void SaveReport()
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.InitialDirectory = Convert.ToString(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
      saveFileDialog.Filter = "Excel Files (*.xls)|*.xls;|Excel Files (*.xlsx)|*.xlsx;";
      saveFileDialog.FilterIndex = 1;
      saveFileDialog.FileName = "VerificationSpecVal";
      saveFileDialog.OverwritePrompt = true;
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // The text is first written to a temporary file named after the chosen path plus ".csv",
      // e.g. Report.xls.csv.
      string str = saveFileDialog.FileName + ".csv";
      FileWriter fileWriter = new FileWriter();
      fileWriter.WriteFile(str, this.buffer.ToString());
      // Any existing file at the chosen path is removed so the archive is created fresh there.
      if (File.Exists(saveFileDialog.FileName))
        File.Delete(saveFileDialog.FileName);
      Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(saveFileDialog.FileName);
      // The archive uses AES-256 encryption, and the temporary file is stored at its root.
      zipFile.Encryption = Ionic.Zip.EncryptionAlgorithm.WinZipAes256;
      zipFile.Password = "<zip-password>";
      zipFile.AddFile(str, "");
      zipFile.Save();
      // The unencrypted temporary file is deleted once the archive is saved.
      if (File.Exists(str))
        File.Delete(str);
      // Opens the folder that holds the saved archive.
      System.Diagnostics.Process.Start("explorer", Path.GetDirectoryName(saveFileDialog.FileName));
    }
  }
}
