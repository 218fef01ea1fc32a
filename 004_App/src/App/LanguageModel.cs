/*
 * Holds a two-field record read from and written to SQLite, and fills and reads combo boxes whose
 * items are GroupLanguage entries. GetLanguages builds a query from a resolved prefix, the
 * lowercased activation code and optional filter clauses. It returns a list that starts with a
 * fixed entry, followed by one entry per returned row. GetSelectedDatabase and SelectDatabase read
 * and set a combo box selection by an item's database value, and GetSelectedDatabase maps the
 * fixed entry back to an empty string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using RallaFen.DAO.MVC;
using RallaFen.Model.Auto.FormulaM;

namespace App
{
    internal class LanguageModel : SqliteBaseModel
    {
        internal string DatabaseName = "";
        internal string DisplayName = "";

        public LanguageModel()
        {
            Key2 = StringTable.Resolve(113196);
        }
        internal LanguageModel(DataAccessBase dataAccess) : base(dataAccess)
        {
            Key2 = StringTable.Resolve(113196);
        }

        internal override bool CanSave(DataRow row)
        {
            // A null row returns false and leaves both names as they were.
            if (row == null) { return false; }
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            DatabaseName = ToText(row[StringTable.Resolve(128598)]);
            DisplayName = ToText(row[StringTable.Resolve(128607)]);
            return true;
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object> { { StringTable.Resolve(2175), Id2 }, { StringTable.Resolve(128598), DatabaseName }, { StringTable.Resolve(128607), DisplayName } };
        }

        /// <summary>
        /// Runs a fixed resolved query with no parameters.
        /// </summary>
        internal static List<LanguageModel> LoadAll(DataAccessBase dataAccess)
        {
            return SqliteBaseModel.FetchList<LanguageModel>(dataAccess, StringTable.Resolve(128626), null);
        }

        internal static string GetSelectedDatabase(ComboBox comboBox)
        {
            // With no selection the index is -1, so "" is returned before any cast; the cast
            // assumes every item is a GroupLanguage.
            if (comboBox.SelectedIndex < 0)
            {
                return "";
            }
            string str = ((GroupLanguage)comboBox.SelectedItem).database;

            // The entry GetLanguages puts first carries the resolved value 2122, so selecting it
            // also yields "".
            if (str.Trim() == "" || str.Trim() == StringTable.Resolve(2122))
            {
                return "";
            }
            else
            {
                return str;
            }
        }

        internal static void SelectDatabase(string databaseName, ref ComboBox comboBox)
        {
            int i = 0;
            // Picks the first item whose database matches exactly, case included; with no match
            // the selection is left unchanged.
            foreach (GroupLanguage gl in comboBox.Items)
            {
                if (gl.database == databaseName)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
                i++;
            }
        }

        internal static List<GroupLanguage> GetLanguages(DataAccessBase dataAccess, string type, string country, string colorName, string version)
        {
            // Only type is trimmed; country, colorName and version are compared exactly as given.
            type = type.Trim();
            List<GroupLanguage> result = new List<GroupLanguage>();
            Dictionary<string, string> param = new Dictionary<string, string>();
            string sql = StringTable.Resolve(128671) + LicenseManager.ActivationCode.ToLower() + StringTable.Resolve(128716);

            if (type != "")
            {
                sql += StringTable.Resolve(129122);
                // type, colorName and version go in as named parameters. The country text is
                // instead written into the SQL with each single quote doubled, so a value like a'b
                // stays one string literal.
                param.Add(StringTable.Resolve(1249), type);
            }
            if (country != "")
            {
                // A filter equal to the resolved value 2122 adds no clause, the same as an empty
                // one.
                if (country != StringTable.Resolve(2122))
                {
                    string countryText = country.Replace("'", "''");
                    sql = sql + StringTable.Resolve(129159) + countryText + StringTable.Resolve(129307) + countryText + StringTable.Resolve(38755);
                }
                
            }
            if (colorName != "")
            {
                if (colorName != StringTable.Resolve(2122))
                {
                    sql += StringTable.Resolve(129338);
                    param.Add(StringTable.Resolve(16987), colorName);
                }
            }
            if (version != "")
            {
                if (version != StringTable.Resolve(2122))
                {
                    sql += StringTable.Resolve(129492);
                    param.Add(StringTable.Resolve(51326), version);
                }
            }

            sql += StringTable.Resolve(129525);

            DataTable dt = dataAccess.Query(sql, param);

            // This fixed entry is always first, so the list is never empty even when the query
            // returns no rows.
            GroupLanguage gl = new GroupLanguage();
            gl.database = StringTable.Resolve(2122);
            gl.display = StringTable.Resolve(2122);
            result.Add(gl);

            foreach (DataRow row in dt.Rows)
            {
                GroupLanguage data = new GroupLanguage();
                // ToString turns a DBNull cell into "".
                data.database = row[StringTable.Resolve(128607)].ToString();
                data.display = row[StringTable.Resolve(129679)].ToString();

                result.Add(data);
            }

            return result;
        }
    }
}
