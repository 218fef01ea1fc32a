// The droplet board's configuration tables and sets. Each is a JSON file in the configuration folder
// (ConfigurationManager.Folder): a table, <Table>.json, holds a list of rows; a set, <Set>.json, one object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Droplets
{
    internal static class ConfigFiles
    {
        static string PathOf(string name)
        {
            return Path.Combine(ConfigurationManager.Folder, name + ".json");
        }

        /// <summary>The file's object; the default (null) when there is no file.</summary>
        public static T Read<T>(string name)
        {
            string path = PathOf(name);
            return File.Exists(path) ? new JavaScriptSerializer().Deserialize<T>(File.ReadAllText(path, Encoding.UTF8)) : default(T);
        }

        public static void Write(string name, object value)
        {
            Directory.CreateDirectory(ConfigurationManager.Folder);
            File.WriteAllText(PathOf(name), new JavaScriptSerializer().Serialize(value), Encoding.UTF8);
        }

        public static List<T> Rows<T>(string table)
        {
            return Read<List<T>>(table) ?? new List<T>();
        }
    }

    /// <summary>
    /// The configuration sets the service starts with. Each is read once from its file in the configuration folder
    /// (null when there is none) and then kept; a change of the folder reads them again.
    /// </summary>
    public static class ConfigTableManager
    {
        static readonly Dictionary<string, object> sets = new Dictionary<string, object>();
        static string folder;

        static T Get<T>(string name, Func<T> read) where T : class
        {
            lock (sets)
            {
                if (folder != ConfigurationManager.Folder)
                {
                    sets.Clear();
                    folder = ConfigurationManager.Folder;
                }
                if (!sets.TryGetValue(name, out object set))
                    sets[name] = set = read();
                return (T)set;
            }
        }

        public static PumpConfigSet PumpConfigSet => Get(nameof(PumpConfigSet), () => ConfigFiles.Read<PumpConfigSet>(nameof(PumpConfigSet)));
        /// <summary>Kept in memory only: a new unlocked set until the service sets it.</summary>
        public static SoftLockConfigSet SoftLockConfigSet => Get(nameof(SoftLockConfigSet), () => new SoftLockConfigSet());
        public static Dictionary<string, string> CntBasicConfigSet => Get(nameof(CntBasicConfigSet), () => ConfigFiles.Read<Dictionary<string, string>>(nameof(CntBasicConfigSet)));
        public static Dictionary<string, string> CollimatorConfigSet => Get(nameof(CollimatorConfigSet), () => ConfigFiles.Read<Dictionary<string, string>>(nameof(CollimatorConfigSet)));
        public static Dictionary<string, string> CameraConfigSet => Get(nameof(CameraConfigSet), () => ConfigFiles.Read<Dictionary<string, string>>(nameof(CameraConfigSet)));
        public static Dictionary<string, string> ConnectorConfigSet => Get(nameof(ConnectorConfigSet), () => ConfigFiles.Read<Dictionary<string, string>>(nameof(ConnectorConfigSet)));

        public static void SaveConfig(PumpConfigSet set)
        {
            ConfigFiles.Write(nameof(PumpConfigSet), set);
            lock (sets)
            {
                if (folder == ConfigurationManager.Folder)
                    sets[nameof(PumpConfigSet)] = set;
            }
        }
    }

    public static class DevicePortTableManager
    {
        public static List<DevicePort> GetPortListByDeviceName(string devicename)
        {
            return ConfigFiles.Rows<DevicePort>("DevicePort").Where(p => p.DeviceName == devicename).ToList();
        }

        /// <summary>The device's own port; null for a device the table does not hold.</summary>
        public static string GetPort(string devicename)
        {
            return GetPortListByDeviceName(devicename).Select(p => p.Port).FirstOrDefault();
        }
    }

    public static class DropletsTableManager
    {
        /// <summary>The devices of the DevicePort table, in the order they first appear.</summary>
        public static List<string> GetAllDeviceNames()
        {
            return ConfigFiles.Rows<DevicePort>("DevicePort").Select(p => p.DeviceName).Distinct().ToList();
        }

        /// <summary>The board's settings; null when none are set.</summary>
        public static DropletsConfig GetConfig()
        {
            return ConfigFiles.Read<DropletsConfig>("Droplets");
        }
    }

    public static class PumpGraphTableManager
    {
        public static List<PumpGraphTable> SelectPumpType()
        {
            return ConfigFiles.Rows<PumpGraphTable>("PumpGraph");
        }

        public static PumpGraphTable GetPumpGraph(string pumpname)
        {
            return SelectPumpType().FirstOrDefault(p => p.PumpName == pumpname);
        }
    }

    public static class PumpHeadTableManager
    {
        public static List<PumpHead> GetPumpHeadConfigsByPumpName(string pumpname)
        {
            return ConfigFiles.Rows<PumpHead>("PumpHead").Where(p => p.PumpName == pumpname).ToList();
        }
    }

    public static class ImagerDeviceInfoTableManager
    {
        public static List<ImagerDeviceInfo> GetDeviceInfosByPortName(string portname)
        {
            return ConfigFiles.Rows<ImagerDeviceInfo>("ImagerDeviceInfo").Where(p => p.PortName == portname).ToList();
        }
    }

    public static class SoftLockCfgTableManager
    {
        /// <summary>The lock entry; null when none is set.</summary>
        public static SoftLockConfigSet GetSoftLock()
        {
            return ConfigFiles.Read<SoftLockConfigSet>("SoftLockCfg");
        }
    }
}
