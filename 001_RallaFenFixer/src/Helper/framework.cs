/*
 * Returns true when any name from the registry framework list starts with the given text; for
 * example "v4.0" matches "v4.0.30319" but not "v4", because IndexOf must find it at position 0.
 */
using System;
using System.Collections.Generic;
using RallaFenFixer.Utils;
using System.Windows.Forms;

namespace RallaFenFixer.Helper {
    public static class Framework {
        public static bool FrameworkMissing(string version) {
            List<string> v = FrameworkUtil.GetVersionFromRegistry();
            foreach (string subKeyName in v) {
                if (subKeyName.IndexOf(version) == 0) {
                    return true;
                }
            }
            return false;
        }
    }
}
