/*
 * Lets the user write a grid's color rows to a delimited text file and load such a file back into
 * the database. Export turns the DataGridView into a DataTable and writes one braced line per row
 * with the name column, 【L】 and 【a】. Import passes the file to LoadRecords, which parses each line
 * and fills in a missing value from the other through UnitConversion. It then either inserts or
 * updates rows for the selected record's Id2, or only updates rows that already have the same
 * name. The record is read from the combo box once, in the constructor, so it fixes which import
 * path the form uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    internal class ExportForm : Form
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor; whether it is null decides which write branch LoadRecords
        /// takes for every line.
        /// </summary>
        private PageRecord selectedRecord;

        /// <summary>
        /// Source of the export; when null, ExportButton_Click does nothing. It is passed by ref to
        /// GridHelper.GetDataTable.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button importButton;

        private System.Windows.Forms.Button exportButton;

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// The record is read before InitializeComponent and the grid is stored after it. The
        /// translated texts replace the captions the designer code sets.
        /// </summary>
        internal ExportForm(System.Windows.Forms.DataGridView dataGridView = null, ColorComboBox colorComboBox = null)
        {
            this.selectedRecord = ComboBoxHelper2.GetSelectedRecord(colorComboBox);
            this.InitializeComponent();
            this.dataGridView = dataGridView;
            this.Text = Localizer.LookupTranslation("將資訊轉檔匯出，然後在別部電腦快速建立相同色號。", false);
            this.importButton.Text = Localizer.LookupTranslation("匯入色號", false);
            this.exportButton.Text = Localizer.LookupTranslation("匯出色號", false);
        }

        #endregion


        #region Methods

        private void ExportButton_Click(object sender, EventArgs e)
        {
            if (this.dataGridView != null)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "轉出色號";
                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.FileName = "output";
                saveFileDialog1.Filter = "文字檔案|*.txt|CSV檔案|*.csv";
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = GridHelper.GetDataTable(ref this.dataGridView);
                    string filecontent = "";
                    String splitchar = ",";
                    // The comparison is exact and case-sensitive, so "output.txt" gets tabs but
                    // "OUTPUT.TXT" gets commas. Import uses the same rule, so a file only
                    // round-trips under the same extension.
                    if (Path.GetExtension(saveFileDialog1.FileName) == ".txt")
                    {
                        splitchar = "\t";
                    }
                    // A row with name A1, L 12.5 and a 3 becomes "{A1\t12.5\t3}\n" in a .txt file.
                    // Null cells give empty fields.
                    foreach (DataRow rooDataRow in dt.Rows)
                    {
                        filecontent += "{" + rooDataRow[AppState.DefaultPage]?.ToString() + splitchar + rooDataRow["【L】"]?.ToString() + splitchar +
                            rooDataRow["【a】"]?.ToString() + "}\n";
                    }
                    System.IO.File.WriteAllText(saveFileDialog1.FileName, filecontent);

                    DialogResult result = MessageBox.Show(Localizer.LookupTranslation("轉出完成!", false), Localizer.LookupTranslation("提示", false));
                }
            }
        }

        /// <summary>
        /// The prompt shown after a file is chosen does not change what follows: LoadRecords runs
        /// whichever button closes it.
        /// </summary>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "讀入色號轉換檔";
            openFileDialog1.DefaultExt = "txt";
            openFileDialog1.FileName = "sample";
            openFileDialog1.Filter = "文字檔案|*.txt|CSV檔案|*.csv";
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DialogResult result = MessageBox.Show(Localizer.LookupTranslation("是（{數值、數值);否（{數值、數值、 數值;都沒有（{數值）。", false), Localizer.LookupTranslation("提示", false));
                if (this.LoadRecords(openFileDialog1.FileName))
                {
                    DialogResult result2 = MessageBox.Show(Localizer.LookupTranslation("轉檔資料匯入已經完成！", false), Localizer.LookupTranslation("提示", false));
                }
            }
        }

        /// <summary>
        /// Returns false on a read failure or at the first malformed line, after the error box has
        /// been shown. Lines before that point have already been written and stay written. An empty
        /// file returns true and writes nothing.
        /// </summary>
        internal bool LoadRecords(string path)
        {
            String[] allLines = null;
            try
            {
                allLines = System.IO.File.ReadAllLines(path);
            }
            catch (Exception e)
            {
                MessageBox.Show(Localizer.TranslateWithFallback("檔案存取錯誤！\n格式錯誤！讀檔失敗！", true), Localizer.TranslateWithFallback("錯誤", true));
                return false;
            }
            foreach (String oneline in allLines)
            {
                // The separator is chosen from the path's extension, by the same rule export uses.
                String splitchar = ",";
                if (Path.GetExtension(path) == ".txt")
                {
                    splitchar = "\t";
                }
                // The closing brace that export puts after each line's last value is dropped.
                String[] splitlines = oneline.TrimEnd('}').Split(new[] { splitchar }, StringSplitOptions.None);
                // Per-line parameter set whose keys match the @MATCHNAME, @【L】 and @【a】 names in
                // the statements below.
                Dictionary<string, string> stdvalue = new Dictionary<string, string>();
                // -1 marks a missing value, so a field that holds -1 is treated the same as an
                // empty one.
                double stdl = -1, stda = -1;
                // A line with no separator, such as an empty line or "{A1}", stops the whole
                // import at that point.
                if (splitlines.Length == 1)
                {
                    DialogResult result = MessageBox.Show(Localizer.LookupTranslation("檔案存取錯誤！\n格式錯誤！讀檔失敗！", false), Localizer.LookupTranslation("錯誤", false),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // An empty second field leaves stdl at -1. Any other text must pass
                // NumberChecker.IsNumeric before it is parsed.
                if (splitlines[1] != "")
                {
                    if (!NumberChecker.IsNumeric(splitlines[1]))
                    {
                        DialogResult result = MessageBox.Show(Localizer.LookupTranslation("檔案存取錯誤！\n格式錯誤！讀檔失敗！", false), Localizer.LookupTranslation("錯誤", false),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                    stdl = double.Parse(splitlines[1]);
                }
                // The third field is optional. A line such as "{A1\t12.5" splits into two parts
                // and leaves stda at -1.
                if (splitlines.Length>2)
                if (splitlines[2] != "")
                {

                    if (!NumberChecker.IsNumeric(splitlines[2]))
                    {
                        DialogResult result = MessageBox.Show(Localizer.LookupTranslation("檔案存取錯誤！\n格式錯誤！讀檔失敗！", false), Localizer.LookupTranslation("錯誤", false),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    stda = double.Parse(splitlines[2]);
                }

                //雙向轉換
                if (stdl == -1 || stda == -1)
                {
                    // For "{A1\t\t3}", stda is 3 and stdl is derived as ConvertUnitValue(3, "【a】",
                    // "【L】"). When both fields are missing, both values become 0 rather than -1.
                    if (stdl == -1 && stda != -1)
                    {
                        stdl = UnitConversion.ConvertUnitValue(stda, "【a】", "【L】");
                    }
                    else if (stda == -1 && stdl != -1)
                    {
                        stda = UnitConversion.ConvertUnitValue(stdl, "【L】", "【a】");
                    }
                    else
                    {
                        stda = 0;
                        stdl = 0;
                    }
                }
                // The values are stored as strings from double.ToString, so the database receives
                // their text form.
                stdvalue.Add("【L】", stdl.ToString());
                stdvalue.Add("【a】", stda.ToString());
                // The closing brace was already trimmed off, and Replace removes every "{", so
                // "{A1" becomes "A1".
                stdvalue.Add("MATCHNAME", splitlines[0].Replace("{", ""));
                // With a selected record, rows are keyed by COLORTYPE = Id2 and the line's name. An
                // existing row is updated, otherwise one is inserted with the line's name and values.
                if (this.selectedRecord != null)
                {
                    if (Program.Connection.ExecuteQuery("Select * from `" + AppState.DefaultPage + "` where COLORTYPE=" + this.selectedRecord.Id2.ToString() + " and MATCHNAME=@MATCHNAME", stdvalue).Rows.Count > 0)
                    {
                        Program.Connection.ExecuteNonQuery2(StringTable.Resolve(156222) + AppState.DefaultPage + "` where COLORTYPE=" + this.selectedRecord.Id2.ToString() + " and MATCHNAME=@MATCHNAME", stdvalue);
                    }
                    else
                    {
                        Program.Connection.ExecuteNonQuery2("insert into `" + AppState.DefaultPage + "` (COLORTYPE,MATCHNAME,`【L】`,`【a】`) VALUES (" + this.selectedRecord.Id2.ToString() + ",@MATCHNAME,@【L】,@【a】);", stdvalue);

                    }
                }
                else
                {
                    // Without a selected record, only rows already matching MATCHNAME are updated,
                    // so names not yet in the table are never created here. Each column is written
                    // only if ColumnExists reports it, in both the connection's database and the
                    // local one.
                    if (Program.Connection.ColumnExists(AppState.DefaultPage, "【L】"))
                    {
                        DatabaseHelper.ExecuteNonQueryWithParameters("update `" + AppState.DefaultPage + "` set `【L】`=@【L】 where MATCHNAME =@MATCHNAME;", stdvalue);
                    }
                    if (Program.Connection.ColumnExists(AppState.DefaultPage, "【a】"))
                    {
                        DatabaseHelper.ExecuteNonQueryWithParameters("update `" + AppState.DefaultPage + "` set `【a】`=@【a】 where MATCHNAME =@MATCHNAME;", stdvalue);
                    }
                    // This column name and its statement come from StringTable. Unlike the 【L】 and
                    // 【a】 updates, it has no matching LocalDatabase write below.
                    if (Program.Connection.ColumnExists(AppState.DefaultPage, StringTable.Resolve(156662)))
                    {
                        DatabaseHelper.ExecuteNonQueryWithParameters(StringTable.Resolve(156699) + AppState.DefaultPage + StringTable.Resolve(156568), stdvalue);
                    }
                    // The local writes are gated by Program.Connection.ColumnExists, the same
                    // check as the remote ones, not by a check on the local database.
                    if (Program.Connection.ColumnExists(AppState.DefaultPage, "【L】"))
                    {
                        LocalDatabase.ExecuteCommand("update `" + AppState.DefaultPage + "` set `【L】`=@【L】 where MATCHNAME =@MATCHNAME;", stdvalue, true);
                    }
                    if (Program.Connection.ColumnExists(AppState.DefaultPage, "【a】"))
                    {
                        LocalDatabase.ExecuteCommand("update `" + AppState.DefaultPage + "` set `【a】`=@【a】 where MATCHNAME =@MATCHNAME;", stdvalue, true);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Wired to Load in InitializeComponent and left empty, so loading the form does nothing
        /// beyond the designer setup.
        /// </summary>
        private void ExportForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not on finalization, and
        /// only when it is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the two fixed-size buttons, wires their Click handlers and sets up the form as a
        /// centered, non-resizable dialog. The button and form texts set here are replaced by the
        /// constructor's translations.
        /// </summary>
        private void InitializeComponent()
        {
            this.importButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.importButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importButton.ForeColor = System.Drawing.Color.Black;
            this.importButton.Location = new System.Drawing.Point(50, 43);
            this.importButton.Name = "button1";
            this.importButton.Size = new System.Drawing.Size(93, 71);
            this.importButton.TabIndex = 0;
            this.importButton.Text = "匯入色號";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // button2
            // 
            this.exportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportButton.ForeColor = System.Drawing.Color.Black;
            this.exportButton.Location = new System.Drawing.Point(219, 43);
            this.exportButton.Name = "button2";
            this.exportButton.Size = new System.Drawing.Size(93, 71);
            this.exportButton.TabIndex = 1;
            this.exportButton.Text = "匯出色號";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(369, 150);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.importButton);
            this.Font = new System.Drawing.Font("新細明體", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "form2";
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
