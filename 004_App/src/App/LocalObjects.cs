/*
 * Builds access checks and record copies on top of SqliteDatabase2, and resolves file names and
 * locations from a given path. AccessRepository turns each call into a query or command with a
 * key/value parameter dictionary, whose keys, like the SQL text, come from StringTable.
 * LocalizedFileResolver does all its work in the constructor: it splits the file name into
 * BaseName and MiddleParts, picks a StatusMessage from AppState, and sets FilePath if a matching
 * sibling file exists. ResolvePath and MatchName can later replace FilePath. LocateFile is static
 * and looks for a resource first in the locale folder, then in a fallback folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace App
{
    ///////////////////////////////////////////////////////////////////////////////////////////////

    class AccessRepository
    {
        public AccessRepository()
        {
        }

        /// <summary>
        /// Access is granted without a database query when the startup setting is empty or equals
        /// the value resolved from 3018. Otherwise only the first returned row counts, and either
        /// of its two columns can grant access.
        /// </summary>
        internal bool IsAllowed(int userId, OptionKind option)
        {
            string setting = StartupConfig.GetSetting(StringTable.Resolve(29014));
            if (setting == StringTable.Resolve(3018) || setting == "")
            {
                return true;
            }
            
            string query = StringTable.Resolve(62718);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(63188), userId.ToString());
            parameters.Add(StringTable.Resolve(63203), option.ToString());
            DataTable table = SqliteDatabase2.ExecuteQuery(query, parameters);
            // No row for this user and option means access is denied.
            if (table.Rows.Count == 0)
            {
                return false;
            }

            // Each column matches either the exact value that SetFlag writes for true, or a second
            // value compared after lowercasing.
            if (table.Rows[0][StringTable.Resolve(61082)].ToString() == StringTable.Resolve(17040) || table.Rows[0][StringTable.Resolve(61082)].ToString().ToLower() == StringTable.Resolve(18690) ||
                table.Rows[0][StringTable.Resolve(61097)].ToString() == StringTable.Resolve(17040) || table.Rows[0][StringTable.Resolve(61097)].ToString().ToLower() == StringTable.Resolve(18690))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true as soon as the query returns at least one row for the option. The row
        /// contents are not looked at.
        /// </summary>
        internal bool HasRecord(OptionKind option)
        {
            string query = StringTable.Resolve(63220);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(63624), option.ToString());
            DataTable table = SqliteDatabase2.ExecuteQuery(query, parameters);
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Issues one command per row found for ticketId. If nothing is found, nothing is written.
        /// </summary>
        internal void CopyRecords(int ticketId)
        {
            string query = StringTable.Resolve(63645);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(18322), ticketId.ToString());
            DataTable table = SqliteDatabase2.ExecuteQuery(query, parameters);
            foreach (DataRow dr in table.Rows)
            {

                string command = StringTable.Resolve(63881);
                // The dictionary is reused from the lookup, so it must be cleared. Otherwise
                // Dictionary.Add would throw on the repeated key in the second iteration.
                parameters.Clear();
                parameters.Add(StringTable.Resolve(63188), ticketId.ToString());
                parameters.Add(StringTable.Resolve(62646), dr[StringTable.Resolve(2175)].ToString());
                SqliteDatabase2.ExecuteCommand(command, parameters);
            }
        }


        /// <summary>
        /// Returns the query result unchanged, so callers read the columns themselves.
        /// </summary>
        internal DataTable LoadTable(string id)
        {
            string query = StringTable.Resolve(64075);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(2175), id);
            return SqliteDatabase2.ExecuteQuery(query, parameters);
        }


        internal void SetFlag(string id, string password, bool writable)
        {
            // The same pair of resolved values is what IsAllowed tests, with the 3018 value
            // standing for false.
            string flag = writable ? StringTable.Resolve(17040) : StringTable.Resolve(3018);
            string command = StringTable.Resolve(64327);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(64481), flag);
            parameters.Add(StringTable.Resolve(18319), password);
            parameters.Add(StringTable.Resolve(18322), id);
            SqliteDatabase2.ExecuteCommand(command, parameters);
        }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////

    class LocalizedFileResolver
    {
        #region Fields
        /// <summary>
        /// FilePath stays empty unless the constructor finds the sample file, or ResolvePath or
        /// MatchName sets it.
        /// </summary>
        internal string FilePath = "";
        /// <summary>
        /// StatusMessage stays empty when splitName is false or no AppState branch matches.
        /// </summary>
        internal string StatusMessage = "";
        internal string MiddleParts = "";
        internal string BaseName = "";
        #endregion
        internal LocalizedFileResolver(string filePath, string rallaFen, string folder, bool splitName = true)
        {
            // For example, "a_b_c_d" gives BaseName "a" and MiddleParts "b", separator, "c". The
            // last part "d" is dropped. With only "a_b" the loop never runs and MiddleParts stays
            // empty.
            string[] parts = Path.GetFileNameWithoutExtension(filePath).Replace(StringTable.Resolve(2101), "").Split('_');
            BaseName = parts[0];

            //weave each other back together again, but without '_'
            for (int i = 1; i < parts.Length - 1; i++)
            {
                MiddleParts = MiddleParts + parts[i];

                if (i < parts.Length - 2)
                {
                    MiddleParts = MiddleParts + StringTable.Resolve(2149);
                }
            }

            if (splitName == true)
            {
                // The branches are tried in order, so a temporary, viewer or hidden-page state
                // wins over editor rights. Only the first matching branch sets the message.
                if (AppState.IsTemporaryUser() || AppState.IsViewerUser() || AppState.IsCurrentPageHidden())
                {
                    StatusMessage = StringTable.Resolve(64532) + Path.GetFileName(rallaFen) + StringTable.Resolve(2152) + Path.GetFileName(folder) + StringTable.Resolve(64599) + Path.GetFileNameWithoutExtension(filePath) + StringTable.Resolve(2113);
                }
                else if (AppState.IsEditorUser() || AppState.CanOpenCurrentPage())
                {
                    StatusMessage = StringTable.Resolve(64612) + Path.GetFileName(rallaFen) + StringTable.Resolve(2152) + Path.GetFileName(folder) + StringTable.Resolve(64599) + Path.GetFileNameWithoutExtension(filePath) + StringTable.Resolve(2113);
                }
                else if (AppState.IsReadOnlyUser())
                {
                    // Read-only and offline states show the full path instead of a composed
                    // message.
                    StatusMessage = filePath;
                }
                else if (AppState.HasOfflineFile())
                {
                    StatusMessage = filePath;
                }
            }
            else
            {
                // Without splitting, both names become the whole uppercased file name minus the
                // rallafen suffix, overwriting the parts built above.
                MiddleParts = BaseName = Path.GetFileNameWithoutExtension(filePath).ToUpper();
                BaseName = RemoveRallaFenSuffix(BaseName, rallaFen);
                MiddleParts = RemoveRallaFenSuffix(MiddleParts, rallaFen);
            }

            // FilePath is replaced only when the file actually exists. It is looked up in the same
            // directory after one directory text is replaced by another, and named BaseName,
            // separator, rallaFen, extension.
            string samplePath = Path.Combine(Path.GetDirectoryName(filePath).Replace(StringTable.Resolve(64665), StringTable.Resolve(64676)), BaseName + StringTable.Resolve(2110) + rallaFen + StringTable.Resolve(2113));
            if (File.Exists(samplePath))
            {
                FilePath = samplePath;
            }
        }


        /// <summary>
        /// Handles both the given and the uppercased rallaFen, because the no-split path uppercases
        /// names. Once the name ends with the marker, Replace removes every occurrence of it, not
        /// only the trailing one.
        /// </summary>
        private string RemoveRallaFenSuffix(string name, string rallaFen)
        {
            if (name.EndsWith(StringTable.Resolve(2110) + rallaFen))
            {
                name = name.Replace(StringTable.Resolve(2110) + rallaFen, "");
            }
            if (name.EndsWith(StringTable.Resolve(2110) + rallaFen.ToUpper()))
            {
                name = name.Replace(StringTable.Resolve(2110) + rallaFen.ToUpper(), "");
            }
            return name;
        }


        /// <summary>
        /// Goes two directory levels up from path: the first call gives the folder of the file, the
        /// second gives its parent. Unlike the constructor, it does not check that the file exists.
        /// </summary>
        internal void ResolvePath(string path, string name, string rallaFen)
        {
            FilePath = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(path)), StringTable.Resolve(64486) + name + StringTable.Resolve(2110) + rallaFen + StringTable.Resolve(2113));
        }


        /// <summary>
        /// The comparison with BaseName is ordinal and case-sensitive. FilePath changes only on a
        /// match.
        /// </summary>
        internal bool MatchName(string candidatePath, string rallaFen)
        {
            string name = Path.GetFileNameWithoutExtension(candidatePath);
            name = RemoveRallaFenSuffix(name, rallaFen);

            if (BaseName == name)
            {
                FilePath = candidatePath;
                return true;
            }
            return false;
        }


        /// <summary>
        /// The whole file name, extension included, is lowercased before lookup. The locale folder
        /// is tried before the fallback folder, and an empty string means neither folder has the
        /// file.
        /// </summary>
        internal static string LocateFile(string prefix, string suffix)
        {
            string localeCode = LanguageOption.GetLocaleCode();
            string path = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), localeCode, (prefix + suffix + StringTable.Resolve(2113)).ToLower());
            if (File.Exists(path))
            {
                return path;
            }

            path = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), StringTable.Resolve(51214), (prefix + suffix + StringTable.Resolve(2113)).ToLower());
            if (File.Exists(path))
            {
                return path;
            }

            return "";
        }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
}
