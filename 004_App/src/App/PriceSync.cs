/*
 * Imports recipe barcodes into ExportFlags from two sources and reports on the stored residue of
 * those records. ImportPrices reads every row of Temp_DataTable_Alg, then the BarFindRecipe rows
 * with Smart = 0. For each barcode that the FindRaw query does not return, it inserts an
 * OrderRecord stamped with the Id2 of the primary or the secondary profile. BuildPriceReport walks
 * a caller-supplied table and asks OKColGOT, per barcode, whether the residue is below its
 * threshold, then joins the hits into one message. Both entry points do nothing useful unless
 * settings load or exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RallaFen.Reports;

namespace App
{
    /// <summary>
    /// Берет одобренные сканированием рецепты из таблицы Temp_DataTable_Alg
    /// и те, у которых в списке сканирования не отметка о колорации - OK без колорации.
    /// Ищет рецепты с такой же формулой в БД и берет из них по одному.
    /// Они записываются в таблицу товаров к выдаче PrGot.
    /// </summary>
    class PriceSync
    {
        /// <summary>
        /// Each region depends only on its own profile, so a missing primary profile skips the
        /// first pass while the second still runs.
        /// </summary>
        internal static void ImportPrices()
        {
            if (SettingsLoader.TryLoadSettings())
            {
                #region Из таблицы Temp_DataTable_Alg

                // The Id2 of this profile becomes Version on every record inserted by the first
                // pass.
                PageRecord3 prt = DefaultProfiles.FindPrimaryProfile();

                if (prt != null)
                {
                    DataTable dt = Program.PrimaryFlags.Query("SELECT * FROM Temp_DataTable_Alg", null);
                    // A null result means nothing is imported from this table, and no error is
                    // raised.
                    if (dt != null)
                        foreach (DataRow r in dt.Rows)
                        {
                            // The barcode column name comes from AppState.DefaultPage, so which
                            // column is read depends on that value.
                            string barRecipe = r[AppState.DefaultPage].ToString();
                            string formula = r["FormulaRaw"].ToString();
                            Dictionary<string, string> par = new Dictionary<string, string>() { { "Barcode", barRecipe } };

                            // A record is inserted only when FindRaw returns zero rows for the
                            // barcode alone, so the formula plays no part in deciding whether a
                            // record is new.
                            if (Program.ExportFlags.Query("FindRaw", par).Rows.Count == 0)
                            {
                                // Owner and Notes are both set to "3018" here, and OKColGOT later
                                // parses them as its numeric thresholds.
                                int iFindFml =
                                new OrderRecord(Program.ExportFlags)
                                {
                                    Summary = barRecipe,
                                    Title = formula,
                                    Rank = 1,
                                    Version = prt.Id2,
                                    Owner = "3018",
                                    Notes = "3018",
                                    Weight = 1,
                                    Priority = 0
                                }.Insert();
                            }
                            else
                            {
                                par.Add("Formula", formula);
                                DataTable dtfindfml = Program.ExportFlags.Query("FindRaw", par);
                            }
                        }
                }

                #endregion

                #region Рецепты одобренные сканированием, но без колорации

                // The second pass repeats the first one's logic, but takes the secondary profile's
                // Id2 as Version.
                PageRecord3 pt = DefaultProfiles.FindSecondaryProfile();

                if (pt != null)
                {
                    // The table name is "BarFindRecipe" plus a resolved string plus the language
                    // prefix, so the table read depends on the current language.
                    string UIDMiss = StringTable.Resolve(5083) + LanguageOption.GetLanguagePrefix(true);
                    // Rows whose Smart value is not 0 are never read.
                    IEnumerator ie = SqliteDatabase3.Query("SELECT * FROM BarFindRecipe" + UIDMiss + " WHERE Smart = 0").Rows.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        DataRow r = (DataRow)ie.Current;
                        string CodeRecipeRaw = r["CodeRecipeRaw"].ToString();
                        string Formula = r["Formula"].ToString();

                        Dictionary<string, string> par = new Dictionary<string, string>() { { "Barcode", CodeRecipeRaw } };
                        // If the first pass already created a record that FindRaw returns for this
                        // barcode, the row is skipped.
                        if (Program.ExportFlags.Query("FindRaw", par).Rows.Count == 0)
                        {
                            int iFindFml =
                                new OrderRecord(Program.ExportFlags)//Добавление строк в ТАБЛИЦУ
                                {
                                    Summary = CodeRecipeRaw,
                                    Title = Formula,
                                    Rank = 1,
                                    Version = pt.Id2,
                                    Owner = "3018",
                                    Notes = "3018",
                                    Weight = 1,
                                    Priority = 0
                                }.Insert(); //Счетчик, который определяет было ли выполнено добавление строки в таблицу
                        }
                        else
                        {
                            par.Add("Formula", Formula);
                            DataTable dtfindfml = Program.ExportFlags.Query("FindRaw", par);
                        }
                    }
                }

                #endregion
            }
        }


        /// <summary>
        /// Returns true with the residue in q when the group record's Label minus qq/1000 is below
        /// the numeric Owner value. For example, Owner 3018, Label 3100 and qq 100000 give 3100 −
        /// 100 = 3000 &lt; 3018, so the result is true with q = 3100. With qq 50000 the difference
        /// is 3050, so the result is false.
        /// </summary>
        private static bool OKColGOT(string barcode, double qq, out double q)
        {
            // Setting q first means every false return, and the negative-qq true return, report 0.
            q = 0;

            if (SettingsLoader.SettingsFileExists())
            {
                #region Рецепты

                OrderRecord PaGOT = new OrderRecord(Program.ExportFlags);

                // If no record matches the barcode, the method falls through to false.
                if (PaGOT.LoadWhere("Barcode", barcode))
                {
                    #region Из чего получаем ПАРТИЮ

                    GroupRecord PaPrint =
                            new GroupRecord(Program.ExportFlags);

                    // The group record is linked through UniqueRecipeID, which must equal the
                    // recipe record's Id2.
                    if (PaPrint.LoadWhere("UniqueRecipeID", PaGOT.Id2.ToString()))
                    {
                        #region Остаток - оператив анализ

                        double chek1 = 0;
                        double chek2 = 0;
                        bool is1 = Double.TryParse(PaGOT.Owner, out chek1);
                        bool is2 = Double.TryParse(PaGOT.Notes, out chek2);
                        // A failed TryParse leaves 0, so Owner and Notes values that are both zero
                        // or both unparsable disable the check.
                        if ((chek1 == 0) && (chek2 == 0))
                        {
                            return false;
                        }


                        double residue = 0;
                        // A Label that does not parse as a number also ends in false.
                        if (Double.TryParse(PaPrint.Label, out residue))
                        {
                            if ((residue - (qq / 1000)) < chek1)
                            {
                                q = residue;
                                return true;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        //Нет закрытой партии
                        if (qq < 0)
                            return true;
                    }

                    #endregion
                }

                #endregion
            }


            return false;
        }

        /// <summary>
        /// Prepare is called before any lookup. Each hit appends the barcode, resolved text and the
        /// residue. The translated header is added only when at least one row matched, so an empty
        /// string means there is nothing to report.
        /// </summary>
        internal static string BuildPriceReport(DataTable dt)
        {
            Program.ExportFlags.Prepare();

            string endLine = "";
            bool prOk = SettingsLoader.SettingsFileExists();
            if (prOk)
            {
                List<Raws> listRaw = new List<Raws>();


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];

                    // Trailing padding is trimmed so the barcode matches the stored value.
                    string barr = dr[AppState.DefaultPage].ToString().TrimEnd();

                    // Weight and ForAmount must parse as numbers, because Double.Parse throws
                    // otherwise. Their ratio is converted for the licensed edition before it is
                    // passed on as qq.
                    double qq = VolumeUnit.ConvertValue(
                        (Double.Parse(dr["Weight"].ToString()) / Double.Parse(dr["ForAmount"].ToString())), LicenseManager.Edition);

                    double val = 0;
                    if (OKColGOT(barr, qq, out val))
                    {
                        endLine += barr + StringTable.Resolve(101915) +
                            Localizer.TranslateWithFallback(StringTable.Resolve(227487), false) +
                            StringTable.Resolve(2900) + val.ToString() + StringTable.Resolve(227524);
                    }
                }
                // The header is prepended only when at least one line was produced.
                if (endLine != "")
                {
                    endLine = Localizer.TranslateWithFallback(StringTable.Resolve(227533), false) +
                        StringTable.Resolve(10539) +
                        endLine;
                }
            }
            return endLine;
        }
    }
}
