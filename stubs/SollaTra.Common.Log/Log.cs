// Stands in for the maker's log library SollaTra.Common.Log: every entry is appended, with its time,
// to <Log.Folder>/<log name>/<yyyy-MM-dd>.log (process, system, exception, debug and device logs).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SollaTra.Common.Log
{
    public enum TraceErrorLevel
    {
        Debug
    }

    public enum LanguageGroup
    {
        EventSrcDAC,
        SysEvtSrcSystem
    }

    public static class Log
    {
        private static readonly object gate = new object();

        public static string Folder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public static void Write(string logname, string text)
        {
            DateTime now = DateTime.Now;
            string path = Path.Combine(Folder, logname, now.ToString("yyyy-MM-dd") + ".log");
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine, Encoding.UTF8);
            }
        }

        public static void PrintProcessLog(string text)
        {
            Write("Process", text);
        }

        public static void PrintSysLog(string text, TraceErrorLevel level)
        {
            Write("System", "[" + level + "] " + text);
        }
    }

    public class ExceptionLogs
    {
        public void WriteExceptionLogMessage(Exception ex)
        {
            Log.Write("Exception", LogException.GetLogString(ex, new StackTrace(ex, true), Process.GetCurrentProcess().ProcessName));
        }
    }

    public static class LogException
    {
        public static ExceptionLogs Exception_Logs { get; } = new ExceptionLogs();

        public static string GetLogString(Exception ex, StackTrace trace, string appname)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[" + appname + "] " + ex.GetType().FullName + ": " + ex.Message);
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                sb.AppendLine("  inner " + inner.GetType().FullName + ": " + inner.Message);
            sb.Append(trace);
            return sb.ToString();
        }
    }

    public static class LogHandler
    {
        public static void Error(string text)
        {
            Log.Write("System", "[Error] " + text);
        }
    }

    public static class LogHelper
    {
        public static void LogDebugInfo(string format, params object[] args)
        {
            Log.Write("Debug", string.Format(format, args));
        }

        public static void LogAppInfo(string format, params object[] args)
        {
            Log.Write("Process", string.Format(format, args));
        }
    }

    public class Logger
    {
        private static readonly Logger instance = new Logger();

        public static Logger GetInstance()
        {
            return instance;
        }

        public void Info(string logname, string text)
        {
            Log.Write(logname, "[Info] " + text);
        }

        public void Error(string text, Exception ex)
        {
            Log.Write("System", "[Error] " + text + Environment.NewLine + ex);
        }
    }

    public static class LoggerService
    {
        public static Logger GlobalLogger { get; } = Logger.GetInstance();
    }

    public static class LoggerWriter
    {
        public static void WriteLogEvent(LanguageGroup group, string text)
        {
            Log.Write(group.ToString(), text);
        }
    }
}
