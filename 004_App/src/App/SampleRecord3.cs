/*
 * Maps one database record to fields and runs related queries for it. CanSave loads a DataRow into
 * the fields, and GetColumnValues returns the same fields keyed by the same column names. Clone
 * copies those values into a new instance. The static methods query the databases directly:
 * QueryDecimal looks up a number in two steps, and SyncRecords copies rows from SqliteDatabase3
 * into LocalDatabase as one batch. FindRecords, GetFileName and GetRecordsByName read the user
 * name from the CostReport given to the constructor. GetFileName stores the path that OpenFile
 * later uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Data;
using RallaFen;
using RallaFen.DAO.MVC;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
namespace App
{
    /// <summary>
    /// Each data field matches one column name that CanSave reads and GetColumnValues writes, so a
    /// new column must be added to both methods and to Clone.
    /// </summary>
    class SampleRecord3 : SqliteBaseModel
    {
        internal string Name = "";
        internal string Label = "";
        /// <summary>
        /// Set by CanSave and GetFileName, and read by OpenFile.
        /// </summary>
        internal string FileName = "";
        internal double Component1Amount;
        internal double Component2Amount;
        internal double Component3Amount;
        internal double Component4Amount;
        internal double Component5Amount;
        internal double Component6Amount;
        internal double Component7Amount;
        internal double Component8Amount;
        internal double Component9Amount;
        internal double Component10Amount;
        /// <summary>
        /// Stored as text; QueryDecimal parses the same column from query results with
        /// Decimal.TryParse.
        /// </summary>
        internal string Value = "";
        /// <summary>
        /// Only the CostReport constructor sets this. FindRecords, GetFileName and GetRecordsByName
        /// dereference it, so they need an instance built that way.
        /// </summary>
        private CostReport report;
        /// <summary>
        /// Both database-model constructors set Key2 to the same resolved value.
        /// </summary>
        internal SampleRecord3()
            : base()
        {
            this.Key2 = StringTable.Resolve(72767);
        }

        internal SampleRecord3(SqliteDatabase dataAccess)
            : base(dataAccess)
        {
            this.Key2 = StringTable.Resolve(72767);
        }
        /// <summary>
        /// This constructor stores the report and leaves Key2 unset; it is the only one that makes
        /// the report-based queries usable.
        /// </summary>
        internal SampleRecord3(CostReport report)
        {
            this.report = report;
        }

        /// <summary>
        /// Returns false for a null row without touching any field. Otherwise it copies each column
        /// into its field and returns true. A column name the row's table lacks makes the DataRow
        /// indexer throw.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }

            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            Name = ToText(row[StringTable.Resolve(1325)]);
            Label = ToText(row[StringTable.Resolve(3104)]);
            Component1Amount = ToDouble(row[StringTable.Resolve(52520)]);
            Component2Amount = ToDouble(row[StringTable.Resolve(53007)]);
            Component3Amount = ToDouble(row[StringTable.Resolve(53018)]);
            Component4Amount = ToDouble(row[StringTable.Resolve(53029)]);
            Component5Amount = ToDouble(row[StringTable.Resolve(53044)]);
            Component6Amount = ToDouble(row[StringTable.Resolve(53055)]);
            Component7Amount = ToDouble(row[StringTable.Resolve(53070)]);
            Component8Amount = ToDouble(row[StringTable.Resolve(53081)]);
            Component9Amount = ToDouble(row[StringTable.Resolve(3816)]);
            Component10Amount = ToDouble(row[StringTable.Resolve(69651)]);
            FileName = ToText(row[StringTable.Resolve(69662)]);
            Value = ToText(row[StringTable.Resolve(69679)]);
            return true;
        }

        /// <summary>
        /// Copies Id2 and the fourteen data fields into an instance built with the parameterless
        /// constructor, so the copy has no report.
        /// </summary>
        internal SampleRecord3 Clone()
        {
            return new SampleRecord3 {
                Id2 = this.Id2
                , Name = this.Name
                , Label = this.Label
                , Component1Amount = this.Component1Amount
                , Component2Amount = this.Component2Amount
                , Component3Amount = this.Component3Amount
                , Component4Amount = this.Component4Amount
                , Component5Amount = this.Component5Amount
                , Component6Amount = this.Component6Amount
                , Component7Amount = this.Component7Amount
                , Component8Amount = this.Component8Amount
                , Component9Amount = this.Component9Amount
                , Component10Amount = this.Component10Amount
                , FileName = this.FileName
                , Value = this.Value
            };
        }

        /// <summary>
        /// Uses the same column names and order as CanSave, so a record loaded from a row can be
        /// written back unchanged.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                { StringTable.Resolve(2175), Id2 },
                { StringTable.Resolve(1325), Name },
                { StringTable.Resolve(3104), Label },
                { StringTable.Resolve(52520), Component1Amount },
                { StringTable.Resolve(53007), Component2Amount },
                { StringTable.Resolve(53018), Component3Amount },
                { StringTable.Resolve(53029), Component4Amount },
                { StringTable.Resolve(53044), Component5Amount },
                { StringTable.Resolve(53055), Component6Amount },
                { StringTable.Resolve(53070), Component7Amount },
                { StringTable.Resolve(53081), Component8Amount },
                { StringTable.Resolve(3816), Component9Amount },
                { StringTable.Resolve(69651), Component10Amount },
                { StringTable.Resolve(69662), FileName },
                { StringTable.Resolve(69679), Value }
            };
        }

        /// <summary>
        /// The codes dictionary must hold ChannelId.First. The fallback query also reads Second,
        /// Fourth and Third, and a missing key there throws KeyNotFoundException.
        /// </summary>
        internal static Decimal QueryDecimal(Dictionary<ChannelId, string> codes, string sequence, string grade, string judge)
        {
            string a = StringTable.Resolve(69698);
            a += LanguageOption.GetLanguagePrefix(true);
            a += StringTable.Resolve(69743) + Escape(codes[ChannelId.First]) + StringTable.Resolve(38050);
            DataTable dt = SqliteDatabase3.Query(a);
            // Decimal(-1, -1, -1, false, 0) sets all 96 bits of the mantissa at scale zero, which
            // equals Decimal.MaxValue. It marks "no value found" and is returned as-is when
            // neither query yields one.
            Decimal rs = new Decimal(-1, -1, -1, false, 0);
            // The first query always runs, but its result is used only when
            // AppState.CanUseApplication() allows it and a row with a non-empty value exists.
            if (AppState.CanUseApplication())
            {
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0][StringTable.Resolve(69679)].ToString() != "")
                    {
                        // A failed TryParse sets rs to zero, not to the sentinel. So text that
                        // does not parse here skips the fallback and the method returns 0.
                        Boolean kk = Decimal.TryParse(dt.Rows[0][StringTable.Resolve(69679)].ToString(), out rs);
                    }
                }
            }
            // The fallback runs only while rs still equals the sentinel, that is, when the first
            // lookup was skipped or found nothing.
            if (rs == new Decimal(-1, -1, -1, false, 0))
            {
                a = StringTable.Resolve(69770);
                a += LanguageOption.GetLanguagePrefix(true);
                a += StringTable.Resolve(69825) + Escape(codes[ChannelId.First]) + StringTable.Resolve(69858) + Escape(judge) + StringTable.Resolve(69889) + Escape(sequence) + StringTable.Resolve(42383);
                // Grade and the three other channel codes add a condition only when non-empty. An
                // empty code widens the match instead of requiring an empty value.
                if (grade != "")
                {
                    a += StringTable.Resolve(69914) + Escape(grade) + StringTable.Resolve(42383);
                }
                if (codes[ChannelId.Second] != "")
                {
                    a += StringTable.Resolve(69941) + Escape(codes[ChannelId.Second]) + StringTable.Resolve(42383);
                }
                if (codes[ChannelId.Fourth] != "")
                {
                    a += StringTable.Resolve(69972) + Escape(codes[ChannelId.Fourth]) + StringTable.Resolve(42383);
                }
                if (codes[ChannelId.Third] != "")
                {
                    a += StringTable.Resolve(70001) + Escape(codes[ChannelId.Third]) + StringTable.Resolve(42383);
                }
                dt = SqliteDatabase3.Query(a);
                // The fallback result is used only when exactly one row matches. Zero or several
                // matches leave the sentinel in place.
                if (dt.Rows.Count == 1)
                {
                    if (dt.Rows[0][StringTable.Resolve(69679)].ToString() != "")
                    {
                        Decimal.TryParse(dt.Rows[0][StringTable.Resolve(69679)].ToString(), out rs);
                    }
                }
            }
            return rs;
        }
        /// <summary>
        /// Reports true only when the query on LocalDatabase returns no rows.
        /// </summary>
        internal static Boolean IsTableEmpty()
        {
            string a = StringTable.Resolve(70032);
            DataTable dt = LocalDatabase.ExecuteQuery(a);
            if (dt.Rows.Count == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the source table only when a trimmed licence code exists and the table, named from
        /// the lowercased language prefix, is present. Otherwise LSdt stays an empty table.
        /// </summary>
        internal static void SyncRecords()
        {
            string a = "";
            DataTable LSdt = new DataTable();

            if (LicenseManager.Checker.GetTrimmedCode() != "")
            {
                string tableName = StringTable.Resolve(5083) + LanguageOption.GetLanguagePrefix(true).ToLower();
                a = StringTable.Resolve(37904) + tableName;
                if (SqliteDatabase3.TableExists(tableName))
                {
                    LSdt = SqliteDatabase3.Query(a);
                }
            }

            // This command runs before the licence check below, so it executes even when the
            // method returns without copying anything.
            a = StringTable.Resolve(70099);
            LocalDatabase.ExecuteCommand(a, null, true);
            if (LicenseManager.Checker.GetTrimmedCode() == "")
            {
                return;
            }
            a = "";
            string stss = "";

            // Builds one statement text for all rows. Each row's name decides, through a lookup in
            // LocalDatabase, whether that row gets the insert-style fragment or the update-style
            // one.
            foreach (DataRow item in LSdt.Rows)
            {
                string[] L_12 = new string[2];

                string cp_ke = item[StringTable.Resolve(1325)].ToString().Trim();
                // Rows whose trimmed name contains the resolved marker text are skipped entirely.
                // They get no statement and are left out of stss.
                if (cp_ke.IndexOf(StringTable.Resolve(71295)) <= -1)
                {
                    if (LocalDatabase.ExecuteQuery(StringTable.Resolve(71302) + Escape(cp_ke) + StringTable.Resolve(38050)).Rows.Count == 0)
                    {
                        a = a + StringTable.Resolve(71407) + Escape(cp_ke) + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(3104)].ToString().Trim())
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(52520)]?.ToString()) + StringTable.Resolve(71681) + L_12[0] + StringTable.Resolve(71681) + L_12[1]
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53007)]?.ToString()) + StringTable.Resolve(71681) + Escape(cp_ke)
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53018)]?.ToString()) + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53029)]?.ToString())
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53044)]?.ToString()) + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53055)]?.ToString())
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53070)]?.ToString()) + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53081)]?.ToString())
                            + StringTable.Resolve(71681) + Escape(item[StringTable.Resolve(53007)]?.ToString()) + StringTable.Resolve(71688);
                    }
                    else
                    {
                        a = a + StringTable.Resolve(71695) + Escape(item[StringTable.Resolve(3104)].ToString().Trim())
                                    + StringTable.Resolve(71770) + Escape(item[StringTable.Resolve(52520)]?.ToString())
                                    + StringTable.Resolve(71793) + Escape(item[StringTable.Resolve(53007)]?.ToString())
                                    + StringTable.Resolve(71816) + Escape(cp_ke)
                                    + StringTable.Resolve(71835) + Escape(item[StringTable.Resolve(53018)]?.ToString())
                                    + StringTable.Resolve(71854) + Escape(item[StringTable.Resolve(53029)]?.ToString())
                                    + StringTable.Resolve(71877) + Escape(item[StringTable.Resolve(53044)]?.ToString())
                                    + StringTable.Resolve(71896) + Escape(item[StringTable.Resolve(53055)]?.ToString())
                                    + StringTable.Resolve(71919) + Escape(item[StringTable.Resolve(53070)]?.ToString())
                                    + StringTable.Resolve(71938) + Escape(item[StringTable.Resolve(53081)]?.ToString())
                                    + StringTable.Resolve(71961) + Escape(item[StringTable.Resolve(53007)]?.ToString())
                                    + StringTable.Resolve(71980) + Escape(cp_ke) + StringTable.Resolve(38961);
                    }
                    // stss collects every processed name, each wrapped in the same resolved text
                    // and joined by a separator only between items. With names a and b the list
                    // has two entries and one separator.
                    if (stss != "")
                    {
                        stss += StringTable.Resolve(33051);
                    }
                    stss = stss + StringTable.Resolve(38050) + Escape(cp_ke) + StringTable.Resolve(38050);
                }
            }
            // The batch executes once, after the loop, so the existence checks above all see
            // LocalDatabase as it was before this batch ran.
            LocalDatabase.ExecuteStatement(a);
            // The final command embeds the collected name list, so it acts only on the names
            // processed in this call.
            a = StringTable.Resolve(72009) + stss + StringTable.Resolve(38755);
            LocalDatabase.ExecuteCommand(a, null, true);
        }

        /// <summary>
        /// When the report's basis label equals the resolved value, the filter is dropped, and only
        /// the category and marked conditions can apply.
        /// </summary>
        internal DataTable FindRecords(string filter, bool onlyMarked, string category = "")
        {
            if (report.GetBasisLabel() == StringTable.Resolve(53002))
            {
                filter = "";
            }
            // The report's user name is written into the query text four times, while category,
            // filter and mark are passed as parameters.
            string a = StringTable.Resolve(72112) + report.UserName + StringTable.Resolve(72203) + report.UserName;
            a += StringTable.Resolve(72268) + report.UserName;
            a += StringTable.Resolve(72317) + report.UserName + StringTable.Resolve(72362);
            System.Collections.Generic.Dictionary<string, string> param = new Dictionary<string, string>();
            // IsWhere picks the connector: the first condition added uses one resolved text and
            // later ones another. With a category, a filter and onlyMarked all set, the query gets
            // three conditions and three parameters.
            bool IsWhere = false;
            if (category != "")
            {
                a += StringTable.Resolve(72375);
                param.Add(StringTable.Resolve(2965), category);
                IsWhere = true;
            }

            if (filter != "")
            {
                if (IsWhere)
                {
                    a += StringTable.Resolve(42367);
                }
                else
                {
                    a += StringTable.Resolve(42352);
                }
                IsWhere = true;

                a += StringTable.Resolve(72418);

                // One specific filter value is swapped for another before use; the stored
                // parameter is a resolved prefix followed by the filter.
                if (filter == StringTable.Resolve(72465))
                {
                    filter = StringTable.Resolve(72470);
                }
                param.Add(StringTable.Resolve(3490), StringTable.Resolve(65944) + filter);
            }

            if (onlyMarked)
            {
                if (IsWhere)
                {
                    a += StringTable.Resolve(42367);
                }
                else
                {
                    a += StringTable.Resolve(42352);
                }
                IsWhere = true;
                a += StringTable.Resolve(72479);
                param.Add(StringTable.Resolve(65992), StringTable.Resolve(65999));
            }
            a += StringTable.Resolve(72528);
            DataTable rs = SqliteDatabase3.Query(a, param);
            // Rewrites one column in place as the name, a separator, then the column's old value.
            // Callers therefore see the combined text, not the raw column.
            for (int i = 0; i < rs.Rows.Count; i++)
            {
                rs.Rows[i][StringTable.Resolve(2976)] = rs.Rows[i][StringTable.Resolve(1325)]?.ToString() + StringTable.Resolve(2149) + rs.Rows[i][StringTable.Resolve(2976)]?.ToString();
            }
            // Sorting through DefaultView.ToTable returns a new table in the sorted order; an
            // empty result is returned unsorted.
            if (rs.Rows.Count > 0)
            {
                DataView dv = rs.DefaultView;
                dv.Sort = StringTable.Resolve(72561);
                rs = dv.ToTable();
            }
            return rs;
        }

        /// <summary>
        /// Has a side effect: it sets the FileName field that OpenFile uses. If the result lacks
        /// the file column, the method returns whatever FileName already held. With no rows it
        /// returns an empty string and leaves FileName unchanged.
        /// </summary>
        internal string GetFileName(string name)
        {
            string a = StringTable.Resolve(69698) + report.UserName;
            a += StringTable.Resolve(72578);
            System.Collections.Generic.Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add(StringTable.Resolve(1325), name);
            DataTable rs = SqliteDatabase3.Query(a, param);
            if (rs.Rows.Count > 0)
            {
                if (rs.Columns.Contains(StringTable.Resolve(69662)))
                {
                    FileName = rs.Rows[0][StringTable.Resolve(69662)].ToString();
                }
                return FileName;
            }
            return "";
        }

        /// <summary>
        /// Returns the raw query result, with no column rewrite or sorting.
        /// </summary>
        internal DataTable GetRecordsByName(string name)
        {
            string a = StringTable.Resolve(72613) + report.UserName + StringTable.Resolve(72578);
            System.Collections.Generic.Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add(StringTable.Resolve(1325), name);
            return SqliteDatabase3.Query(a, param);
        }

        /// <summary>
        /// Does nothing while FileName is empty. A name containing the resolved marker is
        /// URI-escaped and started with a resolved prefix. Any other name is resolved against the
        /// application's startup folder and started only if that file exists.
        /// </summary>
        internal void OpenFile()
        {
            if (FileName != "")
            {
                if (FileName.IndexOf(StringTable.Resolve(2468)) > -1)
                {
                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(StringTable.Resolve(72698) + Uri.EscapeDataString(FileName));
                }
                else
                {
                    // Path.Combine returns FileName itself when it is an absolute path, so stored
                    // absolute paths also work here.
                    if (File.Exists(Path.Combine(Application.StartupPath, FileName)))
                    {
                        System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, FileName));
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal built by
        /// string concatenation; null passes through as null.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
