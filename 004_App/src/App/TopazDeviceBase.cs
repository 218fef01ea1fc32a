/*
 * Defines the abstract contract for an instrument device. Derived classes must supply members for
 * connection, calibration, profiles, spectral data and status, and a few job-related members have
 * defaults in this base. One static Topaz reference is shared by every derived class and instance,
 * so any code that assigns it changes it for all of them. The virtual job members return null or
 * false unless a derived class overrides them, so callers must read those results as "no custom
 * jobs" and "cannot run".
 */
using RallaFen.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;


using Ionic.Zip;
using System.Web;

using static System.Guid;
using System.Runtime.InteropServices.ComTypes;
using XLSX = Microsoft.Office.Interop.Excel;

using Excel = Microsoft.Office.Interop.Excel;
using Xrite.Device_ManagedCpp.TopazManaged;




namespace App
{
    abstract class TopazDeviceBase
    {
        /// <summary>
        /// Static, so all derived devices share one instrument handle. It stays null until some
        /// code assigns it, and nothing in this class does.
        /// </summary>
        internal static Topaz TopazInstance;

        internal virtual RallaFen.Model.COM.Spectro.TopazJobCustom[] GetCustomJobs()
        {

            // The default is null, not an empty array, so callers must null-check before
            // iterating.
            return null;
        }

        /// <summary>
        /// By default every job object is refused. A derived class overrides this to accept the
        /// jobs it supports.
        /// </summary>
        internal virtual bool CanRunJob(Xrite.Device_ManagedCpp.TopazManaged.Job job)
       {
            return false;
        }

        
        /// <summary>
        /// The same refusing default applies to a job looked up by name.
        /// </summary>
        internal virtual bool CanRunJob(string jobName)
        {
            return false;
        }


        /// <summary>
        /// The port defaults to an empty string, and each derived class decides what an empty port
        /// means.
        /// </summary>
        internal abstract bool Connect(string port = "");

        internal abstract List<List<double>> GetSpectralTable();

        internal abstract bool IsCalibrated();

        internal abstract bool IsConnected();
        internal abstract int MeasurementCount
        {
            get;
        }

        internal abstract string GetIlluminantName(int index);

        internal abstract DateTime GetCalibrationDate();

        internal abstract bool IsModeSupported(int mode);

        internal abstract bool SelectProfile(string profile);

        internal abstract string GetStringProperty(string propertyName);

        internal abstract bool LoadProfile(string fileName);

        internal abstract int ResolveFlagCode(bool flag);

        internal abstract string GetErrorMessage(int errorCode);

        internal abstract List<string> GetAvailableProfiles();

        internal abstract string GetWavelengthLabel(int first, int second);

        internal abstract string NormalizeName(string name);

        internal abstract string BuildFilePath(string name);

        internal abstract string GetSerialNumber();

        internal abstract List<List<double>> GetTransmittanceData();

        internal abstract int GetScanCount();

        internal abstract bool IsCalibrationExpired(DateTime date);

        internal abstract bool IsIlluminantSupported(int illuminant);

        internal abstract string GetDeviceModel();

        internal abstract List<int> GetWavelengths();

        internal abstract bool SetAutoZero(bool enabled);

        internal abstract string FormatMeasurementLabel(string name, string suffix);

        internal abstract Dictionary<int, string> GetIlluminantMap();

        internal abstract string GetFirmwareVersion();

        internal abstract bool IsBusy();

        internal abstract bool IsReady();

        internal abstract string GetDefaultValue(string name);

        internal abstract bool IsFilterEnabled(int filter);

        internal abstract int GetLastError();

        internal abstract int IndexOfMode(string mode);

        internal abstract Dictionary<int, int> GetWavelengthIndexMap();

        internal abstract bool IsDarkMeasured();

        /// <summary>
        /// An empty fileName is the default, and each implementation decides what to read when no
        /// file is named.
        /// </summary>
        internal abstract List<List<double>> ReadSpectrumData(string fileName = "");

        internal abstract List<List<double>> ReadReflectanceData(string fileName = "");

        internal abstract string GetMeasurementMode();

        internal abstract bool IsWhiteCalibrated();

        internal abstract bool SaveProfile(string fileName);

        internal abstract string GetLastMessage();

        /// <summary>
        /// Whether a session with the instrument is still open, for example from an earlier form.
        /// </summary>
        internal abstract bool CHK_LightToolBox(string address);

        /// <summary>
        /// Closes the open session the way both devices close theirs, through IsReady.
        /// </summary>
        internal void Dispose_LightToolBox()
        {
            // The result of IsReady is discarded, so this method returns nothing to its caller.
            // Any effect it has comes from the derived class's IsReady implementation.
            bool closed = IsReady();
        }
    }
}
