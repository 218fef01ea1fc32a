/*
 * Maps one database row to a report text record and back, and offers static lookups against the
 * same columns. CanSave copies a DataRow into the fields, and GetColumnValues turns those fields
 * back into a column-keyed dictionary under the same resolved names. Clone copies the same set of
 * fields into a new instance. FindDataFile builds a file path under the startup folder from either
 * the configuration description or one of five stored file names, chosen by the current layout
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace App
{
    internal class PageRecord4 : ReportTextModel
    {
        /// <summary>
        /// Amount2, Total and IsActive are filled by CanSave and written back by GetColumnValues
        /// under the same column names.
        /// </summary>
        internal double Amount2;
        internal double Total;
        internal bool IsActive;

        internal string Description = "";
        internal string Title2 = "";
        /// <summary>
        /// FindDataFile chooses among FileName and its four alternates by layout state, so each one
        /// holds a file name relative to the same data folder.
        /// </summary>
        internal string FileName = "";
        internal string FileNameAlt1 = "";
        internal string FileNameAlt2 = "";
        internal string FileNameAlt3 = "";
        internal string FileNameAlt4 = "";

        public PageRecord4()
        {
            // Both constructors set Key2 to the same resolved string that QueryTable passes to
            // TableQuery.LoadTable, so the record and the table query refer to the same name.
            this.Key2 = StringTable.Resolve(65335);
        }

        internal PageRecord4(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            this.Key2 = StringTable.Resolve(65335);
        }

        /// <summary>
        /// Code reads and writes Notes directly, so setting one changes the other.
        /// </summary>
        internal string Code
        {
            get { return this.Notes; }
            set { this.Notes = value; }
        }

        /// <summary>
        /// Returns false only for a null row and true otherwise. Columns read without a Contains
        /// check must exist in the row's table, because the DataRow indexer throws for an unknown
        /// column name.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null) return false;

            this.Title = ToText(row[StringTable.Resolve(1230)]);
            this.Kind = ToText(row[StringTable.Resolve(1334)]);
            this.Notes = ToText(row[StringTable.Resolve(3490)]);
            this.Description = ToText(row[StringTable.Resolve(65240)]);
            this.Prefix = ToText(row[StringTable.Resolve(35371)]);
            this.Suffix = ToText(row[StringTable.Resolve(3463)]);
            this.Title2 = ToText(row[StringTable.Resolve(113977)]);
            this.AppendFirstSection = IsTrueValue(row[StringTable.Resolve(65259)]);
            this.AppendSecondSection = IsTrueValue(row[StringTable.Resolve(65274)]);
            this.PrintMode = IsTrueValue(row[StringTable.Resolve(65289)]);
            this.AppendFooter = IsTrueValue(row[StringTable.Resolve(65298)]);
            this.Amount2 = ToDouble(row[StringTable.Resolve(3885)]);
            this.Total = ToDouble(row[StringTable.Resolve(65315)]);
            this.IsActive = IsTrueValue(row[StringTable.Resolve(65322)]);
            this.FileNameAlt2 = ToText(row[StringTable.Resolve(117790)]);
            this.FileNameAlt3 = ToText(row[StringTable.Resolve(117811)]);
            if (row.Table.Columns.Contains(StringTable.Resolve(117836)))
            {
                this.FileNameAlt4 = ToText(row[StringTable.Resolve(117836)]);
            }
            // When the Amount column exists its value is read. When it is missing and DataAccess
            // is set, a non-query command runs instead, and Amount keeps whatever value it already
            // had.
            if (row.Table.Columns.Contains(StringTable.Resolve(117931)))
            {
                this.Amount = ToDouble(row[StringTable.Resolve(117931)]);
            }
            else if (DataAccess != null)
            {
                DataAccess.ExecuteNonQuery2(StringTable.Resolve(141150), null);
            }
            if (row.Table.Columns.Contains(StringTable.Resolve(2094)))
            {
                this.FileName = ToText(row[StringTable.Resolve(2094)]);
            }
            if (row.Table.Columns.Contains(StringTable.Resolve(114232)))
            {
                this.FileNameAlt1 = ToText(row[StringTable.Resolve(114232)]);
            }
            this.Id2 = ToInt(row[StringTable.Resolve(2175)]);
            if (row.Table.Columns.Contains(StringTable.Resolve(121696)))
            {
                this.Label = ToText(row[StringTable.Resolve(121696)]);
            }
            return true;
        }

        /// <summary>
        /// The copy is built with the parameterless constructor, not the one that takes a
        /// DataAccessBase. Key2 therefore comes from that constructor and is not copied.
        /// </summary>
        internal PageRecord4 Clone()
        {
            return new PageRecord4()
            {
                Title = this.Title,
                Kind = this.Kind,
                Notes = this.Notes,
                Description = this.Description,
                Prefix = this.Prefix,
                Suffix = this.Suffix,
                Title2 = this.Title2,
                AppendFirstSection = this.AppendFirstSection,
                AppendSecondSection = this.AppendSecondSection,
                PrintMode = this.PrintMode,
                AppendFooter = this.AppendFooter,
                Amount2 = this.Amount2,
                Total = this.Total,
                IsActive = this.IsActive,
                FileName = this.FileName,
                FileNameAlt1 = this.FileNameAlt1,
                Id2 = this.Id2,
                FileNameAlt2 = this.FileNameAlt2,
                FileNameAlt3 = this.FileNameAlt3,
                FileNameAlt4 = this.FileNameAlt4,
                Amount = this.Amount,
                Label = this.Label
            };
        }

        /// <summary>
        /// FileNameAlt3 is among the keys here, as CanSave reads it, so its value is
        /// written back through this dictionary.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
                { StringTable.Resolve(1230), this.Title },
                { StringTable.Resolve(1334), this.Kind },
                { StringTable.Resolve(3490), this.Notes },
                { StringTable.Resolve(65240), this.Description },
                { StringTable.Resolve(35371), this.Prefix },
                { StringTable.Resolve(3463), this.Suffix },
                { StringTable.Resolve(113977), this.Title2 },
                { StringTable.Resolve(65259), this.AppendFirstSection },
                { StringTable.Resolve(65274), this.AppendSecondSection },
                { StringTable.Resolve(65289), this.PrintMode },
                { StringTable.Resolve(65298), this.AppendFooter },
                { StringTable.Resolve(3885), this.Amount2 },
                { StringTable.Resolve(65315), this.Total },
                { StringTable.Resolve(65322), this.IsActive },
                { StringTable.Resolve(2094), this.FileName },
                { StringTable.Resolve(114232), this.FileNameAlt1 },
                { StringTable.Resolve(117790), this.FileNameAlt2 },
                { StringTable.Resolve(117811), this.FileNameAlt3 },
                { StringTable.Resolve(117836), this.FileNameAlt4 },
                { StringTable.Resolve(2175), this.Id2 },
                { StringTable.Resolve(121696), this.Label },
                { StringTable.Resolve(117931), this.Amount }
            };
        }

        internal static DataTable QueryTable(string title)
        {
            // Each apostrophe is doubled before the title is placed between the two resolved
            // fragments, so O'Neil becomes O''Neil. A null title stays null, and string
            // concatenation then adds nothing between the fragments.
            string safeTitle = title == null ? null : title.Replace("'", "''");
            return TableQuery.LoadTable(string.Concat(StringTable.Resolve(141261) + safeTitle + StringTable.Resolve(42383), StringTable.Resolve(141342)), StringTable.Resolve(65335), null);
        }

        /// <summary>
        /// The three arguments are passed as parameters keyed by the same column names CanSave
        /// reads for Notes, Kind and Title.
        /// </summary>
        internal static string LookupValue(string title, string kind, string notes, bool returnTitle2)
        {
            string query = StringTable.Resolve(141776);
            Dictionary<string, string> Param = new Dictionary<string, string>();
            Param.Add(StringTable.Resolve(3490), notes);
            Param.Add(StringTable.Resolve(1334), kind);
            Param.Add(StringTable.Resolve(1230), title);

            DataTable result = DatabaseHelper.ExecuteQueryWithParameters(query, Param);
            // Only the first returned row is used. returnTitle2 selects the Title2 column,
            // otherwise the Suffix column. An empty result gives an empty string.
            if (result.Rows.Count > 0)
            {
                if (returnTitle2)
                {
                    return result.Rows[0][StringTable.Resolve(113977)].ToString();
                }
                return result.Rows[0][StringTable.Resolve(3463)].ToString();
            }
            return "";
        }

        internal static bool HasMatchingRecord(string title, string kind, string notes)
        {
            string query = StringTable.Resolve(142114);
            Dictionary<string, string> Param = new Dictionary<string, string>();
            Param.Add(StringTable.Resolve(114362), title);
            Param.Add(StringTable.Resolve(133257), kind);
            Param.Add(StringTable.Resolve(47874), notes);

            DataTable result = DatabaseHelper.ExecuteQueryWithParameters(query, Param);
            // The first row's IsActive column counts as set when its text equals the first
            // resolved string exactly, or when its lowercased text equals the second. Any other
            // value, or no rows at all, gives false.
            if (result.Rows.Count > 0 &&
                (result.Rows[0][StringTable.Resolve(65322)].ToString() == StringTable.Resolve(17040) ||
                result.Rows[0][StringTable.Resolve(65322)].ToString().ToLower() == StringTable.Resolve(18690)))
            {
                return true;
            }
            return false;
        }

        internal string FormatTitle()
        {
            // Despite its name, this normalizes Suffix through DateHelper, not Title.
            return DateHelper.NormalizeDateString(this.Suffix);
        }

        internal bool IsEnabledFlag()
        {
            // Kind is uppercased before the group-code check, so a lowercase code matches the same
            // way as an uppercase one.
            return CodeTables.IsAnyGroupCode(this.Kind.ToUpper());
        }

        internal string FindDataFile()
        {
            ConfigurationRecord config = new ConfigurationRecord(DataAccess);
            // The configuration description for this record is tried first, and an existing file
            // there is returned at once.
            string path = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), config.FindDescription(this));
            if (File.Exists(path))
            {
                return path;
            }
            // The fallback runs only when at least one of the five file names is non-empty.
            if (!string.IsNullOrEmpty(this.FileName) || !string.IsNullOrEmpty(this.FileNameAlt1) ||
                !string.IsNullOrEmpty(this.FileNameAlt3) || !string.IsNullOrEmpty(this.FileNameAlt4) ||
                !string.IsNullOrEmpty(this.FileNameAlt2))
            {
                string candidate = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), this.FileName);
                // These checks run in sequence and each later match overwrites the candidate. The
                // last layout check that holds decides the file: if the user is an editor and
                // IsLayoutVariantB is also true, FileNameAlt4 is used.
                if (AppState.IsEditorUser() || AppState.IsCompactLayout())
                {
                    candidate = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), this.FileNameAlt1);
                }
                if (AppState.IsLayoutVariantA())
                {
                    candidate = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), this.FileNameAlt2);
                }
                if (AppState.IsStandardPage())
                {
                    candidate = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), this.FileNameAlt3);
                }
                if (AppState.IsLayoutVariantB())
                {
                    candidate = Path.Combine(Application.StartupPath, StringTable.Resolve(64506), StringTable.Resolve(64517), this.FileNameAlt4);
                }
                // If the chosen name is empty, Path.Combine yields the folder itself. File.Exists
                // returns false for a folder, so the method falls through to the empty result.
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return "";
        }

        internal static List<string> GetSortedNames(DataAccessBase dataAccess)
        {
            List<string> names = new List<string>();
            // Each Notes value is uppercased as it is collected, and duplicates are kept.
            foreach (DataRow row in dataAccess.Query(StringTable.Resolve(142252), null).Rows)
            {
                names.Add(row[StringTable.Resolve(3490)].ToString().ToUpper());
            }
            if (AppState.CurrentPageExists())
            {
                // The code rules are applied only when a current page exists, and sorting happens
                // afterwards, so the result is sorted either way.
                names = PriceRules.ApplyCodeRules(names);
            }
            names.Sort();
            return names;
        }
    }
}
