/*
 * Holds a summary row of color data as typed fields and also offers a static query that returns
 * such rows as a table. Instances load through CanSave and write back through GetColumnValues,
 * both keyed by the same resolved column names. QueryTable needs no instance and filters by code,
 * name and title.
 */
namespace App
{
    internal class ColorSummary : RallaFen.DAO.MVC.SqliteBaseModel
    {
        internal double Weight;
        internal double Opacity;
        internal double Scale;
        internal bool IsEnabled;
        internal int Order = -1;
        internal string Title = "";
        internal string Name = "";
        internal string Code = "";
        internal string Label = "";

        internal ColorSummary()
        {
            // Key2 is resolved to the same value in both constructors.
            Key2 = StringTable.Resolve(65541);
        }

        internal ColorSummary(DataAccessBase dataAccess) : base(dataAccess)
        {
            Key2 = StringTable.Resolve(65541);
        }

        /// <summary>
        /// A null row returns false and leaves all nine fields at their initial values; otherwise
        /// each field is overwritten and the result is true.
        /// </summary>
        internal override bool CanSave(System.Data.DataRow row)
        {
            if (row == null)
            {
                return false;
            }
            Order = ToInt(row[StringTable.Resolve(2175)]);
            Title = ToText(row[StringTable.Resolve(1230)]);
            Name = ToText(row[StringTable.Resolve(3490)]);
            Code = ToText(row[StringTable.Resolve(1334)]);
            Label = ToText(row[StringTable.Resolve(1325)]);
            Weight = ToDouble(row[StringTable.Resolve(1213)]);
            Opacity = ToDouble(row[StringTable.Resolve(3232)]);
            Scale = ToDouble(row[StringTable.Resolve(65322)]);
            IsEnabled = IsTrueValue(row[StringTable.Resolve(65352)]);
            return true;
        }

        internal override System.Collections.Generic.Dictionary<string, object> GetColumnValues()
        {
            // Mirrors the nine columns CanSave reads, so this dictionary is what a loaded summary
            // writes back.
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { StringTable.Resolve(2175), Order },
                { StringTable.Resolve(1230), Title },
                { StringTable.Resolve(3490), Name },
                { StringTable.Resolve(1334), Code },
                { StringTable.Resolve(1325), Label },
                { StringTable.Resolve(1213), Weight },
                { StringTable.Resolve(3232), Opacity },
                { StringTable.Resolve(65322), Scale },
                { StringTable.Resolve(65352), IsEnabled }
            };
        }

        internal static System.Data.DataTable QueryTable(SqliteDatabase dataAccess, string code, string name, string title)
        {
            // The SQL text also comes from the string table. Its parameter names reuse the Code,
            // Name and Title column keys, and the three arguments pass through unchanged, null
            // included.
            string sql = StringTable.Resolve(65369);
            System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(1334), code);
            parameters.Add(StringTable.Resolve(3490), name);
            parameters.Add(StringTable.Resolve(1230), title);
            return dataAccess.Query(sql, parameters);
        }
    }
}
