// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.DriverVersion), a device: the driver's version
// is this assembly's version, a release; no dispenser is connected, so the adapter reads no pump positions.
using System.Collections.Generic;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Driver.DriverVersion
{
    public enum VersionType
    {
        Release,
        Beta,
        Test
    }

    public class VersionInfo
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Compilation { get; set; }
        public int SVNNumber { get; set; }
        public int VersionType { get; set; }
        public bool IsTest => VersionType == (int)DriverVersion.VersionType.Test;

        public override string ToString()
        {
            return $"{Major}.{Minor}.{Compilation}.{SVNNumber}";
        }
    }

    public static class VersionParam
    {
        public static VersionInfo CurrentVersion()
        {
            System.Version v = typeof(VersionParam).Assembly.GetName().Version;
            return new VersionInfo { Major = v.Major, Minor = v.Minor, Compilation = v.Build, SVNNumber = v.Revision, VersionType = (int)VersionType.Release };
        }
    }

    public class VersionHelper
    {
        public static VersionHelper Instance { get; } = new VersionHelper();

        public VersionInfo GetCurrentVersionInfo()
        {
            return VersionParam.CurrentVersion();
        }
    }

    public class DriverAdapter
    {
        public static DriverAdapter Instance { get; } = new DriverAdapter();

        public static string DriverVersion => VersionParam.CurrentVersion().ToString();

        /// <summary>The pump types with their positions, as the dispenser reports them; none while no dispenser answers.</summary>
        public List<PumpParam> GetPumpPositionsInfo()
        {
            return new List<PumpParam>();
        }
    }
}
