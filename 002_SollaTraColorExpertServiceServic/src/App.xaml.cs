using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using System;
using System.Globalization;
using System.IO;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.Service.Manage;

// TopMenuControl's default style is in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    using Log = SollaTra.Common.Log.Log;

    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>How this start was requested: by the configuration program, or by the master service (run mode Slave).</summary>
        public static ConfigRequest Request_Config { get; private set; }
        public static ServiceRequest Request_Service { get; private set; }

        /// <summary>Days that calibration exports are kept (App setting FileKeepDay, 30 by default).</summary>
        public static int FileKeepDay => int.TryParse(ConfigHelper.GetAppConfig("FileKeepDay"), out int days) ? days : 30;
        /// <summary>The calibration exports' folder; a folder of its own, as files older than FileKeepDay are deleted there.</summary>
        public static string CalibrateDir => Path.Combine(ConfigHelper.ConfigFolder, "Calibration", "Export");
        /// <summary>The end of an export's name, after its date.</summary>
        public static string FileName => "_Calibration.csv";

        public string ConfigFolder => ConfigHelper.ConfigFolder;

        /// <summary>
        /// One copy only, a run mode that could start, then the splash; its Result false (close, restart or a
        /// fault) ends the program, else the main window opens.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                CheckProcess(process, current);
            if (!CheckAppRunMode())
            {
                Shutdown();
                return;
            }
            if (ServiceContext.RunType == ServiceRunType.Slave)
                Request_Service = new ServiceRequest();
            else
                Request_Config = new ConfigRequest();
            UICommUtility.InitLanguage(AppDomain.CurrentDomain.BaseDirectory, CultureInfo.CurrentUICulture.Name);

            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            Splash splash = new Splash();
            splash.ShowDialog();
            if (!splash.Result)
            {
                Shutdown();
                return;
            }
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        /// <summary>
        /// In Slave mode this waits without limit for the service mutex, starts the command app,
        /// then spins up to 20 seconds for ServiceFlag. If the flag never comes, it releases the
        /// mutex, resets the run type and returns false.
        /// </summary>
        private bool CheckAppRunMode()
        {
            bool result = true;
            var param = GlobalContext.CommandAppParam;
            if (param != null &&
                param.EngineParam != null &&
                param.EngineParam.RunMode == AdminRunMode.Slave)
            {
                do
                {
                    if (MutexHelper.Mutex(true, ServiceMutexApartName.SollatraColorExpertTVService)) break;
                } while (true);

                ServiceContext.RunType = ServiceRunType.Slave;

                PublicHelper.ExcuteCommandApp(param);

                StopWatch sw = new StopWatch(DateTime.Now);
                while (true)
                {
                    // A busy loop with no sleep; it uses a full core for up to 20 seconds.
                    if (ServiceContext.ServiceFlag || sw.GetSecond(DateTime.Now) > 20) break;
                }
                if (!ServiceContext.ServiceFlag)
                {
                    MutexHelper.Mutex(false, ServiceMutexApartName.SollatraColorExpertTVService);

                    ServiceContext.RunType = ServiceRunType.None;
                    result = false;
                }
            }

            return result;
        }

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Another process started from the same exe is restored and brought to the front, and then
        /// this process exits with code 1. The return value is only seen when no match is found, so
        /// it is always false.
        /// </summary>
        private bool CheckProcess(Process process, Process current)
        {
            bool result = false;

            if (process.Id != current.Id)
            {
                // Reading MainModule can throw for a process this one is not allowed to access.
                string path1 = process.MainModule.FileName;
                string path2 = current.MainModule.FileName;
                if (path1 == path2)
                {
                    ShowWindow(process.MainWindowHandle, WindowShowStyle.Restore);
                    SetForegroundWindow(process.MainWindowHandle);
                    result = true;
                    Environment.Exit(1);
                }
            }

            return result;
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the app running after it is logged and shown.
            e.Handled = true;
            string appName = Process.GetCurrentProcess().ProcessName;
            StackTrace st = new StackTrace(e.Exception, true);
            var alllog = LogException.GetLogString(e.Exception, st, appName);
            Log.PrintProcessLog(alllog);
            new ExceptionMessageBox(e.Exception, ExceptionMessageBoxButtons.OK, st, appName).ShowDialog();
        }
    }

    /// <summary>A start by the configuration program: the pages work on the dispenser set directly.</summary>
    public class ConfigRequest
    {
        public DriverManageController DriverManager { get; } = new DriverManageController();
    }

    /// <summary>A start by the master service: the dispenser set is the one of the service's driver manager.</summary>
    public class ServiceRequest
    {
        public ServiceDriverManager DriverManager { get; } = new ServiceDriverManager();

        public class ServiceDriverManager
        {
            public DriverManageController drivermanage { get; } = new DriverManageController();
        }
    }
}
