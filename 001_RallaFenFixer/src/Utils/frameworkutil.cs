/*
 * Reads the .NET Framework setup entries under the local machine NDP registry key and returns the
 * key names counted as installed, printing each to the console as it is added. Only subkeys whose
 * names start with "v" are examined. A key that has its own Version value is judged from its own
 * values alone. A key without one also has each of its child keys judged, and these add either the
 * parent's name or the child's name. The list can repeat a name, and it mixes version key names
 * with child key names.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace RallaFenFixer.Utils {
    internal static class FrameworkUtil {
        internal static List<string> GetVersionFromRegistry() {
            List<string> result = new List<string>();
            // Opens the local machine hive in the default registry view.
            // The using block disposes only the NDP key.
            using (var ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).
                    OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\")) {
                // Any subkey not starting with "v" is skipped without being opened.
                foreach (string versionKeyName in ndpKey.GetSubKeyNames()) {
                    if (versionKeyName.StartsWith("v")) {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        // A missing value falls back to "", so the checks below treat "absent" and
                        // "empty" the same way.
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // A key with no Install value is added whatever its SP value is.
                        if (install == "") //no install info, must be later.
                        {
                            Console.WriteLine(versionKeyName + "  " + name);
                            result.Add(versionKeyName);
                        } else {
                            // A key with Install "1" and no SP value is not added at this level;
                            // an Install value other than "1" is never added.
                            if (sp != "" && install == "1") {
                                result.Add(versionKeyName);
                                Console.WriteLine(versionKeyName + "  " + name + "  SP" + sp);
                            }
                        }
                        // Only keys without their own Version value go on to have their child keys
                        // checked.
                        if (name != "") {
                            continue;
                        }
                        foreach (string subKeyName in versionKey.GetSubKeyNames()) {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            name = (string)subKey.GetValue("Version", "");
                            // Only the SP read depends on this check; when the child has no
                            // Version, sp keeps the value read from the parent key.
                            if (name != "")
                                sp = subKey.GetValue("SP", "").ToString();
                            install = subKey.GetValue("Install", "").ToString();
                            if (install == "") //no install info, must be later.
                            {
                                // This adds the parent version key name, not the child's, so one
                                // parent can be added more than once.
                                result.Add(versionKeyName);
                                Console.WriteLine(versionKeyName + "  " + name);
                            } else {
                                if (sp != "" && install == "1") {
                                    result.Add(subKeyName);
                                    Console.WriteLine("  " + subKeyName + "  " + name + "  SP" + sp);
                                } else if (install == "1") {
                                    result.Add(subKeyName);
                                    Console.WriteLine("  " + subKeyName + "  " + name);
                                }
                            }

                        }
                    }

                }
                return result;
            }

        }
    }
}
