using System;
using System.Collections.Generic;
using System.Linq;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Progress of a scale test: two text keys and the values that follow them.</summary>
    public class TestProgressEventArgs : EventArgs
    {
        public string CodeList { get; set; }
        public string CodeList2 { get; set; }
        public string paramvalues { get; set; }
    }

    /// <summary>
    /// The dispenser's configuration (DispenserConfig.xml). Its scales are the calibration scales, kept by
    /// CalibratorConfigController (Scales.xml): the configuration is read with them and saves them with it.
    /// </summary>
    public class DriverConfigController
    {
        public delegate void TestProgressHandler(object sender, TestProgressEventArgs e);

        DispenserConfig config;

        /// <summary>Raised while a scale test runs.</summary>
        public event TestProgressHandler TestScaleProgress;

        public DispenserConfig ReadDispenserConfig()
        {
            config = ConfigHelper.Load<DispenserConfig>("DispenserConfig");
            config.ScaleConfigs = CalibratorConfigController.Instance.GetScaleConfigs();
            return config;
        }

        public void SaveDispenserConfig(DispenserConfig dispenserconfig)
        {
            config = dispenserconfig;
            ConfigHelper.Save("DispenserConfig", dispenserconfig);
            CalibratorConfigController.Instance.SaveConfig();
        }

        /// <summary>
        /// Has the session's dispenser test the scale of the type and port given; TestScaleProgress reports
        /// the scale and the dispenser's answer (its language key, then its message).
        /// </summary>
        public void TestScale(string scalecode, string scaleport)
        {
            ResultEventArgs answer = DriverLink.Args(DriverLink.Send(SessionCode.GetSessionCode(), "TestScale " + scalecode + " " + scaleport));
            TestScaleProgress?.Invoke(this, new TestProgressEventArgs { CodeList = SetParagramKey.SCALE, CodeList2 = answer.LanguageKey, paramvalues = answer.Message });
        }

        /// <summary>
        /// Whether the page's values all equal the configuration read last (true: nothing changed). The two
        /// tables come as "keys;values" (tolerances by ascending, repair ratios by descending key); values the
        /// configuration does not hold (null, the dialog switch and the scale name) are not compared.
        /// </summary>
        public bool CheckDispenserConfigsChanged(bool isinstalled, string dispensercode, string porttype, string portname, string ip, string model,
            int? maintenanceinterval, string spargetime, int? brushturns, bool laser, bool brush, bool agitation, int? agitationinterval,
            int? agitationduration, double? densityvolume, int? densitytimes, int? densityspeed, int? densitybeforedelay, int? densityafterdelay,
            string sessionkey, bool showdialog, bool installscale, bool prerepair, string repairtype, double? repairthreshold, double? stopthreshold,
            double? repairvolume, int? repairprecision, int? prewarning, string scalecode, string scaleport, int? readingdelay, bool underloadadjust,
            string repairscene, string tolerances, string repairratios, string scalename, string scaleportname)
        {
            DispenserConfig c = config ?? ReadDispenserConfig();
            ScaleConfig com = c.ScaleConfigs?.Find(s => s.PortType == DispenserCode.COM);
            return c.IsInstalled == isinstalled && c.DispenserCode == dispensercode && c.PortType == porttype && (c.PortName ?? "") == portname
                && (c.Ip ?? "") == ip && (c.SessionPw ?? "") == model && c.MaintenanceInterval == maintenanceinterval && c.SpargeTime == spargetime
                && c.BrushTurns == brushturns && c.IsInstalledLaser == laser && c.IsInstalledBrush == brush && c.IsInstalledAgitation == agitation
                && c.AgitationInterval == agitationinterval && c.AgitationDuration == agitationduration && c.DensityVolume == densityvolume
                && c.DensityTimes == densitytimes && c.DensitySpeed == densityspeed && c.DensityBeforeDelay == densitybeforedelay
                && c.DensityAfterDelay == densityafterdelay && (sessionkey == null || c.SessionKey == sessionkey)
                && c.IsInstalledInstrument == installscale && c.IsPreRepair == prerepair && c.RepairType == repairtype
                && c.RepairThreshold == repairthreshold && c.StopThreshold == stopthreshold && c.RepairVolume == repairvolume
                && c.RepairPrecision == repairprecision && c.IsPreWarning == prewarning && c.ScaleCode == scalecode
                && (com?.PortName ?? "") == scaleport && c.ReadingDelay == readingdelay && c.UnderloadAdjust == underloadadjust
                && c.RepairScene == repairscene && KeyValues(c.ToleranceSettings, true) == tolerances
                && KeyValues(c.RepairRatioSettings, false) == repairratios;
        }

        static string KeyValues(List<KeyValuePair<double, double>> pairs, bool ascending)
        {
            var sorted = pairs ?? new List<KeyValuePair<double, double>>();
            sorted = ascending ? sorted.OrderBy(p => p.Key).ToList() : sorted.OrderByDescending(p => p.Key).ToList();
            return string.Join(",", sorted.Select(p => p.Key)) + ";" + string.Join(",", sorted.Select(p => p.Value));
        }
    }
}
