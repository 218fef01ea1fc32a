// The dispenser's configuration parameters as the service client keeps them: the advanced parameters in
// DriverConfig.xml in the configuration folder (ConfigurationManager.Folder); the pump type and the pumps from the
// files that keep them (the pump-type page's PumpTypes/<code>.xml, the device configuration DeviceConfigure.xml).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ColorExpertService.Parameters;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;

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

        /// <summary>The pumps: the positions of the configured device (DeviceConfigure.xml), named by their pump model.</summary>
        [XmlIgnore]
        public List<PositionPump> Pumps => netConfigureConvert.cfgDevice[netConfigureConvert.ConfigureDeviceIndex].PumpPosParam
            .Select(p => new PositionPump { Position = int.Parse(p.PosNum), defaultnewname = p.PumpModel }).ToList();

        /// <summary>
        /// The pump type of the session's dispenser: the first of the pump types the pump-type page keeps for it
        /// (PumpTypes/&lt;code&gt;.xml); null when it has none.
        /// </summary>
        public PumpTypeConfig getPumpType()
        {
            var pumptypes = new PumpTypeConfigController();
            pumptypes.InitPumpTypeParam();
            string code = SessionCode.GetSessionCode();
            return pumptypes.DispenserParams.Where(d => d.DispenserCode == code).SelectMany(d => d.PumpTypeConfigs).FirstOrDefault();
        }
    }

    public static class DCPCache
    {
        private static DriverConfig driverconfig;

        /// <summary>The configuration read on first use (DriverConfig.xml); a new one when the file is missing.</summary>
        public static DriverConfig GetDriverConfig => driverconfig ?? (driverconfig = ConfigHelper.Load<DriverConfig>("DriverConfig"));

        /// <summary>Keeps the advanced parameters (DriverConfig.xml).</summary>
        public static void Save()
        {
            ConfigHelper.Save("DriverConfig", GetDriverConfig);
        }
    }

    public static class ThreadConst
    {
        /// <summary>The failure of a control command; its text is the language file's text for this name.</summary>
        public const string EXECUTE_CONTROL = "EXECUTE_CONTROL";
    }
}
