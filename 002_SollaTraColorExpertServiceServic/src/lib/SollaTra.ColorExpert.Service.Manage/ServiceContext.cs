using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    public enum ServiceRunType
    {
        None,
        Self,
        Slave
    }

    public enum AdminRunMode
    {
        Normal,
        Slave
    }

    public enum Event
    {
        Request
    }

    public enum NotifyType
    {
        UserList,
        UserGroupList,
        UserPowerList
    }

    /// <summary>Why the service could not start; the start-up reports carry the name in their error text.</summary>
    public enum ServiceResultCode
    {
        TimeOut,
        Down,
        ServiceConfigIsNull,
        PumpConfigIsNull,
        CntBasicConfigIsNull,
        CollimatorConfigIsNull,
        CameraConfigIsNull
    }

    /// <summary>The service's own settings (ServiceConfig.xml): the software type and its lock code.</summary>
    public class ServiceConfig
    {
        public int SoftType { get; set; }
        public string SoftLockCode { get; set; }
    }

    /// <summary>How the program was started: "RunMode=Slave" on the command line starts it as the master service's slave.</summary>
    public class CommandAppParam
    {
        public EngineParam EngineParam { get; set; }

        /// <summary>The start parameters in the arguments; null when they hold none.</summary>
        public static CommandAppParam Parse(IEnumerable<string> args)
        {
            string mode = args.Select(a => a.Trim('/', '-')).FirstOrDefault(a => a.StartsWith("RunMode=", StringComparison.OrdinalIgnoreCase));
            AdminRunMode runmode;
            if (mode == null || !Enum.TryParse(mode.Substring(8), true, out runmode))
                return null;
            return new CommandAppParam { EngineParam = new EngineParam { RunMode = runmode } };
        }

        public override string ToString()
        {
            return "RunMode=" + EngineParam?.RunMode;
        }
    }

    public class EngineParam
    {
        public AdminRunMode RunMode { get; set; }
    }

    public static class GlobalContext
    {
        static User loginuser;

        public static CommandAppParam CommandAppParam { get; set; } = CommandAppParam.Parse(Environment.GetCommandLineArgs().Skip(1));

        /// <summary>The user who logged on; the logon also sets the right level that the pages check.</summary>
        public static User LoginUser
        {
            get { return loginuser; }
            set
            {
                loginuser = value;
                IndexConstValues.UserRight = value == null ? (short)LoginedUserLevel.Operator : value.Level;
            }
        }
    }

    public static class ServiceContext
    {
        static ServiceConfig serviceset;

        public static ServiceRunType RunType { get; set; }

        /// <summary>Set when the service has started (by ExcuteCommandApp, once the master service is started).</summary>
        public static bool ServiceFlag { get; set; }

        public static List<User> UserInfos { get; set; }
        public static List<UserGroup> UserGroupInfos { get; set; }
        public static List<UserPower> UserPowerInfos { get; set; }
        public static List<string> PumpSpeedList { get; set; }

        public static string DebugLogsPath => Path.Combine(SollaTra.Common.Log.Log.Folder, "Debug");

        public static ServiceConfig ServiceSet
        {
            get { return serviceset ?? (serviceset = ConfigHelper.Load<ServiceConfig>("ServiceConfig")); }
            set { serviceset = value; }
        }

        /// <summary>The settings the service starts with: the same set as ServiceSet.</summary>
        public static ServiceConfig ServiceConfigSet => ServiceSet;

        public static ServiceConnector ServiceConnector { get; } = new ServiceConnector();
        public static ServiceConnector ServiceProxy => ServiceConnector;
    }

    /// <summary>
    /// The link to the master service. Messages are files in the Messages folder under the configuration
    /// folder: this program posts its requests there (Broadcast_&lt;event&gt;.msg, Request_&lt;event&gt;.msg, JSON) and
    /// the master service leaves its notices there (&lt;NotifyType&gt;.msg).
    /// </summary>
    public class ServiceConnector
    {
        internal static string MessagePath(string name)
        {
            return Path.Combine(ConfigHelper.ConfigFolder, "Messages", name + ".msg");
        }

        /// <summary>Offers the data to every service that listens.</summary>
        public void BroadcastEvent(Event e, object data)
        {
            Post("Broadcast_" + e, data);
        }

        /// <summary>Hands the data on to the master service.</summary>
        public void DistrRequest(Event e, object data)
        {
            Post("Request_" + e, data);
        }

        static void Post(string name, object data)
        {
            string path = MessagePath(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, new JavaScriptSerializer().Serialize(data));
        }
    }

    public static class MsgNotifyManage
    {
        /// <summary>The last notice of the given kind from the master service; the type's default when none came.</summary>
        public static T GetMsg<T>(NotifyType type)
        {
            string path = ServiceConnector.MessagePath(type.ToString());
            if (!File.Exists(path))
                return default(T);
            string text = File.ReadAllText(path);
            return typeof(T) == typeof(string) ? (T)(object)text : new JavaScriptSerializer().Deserialize<T>(text);
        }
    }

    public static class PublicHelper
    {
        /// <summary>Starts the master service (ColorExpertService.exe beside this program) with the start parameters; false when it is not there.</summary>
        public static bool ExcuteCommandApp(CommandAppParam param)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ColorExpertAppName.ColorExpertService + ".exe");
            if (!File.Exists(path))
            {
                SollaTra.Common.Log.Log.PrintProcessLog("Command app not found: " + path);
                return false;
            }
            Process.Start(path, param?.ToString() ?? "");
            ServiceContext.ServiceFlag = true;
            return true;
        }

        /// <summary>Whether start-up diagnostics are logged (App setting WriteLog=true).</summary>
        public static bool WriteLog()
        {
            bool write;
            return bool.TryParse(ConfigHelper.GetAppConfig("WriteLog"), out write) && write;
        }
    }

    public static class Service_States
    {
        /// <summary>FixedState value of an enabled canister, and the bit of CanisterState that shields it.</summary>
        public enum ServiceStates
        {
            stateCanister_ShieldBS = 0,
            SetCanFixedCancmd = 0
        }
    }
}
