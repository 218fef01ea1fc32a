using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using SollaTra.ColorExpert.Driver.Config;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The calibration scales and the serial settings of the chosen one (Scales.xml).</summary>
    public class ScaleSettings
    {
        public List<ScaleConfig> Scales { get; set; } = new List<ScaleConfig>();
        /// <summary>The device ID of the chosen scale; -1 when none is chosen.</summary>
        public int LastScaleId { get; set; } = -1;
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public string StopBits { get; set; } = StopBitsOne;
        public string Parity { get; set; } = ParityNone;

        internal const string StopBitsOne = "One", ParityNone = "None";
    }

    /// <summary>
    /// The calibration scale: its settings and the scale itself on a serial port. The scale speaks the
    /// standard balance command set (MT-SICS): "Z" sets zero (answer "Z A"), "SI" sends the weight now
    /// (answer "S S &lt;weight&gt; g").
    /// </summary>
    public class CalibratorConfigController
    {
        public static CalibratorConfigController Instance { get; } = new CalibratorConfigController();

        ScaleSettings settings = ConfigHelper.Load<ScaleSettings>("Scales");
        ScaleSettings buffer;
        SerialPort port;

        public event EventHandler<EventArgs> NoticeInputWeight;

        public List<ScaleConfig> GetScaleConfigs()
        {
            return settings.Scales;
        }

        public ScaleConfig GetLastScaleConfig()
        {
            return settings.Scales.Find(s => s.device.ID == settings.LastScaleId);
        }

        /// <summary>The serial settings (baud rate, data bits, stop bits, parity) the chosen scale is opened with.</summary>
        public ScaleSettings GetSerialSettings()
        {
            return settings;
        }

        public void SaveConfig()
        {
            ConfigHelper.Save("Scales", settings);
        }

        public void KeepConfig()
        {
            buffer = ConfigHelper.Copy(settings);
        }

        /// <summary>Goes back to the settings kept by KeepConfig and saves them; false when none were kept.</summary>
        public bool RevertConfigFromBuffer()
        {
            if (buffer == null)
                return false;
            CloseDevice();
            settings = ConfigHelper.Copy(buffer);
            SaveConfig();
            return true;
        }

        /// <summary>
        /// Chooses the scale (null: none). With check, tells whether the scale's port can be opened; the
        /// device is left closed.
        /// </summary>
        public bool ChangeScale(ScaleConfig scale, bool check)
        {
            CloseDevice();
            settings.LastScaleId = scale == null ? -1 : scale.device.ID;
            if (!check || scale == null)
                return scale != null;
            bool canopen = OpenDevice();
            CloseDevice();
            return canopen;
        }

        /// <summary>Sets the serial settings of the chosen scale; false when no scale is chosen or a value is not valid.</summary>
        public bool ChangeScale(string portname, string baudrate, string databits, string stopbits, string parity)
        {
            ScaleConfig scale = GetLastScaleConfig();
            int baud, bits;
            StopBits stop;
            Parity par;
            if (scale == null || !int.TryParse(baudrate, out baud) || !int.TryParse(databits, out bits)
                || !Enum.TryParse(stopbits, out stop) || !Enum.TryParse(parity, out par))
                return false;
            CloseDevice();
            scale.PortName = portname;
            settings.BaudRate = baud;
            settings.DataBits = bits;
            settings.StopBits = stop.ToString();
            settings.Parity = par.ToString();
            return true;
        }

        /// <summary>Opens the chosen scale's port; false when there is no scale or the port cannot be opened.</summary>
        public bool OpenDevice()
        {
            ScaleConfig scale = GetLastScaleConfig();
            if (scale == null || string.IsNullOrEmpty(scale.PortName))
                return false;
            if (CanOpen())
                return true;
            try
            {
                port = new SerialPort(scale.PortName, settings.BaudRate, (Parity)Enum.Parse(typeof(Parity), settings.Parity),
                    settings.DataBits, (StopBits)Enum.Parse(typeof(StopBits), settings.StopBits))
                {
                    NewLine = "\r\n",
                    ReadTimeout = Math.Max(scale.WeightReadDelay, 1000)
                };
                port.Open();
                scale.IsOpenState = true;
                return true;
            }
            catch (Exception ex)
            {
                SollaTra.Common.Log.Log.Write("Device", "Scale " + scale.PortName + ": " + ex.Message);
                CloseDevice();
                return false;
            }
        }

        /// <summary>Whether the scale is open.</summary>
        public bool CanOpen()
        {
            return port != null && port.IsOpen;
        }

        /// <summary>Reads the open scale once to see that it answers.</summary>
        public bool DisposeContinueRead()
        {
            return ReadWeight() >= 0;
        }

        public void CloseDevice()
        {
            if (port != null)
                port.Dispose();
            port = null;
            ScaleConfig scale = GetLastScaleConfig();
            if (scale != null)
                scale.IsOpenState = false;
        }

        /// <summary>Sets the scale to zero; the callback gets whether the scale confirmed it.</summary>
        public void ZeroOperate(Action<bool> done)
        {
            Task.Factory.StartNew(() => Command("Z")).ContinueWith(t => done(t.Result != null && t.Result.StartsWith("Z A")));
        }

        /// <summary>Asks the scale for the weight; the callback gets it in grams, or -1 when the scale does not answer.</summary>
        public void RequireCalibrateWeight(Action<double> done)
        {
            NoticeInputWeight?.Invoke(this, EventArgs.Empty);
            Task.Factory.StartNew(ReadWeight).ContinueWith(t => done(t.Result));
        }

        double ReadWeight()
        {
            string answer = Command("SI");
            double weight;
            string[] parts = answer == null ? new string[0] : answer.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length >= 3 && parts[0] == "S" && double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out weight) ? weight : -1;
        }

        /// <summary>Sends a command line to the open scale and returns its answer line; null when it is not open or does not answer.</summary>
        string Command(string command)
        {
            if (!CanOpen())
                return null;
            try
            {
                port.DiscardInBuffer();
                port.WriteLine(command);
                return port.ReadLine().Trim();
            }
            catch (Exception ex)
            {
                SollaTra.Common.Log.Log.Write("Device", "Scale " + command + ": " + ex.Message);
                return null;
            }
        }
    }
}
