// The language keys of the service pages. Each key's value is its own name; the language files map it to text.
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.LanguageKeys
{
    /// <summary>
    /// These are const, so each value is copied into every calling assembly when it compiles. After
    /// a value changes, those assemblies need rebuilding or they keep the old key. A value is a key
    /// into the language files and must match them as written, including spellings such as
    /// ASENDORDER, CAL_TOTAL_DEPENSOR and DIFFRENCE_TO_OLD_SCALE.
    /// </summary>
    public static class CalibrationKey
    {
        public const string ASENDORDER = "ASENDORDER";
        public const string BTN_AUTO_DEL = "BTN_AUTO_DEL";
        public const string BTN_SELECT_ALL = "BTN_SELECT_ALL";
        public const string CALIBRATECURVE = "CALIBRATECURVE";
        public const string CAL_TOTAL_DEPENSOR = "CAL_TOTAL_DEPENSOR";
        public const string CHANGE_SCALE_VALUE = "CHANGE_SCALE_VALUE";
        public const string CHK_AUTO_CAL = "CHK_AUTO_CAL";
        public const string COLORANT_GROUP = "COLORANT_GROUP";
        public const string DESENDORDER = "DESENDORDER";
        public const string DIFFRENCE_TO_OLD_SCALE = "DIFFRENCE_TO_OLD_SCALE";
        public const string DISPENSER_PRESSURE = "DISPENSER_PRESSURE";
        public const string ERROR = "ERROR";
        public const string NEW_PUMP_SPEED = "NEW_PUMP_SPEED";
        public const string NEW_SCALE_VALUE = "NEW_SCALE_VALUE";
        public const string OLD_SCALE_VALUE = "OLD_SCALE_VALUE";
        public const string SAVECALIBRAENSURE = "SAVECALIBRAENSURE";
        public const string SAVE_FILE_FAIL = "SAVE_FILE_FAIL";
        public const string SELECT_SCHEME = "SELECT_SCHEME";
        public const string SETDISSCALE = "SETDISSCALE";
        public const string WEIGHT_G = "WEIGHT_G";
    }

    public static class CommonKeys
    {
        public const string CommonWriteSucceedKey = "CommonWriteSucceedKey";
        public const string Position = "Position";
    }

    public static class CommonMesKeys
    {
        public const string Warning = "Warning";
    }

    public static class ContentKeys
    {
        public const string CALIBRATION = "CALIBRATION";
        public const string COLORANT = "COLORANT";
        public const string DATE = "DATE";
        public const string EXPERT = "EXPERT";
        /// <summary>
        /// This and PromptKeys.VERIFY have the same value, so they always give the same text.
        /// Giving one its own text needs a new value.
        /// </summary>
        public const string VERIFY = "VERIFY";
    }

    /// <summary>
    /// These are keys for message texts, not exception types; nothing here is thrown.
    /// </summary>
    public static class ExceptionConstant
    {
        public const string CONTINUE_GET = "CONTINUE_GET";
        public const string POSITION_OVER = "POSITION_OVER";
    }

    public static class IndexGroup
    {
        public const string IndexGroup2 = "IndexGroup2";
    }

    public static class KeyText
    {
        public const string BackFlow = "BackFlow";
        public const string Blocking = "Blocking";
        public const string ClearPriority = "ClearPriority";
    }

    public static class LanguageItems
    {
        public const string WINDOW_INFORMATION_MODIFY_SUCC = "WINDOW_INFORMATION_MODIFY_SUCC";
        public const string WINDOW_QUESTION_SAVE_CANISTERCONFIGDATAS = "WINDOW_QUESTION_SAVE_CANISTERCONFIGDATAS";
        public const string WINDOW_WARNING_DISABLE_MODIFY = "WINDOW_WARNING_DISABLE_MODIFY";
        public const string WINDOW_WARNING_INPUT_COLORANTDENSITY = "WINDOW_WARNING_INPUT_COLORANTDENSITY";
        public const string WINDOW_WARNING_INPUT_COLORANTID = "WINDOW_WARNING_INPUT_COLORANTID";
        public const string WINDOW_WARNING_INPUT_COLORANTRGB = "WINDOW_WARNING_INPUT_COLORANTRGB";
        public const string WINDOW_WARNING_INPUT_MAXCANS = "WINDOW_WARNING_INPUT_MAXCANS";
        public const string WINDOW_WARNING_INPUT_MINCANS = "WINDOW_WARNING_INPUT_MINCANS";
        public const string WINDOW_WARNING_INPUT_WARNINGCANS = "WINDOW_WARNING_INPUT_WARNINGCANS";
    }

    public static class LanguageKeys_Service
    {
        /// <summary>
        /// These values are lower case, unlike most keys here, and must stay exactly as written.
        /// </summary>
        public const string more_shao = "more_shao";
        public const string more_yu = "more_yu";
        public const string repair_mode = "repair_mode";
        public const string repair_ratio_title_head = "repair_ratio_title_head";
        public const string repair_ratio_title_no = "repair_ratio_title_no";
        public const string repair_ratio_title_title1 = "repair_ratio_title_title1";
        public const string repair_ratio_title_title2 = "repair_ratio_title_title2";
        public const string repair_ratio_title_title3 = "repair_ratio_title_title3";
        public const string repair_scene_refinish = "repair_scene_refinish";
        public const string repair_scene_tinting = "repair_scene_tinting";
        public const string tolerance_title_head = "tolerance_title_head";
        public const string tolerance_title_no = "tolerance_title_no";
        public const string tolerance_title_title1 = "tolerance_title_title1";
        public const string tolerance_title_title2 = "tolerance_title_title2";
        public const string tolerance_title_title3 = "tolerance_title_title3";
    }

    public static class ParamKeys
    {
        public const string Cbo_Scale = "Cbo_Scale";
        public const string ConstAmount = "ConstAmount";
        public const string Density = "Density";
        public const string OFF_TIME = "OFF_TIME";
        public const string Pressure = "Pressure";
        public const string SCALE_TYPE = "SCALE_TYPE";
    }

    public static class PromptKeys
    {
        public const string ABORT = "ABORT";
        public const string CALIBRASTOPTEST = "CALIBRASTOPTEST";
        public const string CALIBRATE = "CALIBRATE";
        public const string CALIBRA_CONCENTRATION_4 = "CALIBRA_CONCENTRATION_4";
        public const string CALIBRA_CONCENTRATION_5 = "CALIBRA_CONCENTRATION_5";
        public const string CALIBRA_CONCENTRATION_6 = "CALIBRA_CONCENTRATION_6";
        public const string CALIBRA_CONCENTRATION_7 = "CALIBRA_CONCENTRATION_7";
        public const string CALIBRA_RANGE_1 = "CALIBRA_RANGE_1";
        public const string CALIBRA_RANGE_2 = "CALIBRA_RANGE_2";
        public const string CALIBRA_RANGE_3 = "CALIBRA_RANGE_3";
        public const string CALIBRA_RANGE_4 = "CALIBRA_RANGE_4";
        public const string COLORANT_NAME = "COLORANT_NAME";
        public const string CONCENTRATION = "CONCENTRATION";
        public const string CONTINUE = "CONTINUE";
        public const string CalibrationDispenserTitle = "CalibrationDispenserTitle";
        public const string DELETE = "DELETE";
        public const string DETERDENSITY = "DETERDENSITY";
        public const string DETERDENSITY2 = "DETERDENSITY2";
        public const string DISPENSER3D = "DISPENSER3D";
        public const string DISPENSER7D = "DISPENSER7D";
        public const string DISPENSER_AMOUNT = "DISPENSER_AMOUNT";
        public const string DRIVER_DISCONNECT_2 = "DRIVER_DISCONNECT_2";
        public const string Dosage = "Dosage";
        public const string Eight_Channels = "Eight_Channels";
        /// <summary>
        /// FOUR_CHANNELS and Four_Channels are two keys whose values differ only in case. Keep both
        /// as written, since callers of each look up their own value.
        /// </summary>
        public const string FOUR_CHANNELS = "FOUR_CHANNELS";
        public const string Four_Channels = "Four_Channels";
        public const string INPUTFACTORYSCALEVALUE_FAILED = "INPUTFACTORYSCALEVALUE_FAILED";
        public const string ISAUTODELECTRECORD = "ISAUTODELECTRECORD";
        public const string ISDELETERECORD = "ISDELETERECORD";
        public const string IS_CORRECTED = "IS_CORRECTED";
        public const string OverLapScheme = "OverLapScheme";
        public const string PRESSUREID = "PRESSUREID";
        public const string REQUEST_AMOUNT = "REQUEST_AMOUNT";
        public const string RESET = "RESET";
        public const string SAVE = "SAVE";
        public const string SCALE_VALUE = "SCALE_VALUE";
        public const string SUSPEND = "SUSPEND";
        public const string SectionSetScale = "SectionSetScale";
        public const string Six_Channels = "Six_Channels";
        public const string THREE_CHANNELS = "THREE_CHANNELS";
        public const string TOLERANCE = "TOLERANCE";
        public const string TUBE_NO = "TUBE_NO";
        public const string UPDATECALRESULTFAILED = "UPDATECALRESULTFAILED";
        public const string VERIFY = "VERIFY";
        public const string WAITING = "WAITING";
    }

    public static class SetParagramKey
    {
        public const string SCALE = "SCALE";
    }

    public static class SystemExceptionMessage
    {
        public const string SystemReadError = "SystemReadError";
    }

    public static class Common
    {
        public const string ADD_COLORBASE = "ADD_COLORBASE";
        public const string ADD_MIXINGCABINET = "ADD_MIXINGCABINET";
        public const string COLON = "COLON";
        public const string COMMON_NAME = "COMMON_NAME";
        public const string ERROR_EMPTY_INPUT = "ERROR_EMPTY_INPUT";
        public const string ERROR_INPUT_INVALID = "ERROR_INPUT_INVALID";
        public const string ERROR_OPERATION_FAILURE = "ERROR_OPERATION_FAILURE";
        /// <summary>
        /// Values such as ERROR_SELECEDITEMNULL and SETTING_FAILD are keys as written and must
        /// match the language files letter for letter.
        /// </summary>
        public const string ERROR_SELECEDITEMNULL = "ERROR_SELECEDITEMNULL";
        public const string FILE_EXPORT_SUCCESS = "FILE_EXPORT_SUCCESS";
        public const string LAYER = "LAYER";
        public const string POS_COUNT = "POS_COUNT";
        public const string QUESTION_CONTINUE = "QUESTION_CONTINUE";
        public const string SETCORRECT_SUCCESS = "SETCORRECT_SUCCESS";
        public const string SETTING_FAILD = "SETTING_FAILD";
    }

    /// <summary>Texts shown as they are: each is the language file's text for its own name.</summary>
    public static class TextResource
    {
        /// <summary>
        /// Unlike the constants above, which hold keys for the caller to translate, these
        /// properties return translated text. nameof makes the key the property's own name, so
        /// renaming a property changes its key and needs the same rename in the language files. The
        /// text is looked up on each read, so a caller that keeps it will not see a later language
        /// change.
        /// </summary>
        public static string AtLeastKeepOneGroup => LanguageTranslate.Translate(nameof(AtLeastKeepOneGroup));
        public static string AtLeastOneColorInGroup => LanguageTranslate.Translate(nameof(AtLeastOneColorInGroup));
        public static string AutoGroupFinish => LanguageTranslate.Translate(nameof(AutoGroupFinish));
        public static string ConfirmCaption => LanguageTranslate.Translate(nameof(ConfirmCaption));
        public static string DelectWholeColorantUserInformations => LanguageTranslate.Translate(nameof(DelectWholeColorantUserInformations));
        public static string NewGroupName => LanguageTranslate.Translate(nameof(NewGroupName));
        public static string PasteGroupCodeChanged => LanguageTranslate.Translate(nameof(PasteGroupCodeChanged));
        public static string PasteGroupCodeSelectedTips => LanguageTranslate.Translate(nameof(PasteGroupCodeSelectedTips));
        public static string TooMuchColorantInFormulaDetail => LanguageTranslate.Translate(nameof(TooMuchColorantInFormulaDetail));
    }
}
