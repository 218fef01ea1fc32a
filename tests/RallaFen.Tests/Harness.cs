using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using App;
using Microsoft.CSharp;
using RallaFen.Model.UserManagement;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// What the tests share: the program's databases on fresh SQLite files, its modal windows answered
    /// as they open, private members reached by reflection, and a child process for the paths that
    /// end the program with Environment.Exit.
    /// </summary>
    internal static class Harness
    {
        // Every connection stays referenced for the whole run: a connection collected while the
        // program still holds statements of it crashes the test host (in SQLite's native finalize).
        static readonly List<SQLiteConnection> connections = new List<SQLiteConnection>();

        internal static string NewDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rallafen-tests", Guid.NewGuid().ToString("N"))).FullName;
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
        /// Opens every database the program keeps open on an empty file of its own in a new folder,
        /// which is returned and is also the data folder; a licence row without a scale type gives the
        /// default scale.
        /// </summary>
        internal static string OpenDatabases()
        {
            string dir = NewDir();
            Program.Connection = Open(dir, "local.db");
            Program.PrimaryFlags = Open(dir, "primary.db");
            Program.SecondaryFlags = Open(dir, "secondary.db");
            Program.TertiaryFlags = Open(dir, "tertiary.db");
            Program.PrintFlags = Open(dir, "print.db");
            Program.ExportFlags = Open(dir, "export.db");
            DatabaseHelper.Connection = Program.PrimaryFlags.Connection;
            SqliteDatabase2.connection = Program.SecondaryFlags.Connection;
            SqliteDatabase3.Connection = Program.TertiaryFlags.Connection;
            SqliteStore2.Connection = Program.Connection.Connection;
            LicenseManager.BasePath = dir;
            LicenseManager.Log = ScaleRecord.FromDataRow(new DataTable().NewRow());
            return dir;
        }

        /// <summary>
        /// For RunChild: statements that open each database named (a field of Program) on an empty
        /// file of that name in the child's folder.
        /// </summary>
        internal static string ChildDatabases(params string[] fields)
        {
            return string.Concat(fields.Select(field => "App.Program." + field + " = new App.SqliteDatabase { IsOpen = true, Connection = new System.Data.SQLite.SQLiteConnection(\"Data Source=" +
                field + ".db\") }; App.Program." + field + ".Connection.Open();"));
        }

        static SqliteDatabase Open(string dir, string name)
        {
            SqliteDatabase db = new SqliteDatabase { DatabaseFileName = Path.Combine(dir, name), IsOpen = true };
            db.Connection = Open(db.DatabaseFileName);
            return db;
        }

        internal static SQLiteConnection Open(string file)
        {
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + file);
            connection.Open();
            connections.Add(connection);
            return connection;
        }

        internal static void Execute(SQLiteConnection connection, params string[] statements)
        {
            foreach (string sql in statements)
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// While it lives, answers the message boxes and the modal windows of the type given (all of
        /// them for Form), the innermost first: Reply, when set, takes the next window of the program's
        /// own; else the button whose text is button is clicked; what is still open is closed. Seen
        /// names their types in order.
        /// </summary>
        internal sealed class Dialogs : IDisposable
        {
            internal readonly List<string> Seen = new List<string>();
            internal Action<Form> Reply;
            readonly Timer timer = new Timer { Interval = 100 };
            // A window closed by one tick may still be shown at a tick already queued: it is answered once.
            readonly HashSet<Form> answered = new HashSet<Form>();

            internal Dialogs(Type window = null, string button = null)
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible
                        && (f.GetType().Name == "MessageBoxForm" || window != null && window.IsInstanceOfType(f)));
                    if (dialog == null || !answered.Add(dialog)) return;
                    Seen.Add(dialog.GetType().Name);
                    Action<Form> reply = Reply;
                    if (reply != null && dialog.GetType().Assembly == typeof(Program).Assembly)
                    {
                        Reply = null;
                        reply(dialog);
                    }
                    else dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button)?.PerformClick();
                    if (dialog.Visible) dialog.Close();
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Runs act while Dialogs answers; returns the type names of the windows it answered.
        /// </summary>
        internal static List<string> Answer(Action act, Type window = null, string button = null)
        {
            using (Dialogs dialogs = new Dialogs(window, button))
            {
                act();
                return dialogs.Seen;
            }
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
        /// Calls a method of any access (an event handler as its control calls it) and throws what it
        /// throws, with its stack trace.
        /// </summary>
        internal static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static T Get<T>(object owner, string field) => (T)Field(owner, field).GetValue(owner);

        static FieldInfo Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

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
        /// it in dir, where every modal window is closed a moment after it opens (the innermost first)
        /// and its caption printed. Asserts that the program ended it with exit code 0 (3 when the
        /// statements ran to their end) and returns what it printed.
        /// </summary>
        internal static string RunChild(string dir, string statements)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Named like this assembly, so the program's internals are visible to it.
            string exe = Path.Combine(dir, "RallaFen.Tests.exe");
            CompilerParameters options = new CompilerParameters(
                new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Xml.dll", "System.Windows.Forms.dll", Path.Combine(bin, "RallaFen.exe"),
                Path.Combine(bin, "System.Data.SQLite.dll"), Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "Facades", "netstandard.dll") }, exe)
            { GenerateExecutable = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "using System; using System.Linq; using System.Windows.Forms; static class Child { [STAThread] static int Main() {" +
                " Timer timer = new Timer { Interval = 200 }; timer.Start(); timer.Tick += (s, e) => {" +
                " Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);" +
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
                    child.WaitForExit();
                }
                string output = child.StandardOutput.ReadToEnd().Trim();
                Assert.True(child.ExitCode == 0, "exit code " + child.ExitCode + ": " + output);
                return output;
            }
        }
    }
}
