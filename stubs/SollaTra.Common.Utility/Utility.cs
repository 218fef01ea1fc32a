// Stands in for the maker's helper library SollaTra.Common.Utility (the part without WPF): settings read
// from "key=value" files, named mutexes, process lookups, file and CSV helpers, JSON, result objects.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using SollaTra.Common.Language;

namespace SollaTra.Common.Utility
{
    public enum ClosureConstants { Failure = 0, Success = 1 }
    public enum ColorExpertAppName { ColorExpertService, ColorExpertMonitor, ColorExpertProgram, ColorExpertAdmin, ColorExpert }
    public enum ServiceMutexApartName { SollatraColorExpertTVService, SollatraColorExpertTVServiceMutex }
    public enum DACCPageType { DACC_HomePage }
    public enum WizardStatus { NoWizard }
    public enum UACPermissionKey { Control }
    /// <summary>Win32 ShowWindow commands.</summary>
    public enum WindowShowStyle { Restore = 9 }

    public class FuncResult
    {
        public FuncResult(object returnvalue, string message = null)
        {
            ReturnValue = returnvalue;
            Message = message;
        }

        public object ReturnValue { get; set; }
        public string Message { get; set; }
        public bool Result => ReturnValue.ToInt() == (int)ClosureConstants.Success;
    }

    public class FuncResult<T> : FuncResult
    {
        public FuncResult(object returnvalue, T data, string message = null) : base(returnvalue, message)
        {
            Data = data;
        }

        public T Data { get; set; }
    }

    public static class Extensions
    {
        public static int ToInt(this object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>Text that is no number gives 0.</summary>
        public static double ConvertToDouble(this string text)
        {
            return double.TryParse(text, out double value) ? value : 0;
        }

        /// <summary>Runs a named job on its argument, logs a failed run under the name and hands the argument on.</summary>
        public static T DoAction<T>(this string name, Func<T, bool> func, T arg)
        {
            if (!func(arg))
                global::SollaTra.Common.Log.Log.Write("Process", name + " failed");
            return arg;
        }
    }

    public class HardInfo
    {
        public string WeightFormat { get; set; }
    }

    public static class Common
    {
        public static HardInfo GetHardInfo()
        {
            return new HardInfo { WeightFormat = ConfigurationManager.GetParameterString("HardInfo", "WeightFormat", "0.00") };
        }

        public static string[] GetValidPortNames()
        {
            return SerialPort.GetPortNames().Distinct().OrderBy(s => s).ToArray();
        }
    }

    /// <summary>Settings live in <see cref="Folder"/>/&lt;dictionary&gt;.config as "key=value" lines.</summary>
    public static class ConfigurationManager
    {
        public static string Folder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");

        public static string GetParameterString(string dictionary, string key, string defvalue)
        {
            string path = Path.Combine(Folder, dictionary + ".config");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    if (i > 0 && line.Substring(0, i).Trim() == key)
                        return line.Substring(i + 1).Trim();
                }
            }
            return defvalue;
        }

        /// <summary>A driver's files lie in the folder set for its type in DriverPath.config, else in Driver/&lt;type&gt;.</summary>
        public static string GetFilePathByDriver(object driver, string filename)
        {
            string type = driver.GetType().Name;
            return Path.Combine(GetParameterString("DriverPath", type, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Driver", type)), filename);
        }
    }

    public static class CommonMethod
    {
        public static string TintPath => ConfigurationManager.GetParameterString("CommonParamDictionary", "TintPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tint"));
    }

    public static class DriverPathHelper
    {
        public static void WriteIndex<T>(string path, T config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(stream, config);
        }
    }

    public static class CommonFunction
    {
        /// <summary>True when both lists hold the same items, in any order.</summary>
        public static bool ListsCompare<T>(List<T> first, List<T> second, IEqualityComparer<T> comparer)
        {
            return first.Count == second.Count && first.All(x => second.Contains(x, comparer)) && second.All(x => first.Contains(x, comparer));
        }
    }

    public static class MutexHelper
    {
        private static readonly Dictionary<string, Mutex> held = new Dictionary<string, Mutex>();

        /// <summary>take: creates the named system mutex and holds it; false when another holder has it. Else releases it.</summary>
        public static bool Mutex(bool take, ServiceMutexApartName name)
        {
            string key = name.ToString();
            lock (held)
            {
                if (!take)
                {
                    if (held.TryGetValue(key, out Mutex mutex))
                    {
                        mutex.Dispose();
                        held.Remove(key);
                    }
                    return true;
                }
                if (held.ContainsKey(key))
                    return false;
                var created = new Mutex(false, key, out bool isnew);
                if (!isnew)
                {
                    created.Dispose();
                    return false;
                }
                held[key] = created;
                return true;
            }
        }
    }

    public class StopWatch
    {
        private readonly DateTime start;

        public StopWatch(DateTime start)
        {
            this.start = start;
        }

        public int GetSecond(DateTime now)
        {
            return (int)(now - start).TotalSeconds;
        }
    }

    public static class AssemblyHelper
    {
        /// <summary>The processes that have loaded the given dll.</summary>
        public static List<Process> GetSameAssemblyProcesses(string dllname)
        {
            var result = new List<Process>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.Modules.Cast<ProcessModule>().Any(m => string.Equals(m.ModuleName, dllname, StringComparison.OrdinalIgnoreCase)))
                        result.Add(process);
                }
                catch (Exception)
                {
                    // a process this one may not inspect
                }
            }
            return result;
        }

        public static Process GetSameAssemblyProcessById(int id)
        {
            try
            {
                return Process.GetProcessById(id);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    public static class IOHelper
    {
        /// <summary>Reads a log file that its writer may still hold open.</summary>
        public static string ReadLogFile(string path)
        {
            if (!File.Exists(path))
                return "";
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        public static string ReadText(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }

    public static class JsonConvert
    {
        public static string SerializeRootPumpControllerCardTo_0(object card)
        {
            return new JavaScriptSerializer().Serialize(card);
        }

        public static string SerializeUserList<T>(List<T> users)
        {
            return new JavaScriptSerializer().Serialize(users);
        }
    }

    public static class FileHelper
    {
        /// <summary>Makes the file writable: creates its folder and clears a read-only mark.</summary>
        public static FuncResult<string> ApplyWritePermission(string path, UACPermissionKey key)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                if (File.Exists(path))
                    File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                return new FuncResult<string>(ClosureConstants.Success, path);
            }
            catch (Exception ex)
            {
                return new FuncResult<string>(ClosureConstants.Failure, path, ex.Message);
            }
        }

        public static bool IsFileLocked(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
        }

        /// <summary>Writes the rows as CSV and returns the message to show.</summary>
        public static string WriteToCsv(string path, List<string[]> rows)
        {
            try
            {
                CSVUtils.Write(path, rows.Select(CSVUtils.Line));
                return LanguageUtil.GetValue("ExportFileToCsv") + LanguageUtil.GetValue("Successfully") + "! " + path;
            }
            catch (Exception ex)
            {
                return LanguageUtil.GetValue("ExportFileToCsv") + LanguageUtil.GetValue("Failed") + "! " + ex.Message;
            }
        }
    }

    public static class CSVUtils
    {
        public static string Line(IEnumerable<object> fields)
        {
            return string.Join(",", fields.Select(f =>
            {
                string s = Convert.ToString(f) ?? "";
                return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
            }));
        }

        public static void Write(string path, IEnumerable<string> lines)
        {
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }

    public static class FileNameAppender
    {
        /// <summary>The path itself when free, else name_1.ext, name_2.ext ... the first free one.</summary>
        public static string ApplyNextNumber(string path)
        {
            string result = path;
            for (int i = 1; File.Exists(result); i++)
                result = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_" + i + Path.GetExtension(path));
            return result;
        }
    }

    public class ELogHelper
    {
        public static ELogHelper Instance { get; } = new ELogHelper();

        public void debugInfo(string text)
        {
            global::SollaTra.Common.Log.Log.Write("Debug", text);
        }
    }

    public static class Tools
    {
        public static string GetMessageResources(string key)
        {
            return LanguageUtil.GetValue(key);
        }
    }

    public class LoginUser
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
    }

    public class FaultMessage
    {
        public string FaultCode { get; set; }
        public string MessageType { get; set; }
        public string SopInfo { get; set; }
    }

    public static class ServiceUICommDll
    {
        /// <summary>The dispenser's fault texts and their handling steps; nothing loads them here, so there are none.</summary>
        public static List<FaultMessage> FaultMessages { get; }
    }

    public static class IndexConstValues
    {
        public const double OZ_PER_MILLILITERE = 29.5735;
        public const string SIGN_PAGE_CANISTER = "C";
        public const string COLORANT_NAME_NULL = "NULL";
        public const string NODE_REMARKS_COLORANTID = "ColorantID";
        public const string NODE_REMARKS_COLORANTRGB = "ColorantRGB";
        public const string NODE_REMARKS_COLORANTDENSITY = "ColorantDensity";
        public const string NODE_REMARKS_MAXCANS = "MaxCans";
        public const string NODE_REMARKS_MINCANS = "MinCans";
        public const string NODE_REMARKS_WARNINGCANS = "WarningCans";

        /// <summary>The logged-on user's right level (a lower number is a higher right); set at logon.</summary>
        public static short UserRight { get; set; }
    }

    public static class NetPathNames
    {
        public const string SharedPath = "SharedPath";
        public const string DataService = @"DataService\";
        public const string DriverParamsXml = "DriverParams.xml";
    }
}
