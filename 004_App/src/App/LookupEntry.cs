using System;
using System.Collections.Generic;
using System.Data;
using RallaFen.DAO.MVC;

namespace App
{
    /// <summary>
    /// The lookup entry model.
    /// </summary>
    internal class LookupEntry : SqliteBaseModel
    {
        /// <summary>
        /// The number.
        /// </summary>
        internal int Number = -1;

        /// <summary>
        /// The value.
        /// </summary>
        internal string Value = "";

        /// <summary>
        /// The name.
        /// </summary>
        internal string Name = "";

        /// <summary>
        /// The code.
        /// </summary>
        internal string Code = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupEntry"/> class.
        /// </summary>
        public LookupEntry()
            : base()
        {
            //Atslega sql.
            this.Key2 = StringTable.Resolve(4051);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupEntry"/> class.
        /// </summary>
        /// <param name="dataAccess">
        /// The data access.
        /// </param>
        internal LookupEntry(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            //Atslega sql.
            this.Key2 = StringTable.Resolve(4051);
        }

        /// <summary>
        /// Reads the values of a table row.
        /// </summary>
        /// <param name="min_TableRow">
        /// The min_ table row.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal override bool CanSave(DataRow min_TableRow)
        {
            // A null row reads nothing and returns false, leaving the fields unchanged.
            if (min_TableRow == null)
            {
                return false;
            }

            this.Id2 = ToInt(min_TableRow[StringTable.Resolve(2175)]);
            this.Number = ToInt(min_TableRow[StringTable.Resolve(17376)]);
            this.Value = ToText(min_TableRow[StringTable.Resolve(131670)]);
            this.Name = ToText(min_TableRow[StringTable.Resolve(1258)]);
            this.Code = ToText(min_TableRow[StringTable.Resolve(3490)]);

            //If all OK.
            return true;
        }

        /// <summary>
        /// The clone.
        /// </summary>
        /// <returns>
        /// The <see cref="LookupEntry"/>.
        /// </returns>
        internal LookupEntry Clone()
        {
            // Copies only the stored fields; the clone is built with the parameterless
            // constructor, so it gets no data access object.
            return new LookupEntry()
            {
                Id2 = this.Id2,
                Number = this.Number,
                Value = this.Value,
                Name = this.Name,
                Code = this.Code
            };
        }

        /// <summary>
        /// Gets the column values for saving.
        /// </summary>
        /// <returns>
        /// The <see cref="Dictionary"/>.
        /// </returns>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
               {StringTable.Resolve(2175), this.Id2},
               {StringTable.Resolve(17376), this.Number},
               {StringTable.Resolve(131670), this.Value},
               {StringTable.Resolve(1258), this.Name},
               {StringTable.Resolve(3490), this.Code}
            };
        }

        /// <summary>
        /// Finds the translated value for a page and code.
        /// </summary>
        /// <param name="dataAccess">
        /// The data access.
        /// </param>
        /// <param name="page">
        /// The page.
        /// </param>
        /// <param name="code">
        /// The code.
        /// </param>
        /// <param name="visibility">
        /// The visibility.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string FindValue(DataAccessBase dataAccess, PageRecord5 page, string code, string visibility)
        {
            // Only special or legacy visibility codes have lookup entries; any other code returns
            // null without touching the database.
            if ((CodeTables.IsSpecialCode(visibility) == false) && (CodeTables.IsLegacyCode(visibility) == false))
            {
                return null;
            }

            // The caller's page supplies the default name and page id, used unless a group page is
            // found below.
            string ln_Name = page.Code;
            int ln_Number = page.PageId;

            // When the lookup table does not exist the method returns null rather than failing on
            // a missing table.
            if (dataAccess.TableExists(new LookupEntry().Key2) == true)
            {
                if (CodeTables.IsAnyGroupCode(visibility) == true)
                {
                    // Group codes are normalised before matching, so the page search uses the
                    // normalised form of the code.
                    visibility = CodeTables.NormalizeCode(visibility);

                    PageRecord5 ln_Page = new PageRecord5(dataAccess);
                    // If no page matches this path and visibility, the original page's name and id
                    // stay in use.
                    if (ln_Page.LoadWhere(new string[2] { StringTable.Resolve(1230), StringTable.Resolve(1334) }, new string[2] { page.Path, visibility }) == true)
                    {
                        ln_Name = ln_Page.Code;
                        ln_Number = ln_Page.PageId;
                    }
                }

                Dictionary<string, string> ln_Param = new Dictionary<string, string>();
                ln_Param.Add(StringTable.Resolve(1258), ln_Name);

                //Atslega sql.
                string ln_AtslegaSQL = StringTable.Resolve(131685) + code.ToUpper().Replace("'", "''") + StringTable.Resolve(38050);

                // The code is upper-cased and each single quote doubled so it can sit inside a
                // quoted SQL literal; the name goes in as a parameter.
                List<LookupEntry> ln_List = SqliteBaseModel.FetchList<LookupEntry>(dataAccess, ln_AtslegaSQL, ln_Param);

                // Second attempt: when the code and name query finds nothing, all entries for the
                // page number are fetched instead.
                if ((ln_List == null) || (ln_List.Count <= 0))
                {
                    //Atslega sql.
                    ln_AtslegaSQL = StringTable.Resolve(131808) + ln_Number.ToString();
                    ln_List = SqliteBaseModel.FetchList<LookupEntry>(dataAccess, ln_AtslegaSQL, null);
                }

                if (ln_List != null)
                {
                    if (ln_List.Count > 0)
                    {
                        // An entry with an empty code acts as the default for the page and is used
                        // only when no entry has the exact code.
                        LookupEntry ln_Default = ln_List.Find(delegate(LookupEntry min_Entry) { return min_Entry.Code == ""; });
                        // This comparison is case-sensitive against the caller's code as given,
                        // even though the query above used the upper-cased code.
                        LookupEntry ln_Exact = ln_List.Find(delegate(LookupEntry min_Entry) { return min_Entry.Code == code; });

                        if (ln_Exact != null)
                        {
                            return Localizer.LookupTranslation(ln_Exact.Value, false);
                        }
                        else if (ln_Default != null)
                        {
                            return Localizer.LookupTranslation(ln_Default.Value, false);
                        }
                    }
                }
            }

            // Null means no value was found; callers must handle it.
            return null;
        }
    }
}
