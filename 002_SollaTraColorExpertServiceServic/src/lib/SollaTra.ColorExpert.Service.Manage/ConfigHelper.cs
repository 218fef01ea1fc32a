using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>
    /// The service's settings files. Each setting set is one XML file, &lt;name&gt;.xml, in the configuration
    /// folder (the folder of the "key=value" files that SollaTra.Common.Utility.ConfigurationManager reads).
    /// </summary>
    public static class ConfigHelper
    {
        static List<DispenserInfo> dispensers;

        public static string ConfigFolder => ConfigurationManager.Folder;

        /// <summary>The dispensers the driver knows, with their state; kept in Dispensers.xml.</summary>
        public static List<DispenserInfo> DriverAllDispenserInfos => dispensers ?? (dispensers = Load<List<DispenserInfo>>("Dispensers"));

        /// <summary>A program setting from the appSettings of the program's App.config; null when it is not set.</summary>
        public static string GetAppConfig(string key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }

        internal static void SaveDispenserInfos()
        {
            Save("Dispensers", DriverAllDispenserInfos);
        }

        /// <summary>The saved settings; a new (default) set when none has been saved yet.</summary>
        internal static T Load<T>(string name) where T : new()
        {
            string path = Path.Combine(ConfigFolder, name + ".xml");
            if (!File.Exists(path))
                return new T();
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        internal static void Save<T>(string name, T value)
        {
            Directory.CreateDirectory(ConfigFolder);
            using (var stream = File.Create(Path.Combine(ConfigFolder, name + ".xml")))
                new XmlSerializer(typeof(T)).Serialize(stream, value);
        }

        /// <summary>A copy made through the settings format, so that it shares nothing with the original.</summary>
        internal static T Copy<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, value);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// A dispenser and its state in the dispenser list: "1" in use, "2" removed, "3" a default dispenser. A change of
    /// the state or the tick shows in the lists bound to it.
    /// </summary>
    public class DispenserInfo : INotifyPropertyChanged
    {
        string state = "1";
        bool selected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DispenserCode { get; set; }
        public string DispenserState
        {
            get { return state; }
            set { state = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DispenserState))); }
        }
        /// <summary>Whether the dispenser works integrated with the others.</summary>
        public bool Integration { get; set; }
        [XmlIgnore]
        public bool IsSelected
        {
            get { return selected; }
            set { selected = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected))); }
        }
    }

    public class DriverManageSettings
    {
        public bool MultiDispenser { get; set; }
        public bool IntegratedDispenser { get; set; }
        /// <summary>Codes of the default dispensers, comma-separated.</summary>
        public string DefaultDispensers { get; set; } = "";
        /// <summary>Codes of the dispensers that dispense colour, comma-separated.</summary>
        public string ColorDispensers { get; set; } = "";
    }

    /// <summary>
    /// The dispenser set: single or several dispensers, integrated or not, which are the defaults and which
    /// dispense colour. Every change is saved (DriverManage.xml, with the dispenser list); a change of the
    /// default or colour dispensers is announced by CurrentDriverSetChanged.
    /// </summary>
    public class DriverManageController
    {
        readonly DriverManageSettings settings = ConfigHelper.Load<DriverManageSettings>("DriverManage");

        public event EventHandler CurrentDriverSetChanged;

        public bool MultiDispenser
        {
            get { return settings.MultiDispenser; }
            set { settings.MultiDispenser = value; Save(false); }
        }

        public bool IntegratedDispenser
        {
            get { return settings.IntegratedDispenser; }
            set { settings.IntegratedDispenser = value; Save(false); }
        }

        public string DefaultDispensers
        {
            get { return settings.DefaultDispensers; }
            set { bool changed = value != settings.DefaultDispensers; settings.DefaultDispensers = value ?? ""; Save(changed); }
        }

        public string ColorDispensers
        {
            get { return settings.ColorDispensers; }
            set { bool changed = value != settings.ColorDispensers; settings.ColorDispensers = value ?? ""; Save(changed); }
        }

        void Save(bool setchanged)
        {
            ConfigHelper.Save("DriverManage", settings);
            ConfigHelper.SaveDispenserInfos();
            if (setchanged)
                CurrentDriverSetChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class SessionCode
    {
        /// <summary>The dispenser this session works with: the first default dispenser, else the first one in use.</summary>
        public static string GetSessionCode()
        {
            string code = new DriverManageController().DefaultDispensers.Split(',').FirstOrDefault(s => s.Length > 0);
            return code ?? ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2").Select(d => d.DispenserCode).FirstOrDefault();
        }
    }
}
