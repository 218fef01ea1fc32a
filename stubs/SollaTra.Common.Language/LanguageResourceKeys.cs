// Stands in for the maker's SollaTra.Common.Language.LanguageResourceKeys: each key is its own name,
// looked up in the language file.
namespace SollaTra.Common.Language
{
    public static class LanguageResourceKeys
    {
        public const string STR_CALIBRATE_DISPENSER_CODE = "STR_CALIBRATE_DISPENSER_CODE";
        public const string STR_CALIBRATE_CHANNEL_ID = "STR_CALIBRATE_CHANNEL_ID";
        public const string STR_CALIBRATE_POS_ID = "STR_CALIBRATE_POS_ID";
        public const string STR_CALIBRATE_SCHEME = "STR_CALIBRATE_SCHEME";
        public const string STR_CALIBRATE_COLORANTID = "STR_CALIBRATE_COLORANTID";
        public const string STR_CALIBRATE_COLORANTDENSITY = "STR_CALIBRATE_COLORANTDENSITY";
        public const string STR_CALIBRATE_AUTO_CAL_SINGLE_PUMP = "STR_CALIBRATE_AUTO_CAL_SINGLE_PUMP";
        public const string STR_CALIBRATE_CAL_ALL_SMALL_PUMPS = "STR_CALIBRATE_CAL_ALL_SMALL_PUMPS";
        public const string STR_CALIBRATE_RESUME = "STR_CALIBRATE_RESUME";
        public const string STR_CALIBRATE_SUSUPEND = "STR_CALIBRATE_SUSUPEND";
        public const string STR_MSG_SAVESUCCESS = "STR_MSG_SAVESUCCESS";
        public const string STR_MSG_SAVEFAIL = "STR_MSG_SAVEFAIL";
        public const string STR_MSG_SAVE = "STR_MSG_SAVE";
        public const string STR_CALIBRATE_TOLERANCE = "STR_CALIBRATE_TOLERANCE";
        public const string STR_COLORANTDISPENSER_ERROR = "STR_COLORANTDISPENSER_ERROR";
        public const string STR_CALIBRATE_CHOOSE = "STR_CALIBRATE_CHOOSE";
        public const string STR_CALIBRATE_SAMPLEID = "STR_CALIBRATE_SAMPLEID";
        public const string STR_CALIBRATE_CHANNELID = "STR_CALIBRATE_CHANNELID";
        public const string STR_CALIBRATE_STEP = "STR_CALIBRATE_STEP";
        public const string STR_CALIBRATE_REQUENSTAMOUNT = "STR_CALIBRATE_REQUENSTAMOUNT";
        public const string STR_TITLELABEL_CALIBRATE_PRE_DISPENSERAMOUNT = "STR_TITLELABEL_CALIBRATE_PRE_DISPENSERAMOUNT";
        public const string STR_CALIBRATE_DVALUE = "STR_CALIBRATE_DVALUE";
        public const string LG0195 = "LG0195";
        public const string LG0379 = "LG0379";
        public const string LG0401 = "LG0401";
        public const string LG0725 = "LG0725";
        public const string LG0733 = "LG0733";
        public const string LG0756 = "LG0756";
        public const string LG0893 = "LG0893";
        public const string LG1199 = "LG1199";
        public const string LG1200 = "LG1200";
        public const string LG1201 = "LG1201";
        public const string LG1202 = "LG1202";
        public const string LG1203 = "LG1203";
        public const string LG4771 = "LG4771";
        public const string LG4786 = "LG4786";
        public const string LG5595 = "LG5595";
    }
}
