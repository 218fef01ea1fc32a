// The language resources of the connection wizard: texts looked up by key in the language files, and the texts
// of the driver's error codes.
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Language;

namespace SollaTra.Service.Manage.LanguageResource.ResourceMg
{
    public static class LocalizationHelper
    {
        public static string GetString(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public static class ErrorCodeLanguageReasource
    {
        /// <summary>The text of a driver error code: the language file's text for the code's name (or its number).</summary>
        public static string GetErrorCodeDescription(int code)
        {
            return LanguageTranslate.Translate(((ErrorCode)code).ToString());
        }
    }

    /// <summary>The wizard's message and port-name keys; each key's value is its own name.</summary>
    public static class c
    {
        public const string ce = "ce";
        public const string eD = "eD";
        public const string fb = "fb";
        public const string fd = "fd";
        public const string fe = "fe";
        public const string fg = "fg";
        public const string fh = "fh";
        public const string fz = "fz";
        public const string ja = "ja";
        public const string jb = "jb";
        public const string jc = "jc";
        public const string jd = "jd";
        public const string je = "je";
        public const string jg = "jg";
        public const string jh = "jh";
        public const string jz = "jz";
        public const string ka = "ka";
        public const string kb = "kb";
        public const string kc = "kc";
        public const string kd = "kd";
        public const string ke = "ke";
        public const string kg = "kg";
        public const string kh = "kh";
        public const string kz = "kz";
        public const string la = "la";
        public const string lb = "lb";
        public const string lc = "lc";
        public const string ld = "ld";
        public const string le = "le";
        public const string lg = "lg";
        public const string lh = "lh";
        public const string lz = "lz";
        public const string ma = "ma";
        public const string mb = "mb";
    }

    /// <summary>The yes/no and enabled/disabled keys. The key d is declared on the base class, since a class cannot hold a member of its own name.</summary>
    public class d : DisabledKey
    {
        public const string y = "y";
        public const string n = "n";
        public const string e = "e";
    }

    public class DisabledKey
    {
        public const string d = "d";
    }
}
