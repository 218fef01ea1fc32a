// The language keys of the cabinet and calibration record windows. Each key's value is its own name; the language
// files map it to text. The windows reach this class by its simple name from the enclosing namespace (the name
// ColorExpertService is also a root namespace).
namespace SollaTra.ColorExpert.Service
{
    public static class ColorExpertService
    {
        public const string DISPENSERCONFIG_LABEL_CABINETNAME = "DISPENSERCONFIG_LABEL_CABINETNAME";
        public const string DISPENSERCONFIG_MC_DIFFWAY = "DISPENSERCONFIG_MC_DIFFWAY";
        public const string DISPENSERCONFIG_MC_LAYERS = "DISPENSERCONFIG_MC_LAYERS";
        public const string ERROR_DEVICE_BUSSY = "ERROR_DEVICE_BUSSY";
        public const string ERROR_NO_CALDATA = "ERROR_NO_CALDATA";
        public const string ERROR_NO_SELECTCALDATA = "ERROR_NO_SELECTCALDATA";
        public const string ERROR_REPEAT_LAYERSETTING = "ERROR_REPEAT_LAYERSETTING";
        public const string ERROR_TOTALDISPEN_NUMBER = "ERROR_TOTALDISPEN_NUMBER";
        public const string IMPORTANT_BARDAT = "IMPORTANT_BARDAT";
        public const string WARNING_LAYER_CHANNELNULL = "WARNING_LAYER_CHANNELNULL";
    }
}
