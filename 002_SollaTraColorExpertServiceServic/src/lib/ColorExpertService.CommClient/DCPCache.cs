// The dispenser's configuration parameters as the service client keeps them: read once from
// DriverConfig.xml in the configuration folder (ConfigurationManager.Folder).
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ColorExpertService.Parameters;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Utility;

namespace ColorExpertService.CommClient
{
    /// <summary>A pump of the dispenser by its position.</summary>
    public class PositionPump
    {
        public int Position { get; set; }
        public string defaultnewname { get; set; }
    }

    public class DriverConfig
    {
        public AdvParms AdvParms { get; set; } = new AdvParms();
        /// <summary>The dispenser's pump type; null when none is configured.</summary>
        public PumpTypeConfig PumpType { get; set; }
        public List<PositionPump> Pumps { get; set; } = new List<PositionPump>();

        public PumpTypeConfig getPumpType()
        {
            return PumpType;
        }
    }

    public static class DCPCache
    {
        public const string FileName = "DriverConfig.xml";
        private static DriverConfig driverconfig;

        /// <summary>The configuration read on first use; an empty one when the file is missing.</summary>
        public static DriverConfig GetDriverConfig
        {
            get
            {
                if (driverconfig == null)
                {
                    string path = Path.Combine(ConfigurationManager.Folder, FileName);
                    if (File.Exists(path))
                    {
                        using (var stream = File.OpenRead(path))
                            driverconfig = (DriverConfig)new XmlSerializer(typeof(DriverConfig)).Deserialize(stream);
                    }
                    else
                        driverconfig = new DriverConfig();
                }
                return driverconfig;
            }
        }

        /// <summary>Keeps the configuration (DriverConfig.xml).</summary>
        public static void Save()
        {
            Directory.CreateDirectory(ConfigurationManager.Folder);
            using (var stream = File.Create(Path.Combine(ConfigurationManager.Folder, FileName)))
                new XmlSerializer(typeof(DriverConfig)).Serialize(stream, GetDriverConfig);
        }
    }

    public static class ThreadConst
    {
        /// <summary>The failure of a control command; its text is the language file's text for this name.</summary>
        public const string EXECUTE_CONTROL = "EXECUTE_CONTROL";
    }
}
