/*
 * Moves paint definitions between storage and a DataGridView, and turns lookup keys into
 * definition codes and numeric factors. ExportToDataTable loads every definition into a
 * three-column DataTable bound to the grid, and ImportFromGrid reads that same bound table back
 * and saves each row. MapCodeFromKey picks a code from two flags or from a fixed key-to-code
 * table, and the GetNumericValues overloads pass that code to PaintDefinition.Create and repeat
 * its factor. ApplyFlagsForCode edits the shared PaintDefinition.KnownCodes collection, using the
 * same key-to-code pairs for its single-code cases and swapping out the code MapCodeFromKey falls
 * back to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
namespace App
{
    class GridExporter
    {
        /// <summary>
        /// On a match it removes the fallback code, which MapCodeFromKey returns when nothing
        /// matches, and adds the code mapped to that key; the five-character keys add two codes
        /// instead of one. A null key, a key of any other length, or a key with no match leaves
        /// KnownCodes untouched.
        /// </summary>
        internal static void ApplyFlagsForCode(string key)
        {
            if (key == null) return;
            // The length switch and the key[1] switch only route the key, so each key is compared
            // with at most two resolved strings; reading key[1] cannot go out of range because
            // only lengths 2 and 5 reach it.
            switch (key.Length)
            {
                case 2:
                    switch (key[1])
                    {
                        case 'B':
                            if (key == StringTable.Resolve(17843))
                            {
                                // Example: for the key resolved from 17843, MapCodeFromKey returns
                                // the code for 215264, and here that same code replaces the
                                // fallback code for 215315.
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215264));
                            }
                            break;
                        case 'L':
                            if (key == StringTable.Resolve(17714))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215366));
                            }
                            break;
                        case 'M':
                            if (key == StringTable.Resolve(17719))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215349));
                            }
                            break;
                        case 'R':
                            if (key == StringTable.Resolve(17828))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215332));
                            }
                            break;
                        case 'V':
                            if (key == StringTable.Resolve(17833))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215281));
                            }
                            else if (key == StringTable.Resolve(17838))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215298));
                            }
                            break;
                    }
                    break;

                case 3:
                    if (key == StringTable.Resolve(52606))
                    {
                        PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                        PaintDefinition.KnownCodes.Add(StringTable.Resolve(215207));
                    }
                    break;

                case 5:
                    switch (key[1])
                    {
                        case 'B':
                            if (key == StringTable.Resolve(103867))
                            {
                                // Same removal as the two-character cases, followed by two
                                // additions.
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215264));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215366));
                            }
                            break;
                        case 'R':
                            if (key == StringTable.Resolve(103856))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215332));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215349));
                            }
                            break;
                        case 'V':
                            if (key == StringTable.Resolve(52433))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215298));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(227170));
                            }
                            else if (key == StringTable.Resolve(52422))
                            {
                                PaintDefinition.KnownCodes.Remove(StringTable.Resolve(215315));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(215281));
                                PaintDefinition.KnownCodes.Add(StringTable.Resolve(227170));
                            }
                            break;
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Binds a new DataTable to the grid, replacing any earlier DataSource. The column names
        /// GenNO, Code and Rate are the ones ImportFromGrid reads back, so renaming one here breaks
        /// the round trip; Label fills GenNO and Factor fills Rate.
        /// </summary>
        internal static void ExportToDataTable(DataGridView dataGridView1)
        {
            List<PaintDefinition> definitions = PaintDefinition.LoadAll();
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("GenNO");
            var aa = dataTable.Columns.Add("Code");
            var bb = dataTable.Columns.Add("Rate");
            foreach (var item in definitions)
            {
                DataRow dr = dataTable.NewRow();
                dr["Code"] = item.Code;
                dr["GenNO"] = item.Label;
                dr["Rate"] = item.Factor;
                dataTable.Rows.Add(dr);
            }

            dataGridView1.DataSource = dataTable;
        }

        /// <summary>
        /// Expects the grid's DataSource to be the DataTable from ExportToDataTable; any other
        /// source type makes the cast throw. All definitions are built first and then saved, and
        /// saving continues past failures; the result is false if any Save returned false,
        /// otherwise true, including for an empty table.
        /// </summary>
        internal static bool ImportFromGrid(DataGridView dataGridView1)
        {
            DataTable dataTable = (DataTable)dataGridView1.DataSource;
            List<PaintDefinition> definitions = new List<PaintDefinition>();
            foreach (DataRow item in dataTable.Rows)
            {
                PaintDefinition reu = new PaintDefinition();
                reu.Label = item["GenNO"].ToString();
                reu.Code = item["Code"].ToString();
                double d;
                // A Rate that does not parse leaves Factor at the value a new PaintDefinition
                // starts with instead of rejecting the row; parsing follows the current culture.
                if (double.TryParse(item["Rate"].ToString(), out d))
                {
                    reu.Factor = d;
                }
                definitions.Add(reu);
            };
            bool ret = true;
            foreach (var item in definitions)
            {
                if (!item.Save())
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates the definition for the code and repeats its Factor four times, so a Factor of
        /// 0.8 gives {0.8, 0.8, 0.8, 0.8}.
        /// </summary>
        internal static double[] GetNumericValues(string name)
        {
            PaintDefinition ret = PaintDefinition.Create(name);
            return new double[4] { ret.Factor, ret.Factor, ret.Factor, ret.Factor };
        }

        /// <summary>
        /// A null gateway leaves all three flags false, so the code comes only from the name
        /// comparisons in MapCodeFromKey.
        /// </summary>
        internal static double[] GetNumericValues(string name, RecordGateway baseRgbNull)
        {
            Boolean b = false;
            Boolean d = false;
            Boolean e = false;
            if (baseRgbNull != null)
            {
                e = true;
                b = baseRgbNull.IsSecondarySearchTerm();
                d = baseRgbNull.IsKnownSearchTerm();
            }
            // Argument order matters: IsSecondarySearchTerm goes to cond, which MapCodeFromKey
            // checks first, and IsKnownSearchTerm goes to d.
            return GetNumericValues(MapCodeFromKey(name, e, d, b));

        }


        /// <summary>
        /// Passes the flags through in MapCodeFromKey's parameter order, so b3 takes precedence
        /// over b2.
        /// </summary>
        internal static double[] GetNumericValues(string name, bool b1, bool b2, bool b3)
        {
            return GetNumericValues(MapCodeFromKey(name, b1, b2, b3));
        }
        /// <summary>
        /// The first match wins: cond beats d, and both beat any name comparison. Names are
        /// compared for exact equality in the listed order, and a null or unmatched value falls
        /// through to the code for 215315, the same code ApplyFlagsForCode removes. Example: with
        /// cond and d false and the value equal to the string for 17828, the result is the string
        /// for 215332.
        /// </summary>
        internal static string MapCodeFromKey(string value, Boolean v, Boolean d, Boolean cond)
        {
            if (cond) return StringTable.Resolve(215188);
            if (d) return StringTable.Resolve(215226);
            if (value == StringTable.Resolve(107983)) return StringTable.Resolve(215247);
            if (value == StringTable.Resolve(17833)) return StringTable.Resolve(215281);
            if (value == StringTable.Resolve(17724)) return StringTable.Resolve(227170);
            if (value == StringTable.Resolve(17838)) return StringTable.Resolve(215298);
            if (value == StringTable.Resolve(52606)) return StringTable.Resolve(215207);
            if (value == StringTable.Resolve(17848)) return StringTable.Resolve(215315);
            if (value == StringTable.Resolve(17828)) return StringTable.Resolve(215332);
            if (value == StringTable.Resolve(17719)) return StringTable.Resolve(215349);
            if (value == StringTable.Resolve(17843)) return StringTable.Resolve(215264);
            if (value == StringTable.Resolve(17714)) return StringTable.Resolve(215366);
            if (value == StringTable.Resolve(103735)) return StringTable.Resolve(215383);
            if (value == StringTable.Resolve(72465)) return StringTable.Resolve(215416);
            return StringTable.Resolve(215315);
        }
    }
}
