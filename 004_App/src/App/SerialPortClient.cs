/*
 * Drives a serial device through a command channel inherited from SerialCommand, with several
 * query helpers built on it. OpenPort records the port name in statusText, applies fixed
 * 9600-baud, no-parity, 8-data-bit, one-stop-bit settings, opens the port and attaches
 * OnDataReceived, which appends incoming text to a shared buffer under bufferLock. Every instance
 * query goes through the overriding SendAndReceive, which reopens the port named in statusText
 * before calling the base, so OpenPort must have been called once with a real port name. Callers
 * treat an empty reply as failure and otherwise split the reply into fields or parse it into lists
 * of doubles. The static Set* helpers do not use the instance at all and send through the com
 * object of the SerialCommunication they are given.
 */
using RallaFen.Utils.IO.COM;
using System;
using System.Text.RegularExpressions;

namespace App
{
    class SerialPortClient : SerialCommand
    {
        internal int PollInterval = 20;

        public SerialPortClient()
        {
        }

        internal bool OpenPort(string portName)
        {
            // The previous mutex handle is closed before its replacement is assigned; without this
            // each reopen would leave one more mutex handle open.
            portMutex.Close();

            //new mutex
            portMutex = new System.Threading.Mutex();

            // statusText holds the port name that every later SendAndReceive call reopens with.
            statusText = portName;

            // No port object exists before the first setCOMPort call, so the open check is guarded
            // against null.
            if (ports.serialPort1 != null)
            {
                if (ports.serialPort1.IsOpen)
                {
                    ports.serialPort1.Close();
                }
            }

            ports.setCOMPort(portName);
            // The result of applying the settings is not checked, so the return value depends only
            // on whether the open succeeds.
            bool settingsApplied = ports.setCOMPortSettings(9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, true);

            return OpenPortAndListen();
        }

        /// <summary>
        /// When no port object exists yet this reports true without opening anything; otherwise it
        /// reopens the existing port and reattaches the handler, returning the open result.
        /// </summary>
        internal bool IsPortReady()
        {
            if (ports.serialPort1 == null)
            {
                return true;
            }

            return OpenPortAndListen();
        }

        #region private

        /// <summary>
        /// Opens the configured port and attaches the receive handler, returning false if openPort
        /// reports failure or throws; the exception is swallowed.
        /// </summary>
        private bool OpenPortAndListen()
        {
            try
            {
                if (!ports.openPort())
                {
                    return false;
                }

                // The handler is detached and then added on every successful open, so reopening
                // the same port object (IsPortReady, ReadSpectrumRows) keeps it attached only
                // once.
                ports.serialPort1.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(OnDataReceived);
                ports.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(OnDataReceived);
                return true;
            }
            catch (Exception)
            {
                Console.Write("");
            }

            return false;
        }

        /// <summary>
        /// DataReceived is raised on a thread-pool thread, so the buffer is only changed under
        /// bufferLock; any reader must take the same lock to see whole appends.
        /// </summary>
        private void OnDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                lock (bufferLock)
                {
                    receivedBuffer += ports.serialPort1.ReadExisting();

                    // responseReceived is only set here, once the accumulated text contains the
                    // marker from entry 126257; clearing it is left to other code.
                    if (receivedBuffer.IndexOf(StringTable.Resolve(126257)) > -1)
                    {
                        responseReceived = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        internal bool CheckStatusReply()
        {
            // SendAndReceive returns an empty string when the port cannot be opened, so false
            // covers both a closed port and a device that sent nothing.
            if (SendAndReceive(StringTable.Resolve(126955), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        internal bool CheckChannelReply(string index)
        {
            // A one-character index gets the entry 3018 prefix before the command suffix; longer
            // indexes are sent as given.
            if (index.Length == 1)
            {
                index = StringTable.Resolve(3018) + index;
            }

            if (SendAndReceive(index + StringTable.Resolve(126962), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The reply must split into exactly three fields and the first must equal the index as an
        /// integer. Any other field count returns false at once with no retry; a mismatch retries
        /// until attempt equals retries, so retries = 1 allows two sends in all. int.Parse throws
        /// FormatException if the first field or the padded index is not numeric.
        /// </summary>
        internal bool WaitForEntry(string index, int retries = 1)
        {
            int attempt = 0;
            bool found = false;

            while (!found)
            {
                // A one-character index first gets entry 126967 prepended, and whenever the
                // result, or a given index, is two characters long, entry 3018 is prepended as
                // well.
                if (index.Length == 1)
                {
                    index = StringTable.Resolve(126967) + index;
                }

                if (index.Length == 2)
                {
                    index = StringTable.Resolve(3018) + index;
                }

                string[] fields = SendAndReceive(index + StringTable.Resolve(126972), StringTable.Resolve(111172)).Split(new string[] { StringTable.Resolve(10539) }, StringSplitOptions.None);

                // An empty reply splits into a single element, so a closed port or a silent device
                // ends here with false.
                if (fields.Length != 3)
                {
                    return false;
                }

                if (int.Parse(fields[0]) == int.Parse(index))
                {
                    found = true;
                    break;
                }

                if (attempt == retries)
                {
                    break;
                }
                attempt++;
            }

            return found;
        }

        internal string ReadFirstField(string key)
        {
            if (key.Length == 1)
            {
                key = StringTable.Resolve(3018) + key;
            }

            // Only the text before the first entry-126977 separator is kept, trimmed on both ends;
            // an empty reply yields an empty string.
            return SendAndReceive(key + StringTable.Resolve(18331), StringTable.Resolve(111172)).Split(new string[] { StringTable.Resolve(126977) }, StringSplitOptions.None)[0].TrimStart().TrimEnd();
        }

        internal string WrapQuery(string key)
        {
            // The second query is the key with entry 126986 prepended; both are passed on to
            // ComposeQuery.
            return ComposeQuery(key, StringTable.Resolve(126986) + key);
        }

        internal string ComposeQuery(string key, string query)
        {
            // The key command is sent before the query, each as a separate reopen-and-send round.
            string keyResponse = SendAndReceive(key + StringTable.Resolve(127009), StringTable.Resolve(111172));
            string queryResponse = SendAndReceive(query, StringTable.Resolve(111172));

            return "";
        }

        internal void ClosePort()
        {
            ports.serialPort1.Close();
        }

        /// <summary>
        /// Only the text before the first entry-126257 marker is used. It is split into entries on
        /// entry 10539, and each non-blank entry becomes one row of doubles split on entry 114362.
        /// An empty reply returns an empty list.
        /// </summary>
        internal System.Collections.Generic.List<System.Collections.Generic.List<double>> ReadValueTable()
        {
            System.Collections.Generic.List<System.Collections.Generic.List<double>> rows = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();

            string[] lines = SendAndReceive(StringTable.Resolve(127014), StringTable.Resolve(111172)).Split(new string[] { StringTable.Resolve(126257) }, StringSplitOptions.None);

            if (lines[0] != "")
            {
                string[] entries = lines[0].Split(new string[] { StringTable.Resolve(10539) }, StringSplitOptions.None);
                for (int i = 0; i < entries.Length; i++)
                {
                    // Blank entries are skipped, so the row count equals the number of non-blank
                    // entries, not the number of separators.
                    if (entries[i].Trim() != "")
                    {
                        System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>();

                        string[] fields = entries[i].Replace(StringTable.Resolve(2149), "").Trim().Split(new string[] { StringTable.Resolve(114362) }, System.StringSplitOptions.None);
                        for (int j = 0; j < fields.Length; j++)
                        {
                            if (fields[j].Trim() != "")
                            {
                                string cleaned = fields[j].Replace(StringTable.Resolve(2149), "").Trim().Replace(StringTable.Resolve(114362), "");
                                // double.Parse uses the current culture and throws on any field
                                // that is not a number after cleaning.
                                values.Add(double.Parse(cleaned));
                            }
                        }
                        rows.Add(values);
                    }
                }
            }

            return rows;
        }

        internal System.Collections.Generic.List<System.Collections.Generic.List<double>> ReadSpectrumRows()
        {
            // The port is closed and reopened first so the receive handler is attached exactly
            // once before the request.
            ClosePort();
            bool found = OpenPortAndListen();

            System.Collections.Generic.List<System.Collections.Generic.List<double>> rows = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
            // As in ReadValueTable, only the text before the first entry-126257 marker is kept.
            string response = SendAndReceive(StringTable.Resolve(127019), StringTable.Resolve(111172)).Split(new string[] { StringTable.Resolve(126257) }, StringSplitOptions.None)[0];

            // Leading text before the first occurrence of entry 10530 is cut off, so the reply is
            // read from that marker onward.
            if (!response.StartsWith(StringTable.Resolve(10530)))
            {
                int start = response.IndexOf(StringTable.Resolve(10530));
                if (start > -1)
                {
                    response = response.Remove(0, start);
                }
            }

            // Entries 10530, 10533 and 10536 must all occur in the reply; if any is missing an
            // empty list is returned.
            if (response.IndexOf(StringTable.Resolve(10530)) > -1)
            {
                if (response.IndexOf(StringTable.Resolve(10533)) > -1)
                {
                    if (response.IndexOf(StringTable.Resolve(10536)) > -1)
                    {
                        // Splitting on 'L' also keeps the text before the first 'L' as a segment,
                        // so that leading piece goes through the same parsing as the rest.
                        string[] segments = response.Split(new char[] { 'L' });
                        int segmentIndex = 0;
                        int rowCount = 0;

                        for (; segmentIndex < segments.Length; segmentIndex++)
                        {
                            System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>();
                            string segment = segments[segmentIndex];
                            if (segment.Length > 0)
                            {
                                if (segment != StringTable.Resolve(10539))
                                {
                                    // Regex.Replace treats each table entry as a regular
                                    // expression pattern, so any regex metacharacters in those
                                    // entries act as pattern syntax, not literal text.
                                    segment = Regex.Replace(segment, StringTable.Resolve(10533), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10536), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10544), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10530), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10539), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10547), "");
                                    segment = Regex.Replace(segment, StringTable.Resolve(10550), "");

                                    segment = segment.Trim();

                                    // These six patterns are each replaced by entry 2149 after
                                    // trimming, before the segment is split into parts.
                                    segment = Regex.Replace(segment, StringTable.Resolve(10553), StringTable.Resolve(2149));
                                    segment = Regex.Replace(segment, StringTable.Resolve(10568), StringTable.Resolve(2149));
                                    segment = Regex.Replace(segment, StringTable.Resolve(10581), StringTable.Resolve(2149));
                                    segment = Regex.Replace(segment, StringTable.Resolve(10592), StringTable.Resolve(2149));
                                    segment = Regex.Replace(segment, StringTable.Resolve(10601), StringTable.Resolve(2149));
                                    segment = Regex.Replace(segment, StringTable.Resolve(10608), StringTable.Resolve(2149));

                                    segment = segment.TrimEnd().TrimStart();
                                    // The split is on a single space, so two spaces in a row
                                    // produce an empty part, and fewer than three parts throws
                                    // IndexOutOfRangeException.
                                    string[] parts = segment.Split(new char[] { ' ' });
                                    // Each part is parsed by NumberUtils.ParseLocalized, formatted
                                    // with entry 10492 and parsed back with double.Parse, so every
                                    // kept segment adds exactly three values as one row.
                                    values.Add(double.Parse(NumberUtils.ParseLocalized(parts[0].Trim(), "").ToString(StringTable.Resolve(10492))));
                                    values.Add(double.Parse(NumberUtils.ParseLocalized(parts[1].Trim(), "").ToString(StringTable.Resolve(10492))));
                                    values.Add(double.Parse(NumberUtils.ParseLocalized(parts[2].Trim(), "").ToString(StringTable.Resolve(10492))));

                                    rowCount++;
                                    rows.Add(values);
                                }
                            }
                        }
                    }
                }
            }

            return rows;
        }

        internal int ParseLeadingInt(int index)
        {
            // The reply is trimmed and split on entry 126977, and only the first piece is parsed.
            string[] fields = SendAndReceive(index.ToString() + StringTable.Resolve(127024), StringTable.Resolve(111172)).Trim().Split(new string[] { StringTable.Resolve(126977) }, StringSplitOptions.None);

            int value = 0;

            // TryParse leaves 0 when the first piece is not an integer or the reply is empty, so a
            // real 0 from the device cannot be told apart from failure.
            int.TryParse(fields[0], out value);

            return value;
        }

        internal bool HasIndexedEntry(int index)
        {
            string text = index.ToString();

            // Only a one-character text is padded; a negative index such as -5 is already two
            // characters and is sent as "-5".
            if (text.Length == 1)
            {
                text = StringTable.Resolve(3018) + index.ToString();
            }

            if (SendAndReceive(text + StringTable.Resolve(127029), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        internal string QueryRaw(string key)
        {
            // Returns the reply unchanged, including an empty string when the port cannot be
            // opened.
            return SendAndReceive(key + StringTable.Resolve(127034), StringTable.Resolve(111172));
        }

        internal bool IsAcknowledged()
        {
            // True when the reply contains entry 127039 anywhere; an empty reply never matches.
            if (SendAndReceive(StringTable.Resolve(18319), StringTable.Resolve(111172)).IndexOf(StringTable.Resolve(127039)) > -1)
            {
                return true;
            }
            return false;
        }

        internal string ReadNameField()
        {
            string response = SendAndReceive(StringTable.Resolve(127050), StringTable.Resolve(111172));
            return "";
        }

        internal string ReadModel()
        {
            string response = SendAndReceive(StringTable.Resolve(126955), StringTable.Resolve(111172));
            return "";
        }

        internal string ReadFirmware()
        {
            string response = SendAndReceive(StringTable.Resolve(127069), StringTable.Resolve(111172));
            return "";
        }

        internal string ReadVersion()
        {
            string response = SendAndReceive(StringTable.Resolve(127076), StringTable.Resolve(111172));
            return "";
        }

        internal bool HasCalibration()
        {
            // Sends the same command as ReadNameField and SetMode, and only checks that something
            // came back.
            if (SendAndReceive(StringTable.Resolve(127050), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        internal bool HasRange()
        {
            // True when the reply is non-empty, with the same empty-means-failure rule as the
            // other Has* checks.
            if (SendAndReceive(StringTable.Resolve(127081), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        internal bool HasVersion()
        {
            // Sends the same command as ReadVersion and SetPrecision; only a non-empty reply
            // counts.
            if (SendAndReceive(StringTable.Resolve(127076), StringTable.Resolve(111172)) != "")
            {
                return true;
            }

            return false;
        }

        internal string BuildPairCommand(int index, int value)
        {
            // The index is padded like CheckChannelReply and the value like WaitForEntry, then the
            // value text is sent before the index text, followed by the entry-127084 suffix.
            string first = index.ToString();
            if (first.Length == 1)
            {
                first = StringTable.Resolve(3018) + index.ToString();
            }

            string second = value.ToString();
            if (second.Length == 1)
            {
                second = StringTable.Resolve(126967) + second;
            }

            if (second.Length == 2)
            {
                second = StringTable.Resolve(3018) + second;
            }

            string response = SendAndReceive(second.ToString() + first.ToString() + StringTable.Resolve(127084), StringTable.Resolve(111172));

            return null;
        }

        #region SendAndReceive

        /// <summary>
        /// Each call runs OpenPort with the stored name, which replaces the mutex, closes and
        /// reconfigures the port and reattaches the handler before every command; if that open
        /// fails, the base call is skipped and an empty string is returned.
        /// </summary>
        protected string SendAndReceive(string command , string mode = "fast")
        {
            if (!OpenPort(statusText))
            {
                return "";
            }


            return base.SendAndReceive( command,mode);
        }

        #endregion

        /// <summary>
        /// Returns 45 for the slow case and 15 otherwise; the unit is not defined here.
        /// </summary>
        internal int GetDelay(bool slow)
        {
            if (slow)
            {
                return 45;
            }
            return 15;
        }

        /// <summary>
        /// The static setters send one fixed command through the given SerialCommunication's com
        /// object and do not touch this instance's port, buffer or statusText.
        /// </summary>
        internal static void SetMode(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127050), serial.com, mode);
        }

        internal static void SetFilter(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127089), serial.com, mode);
        }

        internal static void SetAveraging(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(18319), serial.com, mode);
        }

        internal static void SetSpeed(SerialCommunication serial, string mode)
        {
            // SetSpeed and SetBaudRate send the same entry-127019 command, which ReadSpectrumRows
            // also uses as its request.
            SendCommand(StringTable.Resolve(127019), serial.com, mode);
        }

        internal static void SetFormat(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127014), serial.com, mode);
        }
        
        internal static void SetTerminator(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(123573), serial.com, mode);
        }

        /// <summary>
        /// The count is written in decimal with no padding and placed before the same suffix used
        /// by the single-argument overload.
        /// </summary>
        internal static void SetTerminator(SerialCommunication serial, int count, string mode)
        {
            SendCommand(count.ToString() + StringTable.Resolve(123573), serial.com, mode);
        }

        internal static void SetOutput(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127100), serial.com, mode);
        }

        internal static void SetChannel(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127107), serial.com, mode);
        }

        internal static void SetEcho(SerialCommunication serial, string mode)
        {
            // Sends entry 10533, the same text ReadSpectrumRows requires in a reply before parsing
            // it.
            SendCommand(StringTable.Resolve(10533), serial.com, mode);
        }

        internal static void SetLabel(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127120), serial.com, mode);
        }

        /// <summary>
        /// A one-character label is padded with entry 3018 and sent with the same suffix that
        /// CheckChannelReply uses.
        /// </summary>
        internal static void SetLabel(SerialCommunication serial, string mode, string label)
        {
            if (label.Length == 1)
            {
                label = StringTable.Resolve(3018) + label;
            }

            SendCommand(label + StringTable.Resolve(126962), serial.com, mode);
        }
        internal static void SetUnit(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(126955), serial.com, mode);
        }

        internal static void SetOffset(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127129), serial.com, mode);
        }

        internal static void SetScale(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127069), serial.com, mode);
        }

        internal static void SetPrecision(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127076), serial.com, mode);
        }

        internal static void SetLimit(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127136), serial.com, mode);
        }

        internal static void SetBaudRate(SerialCommunication serial, string mode)
        {
            SendCommand(StringTable.Resolve(127019), serial.com, mode);
        }
    }
}
