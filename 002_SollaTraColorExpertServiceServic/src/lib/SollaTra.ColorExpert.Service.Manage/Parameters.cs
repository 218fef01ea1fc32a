namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Calibration parameters; switches are "1" (on) or "0" (off).</summary>
    public class Parameter
    {
        public string CalibrateAllSmallPumps { get; set; } = "0";
        public string AutoCaliSinglePump { get; set; } = "0";
        public string OverlappingCalibrate { get; set; } = "0";
        /// <summary>"1" calibrates the samples in descending order.</summary>
        public string CalibrateSamplesSort { get; set; } = "0";
        public string DataBackup { get; set; } = "0";
        public string DbExportPath { get; set; } = "";
        public string AutoSaveCalibrationData { get; set; } = "0";
        /// <summary>Weight (g) a single pump test asks for.</summary>
        public string SinglePumpTestWeightRequest { get; set; } = "0";
        public string AutoInputWeight { get; set; } = "0";
    }

    /// <summary>
    /// The calibration parameters, one set kept as ExpertParameter.xml: the calibration page writes the expert
    /// set, and the general and settings sets the pages read are that same set.
    /// </summary>
    public static class ParameterManage
    {
        public static Parameter GetExpertParameter()
        {
            return ConfigHelper.Load<Parameter>("ExpertParameter");
        }

        public static void SetExpertParameter(Parameter parameter)
        {
            ConfigHelper.Save("ExpertParameter", parameter);
        }

        public static Parameter GetGeneralParameter()
        {
            return GetExpertParameter();
        }

        public static Parameter GetSettingsParameter()
        {
            return GetExpertParameter();
        }
    }
}
