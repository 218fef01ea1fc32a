/*
 * Checks whether the files RallaFen.exe and SelvoNia.dll exist, each by a relative name that
 * File.Exists resolves against the current working directory, not the program folder.
 */
using System.IO;
using System.Windows.Forms;

namespace RallaFenFixer.Helper {
    public static class Files {
        public static bool GenMixExists() {
            if (!File.Exists("RallaFen.exe")) {
                return false;
            }
            return true;
        }
        public static bool SelvoNiaExists() {
            if (!File.Exists("SelvoNia.dll")) {
                return false;
            }
            return true;
        }
    }
}
