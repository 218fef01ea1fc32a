/*
 * Collects measurement data from a serial port or, in hardware mode, from the controller's
 * backend, and exports it as an AES-encrypted zip. The constructor fills the port list and
 * translates the control texts. In hardware mode it also hides the port choice and the save
 * button. The measure button clears the buffer, disables the form and starts the controller with
 * OnDataReceived as the callback. Each chunk is appended to receivedData until the end marker
 * arrives; the marker re-enables the form and then either saves at once (hardware mode) or shows
 * the save button. The search button starts a batch run whose callback only reports an error
 * status.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Web;
using RallaFen;
using RallaFen.Utils.IO.COM;

namespace App
{
    class ComExportForm : Form
    {
        System.Drawing.Point startPoint = new System.Drawing.Point(0, 0);
        private IContainer components;
        private RallaFen.Utils.IO.COM.COMPorts comPorts = new COMPorts();
        System.Windows.Forms.ComboBox portComboBox;
        System.Windows.Forms.SaveFileDialog saveFileDialog;
        System.Windows.Forms.Label portLabel;
        System.Windows.Forms.Label statusLabel;
        System.Windows.Forms.Button searchButton, measureButton, saveButton;
        System.Windows.Forms.PictureBox logoPictureBox;
        private RallaFen.Utils.IO.COM.SerialCommunication serialCommunication = new SerialCommunication(StringTable.Resolve(13991), null);
        private App.MeasurementController measurementController = new App.MeasurementController();
        /// <summary>
        /// Buffer for all text received in one measurement run; the measure and search handlers
        /// reset it, and SaveButton_Click treats an empty buffer as nothing to save.
        /// </summary>
        string receivedData = "";

        internal ComExportForm()
        {
            // Registers this form in the window manager's shared field, so other code reaching
            // that field gets this dialog.
            App.WindowManager.chartForm = this;
            InitializeComponent();
            string[] portNames = comPorts.getCOMPorts(); //모든 COM 포트 가져오기
            // Stops at the array end or at the first null entry, whichever comes first; for
            // example ["COM1","COM3",null] adds two items.
            for (int i = 0; i < portNames.Length && portNames[i] != null; i++)
                portComboBox.Items.Add(portNames[i]);
            portComboBox.SelectedItem = App.LicenseManager.StatusText;
            //control text 국제화
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14000), false);
            searchButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14059), false);
            measureButton.Text = Localizer.LookupTranslation(StringTable.Resolve(11317), false);
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(14098), false);

            this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
            // In hardware mode the backend is used instead of a port name, so the port combo box
            // and the manual save button are hidden.
            if (MeasurementController.IsHardwareMode())
            {
                saveButton.Visible = false;

                if (MeasurementController.Backend.IsConnected())
                {
                    // Turns auto-zero off on the backend only if it is already connected; the
                    // result is kept in a local that nothing reads.
                    bool synchronized = MeasurementController.Backend.SetAutoZero(false);
                }

                portLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(13186), false);
                portComboBox.Visible = false;
                //텍스트 박스 선택 리스트 박스는 보이지 않게 설정
            }
            else{
                portLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14123), false);
            }
            saveButton.Text = Localizer.LookupTranslation(StringTable.Resolve(10361), false);

            logoPictureBox.Image = (System.Drawing.Image)ResourceCache.LoadBitmap(StringTable.Resolve(14196), false, true);
        }

        void MeasureButton_Click(object sender, EventArgs e)
        {
            string portName = "";
            receivedData = "";
            saveButton.Visible = false;

            // Without hardware mode a port must be chosen; portName stays empty in hardware mode
            // and is passed that way to the controller.
            if (!MeasurementController.IsHardwareMode())
            {
                if (portComboBox.SelectedIndex == -1)
                {
                    MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(13058), false));
                    return;
                }
                portName = portComboBox.SelectedItem.ToString();
            }
            else
            {
                if (!CheckConnection()) return;
            }

            // The whole form stays disabled during measurement; only the end-marker path in
            // OnDataReceived sets Enabled back to true.
            this.Enabled = false;

            // Chained assignment: the button and the status label both get the same translated
            // text.
            measureButton.Text =
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(13111), false);

            measurementController.StatusLabel = statusLabel;
            measurementController.StartMeasurement(portName, delegate (string data)
                                                                        {
                                                                            return OnDataReceived(data);
                                                                        });
        }

        private bool CheckConnection()
        {
            if (!MeasurementController.Backend.IsConnected())
            {
                DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(13186), false));
                return false;
            }

            return true;
        }

        internal string OnDataReceived(string data)
        {            
            // Data is appended before any check, so the end marker itself also ends up in the
            // buffer.
            this.receivedData += data;

            if(data == "")
            {
                return null;
            }
            // The end marker is a fixed string-table entry; every other non-empty chunk is only
            // buffered.
            if (data == StringTable.Resolve(13259))
            {
                if (MeasurementController.IsHardwareMode())
                {
                    // The callback may run off the UI thread, so Invoke moves the work onto the
                    // thread that owns the controls.
                    if (this.InvokeRequired) { saveButton.Invoke((MethodInvoker)EnableAndSave);
                    }
                    else
                    {
                        this.Enabled = true;
                        SaveButton_Click(null, null);
                    }
                }
                else
                {
                    if (saveButton.InvokeRequired) saveButton.Invoke((MethodInvoker)ShowSaveButton);
                    else ShowSaveButton();
                }
            }

            return null;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void PortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void ComExportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            measurementController.Disconnect();
        }
        private void SaveButton_Click(object sender = null, EventArgs e = null)
        {
            // An empty buffer resets the button and status texts and ends here, without opening
            // the dialog.
            if (receivedData == "")
            {
                measureButton.Text = Localizer.LookupTranslation(StringTable.Resolve(11317), false);
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10662), false);
                return;
            }

            saveFileDialog.InitialDirectory = Convert.ToString(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
            saveFileDialog.Filter = StringTable.Resolve(13268);
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.FileName = StringTable.Resolve(13287);
            saveFileDialog.OverwritePrompt = true;

            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Raw data goes first to a temporary file named after the chosen path plus a
                // suffix, which is then packed into the zip at the chosen path.
                string logFilePath = saveFileDialog.FileName + StringTable.Resolve(13302);
                FileWriter fileWriter = new FileWriter();
                fileWriter.WriteFile(logFilePath, receivedData);

                // Any existing file at the chosen path is deleted first, so the zip is written to
                // a fresh file.
                if (System.IO.File.Exists(saveFileDialog.FileName)) System.IO.File.Delete(saveFileDialog.FileName);
                Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(saveFileDialog.FileName) { Encryption = Ionic.Zip.EncryptionAlgorithm.WinZipAes256 };
                zipFile.Password = StringTable.Resolve(13309);
                // The temporary file is stored in the archive under a fixed entry name from the
                // string table, not under its own name.
                Ionic.Zip.ZipEntry entry = zipFile.AddFile(logFilePath, StringTable.Resolve(13342));
                zipFile.Save();
                // The temporary file is removed after the zip is saved, so only the archive stays
                // on disk.
                if (File.Exists(logFilePath)) System.IO.File.Delete(logFilePath);

                // Starts the process named in the string table, passing the folder of the saved
                // zip as its argument.
                System.Diagnostics.Process explorer = System.Diagnostics.Process.Start(StringTable.Resolve(13347), System.IO.Path.GetDirectoryName(saveFileDialog.FileName));
            }
            // This status is set whether the dialog was confirmed or cancelled.
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(13372), false);
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            receivedData = "";
            saveButton.Visible = false;
            string com_port_name = "";
            if (!MeasurementController.IsHardwareMode())
            {
                if (portComboBox.SelectedIndex == -1)
                {
                    DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(13058), false));
                    return;
                }
                com_port_name = portComboBox.SelectedItem.ToString();
            }
            else
            {
                if (!CheckConnection()) return;
            }

            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(13427), false);
            // The batch run receives the license manager's product key as its prompt.
            measurementController.Prompt = App.LicenseManager.ProductKey;
            measurementController.StatusLabel = statusLabel;
            // The form stays enabled here, unlike in the measure run; the returned flag is not
            // read.
            bool result = measurementController.StartBatch(com_port_name, delegate (string data)
            {
                return OnTransferError(data);
            });
        }

        /// <summary>
        /// Ignores the data it receives and always reports the same translated status, returning an
        /// empty string to the controller.
        /// </summary>
        internal string OnTransferError(string data)
        {
            measurementController.ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(13472), false));
            return "";
        }
        private void ComExportForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the designer component container only on an explicit dispose, then defers to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(App.ComExportForm));
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.statusLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.measureButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // portComboBox
            // 
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Location = new System.Drawing.Point(440, 218);
            this.portComboBox.Name = StringTable.Resolve(12207);
            this.portComboBox.Size = new System.Drawing.Size(108, 22);
            this.portComboBox.TabIndex = 38;
            this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.PortComboBox_SelectedIndexChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.statusLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Resolve(13517))));
            this.statusLabel.Location = new System.Drawing.Point(161, 151);
            this.statusLabel.Name = StringTable.Resolve(11933);
            this.statusLabel.Size = new System.Drawing.Size(362, 31);
            this.statusLabel.TabIndex = 47;
            this.statusLabel.Text = StringTable.Resolve(13550);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // portLabel
            //
            this.portLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.portLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Resolve(13591))));
            this.portLabel.Location = new System.Drawing.Point(118, 214);
            this.portLabel.Name = StringTable.Resolve(13642);
            this.portLabel.Size = new System.Drawing.Size(270, 26);
            this.portLabel.TabIndex = 41;
            this.portLabel.Text = StringTable.Resolve(13681);
            this.portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // searchButton
            // 
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchButton.Location = new System.Drawing.Point(56, 309);
            this.searchButton.Name = StringTable.Resolve(13736);
            this.searchButton.Size = new System.Drawing.Size(166, 50);
            this.searchButton.TabIndex = 57;
            this.searchButton.Text = StringTable.Resolve(13753);
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // measureButton
            // 
            this.measureButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.measureButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measureButton.Location = new System.Drawing.Point(263, 308);
            this.measureButton.Name = StringTable.Resolve(13774);
            this.measureButton.Size = new System.Drawing.Size(166, 50);
            this.measureButton.TabIndex = 58;
            this.measureButton.Text = StringTable.Resolve(13795);
            this.measureButton.UseVisualStyleBackColor = true;
            this.measureButton.Click += new System.EventHandler(this.MeasureButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.Location = new System.Drawing.Point(462, 309);
            this.saveButton.Name = StringTable.Resolve(13836);
            this.saveButton.Size = new System.Drawing.Size(166, 50);
            this.saveButton.TabIndex = 59;
            this.saveButton.Text = StringTable.Resolve(13867);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Location = new System.Drawing.Point(13, 13);
            this.logoPictureBox.Name = StringTable.Resolve(13890);
            this.logoPictureBox.Size = new System.Drawing.Size(300, 89);
            this.logoPictureBox.TabIndex = 60;
            this.logoPictureBox.TabStop = false;
            // 
            // ComExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(709, 379);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.measureButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portComboBox);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(13905);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(13962);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ComExportForm_FormClosed);
            this.Load += new System.EventHandler(this.ComExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke in hardware mode: the form is enabled again, then
        /// saving starts without a button click.
        /// </summary>
        private void EnableAndSave()
        {
            this.Enabled = true;
            SaveButton_Click(null, null);
        }

        /// <summary>
        /// Non-hardware path for the end marker: the form is enabled again and the user is left to
        /// start the save.
        /// </summary>
        private void ShowSaveButton()
        {
            this.Enabled = true;
            saveButton.Visible = true;
        }
    }
}
