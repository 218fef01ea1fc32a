// Stands in for the dispenser driver's configuration (SollaTra.ColorExpert.Driver.Config), a device: dispenser,
// scale, pump type, pump model and calibration scheme settings as plain data classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Driver.Config
{
    public enum BasePrintSplitMode
    {
        LastCoating,
        Basecoating
    }

    public enum BasePrintSplitModel
    {
        Amount,
        Count
    }

    public enum BasePrintAwayState
    {
        Decompose,
        Enforcement
    }

    public enum ColorexpertConfigTypes
    {
        COLORANTCODEMAXDENSITY,
        COLORANTCODEMINDENSITY,
        DENSITYTVALUE
    }

    /// <summary>How a dispenser or a scale is connected: serial port (COM) or network address (EA).</summary>
    public enum DispenserCode
    {
        COM,
        EA
    }

    public static class ConfigSI
    {
        /// <summary>The code a text names; a text that names none gives a value that is no code.</summary>
        public static DispenserCode GetDispenserCode(string code)
        {
            DispenserCode value;
            return Enum.TryParse(code, out value) && Enum.IsDefined(typeof(DispenserCode), value) ? value : (DispenserCode)(-1);
        }

        /// <summary>The members of an enum as Key/Value items for a combo box (both the member's name).</summary>
        public static List<KeyValuePair<string, string>> GetConfigList(Type enumtype)
        {
            return Enum.GetNames(enumtype).Select(s => new KeyValuePair<string, string>(s, s)).ToList();
        }
    }

    public class ScaleDevice
    {
        public int ID { get; set; }
        public string DeviceName { get; set; }
    }

    public class ScaleConfig
    {
        public ScaleDevice device { get; set; } = new ScaleDevice();
        public DispenserCode PortType { get; set; }
        public string PortName { get; set; }
        public bool IsTare { get; set; }
        public bool IsOpenState { get; set; }
        public bool IsPreAmount { get; set; }
        public double MaxWeight { get; set; }
        public double PreAmount { get; set; }
        public int WeightReadDelay { get; set; }
        public int WeightReadTimes { get; set; }
        public int DecimalDigits { get; set; }
    }

    public class DispenserConfig
    {
        public bool IsInstalled { get; set; }
        public string DispenserCode { get; set; }
        public string DispenserType { get; set; }
        public string PortType { get; set; }
        public string PortName { get; set; }
        public string SessionKey { get; set; }
        public string SessionPw { get; set; }
        public string Ip { get; set; }
        public int? MaintenanceInterval { get; set; }
        /// <summary>Daily flush time, "hh:mm".</summary>
        public string SpargeTime { get; set; }
        public bool IsInstalledLaser { get; set; }
        public bool IsInstalledBrush { get; set; }
        public int? BrushTurns { get; set; }
        public bool IsInstalledAgitation { get; set; }
        public int? AgitationInterval { get; set; }
        public int? AgitationDuration { get; set; }
        public double? DensityVolume { get; set; }
        public int? DensityTimes { get; set; }
        public int? DensitySpeed { get; set; }
        public int? DensityBeforeDelay { get; set; }
        public int? DensityAfterDelay { get; set; }
        public bool IsInstalledInstrument { get; set; }
        public bool IsPreRepair { get; set; }
        public string RepairType { get; set; }
        public double? RepairThreshold { get; set; }
        public double? StopThreshold { get; set; }
        public double? RepairVolume { get; set; }
        public int? RepairPrecision { get; set; }
        public int? IsPreWarning { get; set; }
        public string ScaleCode { get; set; }
        /// <summary>The calibration scales (Scales.xml), which the configuration's reader fills in.</summary>
        [XmlIgnore]
        public List<ScaleConfig> ScaleConfigs { get; set; }
        public int? ReadingDelay { get; set; }
        public bool UnderloadAdjust { get; set; }
        public string RepairScene { get; set; }
        [XmlIgnore]
        public List<KeyValuePair<double, double>> ToleranceSettings { get; set; }
        [XmlIgnore]
        public List<KeyValuePair<double, double>> RepairRatioSettings { get; set; }

        /// <summary>The two tables as the settings file keeps them: (key, value) pairs.</summary>
        [XmlArray("ToleranceSettings")]
        public double[][] ToleranceTable
        {
            get { return ToleranceSettings?.Select(p => new[] { p.Key, p.Value }).ToArray(); }
            set { ToleranceSettings = value?.Select(p => new KeyValuePair<double, double>(p[0], p[1])).ToList(); }
        }

        [XmlArray("RepairRatioSettings")]
        public double[][] RepairRatioTable
        {
            get { return RepairRatioSettings?.Select(p => new[] { p.Key, p.Value }).ToArray(); }
            set { RepairRatioSettings = value?.Select(p => new KeyValuePair<double, double>(p[0], p[1])).ToList(); }
        }
    }

    /// <summary>A point of a calibration scheme.</summary>
    public class CalibratorPoint
    {
        public CalibratorPoint() { }

        public CalibratorPoint(object model, double amount, int check, double offset, double variability, int measuremodel, string status)
        {
            this.model = model;
            this.amount = amount;
            this.check = check;
            this.offset = offset;
            this.variability = variability;
            this.measuremodel = measuremodel;
            this.status = status;
        }

        public object model { get; set; }
        public double amount { get; set; }
        public int check { get; set; }
        public double offset { get; set; }
        public double variability { get; set; }
        public int measuremodel { get; set; }
        public string status { get; set; }
    }

    /// <summary>A calibration scheme of a pump model; SchemeName and Name are its name.</summary>
    public class CorrectionScheme
    {
        public CorrectionScheme() { }

        public CorrectionScheme(string name)
        {
            this.name = name;
        }

        public CorrectionScheme(int id, string name, string abbreviation, ObservableCollection<CalibratorPoint> points)
        {
            this.id = id;
            this.name = name;
            this.abbreviation = abbreviation;
            this.points = points;
        }

        public int id { get; set; }
        public string name { get; set; }
        public string abbreviation { get; set; }
        public int MaxDensity { get; set; }
        public ObservableCollection<CalibratorPoint> points { get; set; } = new ObservableCollection<CalibratorPoint>();

        public string SchemeName { get { return name; } set { name = value; } }
        public string Name { get { return name; } set { name = value; } }
        public int PointCount => points.Count;
    }

    public class StepSpeed
    {
        public int Step { get; set; }
        public int UpSpeed { get; set; }
        public int DownSpeed { get; set; }
    }

    public class PumpModel
    {
        public string Model { get; set; }
        public double SingleStepVolume { get; set; }
        public ObservableCollection<StepSpeed> Speed { get; set; } = new ObservableCollection<StepSpeed>();
        public ObservableCollection<CorrectionScheme> CorrectionScheme { get; set; } = new ObservableCollection<CorrectionScheme>();
    }

    public class PumpTypeConfig
    {
        public int pumptype { get; set; }
        public string TypeName { get; set; }
        public double MaxAmount { get; set; }
        public string Unit { get; set; }
        public int iCalibrateStep { get; set; }
        /// <summary>The model ids allowed for a calibration point, comma-separated.</summary>
        public string validinamounts { get; set; } = "";
        public string greenmodelName { get; set; }
        public string redmodelName { get; set; }
        public string blackmodelName { get; set; }
        public ObservableCollection<PumpModel> PumpModels { get; set; } = new ObservableCollection<PumpModel>();
    }

    /// <summary>A channel of a dispenser and the position it serves.</summary>
    public class ChannelConfig
    {
        public int ChannelID { get; set; }
        public int Pos { get; set; }
    }

    /// <summary>The canister configurations of a dispenser.</summary>
    public class CanistersConfig : IEnumerable<CanisterConfig>
    {
        public List<CanisterConfig> Values { get; set; } = new List<CanisterConfig>();

        public IEnumerator<CanisterConfig> GetEnumerator()
        {
            return Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
