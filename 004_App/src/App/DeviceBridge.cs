/*
 * Loads a native driver library the first time it is needed and binds its exported functions to
 * delegates held in static fields. It then serves the device base class's overrides through those
 * delegates. Most methods call LoadDriver first, which returns early once the library handle is
 * set. Many also call Connect, which lists the driver's models, opens the first one named Normal
 * or Compact, and initializes it. Per-slot work follows a fixed order: GetIlluminantName sends a
 * query for a slot number, and the next GetLastError reply is read as that slot's count. Tables
 * are read cell by cell using the driver's row and column counts, and text replies come from
 * queryExecutor with a shared timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace App
{
    class DeviceBridge : TopazDeviceBase
    {
        /// <summary>
        /// Holds only the most recently resolved export address. LoadDriver overwrites it for each
        /// export, and each delegate keeps its own pointer.
        /// </summary>
        static IntPtr hDriver;
        /// <summary>
        /// Library handle returned by LoadLibrary. A nonzero value makes LoadDriver return early
        /// and makes CHK_LightToolBox report true. This class never sets it back to zero.
        /// </summary>
        static IntPtr pHandle = IntPtr.Zero;
        /// <summary>
        /// These delegates stay null until LoadDriver binds them. Methods that invoke one without
        /// calling LoadDriver first (GetCalibrationDate, GetSerial, GetScanCount, IsFilterEnabled,
        /// GetDefaultValue, GetIlluminantName, GetLastError) depend on an earlier call having
        /// loaded the library.
        /// </summary>
        static CommandSender commandSender = null;
        static IdentityGetter identityGetter = null;
        static InitializeCall initializeCall = null;
        static LicenseCheck licenseCheck = null;
        static ModelCountGetter modelCountGetter = null;
        static ModelNameGetter modelNameGetter = null;
        static OpenDeviceCall openDeviceCall = null;
        static CalibratedCheck calibratedCheck = null;
        static RowCountGetter rowCountGetter = null;
        static ModelLineGetter modelLineGetter = null;
        static ColumnCountGetter columnCountGetter = null;
        static ModelValueGetter modelValueGetter = null;
        static SampleCountGetter sampleCountGetter = null;
        static EnabledCheck enabledCheck = null;
        static RunningCheck runningCheck = null;
        static CurrentNameGetter currentNameGetter = null;
        static CellValueReader cellValueReader = null;
        static ValueReader valueReader = null;
        static LabelGetter labelGetter = null;
        static StartedCheck startedCheck = null;
        static QueryExecutor queryExecutor = null;
        static TimestampGetter timestampGetter = null;


        /// <summary>
        /// Maps a slot number (1 to 20) to its nonzero count. It is empty until
        /// GetWavelengthIndexMap replaces it with a new dictionary.
        /// </summary>
        internal Dictionary<int, int> slotCounts = new Dictionary<int, int>();
        /// <summary>
        /// Number of extra Connect attempts allowed after an exception. Connect lowers it to 0
        /// before retrying and sets it back to 1 when an exception arrives while it is already 0.
        /// </summary>
        private int retryCount = 1;
        public DeviceBridge()
        {
        }
        /// <summary>
        /// Static, so changing it changes the timeout argument of every queryExecutor call on every
        /// instance. GetDefaultValue passes its own literal 3000 instead.
        /// </summary>
        static int timeout = 3000;
        /// <summary>
        /// Fixed at 20, the same bound the slot loops below write as a literal.
        /// </summary>
        internal override int MeasurementCount
        {
            get { return 20; }
        }
        /// <summary>
        /// Loads the library once and binds all 22 delegates. It returns false when no library file
        /// is found or LoadLibrary fails. If an export is missing, GetProcAddress yields zero and
        /// Marshal.GetDelegateForFunctionPointer throws at that line.
        /// </summary>
        private static bool LoadDriver()
        {
            if(pHandle != IntPtr.Zero)
            {
                return true;
            }
            // FindLibraryPath returns an empty string when the file does not exist under the
            // common program files folder.
            string dllFilePath = FindLibraryPath();
            if(dllFilePath == "")
            {
                return false;
            }
            pHandle = NativeMethods.LoadLibrary(dllFilePath);
            // Contract.Assert reports a failed LoadLibrary only when contract checking is compiled
            // in. Otherwise a zero handle makes this call return false.
            Contract.Assert(pHandle != IntPtr.Zero);
            if(pHandle == IntPtr.Zero)
            {
                return false;
            }
            // Each pair resolves one export by name and wraps it in the delegate type declared at
            // the end of the class. That delegate's signature must match the native export, or
            // calls through it corrupt the stack or arguments.
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127145));
            modelNameGetter = (ModelNameGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ModelNameGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127182));
            modelCountGetter = (ModelCountGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ModelCountGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127229));
            openDeviceCall = (OpenDeviceCall)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(OpenDeviceCall));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127248));
            initializeCall = (InitializeCall)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(InitializeCall));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127263));
            licenseCheck = (LicenseCheck)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(LicenseCheck));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127284));
            commandSender = (CommandSender)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(CommandSender));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127317));
            identityGetter = (IdentityGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(IdentityGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127350));
            rowCountGetter = (RowCountGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(RowCountGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127369));
            modelLineGetter = (ModelLineGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ModelLineGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127396));
            modelValueGetter = (ModelValueGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ModelValueGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127433));
            columnCountGetter = (ColumnCountGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ColumnCountGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127462));
            sampleCountGetter = (SampleCountGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(SampleCountGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127491));
            enabledCheck = (EnabledCheck)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(EnabledCheck));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127524));
            runningCheck = (RunningCheck)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(RunningCheck));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127549));
            currentNameGetter = (CurrentNameGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(CurrentNameGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127578));
            cellValueReader = (CellValueReader)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(CellValueReader));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127609));
            valueReader = (ValueReader)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(ValueReader));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127636));
            timestampGetter = (TimestampGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(TimestampGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127671));
            calibratedCheck = (CalibratedCheck)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(CalibratedCheck));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127690));
            labelGetter = (LabelGetter)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(LabelGetter));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127725));
            startedCheck = (StartedCheck)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(StartedCheck));
            hDriver = NativeMethods.GetProcAddress(pHandle, StringTable.Resolve(127748));
            queryExecutor = (QueryExecutor)Marshal.GetDelegateForFunctionPointer(hDriver, typeof(QueryExecutor));
            return true;
        }

        /// <summary>
        /// Succeeds only when a model is found, opened and initialized, in that order. Any
        /// exception shows a message box and triggers at most one nested retry.
        /// </summary>
        internal override bool Connect(string driverPath = "")
        {
            if(!LoadDriver())
            {
                return false;
            }
            try
            {
                // When the driver reports zero models, this returns false before anything is
                // opened.
                int deviceCount = modelCountGetter.Invoke();

                if(deviceCount == 0)
                {
                    return false;
                }
                string deviceName = "";
                // Stops at the first name equal to Normal or Compact, ignoring case and
                // surrounding whitespace. For example, names "X" and " compact " stop at index 1.
                // If nothing matches, deviceName holds the last name, which the check below
                // rejects.
                for(int idx = 0; idx < deviceCount; ++idx)
                {
                    deviceName = Marshal.PtrToStringAnsi(modelNameGetter.Invoke(idx));
                    if(deviceName.ToLower().Trim() == OptionKind2.Normal.ToString().ToLower().Trim())
                    {
                        break;
                    }
                    else if(deviceName.ToLower().Trim() == OptionKind2.Compact.ToString().ToLower().Trim())

                    {
                        break;
                    }
                }
                if(deviceName=="" || (deviceName.ToString().ToLower().Trim() != OptionKind2.Normal.ToString().ToLower().Trim() && deviceName.ToString().ToLower().Trim() != OptionKind2.Compact.ToString().ToLower().Trim()))
                {
                    return false;
                }
                // openDeviceCall receives the name exactly as the driver reported it, untrimmed.
                // Initialization runs only after a successful open.
                if(!openDeviceCall.Invoke(deviceName))
                {
                    return false;
                }

                return initializeCall.Invoke();
            }
            catch(Exception excep)
            {
                // MessageBox.Show blocks until the user closes it. On the first exception,
                // retryCount drops from 1 to 0, and IsBusy and a nested Connect run. Their results
                // are discarded, and this call returns false whatever the retry achieved. If the
                // nested call also throws, it finds 0, restores 1, and returns false.
                System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(excep.Message.ToString());
                if(retryCount > 0)
                {
                    retryCount--;
                    bool initResult = IsBusy();
                    bool connectResult = Connect();
                }
                else
                {
                    retryCount = 1;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns one integer per driver row. Each row's text is split on a separator string, and
        /// the second field is parsed. For example, a row whose second field is "450" adds 450. A
        /// row without the separator throws IndexOutOfRangeException, and a non-numeric field makes
        /// int.Parse throw FormatException.
        /// </summary>
        internal override List<int> GetWavelengths()
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> angles = new List<int>();
            int cnt = rowCountGetter.Invoke();
            for(int i = 0; i < cnt; i++)
            {
                string[] strs = { StringTable.Resolve(127771) };
                string[] sarry = Marshal.PtrToStringAnsi(modelLineGetter.Invoke(i)).Split(strs, StringSplitOptions.None);
                angles.Add(int.Parse(sarry[1]));
            }
            return angles;
        }

        /// <summary>
        /// Collects one modelValueGetter value per driver column, in column order, without
        /// connecting.
        /// </summary>
        internal List<int> ReadColumnIndexes()
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> indexes = new List<int>();
            int cnt = columnCountGetter.Invoke();
            for(int i = 0; i < cnt; i++)
            {
                indexes.Add(modelValueGetter.Invoke(i));
            }
            return indexes;
        }

        /// <summary>
        /// Reports the driver's startedCheck result after loading only, without Connect.
        /// </summary>
        internal override bool IsDarkMeasured()
        {
            if(!LoadDriver())
            {
                return false;
            }
            return startedCheck.Invoke();
        }

        /// <summary>
        /// Builds a rows-by-columns table of valueReader values widened from float to double. Both
        /// counts are asked of the driver again on each loop test, so the shape follows whatever
        /// the driver reports while reading. A failed load returns an empty list, where
        /// GetTransmittanceData returns null.
        /// </summary>
        internal override List<List<double>> GetSpectralTable()
        {
            if(!LoadDriver())
            {
                return new List<List<double>>();
            }
            List<List<double>> lst = new List<List<double>>();
            for(int i = 0; i < rowCountGetter.Invoke(); ++i)//lines
            {
                List<double> xx2 = new List<double>();
                for(int z = 0; z < columnCountGetter.Invoke(); ++z)
                {
                    string line = Marshal.PtrToStringAnsi(modelLineGetter.Invoke(i));
                    xx2.Add((double)valueReader.Invoke(i, z));
                }
                lst.Add(xx2);
            }
            return lst;
        }

        /// <summary>
        /// Reads six consecutive 32-bit integers from the returned pointer at offsets 0, 4, 8, 12,
        /// 16 and 20. It passes them as year, month, day, hour, minute and second to the DateTime
        /// constructor, which throws ArgumentOutOfRangeException if any field is out of range, such
        /// as a month of 0. It does not call LoadDriver.
        /// </summary>
        internal override DateTime GetCalibrationDate()
        {
            int[] arr = new int[6];
            IntPtr t = timestampGetter.Invoke();

            Marshal.Copy(t, arr, 0, 6);
            DateTime dt = new DateTime(Marshal.ReadInt32(t, 0), Marshal.ReadInt32(t, 4), Marshal.ReadInt32(t, 4 + 4), Marshal.ReadInt32(t, 4 + 4 + 4), Marshal.ReadInt32(t, 4 + 4 + 4 + 4), Marshal.ReadInt32(t, 4 + 4 + 4 + 4 + 4)); 
            return dt;
        }

        /// <summary>
        /// Returns the labelGetter text after loading, without connecting. An empty string means
        /// the load failed.
        /// </summary>
        internal override string GetDeviceModel()
        {
            if(!LoadDriver())
            {
                return "";
            }
            return Marshal.PtrToStringAnsi(labelGetter.Invoke());
        }

        /// <summary>
        /// Every call runs Connect, so the device is reopened and reinitialized each time. Loops
        /// that call this once per slot therefore reconnect on each iteration.
        /// </summary>
        internal override string GetFirmwareVersion()
        {
            if(!LoadDriver())
            {
                return "";
            }
            if(!Connect())
            {
                return "";
            }
            return Marshal.PtrToStringAnsi(currentNameGetter.Invoke());
        }

        /// <summary>
        /// Loads the library and connects before each command, so every command also reopens and
        /// initializes the device. The result is the driver's boolean for that command.
        /// </summary>
        internal bool SendCommand(string command)
        {
            if(!LoadDriver())
            {
                return false;
            }
            if(!Connect())
            {
                return false;
            }
            string deviceName = GetSerial();
            return commandSender.Invoke(command);
        }

        /// <summary>
        /// Maps the code before sending it: 1 becomes 0, and any other value is raised by 3, so 2
        /// is sent as 5 and 0 as 3.
        /// </summary>
        internal override bool IsIlluminantSupported(int code)
        {
            if(code == 1)
            {
                code = 0;
            }
            else
            {
                code = code + 3;
            }
            return SendCommand(StringTable.Resolve(127081) + code.ToString());
        }
        internal override bool IsModeSupported(int code)
        {
            return SendCommand(StringTable.Resolve(17043) + code.ToString());
        }
        /// <summary>
        /// One specific code is swapped for another before the command is built as prefix, code,
        /// then suffix.
        /// </summary>
        internal override bool SelectProfile(String code)
        {
            if(code == StringTable.Resolve(17040))
            {
                code = StringTable.Resolve(3018);
            }
            return SendCommand(StringTable.Resolve(127081) + code + StringTable.Resolve(127776));
        }

        /// <summary>
        /// Builds a text report over slots 1 to 20, skipping slots whose count is 0. Each reported
        /// slot is keyed by the name GetFirmwareVersion returns, or by the slot number when that
        /// name is empty. Only enabled sample indexes (1-based) contribute table data.
        /// </summary>
        internal override string GetMeasurementMode()
        {
            string result = "";
            if(!LoadDriver())
            {
                return "";
            }
            if(!Connect())
            {
                return "";
            }

            Dictionary<string, List<List<List<double>>>> dict = new Dictionary<string, List<List<List<double>>>>();
            for(int model = 1; model <= 20; ++model)//models
            {
                GetIlluminantName(model);
                int sc = GetLastError();
                if(sc != 0)
                {                   
                    string modelName = GetFirmwareVersion();
                    if(modelName == "")
                    {
                        modelName = model.ToString();
                    }
                    result += (StringTable.Resolve(127783) + model.ToString() + StringTable.Resolve(127820));
                    // A duplicate name gets a random numeric suffix, so dict.Add does not throw
                    // for a name already used in this report.
                    if(dict.ContainsKey(modelName))
                    {
                        modelName = modelName + StringTable.Resolve(14780) + NumberUtils2.NextRandomInt(0d, 1000d).ToString();
                    }
                    dict.Add(modelName, new List<List<List<double>>>());
                    for(int s = 0; s < sc; ++s)//samples
                    {
                        result += (StringTable.Resolve(127827) + (s + 1).ToString() + StringTable.Resolve(127842));
                        //判断是不是可用的样本
                        if(enabledCheck.Invoke(s + 1))
                        {
                            List<List<double>> od = GetSpectralTable();
                            dict[modelName].Add(od);
                            // Writes the table transposed: for each column index of the first row,
                            // one output line holds that column's value from every row. The break
                            // then leaves after that single pass. For example, 2 rows of 3 values
                            // give 3 lines of 2 values. A row shorter than the first row throws
                            // ArgumentOutOfRangeException.
                            foreach(var line in od)
                            {
                                for(int w = 0; w < line.Count; w++)
                                {
                                    for(int pn = 0; pn < od.Count; ++pn)
                                    {
                                        result += (StringTable.Resolve(127853) + od[pn][w].ToString(StringTable.Resolve(127870)));
                                    }
                                    result += StringTable.Resolve(10539);
                                }
                                break;
                            }
                            result += StringTable.Resolve(10539); 
                        }
                    }
                    result += StringTable.Resolve(127879); //the end of a model
                }
            }

            return result;
        }

        

        /// <summary>
        /// Returns the slots whose count is nonzero and stores the same dictionary in slotCounts.
        /// On a failed load or connect it returns null and leaves slotCounts unchanged.
        /// </summary>
        internal override Dictionary<int, int> GetWavelengthIndexMap()
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if(!LoadDriver())
            {
                return null;
            }
            if(!Connect())
            {
                return null;
            }
            for(int model = 1; model <= 20; ++model)//models
            {
                string modelName = GetIlluminantName(model);                
                int sc = GetLastError();
                if(sc != 0)
                {                    
                    dic.Add(model, sc);
                }
            }
            slotCounts = dic;
            return dic;
        }

        /// <summary>
        /// Sends the slot query and returns its reply. It also invokes enabledCheck for index 1 on
        /// every call. Callers read GetLastError right after this call to get that slot's count.
        /// </summary>
        internal override string GetIlluminantName(int model)
        {
            string result = Marshal.PtrToStringAnsi(queryExecutor.Invoke(StringTable.Resolve(127888) + model.ToString(), timeout));
            bool enabled = IsFilterEnabled(1);
            return result;
        }

        /// <summary>
        /// Lowercases the name and maps it to an index from 0 to 6 by comparing it against seven
        /// keys. Any unmatched name also yields 0, so it sends the same query as the first key. A
        /// null name throws at ToLower. For example, a name matching the fifth key sends the query
        /// prefix followed by "4".
        /// </summary>
        internal override string GetStringProperty(string propertyName)
        {
            if(!LoadDriver())
            {
                return null;
            }
            if(!Connect())
            {
                return null;
            }
            int wl = 0;
            string key = propertyName.ToLower();
            if(key == StringTable.Resolve(108631))
            {
                wl = 0;
            }
            else if(key == StringTable.Resolve(127925))
            {
                wl = 1;
            }
            else if(key == StringTable.Resolve(108695))
            {
                wl = 2;
            }
            else if(key == StringTable.Resolve(127940))
            {
                wl = 3;
            }
            else if(key == StringTable.Resolve(127970))
            {
                wl = 4;
            }
            else if(key == StringTable.Resolve(127955))
            {
                wl = 5;
            }
            else if(key == StringTable.Resolve(127983))
            {
                wl = 6;
            }

            return Marshal.PtrToStringAnsi(queryExecutor.Invoke(StringTable.Resolve(128000) + wl.ToString(), timeout));
        }

        /// <summary>
        /// Reads the driver's identity text directly, with no load or connect.
        /// </summary>
        internal string GetSerial()
        {
            return Marshal.PtrToStringAnsi(identityGetter.Invoke());
        }

        /// <summary>
        /// Sends month, day, a formatted date part, hour, minute and second, joined by one
        /// separator. Integer parts are not zero-padded, so month 5 is sent as "5". The reply is
        /// discarded, and the result is always true.
        /// </summary>
        internal override bool IsCalibrationExpired(DateTime date)
        {
            string month = date.Month.ToString();
            string day = date.Day.ToString();
            string datePart = date.ToString(StringTable.Resolve(128037));
            string hour = date.Hour.ToString();
            string minute = date.Minute.ToString();
            string second = date.Second.ToString();
            Marshal.PtrToStringAnsi(queryExecutor.Invoke(StringTable.Resolve(128042) + month + StringTable.Resolve(2149) + day + StringTable.Resolve(2149) + datePart + StringTable.Resolve(2149) + hour + StringTable.Resolve(2149) + minute + StringTable.Resolve(2149) + second, timeout));
            return true;
        }

        /// <summary>
        /// Strips one substring from the reply and parses the rest as an integer. Any reply that is
        /// not an integer yields 0, which the slot loops treat as an empty slot. A zero reply
        /// pointer makes PtrToStringAnsi return null, and Replace then throws.
        /// </summary>
        internal override int GetLastError()
        {
            int value = 0;
            if(!int.TryParse(Marshal.PtrToStringAnsi(queryExecutor.Invoke(StringTable.Resolve(128055), timeout)).Replace(StringTable.Resolve(128110), ""), out value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// The result is runningCheck's value after loading and connecting. The flag argument is
        /// not read.
        /// </summary>
        internal override bool SetAutoZero(bool flag)
        {
            if(!LoadDriver())
            {
                return false;
            }
            if(!Connect())
            {
                return false;
            }
            return runningCheck.Invoke();
        }

        /// <summary>
        /// Calls the driver directly, with no load or connect.
        /// </summary>
        internal override int GetScanCount()
        {
            return sampleCountGetter.Invoke();
        }

        /// <summary>
        /// The index is passed straight to the driver. The slot loops pass 1-based sample numbers
        /// here.
        /// </summary>
        internal override bool IsFilterEnabled(int index)
        {
            return enabledCheck.Invoke(index);
        }

        /// <summary>
        /// Reads the table through cellValueReader, with the same row and column loop as
        /// GetSpectralTable. The earlier GetWavelengths and ReadColumnIndexes calls run first, so a
        /// malformed row text throws before any cell is read. A failed load returns null.
        /// </summary>
        internal override List<List<double>> GetTransmittanceData()
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> angles = GetWavelengths();
            List<int> samples = ReadColumnIndexes();
            int scanCount = sampleCountGetter.Invoke();
            List<List<double>> lst = new List<List<double>>();
            for(int i = 0; i < rowCountGetter.Invoke(); ++i)//lines
            {
                List<double> xx2 = new List<double>();
                for(int z = 0; z < columnCountGetter.Invoke(); ++z)
                {
                    xx2.Add((double)cellValueReader.Invoke(i, z));
                }
                lst.Add(xx2);
            }


            return lst;
        }

        /// <summary>
        /// Sends one query per wavelength, strips a substring from the reply, splits it on a
        /// separator, and parses each field as a double in the current culture. The first field
        /// that fails to parse returns the rows finished so far and drops the partial row. For
        /// example, a reply whose fields are "1.5" and "x" adds no row for that wavelength. An
        /// empty trailing field also counts as a failure.
        /// </summary>
        internal override List<List<double>> ReadSpectrumData(string fileName = "")
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> angles = GetWavelengths();
            List<List<double>> lst = new List<List<double>>();
            for(int i = 0; i < angles.Count; ++i)
            {
                List<double> xx2 = new List<double>();
                string strReq = StringTable.Resolve(128141) + angles[i].ToString();
                string s2 = Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout)).Replace(StringTable.Resolve(128178), "");
                foreach(string ss2 in s2.Split(new string[] { StringTable.Resolve(2149) }, StringSplitOptions.None).ToList())
                {
                    double dur = 0.0;
                    if(!double.TryParse(ss2, out dur))
                    {
                        return lst;
                    }
                    xx2.Add(dur);
                }
                lst.Add(xx2);
            }
            return lst;
        }

        /// <summary>
        /// Sends the same per-wavelength queries as ReadSpectrumData but keeps the raw text without
        /// parsing it. Each cleaned reply is followed by the terminator GetMeasurementMode appends
        /// after its lines.
        /// </summary>
        internal override string GetSerialNumber()
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> angles = GetWavelengths();
            string strXX = "";
            for(int i = 0; i < angles.Count; ++i)
            {
                List<double> lst = new List<double>();
                string strReq = StringTable.Resolve(128141) + angles[i].ToString();
                string s2 = Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout));
                strXX += (s2.Replace(StringTable.Resolve(128178), "") + StringTable.Resolve(10539));
            }
            return strXX;
        }

        /// <summary>
        /// Returns null unless the whole name passes the pattern's IsMatch test. Only then is the
        /// query built as prefix, model, separator, name. The Regex object is built on every call.
        /// </summary>
        internal override string FormatMeasurementLabel(string model,string name)
        {
            if(!LoadDriver())
            {
                return null;
            }
            Regex regex = new Regex(StringTable.Resolve(128209));
            if(!regex.IsMatch(name))
            {
                return null;
            }
            string strReq = StringTable.Resolve(128240) + model + StringTable.Resolve(2149) + name;
            return Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout));
        }

        /// <summary>
        /// Sends a query built as prefix, model, then suffix, and returns the reply text without
        /// connecting.
        /// </summary>
        internal override string BuildFilePath(string model)
        {
            if(!LoadDriver())
            {
                return null;
            }
            String strReq = StringTable.Resolve(128269) + model + StringTable.Resolve(128306);
            return Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout));
        }

        /// <summary>
        /// Builds the name from a fixed prefix plus the model, so it still has to match the pattern
        /// in FormatMeasurementLabel or the result is null.
        /// </summary>
        internal override string NormalizeName(string model)
        {
            return FormatMeasurementLabel(model, StringTable.Resolve(103438) + model);
        }

        /// <summary>
        /// The slot query must run before the index query, which reads data for the slot just
        /// selected.
        /// </summary>
        internal override string GetWavelengthLabel(int model, int index)
        {
            if(!LoadDriver())
            {
                return null;
            }
            if(!Connect())
            {
                return null;
            }
            string modelName = GetIlluminantName(model);
            String strReq = StringTable.Resolve(128311) + index.ToString();
            return Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout));
        }

        /// <summary>
        /// Always returns 20 entries after a successful connect, and entry 0 belongs to slot 1. A
        /// slot whose count is 0, or whose samples are all disabled, gets the placeholder string.
        /// Otherwise the entry is GetFirmwareVersion's text, which reconnects.
        /// </summary>
        internal override List<string> GetAvailableProfiles()
        {
            List<string> lst = new List<string>();
            if(!LoadDriver())
            {
                return lst;
            }
            if(!Connect())
            {
                return lst;
            }
            for(int model = 1; model <= 20; ++model)
            {
                GetIlluminantName(model);
                int sc = GetLastError();
                string tmp = "";
                for(int line = 0; line < sc; ++line)
                {
                    if(enabledCheck.Invoke(line + 1))
                    {
                        tmp = GetFirmwareVersion();
                        break;
                    }
                }
                if(tmp == "")
                {
                    tmp = StringTable.Resolve(128342);
                }
                lst.Add(tmp);
            }
            return lst;
            
        }

        /// <summary>
        /// Splits the reply on single spaces and returns the third token, or an empty string when
        /// there are fewer than three. For example, "a b c d" gives "c", and "a  b" splits into
        /// "a", "", "b" and gives "b".
        /// </summary>
        internal override string GetDefaultValue(string model)
        {
            string name = "";
            string[] sarry = Marshal.PtrToStringAnsi(queryExecutor.Invoke(StringTable.Resolve(128353) + model, 3000)).Split(new char[] { ' ' });
            if(sarry.Length > 2)
            {
                name = sarry[2];
            }


            return name;

        }

        /// <summary>
        /// Same per-slot logic as one iteration of GetAvailableProfiles. It returns the placeholder
        /// when no sample is enabled, and an empty string when load or connect fails.
        /// </summary>
        internal override string GetErrorMessage(int index)
        {
            string result = "";
            if(!LoadDriver())
            {
                return result;
            }
            if(!Connect())
            {
                return result;
            }
          
            string modelName = GetIlluminantName(index);
            int cntOfLines = GetLastError();
            for(int i = 0; i < cntOfLines; ++i)//lines
            {
                if(enabledCheck.Invoke(i + 1))
                {
                    result = GetFirmwareVersion();
                    break;
                }
            }
            if(result == "")
            {
                result = StringTable.Resolve(128342);
            }
            return result;
        }

        /// <summary>
        /// Returns the first slot from 1 to 20 whose third reply token equals modeName exactly,
        /// with a case-sensitive comparison. It returns -1 on no match or on a failed load or
        /// connect. An empty modeName matches the first slot whose reply has fewer than three
        /// tokens.
        /// </summary>
        internal override int IndexOfMode(string modeName)
        {
            if(!LoadDriver())
            {
                return -1;
            }
            if(!Connect())
            {
                return -1;
            }
            for(int model = 1; model <= 20; ++model)
            {
                string modelName = GetIlluminantName(model);
                int sc = GetLastError();
                string name = GetDefaultValue(model.ToString());
                if(modeName == name)
                {
                    return model;
                }
            }
            return -1;            
        }

        /// <summary>
        /// Always has 20 entries after a successful connect. A slot with no third token maps to the
        /// placeholder string.
        /// </summary>
        internal override Dictionary<int, string> GetIlluminantMap()
        {
            Dictionary<int, string> mn = new Dictionary<int, string>();
            if(!LoadDriver())
            {
                return mn;
            }
            if(!Connect())
            {
                return mn;
            }
            for(int model = 1; model <= 20; ++model)
            {
                string modelName = GetIlluminantName(model);
                int sc = GetLastError();
                string name = GetDefaultValue(model.ToString());
                if(name == "")
                {
                    name = StringTable.Resolve(128342);
                }
                mn.Add(model, name);
            }
            return mn;
        }

        internal override bool IsCalibrated()
        {
            return SendCommand(StringTable.Resolve(128382));
        }
        internal override bool IsConnected()
        {
            return SendCommand(StringTable.Resolve(128387));
        }

        /// <summary>
        /// Three known format strings select channels First, Second and Third. Any other string
        /// falls back to First.
        /// </summary>
        internal override bool LoadProfile(string format)
        {
            if(format == StringTable.Resolve(128392))
            {
                return SetFormat(ChannelId.First);
            }
            if(format == StringTable.Resolve(128425))
            {
                return SetFormat(ChannelId.Second);
            }
            if(format == StringTable.Resolve(128438))
            {
                return SetFormat(ChannelId.Third);
            }
            return SetFormat(ChannelId.First);
        }

        /// <summary>
        /// Sends the enum's integer value appended to the command prefix.
        /// </summary>
        internal bool SetFormat(ChannelId format)
        {
            return SendCommand(StringTable.Resolve(126371) + ((int)format).ToString());
        }

        /// <summary>
        /// Static, and it only loads, never connecting. Names come in driver index order, with no
        /// filtering to Normal or Compact.
        /// </summary>
        internal static List<string> GetModelNames()
        {
            if(!LoadDriver())
            {
                return new List<string>();
            }
            List<string> names = new List<string>();
            int cnt = modelCountGetter.Invoke();
            for(int i = 0; i < cnt; i++)
            {
                names.Add(Marshal.PtrToStringAnsi(modelNameGetter.Invoke(i)));
            }
            return names;
        }

        /// <summary>
        /// Connects before asking the driver, so the check runs against a freshly initialized
        /// device.
        /// </summary>
        internal override bool IsWhiteCalibrated()
        {
            if(!LoadDriver())
            {
                return false;
            }
            if(!Connect())
            {
                return false;
            }
            return calibratedCheck.Invoke();
        }

        /// <summary>
        /// Loads only and returns licenseCheck's result. Connect's retry path and IsReady both rely
        /// on this.
        /// </summary>
        internal override bool IsBusy()
        {
            if(!LoadDriver())
            {
                return false;
            }
            return licenseCheck.Invoke();
        }

        /// <summary>
        /// Maps true to 25 and false to 45.
        /// </summary>
        internal override int ResolveFlagCode(bool flag)
        {
            if(flag)
            {
                return 25;
            }
            return 45;
        }

        /// <summary>
        /// An empty string signals that the file is missing, and LoadDriver treats it as failure.
        /// </summary>
        internal static string FindLibraryPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), StringTable.Resolve(128493));
            if(File.Exists(path))
            {
                return path;
            }
            return "";
        }

        /// <summary>
        /// Parses replies the same way as ReadSpectrumData and returns partial results on the first
        /// field that fails to parse.
        /// </summary>
        internal override List<List<double>> ReadReflectanceData(string fileName = "")
        {
            if(!LoadDriver())
            {
                return null;
            }
            List<int> angles = GetWavelengths();
            List<List<double>> lst = new List<List<double>>();
            for(int i = 0; i < angles.Count; ++i)
            {
                List<double> xx2 = new List<double>();
                string strReq = StringTable.Resolve(128141) + angles[i].ToString();
                string s2 = Marshal.PtrToStringAnsi(queryExecutor.Invoke(strReq, timeout));
                foreach(string ss2 in s2.Replace(StringTable.Resolve(128178), "").Split(new string[] { StringTable.Resolve(2149) }, StringSplitOptions.None).ToList())
                {
                    double dur = 0.0;
                    if(!double.TryParse(ss2,out dur))
                    {
                        return lst;
                    }
                    xx2.Add(dur);
                }
                lst.Add(xx2);
            }
            return lst;
        }


        /// <summary>
        /// Reports exactly what IsBusy reports.
        /// </summary>
        internal override bool IsReady()
        {
            return IsBusy();
            
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        internal override string GetLastMessage()
        {
            return "";
        }

        /// <summary>
        /// Whether the slot of this name may be cleared: false only while that slot still holds
        /// samples. An unknown name, or no device, returns true, as the Topaz adapter does for an
        /// unknown job.
        /// </summary>
        internal override bool SaveProfile(string name)
        {
            // IndexOfMode loads and connects. A mode name found in no slot returns true before any
            // further query.
            int slot = IndexOfMode(name);
            if(slot == -1)
            {
                return true;
            }
            // The slot is queried again so GetLastError reads the count right after this slot's
            // query, as in the other slot loops. The GetDefaultValue query inside IndexOfMode came
            // in between.
            GetIlluminantName(slot);
            return GetLastError() == 0;
        }

        /// <summary>
        /// The driver keeps its session while its library is loaded.
        /// </summary>
        internal override bool CHK_LightToolBox(string address)
        {
            // Makes no driver call, and the address argument is not read.
            return pHandle != IntPtr.Zero;
        }

        /// <summary>
        /// None of these delegates carries an UnmanagedFunctionPointer attribute, so the platform
        /// default calling convention applies. Bool returns marshal as a 4-byte BOOL, and IntPtr
        /// returns are read as ANSI strings by the callers.
        /// </summary>
        private delegate IntPtr IdentityGetter();

        private delegate bool InitializeCall();

        private delegate int RowCountGetter();

        private delegate IntPtr ModelLineGetter(int pModel);
        private delegate bool StartedCheck();
        private delegate bool EnabledCheck(int n);
        private delegate bool CommandSender([MarshalAs(UnmanagedType.LPStr)] string pModel);
        private delegate IntPtr CurrentNameGetter();
        private delegate IntPtr LabelGetter();
        private delegate bool CalibratedCheck();
        private delegate IntPtr TimestampGetter();
        private delegate int ModelCountGetter();
        private delegate bool OpenDeviceCall([MarshalAs(UnmanagedType.LPStr)] string pModel);
        private delegate IntPtr ModelNameGetter(int n);
        /// <summary>
        /// Both float readers are called with a row index first and a column index second, whatever
        /// their parameter names say.
        /// </summary>
        private delegate float CellValueReader(int angle, int wl);
        private delegate int SampleCountGetter();
        private delegate float ValueReader(int angle, int wl);
        private delegate bool RunningCheck();
        private delegate bool LicenseCheck();
        private delegate int ModelValueGetter(int pModel);
        private delegate int ColumnCountGetter();
        private delegate IntPtr QueryExecutor([MarshalAs(UnmanagedType.LPStr)] string pModel, int timeout);
    }
}
