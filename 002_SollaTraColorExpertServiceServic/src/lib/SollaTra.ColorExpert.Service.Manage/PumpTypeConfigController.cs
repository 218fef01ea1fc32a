using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Log;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The pump types of one dispenser, kept in the file at Path (PumpTypes/&lt;dispenser&gt;.xml in the configuration folder).</summary>
    public class DispenserPumpTypes
    {
        public string DispenserCode { get; set; }
        [XmlIgnore]
        public string Path { get; set; }
        public ObservableCollection<PumpTypeConfig> PumpTypeConfigs { get; set; } = new ObservableCollection<PumpTypeConfig>();

        public override string ToString()
        {
            return DispenserCode;
        }
    }

    /// <summary>Pump types, models, step speeds and correction schemes of the dispensers.</summary>
    public class PumpTypeConfigController
    {
        public ObservableCollection<DispenserPumpTypes> DispenserParams { get; } = new ObservableCollection<DispenserPumpTypes>();

        /// <summary>The pump model whose step speeds and schemes are edited (set by the page when a model is chosen).</summary>
        public PumpModel SelPumpModel { get; set; }

        /// <summary>Reads the pump types of every dispenser in use; false when a file cannot be read.</summary>
        public bool InitPumpTypeParam()
        {
            DispenserParams.Clear();
            try
            {
                foreach (DispenserInfo dispenser in ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2"))
                {
                    string path = Path.Combine(ConfigHelper.ConfigFolder, "PumpTypes", dispenser.DispenserCode + ".xml");
                    DispenserPumpTypes types = new DispenserPumpTypes { DispenserCode = dispenser.DispenserCode };
                    if (File.Exists(path))
                        using (var stream = File.OpenRead(path))
                            types = (DispenserPumpTypes)new XmlSerializer(typeof(DispenserPumpTypes)).Deserialize(stream);
                    types.Path = path;
                    DispenserParams.Add(types);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogException.Exception_Logs.WriteExceptionLogMessage(ex);
                return false;
            }
        }

        /// <summary>Adds a step to the chosen model's step speeds (the page puts the typed one in its place); its index, -1 without a model.</summary>
        public int AddStepSpeed()
        {
            if (SelPumpModel == null)
                return -1;
            SelPumpModel.Speed.Add(new StepSpeed());
            return SelPumpModel.Speed.Count - 1;
        }

        /// <summary>Removes the chosen model's last step.</summary>
        public void DelStepSpeed()
        {
            if (SelPumpModel != null && SelPumpModel.Speed.Count > 0)
                SelPumpModel.Speed.RemoveAt(SelPumpModel.Speed.Count - 1);
        }

        /// <summary>Adds the scheme to the chosen model; its index, -1 without a model.</summary>
        public int AddCorrectionScheme(CorrectionScheme scheme)
        {
            if (SelPumpModel == null || scheme == null)
                return -1;
            SelPumpModel.CorrectionScheme.Add(scheme);
            return SelPumpModel.CorrectionScheme.Count - 1;
        }

        /// <summary>Removes the chosen model's last scheme.</summary>
        public void DelCorrectionScheme()
        {
            if (SelPumpModel != null && SelPumpModel.CorrectionScheme.Count > 0)
                SelPumpModel.CorrectionScheme.RemoveAt(SelPumpModel.CorrectionScheme.Count - 1);
        }
    }
}
