using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using System;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.Service.Manage;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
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
}
