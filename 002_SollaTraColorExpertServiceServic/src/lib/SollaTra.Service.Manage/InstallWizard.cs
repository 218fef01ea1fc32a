// The dispenser installation wizard's model and the machine description it starts from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.Service.Manage
{
    /// <summary>The machine models a configuration folder can describe.</summary>
    public enum EnumEquipment
    {
        X77,
        X99,
        M16
    }

    /// <summary>The installation of the dispenser model that the wizard set up.</summary>
    public class InstallWizard
    {
        public InstallWizard(int dispenser)
        {
            Dispenser = (DispenserDesc)dispenser;
        }

        public DispenserDesc Dispenser { get; }
    }

    public static class MappingDescription
    {
        public const string FileName = "Machine.config";

        /// <summary>
        /// The machine described in &lt;folder&gt;/Machine.config ("key=value" lines): its Equipment and all its settings;
        /// null when the file is missing or names no known equipment.
        /// </summary>
        public static Tuple<EnumEquipment, Dictionary<string, string>> getMachConfig(string folder)
        {
            string path = Path.Combine(folder, FileName);
            if (!File.Exists(path))
                return null;
            var settings = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                    settings[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            EnumEquipment equipment;
            return settings.TryGetValue("Equipment", out string name) && Enum.TryParse(name, out equipment) && Enum.IsDefined(typeof(EnumEquipment), equipment)
                ? Tuple.Create(equipment, settings) : null;
        }
    }
}
