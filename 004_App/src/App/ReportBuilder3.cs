/*
 * Builds report text for a list of estimate ids by joining fragments from StringTable.Resolve with
 * labels translated by Localizer and values read through SqliteDatabase2 and the Estimate,
 * ScaleJob, RecordModel and Formula objects. BuildReport and BuildReportWithTag each return the
 * body and pass a separate header back through an out parameter. Each id is looked up with a
 * query, an Estimate is loaded from the first matching row, and rate, upper, weight and density
 * totals are added up. BuildSummary turns those totals into a closing block. BuildLineBlock
 * renders one estimate's job lines and one chosen formula's component table through its Formula
 * overload.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    
    /// <summary>
    /// All report builders are static and can be called without an instance; the protected
    /// constructor limits construction to derived classes, which only matters for the instance
    /// method SanitizeField.
    /// </summary>
    abstract class ReportBuilder3
    {
        protected ReportBuilder3()
        {
        }

        /// <summary>
        /// Resolved once, when the type is first used, and shared by every builder here. Both
        /// headers and both report bodies start with the same fragment followed by this text, so
        /// they begin identically.
        /// </summary>
        private static string PageStyle = StringTable.Resolve(88621);
        /// <summary>
        /// Writes one row for each id that has a matching database row; ids with no row are skipped
        /// and do not count toward the summary. When both are given, startTime and endTime are Unix
        /// times in string form, because they are parsed with double.Parse and converted by
        /// DateHelper.FromUnixTime.
        /// </summary>
        internal static string BuildReport(List<string> ids, out string header, string startTime = "", string endTime = "")
        {
            string html = "";
            // The range applies only when both bounds are non-empty. If only one is given, the
            // base query runs and that bound is ignored, both in the header and in the lookup.
            bool hasRange = false;
            if (startTime != "")
            {
                if (endTime != "")
                {
                    hasRange = true;
                }
            }
            // Header content: the registered name in upper case, a translated title, and the
            // generation time taken from DateTime.Now with the resolved format.
            header = StringTable.Resolve(73680) + ReportBuilder3.PageStyle + StringTable.Resolve(73876) + LicenseManager.RegisteredTo.ToUpper() + StringTable.Resolve(74076) + Localizer.LookupTranslation(StringTable.Resolve(74201), false) + StringTable.Resolve(74236) + Localizer.LookupTranslation(StringTable.Resolve(74349), false) + StringTable.Resolve(2149) + DateTime.Now.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(74374);
            if (hasRange)
            {
                // Parsing happens only when a range is set; double.Parse throws FormatException on
                // text that is not numeric, and the whole report then fails.
                DateTime start = DateHelper.FromUnixTime(double.Parse(startTime));
                DateTime end = DateHelper.FromUnixTime(double.Parse(endTime));
                header = header + StringTable.Resolve(74391) + Localizer.LookupTranslation(StringTable.Resolve(74500), false) + StringTable.Resolve(2149) + start.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(74509), false) + StringTable.Resolve(2149) + end.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(74514);
            }
            header = header + StringTable.Resolve(74527);
            header = header + StringTable.Resolve(74636);
            // The body repeats the header's opening fragment and PageStyle, then continues with
            // its own fragment, so body and header can each stand on their own.
            html = html + StringTable.Resolve(73680) + ReportBuilder3.PageStyle + StringTable.Resolve(74673);
            // These totals grow only for ids that returned a row, and are then handed to
            // BuildSummary.
            double totalUpper = 0;
            double totalWeight = 0;
            double totalDensity = 0;
            int formulaCount = 0;
            int estimateCount = 0;
            double totalRate = 0;
            double totalDiscount = 0;
            // Column headings are written once, before the rows. The upper heading's text appears
            // only when CanUseApplication is true, but the fragments around it are always written,
            // so the number of columns stays the same either way; the per-row upper cell is
            // handled the same way.
            html = html + StringTable.Resolve(75475) + Localizer.LookupTranslation(StringTable.Resolve(75975), false) + StringTable.Resolve(76046) + Localizer.LookupTranslation(StringTable.Resolve(3384), false) + StringTable.Resolve(76046) + Localizer.LookupTranslation(StringTable.Resolve(3463), false) + StringTable.Resolve(76046) + Localizer.LookupTranslation(StringTable.Resolve(76141), false) + StringTable.Resolve(76222) + Localizer.LookupTranslation(StringTable.Resolve(76317), false) + StringTable.Resolve(76222) + Localizer.LookupTranslation(StringTable.Resolve(31794), false) + StringTable.Resolve(76222) + Localizer.LookupTranslation(StringTable.Resolve(16987), false) + StringTable.Resolve(76402) + Localizer.LookupTranslation(StringTable.Resolve(31846), false) + StringTable.Resolve(76046) + Localizer.LookupTranslation(StringTable.Resolve(31819), false) + StringTable.Resolve(76497) + Localizer.LookupTranslation(StringTable.Resolve(1290), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(61048), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(34658), true) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(34352), true) + StringTable.Resolve(76685) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(76778), false) + StringTable.Resolve(45927) + ReturnCalculator.GetPeriodLabel(false) + StringTable.Resolve(38755) : "") + StringTable.Resolve(76497) + Localizer.LookupTranslation(StringTable.Resolve(76797), false) + StringTable.Resolve(76818);
            for (int i = 0; i < ids.Count; i++)
            {
                String id = ids[i];
                // The base query binds only the id. The range query adds endTime and startTime
                // under their own parameter names, so all three values reach the query as bound
                // parameters rather than as concatenated text.
                String query = StringTable.Resolve(76867);
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                if (hasRange)
                {
                    query = StringTable.Resolve(76928);
                    parameters.Add(StringTable.Resolve(77302), endTime);
                    parameters.Add(StringTable.Resolve(77305), startTime);
                }
                parameters.Add(StringTable.Resolve(2175), id);
                // Only the first returned row is used, even when the query matches more than one.
                DataTable table = SqliteDatabase2.QueryTable(query, parameters);
                if (table.Rows.Count > 0)
                {
                    Estimate estimate = new Estimate((DataAccessBase)Program.SecondaryFlags);
                    // The row goes to CanSave before LoadJobInfo and LoadOwner run. Header, Job
                    // and the owner names are read only after these calls, so they reflect what
                    // those loads produced.
                    bool loaded = estimate.CanSave(table.Rows[0]);
                    estimate.LoadJobInfo();
                    estimate.LoadOwner();
                    totalRate += estimate.Rate;
                    totalDiscount += estimate.Discount;
                    estimateCount++;
                    RecordModel record = estimate.Header;
                    ScaleJob job = estimate.Job;
                    // Which row drops its separator depends on its position in ids: only the row
                    // for the last id gets an empty separator.
                    String separator = StringTable.Resolve(77308);
                    if (i == (ids.Count - 1))
                    {
                        separator = "";
                    }
                    html = html + StringTable.Resolve(77349) + separator + StringTable.Resolve(77400);
                    html = html + StringTable.Resolve(77403) + id + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.Name.ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + DateHelper.FromUnixTime(estimate.Date).ToString(StringTable.Resolve(77423)) + StringTable.Resolve(77412);
                    // Both cells come from the record's current row by resolved column name, and
                    // ToString is called on each raw cell value.
                    html = html + StringTable.Resolve(77403) + record.currentRow[StringTable.Resolve(2175)].ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + record.currentRow[StringTable.Resolve(2140)].ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Name + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Code + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Notes + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.label + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Description + StringTable.Resolve(77412);
                    // A single cell holds all owner names, joined with the resolved delimiter.
                    html = html + StringTable.Resolve(77403) + String.Join(StringTable.Resolve(2155), estimate.GetOwnerNames().ToArray()) + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.Rate.ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.Discount.ToString() + StringTable.Resolve(77412);
                    // Formulas are fetched by estimate.Id2, not by the id used in the lookup. The
                    // two empty arguments are passed as they stand.
                    List<Formula> formulas = Formula.QueryFormulas(estimate.Id2.ToString(), "", "");
                    double upper = 0;
                    double weight = 0;
                    // Upper and weight are summed per estimate for this row. Density goes only
                    // into the report total and has no per-row cell.
                    foreach (Formula formula in formulas)
                    {
                        upper += formula.CalculateUpper();
                        weight += formula.ParseWeight();
                        formulaCount++;
                        totalDensity += formula.CalculateDensity();
                    }
                    // The upper cell is blank when CanUseApplication is false, yet upper is still
                    // added to totalUpper below; the summary hides that total under the same
                    // condition.
                    html = html + StringTable.Resolve(77403) + (AppState.CanUseApplication() ? upper.ToString(StringTable.Resolve(10492)) : "") + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + weight.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77450);
                    totalWeight += weight;
                    totalUpper += upper;
                }
            }
            html = html + StringTable.Resolve(77461);
            html = html + StringTable.Resolve(77478);
            // BuildReport always asks for the average lines in the summary, whatever the number of
            // ids.
            html = html + BuildSummary(totalUpper, totalWeight, totalDensity, estimateCount, true, totalRate);
            html = html + StringTable.Resolve(77587);
            return html;
        }
        /// <summary>
        /// Lays out the totals block shared by both reports. count is the number of estimates
        /// found, and it is the divisor for every average. showAverages adds the average weight and
        /// average density lines and an extra fragment in the density line.
        /// </summary>
        private static string BuildSummary(double totalUpper, double totalWeight, double totalDensity, int count, bool showAverages, double totalRate)
        {
            string html = "";
            html = html + StringTable.Resolve(77616) + Localizer.LookupTranslation(StringTable.Resolve(77760), false) + StringTable.Resolve(77805);
            html = html + StringTable.Resolve(77822);
            html = html + StringTable.Resolve(78102) + Localizer.LookupTranslation(StringTable.Resolve(78199), false) + StringTable.Resolve(78228) + count.ToString(StringTable.Resolve(78247)) + StringTable.Resolve(78252);
            // The rate total is printed with plain ToString; the average is totalRate / count in
            // the resolved number format. Example: rates 30 and 50 over 2 estimates give a total
            // of 80 and an average of 40.
            html = html + StringTable.Resolve(78273) + Localizer.Translate(StringTable.Resolve(78421), false) + StringTable.Resolve(78228) + totalRate.ToString() + StringTable.Resolve(78252) + StringTable.Resolve(78273) + Localizer.Translate(StringTable.Resolve(78462), false) + StringTable.Resolve(78228) + (totalRate / count).ToString(StringTable.Resolve(10492)) + StringTable.Resolve(78252);
            // The upper total line, including its channel suffix, is written only when
            // CanUseApplication is true. The null-conditional call turns a null Channel into an
            // empty suffix.
            if (AppState.CanUseApplication())
            {
                html = html + StringTable.Resolve(78273) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(76778), false) + StringTable.Resolve(78228) + totalUpper.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(2149) + LicenseManager.Channel?.ToString() : "") + StringTable.Resolve(78252);
            }
            html = html + StringTable.Resolve(78102) + Localizer.LookupTranslation(StringTable.Resolve(76797), false) + StringTable.Resolve(78228) + totalWeight.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(78252);
            // Weight per unit of rate, with a guard: when totalRate is 0 the value shown is 0
            // instead of a division. Example: totalWeight 120 and totalRate 40 give 3.
            html = html + StringTable.Resolve(78273) + Localizer.Translate(StringTable.Resolve(78501), false) + StringTable.Resolve(78228) + (totalRate == 0 ? 0 : totalWeight / (double)totalRate).ToString(StringTable.Resolve(78540)) + StringTable.Resolve(78252);
            // showAverages inserts one extra fragment before the density line. The Edition suffix
            // is empty when Edition is null.
            html = html + StringTable.Resolve(78553) + (showAverages ? StringTable.Resolve(78562) : "") + StringTable.Resolve(78607) + Localizer.LookupTranslation(StringTable.Resolve(78660), false) + StringTable.Resolve(78228) + totalDensity.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(2149) + LicenseManager.Edition?.ToString() + StringTable.Resolve(78252);
            if (showAverages)
            {
                // Example: totalWeight 90 over 3 estimates gives an average of 30; density is
                // averaged over the same count.
                html = html + StringTable.Resolve(78102) + Localizer.LookupTranslation(StringTable.Resolve(78685), false) + StringTable.Resolve(78228) + (totalWeight / count).ToString(StringTable.Resolve(10492)) + StringTable.Resolve(78252);
                html = html + StringTable.Resolve(78710) + Localizer.LookupTranslation(StringTable.Resolve(78769), false) + StringTable.Resolve(78228) + (totalDensity / count).ToString(StringTable.Resolve(10492)) + StringTable.Resolve(2149) + LicenseManager.Edition?.ToString() + StringTable.Resolve(78252);
            }
            html = html + StringTable.Resolve(77461);
            return html;
        }
        /// <summary>
        /// Same lookup and summary as BuildReport, but the header shows tag in place of the
        /// translated title, and each estimate gets its own heading row, a detail row, and a
        /// per-formula component table with tolerance flags. The target and actual sums in that
        /// table run across all estimates processed so far.
        /// </summary>
        internal static string BuildReportWithTag(List<string> ids, out string header, string startTime = "", string endTime = "", string tag = "")
        {
            string html = "";
            bool hasRange = false;
            if (startTime != "")
            {
                if (endTime != "")
                {
                    hasRange = true;
                }
            }
            header = StringTable.Resolve(73680) + ReportBuilder3.PageStyle + StringTable.Resolve(73876) + LicenseManager.RegisteredTo.ToUpper() + StringTable.Resolve(74076) + tag + StringTable.Resolve(74236) + Localizer.LookupTranslation(StringTable.Resolve(74349), false) + StringTable.Resolve(2149) + DateTime.Now.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(74374);
            if (hasRange)
            {
                DateTime start = DateHelper.FromUnixTime(double.Parse(startTime));
                DateTime end = DateHelper.FromUnixTime(double.Parse(endTime));
                header = header + StringTable.Resolve(74391) + Localizer.LookupTranslation(StringTable.Resolve(74500), false) + StringTable.Resolve(2149) + start.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(74509), false) + StringTable.Resolve(2149) + end.ToString(StringTable.Resolve(4026)) + StringTable.Resolve(74514);
            }
            header = header + StringTable.Resolve(74527);
            header = header + StringTable.Resolve(74636);
            // The body continues with a fragment of its own after PageStyle, different from the
            // one BuildReport uses.
            html = html + StringTable.Resolve(73680) + ReportBuilder3.PageStyle + StringTable.Resolve(78798);
            double totalWeight = 0;
            double totalUpper = 0;
            double totalDensity = 0;
            int formulaCount = 0;
            int estimateCount = 0;
            // Declared outside the loop and never reset, so the totals row written after each
            // estimate shows running sums over every earlier estimate as well. Example: target
            // sums of 100 then 50 print 100 after the first estimate and 150 after the second.
            double totalTarget = 0;
            double totalActual = 0;
            double totalRate = 0;
            double totalDiscount = 0;
            html = html + StringTable.Resolve(74527);
            for (int i = 0; i < ids.Count; i++)
            {
                String id = ids[i];
                String query = StringTable.Resolve(76867);
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                if (hasRange)
                {
                    // This report uses its own range query, bound with the same three parameter
                    // names as in BuildReport.
                    query = StringTable.Resolve(79576);
                    parameters.Add(StringTable.Resolve(77302), endTime);
                    parameters.Add(StringTable.Resolve(77305), startTime);
                }
                parameters.Add(StringTable.Resolve(2175), id);
                DataTable table = SqliteDatabase2.QueryTable(query, parameters);
                if (table.Rows.Count != 0)
                {
                    Estimate estimate = new Estimate((DataAccessBase)Program.SecondaryFlags);
                    // Counted as soon as a row is found, before any loading, so the summary
                    // divides by the number of ids that matched.
                    estimateCount++;
                    bool loaded = estimate.CanSave(table.Rows[0]);
                    estimate.LoadJobInfo();
                    RecordModel record = estimate.Header;
                    ScaleJob job = estimate.Job;
                    // Heading rows are written inside the loop, so every estimate's block carries
                    // its own column headings.
                    html = html + StringTable.Resolve(79982) + Localizer.LookupTranslation(StringTable.Resolve(75975), false) + StringTable.Resolve(80508) + Localizer.LookupTranslation(StringTable.Resolve(3384), false) + StringTable.Resolve(80508) + Localizer.LookupTranslation(StringTable.Resolve(3463), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(80605), false) + StringTable.Resolve(80628) + Localizer.LookupTranslation(StringTable.Resolve(76317), false) + StringTable.Resolve(80628) + Localizer.LookupTranslation(StringTable.Resolve(29962), false) + StringTable.Resolve(80628) + Localizer.LookupTranslation(StringTable.Resolve(31794), false) + StringTable.Resolve(80628) + Localizer.LookupTranslation(StringTable.Resolve(16987), false) + StringTable.Resolve(80725) + Localizer.LookupTranslation(StringTable.Resolve(31846), false) + StringTable.Resolve(80508) + Localizer.LookupTranslation(StringTable.Resolve(31819), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(1290), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(61048), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(34658), false) + StringTable.Resolve(80822) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(76778), false) + StringTable.Resolve(45927) + ReturnCalculator.GetPeriodLabel(false) + StringTable.Resolve(38755) : "") + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(76797), false) + StringTable.Resolve(76818);
                    // ReloadItems fills estimate.Items, which the job-name fallback and the
                    // component tables below read from; LoadOwner supplies estimate.Owner.
                    estimate.ReloadItems();
                    estimate.LoadOwner();
                    String jobName = job.Name;
                    String jobCode = job.Code;
                    // Fallback: when the job has neither name nor code, the first formula with a
                    // non-empty PigmentName or Code supplies both values, even if one of them is
                    // empty. Example: a job with no name or code, and a first formula with
                    // PigmentName empty and Code "X", yields an empty name and code "X".
                    if (String.IsNullOrEmpty(jobName) && String.IsNullOrEmpty(jobCode))
                    {
                        foreach (Formula formula in estimate.Items)
                        {
                            if (!String.IsNullOrEmpty(formula.PigmentName) || !String.IsNullOrEmpty(formula.Code))
                            {
                                jobName = formula.PigmentName;
                                jobCode = formula.Code;
                                break;
                            }
                        }
                    }
                    html = html + StringTable.Resolve(80917);
                    html = html + StringTable.Resolve(77403) + id + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.Name + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + DateHelper.FromUnixTime(estimate.Date).ToString(StringTable.Resolve(77423)) + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + record.currentRow[StringTable.Resolve(2175)].ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + record.currentRow[StringTable.Resolve(2140)].ToString() + StringTable.Resolve(77412);
                    // This report adds one more record column that BuildReport does not show.
                    html = html + StringTable.Resolve(77403) + record.currentRow[StringTable.Resolve(29962)].ToString() + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + jobName + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + jobCode + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Notes + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.label + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + job.Description + StringTable.Resolve(77412);
                    // Shows one owner's full name, or an empty cell when Owner is null, in place
                    // of BuildReport's joined list of names.
                    html = html + StringTable.Resolve(77403) + (estimate.Owner != null ? estimate.Owner.FullName : "") + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.Rate.ToString() + StringTable.Resolve(77412);
                    // The tax sum is only displayed, not accumulated, and its cell is blank when
                    // CanUseApplication is false.
                    html = html + StringTable.Resolve(77403) + (AppState.CanUseApplication() ? estimate.SumTaxes().ToString(StringTable.Resolve(10492)) : "") + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + estimate.SumQuantities().ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77450);
                    html = html + StringTable.Resolve(77461);
                    if (table.Rows.Count > 0)
                    {
                        // Second heading row, for the component table. Its target, lower and upper
                        // heading labels are written only when CanUseApplication is true; Edition,
                        // Channel and the mapped tier are appended to the labels as unit suffixes.
                        html = html + StringTable.Resolve(80968) + Localizer.LookupTranslation(StringTable.Resolve(2996), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(61048), false) + StringTable.Resolve(76590) + Localizer.LookupTranslation(StringTable.Resolve(81496), false) + StringTable.Resolve(81509) + LicenseManager.Edition?.ToString() + StringTable.Resolve(81524) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(81621), false) + StringTable.Resolve(81509) + LicenseManager.Channel.ToString() + StringTable.Resolve(38755) : "") + StringTable.Resolve(76590) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(81646), false) + StringTable.Resolve(81509) + LicenseManager.Channel.ToString() + StringTable.Resolve(38755) : "") + StringTable.Resolve(76590) + (AppState.CanUseApplication() ? Localizer.LookupTranslation(StringTable.Resolve(76778), false) + StringTable.Resolve(81509) + ReturnCalculator.GetPeriodLabel(false) + StringTable.Resolve(38755) : "") + StringTable.Resolve(80628) + Localizer.LookupTranslation(StringTable.Resolve(76797), false) + StringTable.Resolve(80508) + Localizer.LookupTranslation(StringTable.Resolve(1325), false) + StringTable.Resolve(81671) + Localizer.LookupTranslation(StringTable.Resolve(3104), false) + StringTable.Resolve(80508) + Localizer.LookupTranslation(StringTable.Resolve(1213), false) + StringTable.Resolve(81509) + LicenseManager.GetMappedTier()?.ToString() + StringTable.Resolve(81768) + Localizer.LookupTranslation(StringTable.Resolve(27233), false) + StringTable.Resolve(81509) + LicenseManager.GetMappedTier()?.ToString() + StringTable.Resolve(81867);
                        totalRate += estimate.Rate;
                        totalDiscount += estimate.Discount;
                        // Upper, weight and density are summed over every formula in Items for the
                        // report totals; upper is added even where its cells are blanked.
                        for (int j = 0; j < estimate.Items.Count; j++)
                        {
                            Formula formula = estimate.Items[j];
                            totalUpper += formula.CalculateUpper();
                            totalWeight += formula.ParseWeight();
                            totalDensity += formula.CalculateDensity();
                            formulaCount++;
                            String source = formula.Source.ToString();
                            double target = formula.CalculateTarget();
                            double lower = formula.CalculateLower();
                            double upper = formula.CalculateUpper();
                            double weight = formula.ParseWeight();
                            // The sorted list is assigned back to the Formula, so its components
                            // stay ordered by descending Target for any later use of the same
                            // object.
                            formula.Components = formula.Components.OrderByDescending(component => component.Target).ToList();
                            for (int k = 0; k < formula.Components.Count; k++)
                            {
                                html = html + StringTable.Resolve(81918);
                                // Only the first component row carries the formula-level cells:
                                // component count, source, optional pigment description, component
                                // total, user, density and calculated values. Later rows start
                                // with a different fragment in place of them.
                                if (k == 0)
                                {
                                    html = html + StringTable.Resolve(82005) + formula.Components.Count.ToString() + StringTable.Resolve(82068) + source + StringTable.Resolve(82073);
                                    // The pigment description block is written only when
                                    // PigmentStandard is not an empty string; the remark inside it
                                    // is added only when it is non-blank after trimming.
                                    if (formula.PigmentStandard != "")
                                    {
                                        String description = formula.FormatDescription();
                                        html = html + Localizer.LookupTranslation(StringTable.Resolve(82098), false) + StringTable.Resolve(82129) + Localizer.LookupTranslation(StringTable.Resolve(1249), false) + StringTable.Resolve(2900) + formula.PigmentName + StringTable.Resolve(82144) + Localizer.LookupTranslation(StringTable.Resolve(1325), false) + StringTable.Resolve(2900) + formula.PigmentStandard + StringTable.Resolve(82144) + Localizer.LookupTranslation(StringTable.Resolve(16987), false) + StringTable.Resolve(2900) + formula.Code + StringTable.Resolve(82144) + Localizer.LookupTranslation(StringTable.Resolve(1299), false) + StringTable.Resolve(2900) + formula.PigmentVendor + StringTable.Resolve(82144) + Localizer.LookupTranslation(StringTable.Resolve(8193), false) + StringTable.Resolve(2548) + formula.PigmentBrand + StringTable.Resolve(82144) + Localizer.LookupTranslation(StringTable.Resolve(3490), false) + StringTable.Resolve(2900) + TypeNameMapper.NormalizeCode(formula.Batch) + StringTable.Resolve(2149) + description + StringTable.Resolve(82157);
                                        if (formula.Remark.Trim() != "")
                                        {
                                            html = html + Localizer.LookupTranslation(StringTable.Resolve(35371), false) + StringTable.Resolve(82174) + formula.Remark;
                                        }
                                        html = html + StringTable.Resolve(82185);
                                    }
                                    double componentTotal = 0;
                                    // The component total sums actual amounts when
                                    // HasPositiveWeight is true, and otherwise sums targets.
                                    // Example: targets 60 and 40 with no weight give 100; actuals
                                    // 59 and 41 with weight also give 100.
                                    if (formula.HasPositiveWeight())
                                    {
                                        componentTotal = formula.Components.Sum(component => component.Actual);
                                    }
                                    else
                                    {
                                        componentTotal = formula.Components.Sum(component => component.Target);
                                    }
                                    html = html + StringTable.Resolve(82290) + Localizer.Translate(StringTable.Resolve(82361), false) + StringTable.Resolve(62702) + componentTotal.ToString() + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(82374), false) + StringTable.Resolve(82385);
                                    html = html + StringTable.Resolve(77403) + (formula.CurrentUser != null ? formula.CurrentUser.FullName : "") + StringTable.Resolve(77412);
                                    // Density uses its own format. Target, lower and upper are
                                    // blank without CanUseApplication, while weight is always
                                    // shown.
                                    html = html + StringTable.Resolve(77403) + formula.CalculateDensity().ToString(StringTable.Resolve(82408)) + StringTable.Resolve(82421) + (AppState.CanUseApplication() ? target.ToString(StringTable.Resolve(10492)) : "") + StringTable.Resolve(82421) + (AppState.CanUseApplication() ? lower.ToString(StringTable.Resolve(10492)) : "") + StringTable.Resolve(82421) + (AppState.CanUseApplication() ? upper.ToString(StringTable.Resolve(10492)) : "") + StringTable.Resolve(82421) + weight.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                                }
                                else
                                {
                                    html = html + StringTable.Resolve(82476);
                                }
                                html = html + StringTable.Resolve(82802) + formula.Components[k].Name + StringTable.Resolve(82421) + formula.Components[k].Label + StringTable.Resolve(77412);
                                String flag = "";
                                double targetAmount = formula.Components[k].Target;
                                // The actual amount comes from ResolveActual, which is given the
                                // whole component list, and is added to the running totals
                                // together with the target.
                                double actualAmount = formula.Components[k].ResolveActual(formula.Components, true);
                                totalTarget += targetAmount;
                                totalActual += actualAmount;
                                // Tolerance check: targets above 10 must land within 1%, smaller
                                // targets within 10%, and bounds that are met exactly are not
                                // flagged. Example: target 50 allows 49.5 to 50.5, so 50.6 is
                                // flagged; target 5 allows 4.5 to 5.5, so 5.4 passes.
                                if (formula.Components[k].Target > 10)
                                {
                                    if ((actualAmount < targetAmount - (targetAmount * 0.01)) || (actualAmount > targetAmount + (targetAmount * 0.01)))
                                    {
                                        flag = StringTable.Resolve(82847);
                                    }
                                }
                                else
                                {
                                    if ((actualAmount < targetAmount - (targetAmount * 0.10)) || (actualAmount > targetAmount + (targetAmount * 0.10)))
                                    {
                                        flag = StringTable.Resolve(82847);
                                    }
                                }
                                html = html + StringTable.Resolve(77403) + targetAmount.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                                html = html + StringTable.Resolve(82866) + flag + StringTable.Resolve(82889) + actualAmount.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                            }
                            html = html + StringTable.Resolve(77450);
                            // A separator follows each formula that has components, except the
                            // last item in the list.
                            if (formula.Components.Count > 0)
                            {
                                if (j < (estimate.Items.Count - 1))
                                {
                                    html = html + StringTable.Resolve(82894);
                                }
                            }
                        }
                        // The totals row shows the running sums described above, not sums for this
                        // estimate alone.
                        html = html + StringTable.Resolve(84978) + totalTarget.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(82421) + totalActual.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(76818);
                        html = html + StringTable.Resolve(77461);
                    }
                    html = html + StringTable.Resolve(74527);
                }
            }
            // Averages appear only when more than one id was requested, even if fewer of them
            // matched rows.
            html = html + BuildSummary(totalUpper, totalWeight, totalDensity, estimateCount, (ids.Count > 1), totalRate);
            html = html + StringTable.Resolve(77587);
            return html;
        }
        /// <summary>
        /// Writes an estimate's job and record lines, then its name and date, then the component
        /// block for the item at index. The default index of 0 selects the first item.
        /// </summary>
        internal static string BuildLineBlock(Estimate estimate, int index = 0)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(StringTable.Resolve(86960));
            ScaleJob job = new ScaleJob(estimate.DataAccess);
            // The record is loaded by the job's Id, not by an id taken from the estimate; its line
            // is written only if that load succeeds.
            if (job.LoadById(estimate.JobId))
            {
                RecordModel record = new RecordModel(estimate.DataAccess);
                if (record.LoadById(job.Id))
                {
                    builder.AppendLine(StringTable.Resolve(87990) + record.Name + StringTable.Resolve(2149) + job.label + StringTable.Resolve(2149) + job.Notes + StringTable.Resolve(74514));
                }
                // The line with job name, code and description is written only when all three are
                // non-empty; ToUpper does not change whether a string is empty.
                if (job.Name.ToUpper() != "")
                {
                    if (job.Code.ToUpper() != "")
                    {
                        if (job.Description != "")
                        {
                            builder.AppendLine(StringTable.Resolve(87990) + job.Name.ToUpper() + StringTable.Resolve(2149) + job.Code.ToUpper() + StringTable.Resolve(2149) + job.Description + StringTable.Resolve(74514));
                        }
                    }
                }
            }
            builder.AppendLine(StringTable.Resolve(87990) + estimate.Name + StringTable.Resolve(10608) + DateHelper.FromUnixTime(estimate.Date).ToString(StringTable.Resolve(88001)) + StringTable.Resolve(74514));
            // Items are reloaded before the index is checked, so both the check and the lookup use
            // the current list.
            estimate.ReloadItems();
            // An index at or past Items.Count leaves out the component block, and the estimate
            // lines are still returned.
            if (index < estimate.Items.Count)
            {
                String block = BuildLineBlock(estimate.Items[index]);
                builder.AppendLine(block);
            }
            builder.AppendLine(StringTable.Resolve(77587));
            return builder.ToString();
        }
        /// <summary>
        /// Returns an empty string for a formula without components. Otherwise it writes a heading
        /// row, whose tier suffixes are empty when GetMappedTier returns null, and one row per
        /// component.
        /// </summary>
        internal static string BuildLineBlock(Formula formula)
        {
            String html = "";
            if (formula.Components.Count > 0)
            {
                html = html + StringTable.Resolve(88022) + Localizer.LookupTranslation(StringTable.Resolve(1325), false) + StringTable.Resolve(88212) + Localizer.LookupTranslation(StringTable.Resolve(3104), false) + StringTable.Resolve(88313) + Localizer.LookupTranslation(StringTable.Resolve(88390), false) + StringTable.Resolve(45927) + LicenseManager.GetMappedTier()?.ToString() + StringTable.Resolve(88397) + Localizer.LookupTranslation(StringTable.Resolve(88476), false) + StringTable.Resolve(45927) + LicenseManager.GetMappedTier()?.ToString() + StringTable.Resolve(88501);
                // Sorting by descending Target is assigned back to formula.Components, so the
                // caller's Formula keeps this order afterwards.
                formula.Components = formula.Components.OrderByDescending(component => component.Target).ToList();
                for (int i = 0; i < formula.Components.Count; i++)
                {
                    html += StringTable.Resolve(88528);
                    html = html + StringTable.Resolve(82802) + formula.Components[i].Name + StringTable.Resolve(82421) + formula.Components[i].Label + StringTable.Resolve(77412);
                    html = html + StringTable.Resolve(77403) + formula.Components[i].Target.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                    // The actual amount is shown only when PriceLower is positive; otherwise a
                    // fixed fragment takes the place of that cell, so every row has the same
                    // number of cells.
                    if (formula.PriceLower > 0)
                    {
                        html = html + StringTable.Resolve(77403) + formula.Components[i].Actual.ToString(StringTable.Resolve(10492)) + StringTable.Resolve(77412);
                    }
                    else
                    {
                        html += StringTable.Resolve(88591);
                    }
                    html += StringTable.Resolve(77450);
                }
            }
            return html;
        }
        /// <summary>
        /// Replaces the whole value with a fixed resolved string when it contains the resolved
        /// marker text anywhere; otherwise it returns the value unchanged. A null value throws,
        /// because IndexOf is called on it directly.
        /// </summary>
        protected string SanitizeField(string value)
        {
            if (value.IndexOf(StringTable.Resolve(71295)) > -1)
            {
                return StringTable.Resolve(88610);
            }
            else
            {
                return value;
            }
        }
    }
}
