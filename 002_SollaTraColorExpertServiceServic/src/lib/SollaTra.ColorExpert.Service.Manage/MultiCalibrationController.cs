using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.DriverVersion;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>What the expert window goes on to do.</summary>
    public enum ContinueEffect
    {
        DELSELECTION
    }

    /// <summary>A channel's correction scheme in the multi-scale calibration; checked while a point of the channel is.</summary>
    public class ChannelScheme
    {
        public int ChannelID { get; set; }
        public bool checkedflag { get; set; }
    }

    /// <summary>
    /// The calibration points of the multi-scale calibration (Calibration/CalibrationPoints.xml) and their
    /// canister groups (Calibration/CanisterGroups.xml), and what is sent of them to the dispenser.
    /// </summary>
    public class CalibrateManage
    {
        public static CalibrateManage Instance { get; } = new CalibrateManage();

        /// <summary>Raised when the point data are (re)loaded or changed, for the page to show them.</summary>
        public event EventHandler DataLoadFinishedEvent;

        public List<CalPointModel> cp_all { get; private set; } = new List<CalPointModel>();
        public List<CanisterGroup> cangs { get; private set; } = new List<CanisterGroup>();
        public bool btnResetClosed { get; set; }
        /// <summary>When the point data were loaded.</summary>
        public string time { get; private set; } = "";
        /// <summary>The last calibration message of the dispenser.</summary>
        public string CalibrateMessage { get; internal set; } = "";
        public VersionInfo appVersion => VersionHelper.Instance.GetCurrentVersionInfo();

        public List<ChannelScheme> correctionschemes =>
            cp_all.GroupBy(p => p.cp.ChannelID).Select(g => new ChannelScheme { ChannelID = g.Key, checkedflag = g.Any(p => p.checkflag) }).ToList();

        /// <summary>The canister group of every channel.</summary>
        public Dictionary<int, int> DensityManage_SingleChannelMap =>
            cp_all.GroupBy(p => p.cp.ChannelID).ToDictionary(g => g.Key, g => g.First().cp.CanisterGroupID);

        static string PathOf(string name)
        {
            return Path.Combine(CalibrationDataHandle.Folder, name + ".xml");
        }

        static List<T> Read<T>(string name)
        {
            if (!File.Exists(PathOf(name)))
                return new List<T>();
            using (var stream = File.OpenRead(PathOf(name)))
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
        }

        void Save()
        {
            Directory.CreateDirectory(CalibrationDataHandle.Folder);
            using (var stream = File.Create(PathOf("CalibrationPoints")))
                new XmlSerializer(typeof(List<CalPointModel>)).Serialize(stream, cp_all);
        }

        /// <summary>Loads the point data in the background; DataLoadFinishedEvent tells when they are there.</summary>
        public void GetCalibrationPointDataStart()
        {
            Task.Factory.StartNew(() =>
            {
                cp_all = Read<CalPointModel>("CalibrationPoints");
                cangs = Read<CanisterGroup>("CanisterGroups");
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                DataLoadFinishedEvent?.Invoke(this, EventArgs.Empty);
            });
        }

        public List<CalPointModel> GetCheckedPoints()
        {
            return cp_all.FindAll(p => p.checkflag);
        }

        /// <summary>Tells the page that the points changed, and keeps them.</summary>
        public void UpdateUI()
        {
            Save();
            DataLoadFinishedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Clears the results of the points of a scale (dispenser id; -1: all) before they are calibrated again.</summary>
        public void DeletePointBeforeCal(int depenserid)
        {
            foreach (CalPointModel point in cp_all.Where(p => depenserid == -1 || p.cp.DepenserID == depenserid))
            {
                Calibration_Point cp = point.cp;
                cp.Weight = cp.OldDensity = cp.NewDensity = cp.Diff = cp.Error = cp.ErrorPercent = 0;
                cp.OldPulses = cp.NewPulses = cp.PulseCorrected = cp.IsCorrected = 0;
                cp.SubResult = null;
            }
            Save();
        }

        /// <summary>Removes the checked points (the expert window's delete).</summary>
        public void DelCalPointData(EventArgs e)
        {
            cp_all.RemoveAll(p => p.checkflag);
            UpdateUI();
        }

        /// <summary>Gives the dispenser's calibration free (of one scale; -1: all).</summary>
        public void ReleaseCalibration(int depenserid = -1)
        {
            Send("ReleaseCalibration " + depenserid);
        }

        public void SetDispenserScale()
        {
            Send("SetDispenserScale");
        }

        /// <summary>Takes the scales' weights into their points and sends them to the dispenser, which answers the update's result.</summary>
        public FuncResult UpdateCalibrationJobScale(List<ScaleParam> scales)
        {
            foreach (ScaleParam scale in scales)
                foreach (CalPointModel point in cp_all.Where(p => p.cp.DepenserID == scale.Index))
                    point.cp.Weight = scale.Weight;
            Save();
            return DriverLink.Func(Send("UpdateCalibrationJobScale " + string.Join(",", scales.Select(s => s.Index + "=" + s.Weight))));
        }

        /// <summary>Sends the checked points to the dispenser as test data.</summary>
        public FuncResult SetTestData()
        {
            return DriverLink.Func(Send("SetTestData " + string.Join(",", GetCheckedPoints().Select(p => p.cp.ChannelID + "/" + p.Point))));
        }

        /// <summary>Keeps the points and writes the calibration data to the dispenser.</summary>
        public void SetCalibrationData()
        {
            Save();
            Send("SetCalibrationData");
        }

        internal DriverResult Send(string command)
        {
            DriverResult result = DriverLink.Send(SessionCode.GetSessionCode(), command);
            CalibrateMessage = result.Success ? "" : result.Message;
            return result;
        }
    }

    public class TubeStandardController
    {
        public static TubeStandardController Instance { get; } = new TubeStandardController();

        /// <summary>Reads the full calibration data from the dispenser.</summary>
        public Task<FuncResult> GetFullCalibrationData()
        {
            return Task.Factory.StartNew(() => DriverLink.Func(CalibrateManage.Instance.Send("GetFullCalibrationData")));
        }
    }

    /// <summary>
    /// The multi-scale calibration jobs (colour density, verification, density determination) on the points
    /// of CalibrateManage. A job runs in the background; its end is reported by its Done event with the
    /// driver's result (ReturnValue Success or Failure) and, in Data, the points the job gives back.
    /// process: 0 idle, 1 running, 2 suspended.
    /// </summary>
    public class MultiCalibrationController
    {
        public delegate void UpdateNotification(object sender, ResultEventArgs e);

        readonly HashSet<string> checkedpoints = new HashSet<string>();
        Func<Task<FuncResult>, FuncResult> colordensitycompleted;

        public event UpdateNotification DriverInitConnected;
        public event UpdateNotification InputColorantDensitysDone;
        public event UpdateNotification InputVerifyDone;
        public event UpdateNotification InputDeterDensityDone;
        /// <summary>
        /// A running job waits for weights: only the dispenser can tell that while it runs the job, and the
        /// driver here answers no command, so nothing raises it.
        /// </summary>
        public event UpdateNotification NoticeInputWeight;
        public event EventHandler<CalJobProgressEventArgs> CalJobProgress;
        public event EventHandler<ResultEventArgs> ShowMessage;

        public int process { get; private set; }
        /// <summary>The name of the button the page offers next.</summary>
        public string BtnContent { get; set; }

        public bool GetSuspendStatus()
        {
            return process == 2;
        }

        /// <summary>Creates the calibration on the dispenser; DriverInitConnected reports whether it is linked.</summary>
        public void CalCreative()
        {
            process = 0;
            DriverInitConnected?.Invoke(this, DriverLink.Args(CalibrateManage.Instance.Send("CreateCalibration"), nameof(CalCreative)));
        }

        public List<CalPointModel> GetCalPoints()
        {
            return CalibrateManage.Instance.cp_all;
        }

        public List<CalPointModel> GetCheckedPoints()
        {
            return CalibrateManage.Instance.cp_all.FindAll(p => checkedpoints.Contains(Key(p.cp.ChannelID, p.Point)));
        }

        public void SetCheckedPoints(bool all)
        {
            checkedpoints.Clear();
            if (all)
                CalibrateManage.Instance.cp_all.ForEach(p => checkedpoints.Add(Key(p.cp.ChannelID, p.Point)));
        }

        public void SetCheckedPoints(List<CalPointModel> points)
        {
            checkedpoints.Clear();
            points.ForEach(p => checkedpoints.Add(Key(p.cp.ChannelID, p.Point)));
        }

        public void SetCheckedPoints(int channelid, int point, bool check)
        {
            if (check)
                checkedpoints.Add(Key(channelid, point));
            else
                checkedpoints.Remove(Key(channelid, point));
        }

        static string Key(int channelid, int point)
        {
            return channelid + "/" + point;
        }

        /// <summary>Runs on the result of the next colour density job before its Done event (once).</summary>
        public void SetInputColorDensityCompletedEvent(Func<Task<FuncResult>, FuncResult> completed)
        {
            colordensitycompleted = completed;
        }

        /// <summary>Calibrates the colour density of the checked points (or of the one point given); resume goes on with a suspended job.</summary>
        public void InputCollorDensityJob(bool allpumps, bool autosingle, bool resume = false, Calibration_Point point = null)
        {
            string target = point == null ? string.Join(",", GetCheckedPoints().Select(p => Key(p.cp.ChannelID, p.Point))) : point.ChannelID + "/" + point.DepenserID;
            Func<Task<FuncResult>, FuncResult> completed = colordensitycompleted;
            colordensitycompleted = null;
            Job("InputColorDensity all=" + allpumps + " single=" + autosingle + " resume=" + resume + " " + target, completed, () => InputColorantDensitysDone);
        }

        public void VerifyCheckPoints(bool allpumps, bool resume = false)
        {
            Job("Verify all=" + allpumps + " resume=" + resume, null, () => InputVerifyDone);
        }

        public void InputDeterDensityJob()
        {
            Job("DeterDensity", null, () => InputDeterDensityDone);
        }

        void Job(string command, Func<Task<FuncResult>, FuncResult> completed, Func<UpdateNotification> done)
        {
            process = 1;
            CalJobProgress?.Invoke(this, new CalJobProgressEventArgs());
            Task<FuncResult> job = Task.Factory.StartNew(() =>
            {
                DriverResult result = CalibrateManage.Instance.Send(command);
                return (FuncResult)new FuncResult<List<Calibration_Point>>(result.Success ? ClosureConstants.Success : ClosureConstants.Failure,
                    result.Success ? CalibrateManage.Instance.cp_all.Select(p => p.cp).ToList() : null, result.Message);
            });
            job.ContinueWith(t =>
            {
                FuncResult result = completed == null ? t.Result : completed(t);
                process = 0;
                if (result.Result)
                    CalJobProgress?.Invoke(this, new CalJobProgressEventArgs { CompletedPercentage = 100 });
                done()?.Invoke(this, new ResultEventArgs
                {
                    Success = result.Result,
                    ReturnValue = result.ReturnValue,
                    Message = result.Message,
                    Error = result.Result ? null : result.Message,
                    ActionName = command.Split(' ')[0],
                    Data = (result as FuncResult<List<Calibration_Point>>)?.Data
                });
            });
        }

        public void PauseProcess()
        {
            if (Answer("Pause"))
                process = 2;
        }

        public void ResumeProcess()
        {
            if (Answer("Resume"))
                process = 1;
        }

        /// <summary>Stops the job here; the dispenser is told, an answer is not awaited.</summary>
        public void StopProcess()
        {
            CalibrateManage.Instance.Send("Stop");
            process = 0;
        }

        public void DeletePointBeforeCal(int depenserid)
        {
            CalibrateManage.Instance.DeletePointBeforeCal(depenserid);
        }

        public void SetCalibrationData()
        {
            CalibrateManage.Instance.SetCalibrationData();
        }

        /// <summary>Sends the command; a command the dispenser does not take is reported by ShowMessage.</summary>
        bool Answer(string command)
        {
            DriverResult result = CalibrateManage.Instance.Send(command);
            if (!result.Success)
                ShowMessage?.Invoke(this, DriverLink.Args(result, command));
            return result.Success;
        }
    }
}
