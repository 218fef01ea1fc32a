/*
 * Maps a thirteen-column row onto this class's IsActive and Notes plus fields inherited from
 * ReportTextModel, and back again, taking every column and table name from StringTable.Resolve.
 * Static helpers look up rows by a PageRecord4's Title, Kind and Notes, using Program.PrimaryFlags
 * cast to DataAccessBase. GetValue and QueryTable use the instance's own DataAccess, which the
 * DataAccessBase constructor and Clone supply.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;
using RallaFen;
using RallaFen.DAO.MVC;

using System.Security.Permissions;
namespace App
{
    internal class SettingRecord : ReportTextModel
    {

        internal bool IsActive;
        public string Notes = "";

        public SettingRecord()
        {
            Key2 = StringTable.Resolve(134651);
        }

        internal SettingRecord(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            Key2 = StringTable.Resolve(134651);
        }

        #region 属性详细信息
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }
            // 0  ID (data type: bigint)
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            // 1  Title (data type: nvarchar)
            Title = ToText(row[StringTable.Resolve(1230)]);
            // 2  Notes (data type: nvarchar)
            Notes = ToText(row[StringTable.Resolve(3490)]);
            // 3  Kind (data type: nvarchar)
            Kind = ToText(row[StringTable.Resolve(1334)]);
            // 4  Prefix (data type: nvarchar)
            Prefix = ToText(row[StringTable.Resolve(35371)]);
            // 5  Suffix (data type: nvarchar)
            Suffix = ToText(row[StringTable.Resolve(3463)]);
            // 6  AppendFirstSection (data type: bit)
            AppendFirstSection = IsTrueValue(row[StringTable.Resolve(65259)]);
            // 7  AppendSecondSection (data type: bit)
            AppendSecondSection = IsTrueValue(row[StringTable.Resolve(65274)]);
            // 8  PrintMode (data type: bit)
            PrintMode = IsTrueValue(row[StringTable.Resolve(65289)]);
            // 9  AppendFooter (data type: bit)
            AppendFooter = IsTrueValue(row[StringTable.Resolve(65298)]);
            // 10  IsActive (data type: bit)
            IsActive = IsTrueValue(row[StringTable.Resolve(65322)]);
            // 11  Amount (data type: bigint)
            Amount = ToDouble(row[StringTable.Resolve(117931)]);
            // 12  Label (data type: nvarchar)
            Label = ToText(row[StringTable.Resolve(121696)]);
            return true;
        }

        /// <summary>
        /// One entry per field, under the same keys CanSave reads, so a row loaded here and written
        /// back keeps its column names.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            Dictionary<string, object> Arr = new Dictionary<string, object>();
            Arr.Add(StringTable.Resolve(2175), Id2);
            Arr.Add(StringTable.Resolve(1230), Title);
            Arr.Add(StringTable.Resolve(3490), Notes);
            Arr.Add(StringTable.Resolve(1334), Kind);
            Arr.Add(StringTable.Resolve(35371), Prefix);
            Arr.Add(StringTable.Resolve(3463), Suffix);
            Arr.Add(StringTable.Resolve(65259), AppendFirstSection);
            Arr.Add(StringTable.Resolve(65274), AppendSecondSection);
            Arr.Add(StringTable.Resolve(65289), PrintMode);
            Arr.Add(StringTable.Resolve(65298), AppendFooter);
            Arr.Add(StringTable.Resolve(65322), IsActive);
            Arr.Add(StringTable.Resolve(117931), Amount);
            Arr.Add(StringTable.Resolve(121696), Label);
            return Arr;
        }

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        public SettingRecord Clone()
        {
            // Unlike the clones made through the parameterless constructor, this copy is given the
            // same DataAccess reference that GetValue and QueryTable use.
            return new SettingRecord(DataAccess)
            {
                Id2 = Id2,
                Title = Title,
                Notes = Notes,
                Kind = Kind,
                Prefix = Prefix,
                Suffix = Suffix,
                AppendFirstSection = AppendFirstSection,
                AppendSecondSection = AppendSecondSection,
                PrintMode = PrintMode,
                AppendFooter = AppendFooter,
                IsActive = IsActive,
                Amount = Amount,
                Label = Label
            };
        }

        /// <summary>
        /// A null record gives false. Otherwise it lists rows whose three filter columns equal the
        /// record's Title, Kind and Notes, and it reports a duplicate only for two or more matches:
        /// one match gives false, two give true.
        /// </summary>
        internal static bool HasDuplicate(PageRecord4 record)
        {
            if (record == null)
            {
                return false;
            }

            // These filter keys use their own StringTable entries, which are separate from the
            // ones CanSave uses for the same three fields.
            Dictionary<string, string> arrWheres =
                new Dictionary<string, string>(){{StringTable.Resolve(114362), record.Title},
                    { StringTable.Resolve(133257), record.Kind },
                    { StringTable.Resolve(47874), record.Notes }};

            var s = SqliteBaseModel.FetchList
                <SettingRecord>((DataAccessBase)Program.PrimaryFlags, StringTable.Resolve(133260)/*Table*/, arrWheres);
            return s.Count > 1;
        }
        /// <summary>
        /// Runs a two-stage check. If the first query finds any row, the result is true. If it
        /// finds none, a second query on PageRecord5 rows matches the Title with a StringTable
        /// suffix appended, the Notes, and criteria.Code with another suffix. A null record gives
        /// false, but criteria is read without a check once the first query comes back empty.
        /// </summary>
        internal static bool Exists(PageRecord4 record
			, PageRecord5 criteria)
        {
            if (record == null)
            {
                return false;
            }

            Dictionary<string, string> arrWheres =
                new Dictionary<string, string>(){{StringTable.Resolve(114362), record.Title},
                    { StringTable.Resolve(133257), record.Kind },
                    { StringTable.Resolve(47874), record.Notes }};

            var s = SqliteBaseModel.FetchList
                <SettingRecord>((DataAccessBase)Program.PrimaryFlags, StringTable.Resolve(133260)/*Table*/, arrWheres);
            // This uses Count > 0 rather than HasDuplicate's > 1, so a single match already
            // counts.
            if (s.Count > 0)
            {
                return true;
            }

            Dictionary<string, string> arrWhere2s =
                new Dictionary<string, string>(){{StringTable.Resolve(114362), record.Title+ StringTable.Resolve(126354)},
                //由于上面的查询不严谨，导致新设定的规则会影响已有数据的查询，另外他人配方有相同颜色名称时也会出问题
                {
                StringTable.Resolve(47874), record.Notes }
                , {
                StringTable.Resolve(18319), criteria.Code+StringTable.Resolve(18409)}};//与颜色不严格对应有问题
            var s2 = SqliteBaseModel.FetchList
                <PageRecord5>((DataAccessBase)Program.PrimaryFlags, StringTable.Resolve(133400)/*Table*/, arrWhere2s);
            if (s2.Count > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Uses the same three filters as HasDuplicate against the table from
        /// StringTable.Resolve(133778) and returns every match. record is not null-checked, because
        /// its Title is read before any query.
        /// </summary>
        internal static List<SettingRecord> LoadList(PageRecord4 record,
            PageRecord5 criteria)
        {
            Dictionary<string, string> arrWheres =
                new Dictionary<string, string>(){{StringTable.Resolve(114362), record.Title},
                    { StringTable.Resolve(133257), record.Kind },
                    { StringTable.Resolve(47874), record.Notes }};

            var s = SqliteBaseModel.FetchList
                <SettingRecord>((DataAccessBase)Program.PrimaryFlags, StringTable.Resolve(133778)/*Table*/, arrWheres);
            return s;
        }

        /// <summary>
        /// Builds the same filters as the second stage of Exists (suffixed Title, Notes, suffixed
        /// criteria.Code) and reads PageRecord4 rows from the table for 133952. Both arguments are
        /// dereferenced without checks.
        /// </summary>
        internal static List<PageRecord4> LoadRelated(PageRecord4 record, PageRecord5 criteria)
        {
            Dictionary<string, string> arrWheres =
                new Dictionary<string, string>(){{StringTable.Resolve(114362), record.Title+ StringTable.Resolve(126354)},
                //由于上面的查询不严谨，导致新设定的规则会影响已有数据的查询，另外他人配方有相同颜色名称时也会出问题
                {
                StringTable.Resolve(47874), record.Notes }
                , {
                StringTable.Resolve(18319), criteria.Code+StringTable.Resolve(18409)}};

            var s = SqliteBaseModel.FetchList
                <PageRecord4>((DataAccessBase)Program.PrimaryFlags, StringTable.Resolve(133952)/*Table*/, arrWheres);
            return  s;
        }

        /// <summary>
        /// Loads through Program.PrimaryFlags using the same Title, Kind and Notes column names
        /// that CanSave reads, matched against the record's values. It returns the loaded instance,
        /// or null when LoadWhere returns false.
        /// </summary>
        internal static SettingRecord FindByKey(PageRecord4 record)
        {
            SettingRecord Exist = new SettingRecord((DataAccessBase)Program.PrimaryFlags);
            if (Exist.LoadWhere(new string[]
            {
                StringTable.Resolve(1230),
                StringTable.Resolve(1334),
                StringTable.Resolve(3490)
                
            },
                 new string[]
            {
                record.Title,
                record.Kind,
                record.Notes
            }))
            {
                return Exist;
            }
            return null;
        }

        /// <summary>
        /// Looks the other way from FindByKey: it loads a PageRecord4 by this instance's Title,
        /// Kind and Notes through DataAccess and returns its Suffix, or "" when LoadWhere returns
        /// false.
        /// </summary>
        internal string GetValue()
        {
            var Exist2 = new PageRecord4(DataAccess);
            if (Exist2.LoadWhere(new string[]
            {
                StringTable.Resolve(1230),
                StringTable.Resolve(1334),
                StringTable.Resolve(3490)
            },
            new string[]
            {
                Title,
                Kind,
                Notes
            }))
            {
                return Exist2.Suffix;
            }
            return "";
        }

        /// <summary>
        /// Builds SQL by joining five StringTable fragments with the escaped Title, Notes and Kind
        /// and with Id2 inserted through ToString. It runs the query through DataAccess with null
        /// parameters. Because dataTable is passed by ref, the returned table is whatever
        /// CostCalculator.ScaleRows leaves in it after scaling by 1.
        /// </summary>
        internal DataTable QueryTable()
        {
            // One-to-One, so there should be only one record
            string stringBuilder = StringTable.Resolve(134332) + EscapeSql(Title)+ StringTable.Resolve(134451) + EscapeSql(Notes) + StringTable.Resolve(134480) + EscapeSql(Kind) 
                + StringTable.Resolve(134515) + Id2.ToString() + StringTable.Resolve(134598);
            var dataTable = DataAccess.Query(stringBuilder, null);
            CostCalculator.ScaleRows(ref dataTable, 1d);
            return dataTable;
        }

        /// <summary>
        /// Doubles each single quote, which is how SQL writes a quote inside a quoted literal, so
        /// it's becomes it''s; a null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Suffix is the inherited field that CanSave fills from the column for 3463, passed here
        /// through DateHelper.NormalizeDateString.
        /// </summary>
        internal string GetValueText()
        {
            return DateHelper.NormalizeDateString(Suffix);
        }


        #endregion
    }
}
