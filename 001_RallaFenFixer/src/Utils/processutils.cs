/*
 * Reports whether at least one process with the given name is running, returning false when the
 * lookup throws.
 */
using System;
using System.Diagnostics;

namespace RallaFenFixer.Utils {
    internal static class ProcessUtils {
        internal static bool ProcessExists(string name) {
            try {
                // GetProcessesByName matches the process name without its extension.
                Process[] processes = Process.GetProcessesByName(name);
                if (processes.Length > 0) {
                    return true;
                }
            } catch (Exception) { }
            return false;
        }
    }
}
