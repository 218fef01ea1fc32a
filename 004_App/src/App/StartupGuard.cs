/*
 * Ends the process at startup unless a command-line token and a marker file agree.
 */
namespace App {

    using System;


    internal class StartupGuard {
        public StartupGuard() : 
                base() {
        }
        internal static void EnforceFileCheck(string commandLine) {
            // The command line is lowercased before the search. The process continues only when
            // the token and the file are both present or both absent, and exits with code 0
            // otherwise.
            if ((commandLine.ToLower().IndexOf(StringTable.Resolve(126223)) == -1)) {
                if (System.IO.File.Exists(StringTable.Resolve(126236))) {
                    System.Environment.Exit(0);
                    return;
                }
            }
            else {
                if ((System.IO.File.Exists(StringTable.Resolve(126236)) == false)) {
                    System.Environment.Exit(0);
                }
            }
        }
    }
}
