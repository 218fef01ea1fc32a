using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using App;
using Xunit;

namespace RallaFen.Tests
{
    public class AStartTests : IDisposable
    {
        readonly string relativeAppPath = Installer.RelativeAppPath;
        readonly Dictionary<StepKind, string> workspaces = new Dictionary<StepKind, string>(Installer.PathByKey);

        public AStartTests()
        {
            Harness.Reset();
        }

        public void Dispose()
        {
            Installer.RelativeAppPath = relativeAppPath;
            foreach (KeyValuePair<StepKind, string> pair in workspaces)
            {
                Installer.PathByKey[pair.Key] = pair.Value;
            }
            Harness.Reset();
        }

        // Job 1: the start with a workspace argument. With the hidden keywords empty, an empty
        // argument matches the first one, the desktop workspace. The start then stops at the install
        // register, whose hidden column names collide: a message box, then exit code 0.
        [Fact]
        public void StartWithAWorkspaceArgumentKeepsItsRegisterInThatWorkspace()
        {
            string dir = Harness.NewDir(), desktop = Harness.NewDir(), standard = Harness.NewDir();
            string output = Harness.RunChild(dir,
                "App.Installer.PathByKey[App.StepKind.Step3] = @\"" + Harness.Relative(desktop) + "\";" +
                "App.Installer.RelativeAppPath = @\"" + Harness.Relative(standard) + "\";" +
                "typeof(App.Program).GetMethod(\"Main\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)" +
                ".Invoke(null, new object[] { new[] { \"\" } });");
            Assert.Equal("box:", output);
            Assert.True(File.Exists(desktop + SqliteStore.DatabaseFileName));
            Assert.False(File.Exists(standard + SqliteStore.DatabaseFileName));
        }

        // Jobs 1 and 2, past the register (one left by an earlier start) and the databases (open
        // already): Program.Main reads the licence in the chosen workspace and, with no licence record,
        // loads the look settings (both files are reported missing) and starts with the first login,
        // whose window stops at its close image, a resource of hidden name.
        [Fact]
        public void StartWithoutALicenceReadsTheWorkspaceAndOpensTheFirstLogin()
        {
            string setup = Harness.NewDir();
            Installer.PathByKey[StepKind.Step3] = Harness.Relative(setup);
            Harness.Execute(Harness.Open(setup + SqliteStore.DatabaseFileName), "CREATE TABLE installs (folder TEXT)");
            Harness.OpenDatabases();
            var opened = new[] { (typeof(DatabaseHelper), "isOpen"), (typeof(LocalDatabase), "isVerified"),
                (typeof(SqliteDatabase3), "isConnected"), (typeof(SqliteDatabase2), "isConnected") };
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Exception stop = null;
            try
            {
                foreach (var (type, flag) in opened)
                {
                    type.GetField(flag, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
                }
                List<string> seen = Harness.Answer(() => stop = Record.Exception(() =>
                    typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "" } })));

                Assert.Equal(2, seen.Count);
            }
            finally
            {
                foreach (var (type, flag) in opened)
                {
                    type.GetField(flag, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                }
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
            }
            Assert.Equal(Path.GetFullPath(setup), Path.GetFullPath(LicenseManager.BasePath));
            Assert.False(AppState.IsLoaded);
            Assert.Contains("LoginForm2..ctor", stop.InnerException.StackTrace);
            Assert.Contains("Resources2.get_close_small", stop.InnerException.StackTrace);
        }

        // Job 2: a viewer's login goes to the online activation, whose stand-in refuses; the login
        // then shows its refusal and ends the program with exit code 0. (LoginForm2 itself can't be
        // built here: its close image comes from a resource whose name is hidden.)
        [Fact]
        public void ViewerLoginIsRefusedAndEndsTheProgram()
        {
            Assert.Equal("box: Error", Harness.RunChild(Harness.NewDir(),
                "App.LoginForm2.CurrentUser.Phone = \"viewer\"; App.LoginForm2.CurrentUser.IsLoaded = true;" +
                "RallaFen.Model.UserManagement.User user;" +
                "RallaFen.Model.UserManagement.User.TryLogin(\"clerk\", \"secret\", out user);"));
        }

        // Job 1: the program's icon is named by a look setting relative to the program's folder (as the
        // intro loads it), so it is found also when the program is started from another folder.
        [Fact]
        public void StartupRelativeImageIsFoundFromAnotherWorkingFolder()
        {
            string name = Guid.NewGuid().ToString("N") + ".png";
            string image = Path.Combine(System.Windows.Forms.Application.StartupPath, name);
            new Bitmap(3, 3).Save(image);
            string folder = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = Harness.NewDir();
                ResourceCache.SetSetting(name, name);

                Assert.Equal(3, ResourceCache.LoadBitmap(name, true, false).Width);
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                File.Delete(image);
            }
        }

        // Job 26: closing the intro window backs up the three databases, as the backup setting is on
        // (with the hidden strings the stored value and the "on" text are both empty), into the backup
        // folder beside each file with a Unix-time suffix, and closes the connections.
        [Fact]
        public void ClosingBacksUpTheDatabasesAndClosesThem()
        {
            string dir = Harness.OpenDatabases();
            LocalDatabase.DatabasePath = Program.Connection.DatabaseFileName;
            SqliteDatabase2.databasePath = Program.SecondaryFlags.DatabaseFileName;
            SqliteStore2.DatabasePath = Path.Combine(dir, "store.db");
            File.WriteAllText(SqliteStore2.DatabasePath, "");
            TableQuery.RunAll();
            string[] backups = Directory.GetFiles(Path.Combine(dir, StringTable.Resolve(109812))).Select(Path.GetFileName).ToArray();
            foreach (string name in new[] { "local.db", "secondary.db", "store.db" })
            {
                Assert.Equal(1, backups.Count(b => Regex.IsMatch(b, "^" + Regex.Escape(name) + @"\d+$")));
            }
            Assert.False(Program.Connection.IsOpen);
        }
    }
}
