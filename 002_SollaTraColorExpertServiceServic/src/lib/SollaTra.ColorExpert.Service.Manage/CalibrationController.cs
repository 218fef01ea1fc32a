using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Progress of a calibration job: the sample reached and how much of the job is done.</summary>
    public class CalJobProgressEventArgs : EventArgs
    {
        public object Point { get; set; }
        public double CompletedPercentage { get; set; }
        public int Percent => (int)CompletedPercentage;
    }

    /// <summary>
    /// The single-pump calibration: the canister, scheme and samples of the job, and the job commands, which
    /// go to the dispenser through the driver. A command the dispenser does not take is reported by
    /// ShowMessage with the driver's result code in Result and its message in Msg; suspend, resume and the
    /// other answered commands also return that message ("" when done).
    /// </summary>
    public class CalibrationController
    {
        static readonly CalibrationController instance = new CalibrationController();
        bool remotecontrol;

        CalibrationController()
        {
            DataHandle = new CalibrationDataHandle(this);
        }

        public static CalibrationController GetInstance()
        {
            return instance;
        }

        public event EventHandler<CalJobProgressEventArgs> CalJobProgress;
        public event EventHandler<ResultEventArgs> ShowMessage;
        /// <summary>Raised when the job waits for a weight to be entered.</summary>
        public event EventHandler<EventArgs> NoticeInputWeight;
        /// <summary>Raised when the calibration takes the dispenser: Result is whether the dispenser answered.</summary>
        public event EventHandler<ResultEventArgs> DriverInitConnected;
        /// <summary>The end of a calibration, verification or density job: Result is whether the dispenser took it, Msg its message.</summary>
        public event EventHandler<ResultEventArgs> CalibrationDone, VerifingDone, DeterDensityDone;

        public CalibrationDataHandle DataHandle { get; }
        public List<CalPointModel> LastCalibrationList { get; } = new List<CalPointModel>();
        public List<CalculationFlow> AutoCalRecords { get; } = new List<CalculationFlow>();
        public EnumFlowType FlowType { get; set; } = EnumFlowType.OneStepFlow;
        public string DispenserCode { get; set; }
        public string ColorantID { get; set; }
        public int ColorantDensity { get; set; }
        public string Scheme { get; set; }
        public int ChannelID { get; set; }
        public int CurrentPoint { get; set; }
        public int CurrentStep { get; set; }
        public int CurrentSensorY { get; set; }
        /// <summary>The curve that CmdSaveToDbCmd and CmdBackupToCompresFile keep.</summary>
        public CalCurveData SetCalibratorResult { get; set; }

        /// <summary>The configured canisters (the canister database in the tint folder).</summary>
        public List<CanisterConfig> Canisters
        {
            get
            {
                GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
                return GlobalParam.Instance.CanisterDbManage.Configs;
            }
        }

        /// <summary>The correction schemes of every pump model of the dispensers.</summary>
        public List<CorrectionScheme> Schemes
        {
            get
            {
                var pumptypes = new PumpTypeConfigController();
                pumptypes.InitPumpTypeParam();
                return pumptypes.DispenserParams.SelectMany(d => d.PumpTypeConfigs).SelectMany(t => t.PumpModels)
                    .SelectMany(m => m.CorrectionScheme).GroupBy(s => s.Name).Select(g => g.First()).ToList();
            }
        }

        /// <summary>The canister positions the scale can be put under.</summary>
        public List<int> SensorYs => Canisters.Select(c => c.Id).Distinct().OrderBy(i => i).ToList();

        /// <summary>The dispenser's platform (the configured dispenser type); CRAPCIN when the type names none.</summary>
        public Model.Platform Platform
        {
            get
            {
                Model.Platform platform;
                return Enum.TryParse(ConfigHelper.Load<DispenserConfig>("DispenserConfig").DispenserType, out platform) ? platform : Model.Platform.CRAPCIN;
            }
        }

        /// <summary>Hands the dispenser to the calibration (true) or gives it back (false).</summary>
        public bool ToRemoteControl
        {
            get { return remotecontrol; }
            set
            {
                remotecontrol = value;
                DriverResult result = DriverLink.Send(DispenserCode, "RemoteControl " + value);
                if (value)
                    DriverInitConnected?.Invoke(this, new ResultEventArgs { Result = result.Success });
            }
        }

        /// <summary>Sets up the job for the canister's channel: its colorant and scheme, and the scheme's points as samples.</summary>
        public void InstallColorant(string canistercode, int channelid)
        {
            CanisterConfig canister = Canisters.FirstOrDefault(c => c.Code == canistercode);
            DispenserCode = canistercode;
            ChannelID = channelid;
            ColorantID = canister?.BaseColorantCode;
            Scheme = ColorantID;
            CorrectionScheme scheme = Schemes.FirstOrDefault(s => s.Name == Scheme);
            LastCalibrationList.Clear();
            AutoCalRecords.Clear();
            if (scheme == null)
                return;
            ColorantDensity = scheme.MaxDensity;
            int i = 0;
            foreach (CalibratorPoint point in scheme.points)
            {
                LastCalibrationList.Add(new CalPointModel
                {
                    SampleID = i,
                    Point = ++i,
                    ChannelID = channelid,
                    DispensingVolume = (int)point.amount,
                    VerifyDispensingVolume = (int)point.amount,
                    ToleranceValue = (int)point.variability,
                    PointStatus = point.check != 0
                });
            }
        }

        /// <summary>Takes the changed state of samples into the job's samples.</summary>
        public void ModifyPointSamples(CalPointModel sample)
        {
            int i = LastCalibrationList.FindIndex(s => s.SampleID == sample.SampleID);
            if (i >= 0)
                LastCalibrationList[i] = sample;
        }

        public void ModifyPointSamples(List<CalPointModel> samples)
        {
            samples.ForEach(ModifyPointSamples);
        }

        /// <summary>Takes a weighed sample into the job and reports the progress.</summary>
        public void ModifyCalibrationSamples(CalPointModel sample)
        {
            ModifyPointSamples(sample);
            DataHandle.SetSample(sample);
            CurrentPoint = sample.Point;
            CalJobProgress?.Invoke(this, new CalJobProgressEventArgs
            {
                Point = sample,
                CompletedPercentage = LastCalibrationList.Count == 0 ? 100 : 100.0 * (sample.SampleID + 1) / LastCalibrationList.Count
            });
        }

        /// <summary>Records a step of the job; it becomes the current step.</summary>
        public void ModifyCalibrationSamples(CalculationFlow flow)
        {
            AutoCalRecords.Add(flow);
            DataHandle.Add(flow);
            CurrentStep = AutoCalRecords.Count - 1;
        }

        public void CmdCalibrationStart(bool overlapping, bool descending)
        {
            JobDone(CalibrationDone, Command("CalibrationStart overlap=" + overlapping + " descending=" + descending));
        }

        public void CmdSingleAutoCalibration()
        {
            JobDone(CalibrationDone, Command("SingleAutoCalibration"));
        }

        public void CmdAllSmallPumpAutoCalibration()
        {
            JobDone(CalibrationDone, Command("AllSmallPumpAutoCalibration"));
        }

        public void CmdVerificationStart()
        {
            JobDone(VerifingDone, Command("VerificationStart"));
        }

        public void CmdDeterDensity(string canistercode, int channelid)
        {
            Done(DeterDensityDone, Command("DeterDensity " + canistercode + " " + channelid));
        }

        /// <summary>Has the dispenser weigh the current sample itself; when it takes the job it asks for the weight.</summary>
        public void CmdWeighAutoWithoutHost()
        {
            if (Command("WeighAutoWithoutHost") == "")
                NoticeInputWeight?.Invoke(this, EventArgs.Empty);
        }

        public void CmdConmmunicationTest()
        {
            Command("CommunicationTest");
        }

        public string CmdSuspend()
        {
            return Command("Suspend");
        }

        /// <summary>Resumes after the message with the given result code, for the given action.</summary>
        public string CmdResume(int resultcode, string actionname)
        {
            return Command("Resume " + resultcode + " " + actionname);
        }

        public string CmdWizardContinue()
        {
            return Command("WizardContinue");
        }

        /// <summary>A customer command (a CalCommandType) for the canister and channel, with weight and support text.</summary>
        public string CmdCustomer(byte command, string canistercode, string channelid, string weight, string support)
        {
            return Command("Customer " + (CalCommandType)command + " " + canistercode + " " + channelid + " " + weight + " " + support);
        }

        /// <summary>Ends the job here; the dispenser is told, an answer is not awaited.</summary>
        public void CmdAbort()
        {
            DriverLink.Send(DispenserCode, "Abort");
            CurrentStep = CurrentPoint = 0;
        }

        /// <summary>The weight (g) a verification asks for a density value in digits (thousandths of kg/m³ per ml).</summary>
        public double GetModelWeightRequestOfKgmRealValue(int digitvalue)
        {
            return digitvalue / 1000.0 * ColorantDensity / 1000.0;
        }

        /// <summary>Adds the curve (SetCalibratorResult) to the saved curves, Calibration/Curves.xml.</summary>
        public void CmdSaveToDbCmd()
        {
            if (SetCalibratorResult == null)
                return;
            string path = Path.Combine(CalibrationDataHandle.Folder, "Curves.xml");
            var serializer = new XmlSerializer(typeof(List<CalCurveData>));
            List<CalCurveData> curves = new List<CalCurveData>();
            if (File.Exists(path))
                using (var stream = File.OpenRead(path))
                    curves = (List<CalCurveData>)serializer.Deserialize(stream);
            curves.Add(SetCalibratorResult);
            Directory.CreateDirectory(CalibrationDataHandle.Folder);
            using (var stream = File.Create(path))
                serializer.Serialize(stream, curves);
        }

        /// <summary>Writes the curve (SetCalibratorResult) compressed into Calibration/Backup/Curve_&lt;dispenser&gt;_&lt;channel&gt;_&lt;time&gt;.xml.gz.</summary>
        public void CmdBackupToCompresFile()
        {
            if (SetCalibratorResult == null)
                return;
            string folder = Path.Combine(CalibrationDataHandle.Folder, "Backup");
            Directory.CreateDirectory(folder);
            string name = string.Format("Curve_{0}_{1}_{2:yyyyMMddHHmmss}.xml.gz", SetCalibratorResult.DispenserCode, SetCalibratorResult.ChannelID, DateTime.Now);
            using (var stream = new GZipStream(File.Create(Path.Combine(folder, name)), CompressionMode.Compress))
                new XmlSerializer(typeof(CalCurveData)).Serialize(stream, SetCalibratorResult);
        }

        void Done(EventHandler<ResultEventArgs> done, string message)
        {
            done?.Invoke(this, new ResultEventArgs { Result = message == "", Msg = message });
        }

        /// <summary>
        /// The end of a calibration or verification job. A job the dispenser did not take lets go of the
        /// job's progress, message and weight subscribers before its end is told: the page takes them up
        /// again when it handles that failed end.
        /// </summary>
        void JobDone(EventHandler<ResultEventArgs> done, string message)
        {
            if (message != "")
            {
                CalJobProgress = null;
                ShowMessage = null;
                NoticeInputWeight = null;
            }
            Done(done, message);
        }

        /// <summary>Sends the command; "" when the dispenser took it, else the driver's message, which ShowMessage also reports.</summary>
        string Command(string command)
        {
            DriverResult result = DriverLink.Send(DispenserCode, command);
            if (result.Success)
                return "";
            ResultEventArgs args = DriverLink.Args(result, command.Split(' ')[0]);
            args.Result = result.ErrorCode;
            ShowMessage?.Invoke(this, args);
            return result.Message;
        }
    }
}
