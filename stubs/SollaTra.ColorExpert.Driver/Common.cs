// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Common), a device: the mixing cabinets and their
// barrel positions. The cabinets are kept in memory and saved as MixingCabinets.xml in the tint folder, whether they
// are enabled as MixingCabinetEnable.txt beside it; the equipment settings are kept by DriverManager.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Driver.Common
{
    public enum PositionActionEnums
    {
        Add,
        Clear
    }

    public class BarrelPosition
    {
        public string MixingCabinetCode { get; set; }
        public int LayerIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int CanisterId { get; set; }
    }

    public class MixingCabinet
    {
        public string MixingCabinetCode { get; set; }
        public string MixingCabinetName { get; set; }
    }

    public static class MixingCabinetHelper
    {
        public const string EQUIPMENTCONFIG_KEY_SBREMINDER = "SBReminder";
        public const string EQUIPMENTCONFIG_KEY_LIGHTUP = "LightUp";
        public const string EQUIPMENTCONFIG_KEY_LAYERORDERRULE = "LayerOrderRule";
        public const string LAYERORDERRULE_ASCENDING = "Ascending";
        public const string LAYERORDERRULE_DESCENDING = "Descending";

        static List<MixingCabinet> cabinets;

        public static bool isPositionChanged;

        static string FilePath => Path.Combine(CommonMethod.TintPath, "MixingCabinets.xml");
        static string EnablePath => Path.Combine(CommonMethod.TintPath, "MixingCabinetEnable.txt");

        public static List<MixingCabinet> GlobalMixingCabinetSet
        {
            get
            {
                if (cabinets == null)
                {
                    cabinets = new List<MixingCabinet>();
                    if (File.Exists(FilePath))
                        using (var stream = File.OpenRead(FilePath))
                            cabinets = (List<MixingCabinet>)new XmlSerializer(typeof(List<MixingCabinet>)).Deserialize(stream);
                }
                return cabinets;
            }
        }

        public static void SetMixingCabinetEnable(bool enable)
        {
            Directory.CreateDirectory(CommonMethod.TintPath);
            File.WriteAllText(EnablePath, enable.ToString());
        }

        /// <summary>Off until it is first set.</summary>
        public static bool IsMixingCabinetEnabled()
        {
            return File.Exists(EnablePath) && bool.Parse(File.ReadAllText(EnablePath));
        }

        public static bool IsSBReminderEnabled(string dispensercode)
        {
            return DriverManager.GetEquipmentConfig_Setting_Value(dispensercode, EQUIPMENTCONFIG_KEY_SBREMINDER, "False") == true.ToString();
        }

        public static bool IsLightUpEnabled(string dispensercode)
        {
            return DriverManager.GetEquipmentConfig_Setting_Value(dispensercode, EQUIPMENTCONFIG_KEY_LIGHTUP, "False") == true.ToString();
        }

        public static string GetLayerOrderRule(string dispensercode)
        {
            return DriverManager.GetEquipmentConfig_Setting_Value(dispensercode, EQUIPMENTCONFIG_KEY_LAYERORDERRULE, LAYERORDERRULE_ASCENDING);
        }

        /// <summary>Adds a new cabinet (it gets the next free code and a name from it), then saves all cabinets.</summary>
        public static void SaveMixingCabinetConfigXmlFile(MixingCabinet newcabinet)
        {
            if (newcabinet != null)
            {
                int code = GlobalMixingCabinetSet.Select(m => int.TryParse(m.MixingCabinetCode, out int c) ? c : 0).DefaultIfEmpty(0).Max() + 1;
                newcabinet.MixingCabinetCode = code.ToString();
                newcabinet.MixingCabinetName = "MC" + code;
                GlobalMixingCabinetSet.Add(newcabinet);
            }
            Directory.CreateDirectory(CommonMethod.TintPath);
            using (var stream = File.Create(FilePath))
                new XmlSerializer(typeof(List<MixingCabinet>)).Serialize(stream, GlobalMixingCabinetSet);
        }
    }
}
