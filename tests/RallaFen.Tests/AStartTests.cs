using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App;
using Microsoft.CSharp;
using RallaFen.Model.UserManagement;
using Xunit;

/// <summary>
/// What group A's tests share: temporary databases, answering the program's modal dialogs, and a
/// child process for the paths that end the program with Environment.Exit.
/// </summary>
internal static class AHarness
{
    internal static string NewDir(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "rallafen-a", name + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// No licence and nobody logged in, as at a fresh start.
    /// </summary>
    internal static void Reset()
    {
        LicenseManager.Edition = null;
        LicenseManager.LicenseKey = null;
        LicenseManager.LicenseType = null;
        LicenseManager.Tier = null;
        LicenseManager.BasePath = null;
        LoginForm2.CurrentUser = new User();
    }

    /// <summary>
    /// Opens every database the program keeps open on an empty file in dir.
    /// </summary>
    internal static void OpenDatabases(string dir)
    {
        foreach (KeyValuePair<string, SqliteDatabase> db in new Dictionary<string, SqliteDatabase>
        {
            { "local.db", Program.Connection }, { "primary.db", Program.PrimaryFlags }, { "secondary.db", Program.SecondaryFlags },
            { "tertiary.db", Program.TertiaryFlags }, { "print.db", Program.PrintFlags }, { "export.db", Program.ExportFlags }
        })
        {
            db.Value.DatabaseFileName = Path.Combine(dir, db.Key);
            db.Value.Connection = new SQLiteConnection("Data Source=" + db.Value.DatabaseFileName);
            db.Value.Connection.Open();
            db.Value.IsOpen = true;
        }
        DatabaseHelper.Connection = Program.PrimaryFlags.Connection;
        SqliteDatabase2.connection = Program.SecondaryFlags.Connection;
        SqliteDatabase3.Connection = Program.TertiaryFlags.Connection;
        SqliteStore2.Connection = Program.Connection.Connection;
    }

    /// <summary>
    /// Runs act while a timer answers every modal dialog that opens: it clicks the button whose
    /// text is answer, or closes the dialog. Returns the dialogs' type names in order.
    /// </summary>
    internal static List<string> WithDialogs(Action act, string answer = "Yes")
    {
        List<string> seen = new List<string>();
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !f.IsDisposed);
            if (dialog != null)
            {
                seen.Add(dialog.GetType().Name);
                Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                if (button != null) button.PerformClick(); else dialog.Close();
            }
        };
        timer.Start();
        try { act(); }
        finally { timer.Dispose(); }
        return seen;
    }

    /// <summary>
    /// Keeps the message loop running until the condition holds, at most 20 s.
    /// </summary>
    internal static void WaitUntil(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < 20000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Installer.RelativeAppPath is appended to the common application data folder; this value
    /// leads from there to dir.
    /// </summary>
    internal static string Relative(string dir)
    {
        string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        return string.Concat(Enumerable.Repeat("/..", common.Trim('/').Split('/').Length)) + dir;
    }

    /// <summary>
    /// Compiles the statements into a program of its own beside the program's assemblies and runs
    /// it in dir, where every message box is closed a moment after it opens and its caption
    /// printed. Returns the exit code: 3 when the statements ran to their end.
    /// </summary>
    internal static int RunChild(string dir, string statements, out string output)
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        // Named like this assembly, so the program's internals are visible to it.
        string exe = Path.Combine(dir, "RallaFen.Tests.exe");
        CompilerParameters options = new CompilerParameters(
            new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll", Path.Combine(bin, "RallaFen.exe") }, exe)
        { GenerateExecutable = true };
        CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options,
            "using System; using System.Linq; using System.Windows.Forms; static class Child { [STAThread] static int Main() {" +
            " Timer timer = new Timer { Interval = 200 }; timer.Start(); timer.Tick += (s, e) => {" +
            " Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);" +
            " if (box != null) { Console.WriteLine(\"box: \" + box.Text); box.Close(); } };" +
            statements + " return 3; } }");
        Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
        start.EnvironmentVariables["MONO_PATH"] = bin;
        using (Process child = Process.Start(start))
        {
            if (!child.WaitForExit(60000))
            {
                child.Kill();
            }
            output = child.StandardOutput.ReadToEnd();
            return child.ExitCode;
        }
    }
}

public class AStartTests : IDisposable
{
    readonly string relativeAppPath = Installer.RelativeAppPath;
    readonly Dictionary<StepKind, string> workspaces = new Dictionary<StepKind, string>(Installer.PathByKey);

    public AStartTests()
    {
        AHarness.Reset();
    }

    public void Dispose()
    {
        Installer.RelativeAppPath = relativeAppPath;
        foreach (KeyValuePair<StepKind, string> pair in workspaces)
        {
            Installer.PathByKey[pair.Key] = pair.Value;
        }
        AHarness.Reset();
    }

    // Job 1: the start with a workspace argument. With the hidden keywords empty, an empty
    // argument matches the first one, the desktop workspace. The start then stops at the install
    // register, whose hidden column names collide: a message box, then exit code 0.
    [Fact]
    public void StartWithAWorkspaceArgumentKeepsItsRegisterInThatWorkspace()
    {
        string dir = AHarness.NewDir("start"), desktop = AHarness.NewDir("desktop"), standard = AHarness.NewDir("default");
        string output;
        int code = AHarness.RunChild(dir,
            "App.Installer.PathByKey[App.StepKind.Step3] = @\"" + AHarness.Relative(desktop) + "\";" +
            "App.Installer.RelativeAppPath = @\"" + AHarness.Relative(standard) + "\";" +
            "typeof(App.Program).GetMethod(\"Main\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)" +
            ".Invoke(null, new object[] { new[] { \"\" } });", out output);
        Assert.Equal(0, code);
        Assert.Equal("box:", output.Trim());
        Assert.True(File.Exists(desktop + SqliteStore.DatabaseFileName));
        Assert.False(File.Exists(standard + SqliteStore.DatabaseFileName));
    }

    // Job 1, past the register (one left by an earlier start): the licence is read in the chosen
    // workspace; without a licence record Program.Main opens only the login window.
    [Fact]
    public void LicenceIsReadInTheChosenWorkspace()
    {
        string setup = AHarness.NewDir("setup");
        Installer.PathByKey[StepKind.Step9] = AHarness.Relative(setup);
        Installer.SelectSetupWorkspace();
        using (SQLiteConnection register = new SQLiteConnection("Data Source=" + setup + SqliteStore.DatabaseFileName))
        {
            register.Open();
            new SQLiteCommand("CREATE TABLE installs (folder TEXT)", register).ExecuteNonQuery();
        }
        AHarness.OpenDatabases(AHarness.NewDir("databases"));
        Assert.True(LicenseManager.LoadLicense(false, false));
        Assert.Equal(Path.GetFullPath(setup), Path.GetFullPath(LicenseManager.BasePath));
        Assert.False(AppState.IsLoaded);
        Assert.False(AppState.LoadStartupPage());
    }

    // Job 2: a viewer's login goes to the online activation, whose stand-in refuses; the login
    // then shows its refusal and ends the program with exit code 0. (LoginForm2 itself can't be
    // built here: its close image comes from a resource whose name is hidden.)
    [Fact]
    public void ViewerLoginIsRefusedAndEndsTheProgram()
    {
        string output;
        int code = AHarness.RunChild(AHarness.NewDir("viewer"),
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
        AHarness.OpenDatabases(AHarness.NewDir("roles"));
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
        string dir = AHarness.NewDir("licence");
        AHarness.OpenDatabases(dir);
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
        Assert.Empty(AHarness.WithDialogs(LicenseManager.WarnIfExpired));

        LicenseManager.LicenseKey = "";
        Assert.False(AppState.HasTrialFile());
    }

    // Job 26: closing the intro window backs up the three databases exactly when the backup
    // setting is on (with the hidden strings the stored value and the "on" text are both empty),
    // into the backup folder beside each file with a Unix-time suffix, and closes the connections.
    [Fact]
    public void ClosingBacksUpTheDatabasesAndClosesThem()
    {
        string dir = AHarness.NewDir("exit");
        AHarness.OpenDatabases(dir);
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
