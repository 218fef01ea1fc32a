using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using RallaFenFixer.Helper;
using Xunit;

namespace RallaFenFixer.Tests
{
    // Under Mono the LocalMachine hive is a folder; every test here points it at a folder of its
    // own before the first registry call, so the checks read only what the tests write.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Version keys are created under this path; the framework check is expected to read them
        /// from here.
        /// </summary>
        const string Ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
        static readonly string[] Folders = { "data", "Images", "pages", "reports", "htmltopdf", "languages", "scale" };
        /// <summary>
        /// Static, so it is one folder per run of this class. It has to be fixed before the static
        /// constructor hands it to Mono.
        /// </summary>
        static readonly string registry = Path.Combine(Path.GetTempPath(), "fixer-registry-" + Guid.NewGuid().ToString("N"));
        readonly string work = Path.Combine(Path.GetTempPath(), "fixer-work-" + Guid.NewGuid().ToString("N"));
        readonly string previous = Environment.CurrentDirectory;

        static Form1Tests()
        {
            // Set in the static constructor so it is in place before any instance constructor
            // touches Registry.LocalMachine.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        public Form1Tests()
        {
            // Passing false means a missing key is not an error, as on the first run. Recreating
            // it empty stops versions from one test leaking into the next.
            Registry.LocalMachine.DeleteSubKeyTree(Ndp, false);
            Registry.LocalMachine.CreateSubKey(Ndp).Close();
            Directory.CreateDirectory(work);
            // The relative File.WriteAllText calls in the tests write into this fresh folder.
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            // The directory is restored first so later tests do not run inside the folder deleted
            // below.
            Environment.CurrentDirectory = previous;
            Directory.Delete(work, true);
            foreach (string folder in Folders)
            {
                // These folders live under Application.StartupPath, not under the work folder, so
                // they are removed one by one.
                string path = Path.Combine(Application.StartupPath, folder);
                // The delete is not recursive. It only works because the tests create these
                // folders empty.
                if (Directory.Exists(path)) Directory.Delete(path);
            }
        }

        /// <summary>
        /// A null argument leaves that value out of the key, which is how a partial installation is
        /// set up.
        /// </summary>
        static void AddVersion(string key, string version, string sp, string install)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Ndp + @"\" + key))
            {
                if (version != null) k.SetValue("Version", version);
                if (sp != null) k.SetValue("SP", sp);
                if (install != null) k.SetValue("Install", install);
            }
        }

        static string Report()
        {
            // The report is the text of the form's first control. The form is disposed once that
            // text is read.
            using (Form1 form = new Form1())
                return form.Controls[0].Text;
        }

        [Fact]
        public void ReportsNoProblemsForACompleteInstallation()
        {
            // The v2 key carries an SP value and the v4 version sits in a Full subkey; shaped this
            // way, neither is reported missing.
            AddVersion("v2.0.50727", "2.0.50727.4927", "2", "1");
            AddVersion(@"v4.0\Full", "4.0.30319", "0", "1");
            File.WriteAllText("RallaFen.exe", "");
            File.WriteAllText("SelvoNia.dll", "");
            foreach (string folder in Folders)
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, folder));

            string report = Report();

            Assert.Contains("No Problems found", report);
            Assert.DoesNotContain("Error", report);
        }

        [Fact]
        public void ReportsEachMissingPartOfAnEmptyInstallation()
        {
            string report = Report();

            Assert.Contains("Error 001: the exe file RallaFen.exe is missing", report);
            Assert.Contains("Error 002: .Net Framework 4.0 is missing", report);
            Assert.Contains("Error 003: .Net Framework 2.0 is missing", report);
            Assert.Contains("Error 004: the dll file SelvoNia.dll is missing", report);
            foreach (string folder in Folders)
                Assert.Contains("the folder " + folder + " does not exist", report);
            Assert.DoesNotContain("No Problems found", report);
        }

        [Fact]
        public void ReportsARunningCopyByItsListPosition()
        {
            string copy = Path.Combine(work, "hymix");
            // The copy gets the name hymix, so the running process is listed under that name.
            File.Copy("/bin/sleep", copy);
            // chmod makes the copy executable before it is started.
            Process.Start("chmod", "+x \"" + copy + "\"").WaitForExit();
            // The argument 30 keeps the process alive far longer than building the report takes.
            using (Process running = Process.Start(copy, "30"))
            {
                try
                {
                    Assert.Contains("Error 010 (Installation Problem): the process hymix is running", Report());
                }
                finally
                {
                    // Killed in finally so the process does not outlive a failed assertion.
                    running.Kill();
                }
            }
        }

        [Fact]
        public void FrameworkCountsOnlyInstalledVersionsAndMatchesByPrefix()
        {
            // A version key with Install = 1 but no SP, and no subkeys, is not counted.
            AddVersion("v2.0.50727", "2.0.50727.4927", null, "1");
            // A key without Install counts, and its name is matched by prefix.
            AddVersion("v4.0.30319", null, null, null);

            Assert.False(Framework.FrameworkMissing("v2.0"));
            Assert.True(Framework.FrameworkMissing("v4.0"));
        }
    }
}
