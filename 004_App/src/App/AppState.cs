using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RallaFen.Model.UserManagement;
using RallaFen.Utils.Spectro.LAB;

namespace App
{
    /// <summary>
    /// Program-wide questions the windows ask, each answered from state kept elsewhere:
    /// - the licence: the record LicenseManager loads (key, edition, tier, expiry) and the key
    ///   files in the data folder that must hold that record's key;
    /// - the user: LoginForm2.CurrentUser, whose role is the user type stored with the account, and
    ///   its permissions;
    /// - the layout: the licence type of the loaded record (CurrentPage), one of the ExportFormat
    ///   codes;
    /// - the page column kept in the settings, and caches of images and colours.
    /// Nothing here passes without a loaded licence record.
    /// </summary>
    internal static class AppState
    {
        /// <summary>
        /// Key files in LicenseManager.BasePath; each must hold the licence key of the loaded
        /// record.
        /// </summary>
        internal const string LicenseFileName = "licence.key";
        internal const string TrialFileName = "trial.key";
        internal const string OfflineFileName = "offline.key";

        /// <summary>
        /// Setting that names the column holding the colourant code.
        /// </summary>
        internal const string DefaultPageKey = "default_page";

        /// <summary>
        /// Folder beside the executable that GetCachedImage loads from.
        /// </summary>
        internal const string ImageFolder = "Images";

        // Roles, compared without regard to case with the user type stored with the account.
        private const string AdminRole = "admin";
        private const string SuperRole = "super";
        private const string OwnerRole = "owner";
        private const string ModeratorRole = "moderator";
        private const string EditorRole = "editor";
        private const string ViewerRole = "viewer";
        private const string GuestRole = "guest";
        private const string ReadOnlyRole = "readonly";
        private const string TemporaryRole = "temporary";

        private static string defaultPage = "col1";
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
        private static readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        #region Licence

        /// <summary>
        /// A licence record was loaded: LoadLicense fills the edition and the key only from a row
        /// of the licence table, and a row without a key is no licence.
        /// </summary>
        internal static bool IsLoaded
        {
            get { return LicenseManager.Edition != null && !string.IsNullOrEmpty(LicenseManager.LicenseKey); }
        }

        /// <summary>
        /// A full licence: the loaded record is of the full tier and its licence file is present.
        /// </summary>
        internal static bool HasLicenseFile()
        {
            return LicenseManager.IsFullTier() && KeyFileMatches(LicenseFileName);
        }

        /// <summary>
        /// A trial: the loaded record is of the trial tier and its trial file is present. Whether
        /// the trial has run out is CanUseApplication's question.
        /// </summary>
        internal static bool HasTrialFile()
        {
            return LicenseManager.IsTrialTier() && KeyFileMatches(TrialFileName);
        }

        /// <summary>
        /// The loaded licence was activated offline: its offline file is present.
        /// </summary>
        internal static bool HasOfflineFile()
        {
            return KeyFileMatches(OfflineFileName);
        }

        /// <summary>
        /// The full version: a full licence and no trial. A missing licence is not the full
        /// version.
        /// </summary>
        internal static bool IsNotTrialFile()
        {
            return HasLicenseFile() && !HasTrialFile();
        }

        /// <summary>
        /// The licensed functions may be used: with a full licence, or with a trial before the
        /// expiry date stored in the database (LicenseManager.GetExpiryDate, which answers now
        /// when no date is stored, so such a trial has run out).
        /// </summary>
        internal static bool CanUseApplication()
        {
            if (HasLicenseFile())
            {
                return true;
            }
            return HasTrialFile() && LicenseManager.GetExpiryDate() > DateTime.Now;
        }

        private static bool KeyFileMatches(string fileName)
        {
            if (!IsLoaded)
            {
                return false;
            }
            string path = Path.Combine(LicenseManager.BasePath, fileName);
            return File.Exists(path) && File.ReadAllText(path).Trim() == LicenseManager.LicenseKey;
        }

        #endregion

        #region User

        internal static User CurrentUser
        {
            get { return LoginForm2.CurrentUser; }
        }

        /// <summary>
        /// The admin role, or a user who holds every permission.
        /// </summary>
        internal static bool IsAdmin
        {
            get { return IsAdminUser() || IsFullyUnrestricted(); }
        }

        internal static bool IsAdminUser()
        {
            return HasRole(AdminRole);
        }

        internal static bool IsSuperUser()
        {
            return HasRole(SuperRole);
        }

        internal static bool IsOwnerUser()
        {
            return HasRole(OwnerRole);
        }

        internal static bool IsModeratorUser()
        {
            return HasRole(ModeratorRole);
        }

        internal static bool IsEditorUser()
        {
            return HasRole(EditorRole);
        }

        internal static bool IsViewerUser()
        {
            return HasRole(ViewerRole);
        }

        internal static bool IsGuestUser()
        {
            return HasRole(GuestRole);
        }

        internal static bool IsReadOnlyUser()
        {
            return HasRole(ReadOnlyRole);
        }

        internal static bool IsTemporaryUser()
        {
            return HasRole(TemporaryRole);
        }

        /// <summary>
        /// The current user holds every permission. The permission store grants all of them when
        /// no login is configured.
        /// </summary>
        internal static bool IsFullyUnrestricted()
        {
            User user = CurrentUser;
            return typeof(OptionKind).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(field => field.FieldType == typeof(OptionKind))
                .All(field => user.HasPermission((OptionKind)field.GetValue(null)));
        }

        /// <summary>
        /// A login is configured and nobody has logged in yet.
        /// </summary>
        internal static bool NeedsAccessCheck()
        {
            return ConfigurationCheck.IsConfigured() && !CurrentUser.IsLoaded;
        }

        /// <summary>
        /// Only a logged-in user has a role. The user type is read into User.Phone when the account
        /// is loaded.
        /// </summary>
        private static bool HasRole(string role)
        {
            User user = CurrentUser;
            return user != null && user.IsLoaded && user.Phone != null
                && string.Equals(user.Phone.Trim(), role, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Layout

        /// <summary>
        /// The layout code of the loaded licence (its licence type); null without a licence record.
        /// </summary>
        internal static string CurrentPage
        {
            get { return LicenseManager.LicenseType; }
        }

        /// <summary>
        /// The licence carries a layout code that ExportFormat knows.
        /// </summary>
        internal static bool CurrentPageExists()
        {
            return !string.IsNullOrEmpty(CurrentPage) && ExportFormat.Parse(CurrentPage) != null;
        }

        /// <summary>
        /// The licence carries a layout code that ExportFormat does not know.
        /// </summary>
        internal static bool IsCurrentPageHidden()
        {
            return !string.IsNullOrEmpty(CurrentPage) && ExportFormat.Parse(CurrentPage) == null;
        }

        /// <summary>
        /// A known layout whose licensed functions may be used.
        /// </summary>
        internal static bool CanOpenCurrentPage()
        {
            return CurrentPageExists() && CanUseApplication();
        }

        /// <summary>
        /// A known layout whose licensed functions are locked (no licence, or the trial ran out).
        /// </summary>
        internal static bool ContainsLockedPage()
        {
            return CurrentPageExists() && !CanUseApplication();
        }

        internal static bool IsLayoutVariantA()
        {
            return IsLayout(ExportFormat.Title);
        }

        internal static bool IsStandardPage()
        {
            return IsLayout(ExportFormat.Format);
        }

        internal static bool IsSpecialLayout()
        {
            return IsLayout(ExportFormat.Edition);
        }

        internal static bool IsLayoutVariantB()
        {
            return IsLayout(ExportFormat.Pages);
        }

        internal static bool IsCompactLayout()
        {
            return IsLayout(ExportFormat.Series);
        }

        /// <summary>
        /// The five-character code whose colourant codes follow the standard layout's.
        /// </summary>
        internal static bool IsLayoutVariantC()
        {
            return IsLayout(ExportFormat.Publisher);
        }

        /// <summary>
        /// The five-character code whose colourant codes follow variant A's.
        /// </summary>
        internal static bool IsLayoutVariantD()
        {
            return IsLayout(ExportFormat.Code);
        }

        /// <summary>
        /// One of the layouts above that rename the shared colourant code.
        /// </summary>
        internal static bool IsAllowedLayout()
        {
            return IsLayoutVariantA() || IsStandardPage() || IsSpecialLayout() || IsLayoutVariantB()
                || IsCompactLayout() || IsLayoutVariantC() || IsLayoutVariantD();
        }

        private static bool IsLayout(ExportFormat format)
        {
            return CurrentPageExists() && ExportFormat.Parse(CurrentPage) == format;
        }

        #endregion

        #region Pages

        /// <summary>
        /// Name of the column that holds the colourant code in formula and component tables.
        /// </summary>
        internal static string DefaultPage
        {
            get { return defaultPage; }
        }

        /// <summary>
        /// Reads the code column from the settings and answers whether a licence record is loaded;
        /// without one Program.Main starts with the first login.
        /// </summary>
        internal static bool LoadStartupPage()
        {
            string column = StartupConfig.GetSetting(GetPageKey(CurrentUser));
            if (column == "")
            {
                column = StartupConfig.GetSetting(DefaultPageKey);
            }
            if (column != "")
            {
                defaultPage = column;
            }
            return IsLoaded;
        }

        /// <summary>
        /// Stores the code column for the user when none is stored yet, so later starts read the
        /// same column; without a logged-in user the installation-wide setting is written.
        /// </summary>
        internal static void EnsurePageExists(User user)
        {
            string key = GetPageKey(user);
            if (StartupConfig.GetSetting(key) == "")
            {
                StartupConfig.SaveSetting(key, DefaultPage);
            }
        }

        /// <summary>
        /// An empty page model with the angles of the selected instrument, in report slot order:
        /// five angles for the full model, three for a model the hardware or custom mode allows,
        /// four otherwise.
        /// </summary>
        internal static LABData CreatePageModel()
        {
            OptionKind2 model = MeasurementController.GetDeviceModel();
            int[] angles;
            if (model == OptionKind2.Full)
            {
                angles = new int[] { 15, 25, 45, 75, 110 };
            }
            else if (OptionKind2.IsAllowed(model))
            {
                angles = new int[] { 25, 45, 75 };
            }
            else
            {
                angles = new int[] { 15, 25, 45, 75 };
            }
            LABData page = new LABData();
            foreach (int angle in angles)
            {
                page.angles.Add(new Angle { angle = angle });
            }
            return page;
        }

        private static string GetPageKey(User user)
        {
            if (user != null && user.IsLoaded)
            {
                return DefaultPageKey + "." + user.GetId();
            }
            return DefaultPageKey;
        }

        #endregion

        #region Caches

        /// <summary>
        /// Path of an image file relative to the executable's folder.
        /// </summary>
        internal static string GetImagePath(string fileName)
        {
            return Path.Combine(ImageFolder, fileName);
        }

        /// <summary>
        /// Loads an image from the Images folder once and then hands out the same bitmap. A missing
        /// file gives a blank 16x16 bitmap, which is not cached, so the file is read once it
        /// appears.
        /// </summary>
        internal static Bitmap GetCachedImage(string fileName)
        {
            Bitmap image;
            if (images.TryGetValue(fileName, out image))
            {
                return image;
            }
            string path = Path.Combine(Application.StartupPath, GetImagePath(fileName));
            if (File.Exists(path))
            {
                // A copy is kept, so the file itself is not held open.
                using (Image loaded = Image.FromFile(path))
                {
                    image = new Bitmap(loaded);
                }
                images[fileName] = image;
                return image;
            }
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Reads an HTML colour ("#47a4c7", "#fff" or a colour name) once and then answers from the
        /// cache. Empty text gives white, the fallback of ResourceCache.GetColor.
        /// </summary>
        internal static Color GetCachedColor(string text)
        {
            Color color;
            if (colors.TryGetValue(text, out color))
            {
                return color;
            }
            color = text == "" ? Color.White : ColorTranslator.FromHtml(text);
            colors[text] = color;
            return color;
        }

        #endregion
    }
}
