using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RallaFen.DAO.MVC;

namespace App
{
    /// <summary>
    /// The period record model.
    /// </summary>
    internal class PeriodRecord : SqliteBaseModel
    {
        /// <summary>
        /// The number.
        /// </summary>
        internal int Number = -1;

        /// <summary>
        /// The range start.
        /// </summary>
        internal int RangeStart = -1;

        /// <summary>
        /// The range end.
        /// </summary>
        internal int RangeEnd = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodRecord"/> class.
        /// </summary>
        public PeriodRecord()
            : base()
        {
            //Atslega sql.
            this.Key2 = StringTable.Resolve(117013);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodRecord"/> class.
        /// </summary>
        /// <param name="dataAccess">
        /// The data access.
        /// </param>
        internal PeriodRecord(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            //Atslega sql.
            this.Key2 = StringTable.Resolve(117013);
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
            // A null row returns false and leaves the fields unchanged.
            if (min_TableRow == null)
            {
                return false;
            }

            this.Id2 = ToInt(min_TableRow[StringTable.Resolve(2175)]);
            this.Number = ToInt(min_TableRow[StringTable.Resolve(17376)]);
            this.RangeStart = ToInt(min_TableRow[StringTable.Resolve(130206)]);
            this.RangeEnd = ToInt(min_TableRow[StringTable.Resolve(130227)]);

            //If all OK.
            return true;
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
               {StringTable.Resolve(130206), this.RangeStart},
               {StringTable.Resolve(130227), this.RangeEnd}
            };
        }

        /// <summary>
        /// The get string from combobox selected index.
        /// </summary>
        /// <param name="comboBox">
        /// The combo box.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string GetComboValue(ComboBox comboBox)
        {
            //Ja pozîcija ir atrasta.
            if (comboBox.SelectedIndex > -1)
            {
                string n_Teksts = comboBox.SelectedItem.ToString();

                // The placeholder entry that BuildYearOptions puts first reads back as an empty
                // string, the same as no selection.
                if ((n_Teksts == StringTable.Resolve(2122)) || (n_Teksts == ""))
                {
                    return "";
                }
                //Cits gadîjums.
                else
                {
                    return n_Teksts;
                }
            }
            //Cits gadîjums.
            else
            {
                //Ja ir teksts.
                if (comboBox.Text != "")
                {
                    // With nothing selected, typed text is returned trimmed; selected items are
                    // returned as they are.
                    return comboBox.Text.Trim();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The fill year combobox.
        /// </summary>
        /// <param name="dataAccess">
        /// The data access.
        /// </param>
        /// <param name="postalCode">
        /// The postal code.
        /// </param>
        /// <param name="year">
        /// The year.
        /// </param>
        /// <param name="fullName">
        /// The full name.
        /// </param>
        /// <param name="keyword">
        /// The keyword.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        internal static List<string> BuildYearOptions(DataAccessBase dataAccess, string postalCode, string year, string fullName, string keyword)
        {
            //TRIMS.
            postalCode = postalCode.Trim();

            //Output1.
            List<string> lso_Output = new List<string>();

            //Ja ir norâdîti parametri.
            if ((postalCode != "") || (year != "") || (fullName != "") || (keyword != ""))
            {
                //Atslega sql.
                string ln_AtslegaSQL = StringTable.Resolve(131897);

                // A full name switches the selected columns and, further down, the closing clause,
                // so these two branches must stay paired.
                if (fullName != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(131912);
                    ln_AtslegaSQL += StringTable.Resolve(131963);
                }
                else
                {
                    ln_AtslegaSQL += StringTable.Resolve(132076);
                    ln_AtslegaSQL += StringTable.Resolve(132131);
                }
                ln_AtslegaSQL += StringTable.Resolve(132206);

                //Parametri datu atlasei.
                Dictionary<string, string> ln_Param = new Dictionary<string, string>();

                if (postalCode != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(129122);
                    ln_Param.Add(StringTable.Resolve(1249), postalCode);
                }

                if (year != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(130682);
                    // The postal code filter is added a second time here when a year is given,
                    // unless the postal code is the placeholder; the parameter is added only if it
                    // is not there already.
                    if (postalCode != "")
                    {
                        if (postalCode != StringTable.Resolve(2122))
                        {
                            ln_AtslegaSQL += StringTable.Resolve(129122);

                            if (ln_Param.ContainsKey(StringTable.Resolve(1249)) == false)
                            {
                                ln_Param.Add(StringTable.Resolve(1249), postalCode);
                            }
                        }
                    }
                    ln_AtslegaSQL += StringTable.Resolve(130956);

                    // The year is bound twice: once as it is and once with a suffix appended, for
                    // the two conditions in the year clause.
                    ln_Param.Add(StringTable.Resolve(2965), year);
                    ln_Param.Add(StringTable.Resolve(130963), year + StringTable.Resolve(130976));
                }

                if (fullName != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(132271);
                    ln_Param.Add(StringTable.Resolve(16987), fullName);
                }

                if (keyword != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(129492);
                    ln_Param.Add(StringTable.Resolve(51326), keyword);
                }

                // This closing clause matches the column choice made at the start of the query.
                if (fullName != "")
                {
                    ln_AtslegaSQL += StringTable.Resolve(132366);
                }
                else
                {
                    ln_AtslegaSQL += StringTable.Resolve(132433);
                }

                DataTable ln_HeaderData = dataAccess.Query(ln_AtslegaSQL, ln_Param);

                //Output2.
                List<int> lsin_gadi = new List<int>();

                // Values that are empty or fail to parse become 0, and a row is skipped if either
                // bound is 0.
                foreach (DataRow ln_Row in ln_HeaderData.Rows)
                {
                    int ln_RangeStart = NumberUtils2.ParseIntOrDefault(ln_Row[StringTable.Resolve(130206)].ToString(), 0);
                    int ln_RangeEnd = NumberUtils2.ParseIntOrDefault(ln_Row[StringTable.Resolve(130227)].ToString(), 0);

                    //Ja ir robeþas.
                    if ((ln_RangeStart != 0) && (ln_RangeEnd != 0))
                    {
                        // Every year in the range is added, both ends included, and years shared
                        // by several rows appear only once; for 1990 to 1992 this adds 1990, 1991
                        // and 1992. A start after the end adds nothing.
                        for (int n_i = ln_RangeStart; n_i <= ln_RangeEnd; n_i++)
                        {
                            if (lsin_gadi.Contains(n_i) == false)
                            {
                                //Pievieno.
                                lsin_gadi.Add(n_i);
                            }
                        }
                    }
                }

                // Years are listed newest first, matching the fixed list in the else branch.
                lsin_gadi = lsin_gadi.OrderByDescending(delegate(int min_gads) { return min_gads; }).ToList();

                lso_Output = lsin_gadi.ConvertAll<string>(delegate(int min_gads) { return min_gads.ToString(); });
            }
            else
            {
                //NO 2024 uz 1922
                for (int n_i = 2024; n_i >= 1922; n_i--)
                {
                    // With no filters the list is the fixed span 2024 down to 1922, 103 entries.
                    lso_Output.Add(n_i.ToString());
                }
            }

            //Pievieno elementu sâkumâ.
            lso_Output.Insert(0, StringTable.Resolve(2122));

            //Return output.
            return lso_Output;
        }

        /// <summary>
        /// The choose selected index in from string search array.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="comboBox">
        /// The combo box.
        /// </param>
        internal static void SelectComboItem(string value, ref ComboBox comboBox)
        {
            // The index is counted by hand because the items are compared through ToString.
            int ln_n_i = 0;

            foreach (object ln_Item in comboBox.Items)
            {
                if (ln_Item.ToString() == value)
                {
                    //Iestada pozîciju.
                    comboBox.SelectedIndex = ln_n_i;
                    // Stops at the first match; if no item matches, the selection is left as it
                    // was.
                    return;
                }
                ln_n_i++;
            }
        }

        /// <summary>
        /// Formats the range as text.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal string FormatRange()
        {
            // Both bounds must be positive; otherwise the result is an empty string, for example
            // while the fields still hold their initial -1.
            if ((this.RangeStart > 0))
            {
                if ((this.RangeEnd > 0))
                {
                    return this.RangeStart.ToString() + StringTable.Resolve(3483) + this.RangeEnd.ToString();
                }
            }

            //Cits gadîjums.
            return "";
        }
    }
}
