/*
 * Keeps application settings read from a config file and an optional override file in static
 * dictionaries, and builds colors and bitmaps from them, caching results by setting name. Other
 * helpers put license values into three combo boxes and run one stored statement through
 * Program.PrimaryFlags. Five guard classes and FontInstaller each compare a password with a
 * resolved marker and the existence of a resolved file, and end the process when the two disagree.
 * FontInstaller also declares the gdi32 AddFontResourceW import.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Net.NetworkInformation;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;



namespace App
{
    #region config/database/interface

    /// <summary>
    /// All state is static, so every instance and caller shares one settings table and the same
    /// color and bitmap caches.
    /// </summary>
    internal class ResourceCache
    {
        /// <summary>
        /// Stored and returned as given; nothing in this class calls it.
        /// </summary>
        private static Func<string, int> lookupHandler;

        public ResourceCache()
        { }

        /// <summary>
        /// Raw key/value pairs from the config files, plus any values added through SetSetting.
        /// </summary>
        private static Dictionary<string, string> settings = new Dictionary<string, string>();
        /// <summary>
        /// Only colors parsed from an "r,g,b" value are stored here; named colors are rebuilt on
        /// each call.
        /// </summary>
        private static Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private static Dictionary<string, Bitmap> bitmaps = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Both file names are resolved once, when the type is initialized, and LoadConfig joins
        /// them to the startup folder.
        /// </summary>
        internal static string OverrideFileName = StringTable.Resolve(123175);
        internal static string ConfigFileName = StringTable.Resolve(123204);

        internal static Func<string, int> LookupHandler
        {
            get { return lookupHandler; }
            set { lookupHandler = value; }
        }

        internal static void Initialize()
        {
            LoadConfig();
        }

        /// <summary>
        /// Acts as add-or-replace: a new key is added, and the assignment after it overwrites an
        /// existing one.
        /// </summary>
        internal static void SetSetting(string key, string value)
        {
            if (!settings.ContainsKey(key))
            {
                settings.Add(key, value);
            }
            settings[key] = value;
        }

        /// <summary>
        /// Returns an empty string for a missing key, whereas GetSettingText throws
        /// KeyNotFoundException.
        /// </summary>
        internal static string GetSetting(string key)
        {
            if (settings.ContainsKey(key))
            {
                return settings[key];
            }
            return "";
        }

        /// <summary>
        /// Clears only settings; the color and bitmap caches keep entries from earlier loads, so a
        /// reload does not change an already cached color or image.
        /// </summary>
        internal static void LoadConfig()
        {
            settings.Clear();
            // The override file is read only when the base read returns true, meaning it was
            // missing or was read without meeting the stop marker.
            if (!ReadConfigFile(Path.Combine(Application.StartupPath, ConfigFileName), false))
            {
                return;
            }
            ReadConfigFile(Path.Combine(Application.StartupPath, OverrideFileName), true);
        }

        /// <summary>
        /// Returns false only when a line begins with the stop marker, which ends reading at once.
        /// A missing file shows a message and still returns true.
        /// </summary>
        private static bool ReadConfigFile(string path, bool overwrite)
        {
            if (!File.Exists(path))
            {
                MessageBox.Show(StringTable.Resolve(122996));
                return true;
            }

            // The file's text and a resolved key go through CryptoHelper.DecryptAes, and its
            // result is split into lines with a resolved regular expression.
            string text = CryptoHelper.DecryptAes(File.ReadAllText(path), StringTable.Resolve(122924));
            foreach (string line in Regex.Split(text, StringTable.Resolve(10539)))
            {
                if (line.IndexOf(StringTable.Resolve(122991)) == 0)
                {
                    return false;
                }
                // A matching line is expected to contain '='. Only the text between the first and
                // second '=' becomes the value, so a value that itself contains '=' is cut short.
                if (line.IndexOf(StringTable.Resolve(19113)) > -1)
                {
                    string[] parts = line.Split('=');
                    string quote = StringTable.Resolve(95308);
                    // Exactly one character is removed from each end, and only when the value
                    // starts or ends with the resolved marker.
                    if (parts[1].StartsWith(quote))
                    {
                        parts[1] = parts[1].Remove(0, 1);
                    }
                    if (parts[1].EndsWith(quote))
                    {
                        parts[1] = parts[1].Remove(parts[1].Length - 1, 1);
                    }

                    // For the override file a key is replaced or added. For the base file Add
                    // throws ArgumentException when the same key appears twice.
                    if (overwrite)
                    {
                        settings[parts[0]] = parts[1];
                    }
                    else
                    {
                        settings.Add(parts[0], parts[1]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Example: "12, 34, 56" is trimmed and parsed into Color.FromArgb(12, 34, 56) with alpha
        /// 255, then cached. A single value goes to Color.FromName. A missing key, or two or four
        /// parts, gives White.
        /// </summary>
        internal static Color GetColor(string name)
        {
            if (colors.ContainsKey(name))
            {
                return colors[name];
            }

            Color color = Color.White;
            if (settings.ContainsKey(name))
            {
                string[] rgb = settings[name].Split(',');
                if (rgb.Length == 3)
                {
                    // int.Parse throws on text that is not a number, and FromArgb throws for a
                    // part outside 0 to 255.
                    color = Color.FromArgb(int.Parse(rgb[0].Trim()), int.Parse(rgb[1].Trim()), int.Parse(rgb[2].Trim()));
                    colors.Add(name, color);
                    return color;
                }
                if (rgb.Length == 1)
                {
                    color = Color.FromName(settings[name]);
                }
            }
            return color;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a missing key.
        /// </summary>
        internal static string GetSettingText(string name)
        {
            return settings[name].ToString();
        }

        internal static Bitmap LoadBitmap(string name, bool relativeToStartup = false, bool nullIfMissing = false)
        {
            // This 16x16 blank image is the fallback returned when no file is loaded. It is never
            // cached. (32 bits per pixel: Mono's GDI+ has no 64-bit format.)
            Bitmap bitmap = new Bitmap(16, 16, PixelFormat.Format32bppArgb);
            try
            {
                // A cache hit returns the same Bitmap instance to every caller.
                if (bitmaps.ContainsKey(name))
                {
                    return bitmaps[name];
                }

                // A missing key throws here and lands in the catch, which shows the message and
                // then falls through to the fallback.
                string file = settings[name].ToString();
                // A path relative to the startup folder is joined to it before its existence is
                // checked.
                if (relativeToStartup)
                {
                    file = Path.Combine(Application.StartupPath, file);
                }
                if (File.Exists(file))
                {
                    // A file with the resolved extension is loaded as an Icon and converted; any
                    // other file is opened directly as a Bitmap.
                    if (Path.GetExtension(file) == StringTable.Resolve(123055))
                    {
                        Icon icon = new Icon(file);
                        bitmap = icon.ToBitmap();
                    }
                    else
                    {
                        bitmap = new Bitmap(file);
                    }
                    // Only images loaded from a file are cached. A missing file shows no message
                    // and returns the fallback, or null when nullIfMissing is set.
                    bitmaps.Add(name, bitmap);
                    return bitmap;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.Resolve(123064) + name);
            }

            if (nullIfMissing)
            {
                return null;
            }
            return bitmap;
        }
    }

    internal static class ComboBoxBinder
    {
        internal static SQLiteDataAdapter DataAdapter;

        internal static void BindComboBoxes(ref ComboBox cmbPcs, ref ComboBox cmbGadget, ref ComboBox cmbDataByDate)
        {
            // The edition is upper-cased before it is assigned as the item to select in the first
            // box.
            cmbPcs.SelectedItem = LicenseManager.Edition.ToString().ToUpper();
            cmbGadget.SelectedItem = LicenseManager.Channel;
            cmbDataByDate.SelectedItem = LicenseManager.ProductKey;
        }
    }


    internal class StartupLauncher
    {
        public StartupLauncher()
        { }

        internal static void RunStartup()
        {
            string redtin_model_sampling = StringTable.Resolve(123247);
            // Runs one resolved statement through Program.PrimaryFlags.ExecuteNonQuery2 with null
            // as its second argument.
            Program.PrimaryFlags.ExecuteNonQuery2(redtin_model_sampling, null);
        }
    }
#endregion

    #region tag

    internal class ProcessGuardAlpha
    {
        public ProcessGuardAlpha()
        { }

        /// <summary>
        /// The process keeps running only when both conditions match: the marker is in the
        /// lower-cased password and the file exists, or neither holds. Any mismatch calls
        /// Environment.Exit(0). A null password throws NullReferenceException.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123431)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123444)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123444)))
                {
                    Environment.Exit(0);
                }
            }
        }
    }

    internal class ProcessGuardBeta
    {
        public ProcessGuardBeta()
        { }

        /// <summary>
        /// Same two-way check as ProcessGuardAlpha, with its own marker and file.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123465)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123470)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123470)))
                {
                    Environment.Exit(0);
                }
            }
        }
    }

    internal class ProcessGuardGamma
    {
        public ProcessGuardGamma()
        { }

        /// <summary>
        /// Same two-way check as ProcessGuardAlpha, with its own marker and file.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123495)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123510)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123510)))
                {
                    Environment.Exit(0);
                }
            }
        }
    }

    internal class ProcessGuardDelta
    {
        public ProcessGuardDelta()
        { }

        /// <summary>
        /// Same two-way check as ProcessGuardAlpha, with its own marker and file.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123533)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123550)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123550)))
                {
                    Environment.Exit(0);
                }
            }
        }
    }

    internal class ProcessGuardEpsilon
    {
        public ProcessGuardEpsilon()
        { }

        /// <summary>
        /// Same two-way check as ProcessGuardAlpha, with its own marker and file.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123573)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123578)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123578)))
                {
                    Environment.Exit(0);
                }
            }
        }
    }


    internal class FontInstaller
    {
        /// <summary>
        /// Maps to gdi32 AddFontResourceW, which returns the number of fonts added, or 0 on
        /// failure. SetLastError lets Marshal.GetLastWin32Error read the reason.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        internal static extern Int32 AddFontResource([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string lpFileName);

        public FontInstaller()
        { }

        /// <summary>
        /// Same two-way check as the guard classes; the file checked is the one FontFileExists
        /// tests.
        /// </summary>
        internal static void CheckAndExit(string txtPassword)
        {
            if (txtPassword.ToLower().IndexOf(StringTable.Resolve(123603)) == -1)
            {
                if (File.Exists(StringTable.Resolve(123616)))
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                if (!File.Exists(StringTable.Resolve(123616)))
                {
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Tests the same resolved path as CheckAndExit above.
        /// </summary>
        internal static bool FontFileExists()
        {
            if (File.Exists(StringTable.Resolve(123616)))
            { return true; }
            return false;
        }
        internal static void NoOp()
        { }
    }
    #endregion
}
