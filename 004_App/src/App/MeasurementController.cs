/*
 * Runs colour and spectrum measurements either through the shared static Backend object or over a
 * serial port. The licence-derived device model picks the path: the demo and hardware modes call
 * Backend directly, and any other model uses the serial path. On the serial path, a Start method
 * records the operation name and OpenConnection resets the port, step, buffer and a 5-second
 * timeout timer. A worker thread then runs that operation's step routine. Each reply handler adds
 * incoming text to ReceivedBuffer, and when a marker string appears it calls the step routine
 * again for the current step. Each command therefore waits for the device's reply before the next
 * one is sent. Results and status text go out through replyHandler, spectrumHandler and
 * StatusLabel.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RallaFen.Utils.IO.COM;
using RallaFen.Model.COM.Spectro;

namespace App
{
	/// <summary>
	/// The step, ReceivedBuffer and firstReply fields are read and written both by the step
	/// routines and by the reply handlers, so each handler decides what to do from the step value
	/// the routine left behind.
	/// </summary>
	internal class MeasurementController
	{
		/// <summary>
		/// Replaced on every serial OpenConnection; the earlier instance's port is closed first.
		/// </summary>
		private RallaFen.Utils.IO.COM.SerialCommunication serial;
		internal System.Windows.Forms.Label StatusLabel;
		/// <summary>
		/// Receives result text, the per-sample header lines of the measurement operation and its
		/// closing string.
		/// </summary>
		private System.Func<string, string> replyHandler;
		/// <summary>
		/// Set only on the hardware path of StartSpectrumMeasurement, and invoked by
		/// RunSpectrumSteps in hardware mode.
		/// </summary>
		private System.Func<System.Collections.Generic.List<System.Collections.Generic.List<double>>, string> spectrumHandler;
		private System.Threading.AutoResetEvent signal;
		private System.Threading.Thread worker;
		internal SourceGateway Simulator;
		/// <summary>
		/// Position in the active step routine; 10 marks a port that failed to open in the batch
		/// and measurement routines.
		/// </summary>
		private int step;
		/// <summary>
		/// Collects raw reply text until a marker is found; cleared before each command so a marker
		/// from an older reply is not matched again.
		/// </summary>
		internal string ReceivedBuffer = "";
		internal string Prompt = StringTable.Resolve(215049);
		private System.Windows.Forms.Timer timeoutTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Makes a reply handler stop the timeout timer only on the first chunk after an open or a
		/// retry.
		/// </summary>
		private bool firstReply = true;
		/// <summary>
		/// One-based number of the sample being read, compared with sampleCount to decide whether
		/// more samples follow.
		/// </summary>
		private int sampleIndex = 1;
		/// <summary>
		/// Backend is static, so each new instance replaces it for all instances; when neither mode
		/// applies, the field initializer's DeviceBridge stays.
		/// </summary>
		internal MeasurementController()
		{
			if (IsDemoMode())
			{
				Backend = new TopazDeviceAdapter();
			}
			else
			{
				if (IsHardwareMode())
				{
					Backend = new DeviceBridge();
				}
			}
		}
		/// <summary>
		/// Name of the last started serial operation; OnTimeoutTick compares it to pick the routine
		/// to restart.
		/// </summary>
		private static string currentOperation = "";
		/// <summary>
		/// Reset to 0 on each serial open; the opening status text is shown only while it is 0, so
		/// retries do not repeat it.
		/// </summary>
		private static int timeoutCount = 0;
		internal static TopazDeviceBase Backend = new DeviceBridge();
		internal static System.Collections.Generic.List<int> IntegrationTimes = new System.Collections.Generic.List<int>() { 15, 25, 45, 75, 110 };
		/// <summary>
		/// Number of samples reported by the device at measurement step 5.
		/// </summary>
		private static int sampleCount = 0;
		/// <summary>
		/// In demo or hardware mode no port is opened: a temporary SourceGateway runs diagnostics
		/// and disconnects, and the method returns true. Otherwise it returns the result of
		/// setCOMPortSettings after resetting all per-operation state.
		/// </summary>
		internal bool OpenConnection(string portName = null, System.Func<string, string> replyHandler = null, System.Func<string, string> dataReceived = null)
		{
			bool opened = false;
			this.replyHandler = replyHandler;
			if (IsDemoMode() || IsHardwareMode())
			{
				SourceGateway gateway = new SourceGateway();
				gateway.RunDiagnostics();
				gateway.Disconnect();
				opened = true;
			}
			else
			{
				// Closes the earlier port before a new SerialCommunication is made for it.
				if (serial != null)
				{
					if (serial.com.serialPort1.IsOpen)
					{
						serial.com.serialPort1.Close();
					}
				}
				serial = new RallaFen.Utils.IO.COM.SerialCommunication(portName, dataReceived);
				// 9600 baud, no parity, 8 data bits, one stop bit.
				opened = serial.com.setCOMPortSettings(9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, true);
				if (worker != null)
				{
					// Stops a worker left from an earlier operation so it no longer moves the
					// shared step field.
					worker.Abort();
				}
				signal = new System.Threading.AutoResetEvent(true);
				step = 0;
				ReceivedBuffer = "";
				// A fresh timer is created on each open after the earlier one is stopped,
				// so only the newest timer ticks.
				timeoutTimer.Stop();
				timeoutTimer = new System.Windows.Forms.Timer();
				timeoutTimer.Interval = 5000;
				timeoutTimer.Tick += new System.EventHandler(OnTimeoutTick);
				firstReply = true;
				timeoutTimer.Start();
				// Gives the new operation the full set of timer retries.
				timeoutCount = 0;
			}
			return opened;
		}
		/// <summary>
		/// Refreshes the illuminant map first, then returns the Backend index for the given mode.
		/// </summary>
		internal int GetCode(string mode)
		{
			Backend.GetIlluminantMap();
			return Backend.IndexOfMode(mode);
		}
		/// <summary>
		/// Returns false only when the wavelength map is null, before any item is added. For
		/// example, the map {400:3, 500:3} gives the secondary box three numbered entries (1 to 3)
		/// and the primary box two labels. The secondary box is filled only while the primary box
		/// is still empty, which is during the first pair.
		/// </summary>
		internal bool PopulateComboBoxes(System.Windows.Forms.ComboBox primaryComboBox, System.Windows.Forms.ComboBox secondaryComboBox)
		{
			Backend.Connect("");
			Backend.IsCalibrated();
			if (IsDemoMode())
			{
				RallaFen.Model.COM.Spectro.TopazJobCustom[] jobs = Backend.GetCustomJobs();
				// DataSource is cleared before Items.Clear because WinForms does not allow Items
				// to change while a data source is bound.
				primaryComboBox.DataSource = null;
				primaryComboBox.Items.Clear();
				primaryComboBox.ValueMember = StringTable.Resolve(214403);
				primaryComboBox.DisplayMember = StringTable.Resolve(2140);
				primaryComboBox.DataSource = jobs;
			}
			else
			{
				System.Collections.Generic.Dictionary<int, int> indexMap = Backend.GetWavelengthIndexMap();
				if (indexMap == null)
				{
					return false;
				}
				foreach (System.Collections.Generic.KeyValuePair<int, int> pair in indexMap)
				{
					string label;
					if (primaryComboBox.Items.Count == 0)
					{
						int i = 0;
						while (i < pair.Value)
						{
							secondaryComboBox.Items.Add(StringTable.Resolve(11212) + (i + 1).ToString());
							i++;
						}
					}
					label = Backend.GetDefaultValue(pair.Key.ToString());
					// Falls back to the key's number when the default value equals that fixed
					// string.
					if (label == StringTable.Resolve(128342))
					{
						label = pair.Key.ToString();
					}
					primaryComboBox.Items.Add(label);
				}
			}
			// The first entry of each filled box is selected so a box never starts with no
			// selection.
			if (primaryComboBox.Items.Count > 0)
			{
				primaryComboBox.SelectedIndex = 0;
			}
			if (secondaryComboBox.Items.Count > 0)
			{
				secondaryComboBox.SelectedIndex = 0;
			}
			ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(10361), false));
			return true;
		}
		/// <summary>
		/// Returns null for a null table or for fewer than three rows. Each row is padded in place,
		/// changing the caller's lists: 4 zeros are added in front and 9 at the end, so a 31-value
		/// row becomes 44 values. Only rows 0, 1 and 2 are converted to CIELAB, in that order, and
		/// further rows are ignored.
		/// </summary>
		private System.Collections.Generic.List<System.Collections.Generic.List<double>> ConvertToLab(System.Collections.Generic.List<System.Collections.Generic.List<double>> spectra)
		{
			if (spectra == null)
			{
				return null;
			}
			if (spectra.Count < 3)
			{
				return null;
			}
			int row = 0;
			while (row < spectra.Count)
			{
				// Because the padding changes the lists themselves, passing the same table twice
				// pads it twice.
				for (int i = 0; i < 4; i++)
				{
					spectra[row].Insert(0, 0.0);
				}
				for (int i = 0; i < 9; i++)
				{
					spectra[row].Add(0.0);
				}
				row++;
			}
			System.Collections.Generic.List<System.Collections.Generic.List<double>> result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			double[] firstLab = Sp2Lab.SpectralConverter.CielabFromSpectral(spectra[(0)].ToArray());
			List<Double> values = new List<Double>();
			foreach (double value in firstLab)
			{
				values.Add(value);
			}
			result.Add(values);
			double[] secondLab = Sp2Lab.SpectralConverter.CielabFromSpectral(spectra[(1)].ToArray());
			values = new List<Double>();
			foreach (double value in secondLab)
			{
				values.Add(value);
			}
			result.Add(values);
			double[] thirdLab = Sp2Lab.SpectralConverter.CielabFromSpectral(spectra[(2)].ToArray());
			values = new List<Double>();
			foreach (double value in thirdLab)
			{
				values.Add(value);
			}
			result.Add(values);
			return result;
		}
		/// <summary>
		/// Only demo mode reads job data; every other mode returns null.
		/// </summary>
		internal System.Collections.Generic.List<System.Collections.Generic.List<double>> Measure(string jobName)
		{
			if (IsDemoMode())
			{
				return Backend.ReadReflectanceData(jobName);
			}
			return null;
		}
		/// <summary>
		/// Calls the Backend checks in a fixed order, ignoring their results, then converts the
		/// spectral table to three Lab rows, or returns null if it has fewer than three rows.
		/// </summary>
		internal System.Collections.Generic.List<System.Collections.Generic.List<double>> Measure(int illuminantIndex, int filterIndex)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<double>> spectra = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			Backend.IsCalibrated();
			Backend.GetIlluminantName(illuminantIndex);
			Backend.IsFilterEnabled(filterIndex);
			ShowStatus(StringTable.Resolve(214424));
			spectra = Backend.GetSpectralTable();
			return ConvertToLab(spectra);
		}
		/// <summary>
		/// Same call order as Measure, but returns the spectral table unpadded and unconverted.
		/// </summary>
		internal System.Collections.Generic.List<System.Collections.Generic.List<double>> MeasureRaw(int illuminantIndex, int filterIndex)
		{
			Backend.IsCalibrated();
			Backend.GetIlluminantName(illuminantIndex);
			Backend.IsFilterEnabled(filterIndex);
			ShowStatus(StringTable.Resolve(214424));
			return Backend.GetSpectralTable();
		}
		/// <summary>
		/// Runs on the UI thread. Ticks 1 to 3 abort a live worker and restart the current
		/// operation from step 0. Tick 4 shows a message and stops the timer with no further retry.
		/// </summary>
		private void OnTimeoutTick(object sender, System.EventArgs args)
		{
			timeoutCount++;
			if (worker != null)
			{
				if (worker.IsAlive)
				{
					worker.Abort();
				}
			}
			if (timeoutCount == 4)
			{
				if (StatusLabel != null)
				{
					StatusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(214449), false);
				}
				timeoutTimer.Stop();
				return;
			}
			step = 0;
			// Only the routine whose name equals currentOperation is restarted.
			if (currentOperation == StringTable.Resolve(214516))
			{
				worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunSpectrumSteps));
				worker.Start();
			}
			if (currentOperation == StringTable.Resolve(214539))
			{
				worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunBatchSteps));
				worker.Start();
			}
			if (currentOperation == StringTable.Resolve(214556))
			{
				worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunMeasurementSteps));
				worker.Start();
			}
			// The next reply stops the timer again, and partial text from the failed attempt is
			// dropped.
			firstReply = true;
			ReceivedBuffer = "";
		}
		/// <summary>
		/// Uses ProcessRepeatReply as the data handler and starts sample numbering again at 1.
		/// </summary>
		internal void StartMeasurement(string portName, System.Func<string, string> replyHandler)
		{
			currentOperation = StringTable.Resolve(214556);
			// Sample numbering starts at 1, matching the field's initial value.
			sampleIndex = 1;
			OpenConnection(portName, replyHandler, new System.Func<string, string>(ProcessRepeatReply));
			worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunMeasurementSteps));
			worker.Start();
		}
		/// <summary>
		/// In hardware mode it reads once at once, provided a dark measurement exists; otherwise it
		/// shows a status and returns. The serial path instead opens the port with ProcessReply and
		/// starts RunSpectrumSteps.
		/// </summary>
		internal void StartSpectrumMeasurement(string portName = null, System.Func<string, string> replyHandler = null, System.Func<System.Collections.Generic.List<System.Collections.Generic.List<double>>, string> spectrumHandler = null)
		{
			currentOperation = StringTable.Resolve(214516);
			if (IsHardwareMode())
			{
				this.spectrumHandler = spectrumHandler;
				step = 0;
				Backend.IsCalibrated();
				if (!Backend.IsDarkMeasured())
				{
					ShowStatus(StringTable.Resolve(214571));
					return;
				}
				// spectrumHandler must be non-null here, or the call throws
				// NullReferenceException.
				this.spectrumHandler.Invoke(Backend.ReadSpectrumData(""));
				return;
			}
			OpenConnection(portName, replyHandler, new System.Func<string, string>(ProcessReply));
			worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunSpectrumSteps));
			worker.Start();
		}
		/// <summary>
		/// Starts the worker only when the port settings were applied, and returns that result.
		/// </summary>
		internal bool StartBatch(string portName = null, System.Func<string, string> replyHandler = null)
		{
			currentOperation = StringTable.Resolve(214539);
			bool opened = OpenConnection(portName, replyHandler, new System.Func<string, string>(ProcessBatchReply));
			if (opened)
			{
				worker = new System.Threading.Thread(new System.Threading.ThreadStart(RunBatchSteps));
				worker.Start();
			}
			return opened;
		}
		/// <summary>
		/// In hardware mode it checks calibration, turns auto-zero off and checks again; any
		/// failure shows one status. Success passes the reply marker string to replyHandler. On the
		/// serial path, steps 0 to 2 run in one chain: step 2 sets step to 3 and sends
		/// SetAveraging, ending the chain. From step 3 on, ProcessBatchReply calls this method when
		/// a marker arrives.
		/// </summary>
		private void RunBatchSteps()
		{
			if (IsHardwareMode())
			{
				if (!Backend.IsCalibrated())
				{
					ShowStatus(StringTable.Resolve(214634));
					return;
				}
				if (!Backend.SetAutoZero(false))
				{
					ShowStatus(StringTable.Resolve(214634));
					return;
				}
				if (!Backend.IsCalibrated())
				{
					ShowStatus(StringTable.Resolve(214634));
					return;
				}
				replyHandler.Invoke(StringTable.Resolve(126257));
				return;
			}
			switch (step)
			{
				case 0:
					if (serial.openPort())
					{
						if (timeoutCount == 0)
						{
							ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(214679), false));
						}
						step = 1;
					}
					else
					{
						// No command is sent after a failed open, so no reply comes and the
						// timeout timer's retry follows.
						step = 10;
					}
					break;
				case 1:
					step++;
					SerialPortClient.SetChannel(serial, LicenseManager.RenewalFlag);
					// Waits 2000 ms after SetChannel before the chained step 2 runs.
					System.Threading.Thread.Sleep(2000);
					break;
				case 2:
					// Cleared before the command so the handler's marker check sees only this
					// command's reply.
					ReceivedBuffer = "";
					// The step is advanced before sending, so a quick reply is matched against the
					// new step.
					step++;
					SerialPortClient.SetAveraging(serial, LicenseManager.RenewalFlag);
					break;
				case 3:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetMode(serial, LicenseManager.RenewalFlag);
					break;
				case 4:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetUnit(serial, LicenseManager.RenewalFlag);
					break;
				case 5:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetScale(serial, LicenseManager.RenewalFlag);
					break;
				case 6:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetPrecision(serial, LicenseManager.RenewalFlag);
					break;
				case 7:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetLabel(serial, LicenseManager.RenewalFlag);
					// After the last command, step is 8; ProcessBatchReply treats the next marker
					// at step 8 as completion.
					worker.Abort();
					break;
				default: ReportFailure(); return;
			}
			if (step <= 2)
			{
				RunBatchSteps();
			}
		}
		/// <summary>
		/// In hardware mode the first call waits for a dark measurement, then hands one spectrum to
		/// spectrumHandler. On the serial path, a failed open is reported at once. Steps 0 to 2 run
		/// chained and send SetMode. ProcessReply then drives steps 3 to 5, and step 5 leaves step
		/// at 6 for the final reply.
		/// </summary>
		private void RunSpectrumSteps()
		{
			if (IsHardwareMode())
			{
				if (!Backend.Connect(""))
				{
					ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(10288), false));
					return;
				}
				if (step == 0)
				{
					ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(214748), false));
					// Polls every 100 ms with no limit until IsDarkMeasured returns true.
					while (!Backend.IsDarkMeasured())
					{
						System.Threading.Thread.Sleep(100);
					}
					step++;
				}
				spectrumHandler.Invoke(Backend.ReadSpectrumData(""));
				return;
			}
			switch (step)
			{
				case 0:
					if (serial.openPort())
					{
						if (timeoutCount == 0)
						{
							ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(13111), false));
						}
						step = 1;
					}
					else
					{
						ReportFailure();
					}
					break;
				case 1:
					step++;
					SerialPortClient.SetChannel(serial, LicenseManager.RenewalFlag);
					System.Threading.Thread.Sleep(2000);
					break;
				case 2:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetMode(serial, LicenseManager.RenewalFlag);
					break;
				case 3:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetOffset(serial, LicenseManager.RenewalFlag);
					break;
				case 4:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetLimit(serial, LicenseManager.RenewalFlag);
					break;
				case 5:
					ReceivedBuffer = "";
					step++;
					SerialPortClient.SetSpeed(serial, LicenseManager.RenewalFlag);
					worker.Abort();
					return;
				default: ReportFailure(); return;
			}
			if (step <= 2)
			{
				RunSpectrumSteps();
			}
		}
		internal string ProcessReply(string data)
		{
			ReceivedBuffer += data;
			if (firstReply)
			{
				firstReply = false;
				timeoutTimer.Stop();
			}
			// Whitespace-only chunks are kept in the buffer but not examined.
			if (data.Trim() == "")
			{
				return "";
			}
			// A chunk holding that string discards everything gathered so far.
			if (data.IndexOf(StringTable.Resolve(214813)) > -1)
			{
				ReceivedBuffer = "";
				return "";
			}
			if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && (step == 4 || step == 3))
			{
				ReceivedBuffer = "";
				RunSpectrumSteps();
			}
			else if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && step == 5)
			{
				ReceivedBuffer = "";
				RunSpectrumSteps();
			}
			else if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && step == 6)
			{
				// At step 6 the port is closed and everything from the first marker to the end is
				// removed before replyHandler gets the rest. For example, buffer "abcMxy" with
				// marker "M" gives tail "Mxy" and result "abc".
				serial.com.serialPort1.Close();
				if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) > -1)
				{
					int start = ReceivedBuffer.IndexOf(StringTable.Resolve(126257));
					int length = ReceivedBuffer.Length - start;
					string tail = ReceivedBuffer.Substring(start, length);
					// The tail is escaped before it goes to Regex.Replace, so it is removed as
					// literal text.
					ReceivedBuffer = System.Text.RegularExpressions.Regex.Replace(ReceivedBuffer, System.Text.RegularExpressions.Regex.Escape(tail), "");
				}
				replyHandler.Invoke(ReceivedBuffer);
				serial.Close();
			}
			return data;
		}
		/// <summary>
		/// Does nothing without a label; from a non-UI thread it updates the label synchronously
		/// through Invoke.
		/// </summary>
		internal void ShowStatus(string text)
		{
			if (StatusLabel != null)
			{
				if (StatusLabel.InvokeRequired)
				{
					System.Windows.Forms.MethodInvoker update = new System.Windows.Forms.MethodInvoker(delegate { StatusLabel.Text = text; });
					StatusLabel.Invoke(update);
					return;
				}
				StatusLabel.Text = text;
			}
		}
		/// <summary>
		/// Accepts either of two marker strings. Markers at step 2 or below are only buffered
		/// because those steps run chained; at step 8, an empty string to replyHandler signals the
		/// end and the port is closed.
		/// </summary>
		internal string ProcessBatchReply(string data)
		{
			ReceivedBuffer += data;
			if (firstReply)
			{
				firstReply = false;
				timeoutTimer.Stop();
			}
			if (data.Trim() == "")
			{
				return "";
			}
			if (data.IndexOf(StringTable.Resolve(214813)) > -1)
			{
				ReceivedBuffer = "";
				return "";
			}
			if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 || ReceivedBuffer.IndexOf(StringTable.Resolve(127039)) != -1)
			{
				if (step > 2)
				{
					ReceivedBuffer = "";
					if (step != 8)
					{
						RunBatchSteps();
					}
					else
					{
						replyHandler.Invoke("");
						serial.Close();
					}
				}
			}
			return data;
		}
		/// <summary>
		/// In hardware mode it passes the measurement mode and then a fixed closing string to
		/// replyHandler. On the serial path, step 4 sends SetTerminator with 0, and
		/// ProcessRepeatReply answers it by parsing sampleCount. Step 5 announces one sample, and
		/// step 6 sends SetFormat for it. After each sample, step goes back to 2, so SetMode and
		/// SetUnit are sent again.
		/// </summary>
		private void RunMeasurementSteps()
		{
			if (IsHardwareMode())
			{
				Backend.IsCalibrated();
				string mode = Backend.GetMeasurementMode();
				replyHandler.Invoke(mode);
				replyHandler.Invoke(StringTable.Resolve(13259));
				return;
			}
			switch (step)
			{
				case 0:
					if (serial.openPort())
					{
						if (timeoutCount == 0)
						{
							ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(13111), false));
						}
						step = 1;
					}
					else
					{
						step = 10;
					}
					break;
				case 1:
					step = 2;
					SerialPortClient.SetChannel(serial, LicenseManager.RenewalFlag);
					System.Threading.Thread.Sleep(2000);
					break;
				case 2:
					ReceivedBuffer = "";
					step = 3;
					SerialPortClient.SetMode(serial, LicenseManager.RenewalFlag);
					break;
				case 3:
					ReceivedBuffer = "";
					step = 4;
					SerialPortClient.SetUnit(serial, LicenseManager.RenewalFlag);
					break;
				case 4:
					ReceivedBuffer = "";
					step = 5;
					SerialPortClient.SetTerminator(serial, 0, LicenseManager.RenewalFlag);
					break;
				case 5:
					// The prefix depends on the index size: 7 gives the first prefix plus "7", 42
					// gives the second prefix plus "42", and 150 gives "150" alone.
					string padded = "";
					int index = sampleIndex;
					if (index < 10)
					{
						padded = StringTable.Resolve(126967) + index.ToString();
					}
					if (index >= 10 && index < 100)
					{
						padded = StringTable.Resolve(3018) + index.ToString();
					}
					if (index >= 100)
					{
						padded = index.ToString();
					}
					// The header line reaches replyHandler before the sample's data.
					replyHandler.Invoke(StringTable.Resolve(214816) + index.ToString() + StringTable.Resolve(214843) + padded + StringTable.Resolve(127820));
					ShowStatus(StringTable.Resolve(214852) + sampleIndex.ToString() + StringTable.Resolve(214877) + sampleCount.ToString() + StringTable.Resolve(214886));
					ReceivedBuffer = "";
					step = 6;
					// Returns without chaining; the next step runs only when the device replies.
					SerialPortClient.SetTerminator(serial, sampleIndex, LicenseManager.RenewalFlag);
					return;
				case 6:
					ReceivedBuffer = "";
					step = 7;
					SerialPortClient.SetFormat(serial, LicenseManager.RenewalFlag);
					worker.Abort();
					return;
				case 10: ReportFailure(); return;
			}
			if (step <= 2)
			{
				RunMeasurementSteps();
			}
		}
		internal string ProcessRepeatReply(string data)
		{
			ReceivedBuffer += data;
			if (firstReply)
			{
				firstReply = false;
				timeoutTimer.Stop();
			}
			if (data.Trim() == "")
			{
				return "";
			}
			if (data.IndexOf(StringTable.Resolve(214813)) > -1)
			{
				ReceivedBuffer = "";
				return "";
			}
			if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && (step == 3 || step == 4))
			{
				ReceivedBuffer = "";
				RunMeasurementSteps();
			}
			else if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && step == 5)
			{
				// Takes the text before the marker and keeps the part after the last separator. It
				// strips three strings, trims, and parses the rest; int.Parse throws
				// FormatException if anything non-numeric remains.
				int end = ReceivedBuffer.IndexOf(StringTable.Resolve(126257));
				string countText = ReceivedBuffer.Substring(0, end).Trim();
				string[] parts = countText.Split(new string[] { StringTable.Resolve(10539) }, System.StringSplitOptions.None);
				if (parts.Length > 1)
				{
					countText = parts[parts.Length - 1];
				}
				sampleCount = int.Parse(System.Text.RegularExpressions.Regex.Replace(countText, StringTable.Resolve(10539), "").Replace(StringTable.Resolve(2149), "").Replace(StringTable.Resolve(214913), "").Trim().ToString());
				ReceivedBuffer = "";
				// With zero samples, only a status is shown and nothing more is sent.
				if (sampleCount == 0)
				{
					ShowStatus(StringTable.Resolve(214571));
				}
				else
				{
					RunMeasurementSteps();
				}
			}
			else if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && step == 6)
			{
				// When the reply contains that string, the sample is skipped: the index advances
				// and step returns to 2. If that was the last sample, only the finishing status is
				// shown. Otherwise step stays 6, and the next call sends SetFormat for the same
				// sample.
				if (ReceivedBuffer.IndexOf(StringTable.Resolve(214926)) > -1)
				{
					step = 2;
					sampleIndex++;
				}
				ReceivedBuffer = "";
				if (sampleIndex <= sampleCount)
				{
					RunMeasurementSteps();
				}
				else
				{
					ShowStatus(StringTable.Resolve(214933));
				}
			}
			else if (ReceivedBuffer.IndexOf(StringTable.Resolve(126257)) != -1 && step == 7)
			{
				int start = ReceivedBuffer.IndexOf(StringTable.Resolve(126257));
				int length = ReceivedBuffer.Length - start;
				string tail = ReceivedBuffer.Substring(start, length);
				// Drops the tail from the first marker, then any remaining marker matches, leaving
				// only the sample text.
				ReceivedBuffer = System.Text.RegularExpressions.Regex.Replace(ReceivedBuffer, System.Text.RegularExpressions.Regex.Escape(tail), "");
				ReceivedBuffer = System.Text.RegularExpressions.Regex.Replace(ReceivedBuffer, StringTable.Resolve(126257), "");
				replyHandler.Invoke(ReceivedBuffer);
				ReceivedBuffer = "";
				// With sampleCount 3, sample 1 moves the index to 2 and restarts at step 2; after
				// sample 3 the index is 4, so the run finishes and the port closes.
				sampleIndex++;
				if (sampleIndex <= sampleCount)
				{
					step = 2;
					RunMeasurementSteps();
				}
				else
				{
					ShowStatus(StringTable.Resolve(214933));
					replyHandler.Invoke(StringTable.Resolve(13259));
					serial.Close();
				}
			}
			return data;
		}
		/// <summary>
		/// Stops the timer and a live worker, then closes the port, ignoring any exception; step
		/// and buffer are left unchanged.
		/// </summary>
		internal void Disconnect()
		{
			timeoutTimer.Stop();
			if (worker != null)
			{
				if (worker.IsAlive)
				{
					worker.Abort();
				}
			}
			if (serial != null)
			{
				try
				{
					if (serial.com.serialPort1.IsOpen)
					{
						serial.com.serialPort1.Close();
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// In hardware mode it only clears the buffer and shows the message. Otherwise it also
		/// aborts and drops the worker and stops the timer, so no retry follows.
		/// </summary>
		private void ReportFailure()
		{
			ReceivedBuffer = "";
			ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(215008), false));
			if (!IsHardwareMode())
			{
				if (worker != null)
				{
					worker.Abort();
				}
				worker = null;
				timeoutTimer.Stop();
			}
		}
		/// <summary>
		/// Computed from the lower-cased product key on every call.
		/// </summary>
		internal static OptionKind2 GetDeviceModel()
		{
			return OptionKind2.FromText(LicenseManager.ProductKey.ToLower());
		}
		/// <summary>
		/// True for the Normal and Compact models only.
		/// </summary>
		internal static bool IsHardwareMode()
		{
			if (GetDeviceModel() == OptionKind2.Normal || GetDeviceModel() == OptionKind2.Compact)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// True only for the Custom model; any model besides these three uses the serial path.
		/// </summary>
		internal static bool IsDemoMode()
		{
			if (GetDeviceModel() == OptionKind2.Custom)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Calls IsBusy only in hardware mode, discarding both its result and any exception.
		/// </summary>
		internal static void ReleaseBackend()
		{
			try
			{
				if (IsHardwareMode())
				{
					Backend.IsBusy();
				}
			}
			catch (System.Exception)
			{
			}
		}
	}
}
