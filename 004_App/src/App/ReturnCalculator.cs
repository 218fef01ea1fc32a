/*
 * Aggregates the rows of a DataTable into a net amount and into a rate per thousand units of a
 * derived divisor. Column names come from StringTable. Some names are suffixed with the code from
 * LicenseManager.Checker as normalised by PriceRules, so which columns are read depends on that
 * code. Required cells go through Double.Parse under the current culture, so an empty or
 * non-numeric quantity or base cell throws FormatException. GetPeriodLabel picks a label from the
 * licence channel.
 */
using App;
using RallaFen.Model;
using RallaFen.Utils;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace App
{
    class ReturnCalculator
    {
        /// <summary>
        /// Sums quantity times a base value per row and subtracts quantity times a suffixed
        /// deduction column. For example, rows (quantity 2, base 10, deduction 1) and (quantity 3,
        /// base 5, deduction empty) give 35 − 2 = 33, while an empty table returns 0.
        /// </summary>
        internal static double
            CalculateNetAmount(DataTable table, Boolean useAlternateColumn)
        {
            #region Ref Light

            // The flag only switches which column supplies each row's quantity.
            String quantityColumn = StringTable.Resolve(1213);
            if (useAlternateColumn)
                quantityColumn = StringTable.Resolve(15648);

            #endregion Ref Light

            String suffix = StringTable.Resolve(65609);
            // The suffix for the deduction and factor columns is the normalised code returned by
            // the licence checker.
            suffix = PriceRules.NormalizeCode(LicenseManager.Checker.GetCode());

            Double total = 0;
            Double deduction = 0;
            Double ratioSum = 0;
            foreach (DataRow row in table.Rows)
            {
                Double quantity =
                    Double.Parse(row[quantityColumn].ToString());
                #region Accumulate

                {
                    total = total +
                        (quantity *
                        Double.Parse(row[StringTable.Resolve(53007)].ToString()));

                    // An empty deduction cell counts as zero instead of reaching Double.Parse,
                    // which would throw on it.
                    if (row[StringTable.Resolve(65569) + suffix].ToString() == "")
                        deduction = deduction + 0;
                    else
                        deduction = deduction +
                        (quantity * Double.Parse(row[StringTable.Resolve(65569) + suffix].ToString()));

                    #region Ratio

                    Double value = 0;
                    Boolean parsed = Double.TryParse(row[StringTable.Resolve(65569) + suffix].ToString(), out value);
                    Double factor = 0;
                    Double.TryParse(row[StringTable.Resolve(65576) + suffix].ToString(), out factor);
                    if (factor == 0)
                        ratioSum = ratioSum + 0;
                    else
                        ratioSum = ratioSum + (quantity * value / factor);

                    #endregion Ratio
                }

                #endregion Accumulate
            }
            return (total - deduction);
        }
        /// <summary>
        /// Returns an empty string when the channel is neither Primary nor Secondary.
        /// </summary>
        internal static string GetPeriodLabel(Boolean flag = true)
        {
            String label = "";

            if (LicenseManager.Channel == Category.Primary)
            {
                label = StringTable.Resolve(162562);
            }
            if (LicenseManager.Channel == Category.Secondary)
            {
                label = StringTable.Resolve(207172);
            }

            return label;
        }

        internal static Double
            CalculateRate(
            DataGridView grid,
                Boolean simple,
                Boolean useAlternateColumn,
                String firstOption,
                String secondOption)
        {
            // The grid overload passes useAlternateColumn through and ignores both option
            // strings.
            return CalculateRate(GridHelper.GetDataTable(ref grid), simple, useAlternateColumn);
        }

        /// <summary>
        /// Computes (total − deduction) / divisor × 1000, where divisor sums each quantity divided
        /// by a per-row column; when simple is false the divisor is first reduced by ratioSum.
        /// </summary>
        internal static Double
            CalculateRate(
            DataTable table,
                Boolean simple,
                Boolean useAlternateColumn)
        {
            #region Ref Light

            String quantityColumn = StringTable.Resolve(1213);
            if (useAlternateColumn)
                quantityColumn = StringTable.Resolve(15648);

            #endregion Ref Light

            Double result = 0;

            String suffix = StringTable.Resolve(65609);
            suffix = PriceRules.NormalizeCode(LicenseManager.Checker.GetCode());

            Double total = 0;
            Double deduction = 0;
            Double divisor = 0;
            Double ratioSum = 0;
            foreach (DataRow row in table.Rows)
            {
                Double quantity =
                    Double.Parse(row[quantityColumn].ToString());
                #region Accumulate

                {
                    total = total +
                        (quantity *
                        Double.Parse(row[StringTable.Resolve(53007)].ToString()));

                    if (row[StringTable.Resolve(65569) + suffix].ToString() == "")
                        deduction = deduction + 0;
                    else
                        deduction = deduction +
                        (quantity * Double.Parse(row[StringTable.Resolve(65569) + suffix].ToString()));
                    // A zero in this column makes divisor infinite, and for a finite numerator the
                    // rate then comes out as 0.
                    divisor = divisor +
                        (quantity / Double.Parse(row[StringTable.Resolve(52520)].ToString()));
                    #region Ratio

                    // TryParse leaves value at 0 for an empty or unreadable deduction cell, and a
                    // zero factor is skipped, so neither case adds an infinity to ratioSum.
                    Double value = 0;
                    Boolean parsed = Double.TryParse(row[StringTable.Resolve(65569) + suffix].ToString(), out value);
                    Double factor = 0;
                    Double.TryParse(row[StringTable.Resolve(65576) + suffix].ToString(), out factor);
                    if (factor == 0)
                        ratioSum = ratioSum + 0;
                    else
                        ratioSum = ratioSum + (quantity * value / factor);

                    #endregion Ratio
                }

                #endregion Accumulate
            }

            // Take one row with quantity 2, base 10, deduction 1, divisor column 4 and factor 8:
            // total 20, deduction 2, divisor 0.5, ratioSum 0.25. The simple form gives 18 / 0.5 ×
            // 1000 = 36000, and the other form gives 18 / 0.25 × 1000 = 72000. An empty table
            // yields 0 / 0, which is NaN.
            if (simple == true)
            {
                result = (total - deduction) / divisor * 1000;
            }
            else if (simple == false)
            {
                // If ratioSum equals divisor the denominator is zero and the result is infinite or
                // NaN, and if ratioSum exceeds divisor the rate turns negative.
                result = (total - deduction) / (divisor - ratioSum) * 1000;
            }

            return result;
        }
    }
}
