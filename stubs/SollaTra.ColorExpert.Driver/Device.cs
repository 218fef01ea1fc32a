// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Model), a device. No dispenser is connected:
// status queries answer "not idle", and the command/link enums are plain values. The device parameters are plain
// data; the parameter files, the device configuration and the equipment settings are read and written as XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Common;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Driver.Model
{
    public enum ErrorCode
    {
        NONE = 0,
        SERVICE_NOT_ALLOWED,
        INSTRUCTION_REPEATED,
        NOT_CONNECTED
    }

    public enum LINK_TYPE
    {
        LINK_SERIAL,
        LINK_TCP,
        LINK_REAL_TCP
    }

    public enum LinkProtocol
    {
        Serial,
        Tcp,
        RealTcp
    }

    public enum DispenserDesc
    {
        X77,
        X99,
        M16
    }

    // SerialPortLogLevel and SerialPortCommand are named only by using aliases (ucDispenserDebug).
    public enum SerialPortLogLevel { }

    public enum CommandType
    {
        InitializeRotary,
        StartRotaryColoring,
        RotatorStepMotoReverse,
        RotatorStepMotoPositiveRotation,
        RotatorStepMotoPositiveBottomInit,
        RotatorStepMotorProductionReset,
        CanisterTurnRotator,
        CanisterTurnRotatorContinual,
        RotatorValveReverse,
        RotatorValveOpenClose,
        InitializeValveSwitch,
        CanisterLongRun,
        ResetFluxValues,
        AgitationStart,
        AgitationStop,
        AgitationRotation,
        StartExhaustAir,
        StopExhaustAir,
        OutPour,
        Exhaust,
        BackFlow,
        PressBarrel,
        PressAllBarrel,
        PressBarrelWithParam,
        LoosenBarrelWithParam,
        Wash
    }

    public class SerialPortCommand { }

    /// <summary>What the driver answers to a command.</summary>
    public class DriverResult
    {
        public const string NotConnectedMessage = "No dispenser is connected.";

        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public string Message { get; set; }

        public static DriverResult NotConnected()
        {
            return new DriverResult { Success = false, ErrorCode = (int)global::SollaTra.ColorExpert.Driver.Model.ErrorCode.NOT_CONNECTED, Message = NotConnectedMessage };
        }
    }

    public static class StatusParam
    {
        public const int STATUS_IDLE = 0;
    }

    public static class StatusControl
    {
        /// <summary>Whether the dispenser reports the given status; a dispenser that is not connected reports none.</summary>
        public static bool DispenserStatus(string dispensercode, int status)
        {
            return false;
        }
    }

    /// <summary>The parameters of one pump position (or of a pump type, which lists its positions).</summary>
    public class PumpParam : INotifyPropertyChanged
    {
        public enum Attribute
        {
            PumpPosition,
            Enabled,
            Blocking,
            BackFlow,
            Sequence
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int DeviceIndex { get; set; }
        public string PosNum { get; set; }
        public int PumpType { get; set; }
        public string PumpModel { get; set; }
        public bool IsSupportMulPosType { get; set; }
        public bool IsCheckPumpFlowMax { get; set; }
        public bool Enabled { get; set; }
        public int Blocking { get; set; }
        public int BackFlow { get; set; }
        public int Sequence1 { get; set; }
        public int Sequence2 { get; set; }
        public List<PumpParam> PumpPositions { get; set; } = new List<PumpParam>();

        /// <summary>Tells the bound views that the values of the attribute changed (after a change to many positions).</summary>
        public void AllPropertyChanged(Attribute attribute)
        {
            switch (attribute)
            {
                case Attribute.Sequence:
                    OnPropertyChanged(nameof(Sequence1));
                    OnPropertyChanged(nameof(Sequence2));
                    break;
                case Attribute.PumpPosition:
                    OnPropertyChanged(nameof(PumpPositions));
                    break;
                default:
                    OnPropertyChanged(attribute.ToString());
                    break;
            }
        }

        void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The parameters of one dispenser device.</summary>
    public class DriverParams
    {
        public bool IsChecked { get; set; }
        public string DriverPath { get; set; }
        public int WaterMotorDelay { get; set; }
        public List<int> miscParams_sn { get; set; } = new List<int>();
        public List<PumpParam> PumpPosParam { get; set; } = new List<PumpParam>();
    }

    /// <summary>Reads and writes one section (an element named by the section) of the shared driver parameters file.</summary>
    public class DriverParamsHelper
    {
        readonly string path;
        readonly string sectionname;
        XDocument document;
        XElement section;

        public DriverParamsHelper(string path, string sectionname)
        {
            this.path = path;
            this.sectionname = sectionname;
        }

        public DriverParams DriverParams { get; private set; }

        public void Read()
        {
            document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("DriverParams"));
            section = document.Root.Element(sectionname);
            if (section == null)
            {
                section = new XElement(sectionname);
                document.Root.Add(section);
            }
            DriverParams = new DriverParams { DriverPath = (string)section.Attribute("DriverPath") };
        }

        public void Write()
        {
            section.SetAttributeValue("DriverPath", DriverParams.DriverPath);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            document.Save(path);
        }
    }

    /// <summary>
    /// The device configuration of the parameter page, kept in Config/DeviceConfigure.xml: read on first use (no
    /// devices while there is no file), stored by ReWriteXmlFile. Paths come from Config/NetConfigure.config
    /// (key=value); a path that is not set is the program folder.
    /// </summary>
    public static class netConfigureConvert
    {
        static ObservableCollection<DriverParams> cfgdevice;

        static string FilePath => Path.Combine(ConfigurationManager.Folder, "DeviceConfigure.xml");

        /// <summary>The devices; setting null makes the next use read the file again.</summary>
        public static ObservableCollection<DriverParams> cfgDevice
        {
            get
            {
                if (cfgdevice == null)
                    ReadXmlFile();
                return cfgdevice;
            }
            set { cfgdevice = value; }
        }
        public static int ConfigureDeviceIndex { get; set; }
        public static string ConfigureDriverVersion { get; set; }

        public static string GetValue(string key)
        {
            return ConfigurationManager.GetParameterString("NetConfigure", key, AppDomain.CurrentDomain.BaseDirectory);
        }

        static void ReadXmlFile()
        {
            cfgdevice = new ObservableCollection<DriverParams>();
            if (!File.Exists(FilePath))
                return;
            XDocument document = XDocument.Load(FilePath);
            using (var reader = document.CreateReader())
                cfgdevice = new ObservableCollection<DriverParams>((List<DriverParams>)new XmlSerializer(typeof(List<DriverParams>)).Deserialize(reader));
            ConfigureDeviceIndex = (int)document.Root.Attribute("DeviceIndex");
            ConfigureDriverVersion = (string)document.Root.Attribute("DriverVersion");
        }

        public static void ReWriteXmlFile()
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                new XmlSerializer(typeof(List<DriverParams>)).Serialize(writer, cfgDevice.ToList());
            }
            document.Root.SetAttributeValue("DeviceIndex", ConfigureDeviceIndex);
            document.Root.SetAttributeValue("DriverVersion", ConfigureDriverVersion ?? "");
            Directory.CreateDirectory(ConfigurationManager.Folder);
            document.Save(FilePath);
        }
    }

    /// <summary>
    /// The dispenser's equipment settings, kept in Config/EquipmentConfig.xml (a Setting element per dispenser and
    /// key). The mixing cabinets' barrel positions are the dispenser's: with none connected no position is known, so
    /// there is none to change, assign or list.
    /// </summary>
    public static class DriverManager
    {
        public const string DriverRelativePath = @"Driver\";

        static string SettingsPath => Path.Combine(ConfigurationManager.Folder, "EquipmentConfig.xml");

        static XDocument ReadSettings()
        {
            return File.Exists(SettingsPath) ? XDocument.Load(SettingsPath) : new XDocument(new XElement("EquipmentConfig"));
        }

        static XElement Setting(XDocument settings, string dispensercode, string key)
        {
            return settings.Root.Elements("Setting").FirstOrDefault(e => (string)e.Attribute("Dispenser") == dispensercode && (string)e.Attribute("Key") == key);
        }

        public static void EditEquipmentConfig_Setting_Value(string dispensercode, string key, string value)
        {
            XDocument settings = ReadSettings();
            XElement setting = Setting(settings, dispensercode, key);
            if (setting == null)
                settings.Root.Add(setting = new XElement("Setting", new XAttribute("Dispenser", dispensercode), new XAttribute("Key", key)));
            setting.SetAttributeValue("Value", value);
            Directory.CreateDirectory(ConfigurationManager.Folder);
            settings.Save(SettingsPath);
        }

        internal static string GetEquipmentConfig_Setting_Value(string dispensercode, string key, string defvalue)
        {
            XElement setting = Setting(ReadSettings(), dispensercode, key);
            return setting == null ? defvalue : (string)setting.Attribute("Value");
        }

        public static void DeleteMixingCabinet(string mixingcabinetcode) { }

        public static void UpdateMixingCabinetBarrelPosition(string mixingcabinetcode, string action, int? newcanisterid, int? oldcanisterid) { }

        public static List<BarrelPosition> AotuSettingMixingCabinetBarrelPosition(string mixingcabinetcode)
        {
            return new List<BarrelPosition>();
        }

        public static List<BarrelPosition> GetMixingCabinetBarrelPositionsByMixingCabinetCode(string mixingcabinetcode)
        {
            return new List<BarrelPosition>();
        }

        public static List<BarrelPosition> GetAllMixingCabinetBarrelPositions()
        {
            return new List<BarrelPosition>();
        }
    }
}
