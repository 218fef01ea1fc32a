/*
 * Builds a plain-text report of installation problems in a full-window label when the form is
 * created. The constructor stores the label in a static field, then runs every check: two required
 * files, two framework entries, a list of process names and a list of program subfolders. Each
 * failed check appends an error and suggested steps through WriteLine. If nothing fails, a single
 * "No Problems found" line is added.
 */
using System.IO;
using System.Windows.Forms;
using RallaFenFixer.Helper;
using RallaFenFixer.Utils;

namespace RallaFenFixer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// This is static so the static SetStatus and WriteLine can reach it; it points at the
        /// label of the most recently built Form1.
        /// </summary>
        private static Label lbl_report_static;

        public Form1() {
            InitializeComponent();
            // This must be set before FindErrors runs, because every WriteLine call uses this
            // field.
            lbl_report_static = lbl_report;
            // This runs on the thread that creates the form, before it is shown, so InvokeRequired
            // is false and the label text is set directly.
            FindErrors();
        }

        public void FindErrors() {
            // WriteLine appends, so this text follows the label's initial "Generating Report" text
            // on a new line.
            WriteLine("\r\nReport generated");
            // This becomes true after any failed check and decides whether the closing "No
            // Problems found" line is written.
            bool error = false;
            if (!Files.GenMixExists()) {
                error = true;
                WriteLine("Error 001: the exe file RallaFen.exe is missing");
                WriteLine("Solution: 1. Check if the installation has been completed successfully");
                WriteLine(
                    "2. Virus problem. Set the folder where you are installing the software as whitelisted or close your antivirus to check if it causing the problem"
                    );
                WriteLine("----------------------------------------------------");
            }
            // FrameworkMissing returns true when a matching entry is found, so this block runs
            // when no registry name starts with "v4.0".
            if (!Framework.FrameworkMissing("v4.0")) {
                error = true;
                WriteLine("Error 002: .Net Framework 4.0 is missing on your computer");
                WriteLine("Solution: reinstall the software with the complete setup");
                WriteLine(
                    "Download and install .Net Framework 4.0 from the following location: http://www.microsoft.com/en-us/download/details.aspx?id=21"
                    );
                WriteLine("----------------------------------------------------");
            }
            if (!Framework.FrameworkMissing("v2.0")) {
                error = true;
                WriteLine("Error 003: .Net Framework 2.0 is missing on your computer");
                WriteLine("Solution: reinstall the software with the complete setup");
                WriteLine(
                    "Download and install .Net Framework 2.0 from the following location: http://www.microsoft.com/en-us/download/details.aspx?id=21"
                    );
                WriteLine("----------------------------------------------------");
            }
            if (!Files.SelvoNiaExists()) {
                error = true;
                WriteLine("Error 004: the dll file SelvoNia.dll is missing");
                WriteLine("Solution: 1. Check if the installation has been completed successfully");
                WriteLine(
                    "2. Virus problem. Set the folder where you are installing the software as whitelisted or close your antivirus to check if it causing the problem"
                    );
                WriteLine("----------------------------------------------------");
            }
            // Each name is checked both as given and with ".exe" appended.
            string[] procs = { 
                "RallaFen", "GenMix Pro", "TurboMix", "Capella", "Klarmix", "policolor",
                "macman", "hymix", "hymax", "dramevo"};
            for (int i = 0; i < procs.Length; i++) {
                if (ProcessUtils.ProcessExists(procs[i]) || ProcessUtils.ProcessExists(procs[i] + ".exe")) {
                    error = true;
                    // The code is i + 3 padded to three digits by "00#": the first name gives
                    // "003" and the tenth (i = 9) gives "012".
                    WriteLine("Error " + (i + 3).ToString("00#") + " (Installation Problem): the process " +
                              procs[i] + " is running and you cannot install the software again");
                    WriteLine("Solution: 1. Turn off all instances of the software and then install it");
                    WriteLine("2. End the process from task manager and then install it");
                    WriteLine("3. Restart your computer and then install it");
                    WriteLine("----------------------------------------------------");
                }
            }

            string[] folders = { "data", "Images", "pages", "reports", "htmltopdf", "languages", "scale" };
            foreach (string folder in folders) {
                // Unlike the file checks, the folders are resolved against
                // Application.StartupPath, the folder holding the executable.
                if (!Directory.Exists(Path.Combine(Application.StartupPath, folder))) {
                    error = true;
                    WriteLine("(Installation Problem): the folder " + folder + " does not exist");
                    WriteLine("Solution: 1. Reinstall the software");
                    WriteLine("2. Check if you have permissions to the Program Files folder");
                    WriteLine("3. Turn off your antivirus and reinstall your software");
                    WriteLine("----------------------------------------------------");
                }
            }
            if (!error) {
                WriteLine("No Problems found");
            }
        }
     
        public static void SetStatus(string text) {
            // From another thread, BeginInvoke queues the change on the label's UI thread and
            // returns without waiting for it.
            if(lbl_report_static.InvokeRequired) 
                lbl_report_static.BeginInvoke((MethodInvoker) (() => lbl_report_static.Text = text));
            else {
                // This replaces the whole report text, unlike WriteLine, which appends to it.
                lbl_report_static.Text = text;
            }
        }

        public static void WriteLine(string text) {
            // Each queued call appends text plus a CRLF, and queued calls run in the order they
            // were posted.
            if (lbl_report_static.InvokeRequired)
                lbl_report_static.BeginInvoke((MethodInvoker)(() => lbl_report_static.Text += text + "\r\n"));
            else {
                lbl_report_static.Text += text + "\r\n";
            }
        }
    }
}
