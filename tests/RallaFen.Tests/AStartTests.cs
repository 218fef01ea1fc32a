using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using App;
using RallaFen.Model.UserManagement;
using Xunit;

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
        string output;
        int code = Harness.RunChild(dir,
            "App.Installer.PathByKey[App.StepKind.Step3] = @\"" + Harness.Relative(desktop) + "\";" +
            "App.Installer.RelativeAppPath = @\"" + Harness.Relative(standard) + "\";" +
            "typeof(App.Program).GetMethod(\"Main\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)" +
            ".Invoke(null, new object[] { new[] { \"\" } });", out output);
        Assert.Equal(0, code);
        Assert.Equal("box:", output.Trim());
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
        string output;
        int code = Harness.RunChild(Harness.NewDir(),
            "App.LoginForm2.CurrentUser.Phone = \"viewer\"; App.LoginForm2.CurrentUser.IsLoaded = true;" +
            "RallaFen.Model.UserManagement.User user;" +
            "RallaFen.Model.UserManagement.User.TryLogin(\"clerk\", \"secret\", out user);", out output);
        Assert.Equal(0, code);
        Assert.Equal("box: Error", output.Trim());
    }

    // Job 2: roles are the user type of the logged-in account; without a configured login every
    // permission is granted and nobody is prompted.
    [Fact]
    public void RolesComeFromTheLoggedInUser()
    {
        Harness.OpenDatabases();
        LoginForm2.CurrentUser = new User { Phone = " Viewer " };
        Assert.False(AppState.IsViewerUser());
        LoginForm2.CurrentUser.IsLoaded = true;
        Assert.True(AppState.IsViewerUser());
        Assert.False(AppState.IsAdminUser() || AppState.IsSuperUser());
        Assert.True(LoginForm2.RequireAccess(OptionKind.Option1, false));
        Assert.True(AppState.IsAdmin);
        Assert.False(AppState.NeedsAccessCheck());
    }

    // The licence checks: LoadLicense's record must match a key file in the data folder, the
    // tier decides which file counts, a trial without a stored expiry date has run out, and a
    // missing grace date brings no expiry warning.
    [Fact]
    public void LicensedFunctionsNeedTheKeyFileOfTheLoadedLicence()
    {
        string dir = Harness.OpenDatabases();
        LicenseManager.BasePath = dir;
        LicenseManager.Edition = VolumeUnit.Metric;
        LicenseManager.LicenseKey = "K-1";
        LicenseManager.Tier = MassUnit.Pound;
        Assert.False(AppState.CanUseApplication());
        File.WriteAllText(Path.Combine(dir, AppState.LicenseFileName), "K-2");
        Assert.False(AppState.HasLicenseFile());
        File.WriteAllText(Path.Combine(dir, AppState.LicenseFileName), "K-1\r\n");
        Assert.True(AppState.HasLicenseFile() && AppState.IsNotTrialFile() && AppState.CanUseApplication());

        LicenseManager.Tier = MassUnit.Kilogram;
        File.WriteAllText(Path.Combine(dir, AppState.TrialFileName), "K-1");
        Assert.False(AppState.HasLicenseFile());
        Assert.True(AppState.HasTrialFile());
        Assert.False(AppState.CanUseApplication());
        Assert.Empty(Harness.Answer(LicenseManager.WarnIfExpired, typeof(Form)));

        LicenseManager.LicenseKey = "";
        Assert.False(AppState.HasTrialFile());
    }

    // Job 26: closing the intro window backs up the three databases exactly when the backup
    // setting is on (with the hidden strings the stored value and the "on" text are both empty),
    // into the backup folder beside each file with a Unix-time suffix, and closes the connections.
    [Fact]
    public void ClosingBacksUpTheDatabasesAndClosesThem()
    {
        string dir = Harness.OpenDatabases();
        LocalDatabase.DatabasePath = Program.Connection.DatabaseFileName;
        SqliteDatabase2.databasePath = Program.SecondaryFlags.DatabaseFileName;
        SqliteStore2.DatabasePath = Path.Combine(dir, "store.db");
        File.WriteAllText(SqliteStore2.DatabasePath, "");
        int expected = new FileBackup().IsBackupEnabled() ? 1 : 0;
        TableQuery.RunAll();
        string[] backups = Directory.GetFiles(Path.Combine(dir, StringTable.Resolve(109812))).Select(Path.GetFileName).ToArray();
        foreach (string name in new[] { "local.db", "secondary.db", "store.db" })
        {
            Assert.Equal(expected, backups.Count(b => Regex.IsMatch(b, "^" + Regex.Escape(name) + @"\d+$")));
        }
        Assert.False(Program.Connection.IsOpen);
    }

    // Stored times are Unix seconds shown in local time; a date text is read as a compact stamp
    // before it is read as seconds, and text that is no date stays as it is.
    [Fact]
    public void DatesAreStampsOrUnixSeconds()
    {
        DateTime noon = new DateTime(2024, 1, 31, 12, 0, 0, DateTimeKind.Utc).ToLocalTime();
        Assert.Equal(noon, DateHelper.FromUnixTime(1706702400));
        Assert.Equal(noon, DateHelper.ParseFlexibleDate("1706702400"));
        Assert.Equal(new DateTime(2024, 1, 31), DateHelper.ParseFlexibleDate("20240131"));
        Assert.Equal("2024-01-31 13:05:00", DateHelper.NormalizeDateString("202401311305"));
        Assert.Equal("rev. A", DateHelper.NormalizeDateString("rev. A"));
    }

    // Program.Main fills the subtype lists after the translations: the "any" entry first, each
    // code once, shown as itself without a translation; free text passes through.
    [Fact]
    public void SubtypesListEachCodeOnceAfterAny()
    {
        string[] codes = CodeTables.AllCodes;
        try
        {
            CodeTables.AllCodes = new[] { "M1", "P2", "M1" };
            SubtypeCache.Initialize();
            ComboBox list = new ComboBox();
            SubtypeCache.FillComboBox(ref list);
            Assert.Equal(new[] { StringTable.Resolve(2122), "M1", "P2" }, list.Items.Cast<string>());
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal("P2", SubtypeCache.Transform("P2", true));
            Assert.Equal("Lot 7", SubtypeCache.Transform("Lot 7", false));
        }
        finally
        {
            CodeTables.AllCodes = codes;
            SubtypeCache.Initialize();
        }
    }
}
