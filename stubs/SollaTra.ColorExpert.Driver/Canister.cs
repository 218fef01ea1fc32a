// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Model), a device: canister, mixer and binding
// configurations as plain data classes. GlobalParam keeps them in memory and loads/saves them as XML files in the
// folder it is given; no dispenser is asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SollaTra.ColorExpert.Driver.Model
{
    public enum StateSwiths
    {
        unset
    }

    public static class RepairConstant
    {
        /// <summary>Positions a dispenser can hold (the device-parameter page allows 1 to 48).</summary>
        public const int MAXPOSCOUNT = 48;
    }

    /// <summary>A step motor (rotator) of a canister or of the mixer.</summary>
    public class Rotator
    {
        public int Code { get; set; }
        public int RotatorStepCount { get; set; }
        public int RotatorStepSpeed { get; set; }
        public int RotatorStepClockCount { get; set; }
        public int RotatorStepClockSpeed { get; set; }
        public int RotatorStepAntiClockCount { get; set; }
        public int RotatorStepAntiClockSpeed { get; set; }
    }

    /// <summary>The colorant held at a canister position.</summary>
    public class CanisterInfo
    {
        public int PosID { get; set; }
        public string CanisterCode { get; set; }
        public int ComponentID { get; set; }
        public string ComponentName { get; set; }
        public string ComponentRGB { get; set; }
        public double Density { get; set; }
        public double MaxLevel { get; set; }
        public double MinLevel { get; set; }
        public double WarnLevel { get; set; }
        public int ShieldBS { get; set; }
        public int HasManyPos { get; set; }
        public uint CanisterState { get; set; }
        public StateSwiths StateSwiths { get; set; }
    }

    /// <summary>The colour and density the dispenser reports for a canister.</summary>
    public class CanisterStateModel
    {
        public int RColor { get; set; }
        public int GColor { get; set; }
        public int BColor { get; set; }
        public int Density { get; set; }
    }

    public class CanisterConfig : ICloneable
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Material { get; set; }
        public string BaseColorantCode { get; set; }
        public int FixedState { get; set; }
        public int CanAdd { get; set; }
        public int MaxDensity { get; set; }
        public int InitDensity { get; set; }
        public int InstalledVolume { get; set; }
        public double CleaningVolume { get; set; }
        public double InitTinterOut { get; set; }
        public bool IsCabinet { get; set; }
        public bool Opened { get; set; }
        public bool AlarmExcretaBucket { get; set; }
        public bool InstallExcretaBucket { get; set; }
        public List<int> ChannelIDs { get; set; } = new List<int>();
        public List<string> AllowedSchemeNames { get; set; } = new List<string>();
        public CanisterInfo CanisterInfo { get; set; }
        public CanisterStateModel CansStateModel { get; set; } = new CanisterStateModel();
        /// <summary>The canister set by position (PosID to CanisterInfo), as CanisterDbManage loads it.</summary>
        [XmlIgnore]
        public Dictionary<int, CanisterInfo> Values { get; set; } = new Dictionary<int, CanisterInfo>();

        public Rotator MotorRotator { get; set; } = new Rotator();
        public Rotator DriveRotator { get; set; } = new Rotator();
        public Rotator ValveRotator { get; set; } = new Rotator();
        public Rotator ValveDriveRotator { get; set; } = new Rotator();
        public Rotator ElevatorRotator { get; set; } = new Rotator();

        public int MotorRotatorCode => MotorRotator.Code;
        public int MotorRotatorStepCounts => MotorRotator.RotatorStepCount;
        public int MotorRotatorStepSpeed => MotorRotator.RotatorStepSpeed;
        public int DriveRotatorCode => DriveRotator.Code;
        public int DriveRotatorStepCounts => DriveRotator.RotatorStepCount;
        public int DriveRotatorStepSpeed => DriveRotator.RotatorStepSpeed;
        public int ValveRotatorCode => ValveRotator.Code;
        public int ValveRotatorStepCounts => ValveRotator.RotatorStepCount;
        public int ValveRotatorStepSpeed => ValveRotator.RotatorStepSpeed;
        public int ElevatorRotatorCode => ElevatorRotator.Code;
        public int ElevatorRotatorStepCounts => ElevatorRotator.RotatorStepCount;
        public int ElevatorRotatorStepSpeed => ElevatorRotator.RotatorStepSpeed;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>How a canister is bound to a mixer position and its motors.</summary>
    public class CanisterBindState
    {
        public string MixCode { get; set; }
        public string CanisterCode { get; set; }
        public int Code { get; set; }
        public int CabinetIndex { get; set; }
        public int CameraIndex { get; set; }
        public int MotorCode { get; set; }
        public int MotorRotatorStepCounts { get; set; }
        public int MotorRotatorStepSpeed { get; set; }
        public int DriveCode { get; set; }
        public int DriveRotatorStepCounts { get; set; }
        public int DriveRotatorStepSpeed { get; set; }
        public int ValveCode { get; set; }
        public int ValveRotatorStepCounts { get; set; }
        public int ValveRotatorStepSpeed { get; set; }
        public int StepMotorCode { get; set; }
        public int StepRotatorStepCounts { get; set; }
        public int StepRotatorStepSpeed { get; set; }
        public bool IsCabinet { get; set; }
        public bool IsOpen { get; set; }
        public double Volume { get; set; }
        public bool IsExcretaBucket { get; set; }
        public bool IsInstallExcretaBucket { get; set; }
    }

    public class VMixerConfig
    {
        public string Code { get; set; }
        public int RotationSpin { get; set; }
        public List<CanisterConfig> CanisterInfo { get; set; } = new List<CanisterConfig>();
        public List<CanisterBindState> BindInfo { get; set; } = new List<CanisterBindState>();

        /// <summary>Takes the bind info of this mixer again from the last saved mixer file.</summary>
        public void LoadBindInfo()
        {
            VMixerConfig saved = GlobalParam.Instance.MixerDbManage.ReadSaved().Find(x => x.Code == Code);
            BindInfo = saved == null ? new List<CanisterBindState>() : saved.BindInfo;
        }
    }

    /// <summary>The mixing dispenser as the driver reports it; with no dispenser connected it is never normal.</summary>
    public class VMixer
    {
        public bool IsNormal { get; set; }
        public List<string> MixCodes { get; set; } = new List<string>();
        public int TimeStirMinute { get; set; }
        public int TimeExhaustWindMinute { get; set; }
        public int TimesExhaust { get; set; }
        public int TimeRoundsForAgitation { get; set; }
        public int VolumeSuctionPump { get; set; }
        public bool IsCanisterOutside { get; set; }
        public Rotator ElevatorStepMotor { get; set; } = new Rotator();
        public List<CanisterConfig> Colorants { get; set; } = new List<CanisterConfig>();

        /// <summary>The configured canisters that this mixer does not hold.</summary>
        public List<CanisterConfig> GetColorantWithout()
        {
            return GlobalParam.Instance.CanisterDbManage.Configs.Where(c => !Colorants.Any(x => x.Code == c.Code)).ToList();
        }
    }

    /// <summary>A list of configurations kept in memory and stored as one XML file per kind.</summary>
    public class ConfigDbManage<T>
    {
        readonly string filename;
        string folder;

        public ConfigDbManage(string filename)
        {
            this.filename = filename;
        }

        public List<T> Configs { get; private set; } = new List<T>();

        public T Find(Predicate<T> match)
        {
            return Configs.Find(match);
        }

        protected void Load(string folder)
        {
            this.folder = folder;
            Configs = ReadSaved();
        }

        protected void Save(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            using (var stream = File.Create(Path.Combine(folder, filename)))
            {
                new XmlSerializer(typeof(List<T>)).Serialize(stream, Configs);
            }
        }

        internal List<T> ReadSaved()
        {
            string path = folder == null ? null : Path.Combine(folder, filename);
            if (path == null || !File.Exists(path))
            {
                return new List<T>();
            }
            using (var stream = File.OpenRead(path))
            {
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
            }
        }
    }

    public class CanisterDbManage : ConfigDbManage<CanisterConfig>
    {
        public CanisterDbManage() : base("Canisters.xml") { }

        /// <summary>
        /// Loads the canisters; each one's Values is then the canister set by position (PosID to the CanisterInfo at
        /// it), whose CanisterCode is the code of the canister holding it.
        /// </summary>
        public void LoadOnlyCanisterConfig(string folder)
        {
            Load(folder);
            var positions = new Dictionary<int, CanisterInfo>();
            foreach (CanisterConfig canister in Configs.Where(c => c.CanisterInfo != null))
            {
                canister.CanisterInfo.CanisterCode = canister.Code;
                positions[canister.CanisterInfo.PosID] = canister.CanisterInfo;
            }
            Configs.ForEach(c => c.Values = positions);
        }
    }

    public class ExcretaBucketDbManage : ConfigDbManage<CanisterBindState>
    {
        public ExcretaBucketDbManage() : base("ExcretaBuckets.xml") { }

        public void LoadOnlyExcretaBucketConfig(string folder) { Load(folder); }
    }

    public class PositionDbManage : ConfigDbManage<CanisterBindState>
    {
        public PositionDbManage() : base("Positions.xml") { }

        public void LoadOnlyPositionConfig(string folder) { Load(folder); }
    }

    public class MixerDbManage : ConfigDbManage<VMixerConfig>
    {
        public MixerDbManage() : base("Mixers.xml") { }

        /// <summary>The first mixer configured; a new empty one while none is.</summary>
        public VMixerConfig MixerConfig
        {
            get
            {
                if (Configs.Count == 0)
                {
                    Configs.Add(new VMixerConfig { Code = "" });
                }
                return Configs[0];
            }
        }

        public void LoadOnlyMixerConfig(string folder) { Load(folder); }

        public void SaveOnlyMixerConfig(string folder) { Save(folder); }

        public VMixerConfig GetMixerConfigSingle(string code)
        {
            return Find(x => x.Code == code);
        }
    }

    public class GlobalParam
    {
        public static GlobalParam Instance { get; } = new GlobalParam();

        public CanisterDbManage CanisterDbManage { get; } = new CanisterDbManage();
        public ExcretaBucketDbManage ExcretaBucketDbManage { get; } = new ExcretaBucketDbManage();
        public PositionDbManage PositionDbManage { get; } = new PositionDbManage();
        public MixerDbManage MixerDbManage { get; } = new MixerDbManage();
    }
}
