using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The level limits every canister starts with (CanisterGeneral.xml).</summary>
    public class CanisterGeneral
    {
        public double MaxCans { get; set; }
        public double MinCans { get; set; }
        public double WarningCans { get; set; }
    }

    public class CanisterConfigSet
    {
        public List<CanisterConfig> CanisterConfigs { get; set; } = new List<CanisterConfig>();
        public CanisterGeneral General { get; set; } = new CanisterGeneral();
    }

    public class CanisterSysConfig
    {
        public CanisterConfigSet CanisterConfig { get; set; } = new CanisterConfigSet();
    }

    /// <summary>
    /// The canisters of the installation: the canister database in the tint folder (Canisters.xml, the file
    /// the driver reads), which every dispenser in use draws on, with the general level limits.
    /// </summary>
    public class CanisterConfigController
    {
        public static CanisterConfigController Instance { get; } = new CanisterConfigController();

        CanisterConfigController()
        {
            Reload();
        }

        public CanisterSysConfig SysConfigManage { get; private set; }

        /// <summary>One canister set per dispenser in use.</summary>
        public List<CanisterSysConfig> Dispensers => ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2").Select(d => SysConfigManage).ToList();

        /// <summary>Set while canister data is copied from one position to others.</summary>
        public bool CopyDalDatasFlag { get; set; }

        /// <summary>Colour and density of the canisters, by position (CanAdd - 1).</summary>
        public List<CanisterStateModel> CansStateModel => Ordered(SysConfigManage.CanisterConfig.CanisterConfigs).Select(c => c.CansStateModel).ToList();

        internal void Reload()
        {
            GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
            SysConfigManage = new CanisterSysConfig();
            SysConfigManage.CanisterConfig.CanisterConfigs = GlobalParam.Instance.CanisterDbManage.Configs;
            SysConfigManage.CanisterConfig.General = ConfigHelper.Load<CanisterGeneral>("CanisterGeneral");
        }

        /// <summary>
        /// The canisters a new dispenser draws on: an installation without canisters gets one per position a dispenser
        /// can hold (RepairConstant.MAXPOSCOUNT), numbered 1, 2 ... by code, id and position, each with an empty colorant.
        /// </summary>
        internal void CreateCanisters()
        {
            Reload();
            if (SysConfigManage.CanisterConfig.CanisterConfigs.Count == 0)
                CanisterDatabaseManager.Instance.UpdateCanistersData(new CanistersConfig { Values = Enumerable.Range(1, RepairConstant.MAXPOSCOUNT)
                    .Select(i => new CanisterConfig { Id = i, CanAdd = i, Code = i.ToString(), CanisterInfo = new CanisterInfo { PosID = i } }).ToList() });
        }

        /// <summary>The canister set that the canister belongs to, by position.</summary>
        public CanistersConfig GetCansConfigData(CanisterConfig canister)
        {
            return new CanistersConfig { Values = Ordered(SysConfigManage.CanisterConfig.CanisterConfigs) };
        }

        static List<CanisterConfig> Ordered(IEnumerable<CanisterConfig> canisters)
        {
            return canisters.OrderBy(c => c.CanAdd).ToList();
        }
    }

    public class CanisterDatabaseManager
    {
        public static CanisterDatabaseManager Instance { get; } = new CanisterDatabaseManager();

        /// <summary>Writes the canisters into the canister database and reloads it; false when it cannot be written.</summary>
        public bool UpdateCanistersData(CanistersConfig canisters)
        {
            try
            {
                Directory.CreateDirectory(CommonMethod.TintPath);
                using (var stream = File.Create(Path.Combine(CommonMethod.TintPath, "Canisters.xml")))
                    new XmlSerializer(typeof(List<CanisterConfig>)).Serialize(stream, canisters.Values);
                CanisterConfigController.Instance.Reload();
                return true;
            }
            catch (Exception ex)
            {
                LogException.Exception_Logs.WriteExceptionLogMessage(ex);
                return false;
            }
        }
    }
}
