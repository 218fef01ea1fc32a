/*
 * Routes instrument operations either to a device object chosen by run mode or to a serial-port
 * client chosen by device model. The constructor captures the model name once and picks `primary`:
 * a TopazDeviceAdapter in demo mode, a DeviceBridge in hardware mode, and nothing otherwise. Each
 * method then tests hardware mode and/or whether the model is Full or Wide, in an order that
 * differs per method, and forwards to `primary` or `local`. When neither route applies, it returns
 * a neutral value such as false, "", -1 or null.
 */
namespace App
{
    #region "Using directives"
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    #endregion

    internal class SourceGateway
    {
        /// <summary>
        /// Assigned only by the constructor, and only in demo or hardware mode.
        /// </summary>
        internal TopazDeviceBase primary;

        /// <summary>
        /// Serial client used for the Full and Wide models; it is created for every instance,
        /// whatever the mode.
        /// </summary>
        internal SerialPortClient local = new SerialPortClient();

        /// <summary>
        /// Model name as text, compared against OptionKind2 names with case-sensitive equality
        /// everywhere except RunDiagnostics.
        /// </summary>
        private string deviceModel = "";

        internal SourceGateway()
        {
            this.deviceModel = MeasurementController.GetDeviceModel().ToString();
            // Demo is tested before hardware and returns early, so demo mode gets the adapter even
            // if hardware mode also reports true.
            if (MeasurementController.IsDemoMode())
            {
                this.primary = new TopazDeviceAdapter();
                return;
            }
            if (MeasurementController.IsHardwareMode())
            {
                this.primary = new DeviceBridge();
            }
        }

        internal bool HasData()
        {
            bool result;
            // Hardware mode wins over the model test here, so a Full model in hardware mode asks
            // `primary` rather than the port.
            if (MeasurementController.IsHardwareMode())
            {
                result = this.primary.Connect("");
            }
            else if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                result = this.local.IsPortReady();
            }
            else
            {
                result = false;
            }
            return result;
        }

        internal List<List<double>> GetSeries()
        {
            // No mode test here, so a Full or Wide model reads from the port even in hardware or
            // demo mode.
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.ReadSpectrumRows();
            }
            return null;
        }

        internal List<List<double>> LoadSeries(string path = "")
        {
            // Starts as an empty list, so the method returns an empty list rather than null when
            // no branch matches.
            List<List<double>> result = new List<List<double>>();
            if (MeasurementController.IsDemoMode())
            {
                // `path` is passed on only in demo mode; the other branches ignore it.
                result = this.primary.ReadSpectrumData(path);
            }
            else if (MeasurementController.IsHardwareMode())
            {
                result = this.primary.GetSpectralTable();
            }
            else if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                result = this.local.ReadValueTable();
            }
            return result;
        }

        /// <summary>
        /// The model test comes first, so Full/Wide always opens `port`, even in hardware mode;
        /// every other model calls `primary.Connect("")`.
        /// </summary>
        internal bool SaveSeries(string port = "") => this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString() ? this.local.OpenPort(port) : this.primary.Connect("");

        internal bool Connect()
        {
            bool result;
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                result = this.local.HasRange();
            }
            else
            {
                result = false;
            }
            return result;
        }

        internal bool Refresh()
        {
            bool result;
            if (MeasurementController.IsHardwareMode())
            {
                result = this.primary.IsCalibrated();
            }
            else if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                // The && short-circuits, so the status reply is checked only after calibration
                // reports true.
                result = this.local.HasCalibration() && this.local.CheckStatusReply();
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Full/Wide report the client's poll interval as the count; other models use the device's
        /// measurement count.
        /// </summary>
        internal int ItemCount => (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString()) ? this.local.PollInterval : this.primary.MeasurementCount;

        internal string GetValue(int index)
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.GetIlluminantName(index);
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                // The boolean result is returned as text, "True" or "False".
                return this.local.HasIndexedEntry(index).ToString();
            }
            return "";
        }

        internal DateTime? GetLastUpdated()
        {
            // The test is inverted compared with the other methods: Full/Wide get null, and any
            // other model gets the device's calibration date wrapped as a nullable.
            if (this.deviceModel != OptionKind2.Full.ToString() && this.deviceModel != OptionKind2.Wide.ToString())
            {
                return new DateTime?(this.primary.GetCalibrationDate());
            }
            return null;
        }

        internal int FindIndex(int index = -1)
        {
            // In hardware mode `index` is ignored and the device's last error code is returned.
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.GetLastError();
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.ParseLeadingInt(index);
            }
            return -1;
        }

        internal bool Append(int filter, int entry = -1, int count = 1)
        {
            bool result;
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                // `entry` is sent as text, so the default -1 becomes "-1"; `filter` is used only
                // on the device path.
                result = this.local.WaitForEntry(entry.ToString(), count);
            }
            else
            {
                result = this.primary.IsFilterEnabled(filter);
            }
            return result;
        }

        internal string GetName(string key = "")
        {
            string result;
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                result = this.local.ReadFirstField(key);
            }
            else
            {
                result = this.primary.GetDefaultValue(key);
            }
            return result;
        }

        internal bool Disconnect()
        {
            bool result;
            if (MeasurementController.IsHardwareMode())
            {
                // In hardware mode nothing is closed; the result is the device's busy flag.
                result = this.primary.IsBusy();
            }
            else if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                this.local.ClosePort();
                // Closing the port is reported as success without checking the outcome.
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        internal string GetLabel(string value)
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.BuildFilePath(value);
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.QueryRaw(value);
            }
            return "";
        }

        internal string ReadDescription()
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.GetFirmwareVersion();
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                // Full/Wide models raise an exception instead of returning a string, so callers
                // must not reach this for those models or must catch it.
                throw new Exception(StringTable.Resolve(126924));
            }
            return "";
        }

        internal string GetAddress(string value)
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.NormalizeName(value);
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.WrapQuery(value);
            }
            return "";
        }

        internal string Fetch(int index, int step)
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.GetWavelengthLabel(index, step);
            }
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.BuildPairCommand(index, step);
            }
            return "";
        }

        internal Dictionary<int, string> GetLookup()
        {
            if (MeasurementController.IsHardwareMode())
            {
                return this.primary.GetIlluminantMap();
            }
            // Only hardware mode has a lookup; every other case yields null.
            return null;
        }

        internal string Update(string key, string label)
        {
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                return this.local.ComposeQuery(key, label);
            }
            return this.primary.FormatMeasurementLabel(key, label);
        }

        internal bool Sync()
        {
            bool result;
            if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                result = this.local.HasVersion();
            }
            else
            {
                result = this.primary.SetAutoZero(false);
            }
            return result;
        }

        internal List<int> GetPageSizes()
        {
            // Full offers five sizes, from 15 to 110. Wide offers the same list without 110. Other
            // models use the device's wavelength list, with no mode test.
            if (this.deviceModel == OptionKind2.Full.ToString())
            {
                return new List<int>
                {
                    15,
                    25,
                    45,
                    75,
                    110
                };
            }
            if (this.deviceModel == OptionKind2.Wide.ToString())
            {
                return new List<int>
                {
                    15,
                    25,
                    45,
                    75
                };
            }
            return this.primary.GetWavelengths();
        }

        internal void RunDiagnostics()
        {
            if (MeasurementController.IsHardwareMode())
            {
                // Sync's result is kept but not inspected. In hardware mode, Sync is
                // `primary.SetAutoZero(false)` unless the model is Full or Wide.
                bool flag = this.Sync();
                int num = 1;
                // Starting at 1 means the loop runs only when ItemCount is at least 2, so the
                // division below never divides by zero.
                while (num < this.ItemCount)
                {
                    string text = this.GetLabel(num.ToString());
                    string text2 = this.Update(num.ToString(), StringTable.Resolve(103438) + num.ToString());

                    // Integer division spreads 1000 over the items; for example, an ItemCount of 4
                    // gives a step of 250, and 3 gives 333.
                    string text3 = this.Fetch(num, 1000 / this.ItemCount);
                    num++;
                }

                // Register(3) and Remove(2) are issued in this order, and their results are not
                // acted on.
                _ = this.Register(3);

                bool flag2 = this.Remove(2);
                _ = this.GetValue(1);
                // Reads value 1, waits 100 ms, then reads it again before the final Refresh.
                System.Threading.Thread.Sleep(100);
                _ = this.GetValue(1);
                bool flag3 = this.Refresh();
            }
            // This is the only case-insensitive model comparison. In hardware mode with a Custom
            // model, Sync therefore runs twice.
            if (this.deviceModel.ToLower() == OptionKind2.Custom.ToString().ToLower())
            {
                this.Sync();
            }
        }

        internal bool IsValidDate(DateTime date)
        {
            // && binds tighter than ||. Outside both hardware and demo mode the result is always
            // true; otherwise it is the device's expiry check for `date`.
            return !MeasurementController.IsHardwareMode() && !MeasurementController.IsDemoMode() || this.primary.IsCalibrationExpired(date);
        }

        /// <summary>
        /// The same flag becomes a delay from the serial client for Full/Wide, or a device code for
        /// other models.
        /// </summary>
        internal int GetCode(bool flag) => (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString()) ? this.local.GetDelay(flag) : this.primary.ResolveFlagCode(flag);

        internal bool Register(int id)
        {
            bool result;
            if (MeasurementController.IsHardwareMode())
            {
                result = this.primary.IsIlluminantSupported(id);
            }
            else if (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString())
            {
                // The id is sent to the client as its decimal text.
                result = this.local.CheckChannelReply(id.ToString());
            }
            else
            {
                result = false;
            }
            return result;
        }

        internal bool Verify()
        {
            bool result;
            // Hardware mode forces false here, even for Full or Wide models.
            if (!MeasurementController.IsHardwareMode() &&
                (this.deviceModel == OptionKind2.Full.ToString() ||
                 this.deviceModel == OptionKind2.Wide.ToString()))
            {
                result = this.local.IsAcknowledged();
            }
            else
            {
                result = false;
            }
            return result;
        }

        internal string ReadSnapshot()
        {
            if (!MeasurementController.IsHardwareMode() && (this.deviceModel == OptionKind2.Full.ToString() || this.deviceModel == OptionKind2.Wide.ToString()))
            {
                // The four reads run in a fixed order: name, model, firmware, version. Their
                // results are not returned, and the method yields "" in every case.
                string nameField = this.local.ReadNameField();
                this.local.ReadModel();
                string firmware = this.local.ReadFirmware();
                string version = this.local.ReadVersion();
            }
            return "";
        }

        internal bool Remove(int id)
        {
            bool result;
            if (MeasurementController.IsHardwareMode())
            {
                // Outside hardware mode the answer is always false, whatever the model.
                result = this.primary.IsModeSupported(id);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// &amp;&amp; short-circuits, so `primary` is consulted only in hardware mode.
        /// </summary>
        internal bool Exists(string id)=> MeasurementController.IsHardwareMode() && this.primary.SelectProfile(id);

        internal string GetCaption(string property)
        {
            if (MeasurementController.IsHardwareMode())
            {
                // Property text comes only from the device in hardware mode; every other case
                // returns "".
                return this.primary.GetStringProperty(property);
            }
            return "";
        }

        internal bool Delete(string profile)
        {
            if (MeasurementController.IsHardwareMode())
            {
                // Loads the named profile through the device only in hardware mode; otherwise
                // returns false without attempting it.
                return this.primary.LoadProfile(profile);
            }
            return false;
        }
    }
}
