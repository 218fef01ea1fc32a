/*
 * Adapts a Topaz device object to the TopazDeviceBase members, turning job lists, spectral and Lab
 * results and status codes into the lists, strings and flags the base expects. Job lookups by name
 * or identifier run against cachedJobs, which RefreshJobList fills from the device and which the
 * lookups re-read only while every slot is null. The static IsConnected2 flag, shared by all
 * instances, records a connection made with an address: Connect sets it, IsReady clears it after a
 * disconnect, and HandleStatus clears it and reconnects when a call reports NotConnected under the
 * forced configuration. Many members return fixed values without touching the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xrite.Device_ManagedCpp.TopazManaged;
using System.IO;
using System.Windows.Forms;
namespace App
{
    internal class TopazDeviceAdapter : TopazDeviceBase
    {
        /// <summary>
        /// Static, so the adapters that ConnectAndCheck and DisconnectStatic create see the same
        /// value as the caller's instance. It is set only when Connect succeeds with a non-empty
        /// address; a connection made with no address leaves it false.
        /// </summary>
        internal static bool IsConnected2 = false;
        /// <summary>
        /// Starts as MeasurementCount null slots. After a successful RefreshJobList it holds only
        /// the non-null jobs in device order, so positions 0 to count-1 are the ones
        /// GetDefaultValue and the map builders use. It is never null, which IsJobCacheEmpty relies
        /// on.
        /// </summary>
        private Job[] cachedJobs;
        /// <summary>
        /// Creates the device object only when TopazInstance is still null, so a new adapter reuses
        /// an existing one; no device call happens here.
        /// </summary>
        internal TopazDeviceAdapter()
        {
            if(TopazInstance == null)
            { 
                TopazInstance = new Topaz();
            }

            ResetJobCache();
        }
        /// <summary>
        /// Marshal.PtrToStringUni reads UTF-16 characters up to the first null character and
        /// returns null for IntPtr.Zero.
        /// </summary>
        static private string PtrToString(IntPtr pointer)
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer);
        }
        /// <summary>
        /// Combines the start-up folder with a string table entry and returns that path only when
        /// the file exists, otherwise the empty string.
        /// </summary>
        static private string GetDriverPath()
        {
            string driverPath = Path.Combine(Application.StartupPath, StringTable.Resolve(126897));
            if (File.Exists(driverPath))
            {
                return driverPath;
            }
            return "";
        }
        /// <summary>
        /// Replacing the cache with all-null slots makes the next name or identifier lookup re-read
        /// the job list from the device.
        /// </summary>
        internal void ResetJobCache()
        {
            cachedJobs = new Job[MeasurementCount];
        }
        /// <summary>
        /// Scans the cache as it stands, without a refresh, and decides by the first job with this
        /// name: a status of 1 gives false, any other status gives true, and an empty cache or
        /// unknown name also gives true. SetAutoZero deletes a job only on true, so with duplicate
        /// names the first job's status decides for all of them.
        /// </summary>
        internal override bool SaveProfile(string jobName)
        {
            if (!IsJobCacheEmpty())
            {
                foreach (Job job in cachedJobs)
                {
                    if (job != null && job.name == jobName)
                    {
                        if(job.status == 1u)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }                        
                    }
                }
            }
            //return true by default
            return true;
        }
        
        /// <summary>
        /// An all-null cache triggers one refresh, which replaces cachedJobs on success; if that
        /// read fails the cache stays all-null and the result is false. Matching is on identifier,
        /// so job must not be null.
        /// </summary>
        internal override bool CanRunJob(Job job)
        {
            if (IsJobCacheEmpty())
            {
                Job[] refreshedJobs = RefreshJobList();
            }
            foreach (Job cachedJob in cachedJobs)
            {
                if (cachedJob != null)
                {
                    if (cachedJob.identifier == job.identifier)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same lookup as the Job overload, but by exact name; string == compares ordinally and is
        /// case-sensitive.
        /// </summary>
        internal override bool CanRunJob(string jobName)
        {
            if (IsJobCacheEmpty())
            {
                Job[] refreshedJobs = RefreshJobList();
            }
            foreach (Job job in cachedJobs)
            {
                if (job != null)
                {
                    if (job.name == jobName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Always re-reads the device; a failed read makes RefreshJobList return an empty array, so
        /// the result is empty rather than null.
        /// </summary>
        internal override RallaFen.Model.COM.Spectro.TopazJobCustom[] GetCustomJobs()
        {
            Job[] jobList = RefreshJobList();
            RallaFen.Model.COM.Spectro.TopazJobCustom[] tJ =  new RallaFen.Model.COM.Spectro.TopazJobCustom[jobList.Length];
            for (int i =0;i< jobList.Length;i++)
            {
                tJ[i] = new RallaFen.Model.COM.Spectro.TopazJobCustom(jobList[i]);
            }
            return tJ;
        }
        /// <summary>
        /// Sizes both the initial cache and the buffer passed by reference to GetJobList.
        /// </summary>
        internal override int MeasurementCount
        {
            get
            {
                return 500;
            }
        }
        /// <summary>
        /// Deletes jobs from the device: every job when onlyDeletable is false, otherwise only
        /// those SaveProfile passes, which reads the cache the refresh just above replaced.
        /// DeleteJob statuses are not checked and true is returned in every case.
        /// </summary>
        internal override bool SetAutoZero(bool onlyDeletable)
        {
            Job[] jobList = RefreshJobList();
            if (jobList != null)
            {
                foreach(Job j in jobList)
                {
                    if(j != null)
                    {
                        if (onlyDeletable)
                        {
                            if (SaveProfile(j.name))
                            {
                                uint r = TopazInstance.DeleteJob(j.identifier);
                            }
                        }
                        else
                        {
                            uint r = TopazInstance.DeleteJob(j.identifier);
                        }
                    }
                }
            }
            // The cache still lists the deleted jobs, so it is cleared and re-read to match what
            // remains on the device.
            ResetJobCache();
            //refresh in next step
            jobList = RefreshJobList();
            return true;
        }
        internal override string BuildFilePath(string name)
        {
            return "";
        }
        internal override bool Connect(string address = "")
        {
            // With no address and the forced configuration on, the shop name becomes the address;
            // an address connection already flagged then returns true with no device call.
            if (address == "")
            {
                if (StartupConfig.IsForceShowVolumeEstimator())
                {
                    address = StartupConfig.GetShopName();
                }
            }

            //device is already connected
            if (address != "" && IsConnected2 == true)
            {
                return true;
            }

            // Each IsBusy call returns false at once while IsConnected2 is set; otherwise it calls
            // disconnect on the device. The results are discarded.
            for(int i = 0;i < 10;++i)
            { 
                bool x = IsBusy();
            }

            if(TopazInstance == null)
            {
                TopazInstance = new Topaz();
            }

            string h = "";
            uint result = TopazStatusCodes.NotConnected;
            if (address != "")
            {
                result = TopazInstance.connect(address, ref h);
            }
            else
            {
                result = TopazInstance.connect();
            }
            // Only an address connection sets IsConnected2, so one opened with no address is not
            // seen by IsReady, IsBusy or the early return above.
            if (result == TopazStatusCodes.Success)
            {
                if (address != "")
                {
                    IsConnected2 = true;
                }
                // The device clock is set to the PC's local time; the SetTime status is not
                // checked, so a failed clock update still returns true.
                Time now = new Time();
                now.year = (ushort)DateTime.Now.Year;
                now.month = (byte)DateTime.Now.Month;
                now.day = (byte)DateTime.Now.Day;
                now.hour = (byte)DateTime.Now.Hour;
                now.minute = (byte)DateTime.Now.Minute;
                now.second = (byte)DateTime.Now.Second;

                uint ret = TopazInstance.SetTime(now);

                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Closes a flagged connection and returns true only when disconnect succeeds, which also
        /// clears IsConnected2. With the flag unset it makes no device call and returns false.
        /// </summary>
        internal override bool IsReady()
        {
            if (IsConnected2)
            {
                if (TopazInstance.disconnect() == TopazStatusCodes.Success)
                {
                    IsConnected2 = false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false without a device call while IsConnected2 is set; otherwise calls
        /// disconnect and returns true when it succeeds.
        /// </summary>
        internal override bool IsBusy()
        {
            if (IsConnected2)
            {
                return false;
            }
            if (TopazInstance.disconnect() == TopazStatusCodes.Success)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Maps true to 25 and false to 45; the same two numbers open the fixed list GetWavelengths
        /// returns.
        /// </summary>
        internal override int ResolveFlagCode(bool flag)
        {
            if (flag)
            {
                return 25;
            }
            return 45;
        }
        internal override System.Collections.Generic.List<int> GetWavelengths()
        {
            return new List<int>() { 25, 45, 75 };
        }
        internal override int IndexOfMode(string mode)
        {
            return 1;
        }
        /// <summary>
        /// Reads the job list into a MeasurementCount-slot buffer. On success the non-null jobs are
        /// packed into a new cachedJobs array, which is also returned: 3 filled slots out of 500
        /// give a cache of length 3. On failure the cache is left as it was, HandleStatus may
        /// reconnect, and an empty array is returned, never null.
        /// </summary>
        private Job[] RefreshJobList()
        {
            List<Job> existingJobList = new List<Job>();
            Job[] jobList = new Job[MeasurementCount];

            uint n = TopazInstance.GetJobList(ref jobList);

            if (n == TopazStatusCodes.Success)
            {
                cachedJobs = jobList;

                foreach (Job j in jobList)
                {
                    if (j != null)
                    {
                        existingJobList.Add(j);
                    }
                }
                cachedJobs = existingJobList.ToArray();
                return cachedJobs;
            }

            HandleStatus(n);
            return existingJobList.ToArray();
        }
        /// <summary>
        /// Acts only on NotConnected, and only under the forced configuration: clearing
        /// IsConnected2 keeps Connect from taking its early return, then it connects with the shop
        /// name. Any other status is ignored, the reconnect result is dropped, and the failed call
        /// is not retried.
        /// </summary>
        private void HandleStatus(uint status)
        {
            if (status == TopazStatusCodes.NotConnected)
            {
                if(StartupConfig.IsForceShowVolumeEstimator())
                {
                    IsConnected2 = false;
                    bool _        = Connect("");
                }
            }
        }

        
        /// <summary>
        /// All on an empty sequence is true, so a zero-length cache, as after a refresh that found
        /// no jobs, also counts as empty and each lookup re-reads the device.
        /// </summary>
        private bool IsJobCacheEmpty()
        {
            var list = cachedJobs.ToList();
            return list.All(job => job == null);
        }

        /// <summary>
        /// Returns the name of the cached job whose position, written as a decimal string, equals
        /// index: "2" gives the third job, while "02" or " 2" match nothing. Out-of-range or
        /// unmatched indexes give the empty string.
        /// </summary>
        internal override string GetDefaultValue(string index)
        {
            if (IsJobCacheEmpty())
            {
                Job[] refreshedJobs = RefreshJobList();
            }
            if (cachedJobs != null)
            {
                for (int i = 0; i < cachedJobs.Length; i++)
                {
                    if (cachedJobs[i] != null)
                    {
                        if (i.ToString() == index)
                        {
                            return cachedJobs[i].name;
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Finds the first cached job with this name and reads its result by identifier; the
        /// default empty name matches only a job whose name is empty. Rows are scaled by 100, so
        /// 0.42 becomes 42.0. A missing name, too few rows or a failed read gives null, and the
        /// search ends at the first match even if a later job shares the name.
        /// </summary>
        internal override System.Collections.Generic.List<System.Collections.Generic.List<double>> ReadSpectrumData(string jobName = "")
        {
            if (IsJobCacheEmpty())
            {
                Job[] refreshedJobs = RefreshJobList();
            }
            foreach (Job j in cachedJobs)
            {
                if (j != null)
                {
                    if (j.name == jobName)
                    {
                        Job jobData = null;
                        Time time = null;
                        Sample[] sampleInfos = null;
                        ProfileData[] profileData = null;
                        Sample dataSample = null;
                        uint result = TopazStatusCodes.Success;

                        result = TopazInstance.GetJobResult(j.identifier, 1, ref jobData, ref time, ref dataSample, ref sampleInfos, ref profileData);

                        if (result == TopazStatusCodes.Success)
                        {
                            // Fewer than three rows is treated as no data. The loop below reads
                            // exactly three rows.
                            if (dataSample.spectralValues.Length < 3)
                            {
                                break;
                            }
                            else
                            {
                                List<List<double>> sampleValues = new List<List<double>>();
                                for (int i = 0; i < 3; i++)
                                {


                                    sampleValues.Add(dataSample.spectralValues[i].ToList().ConvertAll(value => value * 100.0));
                                }
                                return sampleValues;
                            }
                        }
                        else
                        {
                            HandleStatus(result);
                            break;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds one entry per job in a fresh read, keyed by position and always valued 1: three
        /// jobs give {0:1, 1:1, 2:1}. A failed read gives an empty map.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<int, int> GetWavelengthIndexMap()
        {
            Dictionary<int, int> v = new Dictionary<int, int>();
            Job[] jobList = RefreshJobList();
            if (jobList != null)
            {
                int i = 0;
                foreach(Job j in jobList)
                {
                    v.Add(i,1);
                    i++;
                }
            }
            return v;
        }
        internal override DateTime GetCalibrationDate()
        {
            return DateTime.Now;
        }
        internal override string NormalizeName(string name)
        {
            return "";
        }
        internal override string GetIlluminantName(int index)
        {
            return "";
        }
        internal override bool IsIlluminantSupported(int illuminant)
        {
            return true;
        }
        /// <summary>
        /// Writes the given time to the device clock and returns true when that succeeds. On
        /// failure it reconnects through a new adapter with no address, ignores that result and
        /// returns false.
        /// </summary>
        internal override bool IsCalibrationExpired(DateTime dateTime)
        {
            Time newTime = new Time();
            newTime.year = (ushort)dateTime.Year;
            newTime.month = (byte)dateTime.Month;
            newTime.day = (byte)dateTime.Day;
            newTime.hour = (byte)dateTime.Hour;
            newTime.minute = (byte)dateTime.Minute;
            newTime.second = (byte)dateTime.Second;
            if (TopazInstance.SetTime(newTime) == TopazStatusCodes.Success)
            {
                return true;
            }
            else
            {
                ConnectAndCheck();
                return false;
            }
        }
        internal override bool IsFilterEnabled(int filter)
        {
            return true;
        }
        /// <summary>
        /// Adds a job with this name and description, passing 3 as the third argument, and returns
        /// the empty string whatever the status. The cache is not reset, so cached lookups see the
        /// new job only after a later refresh replaces it.
        /// </summary>
        internal override string FormatMeasurementLabel(string name, string description)
        {
            uint result = TopazInstance.AddJob(name, description, 3);
            return "";
        }
        internal override bool IsConnected()
        {
            return true;
        }
        internal override bool IsCalibrated()
        {
            return true;
        }
        /// <summary>
        /// Reads by job name straight from the device, bypassing the cache. Lab rows start at 1,
        /// except when there are exactly five spectral rows and rows 3 and 4 both begin with 0,
        /// which moves the start to 0; three rows are taken, so LabCh must hold at least start + 3
        /// rows. Five spectral rows with zeros at [3][0] and [4][0] give LabCh rows 0 to 2; any
        /// other non-empty result gives rows 1 to 3.
        /// </summary>
        internal override System.Collections.Generic.List<System.Collections.Generic.List<double>> ReadReflectanceData(string jobName = "")
        {
            Job jobData = null;
            Time time = null;
            Sample[] sampleInfos = null;
            ProfileData[] profileData = null;
            Sample dataSample = null;
            uint result = TopazStatusCodes.Success;

            result = TopazInstance.GetJobResult(jobName, 1, ref jobData, ref time, ref dataSample, ref sampleInfos, ref profileData);

            if (result == TopazStatusCodes.Success)
            {
                if (dataSample.spectralValues.Length > 0)
                {
                    int start = 1;
                    if (dataSample.spectralValues.Length == 5)
                    {
                        bool g1 = dataSample.spectralValues[3][0].Equals(0f);
                        bool g2 = dataSample.spectralValues[4][0].Equals(0f);
                        if (g1 && g2)
                        {
                            start = 0;
                        }
                    }
                    List<List<double>> sampleValues = new List<List<double>>();
                    for (int i = start; i < (start + 3); i++)
                    {
                        sampleValues.Add(dataSample.LabCh[i].ToList().ConvertAll(value => (double)value));
                    }
                    return sampleValues;
                }
            }
            else
            {
                HandleStatus(result);
            }
            return null;
        }
        /// <summary>
        /// Makes a throwaway adapter, which reuses TopazInstance when it exists, and connects with
        /// no address; under the forced configuration Connect then uses the shop name and sets
        /// IsConnected2.
        /// </summary>
        static internal bool ConnectAndCheck()
        {
            return new TopazDeviceAdapter().Connect();
        }
        /// <summary>
        /// Calls IsReady on a throwaway adapter; because IsConnected2 is static, this closes the
        /// flagged connection whichever instance opened it.
        /// </summary>
        static internal bool DisconnectStatic()
        {
            return new TopazDeviceAdapter().IsReady();
        }
        /// <summary>
        /// Connects with no address before reading the host name, so IsConnected2 is not set. A
        /// failure at either step goes to HandleStatus and gives the empty string.
        /// </summary>
        internal override string GetLastMessage()
        {
            uint ret = TopazInstance.connect();
            if (ret == TopazStatusCodes.Success)
            {                
                string hostname = "";
                ret = TopazInstance.getHostname(ref hostname);
                if (ret == TopazStatusCodes.Success)
                {
                    return hostname;
                }

                HandleStatus(ret);
            }
            else
            {
                HandleStatus(ret);
            }
            return "";
        }
        /// <summary>
        /// The names of the jobs on the device, from a fresh read; empty when the read fails.
        /// </summary>
        internal override List<string> GetAvailableProfiles()
        {
            return RefreshJobList().Select(job => job.name).ToList();
        }
        /// <summary>
        /// Maps each job's position in a fresh read to its name, the same positions that
        /// GetDefaultValue and GetWavelengthIndexMap use.
        /// </summary>
        internal override Dictionary<int, string> GetIlluminantMap()
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            Job[] jobList = RefreshJobList();
            // RefreshJobList drops null slots, so every entry here has a job to take the name
            // from; duplicate names get separate keys.
            for (int i = 0; i < jobList.Length; i++)
            {
                names.Add(i, jobList[i].name);
            }
            return names;
        }
        /// <summary>
        /// The name of the job at this position, or the empty string.
        /// </summary>
        internal override string GetErrorMessage(int index)
        {
            return GetDefaultValue(index.ToString());
        }
        /// <summary>
        /// The number of jobs on the device, from a fresh read.
        /// </summary>
        internal override int GetScanCount()
        {
            return RefreshJobList().Length;
        }
        /// <summary>
        /// The device's host name, or the empty string when it cannot be read. Unlike
        /// GetLastMessage this opens no connection.
        /// </summary>
        internal override string GetDeviceModel()
        {
            string hostname = "";
            uint ret = TopazInstance.getHostname(ref hostname);
            if (ret == TopazStatusCodes.Success)
            {
                return hostname;
            }
            HandleStatus(ret);
            return "";
        }
        /// <summary>
        /// True when a job of this name is on the device. Jobs are chosen by name, so selecting one
        /// needs no device call.
        /// </summary>
        internal override bool SelectProfile(string jobName)
        {
            return CanRunJob(jobName);
        }
        // The members below serve the slot-based driver. Topaz results are read per job, so there
        // is no selected slot or sample: the readers return no data. The dark, white and mode
        // checks hold while the device answers; a profile is a job on the device.
        internal override string GetFirmwareVersion()
        {
            return "";
        }
        internal override int GetLastError()
        {
            return 0;
        }
        internal override string GetMeasurementMode()
        {
            return "";
        }
        internal override string GetSerialNumber()
        {
            return "";
        }
        internal override List<List<double>> GetSpectralTable()
        {
            return new List<List<double>>();
        }
        internal override List<List<double>> GetTransmittanceData()
        {
            return null;
        }
        internal override string GetStringProperty(string propertyName)
        {
            return "";
        }
        internal override string GetWavelengthLabel(int first, int second)
        {
            return "";
        }
        internal override bool IsDarkMeasured()
        {
            return GetDeviceModel() != "";
        }
        internal override bool IsModeSupported(int mode)
        {
            return GetDeviceModel() != "";
        }
        internal override bool IsWhiteCalibrated()
        {
            return GetDeviceModel() != "";
        }
        /// <summary>
        /// Treats the file name as a job name and reports whether that job is on the device.
        /// </summary>
        internal override bool LoadProfile(string fileName)
        {
            return CanRunJob(fileName);
        }
        /// <summary>
        /// No session is kept apart from the host connection, so only that one can be open.
        /// </summary>
        internal override bool CHK_LightToolBox(string address)
        {
            return IsConnected2;
        }
    }
}
