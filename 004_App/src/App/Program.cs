/*
 * Starts the desktop application. It sets culture and visual styles, and a build with a nonzero
 * revision must be confirmed. It runs any installer step named by the first argument, then loads
 * the license and shared caches. Which windows run next depends on the startup page result, an
 * optional password setting and the arguments.
 */
#region

using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace App
{
    internal static class Program
    {
        internal static NotifyIcon TrayIcon;
        internal static bool AllowCaching = true;
        internal static bool IsOffline = false;
        internal static bool AutoRefresh = true;
        internal static bool CheckUpdates = true;
        internal static bool SkipIntro = false;
        internal static bool ForceLogin = false;
        #region definition variables
        /// <summary>
        /// Each flag set and the connection is a separate SqliteDatabase, created when the class
        /// initializes.
        /// </summary>
        internal static SqliteDatabase PrimaryFlags =
            new SqliteDatabase();
        internal static SqliteDatabase SecondaryFlags =
            new SqliteDatabase();
        internal static SqliteDatabase TertiaryFlags =
            new SqliteDatabase();
        internal static SqliteDatabase ExportFlags =
            new SqliteDatabase();
        internal static SqliteDatabase PrintFlags =
            new SqliteDatabase();
        // The local database that LocalDatabase opens and queries.
        internal static SqliteDatabase Connection =
            new SqliteDatabase();

        internal static JobQueue Session =
            new JobQueue();

        #endregion
        internal static Font DefaultFont = new Font(StringTable.Resolve(335), 9f);

        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Of the flag sets, only these two are enabled here; the others keep their default
            // state.
            PrintFlags.IsEnabled = true;
            SecondaryFlags.IsEnabled = true;

            // Both the formatting culture and the UI culture of the main thread follow
            // LicenseManager.Culture. They are set before any message box or window appears.
            Thread.CurrentThread.CurrentCulture = LicenseManager.Culture;
            Thread.CurrentThread.CurrentUICulture = LicenseManager.Culture;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Any build whose revision part is not zero asks for confirmation and shows the
            // version. Answering No returns from Main before anything else starts.
            if (Assembly.GetExecutingAssembly().GetName().Version.Revision != 0)
            {
                if (
                    MessageBox.Show(
                        StringTable.Resolve(28288) +
                        Assembly.GetExecutingAssembly().GetName().Version + StringTable.Resolve(28367),
                        StringTable.Resolve(17055), MessageBoxButtons.YesNo) ==
                    DialogResult.No) return;
            }


            // The first argument is lowercased and matched against table strings. A match runs one
            // installer step, after which startup carries on rather than ending.
            if (args.Length > 0)
            {
                var command = args[0].ToLower();
                if (command == StringTable.Resolve(28878))
                    Installer.SelectDesktopWorkspace();
                else if (command == StringTable.Resolve(28923))
                    Installer.SelectLegacyWorkspace();
                else if (command == StringTable.Resolve(28940))
                    Installer.SelectRuntimeWorkspace();
                else if (command == StringTable.Resolve(28957))
                    Installer.CopyWorkspaceToAlternate();
                else if (command == StringTable.Resolve(28865))
                    Installer.SelectBackupWorkspace();
                else if (command == StringTable.Resolve(28893))
                    Installer.SelectTempWorkspace();
                else if (command == StringTable.Resolve(28908))
                    Installer.SelectCacheWorkspace();
                else if (command == StringTable.Resolve(28976))
                    Installer.SelectUpdateWorkspace();
                else if (command == StringTable.Resolve(28995))
                    Installer.SelectSetupWorkspace();
            }

            LicenseManager.AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // A failed license load ends the process with exit code 0 before any window opens.
            if (!LicenseManager.LoadLicense(false, true))
            {
                Environment.Exit(0);
            }

            LicenseManager.LastError = Application.StartupPath;

            // True first ensures the current user's page exists, then takes the branch with the
            // password check and argument handling. False takes the first-start path.
            var _IsAutoSetup = AppState.LoadStartupPage();
            if (_IsAutoSetup)
                AppState.EnsurePageExists(AppState.CurrentUser);
            Localizer.LoadStrings(LicenseManager.ActivationCode, "");
            ResourceCache.Initialize();
            SubtypeCache.Initialize();
            LicenseManager.RegisteredTo =
                AboutForm.Translate(StringTable.Resolve(3395));

            if (!_IsAutoSetup)
            {
                // On a first start the login window closes only after a login (closing it ends the
                // program), and the intro opens next.
                Application.Run(new LoginForm2(null, true));
                Application.Run(RallaFen.View.Intro.IntroBaseForm.Create());
            }
            else
            {
                // When this startup setting holds the matching table string, a modal login must
                // succeed, or the process exits with code 1.
                if (StartupConfig.GetSetting(StringTable.Resolve(29014)) ==
                    StringTable.Resolve(17040))
                {
                    var passwordReg =
                        new LoginForm2(null, true);
                    var resultpassword = passwordReg.ShowDialog();
                    if (!passwordReg.IsAuthenticated)
                        Environment.Exit(1);
                }

                var readFile = false;
                // This form expects a second argument; with only one, startup continues to the
                // intro window.
                if (args.Length > 1)
                    if (args[0].ToLower() == StringTable.Resolve(29059))
                    {
                        readFile = true;

                        // Each recognized option runs one main window. An unrecognized option
                        // leaves readFile true, so no window opens and Main returns.
                        var option = args[1];
                        if (option == StringTable.Resolve(29072))
                        {
                            Application.Run(new MainForm3());
                        }
                        else if (option == StringTable.Resolve(29089))
                        {
                            Application.Run(new ReportForm3(null,
                                null, null, false, null, new DocumentStatusView()));
                        }
                        else if (option == StringTable.Resolve(29096))
                        {
                            Application.Run(new ComExportForm());
                        }
                        else if (option == StringTable.Resolve(29135))
                        {
                            // This option only sets the demo and offline flags and clears
                            // readFile, so startup continues to the intro with those flags set.
                            SessionForm.seedDemoData = true;
                            SessionForm.isOfflineMode = true;
                            readFile = false;
                        }
                    }

                if (!readFile)
                {
                    // The same flags are set when the key-file check succeeds, even without the
                    // option.
                    if (DesktopKeyFiles.HasFourthKeyFile())
                    {
                        SessionForm.seedDemoData = true;
                        SessionForm.isOfflineMode = true;
                    }

                    Application.Run(
                        RallaFen.View.Intro.IntroBaseForm.Create());
                }
            }
        }

        public static void HideTrayIcon()
        {
            // Any exception from hiding the icon is swallowed, so callers never see a failure
            // here.
            try
            {
                if (TrayIcon != null)
                    TrayIcon.Visible = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
