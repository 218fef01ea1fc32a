// Stand-in for the tint dispenser's driver (SollaTra.Driver.Dispensers), a device. No dispenser is connected here.
// The SDK registration is a licence check and always refuses (SerialPortNotFound); InitDispenser and
// ShutDownDispenser report failure through DriverInited and DriverClosed; no job is ever queued or run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaTra.Driver.Dispensers
{
    public class SollaTraDispenser
    {
        readonly string port;

        public SollaTraDispenser(string port, string sdkKey)
        {
            this.port = port;
        }

        public event EventHandler<RegResultEventArgs> RegResultFeedback;
        public event EventHandler<ResultEventArgs> DriverInited;
        public event EventHandler<ResultEventArgs> DriverClosed;
#pragma warning disable CS0067 // never raised: no dispenser runs a job or a maintenance step here
        public event EventHandler<DispenseDoneEventArgs> DispenseDone;
        public event EventHandler<MaintenanceDoneEventArgs> MaintenanceDone;
        public event EventHandler<MessageFeedbackEventArgs> MessageFeedback;
        public event EventHandler<DriverProgressEventArgs> DispenseProgress;
#pragma warning restore CS0067

        public RegResult GetSDKLimitStatus()
        {
            return RegResult.SerialPortNotFound;
        }

        public RegResult RegisterSDK(string licence)
        {
            RegResultFeedback?.Invoke(this, new RegResultEventArgs { RegResult = RegResult.SerialPortNotFound });
            return RegResult.SerialPortNotFound;
        }

        // Never registered, so neither temporarily nor up to any date.
        public bool IsTemporaryReg()
        {
            return false;
        }

        public DateTime GetLimitDate()
        {
            return DateTime.MinValue;
        }

        // The local code comes from the dispenser; with none connected there is none.
        public string GetLocalCode()
        {
            return "";
        }

        public void InitDispenser()
        {
            DriverInited?.Invoke(this, new ResultEventArgs { IsSuccess = false, ErrorText = "No dispenser found on port " + port + "." });
        }

        public void ShutDownDispenser()
        {
            DriverClosed?.Invoke(this, new ResultEventArgs { IsSuccess = false, ErrorText = "No dispenser is running." });
        }

        public IEnumerable<string> GetDispenserNameSet()
        {
            return Enumerable.Empty<string>();
        }

        public IEnumerable<CanisterModel> GetCanisterSet(string dispenserName)
        {
            return Enumerable.Empty<CanisterModel>();
        }

        public void AddDispenseJob(List<ComponentInfo> components)
        {
            throw new InvalidOperationException("No dispenser is connected.");
        }

        public void AddCurrentLevel(string dispenserName, Dictionary<int, double> amounts)
        {
            throw new InvalidOperationException("No dispenser is connected.");
        }

        public int GetCurrentJobCount()
        {
            return 0;
        }

        // No job is ever queued, so there is nothing to abort or clear.
        public void AbortJob(string jobId) { }

        public void ClearJobs(string dispenserName) { }
    }

    public enum RegResult { Correct, SerialPortNotFound, TrialVersion, Expired }

    public enum MaintainType { Start }

    public class DispenserOptions { }

    public class CanisterModel
    {
        public int CanisterId { get; set; }
        public string ComponentCode { get; set; }
        public double ComponentDensity { get; set; }
        public string ComponentRGB { get; set; }
        public double CurrentAmount { get; set; }
        public double MaxLevel { get; set; }
        public double MinLevel { get; set; }
        public double WarnLevel { get; set; }
    }

    public class ComponentInfo
    {
        public string ComponentCode { get; set; }
        public double TargetAmount { get; set; }
        public double TargetWeight { get; set; }
        public double ActualAmount { get; set; }
        public double ActualWeight { get; set; }
    }

    public class RegResultEventArgs : EventArgs
    {
        public RegResult RegResult { get; set; }
    }

    public class ResultEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorText { get; set; }
    }

    public class DispenseDoneEventArgs : ResultEventArgs { }

    public class MaintenanceDoneEventArgs : ResultEventArgs
    {
        public MaintainType MaintainType { get; set; }
        public string DispenserName { get; set; }
        public List<int> CanisterIds { get; set; }
    }

    public class MessageFeedbackEventArgs : EventArgs
    {
        public bool ShowMessage { get; set; }
    }

    public class DriverProgressEventArgs : EventArgs
    {
        public List<ComponentInfo> ComponentInfoSet { get; set; }
    }
}
